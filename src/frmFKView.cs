/*
 * Shows one feedback record, the oa_fkmain row whose key is ID, with its reply thread from
 * oa_fksub and its attachments from OA_Accessories, and lets the user reply, forward, close,
 * verify, hasten or delete it. Display is the central refresh: it fills the header fields, sets
 * read flags, shows or hides buttons depending on whether the current user is the sender
 * (operator) or the receiver (roperator), loads the thread into grdMain and calls DisplayFJ. Most
 * actions write through ClsCN, add an unread oa_fksub2 row for the other party and then call
 * Display again. Load only builds the attachment grid; the first Display comes from timer1's first
 * tick, so ID must be set before the form is shown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Pub_Class;
using BLL;
using SQLHelper;
using DBUtility;
using Model;
using System.Data.SqlClient;

namespace DORRENOR
{
    public partial class frmFKView : Form
    {
        /// <summary>
        /// Column indexes in grdFJ; initGridFJ creates exactly four columns, so 0 to 3 are valid.
        /// Column 3 holds FItemID, the key used for download and delete, and gets no header text.
        /// </summary>
        public const int HFileNameCol = 0;
        public const int HFilePathCol = 1; //文件路径
        public const int HUpManCol = 2; //上传人
        public const int HItemIDCol = 3;

        /// <summary>
        /// Key of the oa_fkmain row. The attachment query also matches it against FFileID.
        /// </summary>
        public long ID;

        public frmFKView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks for confirmation first. It then raises the counter on screen and in the database,
        /// and resets isback and isread on the main row and isread on every oa_fksub2 row of this
        /// record, so each recipient sees it as unread again.
        /// </summary>
        private void cmdHasten_Click(object sender, EventArgs e)
        {
            ClsCN ClsCN1 = new ClsCN();

            if (MessageBox.Show("确认要催促对方？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }

            // Only the label is updated here, e.g. "2" becomes "3". The stored Hasten value is
            // shown again on the next Display.
            lblHasten.Text = ClsPub.isStrNull(ClsPub.isInt(lblHasten.Text) + 1);
            ClsCN1.RunProc("update oa_fkmain set Hasten=Hasten+1,isback=0,isread=0 where id=" + ID.ToString());
            ClsCN1.RunProc("update oa_fksub2 set isread=0 where mainid=" + ID.ToString());


        }

        /// <summary>
        /// Multi-select user picker. Only IsOk == 1 counts as confirmed. Cancelling clears any
        /// earlier selection, which leaves button2_Click with nothing to forward.
        /// </summary>
        private void cmdSelectEmps2_Click(object sender, EventArgs e)
        {
            Gy_UserSelect frmusersel = new Gy_UserSelect();
            frmusersel.bSingle = false;

            frmusersel.ShowDialog();
            if (frmusersel.IsOk == 1)
            {
                txtRtransmitMan.Text = frmusersel.sReturn;
            }
            else
            {
                txtRtransmitMan.Text = "";
            }

            frmusersel.Dispose();
        }

        /// <summary>
        /// Stores the forward list and the current user as forwarder on the main row, then adds one
        /// unread oa_fksub2 row per comma-separated name.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {

            ClsCN ClsCN1 = new ClsCN();

            if (txtRtransmitMan.Text.Trim() == "")
            {
                MessageBox.Show("请选择转发人");
                return;
            }

            ClsCN1.RunProc("update oa_fkmain set RtransmitMan='" + txtRtransmitMan.Text.ToString().Replace("'", "''") + "',transmitMan='" + ClsPub.CurUserName + "' where id=" + ID.ToString());

            DataSet mds;
            long mMaxID = 0;
            mds = ClsCN1.RunProcReturn("select max(subid) as  MaxID from oa_fksub2 where mainid=" + ID.ToString(), "oa_fksub2");
            // When no dataset or no row comes back, mMaxID stays 0 and numbering starts at 1.
            if (mds != null && mds.Tables[0].Rows.Count != 0)
            {
                mMaxID = ClsPub.isLong(mds.Tables[0].Rows[0][0]);
            }

            if (txtRtransmitMan.Text != "")
            {
                string[] arr;
                int i, j;
                arr = txtRtransmitMan.Text.Split(',');
                // j runs from 1 to arr.Length and reads arr[j - 1]. Example: max subid 4 and text
                // "A,B" insert subids 5 and 6. Names are used exactly as split, without trimming.
                for (i = arr.Length, j = 1; j <= i; j++)
                {
                    mMaxID = mMaxID + 1;
                    string s2 = arr[j - 1].ToString().Replace("'", "''");
                    ClsCN1.RunProc("insert into oa_fksub2 (MainID,SubID,ROperator,isRead,isKnow) values (" + ID.ToString() + "," + mMaxID + ",'" + s2 + "',0,0)");
                }
            }

            MessageBox.Show("已经成功转发！");



        }

        /// <summary>
        /// Only the sender may delete. After a Yes, the OA_Manager security check must also pass.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ClsCN oCn = new ClsCN();

            if (txtOperator.Text == ClsPub.CurUserName)
            {
                DialogResult dr = MessageBox.Show("确定要删除此单据吗？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (dr == DialogResult.Yes)
                {
                    if (!ClsPub.Security_Log("OA_Manager", 1, true, ClsPub.CurUserName)) return;

                    // Child rows go before the main row. Only the result of the final delete is
                    // checked and reported.
                    oCn.RunProc("delete from oa_fksub where Mainid=" + ID.ToString());
                    oCn.RunProc("delete from oa_fksub2 where Mainid=" + ID.ToString());
                    if (!oCn.RunProc("delete from oa_fkMain where id=" + ID.ToString()))
                    {
                        MessageBox.Show("删除失败！原因：" + ClsPub.sExeReturnInfo);
                        return;
                    }

                    MessageBox.Show("删除成功！");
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

        /// <summary>
        /// Closes the case; only the receiver may do this. It appends a thread entry with sisEnd =
        /// 1 and notifies the sender with a new unread oa_fksub2 row.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {

            ClsCN oCn = new ClsCN();

            if (txtHReceiveMan.Text == ClsPub.CurUserName)
            {

                if (txtContext_New.Text == "")
                {
                    MessageBox.Show("请填写内容！");
                    return;
                }

                // Apostrophes become the full-width ‘ here, whereas cmdSend_Click doubles them.
                string strContext = txtContext_New.Text.Replace("'", "‘");

                // The next thread id is the number of rows shown plus one. AllowUserToAddRows is
                // false, so with 3 entries loaded the new id is 4.
                int i = grdMain.Rows.Count + 1;
                oCn.RunProc("Insert into oa_fksub(mainid,id,context,operator,opdate,sisEnd) values("
                        + ID.ToString() + "," + i.ToString() + ",'" + strContext + "','"
                        + ClsPub.CurUserName + "',getdate(),1)");

                // isend is set only when roperator is the current user. Display then hides button3
                // because isend is no longer empty.
                oCn.RunProc("update oa_fkmain set isend=1 where id=" + ID.ToString() + " and roperator='" + ClsPub.CurUserName + "'");
                oCn.RunProc("insert into oa_fksub2(mainid,subid,roperator,isread,isknow) values(" + ID.ToString() + "," + GetMaxSubID(ID).ToString() + ",'" + txtOperator.Text.ToString().Replace("'", "''") + "',0,0)");

                Display();
            }
            else
            {
                MessageBox.Show("对不起，你不能结案！");
            }
        }

        /// <summary>
        /// Returns the next free subid for a record, i.e. the current maximum plus one (max 5 gives
        /// 6). It returns 0 when the query gives no dataset or no rows.
        /// </summary>
        private long GetMaxSubID(long MainID)
        {
            ClsCN oCn = new ClsCN();
            DataSet dds;
            dds = oCn.RunProcReturn("select max(subid)as subid from  oa_fksub2 where mainid=" + MainID.ToString(), "oa_fksub2");
            if (dds == null || dds.Tables[0].Rows.Count == 0)
            {
                return 0;
            }
            else
            {
                return ClsPub.isLong(dds.Tables[0].Rows[0][0]) + 1;
            }
        }

        /// <summary>
        /// Reloads the whole form from the database and is called after every write action.
        /// </summary>
        public void Display()
        {
            ClsCN oCn = new ClsCN();

            DataSet ds1;
            // On failure the error text comes back in ClsPub.sExeReturnInfo.
            ds1 = oCn.RunProcReturn("Select * from oa_fkmain where id=" + ID.ToString(), "oa_fkmain", ref ClsPub.sExeReturnInfo);
            if (ds1 == null) { MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo); return; }
            // A missing main row returns silently and leaves the fields as they were.
            if (ds1.Tables[0].Rows.Count == 0) return;

            txtHContext.Text = ds1.Tables[0].Rows[0]["context"].ToString();
            txtDesc.Text = ds1.Tables[0].Rows[0]["Description"].ToString();
            txtHPlanNo.Text = ds1.Tables[0].Rows[0]["planno"].ToString();
            txtHItemNumber.Text = ds1.Tables[0].Rows[0]["ItemNumber"].ToString();
            txtHItemModel.Text = ds1.Tables[0].Rows[0]["ItemModel"].ToString();

            // A null FDate leaves the picker on its previous value.
            if (ds1.Tables[0].Rows[0]["FDate"].ToString() != "")
            {
                dtpHDate.Value = ClsPub.isDate(ds1.Tables[0].Rows[0]["FDate"].ToString());
            }

            txtHErrTypeID.Text = ds1.Tables[0].Rows[0]["herrtypeid"].ToString();
            txtOperator.Text = ds1.Tables[0].Rows[0]["operator"].ToString();
            txtHReceiveMan.Text = ds1.Tables[0].Rows[0]["roperator"].ToString();
            txtHCopyMan.Text = ds1.Tables[0].Rows[0]["roperator2"].ToString();
            txtRtransmitMan.Text = ds1.Tables[0].Rows[0]["rtransmitman"].ToString();
            txttransmitMan.Text = ds1.Tables[0].Rows[0]["transmitman"].ToString();

            // When the receiver opens the record, it is marked as read on the main row.
            if (ds1.Tables[0].Rows[0]["roperator"].ToString() == ClsPub.CurUserName)
            {
                oCn.RunProc("update oa_fkmain set isread=1 where id=" + ID.ToString());
            }

            lblHasten.Text = ds1.Tables[0].Rows[0]["hasten"].ToString();

            // Only the sender gets the hasten and verify buttons.
            if (ds1.Tables[0].Rows[0]["operator"].ToString() == ClsPub.CurUserName)
            {
                cmdHasten.Visible = true;
                button4.Visible = true;
            }
            else
            {
                cmdHasten.Visible = false;
                button4.Visible = false;
            }

            if (ds1.Tables[0].Rows[0]["roperator"].ToString() == ClsPub.CurUserName)
            {
                // Only an empty isend (DBNull) shows the close button. A stored 0 hides it just
                // like 1 does.
                if (ds1.Tables[0].Rows[0]["isend"].ToString() == "")
                {
                    button3.Visible = true;
                }
                else
                {
                    button3.Visible = false;
                }
            }
            else
            {
                button3.Visible = false;
            }

            // Clears the unread flag on the current user's own notification rows.
            oCn.RunProc("update oa_fksub2 set isread=1 where mainid=" + ID.ToString() + " and roperator='" + ClsPub.CurUserName + "'");

            // The date shows the first five characters of styles 110 and 108, e.g. "03-15 14:30".
            // Content is prefixed by type: closing if sisend is non-zero, else verification if
            // sislast is non-zero, else reply. Newest entries come first. grdMain_DoubleClick
            // looks up the 发送人 column by this alias.
            ds1 = oCn.RunProcReturn("Select Operator 发送人,convert(varchar(5),opdate,110)+' '+convert(varchar(5),opdate,108) 发送日期,"
                + "case when isnull(sisend,0)<>0 then '结案:'+Context else "
                + " case when isnull(sislast,0)<>0 then '验证:'+Context else '回复:'+Context end "
                + "end 内容 from oa_fksub "
                + " where mainid=" + ID.ToString() + " and id>=0 order by opdate desc", "oa_fksub", ref ClsPub.sExeReturnInfo);
            if (ds1 == null) { MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo); return; }

            // Saved column layouts are applied below, after the data source has created the
            // columns.
            grdMain.DataSource = ds1.Tables[0].DefaultView;
            DisplayFJ();
            //格式化表格

            ClsPub.GetGridView(grdMain, this.Name, ClsPub.AppPath);
            ClsPub.GetGridView(grdFJ, this.Name + "grdFJ", ClsPub.AppPath);
        }

        /// <summary>
        /// Verification; only the sender may do this. It appends an entry with sislast = 1, sets
        /// islast on the main row without checking roperator, and notifies the receiver.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            ClsCN oCn = new ClsCN();

            if (txtOperator.Text == ClsPub.CurUserName)
            {

                if (txtContext_New.Text == "")
                {
                    MessageBox.Show("请填写内容！");
                    return;
                }

                string strContext = txtContext_New.Text.Replace("'", "‘");

                int i = grdMain.Rows.Count + 1;
                oCn.RunProc("Insert into oa_fksub(mainid,id,context,operator,opdate,sislast) values("
                        + ID.ToString() + "," + i.ToString() + ",'" + strContext + "','"
                        + ClsPub.CurUserName + "',getdate(),1)");

                oCn.RunProc("update oa_fkmain set islast=1 where id=" + ID.ToString());
                oCn.RunProc("insert into oa_fksub2(mainid,subid,roperator,isread,isknow) values(" + ID.ToString() + "," + GetMaxSubID(ID).ToString() + ",'" + txtHReceiveMan.Text.Replace("'", "''") + "',0,0)");

                Display();
            }
            else
            {
                MessageBox.Show("对不起，你不能验证");
            }
        }

        private void cmdSend_Click(object sender, EventArgs e)
        {
            // Grid layouts are saved before the empty-content check, so they are stored even when
            // the reply is refused.
            ClsPub.SaveGridView(grdMain, this.Name, ClsPub.AppPath);
            ClsPub.SaveGridView(grdFJ, this.Name + "grdFJ", ClsPub.AppPath);

            ClsCN oCn = new ClsCN();

            //保存录入信息
            if (txtContext_New.Text == "")
            {
                MessageBox.Show("请填写回复内容！");
                return;
            }

            // Same thread id rule as button3_Click: rows shown plus one.
            int i = grdMain.Rows.Count + 1;
            oCn.RunProc("Insert into oa_fksub(mainid,id,context,operator,opdate) values("
                    + ID.ToString() + "," + i.ToString() + ",'" + txtContext_New.Text.ToString().Replace("'", "''") + "','"
                    + ClsPub.CurUserName + "',getdate())");


            // isback changes only when the replier is the receiver. The notification row always
            // goes to the sender in txtOperator, whoever replies.
            oCn.RunProc("update oa_fkmain set isback=1 where id=" + ID.ToString() + " and roperator='" + ClsPub.CurUserName + "'");
            oCn.RunProc("insert into oa_fksub2(mainid,subid,roperator,isread,isknow) values(" + ID.ToString() + "," + GetMaxSubID(ID).ToString() + ",'" + txtOperator.Text.ToString().Replace("'", "''") + "',0,0)");

            Display();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Saves both grid layouts under the same keys that Display and initGridFJ read.
            ClsPub.SaveGridView(grdMain, this.Name, ClsPub.AppPath);
            ClsPub.SaveGridView(grdFJ, this.Name + "grdFJ", ClsPub.AppPath);
            this.Close();
        }

        /// <summary>
        /// Works as a one-shot timer. The first tick, at the designer's default interval, turns the
        /// timer off and sets later intervals to 60 s before loading the record.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            timer1.Interval = 60000;
            Display();
        }

        /// <summary>
        /// Adds a row for the chosen file and uploads it under ID. DisplayFJ then reloads the grid
        /// from OA_Accessories whether or not the upload worked, so the temporary row is replaced
        /// by what the database holds.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Filter = "所有文件|*.*";

            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (OpenFileDialog1.FileName != "")
                {
                    grdFJ.Rows.Add();
                    grdFJ.Rows[grdFJ.Rows.Count - 1].Cells[HFileNameCol].Value = OpenFileDialog1.SafeFileName;
                    grdFJ.Rows[grdFJ.Rows.Count - 1].Cells[HFilePathCol].Value = OpenFileDialog1.FileName;
                    grdFJ.Rows[grdFJ.Rows.Count - 1].Cells[HUpManCol].Value = ClsPub.CurUserName;

                    ClsXt_FileCtrl Fun = new ClsXt_FileCtrl();
                    if (!(Fun.LoadUpFile(ID, 1,
                        ClsPub.isStrNull(grdFJ.Rows[grdFJ.Rows.Count - 1].Cells[HFilePathCol].Value), 0,
                        ClsPub.isStrNull(grdFJ.Rows[grdFJ.Rows.Count - 1].Cells[HFileNameCol].Value), ClsPub.CurUserName)))
                    {
                        MessageBox.Show("上传文件时失败!");
                    }
                    DisplayFJ();

                }
            }
        }

        /// <summary>
        /// The uploader check compares the HUpManCol cell with the current user.
        /// </summary>
        private void cmdDel_Click(object sender, EventArgs e)
        {
            ClsCN oCn = new ClsCN();

            if (grdFJ.CurrentRow == null) return;
            if (ClsPub.isStrNull(grdFJ.Rows[grdFJ.CurrentRow.Index].Cells[HUpManCol].Value) != ClsPub.CurUserName)
            {
                MessageBox.Show("只能删除自己上传的附件！");
                return;
            }

            // Deletion is by the FItemID in HItemIDCol. On success only the grid row is removed
            // and no reload happens.
            DialogResult dr = MessageBox.Show("确定要删除此单据吗？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (dr == DialogResult.Yes)
            {
                ClsXt_FileCtrl Fun = new ClsXt_FileCtrl();
                ClsCNK3 OSqlHelper = new ClsCNK3();
                if (!(Fun.DeleteFile(ClsPub.isLong(grdFJ.Rows[grdFJ.CurrentRow.Index].Cells[HItemIDCol].Value),
                    ref ClsPub.sExeReturnInfo, OSqlHelper)))
                {
                    MessageBox.Show("删除文件时失败!");
                    return;
                }

                grdFJ.Rows.RemoveAt(grdFJ.CurrentRow.Index);
            }
            else
            {
            }
        }

        /// <summary>
        /// ColumnCount must be set before initGridFst and the header texts, which index columns 0
        /// to 2. RowCount = 0 starts the grid empty.
        /// </summary>
        private void initGridFJ()
        {
            grdFJ.ColumnCount = 4;
            Xt_BaseBillFun.initGridFst(grdFJ, this.Name + "grdFJ");
            grdFJ.ReadOnly = true;
            grdFJ.RowCount = 0;

            grdFJ.Columns[HFileNameCol].HeaderText = "文件名称";
            grdFJ.Columns[HFilePathCol].HeaderText = "文件路径";
            grdFJ.Columns[HUpManCol].HeaderText = "上传人";

            ClsPub.GetGridView(grdFJ, this.Name + "grdFJ", ClsPub.AppPath);

        }

        /// <summary>
        /// Clears the grid first, so a failed or empty query leaves it empty. Because of that
        /// clear, row i of the grid matches row i of the query.
        /// </summary>
        private void DisplayFJ()
        {
            grdFJ.Rows.Clear();
            ClsCNK3 ClsSqlHelper = new ClsCNK3();
            DataSet ds2;
            ds2 = ClsSqlHelper.RunProcReturn("Select FItemID,fupman,ffilename,fpath from OA_Accessories "
                + "where FFileID=" + ID.ToString(), "OA_Accessories");
            if (ds2 == null || ds2.Tables[0].Rows.Count == 0)
            {
                return;
            }

            for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
            {
                grdFJ.Rows.Add();
                grdFJ.Rows[i].Cells[HFileNameCol].Value = ClsPub.isStrNull(ds2.Tables[0].Rows[i]["FFileName"]);
                grdFJ.Rows[i].Cells[HFilePathCol].Value = ClsPub.isStrNull(ds2.Tables[0].Rows[i]["FPath"]);
                grdFJ.Rows[i].Cells[HUpManCol].Value = ClsPub.isStrNull(ds2.Tables[0].Rows[i]["FUpMan"]);
                grdFJ.Rows[i].Cells[HItemIDCol].Value = ClsPub.isStrNull(ds2.Tables[0].Rows[i]["FItemID"]);
            }
        }

        private void grdFJ_DoubleClick(object sender, EventArgs e)
        {
            if (grdFJ.CurrentRow == null) return;

            // Path.GetFileName keeps only the last path segment. Empty, "." and ".." are refused
            // before the name is joined to the local folder.
            string sFileName = Path.GetFileName(ClsPub.isStrNull(grdFJ.Rows[grdFJ.CurrentRow.Index].Cells[HFileNameCol].Value));
            if (string.IsNullOrEmpty(sFileName) || sFileName == "." || sFileName == "..")
            {
                MessageBox.Show("读取文件时失败!");
                return;
            }
            // The file is written under the application's "a" subfolder and then opened by
            // Process.Start through the shell's file association.
            string sLocalFile = ClsPub.AppPath + @"\a\" + sFileName;

            ClsXt_FileCtrl Fun = new ClsXt_FileCtrl();
            ClsCNK3 OClsSqlHelper = new ClsCNK3();
            if (!(Fun.WriteFile("FFile", sLocalFile,
                ClsPub.isLong(grdFJ.Rows[grdFJ.CurrentRow.Index].Cells[HItemIDCol].Value), OClsSqlHelper)))
            {
                MessageBox.Show("读取文件时失败!");
                return;
            }

            System.Diagnostics.Process.Start(sLocalFile);
        }

        /// <summary>
        /// Only builds the attachment grid. Data is loaded later by timer1_Tick.
        /// </summary>
        private void frmFKView_Load(object sender, EventArgs e)
        {
            initGridFJ();

        }

        /// <summary>
        /// Opens the user settings dialog for the row's sender, with OK disabled. The timer is off
        /// while the dialog is open; turning it back on schedules one more Display after the 60 s
        /// interval, which the first tick has already set.
        /// </summary>
        private void grdMain_DoubleClick(object sender, EventArgs e)
        {
            frmUserset FUserset = new frmUserset();
            string a = "";
            if (grdMain.CurrentRow == null) return;
            a = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("发送人")].Value);
            if (a == "") return;
            FUserset.UserName = a;
            FUserset.cmdOK.Enabled = false;

            timer1.Enabled = false;
            FUserset.ShowDialog();
            timer1.Enabled = true;
        }

        /// <summary>
        /// Maps a grdMain header text, such as the 发送人 alias from Display, to its column index.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        /// <summary>
        /// Applies row wrap mode again on every scroll, matching the designer's
        /// RowsDefaultCellStyle.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            grdMain.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }
    }
}
