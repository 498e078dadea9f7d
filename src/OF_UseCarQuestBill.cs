/*
 * Shows, adds and edits one 用车申请单 header. When timer1 ticks, it turns itself off and, depending on
 * BillStatus, either loads the bill whose HInterID is in BillOld or starts a new one. BillOld
 * holds the bill as read from storage, and BillNew is rebuilt from the controls on each save.
 * Sub_OperStatus enables the fields and buttons to match BillStatus. A successful save sets
 * BillChange and reloads the saved bill in show mode. The form writes the date, number, applicant,
 * reason and remark; it never writes the mark and time fields of the model.
 */
using System;
using System.Windows.Forms;
using DAL;
using DBUtility;
using Pub_Class;

namespace DORRENOR
{
    /// <summary>
    /// 用车申请单: the bill that OF_UseCarQuestBillList opens (new, or a saved one to view and edit). The marks and
    /// times of going out and coming back are recorded from the list.
    /// </summary>
    public partial class OF_UseCarQuestBill : Form
    {
        public const string ModName = "7806";
        public const string ModCaption = "用车申请单";
        /// <summary>
        /// The right name that Sub_EditBill checks through ClsPub.Security_Log for the current user
        /// before editing.
        /// </summary>
        public const string ModRightNameEdit = "OF_UseCarQuestBill_Edit";

        /// <summary>
        /// BillNew is filled from the controls and written on save. BillOld is the bill as read
        /// from storage and supplies the HInterID that show, edit, abandon and modify use.
        /// </summary>
        public ClsOF_UseCarQuestBill BillNew = new ClsOF_UseCarQuestBill();
        public ClsOF_UseCarQuestBill BillOld = new ClsOF_UseCarQuestBill();
        /// <summary>
        /// Public, set only after a successful add or modify, and never reset by this form.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// bsShow means a read-only view; bsAdd and bsEdit enable gbUp and the save and abandon
        /// buttons.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;

        public OF_UseCarQuestBill()
        {
            InitializeComponent();
        }

        private void OF_UseCarQuestBill_Load(object sender, EventArgs e)
        {
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Turned off first so the load runs once and not on every later tick.
            timer1.Enabled = false;
            // Any status other than bsShow starts a new bill.
            if (BillStatus == ClsPub.Enum_BillStatus.bsShow)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        public void Sub_ClearBill()
        {
            // The shared helper clears the controls in gbUp. The maker is then set to the current
            // operator and the make and check boxes are blanked; Sub_ShowBill overwrites all four
            // for a saved bill.
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
        }

        private void Sub_AddBill()
        {
            // Both objects are replaced so nothing from a bill shown earlier carries into the new
            // one.
            BillNew = new ClsOF_UseCarQuestBill();
            BillOld = new ClsOF_UseCarQuestBill();
            BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            Sub_ClearBill();
            // A fresh bill number is generated for the bill type; Sub_AllowSave checks it again
            // for duplicates at save time.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            Sub_OperStatus();
        }

        private void Sub_EditBill()
        {
            // Without the edit right the method returns and the form keeps its current status.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrorInfo = "";
            // The bill is read again from storage so the checks below see its current state, not
            // the state it had when it was shown.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrorInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A non-empty HChecker marks a checked bill, which cannot be modified.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // The shared helper can refuse for further reasons and returns its reason in
            // sErrorInfo, which is shown to the user.
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sErrorInfo))
            {
                MessageBox.Show(sErrorInfo + "，不允许修改", "提示");
                return;
            }
            // Only the status and buttons change, because the controls already hold the shown
            // bill.
            BillStatus = ClsPub.Enum_BillStatus.bsEdit;
            Sub_OperStatus();
        }

        private void Sub_AbandonBill()
        {
            // Any answer but OK keeps the unsaved edits in place.
            if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // An HInterID of 0 means the bill was never saved, so there is nothing to return to
            // and the form closes.
            if (BillOld.omodel.HInterID == 0)
            {
                Close();
                return;
            }
            // Otherwise the saved bill is reloaded from storage, which drops the unsaved edits.
            BillStatus = ClsPub.Enum_BillStatus.bsShow;
            Sub_ShowBill();
        }

