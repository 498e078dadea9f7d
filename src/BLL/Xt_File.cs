/*
 * Manages the attachments of one bill through ClsXt_FileCtrl, keyed by HBillType (as a number, the
 * FType column) and HBillNo, which the caller sets before showing the form. DisplayFile reloads
 * the grid from OA_Accessories on Load and after every add or delete, keeping each row's FItemID
 * in a hidden column. Opening a file first writes its stored bytes to a local folder and then
 * starts that copy.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace BLL
{
    /// <summary>The files attached to one bill (HBillType, HBillNo): list, add, open and delete them; they are kept in OA_Accessories.</summary>
    public class Xt_File : Form
    {
        public string HBillType = "";
        public string HBillNo = "";
        public DataGridView grdMain = new DataGridView();
        public ToolStripButton cmdAdd = new ToolStripButton("添加");
        public ToolStripButton cmdOpen = new ToolStripButton("打开");
        public ToolStripButton cmdDel = new ToolStripButton("删除");
        public ToolStripButton cmdExit = new ToolStripButton("退出");
        public OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
        /// <summary>
        /// Column positions in grdMain; HItemIDCol holds the hidden FItemID that open and delete
        /// act on.
        /// </summary>
        public const int HFileNameCol = 0;
        public const int HUpManCol = 1;
        public const int HItemIDCol = 2;

        public Xt_File()
        {
            Text = "附件";
            Width = 480;
            Height = 360;
            StartPosition = FormStartPosition.CenterParent;
            grdMain.Dock = DockStyle.Fill;
            grdMain.ReadOnly = true;
            grdMain.AllowUserToAddRows = false;
            grdMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdMain.MultiSelect = false;
            grdMain.ColumnCount = 3;
            grdMain.Columns[HFileNameCol].HeaderText = "文件名称";
            grdMain.Columns[HFileNameCol].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            grdMain.Columns[HUpManCol].HeaderText = "上传人";
            grdMain.Columns[HItemIDCol].Visible = false;
            ToolStrip oTool = new ToolStrip();
            oTool.Items.AddRange(new ToolStripItem[] { cmdAdd, cmdOpen, cmdDel, cmdExit });
            Controls.Add(grdMain);
            Controls.Add(oTool);
            OpenFileDialog1.Filter = "所有文件|*.*";
            cmdAdd.Click += cmdAdd_Click;
            cmdOpen.Click += cmdOpen_Click;
            grdMain.DoubleClick += cmdOpen_Click;
            cmdDel.Click += cmdDel_Click;
            cmdExit.Click += (s, e) => Close();
            Load += (s, e) => DisplayFile();
        }

        public void DisplayFile()
        {
            grdMain.Rows.Clear();
            // Attachments are matched on the numeric bill type and the bill number and listed in
            // upload order.
            DataTable oTable = new ClsCN().Query("select FItemID,FFileName,FUpMan from OA_Accessories where FType=@p0 and FBillNo=@p1 order by FItemID",
                ClsPub.isInt(HBillType), HBillNo);
            foreach (DataRow oRow in oTable.Rows)
            {
                grdMain.Rows.Add(oRow["FFileName"], oRow["FUpMan"], oRow["FItemID"]);
            }
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (HBillNo.Trim() == "")
            {
                MessageBox.Show("单据号为空，不能添加附件！", "提示");
                return;
            }
            if (OpenFileDialog1.ShowDialog() != DialogResult.OK || OpenFileDialog1.FileName == "")
            {
                return;
            }
            // File id and flag are stored as 0, the file name without its folder is kept as the
            // display name, and the current user is the uploader.
            if (!new ClsXt_FileCtrl().LoadUpFile(0, ClsPub.isInt(HBillType), OpenFileDialog1.FileName, 0,
                Path.GetFileName(OpenFileDialog1.FileName), ClsPub.CurUserName, HBillNo))
            {
                MessageBox.Show("上传文件时失败!" + ClsPub.sExeReturnInfo);
            }
            // The grid is reloaded even after a failed upload, so it shows what the table really
            // holds.
            DisplayFile();
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            // The copy goes to the folder a under the application path, named after the stored
            // file name with any folder part removed; a file of the same name there is
            // overwritten.
            string sLocalFile = Path.Combine(ClsPub.AppPath, "a", Path.GetFileName(ClsPub.isStrNull(grdMain.CurrentRow.Cells[HFileNameCol].Value)));
            if (!new ClsXt_FileCtrl().WriteFile("FFile", sLocalFile, ClsPub.isLong(grdMain.CurrentRow.Cells[HItemIDCol].Value), new ClsCN()))
            {
                MessageBox.Show("读取文件时失败!" + ClsPub.sExeReturnInfo);
                return;
            }
            try
            {
                // Process.Start on a file path opens it with the program associated with it, and a
                // failure here is only reported.
                Process.Start(sLocalFile);
            }
            catch (Exception er)
            {
                MessageBox.Show("打开文件时失败!" + er.Message);
            }
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (grdMain.CurrentRow == null || MessageBox.Show("确定要删除此附件吗？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            // ClsPub.sExeReturnInfo is passed by ref, so DeleteFile's error message lands where
            // the failure message reads it.
            if (!new ClsXt_FileCtrl().DeleteFile(ClsPub.isLong(grdMain.CurrentRow.Cells[HItemIDCol].Value), ref ClsPub.sExeReturnInfo, new ClsCN()))
            {
                MessageBox.Show("删除文件时失败!" + ClsPub.sExeReturnInfo);
            }
            DisplayFile();
        }
    }
}
