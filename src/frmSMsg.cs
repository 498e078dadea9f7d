/*
 * Chat window between two users: fromoperator is the local side and tooperator is the peer, and
 * both are set before the form is shown. On load the two file grids get their seven columns. The
 * designer-enabled timer then fires once and calls Display, which loads the newest messages in
 * both directions into grdmain and refreshes the sent-file and received-file grids. Sending
 * inserts a row into oa_msg and calls Display again. Uploading adds a row to the sent grid and
 * passes the file to ClsXt_FileCtrl; open, save and refuse act on the selected row of the received
 * grid through its hidden ID column.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBUtility;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using SQLHelper;
using BLL;
using Pub_Class;  

namespace DORRENOR
{
    /// <summary>
    /// 聊天窗口：收发消息与传送文件。
    /// </summary>
    public partial class frmSMsg : Form
    {
        public long ID;
        /// <summary>
        /// Local user's name; it is stored as the sender of new messages and matched against oa_msg
        /// and oa_PicBill in every query.
        /// </summary>
        public string fromoperator;
        /// <summary>
        /// Peer's name; it also appears in the window title and is passed to the profile and
        /// history windows.
        /// </summary>
        public string tooperator;
        /// <summary>
        /// Column indexes for the sent-file grid grdCSFJ. initGridFJ creates exactly seven columns,
        /// so every index here must stay in 0..6.
        /// </summary>
        public const int HFileNameCol = 0;
        public const int HFilePathCol = 1;
        public const int HUpManCol = 2;
        public const int HROperatorCol = 3;
        public const int iFileIDCSCol = 4;
        public const int LoadDateCol = 5;
        public const int HBillStatusCol = 6;

        /// <summary>
        /// Same layout for the received-file grid grdJSFJ. The indexes equal the sent-grid ones,
        /// which is why button6 and button7 can read the file name with HFileNameCol.
        /// </summary>
        public const int HFileNameJSCol = 0;
        public const int HFilePathJSCol = 1;
        public const int HUpManJSCol = 2;
        public const int HROperatorJSCol = 3;
        public const int iFileIDJSCol = 4;
        public const int LoadDateJSCol = 5;
        public const int HBillStatusJSCol = 6;
        public frmSMsg()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' SQL literal, e.g. a'b
        /// becomes a''b; null yields an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        /// <summary>
        /// Resolves a file name to a full path inside folder, or returns null. Only the last path
        /// segment is kept, so "sub\x.txt" maps to folder\x.txt. A result outside the folder or
        /// equal to the folder is rejected: ".." survives GetFileName, resolves to the folder's
        /// parent and fails the StartsWith check. Invalid characters and other path errors also
        /// yield null through the catch.
        /// </summary>
        private static string LocalFilePath(string folder, string fileName)
        {
            try
            {
                string sName = Path.GetFileName(fileName);
                if (string.IsNullOrEmpty(sName))
                {
                    return null;
                }
                // The trailing separator is forced so the prefix check cannot match a sibling
                // folder such as "a2" when the base is "a".
                string sBase = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string sPath = Path.GetFullPath(Path.Combine(sBase, sName));
                if (!sPath.StartsWith(sBase, StringComparison.OrdinalIgnoreCase) || sPath.Length == sBase.Length)
                {
                    return null;
                }
                return sPath;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Sends the typed text. It stores the grid layout, rejects an empty box and inserts the
        /// message with isview 0, then clears the box and reloads everything through Display.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ClsPub.SaveGridView(grdmain, this.Name, ClsPub.AppPath);
            ClsCN cn = new ClsCN();
            if (txtMsg.Text == "")
            {
                MessageBox.Show("请填写回复内容！");
                return;
            }

            // opdate uses the "s" pattern with the invariant culture, yyyy-MM-ddTHH:mm:ss, so the
            // stored text does not depend on the user's regional settings.
            cn.RunProc("Insert into oa_msg(fromoperator,tooperator,context,opdate,isview) values('"
            + SqlText(fromoperator) + "','" + SqlText(tooperator) + "','" + SqlText(txtMsg.Text.Trim()) + "','" + DateTime.Now.ToString("s", System.Globalization.CultureInfo.InvariantCulture) + "'," + 0.ToString() + ")");
            txtMsg.Text = "";           
            Display();
        }
        /// <summary>
        /// Fills grdCSFJ with up to five oa_PicBill rows that fromoperator uploaded for tooperator.
        /// Here the ID column gets MainID, unlike the received grid.
        /// </summary>
        private void DisplayCSFJ()
        {
            ClsCNK3 cn = new ClsCNK3();
            DataSet ds = new DataSet(); 
            ds = cn.RunProcReturn("Select top 5 MainID,sPath,sFileName,operator,ROperator,LoadDate,HBillStatus from oa_PicBill where operator='"+
                SqlText(fromoperator)+"' and ROperator='"+SqlText(tooperator)+"'", "oa_PicBill");
            // On a failed or empty query the method returns before Rows.Clear, so the grid keeps
            // whatever rows it already showed, including rows added by button5.
            if (ds == null)
            {
                return;
            }
            if (ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            string sStatus;
            grdCSFJ.Rows.Clear();
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                grdCSFJ.Rows.Add();

                grdCSFJ.Rows[i].Cells[HFileNameCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["sFileName"]);
                grdCSFJ.Rows[i].Cells[HFilePathCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["sPath"]);
                grdCSFJ.Rows[i].Cells[HUpManCol].Value =ClsPub.isStrNull( ds.Tables[0].Rows[i]["operator"]);
                grdCSFJ.Rows[i].Cells[HROperatorCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["ROperator"]);
                grdCSFJ.Rows[i].Cells[iFileIDCSCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["MainID"]);
                grdCSFJ.Rows[i].Cells[LoadDateCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["LoadDate"]);
                grdCSFJ.Rows[i].Cells[HBillStatusCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["HBillStatus"]);              
                sStatus = grdCSFJ.Rows[i].Cells[HBillStatusCol].Value.ToString();
                // Status 0 shows as not downloaded and 1 as downloaded. Any other value, such as
                // the 2 written by button8, shows as refused by the other side.
                if (sStatus == "0")
                {
                    grdCSFJ.Rows[i].Cells[HBillStatusCol].Value = "未下载";
                }
                else if (sStatus == "1")
                {
                    grdCSFJ.Rows[i].Cells[HBillStatusCol].Value = "已下载";
                }
                else
                {
                    grdCSFJ.Rows[i].Cells[HBillStatusCol].Value = "对方已拒绝";
                }

            }
        }
        /// <summary>
        /// Mirror of DisplayCSFJ for files that tooperator sent to fromoperator. The ID column
        /// takes oa_PicBill.ID, the key that button6, button7 and button8 pass on.
        /// </summary>
        private void DisplayJSFJ()
        {
            ClsCNK3 cn = new ClsCNK3();
            DataSet ds = new DataSet();
            ds = cn.RunProcReturn("Select top 5 ID,MainID,sPath,sFileName,operator,ROperator,LoadDate,HBillStatus from oa_PicBill where operator='" +
                SqlText(tooperator) + "' and ROperator='" + SqlText(fromoperator) + "'", "oa_PicBill");
            if (ds == null)
            {
                return;
            }
            if (ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            string sStatus;
            grdJSFJ.Rows.Clear();
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                grdJSFJ.Rows.Add();

                grdJSFJ.Rows[i].Cells[HFileNameJSCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["sFileName"]);
                grdJSFJ.Rows[i].Cells[HFilePathJSCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["sPath"]);
                grdJSFJ.Rows[i].Cells[HUpManJSCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["operator"]);
                grdJSFJ.Rows[i].Cells[HROperatorJSCol].Value =ClsPub.isStrNull(ds.Tables[0].Rows[i]["ROperator"]);
                grdJSFJ.Rows[i].Cells[iFileIDJSCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["ID"]);
                grdJSFJ.Rows[i].Cells[LoadDateJSCol].Value =ClsPub.isStrNull(ds.Tables[0].Rows[i]["LoadDate"]);
                grdJSFJ.Rows[i].Cells[HBillStatusJSCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["HBillStatus"]);

                sStatus = grdJSFJ.Rows[i].Cells[HBillStatusJSCol].Value.ToString();
                // Same mapping as the sent grid, except that any status other than 0 or 1 reads
                // simply as refused.
                if (sStatus == "0")
                {
                    grdJSFJ.Rows[i].Cells[HBillStatusJSCol].Value = "未下载";
                }
                else if (sStatus == "1")
                {
                    grdJSFJ.Rows[i].Cells[HBillStatusJSCol].Value = "已下载";
                }
                else
                {
                    grdJSFJ.Rows[i].Cells[HBillStatusJSCol].Value = "已拒绝";
                }

            }
        }
        /// <summary>
        /// Reloads the whole window: messages first, then both file grids. Each grid is followed by
        /// GetGridView, which reapplies the layout saved under the form name plus the grid name.
        /// </summary>
        public void Display()
        {
            ClsCN cn = new ClsCN();
            DataSet ds = new DataSet();
            string strSQL = "";
            // AND binds tighter than OR, so this matches peer-to-me and me-to-peer messages; the
            // newest 50 come first, ordered by the aliased 时间 column.
            strSQL ="Select top 50 id hid,fromoperator 用户,opdate 时间,context 内容 from oa_msg where  fromoperator='" + SqlText(tooperator) + "' and tooperator='" + SqlText(fromoperator) + "'  or  tooperator='" + SqlText(tooperator) + "'  and fromoperator='" + SqlText(fromoperator) + "' order by 时间 desc ";

            // The ref argument fills ClsPub.sExeReturnInfo, which the failure message below shows.
            ds = cn.RunProcReturn(strSQL, "oa_msg", ref ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                MessageBox.Show("显示失败！原因：" + ClsPub.sExeReturnInfo);
                return;
            }

            // Binding replaces the previous rows in one step, while the file grids are rebuilt row
            // by row.
            grdmain.DataSource = ds.Tables[0].DefaultView;
            Xt_BaseBillFun.DisplayGrid(grdmain, this.Name, "");
            DisplayCSFJ();       
            ClsPub.GetGridView(grdCSFJ, this.Name+"grdCSFJ", ClsPub.AppPath);

            DisplayJSFJ();
            ClsPub.GetGridView(grdJSFJ, this.Name + "grdJSFJ", ClsPub.AppPath);

        }

        
        private void grdmain_Scroll(object sender, ScrollEventArgs e)
        {
            grdmain.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }

        /// <summary>
        /// Disabling the timer before Display makes it a one-shot initial load; after that, only
        /// sending refreshes the window.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Display();
        }
        private void SetOperator()
        {
            ClsCNK3 cn = new ClsCNK3();
            DataSet ds = new DataSet();
            ds = cn.RunProcReturn("Select top 5 ID,MainID,sPath,sFileName,operator,ROperator,LoadDate,HBillStatus from oa_PicBill where operator='" +
                SqlText(tooperator) + "' and ROperator='" + SqlText(fromoperator) + "'", "oa_PicBill");
            if (ds == null)
            {
                return;
            }
            if (ds.Tables[0].Rows.Count == 0)
            {
                return;
            }

            string sStatus;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                grdJSFJ.Rows[i].Cells[HBillStatusJSCol].Value = ClsPub.isStrNull(ds.Tables[0].Rows[i]["HBillStatus"]);
               

                sStatus = grdJSFJ.Rows[i].Cells[HBillStatusJSCol].Value.ToString();
                if (sStatus == "0")
                {
                    pictureBox1.Visible = false;
                    pictureBox1.Visible = true;
                    grdJSFJ.Rows[i].Cells[HBillStatusJSCol].Value = "未下载";
                }
                else if (sStatus == "1")
                {
                    pictureBox1.Visible = true;
                    grdJSFJ.Rows[i].Cells[HBillStatusJSCol].Value = "已下载";
                }
                else
                {
                    pictureBox1.Visible = true;
                    grdJSFJ.Rows[i].Cells[HBillStatusJSCol].Value = "已拒绝";
                }

            }
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the profile window for the peer without blocking this one.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            frmUserset frmUserset = new frmUserset();
            frmUserset.UserName = tooperator;
            frmUserset.Show();
        }

        /// <summary>
        /// Opens the message history window for the same pair of users without blocking this one.
        /// </summary>
        private void cmdQMsgList_Click(object sender, EventArgs e)
        {
            QMsgList frmQMsgList = new QMsgList();
            frmQMsgList.fromoperator=fromoperator;
            frmQMsgList.tooperator=tooperator;
            frmQMsgList.Show();
        }

        /// <summary>
        /// Display writes file-grid cells by column index, so these columns must exist before it
        /// fills rows.
        /// </summary>
        private void frmSMsg_Load(object sender, EventArgs e)
        {
            string test = tooperator;
            initGridFJ();
            initGridJSFJ();
            this.Text = "与 " + tooperator + "聊天中";
        }

        /// <summary>
        /// Creates the seven sent-grid columns and sets their headers. It hides path, uploader,
        /// receiver and ID, so only name, date and status show, then reapplies the layout saved
        /// under "frmSMsggrdCSFJ".
        /// </summary>
        private void initGridFJ()
        {
            grdCSFJ.ColumnCount = 7;
            Xt_BaseBillFun.initGridFst(grdCSFJ, this.Name + "grdCSFJ");
            grdCSFJ.ReadOnly = true;
            grdCSFJ.RowCount = 0;
            grdCSFJ.Columns[HFileNameCol].HeaderText = "文件名称";
            grdCSFJ.Columns[HFilePathCol].HeaderText = "文件路径";
            grdCSFJ.Columns[HUpManCol].HeaderText = "上传人";
            grdCSFJ.Columns[HROperatorCol].HeaderText = "接收人";
            grdCSFJ.Columns[LoadDateCol].HeaderText = "传送时间";
            grdCSFJ.Columns[HBillStatusCol].HeaderText = "状态";
            grdCSFJ.Columns[iFileIDCSCol].HeaderText = "ID";
            grdCSFJ.Columns[HFilePathCol].Visible = false;
            grdCSFJ.Columns[HUpManCol].Visible = false;
            grdCSFJ.Columns[HROperatorCol].Visible = false;
            grdCSFJ.Columns[iFileIDCSCol].Visible = false;
            ClsPub.GetGridView(grdCSFJ, this.Name + "grdCSFJ", ClsPub.AppPath);
        }

        /// <summary>
        /// Same setup for the received grid, whose saved layout key is "frmSMsggrdJSFJ".
        /// </summary>
        private void initGridJSFJ()
        {
            grdJSFJ.ColumnCount = 7;
            Xt_BaseBillFun.initGridFst(grdJSFJ, this.Name + "grdJSFJ");
            grdJSFJ.ReadOnly = true;
            grdJSFJ.RowCount = 0;
            grdJSFJ.Columns[HFileNameJSCol].HeaderText = "文件名称";
            grdJSFJ.Columns[HFilePathJSCol].HeaderText = "文件路径";
            grdJSFJ.Columns[HUpManJSCol].HeaderText = "上传人";
            grdJSFJ.Columns[HROperatorJSCol].HeaderText = "接收人";
            grdJSFJ.Columns[LoadDateJSCol].HeaderText = "传送时间";
            grdJSFJ.Columns[HBillStatusJSCol].HeaderText = "状态";
            grdJSFJ.Columns[iFileIDJSCol].HeaderText = "ID";
            grdJSFJ.Columns[HFilePathJSCol].Visible = false;
            grdJSFJ.Columns[HUpManJSCol].Visible = false;
            grdJSFJ.Columns[HROperatorJSCol].Visible = false;
            grdJSFJ.Columns[iFileIDJSCol].Visible = false;
            ClsPub.GetGridView(grdJSFJ, this.Name + "grdJSFJ", ClsPub.AppPath);
        }

        /// <summary>
        /// Uploads a chosen file to tooperator. The row is added to grdCSFJ first and removed again
        /// if LoadUpFile2 reports failure, so the grid keeps only rows whose upload succeeded.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            //构建OpenFileDialog对象;
            OpenFileDialog ofsd = new OpenFileDialog();
            ofsd.Filter = "所有文件|*.*";
            //DialogResult 枚举;
            if (ofsd.ShowDialog() == DialogResult.OK)
            {
                if (ofsd.FileName != "")
                {

                    ClsXt_FileCtrl clsFileCtrl = new ClsXt_FileCtrl();
                    // The same current-culture time text goes into the grid and into the upload
                    // call.
                    string sLoadDate = DateTime.Now.ToString();
              
                    grdCSFJ.Rows.Add();
                    grdCSFJ.Rows[grdCSFJ.Rows.Count - 1].Cells[HFileNameCol].Value = ofsd.SafeFileName;
                    grdCSFJ.Rows[grdCSFJ.Rows.Count - 1].Cells[HFilePathCol].Value = ofsd.FileName;
                    grdCSFJ.Rows[grdCSFJ.Rows.Count - 1].Cells[HUpManCol].Value = ClsPub.CurUserName;
                    grdCSFJ.Rows[grdCSFJ.Rows.Count - 1].Cells[HROperatorCol].Value = tooperator;
                    grdCSFJ.Rows[grdCSFJ.Rows.Count - 1].Cells[LoadDateCol].Value = sLoadDate;
                    grdCSFJ.Rows[grdCSFJ.Rows.Count - 1].Cells[HBillStatusCol].Value = "未下载";
                    if (!clsFileCtrl.LoadUpFile2( 4, ofsd.FileName, 0,ofsd.SafeFileName,ClsPub.CurUserName,tooperator
                        , sLoadDate,0))
                    {
                        grdCSFJ.Rows.RemoveAt(grdCSFJ.Rows.Count - 1);
                        MessageBox.Show("上传文件时失败!");
                    }
                }
            }


        }

        /// <summary>
        /// Downloads the selected received file into the a folder under AppPath, then opens it with
        /// its associated program.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            ClsCN cn = new ClsCN();
            if (grdJSFJ.CurrentRow == null)
            {
                return;
            }
            ClsXt_FileCtrl clsFileCtrl = new ClsXt_FileCtrl();
            ClsCNK3 cnk3 = new ClsCNK3();

            // LocalFilePath keeps the stored file name inside that folder. A name that cannot be
            // placed there stops here with the read-failure message.
            string sLocalPath = LocalFilePath(ClsPub.AppPath + @"\a\",
                ClsPub.isStrNull(grdJSFJ.Rows[grdJSFJ.CurrentRow.Index].Cells[HFileNameCol].Value));
            if (sLocalPath == null)
            {
                MessageBox.Show("读取文件时失败!");
                return;
            }

            // WriteFile2 gets the oa_PicBill ID from the hidden column; Process.Start runs only
            // after it reports success.
            if (!clsFileCtrl.WriteFile2("Pic", sLocalPath,
            ClsPub.isLong(grdJSFJ.Rows[grdJSFJ.CurrentRow.Index].Cells[iFileIDJSCol].Value), cnk3))
            {
                MessageBox.Show("读取文件时失败!");

            }
            else
                Process.Start(sLocalPath);
            
        }
        /// <summary>
        /// Marks the selected received file as refused by writing status 2. The grids keep their
        /// old text until the next Display.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            ClsCNK3 cn = new ClsCNK3();
            if (grdJSFJ.CurrentRow == null)
            {
                return;
            }
            cn.RunProc("Update  oa_PicBill set HBillStatus= 2 Where ID ="
                    + ClsPub.isLong(grdJSFJ.Rows[grdJSFJ.CurrentRow.Index].Cells[iFileIDJSCol].Value).ToString(), ref ClsPub.sExeReturnInfo);

        }
        /// <summary>
        /// Saves the selected received file to a path the user picks, with the stored name offered
        /// as the default.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (grdJSFJ.CurrentRow == null)
            {
                return;
            }
            //打开保存文件对话框;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName =  ClsPub.isStrNull(grdJSFJ.Rows[grdJSFJ.CurrentRow.Index].Cells[HFileNameCol].Value);
            // With AddExtension off, the dialog appends no default extension, so the name stays
            // exactly as typed.
            sfd.AddExtension = false;
            if (sfd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string FilePath = sfd.FileName;

            ClsXt_FileCtrl clsFileCtrl = new ClsXt_FileCtrl();
            ClsCNK3 cnk3 = new ClsCNK3();
            if (!clsFileCtrl.WriteFile2("Pic", FilePath, 
            ClsPub.isLong(grdJSFJ.Rows[grdJSFJ.CurrentRow.Index].Cells[iFileIDJSCol].Value),cnk3))
            {
                MessageBox.Show("读取文件时失败!");

            }
            else
            MessageBox.Show("保存成功!");

        }
    }
}