        public void Sub_OperStatus()
        {
            // bsAdd and bsEdit count as editing. Example: in bsShow with an empty checker, the new
            // and modify buttons are on while gbUp, save and abandon are off; in bsEdit, only
            // gbUp, save and abandon are on.
            bool bEdit = BillStatus != ClsPub.Enum_BillStatus.bsShow;
            gbUp.Enabled = bEdit;
            xz.Enabled = !bEdit;
            // Modify is offered only when the checker text on screen is empty, so a checked bill
            // shows no modify button.
            xg.Enabled = !bEdit && txtHChecker.Text.Trim() == "";
            bc.Enabled = bEdit;
            fq.Enabled = bEdit;
        }

        public void Sub_ShowBill()
        {
            ClsGy_Employee_View oEmp = new ClsGy_Employee_View();
            // If the read fails, the message is shown and the controls keep whatever they held
            // before.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // The controls are cleared first so no field keeps a value from an earlier bill.
            Sub_ClearBill();
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            // Setting Text raises txtHEmpID_TextChanged, which passes the box to Sub_ClearText, so
            // Tag is set afterwards on the next line. An id that the lookup cannot find gives an
            // empty name but still keeps the id in Tag.
            txtHEmpID.Text = oEmp.GetInfoByID(BillOld.omodel.HEmpID) ? oEmp.omodel.HName : "";
            txtHEmpID.Tag = BillOld.omodel.HEmpID;
            txtHReason.Text = BillOld.omodel.HReason;
            txtHRemark.Text = BillOld.omodel.HRemark;
            txtHMaker.Text = BillOld.omodel.HMaker;
            txtHMakeDate.Text = BillOld.omodel.HMakeDate;
            txtHChecker.Text = BillOld.omodel.HChecker;
            txtHCheckDate.Text = BillOld.omodel.HCheckDate;
            // Called last so the modify button reads the checker text that was just shown.
            Sub_OperStatus();
        }

        private bool Sub_AllowSave()
        {
            // The applicant is taken from Tag, not from the text; a Tag that isLong reads as 0
            // counts as no applicant chosen.
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("申请人没有选择！", "提示");
                return false;
            }
            // A duplicate bill number stops the save. BillStatus and BillOld's HInterID are passed
            // into the check along with the number.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            return true;
        }

        private bool Sub_SaveBill()
        {
            // A fresh BillNew on each save, so nothing from an earlier failed attempt is kept.
            BillNew = new ClsOF_UseCarQuestBill();
            if (!Sub_AllowSave())
            {
                return false;
            }
            int iYear = 0;
            int iPeriod = 0;
            string sErrorInfo = "";
            // The helper derives the year and period from the bill date and can refuse the date,
            // returning its reason.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref sErrorInfo))
            {
                MessageBox.Show(sErrorInfo, "提示");
                return false;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HReason = txtHReason.Text.Trim();
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            bool bRet;
            // A new bill is added; an edited one modifies the stored bill whose HInterID BillOld
            // holds.
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdd)
            {
                bRet = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bRet = BillNew.ModifyBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (!bRet)
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
            BillChange = true;
            MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
            BillStatus = ClsPub.Enum_BillStatus.bsShow;
            // BillNew's HInterID is copied to BillOld, because Sub_ShowBill reloads by BillOld's
            // id.
            BillOld.omodel.HInterID = BillNew.omodel.HInterID;
            Sub_ShowBill();
            return true;
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            // Lets the user pick an employee into txtHEmpID, the box whose Tag Sub_AllowSave and
            // Sub_SaveBill read.
            BLL.ClsBaseSelect.SetTextByEmp(txtHEmpID);
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHEmpID);
        }

        private void xz_Click(object sender, EventArgs e)
        {
            Sub_AddBill();
        }

        private void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();
        }

        private void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();
        }

        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
