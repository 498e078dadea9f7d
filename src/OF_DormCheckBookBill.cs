/*
 * Edits one check-record bill: a header with date, manager, dorm keeper and remark, a detail grid
 * of building, room, bed and check entries, and read-only audit labels. BillOld is the bill on
 * screen, and its omodel.HInterID is the key that display, navigation, delete and every status
 * action use; BillNew is rebuilt from the controls on each save. BillStatus (Idle, Add or Modify)
 * drives Sub_OperStatus, which enables toolbar buttons, stamps the bill, and sets grdStatus to
 * gate grid editing. After Load wires oSumGrid, timer1 fires once and either shows BillOld or
 * starts a new bill. Status actions check rights, reload through Sub_ShowBill on success, and
 * print fills a report template.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using DAL;
using DBUtility;
using Model;
using BLL;
using gregn6Lib;

namespace DORRENOR
{
    public partial class OF_DormCheckBookBill : Form
    {
        #region 变量定义 

        /// <summary>
        /// Replaced by a fresh instance in Sub_AddBill and at the start of every save, then filled
        /// from the header controls and non-empty grid rows. Its BillType is also used to generate
        /// new bill numbers and to check for a duplicate number.
        /// </summary>
        public ClsOF_DormCheckBookBill BillNew = new ClsOF_DormCheckBookBill();
        /// <summary>
        /// The bill currently displayed. ShowBill reloads it from its omodel.HInterID, and
        /// Prev/Next move it relative to the number in txtHBillNo. Sub_First, Sub_Last, Sub_AddBill
        /// and delete replace it with a fresh instance; the code then treats HInterID 0 as "no bill
        /// loaded".
        /// </summary>
        public ClsOF_DormCheckBookBill BillOld = new ClsOF_DormCheckBookBill();

        /// <summary>
        /// Column indexes into grdMain. initGrid sets ColumnCount to 24, so indexes 0 to 23 are
        /// valid. The tag, entry ID, building ID and room ID columns are hidden, and HSnoCol is
        /// given to oSumGrid as NoCol.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HBuildingNumberCol = 2;
        public const short HBuildingNameCol = 3;
        public const short HDormNumberCol = 4;
        public const short HDormNameCol = 5;
        public const short HBedNoCol = 6;
        public const short HCheckItemCol = 7;
        public const short HCheckStdCol = 8;
        public const short HCheckResultCol = 9;
        public const short HRemarkCol = 10;
        public const short HSourceInterIDCol = 11;
        public const short HSourceEntryIDCol = 12;
        public const short HSourceBillNoCol = 13;
        public const short HSourceBillTypeCol = 14;
        public const short HRelationQtyCol = 15;
        public const short HRelationMoneyCol = 16;
        public const short HCloseManCol = 17;
        public const short HEntryCloseDateCol = 18;
        public const short HCloseTypeCol = 19;
        public const short HEntryIDCol = 20;
        public const short HSourceQtyCol = 21;
        /// <summary>
        /// A row counts as filled only when this hidden building ID is non-zero. Both IsNullRow and
        /// the save loop test this column, so a row with text but no selected building is neither
        /// counted nor saved.
        /// </summary>
        public const short HBuildingIDCol = 22;
        public const short HDormIDCol = 23;

        /// <summary>
        /// Set to true after each successful save, delete, check, uncheck, close, reopen, cancel or
        /// restore; nothing in this form sets it back to false.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Sub_OperStatus switches on this value, and Sub_SaveBill uses it to choose between
        /// AddBill and ModifyBill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        /// <summary>
        /// True only in the Add and Modify states. Sub_GridKey and grdMain_CellLeave return early
        /// when it is false, and grdMain_CellBeginEdit passes it to Xt_BaseBillFun.AllowEdit.
        /// </summary>
        public bool grdStatus = false;

        /// <summary>
        /// Pairs grdMain with the grdSum totals row. The Load handler fills it in, and the row
        /// add/delete, sum refresh and grid setup helpers all receive it. Sub_GridKey sets its
        /// EditStatus to true and CheckGridCell sets it back to false.
        /// </summary>
        Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
        #endregion

	    #region 单据操作权限，单头和右键处理
		private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The "其他" drop-down items call the same routines as the matching toolbar buttons.
			// Reopen (反关闭) goes to Sub_Cancel, which calls CancelClose.
			Sub_AbandonCheck();
		}
		private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Sub_CloseBill();
		}
		private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Sub_CheckBill();
		}
		private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Sub_Cancel();
		}
		private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Sub_Cancelltion();
		}
		private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Sub_AbandonCancelltion();
		}
		private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The dialog and ClsPub.HideGridView both key on this.Name, the same key that
			// SaveGrid, DefaultGridView and initGridFst use. HideGridView runs after the modal
			// dialog closes so any changed choices are applied to grdMain at once.
			Gy_GridView_Hide oFrm = new Gy_GridView_Hide();
			oFrm.KeyItem = this.Name;
			oFrm.oGrd = grdMain;
			oFrm.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
			oFrm.Dispose();
		}
        #endregion

        #region 公共函数
        /// <summary>
        /// 附件
        /// </summary>
        private void fj_Click(object sender, EventArgs e)
        {//附件
            // Attachments are keyed by ModName and the bill number text as it stands. In Add mode
            // that text is the freshly generated number, even though the bill is not saved yet.
            Xt_File oFrm = new Xt_File();

            oFrm.HBillType = ModName;
            oFrm.HBillNo = this.txtHBillNo.Text;

            oFrm.ShowDialog();
        }
        #endregion

        #region 单据操作
        private void 复制单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copying keeps the current header and grid contents; only the state, the number and
            // the audit labels change.
            Sub_CopyBill();
        }
        #endregion

        #region 单据操作
        //单据操作--------------------------------------------------------------------------------------------------------------------
        public OF_DormCheckBookBill()
        {
            // Only builds controls. The grid is set up later, through Sub_ClearBill calling
            // initGrid, when a bill is shown or added.
            InitializeComponent();
        }
        public void Sub_ClearBill()
        {//清屏
            // Clears the header controls inside gbUp. The maker label is set to the current user
            // while the other audit labels are emptied, and initGrid rebuilds grdMain so rows from
            // the previous bill are dropped.
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
            this.txtHMaker.Text = ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
            initGrid();
        }
        /// <summary>
        /// 编辑单据
        /// </summary>
        private void Sub_EditBill()
        {
            // The checks run in a fixed order: edit right, then a fresh reload from the database,
            // then the checker and status tests, then the shared helper. The reload means a check
            // or status change made since the bill was displayed is seen before editing is
            // allowed.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErr = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErr))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker !="")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Any HBillStatus above 1 blocks editing; values 0 and 1 pass to the next check.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许修改", "提示");
                return;
            }
            BillStatus = ClsPub.Enum_BillStatus.BillModify;
            Sub_OperStatus();
            this.txtHUpDater.Text = ClsPub.CurUserName;
            // The number stays locked while modifying, but Sub_SaveBill still reads its text for
            // the duplicate check and for HBillNo.
            txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Deleting is guarded by the edit right (ModRightNameEdit); ModRightNameDelete guards
            // cancel and restore instead. The same reload, checker and status tests as in editing
            // run before the confirmation prompt.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErr = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErr))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) == DialogResult.OK)
            {
                // ClsPub.sExeReturnInfo is a shared static buffer; DeleteBill writes the failure
                // reason into it, and that reason is shown below.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // After deleting, a fresh BillOld is used, and Sub_Next searches from the number
                // still in txtHBillNo. If nothing is found, HInterID stays 0 and Sub_Prev is
                // tried, and then the screen is cleared. For example, deleting the last bill shows
                // the one before it, and deleting the only bill leaves an empty idle screen.
                BillOld = new ClsOF_DormCheckBookBill();
                Sub_Next();
                if (BillOld.omodel.HInterID == 0) Sub_Prev();
                if (BillOld.omodel.HInterID == 0) Sub_ClearBill();
                BillStatus = ClsPub.Enum_BillStatus.BillIdle;
                Sub_OperStatus();
            }
        }
        /// <summary>
        /// Saves grdMain's column layout under the form name.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {//表格存图
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row add and delete work through oSumGrid, so the totals grid stays in step. These
            // buttons are enabled only in the Add and Modify states.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        private void mrlk_Click(object sender, EventArgs e)
        {//默认表格
            // Restores the default column layout stored under the form name.
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        private void Sub_AbandonBill()
        {//放弃
            // Only acts while adding or modifying. On confirmation it calls Sub_First, which shows
            // the first bill (or starts a new one if none exists) instead of returning to the bill
            // being edited.
            if (BillStatus == ClsPub.Enum_BillStatus.BillAdd || BillStatus == ClsPub.Enum_BillStatus.BillModify)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        #endregion

        #region 界面控件调用
        //界面控件调用----------------------------------------------------------------------------------------------------------------
        private void OF_DormCheckBookBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1-pixel gray underline beneath each of the ten audit labels in panel2, along
            // each label's bottom edge. For example, txtHMaker at (71,13) with size 98x15 gets a
            // line from (71,28) to (169,28). The pen and graphics are disposed at the end.
            System.Drawing.Graphics g;
            g = panel2.CreateGraphics();
            System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Gray);
            p.Width = 1;
            g.DrawLine(p, new System.Drawing.Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height),
                new System.Drawing.Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height),
                new System.Drawing.Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height),
                new System.Drawing.Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height),
                new System.Drawing.Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height),
                new System.Drawing.Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height),
                new System.Drawing.Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height),
                new System.Drawing.Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height),
                new System.Drawing.Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height),
                new System.Drawing.Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height),
                new System.Drawing.Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));
            p.Dispose();
            g.Dispose();
        }
        /// <summary>
        /// Empty body; timer1_Tick calls it once on startup.
        /// </summary>
        private void Sub_ControlLocation()
        {
        }
        private void OF_DormCheckBookBill_Load(object sender, EventArgs e)
        {
            #region  -----------界面表格设置部分-------------------------
            // Runs before timer1's first tick, so oSumGrid is linked to grdMain and grdSum before
            // initGrid and SetSumGrid use it.
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            #endregion

            #region ---------------界面控件设置部分-------------------
            // The window title and the caption label both come from ModCaption, overriding the
            // designer text "单据编辑".
            this.Text = ModCaption;
            lblCaption.Text = this.Text;
            #endregion
        }
        #endregion

        #region 上下张
        /// <summary>
        /// 首张
        /// </summary>
        private void Sub_First()
        {
            // Starts from a fresh BillOld. If no bill exists, the form falls into Add mode with a
            // newly generated number.
            BillStatus = ClsPub.Enum_BillStatus.BillIdle;
            BillOld = new ClsOF_DormCheckBookBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        private void Sub_Prev()
        {//上张
            BillStatus = ClsPub.Enum_BillStatus.BillIdle;
            // Navigates by the bill number text, not by HInterID. When there is no previous bill,
            // the screen is left as it was and Sub_OperStatus does not run, because only
            // Sub_ShowBill calls it here.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        private void Sub_Next()
        {//下张
            BillStatus = ClsPub.Enum_BillStatus.BillIdle;
            // Same pattern as Sub_Prev, searching forward from the number in txtHBillNo.
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.BillIdle;
            // Unlike Sub_First, finding no bill leaves the screen unchanged instead of starting a
            // new bill.
            BillOld = new ClsOF_DormCheckBookBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        #endregion

        #region 审核
        /// <summary>
        /// 审核单据
        /// </summary>
        private void Sub_CheckBill()
        {
            // Each status action follows the same steps: check the right, ask Xt_BaseBillFun
            // whether BillOld's state allows the action, call BillOld's method with HInterID, then
            // on success mark BillChange and reload through Sub_ShowBill. The reload refreshes the
            // audit labels and the stamp.
            if (!ClsPub.Security_Log(ModRightNameCheck,
                   1, true, ClsPub.CurUserName))
                return;
            string sErr = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许审核", "提示");
                return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }
        /// <summary>
        /// 反审
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Unchecking uses the same right as checking (ModRightNameCheck).
            if (!ClsPub.Security_Log(ModRightNameCheck,
                   1, true, ClsPub.CurUserName))
                return;
            string sErr = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 关闭

        /// <summary>
        /// 关闭
        /// </summary>
        private void Sub_CloseBill()
        {
            // Closing is guarded by ModRightNameClose.
            if (!ClsPub.Security_Log(ModRightNameClose,
                    1, true, ClsPub.CurUserName))
                return;
            string sErr = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }

        /// <summary>
        /// 恢复
        /// </summary>
        private void Sub_Cancel()
        {
            // Reopens a closed bill through CancelClose, under the same close right as
            // Sub_CloseBill.
            if (!ClsPub.Security_Log(ModRightNameClose,
                1, true, ClsPub.CurUserName))
                return;
            string sErr = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }
        /// <summary>
        /// 作废
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Cancelling a bill needs ModRightNameDelete.
            if (!ClsPub.Security_Log(ModRightNameDelete,
                1, true, ClsPub.CurUserName))
                return;
            string sErr = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }
        /// <summary>
        /// 正常
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            // Restores a cancelled bill through AbandonCancelltion, under the same
            // ModRightNameDelete right.
            if (!ClsPub.Security_Log(ModRightNameDelete,
              1, true, ClsPub.CurUserName))
                return;
            string sErr = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErr))
            {
                MessageBox.Show(sErr + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }
        #endregion

        #region 单据操作按钮
        /// <summary>
        /// 新增
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {//新增
            // Each toolbar handler calls exactly one routine, so the rules for each action live in
            // the Sub_ routines.
            Sub_AddBill();
        }
        private void xg_Click(object sender, EventArgs e)
        {//修改
            Sub_EditBill();
        }

        private void sc_Click(object sender, EventArgs e)
        {//删除
            Sub_DeleteBill();
        }

        private void bc_Click(object sender, EventArgs e)
        {//保存
            Sub_SaveBill();
        }

        private void fq_Click(object sender, EventArgs e)
        {//放弃
            Sub_AbandonBill();
        }

        private void sh_Click(object sender, EventArgs e)
        {//审核
            Sub_CheckBill();
        }
        private void qsh_Click(object sender, EventArgs e)
        {//反审
            Sub_AbandonCheck();
        }
        private void gb_Click(object sender, EventArgs e)
        {//关闭
            Sub_CloseBill();
        }
        private void hf_Click(object sender, EventArgs e)
        {//恢复
            Sub_Cancel();
        }
        private void zf_Click(object sender, EventArgs e)
        {//作废
            Sub_Cancelltion();
        }
        private void zc_Click(object sender, EventArgs e)
        {//正常
            Sub_AbandonCancelltion();
        }
        private void sz_Click(object sender, EventArgs e)
        {//首张
            Sub_First();
        }
        private void syz_Click(object sender, EventArgs e)
        {//上张
            Sub_Prev();
        }
        private void xyz_Click(object sender, EventArgs e)
        {//下张
            Sub_Next();
        }
        private void mz_Click(object sender, EventArgs e)
        {//末张
            Sub_Last();
        }
        private void tc_Click(object sender, EventArgs e)
        {//退出
            // Closing raises FormClosing, which saves the grid layout.
            this.Close();
        }
        #endregion

        #region 单据操作逻辑处理
        /// <summary>
        /// 单据状态设置
        /// </summary>
        /// <param name="TextEnabled"></param>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Only the header group box is disabled in view mode. The grid just changes background
            // color, and edits in it are blocked through grdStatus and AllowEdit instead.
            if (TextEnabled)
            {
                gbUp.Enabled = true;
                grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor = ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// 复制单据
        /// </summary>
        private void Sub_CopyBill()
        {
            // Unlike Sub_AddBill, this skips Sub_ClearBill and keeps BillOld and BillNew, so the
            // header and grid keep the source bill's data. Since the state is Add, Sub_SaveBill
            // does not copy BillOld's HInterID and calls AddBill, so the result is saved as a new
            // record under a new number.
            BillStatus = ClsPub.Enum_BillStatus.BillAdd;
            Sub_OperStatus();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            this.txtHMaker.Text = ClsPub.CurUserName;
            // The make date comes from the server date through ClsPub.GetServerDate, not from the
            // local clock.
            this.txtHMakeDate.Text = ClsPub.GetServerDate(-1);
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
        }
        private void fz_Click(object sender, EventArgs e)
        {//复制
            Sub_CopyBill();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {//定时器
            // Disabled first, so the startup work runs only once even though the designer enables
            // the timer.
            timer1.Enabled = false;
            Sub_ControlLocation();
            // The state the caller set before the form was shown decides the start-up: Idle
            // displays BillOld by its HInterID, and any other state starts a new bill, followed by
            // a totals-grid refresh.
            if (BillStatus == ClsPub.Enum_BillStatus.BillIdle)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        private void OF_DormCheckBookBill_FormClosing(object sender, FormClosingEventArgs e)
        {//保存栏位设置
            // Saves grdMain's column layout under the form name, the same key bclk uses.
            BillStatus = ClsPub.Enum_BillStatus.BillAdd;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion

        #region 单据状态
        /// <summary>
        /// 新增单据
        /// </summary>
        private void Sub_AddBill()
        {
            // Both bill objects are replaced. Sub_OperStatus runs before Sub_ClearBill so the
            // controls are in edit state before the screen is reset, and the number is generated
            // last so clearing gbUp does not wipe it.
            BillNew = new ClsOF_DormCheckBookBill();
            BillOld = new ClsOF_DormCheckBookBill();
            BillStatus = ClsPub.Enum_BillStatus.BillAdd;
            Sub_OperStatus();
            Sub_ClearBill();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        /// <summary>
        /// 单据状态修改
        /// </summary>
        public void Sub_OperStatus()
        {
            // Reads the audit labels to pick the stamp and the allowed actions, so callers fill
            // the labels before calling it, as Sub_ShowBill does.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.BillIdle:
                    #region --------------------闲置状态-------------------
                    yl.Enabled = true;
                    xz.Enabled = true;
                    xg.Enabled = true;
                    sc.Enabled = true;
                    AddRow.Enabled = false;
                    DelRow.Enabled = false;
                    bc.Enabled = false;
                    fq.Enabled = false;
                    sz.Enabled = true;
                    syz.Enabled = true;
                    xyz.Enabled = true;
                    mz.Enabled = true;
                    tc.Enabled = true;
                    // When there is no checker, the bill can be checked, edited and deleted, and
                    // no stamp is shown.
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (this.txtHCloseMan.Text.Trim() == "" & this.txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // The stamp image is loaded from the Pic folder under ClsPub.AppPath each
                        // time the state is applied.
                        Xt_BaseBillFun.Sub_SetStamp(pic1, System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else
                    {
                        // Reached when both a checker and a closer are set. Checking, unchecking,
                        // editing and deleting are all disabled, and the Closed stamp is shown.
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }
                    // A non-empty deleter overrides the branches above. Every edit and status
                    // button is turned off and the Deleted stamp replaces any earlier stamp.
                    if (this.txtHDeleteMan.Text.Trim() == "") { }
                    else
                    {
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        pic1.Visible = true;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                    // The idle state always locks the header and turns off grid editing, whatever
                    // stamp applies.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                #endregion
                // Add and Modify set the same toggles: navigation and record actions are off, row
                // editing plus save and abandon are on, and the stamp is cleared.
                case ClsPub.Enum_BillStatus.BillAdd:
                    #region --------------------增加状态-------------------
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;
                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;
                    sh.Enabled = false;
                    qsh.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                #endregion
                case ClsPub.Enum_BillStatus.BillModify:
                    #region -------------修改状态-------------------------
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;
                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;
                    sh.Enabled = false;
                    qsh.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                #endregion
            }
        }
        #endregion

        #region 存盘处理
        /// <summary>
        /// 显示BillOld中的单据：表头、表体，然后设置状态
        /// </summary>
        public void Sub_ShowBill()
        {
            // Reloads BillOld from the database by HInterID before painting. If that fails, the
            // message is shown and the screen keeps its previous contents.
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();

            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // The name shown comes from an employee lookup by ID, and the ID goes into Tag, which
            // Sub_AllowSave and Sub_SaveBill read. Tag is assigned after Text, so it holds the
            // bill's ID even though setting Text raises TextChanged. If the lookup fails, the text
            // is empty but Tag still holds the ID.
            txtHManagerID.Text = oEmp.GetInfoByID(BillOld.omodel.HManagerID) ? oEmp.omodel.HName : "";
            txtHManagerID.Tag = BillOld.omodel.HManagerID;
            txtHKeepID.Text = oEmp.GetInfoByID(BillOld.omodel.HKeepID) ? oEmp.omodel.HName : "";
            txtHKeepID.Tag = BillOld.omodel.HKeepID;
            txtHMaker.Text = BillOld.omodel.HMaker;
            txtHMakeDate.Text = BillOld.omodel.HMakeDate;
            txtHChecker.Text = BillOld.omodel.HChecker;
            txtHCheckDate.Text = BillOld.omodel.HCheckDate;
            txtHCloseMan.Text = BillOld.omodel.HCloseMan;
            txtHCloseDate.Text = BillOld.omodel.HCloseDate;
            txtHDeleteMan.Text = BillOld.omodel.HDeleteMan;
            txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
            txtHUpDater.Text = BillOld.omodel.HUpDater;
            txtHUpDateDate.Text = BillOld.omodel.HUpDateDate;

            //表体：值取自单据，代码和名称取自视图
            DataTable oNames = new SQLHelper.ClsCN().Query("select * from h_v_OF_DormCheckBookBillSub where HInterID=@p0 order by HEntryID", BillOld.omodel.HInterID);
            // The grid only grows here. Sub_ClearBill has already rebuilt it through initGrid, so
            // rows left from a longer earlier bill are not carried over.
            if (grdMain.RowCount < BillOld.DetailColl.Count)
            {
                grdMain.RowCount = BillOld.DetailColl.Count;
            }
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                Model.ClsOF_DormCheckBookBillSub Item = BillOld.DetailColl[i];
                DataRow oRow = oNames.Rows[i];
                grdMain.Rows[i].Cells[HEntryIDCol].Value = Item.HEntryID;
                grdMain.Rows[i].Cells[HRemarkCol].Value = Item.HRemark;
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = Item.HSourceInterID;
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = Item.HSourceEntryID;
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = Item.HSourceBillType;
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = Item.HSourceBillNo;
                grdMain.Rows[i].Cells[HRelationQtyCol].Value = Item.HRelationQty;
                grdMain.Rows[i].Cells[HRelationMoneyCol].Value = Item.HRelationMoney;
                grdMain.Rows[i].Cells[HCloseManCol].Value = Item.HCloseMan;
                grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = Item.HEntryCloseDate;
                grdMain.Rows[i].Cells[HCloseTypeCol].Value = Item.HCloseType;

                grdMain.Rows[i].Cells[HBuildingIDCol].Value = Item.HBuildingID;
                grdMain.Rows[i].Cells[HBuildingNumberCol].Value = oRow["HBuildingNumber"];
                grdMain.Rows[i].Cells[HBuildingNameCol].Value = oRow["HBuildingName"];
                grdMain.Rows[i].Cells[HDormIDCol].Value = Item.HDormID;
                grdMain.Rows[i].Cells[HDormNumberCol].Value = oRow["HDormNumber"];
                grdMain.Rows[i].Cells[HDormNameCol].Value = oRow["HDormName"];
                grdMain.Rows[i].Cells[HBedNoCol].Value = Item.HBedNo;
                grdMain.Rows[i].Cells[HCheckItemCol].Value = Item.HCheckItem;
                grdMain.Rows[i].Cells[HCheckStdCol].Value = Item.HCheckStd;
                grdMain.Rows[i].Cells[HCheckResultCol].Value = Item.HCheckResult;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            // Runs last because it reads the audit labels filled just above.
            Sub_OperStatus();
        }

        /// <summary>
        /// 允许保存
        /// </summary>
        /// <returns></returns>
        private bool Sub_AllowSave()
        {
            // Tags are converted with ClsPub.isLong. An unset Tag (the designer starts both at
            // "0") gives 0 and blocks saving.
            if (ClsPub.isLong(txtHManagerID.Tag) == 0)
            {
                MessageBox.Show("主管没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHKeepID.Tag) == 0)
            {
                MessageBox.Show("宿管员没有选择！", "提示");
                return false;
            }
            // The duplicate-number check receives the trimmed number, the current state and
            // BillOld's key.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            // At least one grid row must have a building ID, as judged by IsNullRow.
            bool IsExistRow = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    IsExistRow = true;
                    break;
                }
            }
            if (!IsExistRow)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 单据存盘
        /// </summary>
        private bool Sub_SaveBill()
        {
            this.BillNew = new ClsOF_DormCheckBookBill();
            // Moving focus off the grid and header boxes first makes a DataGridView cell still
            // being edited commit its value before the controls are read.
            lblCaption.Focus();
            if (!Sub_AllowSave()) return false;
            // Only the Modify and BillEdit states carry over the existing key. In Add, BillNew
            // keeps the key of a fresh instance.
            if (BillStatus == ClsPub.Enum_BillStatus.BillModify) this.BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == ClsPub.Enum_BillStatus.BillEdit) this.BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            int lYear = 0, lPeroid = 0;
            string sError = "";
            // The year and period come from the bill date. If the helper rejects the date, nothing
            // is saved.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref lYear, ref lPeroid, ref sError))
            {
                MessageBox.Show(sError, "提示");
                return false;
            }
            this.BillNew.omodel.HYear = lYear;
            this.BillNew.omodel.HPeriod = lPeroid;
            this.BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            this.BillNew.omodel.HDate = dtpHDate.Value;
            this.BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HManagerID = ClsPub.isLong(txtHManagerID.Tag);
            BillNew.omodel.HKeepID = ClsPub.isLong(txtHKeepID.Tag);
            this.BillNew.DetailColl = new List<ClsOF_DormCheckBookBillSub>();
            // Rows whose building ID is 0 are skipped, but HEntryID is still the grid position
            // plus one. For example, filled rows 0 and 2 with an empty row 1 are saved as entries
            // 1 and 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HBuildingIDCol].Value) != 0)
                {
                    ClsOF_DormCheckBookBillSub oneDetail = new ClsOF_DormCheckBookBillSub();
                    oneDetail.HEntryID = i + 1;
                    oneDetail.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oneDetail.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oneDetail.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oneDetail.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oneDetail.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oneDetail.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oneDetail.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    oneDetail.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    oneDetail.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    oneDetail.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    oneDetail.HBuildingID = ClsPub.isLong(grdMain.Rows[i].Cells[HBuildingIDCol].Value);
                    oneDetail.HDormID = ClsPub.isLong(grdMain.Rows[i].Cells[HDormIDCol].Value);
                    oneDetail.HBedNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HBedNoCol].Value);
                    oneDetail.HCheckItem = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCheckItemCol].Value);
                    oneDetail.HCheckStd = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCheckStdCol].Value);
                    oneDetail.HCheckResult = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCheckResultCol].Value);
                    this.BillNew.DetailColl.Add(oneDetail);
                }
            }
            bool OK;
            // A new bill goes through AddBill. Every other state calls ModifyBill with the key
            // copied above.
            if (BillStatus == ClsPub.Enum_BillStatus.BillAdd)
            {
                OK = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                OK = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (OK)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                // After an add, BillOld takes the key found in BillNew after AddBill, and the bill
                // is reloaded from the database. After a modify, the state just returns to Idle
                // and the screen keeps the edited values without a reload.
                if (BillStatus == ClsPub.Enum_BillStatus.BillAdd)
                {
                    BillStatus = ClsPub.Enum_BillStatus.BillIdle;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.BillModify)
                {
                    BillStatus = ClsPub.Enum_BillStatus.BillIdle;
                }
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        #endregion

        #region 单据表格处理
        private void initGrid()
        {
            // 24 columns match the index constants 0 to 23. Layout is set up under the form name
            // before headers and hidden columns are applied.
            grdMain.ColumnCount = 24;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HBuildingIDCol].HeaderText = "被查楼号ID";
            grdMain.Columns[HBuildingNumberCol].HeaderText = "被查楼号代码";
            grdMain.Columns[HBuildingNameCol].HeaderText = "被查楼号";
            grdMain.Columns[HDormIDCol].HeaderText = "被查房间ID";
            grdMain.Columns[HDormNumberCol].HeaderText = "被查房间代码";
            grdMain.Columns[HDormNameCol].HeaderText = "被查房间";
            grdMain.Columns[HBedNoCol].HeaderText = "床位号";
            grdMain.Columns[HCheckItemCol].HeaderText = "检查内容";
            grdMain.Columns[HCheckStdCol].HeaderText = "检查标准";
            grdMain.Columns[HCheckResultCol].HeaderText = "检查结果";
            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[HSourceQtyCol].HeaderText = "源单数量";
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            grdMain.Columns[HCloseManCol].HeaderText = "行关闭人";
            grdMain.Columns[HEntryCloseDateCol].HeaderText = "关闭时间";
            grdMain.Columns[HCloseTypeCol].HeaderText = "手工关闭";
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HBuildingIDCol].Visible = false;
            grdMain.Columns[HDormIDCol].Visible = false;
            ClsPub.Security_Log(ModRightNameMoney, 1,
              false, ClsPub.CurUserName);
            string sHide, sSum;
            // From the constants this builds the list "6,2,4,7,8,9,10" (bed, building code, room
            // code, item, standard, result, remark). It is passed with sSum "00" to initGridLast
            // together with oSumGrid.
            sHide = Convert.ToString((short)HBedNoCol) + "," + Convert.ToString((short)HBuildingNumberCol) + "," 
                + Convert.ToString((short)HDormNumberCol) + "," + Convert.ToString((short)HCheckItemCol) + ","
                + Convert.ToString((short)HCheckStdCol) + "," + Convert.ToString((short)HCheckResultCol) + ","
                + Convert.ToString((short)HRemarkCol);
            sSum = "00";
            Xt_BaseBillFun.initGridLast(sHide, sSum, oSumGrid);
        }
        private void RowCount(int sRow, int sTag)
        {
            if (IsNullRow(sRow))
                return;
        }

        /// <summary>
        /// 计算所有行数量
        /// </summary>
        public void ReCountAllRow()
        {
            for (int row = 0; row < grdMain.Rows.Count; row++)
            {
                if (!IsNullRow(row))
                {
                    RowCount(row, 0);
                }
            }
        }
        /// <summary>
        /// 表体校验
        /// </summary>
        /// <param name="oCell"></param>
        /// <returns></returns>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            // The building-name and room-name columns return false without touching oSumGrid.
            // Every other column clears EditStatus and returns true.
            int Col = oCell.Col;
            if (Col == HBuildingNameCol)
            {
                return false;
            }
            else if (Col == HDormNameCol)
            {
                return false;
            }
            oSumGrid.EditStatus = false;
            return true;
        }
        private bool CheckGridRow(int Row)
        {
            return true;
        }
        /// <summary>
        /// 表格键事件按下事件
        /// </summary>
        /// <param name="sKeyCode"></param>
        /// <param name="sRow"></param>
        /// <param name="sCol"></param>
        /// <param name="oEdit"></param>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Ignored unless the form is adding or modifying. Any key marks oSumGrid as editing.
            if (grdStatus == false)
                return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:
                    switch (sCol)
                    {
                        #region 被查楼号代码   被查房间代码 
                        // F7 in the building-code or room-code column opens the picker, which
                        // fills the hidden ID column, the code and the name for that row. The
                        // chosen code is then copied into the open editor, because the editor's
                        // text is what the cell receives when the edit ends.
                        case HBuildingNumberCol:
                            ClsBaseSelect.SetGridByBui(grdMain, sRow, HBuildingIDCol, HBuildingNumberCol,HBuildingNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HBuildingNumberCol].Value);
                            break;

                        case HDormNumberCol:
                            ClsBaseSelect.SetGridByDorm(grdMain, sRow, HDormIDCol, HDormNumberCol, HDormNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HDormNumberCol].Value);
                            break;
                        #endregion
                    }
                    break;
            }
        }
        #endregion
        #region 表格的事件
        private void cmdHManagerID_Click(object sender, EventArgs e)
        {//主管
            // Opens the employee picker for the manager text box; ClsBaseSelect.SetTextByEmp works
            // on txtHManagerID directly.
            ClsBaseSelect.SetTextByEmp(txtHManagerID);
        }
        private void txtHManagerID_TextChanged(object sender, EventArgs e)
        {
            // Every text change passes the box to ClsPub_BLL.Sub_ClearText.
            ClsPub_BLL.Sub_ClearText(txtHManagerID);
        }
        private void cmdHKeepID_Click(object sender, EventArgs e)
        {//宿管员
            // Same employee picker, applied to the dorm keeper box.
            ClsBaseSelect.SetTextByEmp(txtHKeepID);
        }
        private void txtHKeepID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(txtHKeepID);
        }
        private void txtHExRate_TextChanged(object sender, EventArgs e)
        {
            ReCountAllRow();
        }
        /// <summary>
        /// 是否空行
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool IsNullRow(int Row)
        {
            // Emptiness is judged only by the hidden building ID column.
            return Xt_BaseBillFun.IsNullRow(Row, HBuildingIDCol, grdMain);
        }
        #region 表格事件
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The edit is cancelled when Xt_BaseBillFun.AllowEdit returns true for the current
            // column and grdStatus.
            int Col = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, Col))
                e.Cancel = true;
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling realigns the totals grid under grdMain and refreshes the current-row
            // display.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                // The KeyDown handler attached in EditingControlShowing is removed here.
                // DataGridView can reuse the same editing control, and a handler left attached
                // would be added again on the next edit, so F7 would fire the picker more than
                // once.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Only acts while editing: the totals grid is refreshed, then the row of
            // oSumGrid.OldCell is checked.
            if (grdStatus == false)
                return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            CheckGridRow(oSumGrid.OldCell.Row);
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text-box editors are hooked. The control is kept in EditingControl so
            // Sub_GridKey can write into it and CellEndEdit can detach it.
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = e.Control as DataGridViewTextBoxEditingControl;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards the key with the current row and column indexes.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion
        #endregion
        #region 打印预览
        private void yl_Click(object sender, EventArgs e)
        {//打印预览
            // The template dialog is keyed by ModName and ModCaption. The preview runs only when
            // the user confirms a template.
            Gy_OpenTmp oFrm = new Gy_OpenTmp();

            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;

            oFrm.ShowDialog();

            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.PrintPreview(true);
            }
            oFrm.Dispose();
        }
        private void ReportBeforePostRecord()
        {
            try
            {
                // Fills the header fields named 单据号, 日期 and 表头备注 from the controls; the date uses
                // DateTime.ToString with the current culture. Errors are shown in a message box
                // and not rethrown.
                this.Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
                this.Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
                this.Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
            }
            catch (Exception Err)
            {
                MessageBox.Show("打印失败!表头：" + Err.Message);
            }
        }
        private void ReportFetchRecordByDataTable()
        {
            try
            {
                DataTable DT = new DataTable();
                // Detail rows are sent to the report from grdMain through
                // BLL.Utility.FillRecordToReport. Errors are shown and not rethrown.
                BLL.Utility.FillRecordToReport(Report, grdMain, DT, 22);
            }
            catch (Exception Err)
            {
                MessageBox.Show("打印失败!表体：" + Err.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // Each call builds a new report, so the two handlers are attached only to this
            // instance. The template path is the Report folder under AppPath joined with the
            // chosen file name.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }
        private void set_Click(object sender, EventArgs e)
        {//打印设置
            // Only shows the template dialog; its OKTag and chosen template are not used
            // afterwards.
            Gy_OpenTmp oFrm = new Gy_OpenTmp();

            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;

            oFrm.ShowDialog();
            oFrm.Dispose();
        }
        private void dy_Click(object sender, EventArgs e)
        {//打印
            // Same flow as the preview, ending in Print(true) instead of PrintPreview.
            Gy_OpenTmp oFrm = new Gy_OpenTmp();

            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;

            oFrm.ShowDialog();

            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.Print(true);
            }
            oFrm.Dispose();
        }
        #endregion
    }
}
