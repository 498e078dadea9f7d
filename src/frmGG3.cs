/*
 * Composes a notice and stores it. txtTM and txtDesc hold the text, and txtEmp holds a
 * comma-separated recipient list filled from a user-selection dialog. grdMain lists attachment
 * files by name, full path and uploader. cmdSend_Click checks that txtTM is filled; Sub_SaveBill
 * then writes one oa_gg3 header row and one oa_gg3sub row per recipient, and uploads each listed
 * file, all keyed by a single new bill ID. The grid layout is restored with GetGridView on load
 * and written back with SaveGridView when the form closes through send or cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DBUtility;
using SQLHelper;

namespace DORRENOR
{
    public partial class frmGG3 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Column indices that Sub_SaveBill reads; they must match the column order set in initGrid
        /// and filled in cmdAdd_Click.
        /// </summary>
        public const int HFileNameCol = 0;
        public const int HFilePathCol = 1;
        public const int HUpManCol = 2;
        public const int MainType = 7;
        public const string ModName = "4506";
        public const string ModCaption = "普通公告";
        public const string ModRightName = "frmGG3";
        public const string ModRightNameEdit = "frmGG3_Edit";
        public const string ModRightNameCheck = "frmGG3_Check";
        public const string ModRightNameClose = "frmGG3_Close";
        public const string ModRightNameDelete = "frmGG3_Delete";

        public bool BillChange;
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        public bool grdStatus;
        public frmGG3()
        {
            InitializeComponent();
        }

        //【1】浏览入口
		private void frmGG3_Load(object sender, System.EventArgs e)
        {
            initGrid ();
			this.Text = ModCaption;
			lblCaption.Text = ModCaption;
            Pub_Class.ClsPub.GetGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }
        public void initGrid()
        {
            // The three columns must exist before initGridFst and the header assignments below,
            // which index columns 0 to 2.
            grdMain.ColumnCount = 3;
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.ReadOnly = true;
            grdMain.RowCount = 0;
            grdMain.Columns[0].HeaderText = "文件名称";

            grdMain.Columns[1].HeaderText = "文件路径";

            grdMain.Columns[2].HeaderText = "上传人";

            Pub_Class.ClsPub.GetGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }

        private void cmdSend_Click(object sender, System.EventArgs e)
        {
            // Only an empty string is rejected; a subject made only of spaces passes and is saved.
            if (this.txtTM.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("请录入主题");
                return;
            }
            if (Sub_SaveBill())
            {
                Pub_Class.ClsPub.SaveGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
                this.Close();
            }
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            Pub_Class.ClsPub.SaveGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
            this.Close();
        }

        private void cmdAdd_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog Op = new OpenFileDialog();

            Op.Filter = "所有文件|*.*";

            if (Op.ShowDialog() == DialogResult.OK)
            {

                if (Op.FileName != "")
                {
                    // With AllowUserToAddRows off there is no placeholder row, so Rows.Count - 1
                    // indexes the row just added.
                    grdMain.Rows.Add();

                    grdMain.Rows[grdMain.Rows.Count - 1].Cells[0].Value = Op.SafeFileName;

                    grdMain.Rows[grdMain.Rows.Count - 1].Cells[1].Value = Op.FileName;

                    grdMain.Rows[grdMain.Rows.Count - 1].Cells[2].Value = Pub_Class.ClsPub.CurUserName;

                }

            }
        }
        private void cmdDel_Click(object sender, System.EventArgs e)
        {
            // CurrentRow is null when the grid is empty, and reading its Index then would throw.
            if (grdMain.CurrentRow == null)
            {
                return ;
            }

            grdMain.Rows.RemoveAt(grdMain.CurrentRow.Index);

            
        }

        private void frmGG3_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.billView;
        }

        //【7】单据呈现
        public void Sub_ShowBill()
        {

        }

        private bool Sub_AllowSave()
        {
            if (Pub_Class.ClsPub.isStrNull(txtTM.Text) == "")
            {
                System.Windows.Forms.MessageBox.Show("主题没有填写！", "提示");
                return false;
            }


            return true;
        }
        //【8】单据保存
        private bool Sub_SaveBill()
        {
            string Str2;
            ClsCN MyCn = new ClsCN();
            // This one ID serves as both id and MainID of the header, as MainID of every recipient
            // row, and as the key for every attachment upload.
            long MaxID = Pub_Class.ClsPub.CreateBillID(ModName, ref Pub_Class.ClsPub.sExeReturnInfo);
            Str2 = DateTime.Now.ToString();


            // Single quotes in the subject and description become a typographic quote mark so they
            // fit inside the quoted SQL literals; names and recipients below have their quotes
            // doubled instead.
            string QTM = txtTM.Text.Replace("'", "‘");
            string QDescription = txtDesc.Text.Replace("'", "‘");

            MyCn.RunProc("Insert into oa_gg3(id,operator,z,h,description,opdate,tm,MainID,Emp,h2,Maker,MakeDate) " + " values (" + MaxID.ToString() + ",'" + Pub_Class.ClsPub.CurUserName.Replace("'", "''") + "','','','" + QDescription + "',getdate(),'" + QTM + "'," + MaxID.ToString() + ",'" + txtEmp.Text.Replace("'", "''") + "','','" + Pub_Class.ClsPub.CurUserName.Replace("'", "''") + "',getdate() )");

            if (txtEmp.Text != "")
            {

                // Split keeps empty entries and does not trim, so "a,,b" gives three rows with
                // SubID 1, 2 and 3, the second having an empty ROperator.
                string[] b = txtEmp.Text.Split(',');

                int m;
                int n1;
                int vrowbegin;
                string QEmp;

                n1 = b.Length;
                vrowbegin = 0;
                for (m = 0; m <= n1 - 1; m++)
                {
                    vrowbegin = vrowbegin + 1;
                    QEmp = b[m].ToString().Replace("'", "''");
                    MyCn.RunProc("insert into oa_gg3sub (MainID,SubID,ROperator,isRead,isKnow,Description) values (" + MaxID.ToString() + "," + vrowbegin.ToString() + ",'" + QEmp + "',0,0,'')");


                }
            }

            //附件的上传
            BLL.ClsXt_FileCtrl MyF = new BLL.ClsXt_FileCtrl();

            // Each grid row is uploaded in turn from its stored path under MainType, reading cells
            // by the HFilePathCol and HFileNameCol indices.
            for (int i = 0; i <= grdMain.Rows.Count - 1; i++)
            {
                if (MyF.LoadUpFile(MaxID, MainType, Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HFilePathCol].Value), 0, Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HFileNameCol].Value), Pub_Class.ClsPub.CurUserName) == false)
                {
                    MessageBox.Show("上传文件时失败!");
                }
            }

            // Returns true even when some uploads failed, so cmdSend_Click still closes the form;
            // each failure only shows a message.
            return true;
        }

        private void cmdEmp_Click(object sender, System.EventArgs e)
        {
            DBUtility.Gy_UserSelect MyForm = new DBUtility.Gy_UserSelect();


            MyForm.bSingle = false;
            
            MyForm.ShowDialog();

            // Any result other than IsOk == 1 clears txtEmp, so cancelling the dialog also drops
            // an earlier selection.
            if (MyForm.IsOk == 1)
            {
                txtEmp.Text = MyForm.sReturn;
            }
            else
            {
                txtEmp.Text = "";
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released here.
            MyForm.Dispose();

        }

    }
}
