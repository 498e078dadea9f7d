/*
 * Shows one announcement row from oa_gg3 and records that the current operator has read it. The
 * caller sets ID and then calls Display, which fills the fields and takes mainid from the row.
 * With that mainid it marks the operator's oa_gg3sub entry as read, adds at most one oa_ReadNum
 * row per reader, and then rereads the reader list and count. Attachments are listed by ID, and a
 * double-click writes the chosen one to a local folder and opens it. Only the row's maker sees the
 * save button, which writes the subject and text back.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BLL;
using Pub_Class;
using SQLHelper;

namespace DORRENOR
{
    /// <summary>
    /// A plain announcement (oa_gg3, published by frmGG3): subject, text, publisher and attachments. Opening it counts the
    /// operator among its readers (oa_ReadNum); its maker may change the subject and the text.
    /// </summary>
    public class frmGGView3 : Form
    {
        public long ID;
        /// <summary>
        /// Filled by Display from the row's mainid; the read marks and the reader list hang on this
        /// value, not on ID.
        /// </summary>
        public long MainID;
        public TextBox txtTM = new TextBox();
        public TextBox txtOperator = new TextBox { ReadOnly = true };
        public TextBox txtDesc = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };
        public TextBox txtEmp = new TextBox { ReadOnly = true };
        public Label lblNum = new Label();
        public DataGridView grdFJ = new DataGridView { ReadOnly = true, AllowUserToAddRows = false };
        public Button cmdSave = new Button { Text = "保    存" };
        public Button cmdCancel = new Button { Text = "取    消" };

        public frmGGView3()
        {
            Text = frmGG3.ModCaption;
            ClientSize = new System.Drawing.Size(640, 520);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = "主    题", Left = 20, Top = 18, Width = 60 });
            txtTM.SetBounds(90, 15, 530, 21);
            Controls.Add(new Label { Text = "发 布 人", Left = 20, Top = 48, Width = 60 });
            txtOperator.SetBounds(90, 45, 150, 21);
            lblNum.SetBounds(260, 48, 120, 20);
            txtDesc.SetBounds(20, 75, 600, 250);
            Controls.Add(new Label { Text = "已阅人员", Left = 20, Top = 338, Width = 60 });
            txtEmp.SetBounds(90, 335, 530, 21);
            grdFJ.SetBounds(20, 365, 600, 110);
            grdFJ.DoubleClick += (s, e) => OpenFile(grdFJ);
            cmdSave.SetBounds(440, 485, 80, 25);
            cmdSave.Click += (s, e) => Sub_Save();
            cmdCancel.SetBounds(540, 485, 80, 25);
            cmdCancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { txtTM, txtOperator, lblNum, txtDesc, txtEmp, grdFJ, cmdSave, cmdCancel });
        }

        public void Display()
        {
            ClsCN oCn = new ClsCN();
            // One ClsCN serves every step below; with no transaction open, each call opens and
            // closes its own connection.
            DataTable oMain = oCn.Query("select * from oa_gg3 where id=@p0", ID);
            if (oMain.Rows.Count == 0)
            {
                MessageBox.Show("显示失败！");
                return;
            }
            DataRow oRow = oMain.Rows[0];
            txtTM.Text = ClsPub.isStrNull(oRow["tm"]);
            txtDesc.Text = ClsPub.isStrNull(oRow["description"]);
            txtOperator.Text = ClsPub.isStrNull(oRow["operator"]);
            // Compares maker with the logged-in operator name, so anyone else sees the text but
            // gets no save button.
            cmdSave.Visible = ClsPub.isStrNull(oRow["maker"]) == ClsPub.CurUserName;
            MainID = ClsPub.isLong(oRow["mainid"]);
            oCn.Execute("update oa_gg3sub set isread=1 where mainid=@p0 and roperator=@p1", MainID, ClsPub.CurUserName);
            // The check keeps repeated openings from counting the same operator twice. For
            // example, three distinct readers give three rows however often each one opens it.
            if (oCn.Query("select 1 from oa_ReadNum where sbill='oa_gg3' and mainid=@p0 and roperator=@p1", MainID, ClsPub.CurUserName).Rows.Count == 0)
            {
                oCn.Execute("insert into oa_ReadNum (mainid,sbill,roperator) values (@p0,'oa_gg3',@p1)", MainID, ClsPub.CurUserName);
            }
            DataTable oRead = oCn.Query("select roperator from oa_ReadNum where sbill='oa_gg3' and mainid=@p0", MainID);
            lblNum.Text = "已有 " + oRead.Rows.Count + " 人阅读";
            // Joins every reader's name with commas, including the current operator added just
            // above.
            txtEmp.Text = string.Join(",", oRead.Rows.Cast<DataRow>().Select(r => ClsPub.isStrNull(r[0])));
            // Attachments are keyed on ID and frmGG3.MainType, while the read data is keyed on
            // MainID.
            grdFJ.DataSource = oCn.Query("select fitemid,FFileName 文件名称,FUpMan 上传人 from OA_Accessories where FFileID=@p0 and FType=@p1", ID, frmGG3.MainType);
            // The column is hidden, not removed, because OpenFile reads the attachment id from it.
            grdFJ.Columns["fitemid"].Visible = false;
        }

        void Sub_Save()
        {
            // Writes back by ID and stamps makedate; the publisher and the readers are left as
            // they are.
            new ClsCN().Execute("update oa_gg3 set tm=@p0,description=@p1,makedate=getdate() where id=@p2", txtTM.Text, txtDesc.Text, ID);
            MessageBox.Show("保存成功");
            Close();
        }

        /// <summary>Writes the attachment double-clicked in a grid (columns fitemid, 文件名称) to the a folder and opens it.</summary>
        public static void OpenFile(DataGridView grdFJ)
        {
            if (grdFJ.CurrentRow == null)
            {
                return;
            }
            // GetFileName keeps only the last segment of the stored name, so the file lands
            // directly in the a folder under the program's folder.
            string sLocalFile = ClsPub.AppPath + "\\a\\" + System.IO.Path.GetFileName(ClsPub.isStrNull(grdFJ.CurrentRow.Cells["文件名称"].Value));
            // The file's content is read through ClsCNK3, the second configured connection, with
            // the row picked by fitemid.
            if (!new ClsXt_FileCtrl().WriteFile("FFile", sLocalFile, ClsPub.isLong(grdFJ.CurrentRow.Cells["fitemid"].Value), new ClsCNK3()))
            {
                MessageBox.Show("读取文件时失败!");
                return;
            }
            // Process.Start on a file path opens it with the program the system links to its type.
            System.Diagnostics.Process.Start(sLocalFile);
        }
    }
}
