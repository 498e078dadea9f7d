/*
 * Shows one meeting notice from oa_gg1, keyed by ID, and lets the user manage its attachments,
 * read-tracking and deletion. Load prepares the attachment grid and sets the date pickers to
 * today. The designer-enabled timer1 then fires once and calls Display, which fills the fields,
 * records that the current user has read the notice, and loads the attachments, so ID must be set
 * before the form is shown. Display also sets MainID, which the read-tracking queries and the
 * whole-notice delete rely on. Attachments are stored in OA_Accessories through a ClsCNK3
 * connection and linked by FFileID = ID; grid layout is saved and restored under Name + "grdFJ".
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace DORRENOR
{
    public partial class frmGGView1 : Form
    {
        public frmGGView1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null yields an empty string so the concatenated SQL still has a value.
        /// </summary>
        private static string SqlText(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        private void frmGGView1_Load(object sender, System.EventArgs e)
        {
            // The grid must have its four columns before any attachment rows are added by
            // DisplayFJ.
            initGridFJ();
            dtpDate.Value = System.DateTime.Today;
            dtpHEDate.Value = System.DateTime.Today;
            dtpsdate.Value = System.DateTime.Today;

            this.Text = frmGGView1.ModCaption;
            lblCaption.Text = frmGGView1.ModCaption;
            Pub_Class.ClsPub.GetGridView(this.grdFJ, this.Name, Pub_Class.ClsPub.AppPath);
        }

        /// <summary>
        /// The fourth column, HItemIDCol, gets no header here; DisplayFJ puts the attachment's
        /// FItemID in it, and delete and open read that id back. Setting RowCount to 0 drops any
        /// rows so the grid starts empty.
        /// </summary>
        private void initGridFJ()
        {
            grdFJ.ColumnCount= 4;
            DBUtility.Xt_BaseBillFun.initGridFst(this.grdFJ, this.Name + "grdFJ");
            grdFJ.ReadOnly = true;
            grdFJ.RowCount = 0;
            grdFJ.Columns[0].HeaderText = "文件名称"; 
            grdFJ.Columns[1].HeaderText = "文件路径";
            grdFJ.Columns[2].HeaderText = "上传人";
            Pub_Class.ClsPub.GetGridView(this.grdFJ, this.Name+"grdFJ", Pub_Class.ClsPub.AppPath);
        }

        private void Command1_Click(object sender, System.EventArgs e)
        {

            SQLHelper.ClsCN ClsSql=new SQLHelper.ClsCN();
            // txtOperator is filled from the record's operator column by Display; until Display
            // has run it is empty and this comparison fails for any logged-in user.
            if (this.txtOperator.Text == Pub_Class.ClsPub.CurUserName )
            {
                DialogResult Res = MessageBox.Show("确定要删除此单据吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (Res == System.Windows.Forms.DialogResult.Yes)
                {
                    string StrSql = "";
                    if (!Pub_Class.ClsPub.Security_Log("OA_Manager", 1, true, Pub_Class.ClsPub.CurUserName))
                    {
                        return;
                    }
                    // Child rows go first, matched by MainID from Display; only the result of the
                    // parent delete below decides which message is shown.
                    StrSql = "delete from oa_gg1sub where Mainid=" + MainID.ToString();
                    ClsSql.RunProc(StrSql);

                    StrSql = "delete from oa_gg1 where id=" + this.ID.ToString();
                    if (!ClsSql.RunProc(StrSql))
                    {
                        MessageBox.Show("删除失败！原因：" + Pub_Class.ClsPub.sExeReturnInfo);
                        return;
                    }

                    MessageBox.Show("删除成功！");
                    // Layout is saved before closing so column widths persist under the same key
                    // that GetGridView reads.
                    Pub_Class.ClsPub.SaveGridView(this.grdFJ, this.Name + "grdFJ", Pub_Class.ClsPub.AppPath);
                    this.Close();
                }
                else
                {
                }
            }
            else
            {
                MessageBox.Show("对不起!只有发送人才能删除！");
            }
        }

        private void cmdAdd_Click_1(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog fd = new System.Windows.Forms.OpenFileDialog();
            fd.Filter = "所有文件|*.*";

            if (fd.ShowDialog() == DialogResult.OK)
            {
                if (fd.FileName != "")
                {
                    // A provisional row is added with name, full local path and uploader so the
                    // upload call can read them back from the grid cells.
                    grdFJ.Rows.Add();
                    grdFJ.Rows[grdFJ.Rows.Count - 1].Cells[HFileNameCol].Value = fd.SafeFileName;
                    grdFJ.Rows[grdFJ.Rows.Count - 1].Cells[HFilePathCol].Value = fd.FileName;
                    grdFJ.Rows[grdFJ.Rows.Count - 1].Cells[HUpManCol].Value = Pub_Class.ClsPub.CurUserName;

                    BLL.ClsXt_FileCtrl f1 = new BLL.ClsXt_FileCtrl();
                    // Uploads the chosen file against this notice's ID; the file name and path are
                    // taken from the row just added.
                    if (!f1.LoadUpFile(this.ID, 1, Pub_Class.ClsPub.isStrNull(grdFJ.Rows[grdFJ.Rows.Count - 1].Cells[HFilePathCol].Value), 0, Pub_Class.ClsPub.isStrNull(grdFJ.Rows[grdFJ.Rows.Count - 1].Cells[HFileNameCol].Value), Pub_Class.ClsPub.CurUserName))
                    {
                        MessageBox.Show("上传文件时失败!");
                    }
                    // Reloads the grid from the database whether or not the upload succeeded,
                    // replacing the provisional row with the stored rows, including their FItemID
                    // values.
                    this.DisplayFJ();

                }
                
            }
        }

        private void cmdDel_Click_1(object sender, System.EventArgs e)
        {
            SQLHelper.ClsCN ClsSql=new SQLHelper.ClsCN();
            if (grdFJ.CurrentRow == null)
            {
                return;
            }
            // Only the user named in the uploader column may delete; for example, a row uploaded
            // by another user is refused before any confirmation prompt.
            if (Pub_Class.ClsPub.isStrNull(grdFJ.Rows[grdFJ.CurrentRow.Index].Cells[HUpManCol].Value) != Pub_Class.ClsPub.CurUserName)
            {
                MessageBox.Show("只能删除自己上传的附件！");
                return;
            }

            DialogResult Res = MessageBox.Show("确定要删除此单据吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (Res == System.Windows.Forms.DialogResult.Yes)
            {
                BLL.ClsXt_FileCtrl f1 = new BLL.ClsXt_FileCtrl();
                SQLHelper.ClsCNK3 f1Sql= new SQLHelper.ClsCNK3();
                // Deletes the stored attachment by the FItemID kept in the hidden fourth column;
                // error text is returned through sExeReturnInfo.
                if (!f1.DeleteFile(Pub_Class.ClsPub.isLong(grdFJ.Rows[grdFJ.CurrentRow.Index].Cells[frmGGView1.HItemIDCol].Value), ref Pub_Class.ClsPub.sExeReturnInfo, f1Sql))
                {
                    MessageBox.Show("删除文件时失败!");
                    return;
                }
                // On success only the grid row is removed; the grid is not reloaded from the
                // database.
                grdFJ.Rows.RemoveAt(grdFJ.CurrentRow.Index);
            }
            else
            {
            }
        }

        private void frmGGView1_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.IsLoad;
        }

        public void Sub_ShowBill()
        {
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            Pub_Class.ClsPub.SaveGridView(this.grdFJ, this.Name + "grdFJ", Pub_Class.ClsPub.AppPath);
            this.Close();
        }

        /// <summary>
        /// Builds a comma-separated list of readers: rows A and B produce "A,B," and the trailing
        /// comma is then removed to give "A,B". A null result or no rows gives an empty string.
        /// </summary>
        private string GetReadEmp(long MID, string sBill)
        {
            SQLHelper.ClsCN ClsSql=new SQLHelper.ClsCN ();
            DataSet DS;
            string sRet = "";

            DS = ClsSql.RunProcReturn("select roperator from oa_readnum where MainID=" + MID.ToString() + " and sBill='" + SqlText(sBill) + "'", "oa_readnum");
            if (DS == null || DS.Tables[0].Rows.Count == 0)
            {
                sRet = "";
            }
            else
            {
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    // isStrNull turns a null roperator into text so the concatenation does not
                    // fail.
                    sRet = sRet + Pub_Class.ClsPub.isStrNull (DS.Tables[0].Rows[i][0]) + ",";
                }
            }
            if (sRet != "")
            {
                sRet = sRet.Remove(sRet.Length - 1, 1);
            }
            return sRet;
        }

        private long GetReadNum(long MID, string sBill)
        {
            SQLHelper.ClsCN ClsSql = new SQLHelper.ClsCN();
            DataSet DS;
            long lRet = 0;

            // Returns the first column of the first row, the count; a null DataSet gives 0.
            DS = ClsSql.RunProcReturn("select count(*)as Num from oa_readnum where MainID=" + MID.ToString() + " and sBill='" + SqlText(sBill) + "'", "oa_readnum");
            if (DS == null || DS.Tables[0].Rows.Count == 0)
            {
                lRet = 0;
            }
            else
            {
                lRet = Pub_Class.ClsPub.isLong(DS.Tables[0].Rows[0][0]);
            }
            return lRet;
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Disabling first makes the tick run only once, so Display loads the record a single
            // time after the form has been shown.
            this.timer1.Enabled = false;
            this.Display();

        }

        public void Display()
        {
            SQLHelper.ClsCN ClsSql= new SQLHelper.ClsCN();
            DataSet DS = ClsSql.RunProcReturn("Select * from oa_gg1 where id=" + this.ID.ToString(), "oa_gg1", ref Pub_Class.ClsPub.sExeReturnInfo);
            if (DS == null || DS.Tables[0].Rows.Count==0)
            {
                MessageBox.Show("显示失败！原因：" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }
            this.txtManager.Text = DS.Tables[0].Rows[0]["manager"].ToString();
            // Each stored datetime is split across two pickers: the short date goes to the date
            // picker and the long time to the time picker; hedate and sDate are handled the same
            // way.
            this.dtpDate.Text  =Pub_Class.ClsPub.isDate(DS.Tables[0].Rows[0]["workdate"].ToString()).ToShortDateString();
            this.dtpTime.Text = Pub_Class.ClsPub.isDate(DS.Tables[0].Rows[0]["workdate"].ToString()).ToLongTimeString();
            this.dtpHEDate.Text = Pub_Class.ClsPub.isDate(DS.Tables[0].Rows[0]["hedate"].ToString()).ToShortDateString();
            this.dtpHETime.Text = Pub_Class.ClsPub.isDate(DS.Tables[0].Rows[0]["hedate"].ToString()).ToLongTimeString();
            this.dtpsdate.Text = Pub_Class.ClsPub.isDate(DS.Tables[0].Rows[0]["sDate"].ToString()).ToShortDateString();
            this.dtpsTime.Text = Pub_Class.ClsPub.isDate(DS.Tables[0].Rows[0]["sDate"].ToString()).ToLongTimeString();
            this.txtContext.Text = DS.Tables[0].Rows[0]["context"].ToString();
            this.txtAddr.Text = DS.Tables[0].Rows[0]["addr"].ToString();
            this.txtHNoteMan.Text = DS.Tables[0].Rows[0]["hnoteman"].ToString();
            this.txtHSummary.Text = DS.Tables[0].Rows[0]["HSummary"].ToString();
            this.txtRemark.Text = DS.Tables[0].Rows[0]["remark"].ToString();
            this.txtOperator.Text = DS.Tables[0].Rows[0]["operator"].ToString();
            this.txtDesc.Text = DS.Tables[0].Rows[0]["Description"].ToString();
            // The save button is shown only when the record's maker matches the current user.
            if (DS.Tables[0].Rows[0]["maker"].ToString() == Pub_Class.ClsPub.CurUserName )
            {
                this.cmdSave.Visible = true;
            }
            else
            {
                this.cmdSave.Visible = false;
            }

            // MainID links the notice to its recipient rows in oa_gg1sub and its read records in
            // oa_ReadNum.
            MainID = Pub_Class.ClsPub.isLong(DS.Tables[0].Rows[0]["MainID"].ToString());
            ClsSql.RunProc("update oa_gg1sub set isread=1 where mainid=" + MainID.ToString() + " and roperator='" + SqlText(Pub_Class.ClsPub.CurUserName) + "'");
            DataSet DS1 = ClsSql.RunProcReturn("select * from oa_ReadNum where sbill='oa_gg1' and  MainID=" + MainID.ToString() + " and roperator='" + SqlText(Pub_Class.ClsPub.CurUserName) + "'", "oa_ReadNum");
            // Inserts a read record only when the lookup succeeded and found none, so each user is
            // counted at most once and a failed query adds nothing.
            if (DS1 != null && DS1.Tables[0].Rows.Count ==0)
            {
                ClsSql.RunProc("insert into oa_ReadNum (MainID,sBill,rOPerator) values (" + MainID.ToString() + ",'oa_gg1','" + SqlText(Pub_Class.ClsPub.CurUserName) + "') ");
            }
            // Runs after the insert, so the count and the reader list include the current user.
            this.lblNum.Text = GetReadNum(MainID, "oa_gg1").ToString();
            this.txtEmp.Text = GetReadEmp(MainID, "oa_gg1");

            this.DisplayFJ();
            Pub_Class.ClsPub.GetGridView(this.grdFJ, this.Name+"grdFJ", Pub_Class.ClsPub.AppPath);
        }

        private void DisplayFJ()
        {
            SQLHelper.ClsCNK3 ClsSql= new SQLHelper.ClsCNK3();

            // Clears the grid first so row index i below matches the DataSet row index; users
            // cannot add rows themselves because AllowUserToAddRows is false.
            grdFJ.Rows.Clear();
            DataSet DS = ClsSql.RunProcReturn("Select FItemID,fupman,ffilename,fpath from OA_Accessories where FFileID=" + this.ID.ToString(), "OA_Accessories");
            if (DS == null || DS.Tables[0].Rows.Count == 0)
            {
                return;
            }
            else
            {
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    grdFJ.Rows.Add();
                    grdFJ.Rows[i].Cells[HFileNameCol].Value = Pub_Class.ClsPub.isStrNull(DS.Tables[0].Rows[i]["FFileName"]);
                    grdFJ.Rows[i].Cells[HFilePathCol].Value = Pub_Class.ClsPub.isStrNull(DS.Tables[0].Rows[i]["FPath"]);
                    grdFJ.Rows[i].Cells[HUpManCol].Value = Pub_Class.ClsPub.isStrNull(DS.Tables[0].Rows[i]["FUpMan"]);
                    grdFJ.Rows[i].Cells[HItemIDCol].Value = Pub_Class.ClsPub.isStrNull(DS.Tables[0].Rows[i]["FItemID"]);
                }
            }
        }

        private void cmdSave_Click(object sender, System.EventArgs e)
        {
            SQLHelper.ClsCN ClsSql=new SQLHelper.ClsCN();

            // Rewrites the editable text fields; workdate is built from the date picker text, a
            // space, and the time picker text, while makedate is set from the database server
            // clock through getdate().
            ClsSql.RunProc("update oa_gg1 set operator='" + SqlText(this.txtOperator.Text) 
                + "',context='" + SqlText(this.txtContext.Text) 
                + "',HSummary='" + SqlText(this.txtHSummary.Text) 
                + "',addr='" + SqlText(this.txtAddr.Text) 
                + "',Description='" + SqlText(this.txtDesc.Text) 
                + "',remark='" + SqlText(this.txtRemark.Text) 
                + "',makedate=getdate(),workdate='" + this.dtpDate.Text +" " + this.dtpTime.Text + "' where id=" + this.ID.ToString());
            MessageBox.Show("保存成功");
            Pub_Class.ClsPub.SaveGridView(this.grdFJ, this.Name + "grdFJ", Pub_Class.ClsPub.AppPath);
            this.Close();
        }

        private void grdFJ_DoubleClick(object sender, System.EventArgs e)
        {
            if (grdFJ.CurrentRow == null)
            {
                return;
            }

            BLL.ClsXt_FileCtrl F1 = new BLL.ClsXt_FileCtrl();
            SQLHelper.ClsCNK3 Sql= new SQLHelper.ClsCNK3();

            // Writes the stored file content to AppPath\a\ under the attachment's file name, using
            // the FItemID from the hidden column to find it.
            if (!F1.WriteFile("FFile", Pub_Class.ClsPub.AppPath + "\\" + "a\\" + Pub_Class.ClsPub.isStrNull(grdFJ.Rows[grdFJ.CurrentRow.Index].Cells[frmGGView1.HFileNameCol].Value),Pub_Class.ClsPub.isLong(grdFJ.Rows[grdFJ.CurrentRow.Index].Cells[frmGGView1.HItemIDCol].Value),Sql))
            {
                MessageBox.Show("读取文件时失败!");
                return;
            }

            // Opens the extracted file with the program associated with its extension.
            System.Diagnostics.Process.Start(Pub_Class.ClsPub.AppPath  +"\\" + "a\\" + Pub_Class.ClsPub.isStrNull(grdFJ.Rows[grdFJ.CurrentRow.Index].Cells[frmGGView1.HFileNameCol].Value));
        }
    }
}
