/*
 * Shows one administrative notice record from oa_gg2 with its attachments and who has read it.
 * Load prepares the attachment grid and caption. The enabled timer then fires once, turns itself
 * off and calls Display. Display fills the text boxes, records that the current user has read the
 * notice, and refreshes the reader list, the reader count and the attachments. ID must be set
 * before that tick, because Display, save, delete and the attachment queries all key on it. MainID
 * is taken from the loaded row and keys the oa_gg2sub and oa_readnum rows. Attachment upload,
 * delete and open go through BLL.ClsXt_FileCtrl over a ClsCNK3 connection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Pub_Class;


using DBUtility;


namespace DORRENOR
{
    public partial class frmGGView2 : Form
    {
        public frmGGView2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keys the oa_gg2 row that is loaded, saved and deleted, and is the FFileID owner of the
        /// rows in OA_Accessories.
        /// </summary>
        public long ID;
        /// <summary>
        /// Read from the record's MainID column in Display. While it is 0, the read marking is
        /// skipped.
        /// </summary>
        public long MainID;
        public const String ModName="4507";
        public const String ModCaption="行政公告";
        public const String ModRightName="frmGGView2";
        public const string ModRightNameEdit = "frmGGView2_Edit";
        public const String ModRightNameCheck="frmGGView2_Check";
        public const String ModRightNameClose="frmGGView2_Close";        
        public const String ModRightNameDelete = "frmGGView2_Delete";

        public bool BillChange;
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        public bool grdStatus = false;    //是否修改了列表
        /// <summary>
        /// Grid column indexes. initGridFJ creates four columns, and column 3 holds the FItemID
        /// used to delete and open an attachment.
        /// </summary>
        public const int HFileNameCol = 0;   //文件名称列
        public const int HFilePathCol = 1;   //文件路径列
        public const int HUpManCol=2;
        public const int HItemIDCol=3;
        /// <summary>
        /// initGridFJ has to run before Display adds rows, since it creates the four columns.
        /// Display itself runs later, from the timer.
        /// </summary>
        private void frmGGView2_Load(object sender, EventArgs e)
        {
            initGridFJ();
			this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Deletes the whole notice. If the Security_Log check fails, it returns with no message.
        /// Sub rows go first, then the main row, and only a failure on the main row is reported,
        /// with ClsPub.sExeReturnInfo as the reason.
        /// </summary>
        private void Command1_Click(object sender, EventArgs e)
        {
            DialogResult ret;

            ret = MessageBox.Show("确定要删除此单据吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (ret == DialogResult.Yes)
            {
                if (!ClsPub.Security_Log("OA_Manager", 1, true, ClsPub.CurUserName))
                {
                    return;
                }
                SQLHelper.ClsCN  RunSQl=new SQLHelper.ClsCN ();
                RunSQl.RunProc("delete from oa_gg2sub where Mainid=" + MainID.ToString());
                if (!RunSQl.RunProc("delete from oa_gg2 where id=" + ID.ToString()))
                {
                    MessageBox.Show("删除失败！原因：" + ClsPub.sExeReturnInfo);
                    return;
                }
                System.Windows.Forms.MessageBox.Show("删除成功！");
                this.Close();
            }
            else
            {
            }
        }

        /// <summary>
        /// Adds a temporary row holding the file name, the full local path and the current user,
        /// then uploads the file under ID. DisplayFJ then reloads the grid from OA_Accessories, so
        /// the temporary row is replaced by what was actually stored, even when the upload failed.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "所有文件|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (openFileDialog1.FileName!= "")
                {
                    grdFJ.Rows.Add();            
                    this.grdFJ.Rows[this.grdFJ.Rows.Count - 1].Cells[HFileNameCol].Value= openFileDialog1.SafeFileName;
                    this.grdFJ.Rows[this.grdFJ.Rows.Count - 1].Cells[HFilePathCol].Value = openFileDialog1.FileName;
                    this.grdFJ.Rows[this.grdFJ.Rows.Count - 1].Cells[HUpManCol].Value = ClsPub.CurUserName;
                    BLL.ClsXt_FileCtrl cls_File = new BLL.ClsXt_FileCtrl();
                    if (!cls_File.LoadUpFile( ID, 1,  ClsPub.isStrNull(this.grdFJ.Rows[this.grdFJ.Rows.Count - 1].Cells[HFilePathCol].Value), 0, ClsPub.isStrNull(this.grdFJ.Rows[this.grdFJ.Rows.Count - 1].Cells[HFileNameCol].Value), ClsPub.CurUserName))
                    {
                        MessageBox.Show("上传文件时失败!");
                    }  
                    DisplayFJ();
                } 
            }
        }

        /// <summary>
        /// Nothing happens when no row is selected. A row can be deleted only when its uploader
        /// column equals the current user name.
        /// </summary>
        private void cmdDel_Click(object sender, EventArgs e)
        {
            SQLHelper.ClsCN  RunSQl=new SQLHelper.ClsCN ();

            if (grdFJ.CurrentRow == null)
            {

            }
            else
            {
                if(ClsPub.isStrNull(this.grdFJ.Rows[this.grdFJ.CurrentRow.Index].Cells[HUpManCol].Value) != ClsPub.CurUserName)
                {
                    MessageBox.Show("只能删除自己上传的附件！");
                }
                else
                {
                    DialogResult ret;
                    ret = MessageBox.Show("确定要删除此单据吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (ret == DialogResult.Yes)
                    {
                        BLL.ClsXt_FileCtrl cls_File = new BLL.ClsXt_FileCtrl();
                        SQLHelper.ClsCNK3 RunSQlFile=new SQLHelper.ClsCNK3 ();
                        // The stored file is deleted by the FItemID in column 3. The grid row is
                        // removed only after that succeeds, so a failure leaves the grid
                        // unchanged.
                        if (!cls_File.DeleteFile(ClsPub.isLong(this.grdFJ.Rows[this.grdFJ.CurrentRow.Index].Cells[HItemIDCol].Value), ref  ClsPub.sExeReturnInfo, RunSQlFile))
                        {
                            MessageBox.Show("删除文件时失败!");
                            return;
                        }  
                        this.grdFJ.Rows.RemoveAt(this.grdFJ.CurrentRow.Index);
                    }
                    else
                    {
                    }

                }

            }

        }

        private void frmGGView2_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_UnLoad;
        }


       
        public void Sub_ShowBill()
        {
        }

        //刚进去时显示
        public void Display()
        {
            SQLHelper.ClsCN  RunSQl=new SQLHelper.ClsCN ();

            DataSet ds;
            // On a null or empty result it reports the reason and returns, leaving the fields
            // blank and MainID unchanged.
            ds = RunSQl.RunProcReturn("Select * from oa_gg2 where id=" + ID.ToString(), "oa_gg2", ref ClsPub.sExeReturnInfo);
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
                return;
            }

            this.txtZ.Text = ds.Tables[0].Rows[0]["z"].ToString();
            this.txth2.Text = ds.Tables[0].Rows[0]["h2"].ToString();
            this.txtH.Text = ds.Tables[0].Rows[0]["h"].ToString();
            this.txtDesc.Text = ds.Tables[0].Rows[0]["Description"].ToString();
            this.txtTM.Text = ds.Tables[0].Rows[0]["tm"].ToString();
            this.txtEmp.Text = ds.Tables[0].Rows[0]["emp"].ToString();
            // The save button is shown only to the user recorded as maker.
            if (ds.Tables[0].Rows[0]["maker"].ToString() == ClsPub.CurUserName)
            {
                this.cmdSave.Visible = true;
            }
            else
            {
                this.cmdSave.Visible = false;
            }


            this.MainID = ClsPub.isLong(ds.Tables[0].Rows[0]["MainID"].ToString());
            if (MainID != 0)
            {
                // Single quotes are doubled for the SQL literals, so O'Neil becomes O''Neil.
                string sUser = ClsPub.isStrNull(ClsPub.CurUserName).Replace("'", "''");
                RunSQl.RunProc("update oa_gg2sub set isread=1 where mainid=" + MainID + " and roperator='" + sUser + "'");
                DataSet ds1;

                ds1 = RunSQl.RunProcReturn("select * from oa_ReadNum where sbill='oa_gg2' and  MainID=" + MainID + " and roperator='" + sUser + "'", "oa_ReadNum");
                // A read record is inserted only when the lookup succeeded and found none, so each
                // user is counted once per MainID. If the dataset is null, nothing is inserted.
                if (ds1 != null && ds1.Tables[0].Rows.Count == 0)
                {
                    RunSQl.RunProc("insert into oa_ReadNum (MainID,sBill,rOPerator) values (" + MainID + ",'oa_gg2','" + sUser + "') ");
                }

            }
            // Reader list and count are queried even when MainID is 0.
            txtRead.Text = GetReadEmp(MainID, "oa_gg2");
            txtlblNum.Text = GetReadNum(MainID, "oa_gg2").ToString();
            DisplayFJ();

            //读取上次保存的列宽
            ClsPub.GetGridView(this.grdFJ, this.Name + "grdFJ", ClsPub.AppPath);
           

        }

        //初始化附件列表
        private void initGridFJ()
        {
            // Four columns, but only the first three get headers.
            grdFJ.ColumnCount = 4;
            Xt_BaseBillFun.initGridFst(grdFJ, this.Name + "grdFJ");
            grdFJ.ReadOnly = true;
            grdFJ.RowCount = 0;
            grdFJ.Columns[0].HeaderText = "文件名称";
            grdFJ.Columns[1].HeaderText = "文件路径";
            grdFJ.Columns[2].HeaderText = "上传人";

            //从管理文件读取列宽
            ClsPub.GetGridView(grdFJ, this.Name + "grdFJ", ClsPub.AppPath);
          
        }

        //显示附件列表
        private void DisplayFJ()
        {
            SQLHelper.ClsCNK3  RunSQlk3=new SQLHelper.ClsCNK3 ();
            DataSet ds;
            // Clearing first keeps repeated calls, such as the one after an upload, from
            // duplicating rows. An empty result leaves the grid empty.
            grdFJ.Rows.Clear();
            ds = RunSQlk3.RunProcReturn("Select FItemID,fupman,ffilename,fpath from OA_Accessories where FFileID=" + ID.ToString(), "OA_Accessories");
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                grdFJ.Rows.Add();
                // Grid row i matches dataset row i because the grid was just cleared and rows are
                // added in order.
                this.grdFJ.Rows[i].Cells[HFileNameCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["FFileName"]);
                this.grdFJ.Rows[i].Cells[HFilePathCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["FPath"]);
                this.grdFJ.Rows[i].Cells[HUpManCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["FUpMan"]);
                this.grdFJ.Rows[i].Cells[HItemIDCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["FItemID"]);
            }
        }
        /// <summary>
        /// Joins the readers of one bill with commas. For example, rows A and B build "A,B,", and
        /// the trailing comma is removed to give "A,B". No rows, or a failed query, gives "".
        /// </summary>
        private string GetReadEmp(long MID, string sBill)
        {
            SQLHelper.ClsCN  RunSQl=new SQLHelper.ClsCN ();
            DataSet ds;
            string s = ""; ;
            ds = RunSQl.RunProcReturn("select roperator from oa_readnum where MainID=" + MID + " and sBill='" + sBill + "'", "oa_readnum");
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                s = "";
            }
            else
            {
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                s = s + ClsPub.isStrNull(ds.Tables[0].Rows[i][0]) + ",";
            }
            if (s != "")
            {
                s=s.Remove(s.Length - 1, 1);
            }

            }

            return s;

        }

        /// <summary>
        /// Returns the reader count from count(*). A null or empty result gives 0.
        /// </summary>
        private long GetReadNum(long MID, string sBill)
        {
            SQLHelper.ClsCN  RunSQl=new SQLHelper.ClsCN ();
            long n = 0;
            DataSet ds;
            ds=RunSQl.RunProcReturn("select count(*)as Num from oa_readnum where MainID=" + MID + " and sBill='" + sBill + "'", "oa_readnum");
            if(ds == null || ds .Tables[0].Rows.Count ==0)
            {
                n = 0;
            }
            else
            {
                n = ClsPub.isLong(ds.Tables[0].Rows[0][0]);
            }
            return n;
        }

        /// <summary>
        /// Overwrites z, h2, h, Description and tm with quotes doubled, and sets makedate to the
        /// server's getdate(). emp is not written. The RunProc result is not checked, so the
        /// success message always shows and the form closes.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            SQLHelper.ClsCN  RunSQl=new SQLHelper.ClsCN ();
            RunSQl.RunProc("update oa_gg2 set z='" + this.txtZ.Text.Replace("'", "''") + "',h2='" + this.txth2.Text.Replace("'", "''") + "',h='" + this.txtH.Text.Replace("'", "''") + "',Description='" + this.txtDesc.Text.Replace("'", "''") + "',tm='" + this.txtTM.Text.Replace("'", "''") + "',makedate=getdate() where id=" + ID.ToString());
            MessageBox.Show("保存成功");
            this.Close();

            
        }

        /// <summary>
        /// The timer ticks only once the message loop runs, after the constructor has returned, so
        /// an ID set by the caller is in place by then. Disabling it first makes Display run once.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled =false ;
            Display();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

 

        /// <summary>
        /// Turns forward slashes into backslashes and keeps only the last path segment of the name
        /// in column 0, so "docs/plan.doc" becomes "plan.doc". Empty names and "." or ".." are
        /// rejected. The stored FFile content for the row's FItemID is then written to the a folder
        /// under AppPath and opened with the default program.
        /// </summary>
        private void grdFJ_DoubleClick(object sender, EventArgs e)
        {
            if (grdFJ.CurrentRow == null)
            {

            }
            else
            {
                string sFileName = ClsPub.isStrNull(grdFJ.Rows[grdFJ.CurrentRow.Index].Cells[HFileNameCol].Value).Replace('/', '\\');
                sFileName = System.IO.Path.GetFileName(sFileName);
                if (sFileName == "" || sFileName == "." || sFileName == "..")
                {
                    MessageBox.Show("读取文件时失败!");
                    return;
                }
                string sLocalFile = ClsPub.AppPath + "\\a\\" + sFileName;
                BLL.ClsXt_FileCtrl cls_File = new BLL.ClsXt_FileCtrl();
                SQLHelper.ClsCNK3 RunSQlFile = new SQLHelper.ClsCNK3();
                if (!cls_File.WriteFile("FFile", sLocalFile, ClsPub.isLong(grdFJ.Rows[grdFJ.CurrentRow.Index].Cells[HItemIDCol].Value), RunSQlFile))
                {
                    MessageBox.Show("读取文件时失败!");
                    return;
                }  
                System.Diagnostics.Process.Start(sLocalFile); 

            }

        }

    }
}
