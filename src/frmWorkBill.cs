/*
 * Collects one work contact bill: a subject, one main recipient, a comma-separated list of copy
 * recipients, an expected date, level, remark, free-text description and a grid of attachment
 * files. On load it fills the bill number and builds the three-column attachment grid, restoring
 * its saved layout. Send checks the subject, asks before accepting an empty recipient, then Add
 * writes the main row, a sub row and one recipient row per person, and uploads each attachment
 * under the new bill id. Send (on success) and Cancel both save the grid layout before closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DORRENOR
{
    public partial class frmWorkBill : Form
    {
        /// <summary>
        /// Column indexes into grdMain. cmdAdd_Click writes cells through these, but Add reads
        /// cells 1 and 0 by literal index, so moving a column means changing both places.
        /// </summary>
        public const int HFileNameCol = 0;
        public const int HFilePathCol = 1;
        public const int HUpManCol = 2;

        /// <summary>
        /// Passed to LoadUpFile as the document type of every attachment uploaded by Add.
        /// </summary>
        public const int MainType = 2;//工作文档基本类型 

        /// <summary>
        /// Used both for the bill id in Add and for the bill number generated on load.
        /// </summary>
        private string BillType = "9005";//工作联系单

        public frmWorkBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Single-select picker for the main recipient; cancelling the dialog clears the field
        /// rather than keeping the old value.
        /// </summary>
        private void cmdSelectEmps_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_UserSelect frmSelect = new DBUtility.Gy_UserSelect();
            frmSelect.bSingle = true;
            frmSelect.ShowDialog();
            if (frmSelect.IsOk == 1)
            {
                txtrOperator.Text = frmSelect.sReturn;
            }
            else
            {
                txtrOperator.Text = "";
            }
            frmSelect.Dispose();
        }
        private void cmdCheckFlow_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Multi-select picker for copy recipients; Add later splits this text on commas, one
        /// recipient row per piece.
        /// </summary>
        private void cmdSelectEmps2_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_UserSelect frmSelect = new DBUtility.Gy_UserSelect();
            frmSelect.bSingle = false;
            frmSelect.ShowDialog();
            if (frmSelect.IsOk == 1)
            {
                txtRoperator2.Text = frmSelect.sReturn;
            }
            else
            {
                txtRoperator2.Text = "";
            }
            frmSelect.Dispose();
        }
        /// <summary>
        /// Rows.Count - 1 is the row just added, because AllowUserToAddRows is false and no blank
        /// new-row sits at the end.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "所有文件|*.*";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (ofd.FileName != "")
                {
                    grdMain.Rows.Add();

                    grdMain.Rows[grdMain.Rows.Count - 1].Cells[frmWorkBill.HFileNameCol].Value = ofd.SafeFileName;
                    grdMain.Rows[grdMain.Rows.Count - 1].Cells[frmWorkBill.HFilePathCol].Value = ofd.FileName;
                    grdMain.Rows[grdMain.Rows.Count - 1].Cells[frmWorkBill.HUpManCol].Value = Pub_Class.ClsPub.CurUserName;
                }
            }
        }
        /// <summary>
        /// The form closes only when Add returns true; an empty subject stops here before anything
        /// is written.
        /// </summary>
        private void cmdSend_Click(object sender, EventArgs e)
        {
            if (txtContext.Text == "") { MessageBox.Show("请录入主题"); return; }
            if (txtrOperator.Text == "")
            {
                if (MessageBox.Show("接受人尽量不要为空？是否确认要使用空接受人？", "提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question) == DialogResult.Cancel) return;
            }
            if (Add())
            {
                Pub_Class.ClsPub.SaveGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
                this.Close();
            }
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Pub_Class.ClsPub.SaveGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
            this.Close();
        }
        /// <summary>
        /// Doubles single quotes so the text can sit inside a quoted SQL literal, and turns null
        /// into an empty string, e.g. a'b becomes a''b.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        /// <summary>
        /// Gets a new bill id, inserts the main row, one sub row, the copy and main recipient rows,
        /// then uploads attachments keyed by that id.
        /// </summary>
        private Boolean Add()
        {
            SQLHelper.ClsCN Cn = new SQLHelper.ClsCN();
            long iBillID;
            //取得单据唯一编码
            iBillID = Pub_Class.ClsPub.CreateBillID(BillType, ref Pub_Class.ClsPub.sExeReturnInfo);
                               

            //严禁使用单引号
            String sContext = txtContext.Text.Replace("'", "‘");
            // Subject and description swap an apostrophe for a full-width quote instead of
            // doubling it, so the stored text differs from what was typed.
            String sDesc = txtDesc.Text.Replace("'", "‘");
            String sUser = SqlText(Pub_Class.ClsPub.CurUserName);
            // The two inserts differ only in ispublic: 1 when the public radio is checked, 0
            // otherwise.
            if (rdbGG.Checked)
            {
                Cn.RunProc("Insert into oa_workbillmain"
                                    + "(id,operator,context,description,opdate,roperator,ispublic,roperator2,fdate,HBillType,HBillNo,HCommDate,HLevel,HEvaluateStatus,HRemark,hcheckflowmainid,HBillStatus) "
                                    + " values (" + iBillID + ",'" + sUser + "','" + sContext + "','" + sDesc + "',getdate(),"
                                    + "'" + SqlText(txtrOperator.Text) + "',1,'" + SqlText(txtRoperator2.Text) + "',getdate(),4501,'" + SqlText(txtHBillNo.Text) + "',"
                                    + "'" + DtpHCommDate.Value.ToString() + "','" + SqlText(cmbHLevel.Text) + "','" + SqlText(cmbHEvaluateStatus.Text) + "','" + SqlText(txtHRemark.Text) + "',0,2)");
            }
            else
            {
                Cn.RunProc("Insert into oa_workbillmain"
                                    + "(id,operator,context,description,opdate,roperator,ispublic,roperator2,fdate,HBillType,HBillNo,HCommDate,HLevel,HEvaluateStatus,HRemark,hcheckflowmainid,HBillStatus) "
                                    + " values (" + iBillID + ",'" + sUser + "','" + sContext + "','" + sDesc + "',getdate(),"
                                    + "'" + SqlText(txtrOperator.Text) + "',0,'" + SqlText(txtRoperator2.Text) + "',getdate(),4501,'" + SqlText(txtHBillNo.Text) + "',"
                                    + "'" + DtpHCommDate.Value.ToString() + "','" + SqlText(cmbHLevel.Text) + "','" + SqlText(cmbHEvaluateStatus.Text) + "','" + SqlText(txtHRemark.Text) + "',0,2)");
            }



            Cn.RunProc("Insert into oa_workbillsub(id,mainid,operator,context,opdate) "
                                + "values (" + "-1" + "," + iBillID + ",'" + sUser + "','" + sContext + "',getdate())");
            if (txtRoperator2.Text != "")
            {
                // No trimming is done: "a, b" yields "a" and " b", and ",," yields empty names
                // that are still inserted.
                String[] vv = txtRoperator2.Text.Split(new Char[] { ',' });
                int i, j;
                i = vv.Length;
                for (j = 0; j < i; j++)
                {
                    // Copy recipients take SubIDs from 2 up, so "a,b" gives a = 2 and b = 3; SubID
                    // 1 goes to the main recipient below.
                    int k = j + 2;//子号：1在下面添加的是接收人
                    String v;
                    v = vv[j].ToString();
                    Cn.RunProc("insert into oa_workbillsub2 (MainID,SubID,ROperator,isRead,isKnow) values "
                                 + "(" + iBillID + "," + k + ",'" + SqlText(v) + "',0,0)");
                }
            }

            // Inserted even when the main recipient is empty, which Send lets through after
            // confirmation.
            Cn.RunProc("insert into oa_workbillsub2 (MainID,SubID,ROperator,isRead,isKnow) values "
                         + "(" + iBillID + ",1,'" + SqlText(txtrOperator.Text) + "',0,0)");


            //上传附件
            BLL.ClsXt_FileCtrl fileadd = new BLL.ClsXt_FileCtrl();
            // Every grid row is uploaded; a failed upload shows a message and the loop goes on to
            // the next file.
            for (int i = 0; i <= grdMain.Rows.Count - 1; i++)
            {
                if (!fileadd.LoadUpFile(iBillID, frmWorkBill.MainType, Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[1].Value), 0, Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[0].Value)
                    , Pub_Class.ClsPub.CurUserName))
                {
                    MessageBox.Show("上传文件时失败!");
                }

            }
            // Reached whenever no exception is thrown, whatever the upload results.
            return true;
        }
        private void frmWorkBill_Load(object sender, EventArgs e)
        {
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);

            initGrid();
        }
        public void initGrid()
        {
            // Set before initGridFst and the header texts, which address columns 0 to 2.
            grdMain.ColumnCount = 3;//有几列

            DBUtility.Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);



            grdMain.ReadOnly = true;
            // Drops any rows so the grid starts with no attachments.
            grdMain.RowCount = 0;

            grdMain.Columns[0].HeaderText = "文件名称";
            grdMain.Columns[1].HeaderText = "文件路径";
            grdMain.Columns[2].HeaderText = "上传人";
            // Reapplies the layout that SaveGridView stores under this form's name on Send or
            // Cancel.
            Pub_Class.ClsPub.GetGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);


        }
        private void cmdDel_Click(object sender, EventArgs e)
        {
            // Does nothing when the grid has no current row, e.g. when it is empty.
            if (grdMain.CurrentRow == null) return;

            grdMain.Rows.RemoveAt(grdMain.CurrentRow.Index);
        }
    }
}
