/*
 * Runs the editing window for a single send-express request bill, which has a header of sender,
 * receiver and package fields and a grid of item lines. All work goes through two bill objects:
 * BillOld holds the record loaded for display, and BillNew is rebuilt from the screen on each
 * save. BillStatus (浏览, 新增 or 修改) decides which toolbar buttons and fields are live. Every action
 * that changes the database ends by calling Sub_ShowBill, which reloads the record, refills the
 * form and resets the toolbar. After Load, the one-shot timer1 tick chooses between showing a
 * record and starting a new one, and it relies on oSumGrid being wired first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DAL;
using Model;
using Pub_Class;
using DBUtility;
using gregn6Lib;
using SQLHelper;

namespace DORRENOR
{
    public partial class OF_SendExpressRequestBill : Form
    {
         #region 窗体静态变量
        /// <summary>
        /// Column indexes into grdMain, used by every read and write of a detail cell. They cover
        /// indexes 0 to 17, but initGrid creates 24 columns, so indexes 18 to 23 exist without a
        /// constant. Renumbering any of them also changes the summed-column list that initGrid
        /// builds from these values.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HItemNameCol = 2;
        public const short HItemDescCol = 3;
        public const short HQtyCol = 4;
        public const short HPriceCol = 5;
        public const short HMoneyCol = 6;
        public const short HRemarkCol = 7;
        public const short HSourceInterIDCol = 8;
        public const short HSourceEntryIDCol = 9;
        public const short HSourceBillNoCol = 10;
        public const short HSourceBillTypeCol = 11;
        public const short HRelationQtyCol = 12;
        public const short HRelationMoneyCol = 13;
        public const short HCloseManCol = 14;
        public const short HEntryCloseDateCol = 15;
        public const short HCloseTypeCol = 16;
        public const short HEntryIDCol = 17;

        #endregion
        #region 模块静态变量
        /// <summary>
        /// Passed as sBillName to the Gy_OpenTmp template dialog in yl_Click, set_Click and
        /// dy_Click, together with ModCaption.
        /// </summary>
        public const string ModName = "7808";
        public const string ModCaption = "发件申请单";
        public const string ModRightName = "OF_SendExpressRequestBill";
        /// <summary>
        /// Right names passed to ClsPub.Security_Log. Sub_EditBill and Sub_DeleteBill check the
        /// Edit right, check and uncheck use Check, close and restore use Close, and void and
        /// unvoid use Delete.
        /// </summary>
        public const string ModRightNameEdit = "OF_SendExpressRequestBill_Edit";
        public const string ModRightNameCheck = "OF_SendExpressRequestBill_Check";
        public const string ModRightNameClose = "OF_SendExpressRequestBill_Close";
        public const string ModRightNameDelete = "OF_SendExpressRequestBill_Delete";
        public const string ModRightNameMoney = "OF_SendExpressRequestBill_Money";
        public const string ModRightNameQty = "OF_SendExpressRequestBill_Qty";

        #endregion

        #region 窗体变量定义
        /// <summary>
        /// The bill built from the screen contents. Sub_SaveBill replaces it with a fresh object on
        /// every save, and Sub_AddBill does the same.
        /// </summary>
        public ClsOF_SendExpressRequestBill BillNew = new ClsOF_SendExpressRequestBill();
        /// <summary>
        /// The bill that is currently loaded. Its omodel.HInterID is the key that Sub_ShowBill, the
        /// status actions and the navigation methods all work from.
        /// </summary>
        public ClsOF_SendExpressRequestBill BillOld = new ClsOF_SendExpressRequestBill();
        /// <summary>
        /// Set to true after every successful save, delete, check, close or void. Nothing shown
        /// here sets it back to false.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Current edit mode. Sub_OperStatus reads it to set up the toolbar, timer1_Tick reads it
        /// to choose between show and add, and Sub_SaveBill reads it to choose between AddBill and
        /// ModifyBill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID = 0L;
        /// <summary>
        /// True only in the 新增 and 修改 modes. grdMain_CellLeave reads it, and it is passed to
        /// Xt_BaseBillFun.AllowEdit to gate cell edits.
        /// </summary>
        public bool grdStatus = false;
        //自定义单据控件
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Created again by Sub_SetReport on each preview or print from the template the user
        /// picked. Its event handlers read the live form controls.
        /// </summary>
        private GridppReport Report;
        /// <summary>
        /// Links grdMain to the grdSum totals strip. OF_SendExpressRequestBill_Load wires it, and
        /// it must be wired before initGrid runs, because initGrid hands it to
        /// Xt_BaseBillFun.initGridLast.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        #endregion

        public OF_SendExpressRequestBill()
        {
            InitializeComponent();
        }
        #region 公共方法
        public void Sub_ClearBill()
        {
            // The helper clears the header controls inside gbUp. The audit labels live in panel2
            // rather than gbUp, which is why they are reset one by one below.
            Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
            // Rebuilding the grid also re-applies the red or normal style according to
            // redblue.Checked.
            initGrid();
        }
        #endregion
        #region 业务方法--单据
        private void Sub_EditBill()
        {
            if (!ClsPub.Security_Log(OF_SendExpressRequestBill.ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturnInfo = "";
            // Reloads the bill from storage before any rule is checked, so the checked-by and
            // status tests use current data rather than what the screen showed.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnInfo))
            { MessageBox.Show("此单据有错误！", "提示"); return; }

            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Any HBillStatus above 1 blocks editing. The same cut-off is used in Sub_DeleteBill.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许修改", "提示");
                return;
            }
            // The mode is set before Sub_OperStatus runs, because that method reads BillStatus to
            // enable the fields and the save and abandon buttons.
            BillStatus = ClsPub.Enum_BillStatus.修改;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;

            // The bill number stays locked while editing an existing record. Only Sub_AddBill and
            // Sub_CopyBill enable it.
            txtHBillNo.Enabled = false;
        }
        private void Sub_DeleteBill()
        {
            // Deleting is gated by the Edit right; the Delete right is used for voiding instead.
            if (!ClsPub.Security_Log(OF_SendExpressRequestBill.ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturnInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnInfo))
            { MessageBox.Show("此单据有错误！", "提示"); return; }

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
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // On failure, ClsPub.sExeReturnInfo carries the reason text that is shown to the
                // user.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // After the delete, a fresh BillOld is created, and navigation then runs from
                    // the deleted bill's number, which is still in txtHBillNo.
                    BillOld = new ClsOF_SendExpressRequestBill();
                    Sub_Next();
                    // If the next bill leaves HInterID at 0, the previous one is tried. If that
                    // also leaves 0, no neighbour was loaded and the form is cleared.
                    if (BillOld.omodel.HInterID == 0)
                        Sub_Prev();
                    if (BillOld.omodel.HInterID == 0)
                        Sub_ClearBill();
                    BillStatus = ClsPub.Enum_BillStatus.浏览;
                    Sub_OperStatus();
                }
            }
        }
        #endregion
        #region 业务方法--表格
        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves the current grdMain layout under this form's Name, which is the same key that
            // mrlk_Click and initGridFst use.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        #region 增加,删除表格行
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row adding and deleting go through oSumGrid, so the totals strip stays aligned with
            // grdMain.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        #endregion

        #region 默认列宽
        private void mrlk_Click(object sender, EventArgs e)
        {

            // Restores the default column widths for grdMain under this form's Name key.
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        #endregion
        #endregion
        #region 放弃单据
        private void Sub_AbandonBill()
        {
            // Only the 新增 and 修改 modes ask for confirmation. In browse mode there is nothing
            // unsaved, so the method returns.
            if (BillStatus == ClsPub.Enum_BillStatus.新增 || BillStatus == ClsPub.Enum_BillStatus.修改)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    Sub_First();
            }
            else
                return;
        }
        #endregion
        #region 更改单据表头值时候
        private void OF_SendExpressRequestBill_Paint(object sender, PaintEventArgs e)
        {

            // Draws on panel2's own surface rather than on the form's PaintEventArgs. Anything
            // panel2 repaints later can therefore overwrite these lines until the form paints
            // again.
            Graphics g = this.panel2.CreateGraphics();
            Pen myPen = new Pen(Color.Gray);
            myPen.Width = 1;
            // Each line runs along the bottom edge of one audit label. At design size txtHMaker
            // sits at (71,13) with size 98x15, so the line goes from (71,28) to (169,28).
            g.DrawLine(myPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(myPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(myPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(myPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(myPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(myPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(myPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(myPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(myPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(myPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            // Both the pen and the Graphics obtained from CreateGraphics are disposed on every
            // paint, so no GDI handles build up.
            myPen.Dispose();
            g.Dispose();
        }
        /// <summary>
        /// Called from timer1_Tick before the first display. It has no body.
        /// </summary>
        private void Sub_ControlLocation()
        {

        }
        #endregion

        #region 打开单据窗口
        private void OF_SendExpressRequestBill_Load(object sender, EventArgs e)
        {
            // Wires the totals helper to the two grids. This must happen here, before timer1's
            // first tick reaches initGrid through Sub_ClearBill.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            this.Text = OF_SendExpressRequestBill.ModCaption;
            lblCaption.Text = OF_SendExpressRequestBill.ModCaption;
        }
        #endregion

        #region 浏览单据方法
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.浏览;
            // First and Last start from a fresh BillOld, while Prev and Next reuse the current one
            // and key off the bill number on screen.
            BillOld = new ClsOF_SendExpressRequestBill();

            // If no bill exists at all, the form falls through to starting a new one.
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
                Sub_ShowBill();
            else
                Sub_AddBill();
        }
        private void Sub_Prev()
        {
            // BillStatus becomes 浏览 even when no earlier bill is found. The toolbar is refreshed
            // only when Sub_ShowBill runs.
            BillStatus = ClsPub.Enum_BillStatus.浏览;

            // Passes the bill number shown in txtHBillNo as the position to step back from.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
                Sub_ShowBill();
        }
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.浏览;

            // Steps forward from the bill number shown in txtHBillNo. Nothing changes on screen if
            // no later bill is found.
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
                Sub_ShowBill();
        }
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.浏览;
            BillOld = new ClsOF_SendExpressRequestBill();

            // Unlike Sub_First, a missing last bill leaves the form as it was instead of starting
            // a new one.
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
                Sub_ShowBill();
        }
        #endregion

        #region 单据操作方法
        #region 审核
        private void Sub_CheckBill()
        {
            // Each status action follows the same order: right check, then a business-rule check
            // in Xt_BaseBillFun, then the BLL call on BillOld's HInterID. On success it sets
            // BillChange and reloads through Sub_ShowBill, which also restamps and resets the
            // toolbar.
            if (!ClsPub.Security_Log(OF_SendExpressRequestBill.ModRightNameCheck, 1, true, ClsPub.CurUserName))
                return;

            string sReturnInfo = "";
            // The helper fills sReturnInfo with the reason, and the message appends the refusal
            // wording to it.
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许审核", "提示");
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
            }
        }
        #endregion

        #region 反审核
        private void Sub_AbandonCheck()
        {
            // Unchecking is gated by the same Check right as checking.
            if (!ClsPub.Security_Log(OF_SendExpressRequestBill.ModRightNameCheck, 1, true, ClsPub.CurUserName))
                return;

            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许反审核", "提示");
                return;
            }
            // On success the reload clears txtHChecker, so Sub_OperStatus re-enables the edit,
            // delete and check buttons.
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
        private void Sub_CloseBill()
        {
            // Closing and restoring share the Close right.
            if (!ClsPub.Security_Log(OF_SendExpressRequestBill.ModRightNameClose, 1, true, ClsPub.CurUserName))
                return;

            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                // After the reload txtHCloseMan is filled, so the browse branch of Sub_OperStatus
                // disables the check and uncheck buttons and shows the closed stamp.
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 恢复
        private void Sub_Cancel()
        {
            // Restoring reverses a close through CancelClose and uses the same Close right as
            // closing.
            if (!ClsPub.Security_Log(OF_SendExpressRequestBill.ModRightNameClose, 1, true, ClsPub.CurUserName))
                return;

            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复", "提示");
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
            }
        }
        #endregion

        #region 作废
        private void Sub_Cancelltion()
        {
            // Voiding and unvoiding share the Delete right.
            if (!ClsPub.Security_Log(OF_SendExpressRequestBill.ModRightNameDelete, 1, true, ClsPub.CurUserName))
                return;

            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                // After the reload txtHDeleteMan is non-empty, so Sub_OperStatus disables editing
                // and shows the deleted stamp over any checked or closed stamp.
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 反作废
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(OF_SendExpressRequestBill.ModRightNameDelete, 1, true, ClsPub.CurUserName))
                return;

            string sReturnInfo = "";
            // Reverses a void through AbandonCancelltion, after the rule check in Xt_BaseBillFun.
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复正常", "提示");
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
            }
        }
        #endregion
        #endregion

        #region 控件事件处理
        private void xz_Click(object sender, EventArgs e)
        {
            // A new bill always starts in normal, non-red mode, because initGrid (reached through
            // Sub_AddBill) reads redblue.Checked to pick the grid style.
            redblue.Checked = false;
            Sub_AddBill();     
        }

        private void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();
        }

        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        /// <summary>
        /// Calls Sub_CloseBill, the same action as the close menu item.
        /// </summary>
        private void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        /// <summary>
        /// Calls Sub_Cancel, which reverses a close.
        /// </summary>
        private void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        /// <summary>
        /// Calls Sub_Cancelltion to void the shown bill.
        /// </summary>
        private void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        /// <summary>
        /// Calls Sub_AbandonCancelltion to undo a void.
        /// </summary>
        private void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }

        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }

        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }

        private void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            // Closing the form raises FormClosing, which saves the grid layout.
            this.Close();
        }

        #endregion
        //编辑状态设定,让单据文本框不可编辑
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Enabling gbUp switches every header field at once. The grid's background colour
            // shows whether the screen is editable.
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
        private void Sub_CopyBill()
        {
            // Copying keeps the header and grid values already on screen. Only the mode, the bill
            // number and the audit labels change, and BillOld still holds the copied bill's
            // HInterID.
            BillStatus = ClsPub.Enum_BillStatus.新增;
            Sub_OperStatus();
            // ClsPub.CreateBillCode produces a fresh number for BillNew.BillType. Any failure text
            // goes into ClsPub.sExeReturnInfo.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();

            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCloseDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCheckDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
        }


        #region 复制单据
        private void fz_Click(object sender, EventArgs e)
        {
            // Calls Sub_CopyBill, the same action as the copy-bill menu item.
            Sub_CopyBill();
        }
        #endregion

        #region 其他单据方法--Tick事件
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The designer starts timer1 enabled, and the first tick switches it off, so this body
            // runs once after the form appears.
            timer1.Enabled = false;
            Sub_ControlLocation();
            // If the caller set BillStatus to 浏览 and put a key in BillOld before showing the form,
            // that record is displayed. Any other value starts a new bill and refreshes the totals
            // strip.
            if (BillStatus == ClsPub.Enum_BillStatus.浏览)
                Sub_ShowBill();
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }
        #endregion
        private void OF_SendExpressRequestBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The mode is changed before the layout is saved. The grid's column widths are then
            // written under the form's Name.
            BillStatus = ClsPub.Enum_BillStatus.新增;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        #region 新增单据
        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so no key from an earlier record carries into the
            // next save.
            BillNew = new ClsOF_SendExpressRequestBill();
            BillOld = new ClsOF_SendExpressRequestBill();

            BillStatus = ClsPub.Enum_BillStatus.新增;
            // The toolbar switches to edit mode before Sub_ClearBill rebuilds the grid, and the
            // new bill number is written after the clear so that it is not wiped.
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        #endregion

        #region 按钮状态
        public void Sub_OperStatus()
        {
            // Sets the toolbar for each mode. Values of BillStatus with no case here, including
            // 修改期初, leave the buttons as they were.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.浏览:
                    {
                        this.yl.Enabled = true;
                        this.xz.Enabled = true;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        this.sz.Enabled = true;
                        this.syz.Enabled = true;
                        this.xyz.Enabled = true;
                        this.mz.Enabled = true;
                        // In browse mode the state is judged from the audit labels that
                        // Sub_ShowBill filled: unchecked, checked but open, or closed. The stamp
                        // image is loaded from AppPath/Pic for the last two.
                        if (txtHChecker.Text.Trim() == "")
                        {
                            this.sh.Enabled = true;
                            this.qsh.Enabled = false;
                            this.xg.Enabled = true;
                            this.sc.Enabled = true;
                            this.pic1.Visible = false;
                            Xt_BaseBillFun.Sub_SetStamp(pic1, null);
                        }
                        else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                        {
                            this.sh.Enabled = false;
                            this.qsh.Enabled = true;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.pic1.Visible = true;
                            Xt_BaseBillFun.Sub_SetStamp(pic1, System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                            
                            
                        }
                        else
                        {
                            this.sh.Enabled = false;
                            this.qsh.Enabled = false;                        
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.pic1.Visible = true;
                            Xt_BaseBillFun.Sub_SetStamp(pic1, System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                        }
                        this.tc.Enabled = true;

                        // The void test runs after the check and close test, so a voided bill
                        // always ends with editing disabled and the deleted stamp, whatever its
                        // check state.
                        if (txtHDeleteMan.Text.Trim() == "")
                        {
                        }
                        else
                        {
                            xg.Enabled = false;
                            sc.Enabled = false;
                            this.AddRow.Enabled = false;
                            this.DelRow.Enabled = false;
                            this.bc.Enabled = false;
                            this.fq.Enabled = false;
                            this.sh.Enabled = false;
                            this.qsh.Enabled = false;
                            this.pic1.Visible = true;
                            Xt_BaseBillFun.Sub_SetStamp(pic1, System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                        }

                        Sub_LrtextStatus(false);
                        grdStatus = false;
                        // Red/blue switching is only possible while adding or editing.
                        this.redblue.Enabled = false;
                        break;
                    }
                case ClsPub.Enum_BillStatus.新增:
                    {
                        this.yl.Enabled = false;
                        this.xz.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        AddRow.Enabled = true;
                        DelRow.Enabled = true;
                        this.bc.Enabled = true;
                        this.fq.Enabled = true;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.sz.Enabled = false;
                        this.syz.Enabled = false;
                        this.xyz.Enabled = false;
                        this.mz.Enabled = false;
                        this.tc.Enabled = true;

                        // In both edit modes the header is unlocked and the stamp is removed.
                        Sub_LrtextStatus(true);
                        grdStatus = true;
                        this.redblue.Enabled = true;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                        break;
                    }
                case ClsPub.Enum_BillStatus.修改:
                    {
                        yl.Enabled = false;
                        xz.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = true;
                        DelRow.Enabled = true;
                        bc.Enabled = true;
                        fq.Enabled = true;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.sz.Enabled = false;
                        this.syz.Enabled = false;
                        this.xyz.Enabled = false;
                        this.mz.Enabled = false;
                        this.tc.Enabled = true;

                        // Same layout as 新增. The difference between adding and editing is only in
                        // how Sub_SaveBill stores the bill.
                        Sub_LrtextStatus(true);
                        grdStatus = true;
                        this.redblue.Enabled = true;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                        break;
                    }
                default:
                    break;
            }
        }
        #endregion
        #region 窗体方法重载--保存单据
        public void Sub_ShowBill()
        {
            ClsGy_Employee_View oEmp = new ClsGy_Employee_View();
            ClsGy_Department_View oDept = new ClsGy_Department_View();
            // Looks up the names of the express company, department and sender, so the boxes show
            // names while their Tags hold the numeric IDs.
            ClsGy_Base_View<ClsGy_Base_Model> oComp = new ClsGy_Base_View<ClsGy_Base_Model>("Gy_ConveyComp", "快递公司");
            // Loads BillOld by its current HInterID. On failure the reason is shown, and the
            // screen and toolbar stay unchanged.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Clearing first rebuilds the grid, so no lines from the previous bill remain before
            // the detail rows are written.
            Sub_ClearBill();
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // Text is set before Tag. The box's TextChanged handler runs during the Text
            // assignment, so the ID written next is the last value the Tag receives. A failed
            // lookup leaves an empty name but still stores the ID.
            txtHCompID.Text = oComp.GetInfoByID(BillOld.omodel.HCompID) ? oComp.omodel.HName : "";
            txtHCompID.Tag = BillOld.omodel.HCompID;
            txtHDeptID.Text = oDept.GetInfoByID(BillOld.omodel.HDeptID) ? oDept.omodel.HName : "";
            txtHDeptID.Tag = BillOld.omodel.HDeptID;
            txtHSenderID.Text = oEmp.GetInfoByID(BillOld.omodel.HSenderID) ? oEmp.omodel.HName : "";
            txtHSenderID.Tag = BillOld.omodel.HSenderID;
            // The receive type is shown as its raw number, and Sub_SaveBill parses it back from
            // the text.
            txtHReceiveTypeID.Text = BillOld.omodel.HReceiveTypeID.ToString();
            txtHSendAddr.Text = BillOld.omodel.HSendAddr;
            txtHSenderLinkPhone.Text = BillOld.omodel.HSenderLinkPhone;
            txtHSenderMobPhone.Text = BillOld.omodel.HSenderMobPhone;
            txtHSendRemark.Text = BillOld.omodel.HSendRemark;
            txtHRecAddr.Text = BillOld.omodel.HRecAddr;
            txtHRecerName.Text = BillOld.omodel.HRecerName;
            txtHRecerLinkPhone.Text = BillOld.omodel.HRecerLinkPhone;
            txtHRecerMobPhone.Text = BillOld.omodel.HRecerMobPhone;
            txtHBagWeight.Text = BillOld.omodel.HBagWeight.ToString();
            txtHBag.Text = BillOld.omodel.HBag.ToString();
            txtHBagPiece.Text = BillOld.omodel.HBagPiece.ToString();
            txtHBagRemark.Text = BillOld.omodel.HBagRemark;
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
            // The grid only grows to fit the detail count. Detail i goes into grid row i, and
            // HSnoCol is not written here.
            if (grdMain.RowCount < BillOld.DetailColl.Count)
            {
                grdMain.RowCount = BillOld.DetailColl.Count;
            }
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                ClsOF_SendExpressRequestBillSub omodelSub = BillOld.DetailColl[i];
                grdMain.Rows[i].Cells[HEntryIDCol].Value = omodelSub.HEntryID;
                grdMain.Rows[i].Cells[HRemarkCol].Value = omodelSub.HRemark;
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = omodelSub.HSourceInterID;
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = omodelSub.HSourceEntryID;
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = omodelSub.HSourceBillType;
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = omodelSub.HSourceBillNo;
                grdMain.Rows[i].Cells[HRelationQtyCol].Value = omodelSub.HRelationQty;
                grdMain.Rows[i].Cells[HRelationMoneyCol].Value = omodelSub.HRelationMoney;
                grdMain.Rows[i].Cells[HCloseManCol].Value = omodelSub.HCloseMan;
                grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = omodelSub.HEntryCloseDate;
                grdMain.Rows[i].Cells[HCloseTypeCol].Value = omodelSub.HCloseType;
                grdMain.Rows[i].Cells[HItemNameCol].Value = omodelSub.HItemName;
                grdMain.Rows[i].Cells[HItemDescCol].Value = omodelSub.HItemDesc;
                grdMain.Rows[i].Cells[HQtyCol].Value = omodelSub.HQty;
                grdMain.Rows[i].Cells[HPriceCol].Value = omodelSub.HPrice;
                grdMain.Rows[i].Cells[HMoneyCol].Value = omodelSub.HMoney;
            }
            // The totals are refreshed before the toolbar, and Sub_OperStatus then reads the
            // checker, close and void labels filled above.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        private bool Sub_AllowSave()
        {
            // A Tag that ClsPub.isLong turns into 0 counts as not selected. The checks run in
            // order, and the first failure shows a message, focuses the field and stops.
            if (ClsPub.isLong(txtHCompID.Tag) == 0)
            {
                MessageBox.Show("快递公司没有选择！", "提示"); txtHCompID.Focus(); return false;
            }
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("发件部门没有选择！", "提示"); txtHDeptID.Focus(); return false;
            }

            if (ClsPub.isLong(txtHSenderID.Tag) == 0)
            {
                MessageBox.Show("发件人没有选择！", "提示"); txtHSenderID.Focus(); return false;
            }

            if (ClsPub.isStrNull(txtHBillNo.Text) == "")
            {
                MessageBox.Show("单据号不能为空！", "提示"); txtHBillNo.Focus(); return false;
            }

            // The duplicate check receives the trimmed number, the current mode and the loaded
            // HInterID.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;

            }
            bool bAllowSave = false;
            // At least one grid row must be non-empty, judged by Xt_BaseBillFun.IsNullRow on the
            // quantity column.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    bAllowSave = true;
                    break;
                }
            }

            if (!bAllowSave)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }

            return true;
        }

        private bool Sub_SaveBill()
        {
            ClsOF_SendExpressRequestBillSub omodelSub = new ClsOF_SendExpressRequestBillSub();
            BillNew = new ClsOF_SendExpressRequestBill();
            // Moving focus to the caption first ends any grid cell edit in progress, so its value
            // is in the grid before it is read.
            lblCaption.Focus();
            if (!Sub_AllowSave())
                return false;

            // Only the edit modes carry over the existing key. In 新增 mode BillNew keeps the
            // HInterID of a freshly created object.
            if (BillStatus == ClsPub.Enum_BillStatus.修改)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == ClsPub.Enum_BillStatus.修改期初)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            // Year and period are always stored as 0.
            int HYear = 0;
            int HPeriod = 0;

            BillNew.omodel.HYear = HYear;
            BillNew.omodel.HPeriod = HPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();

            BillNew.omodel.HCompID = ClsPub.isLong(txtHCompID.Tag);
            BillNew.omodel.HSenderID= ClsPub.isLong(txtHSenderID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);

            // Parsed from the text box, not from a Tag, because the receive type has no lookup
            // wired here.
            BillNew.omodel.HReceiveTypeID = ClsPub.isLong(txtHReceiveTypeID.Text);

            BillNew.omodel.HSendAddr = ClsPub.isStrNull(txtHSendAddr.Text);
            BillNew.omodel.HSenderLinkPhone = ClsPub.isStrNull(txtHSenderLinkPhone.Text);
            BillNew.omodel.HSenderMobPhone = ClsPub.isStrNull(txtHSenderMobPhone.Text);
            BillNew.omodel.HSendRemark = ClsPub.isStrNull(txtHSendRemark.Text);
            BillNew.omodel.HRecAddr = ClsPub.isStrNull(txtHRecAddr.Text);
            BillNew.omodel.HRecerName = ClsPub.isStrNull(txtHRecerName.Text);
            BillNew.omodel.HRecerLinkPhone = ClsPub.isStrNull(txtHRecerLinkPhone.Text);
            BillNew.omodel.HRecerMobPhone = ClsPub.isStrNull(txtHRecerMobPhone.Text);
            BillNew.omodel.HBagWeight = ClsPub.isSingle(txtHBagWeight.Text);
            BillNew.omodel.HBag = ClsPub.isSingle(txtHBag.Text);
            BillNew.omodel.HBagPiece = ClsPub.isSingle(txtHBagPiece.Text);
            BillNew.omodel.HBagRemark = ClsPub.isStrNull(txtHBagRemark.Text);

            //==================当处理明细行========================

            BillNew.DetailColl = new List<ClsOF_SendExpressRequestBillSub>();
            // Only rows whose quantity is non-zero become detail lines. HEntryID is the grid
            // position plus one, so quantities in rows 0 and 2 give entries 1 and 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) != 0)
                {
                    ClsOF_SendExpressRequestBillSub omodelDtl = new ClsOF_SendExpressRequestBillSub();

                    omodelDtl.HEntryID = (i + 1);
                    omodelDtl.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    omodelDtl.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    omodelDtl.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    omodelDtl.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    omodelDtl.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    omodelDtl.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    omodelDtl.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    omodelDtl.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    omodelDtl.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    omodelDtl.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);



                    omodelDtl.HItemName = ClsPub.isStrNull(grdMain.Rows[i].Cells[HItemNameCol].Value);
                    omodelDtl.HItemDesc = ClsPub.isStrNull(grdMain.Rows[i].Cells[HItemDescCol].Value);
                    // Quantity, price and money are stored as single precision, although the
                    // filter above reads the quantity as a double.
                    omodelDtl.HQty = ClsPub.isSingle(grdMain.Rows[i].Cells[HQtyCol].Value);
                    omodelDtl.HPrice = ClsPub.isSingle(grdMain.Rows[i].Cells[HPriceCol].Value);
                    omodelDtl.HMoney = ClsPub.isSingle(grdMain.Rows[i].Cells[HMoneyCol].Value);

                    BillNew.DetailColl.Add(omodelDtl);
                }
            }

            bool BoolResult;
            if (BillStatus == ClsPub.Enum_BillStatus.新增)
            {
                BoolResult = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                BoolResult = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (BoolResult)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an add, the HInterID that BillNew carries after AddBill is copied into
                // BillOld, so Sub_ShowBill reloads the saved record.
                if (BillStatus == ClsPub.Enum_BillStatus.新增)
                {
                    BillStatus = ClsPub.Enum_BillStatus.浏览;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.修改)
                {
                    BillStatus = ClsPub.Enum_BillStatus.浏览;
                    Sub_ShowBill();
                }

                // Runs after the reload so the toolbar matches the browse state. In any other mode
                // it uses the unchanged BillStatus.
                Sub_OperStatus();
                return true;
            }
            else
            {
                // On failure the mode and the screen stay as they were, so the user can correct
                // the data and save again.
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        #endregion
        #region 表格方法
        private void initGrid()
        {
            #region initGrid
            // Creates 24 columns. The helper restores the saved layout under this form's Name key.
            grdMain.ColumnCount = 24;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
           
            grdMain.Columns[HItemNameCol].HeaderText = "物品名称";
            grdMain.Columns[HItemDescCol].HeaderText = "物品描述";
            grdMain.Columns[HQtyCol].HeaderText = "数量";
            grdMain.Columns[HPriceCol].HeaderText = "单价";
            grdMain.Columns[HMoneyCol].HeaderText = "金额";
            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            grdMain.Columns[HCloseManCol].HeaderText = "行关闭人";
            grdMain.Columns[HEntryCloseDateCol].HeaderText = "关闭时间";
            grdMain.Columns[HCloseTypeCol].HeaderText = "手工关闭";

            ///隐藏ID列
            grdMain.Columns[HTagCol].Visible = false;
            // Only the tag, entry and source-link columns are hidden. Item name, description,
            // quantity, price, money, number and remark stay visible.
            grdMain.Columns[HEntryIDCol].Visible = false;

            grdMain.Columns[HSourceInterIDCol].Visible = false;
            grdMain.Columns[HSourceEntryIDCol].Visible = false;
            grdMain.Columns[HSourceBillNoCol].Visible = false;
            grdMain.Columns[HSourceBillTypeCol].Visible = false;
            grdMain.Columns[HRelationQtyCol].Visible = false;
            grdMain.Columns[HRelationMoneyCol].Visible = false;
            grdMain.Columns[HCloseManCol].Visible = false;
            grdMain.Columns[HEntryCloseDateCol].Visible = false;
            grdMain.Columns[HCloseTypeCol].Visible = false;
            ///合计
            string sSumCols, sSumColPoints;
            // With the constants above this builds "2,3,4,5,6,7", and the second string is "4,6".
            // Both are passed to initGridLast along with oSumGrid.
            sSumCols = HItemNameCol + "," + HItemDescCol + "," + HQtyCol + "," + HPriceCol + "," + HMoneyCol + "," + HRemarkCol;
            sSumColPoints = 4 + "," + 6;
            Xt_BaseBillFun.initGridLast(sSumCols, sSumColPoints, this.oSumGrid);
        
            // The grid style follows the red/blue toggle, so switching it needs a rebuild, which
            // Sub_ChangeSourceBill gets through Sub_AddBill.
            if (redblue.Checked)
                this.oSumGrid.SetGridRedMain();
            else
                this.oSumGrid.SetGridMain();
            #endregion
        }

        public void Sub_RowCount(int sRow, int sCol)
        {
            // Empty rows are skipped. Otherwise ClsPub_BLL.Sub_RowCount recomputes the row from
            // the changed column using the quantity, price and money columns.
            if (IsNullRow(sRow))
                return;
            ClsPub_BLL.Sub_RowCount(grdMain, sRow, sCol, HQtyCol, HPriceCol, HMoneyCol);

        }

        public void ReCountAllRow()
        {

            // Recomputes every non-empty row as if its quantity had just been edited.
            for (int k = 0; k < grdMain.Rows.Count; k++)
            {
                if (!IsNullRow(k))
                    this.Sub_RowCount(k, HQtyCol);
            }

        }

        #region 计算表体一行的金额、数量

        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int iRow = oCell.Row;
            int iCol = oCell.Col;
            // Price and quantity cells return false. Any other column clears oSumGrid.EditStatus
            // and returns true.
            if (iCol == HPriceCol)
            {
                return false;
            }
            else if (iCol == HQtyCol)
            {
                return false;
            }
            else
            {
                this.oSumGrid.EditStatus = false;
                return true;
            }
        }

        private bool CheckGridRow(int Row)
        {
            string sValue = null;
            Pub_Class.Cell oCell = new Pub_Class.Cell();

            int iCol = 0;

            // Every row passes, so grdMain_CellLeave never stops early on this check.
            return true;
        }



        #region 判断GridView某明细行是否为空行

        private bool IsNullRow(int Row)
        {
            
            // Whether a row counts as empty is decided by the quantity column alone.
            return Xt_BaseBillFun.IsNullRow(Row, HQtyCol, grdMain);
       
        }
        #endregion

        #endregion

        #region Grid 事件
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Uses the grid's CurrentCell column rather than the event's ColumnIndex. A true
            // result from Xt_BaseBillFun.AllowEdit cancels the edit.
            int gCol = grdMain.CurrentCell.ColumnIndex;

            if (Xt_BaseBillFun.AllowEdit(this.grdStatus, this.oSumGrid, gCol))
                e.Cancel = true; 
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // The totals strip is realigned after every scroll, and the current row is
            // highlighted.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // Recomputes the edited row before the editing control is released.
            Sub_RowCount(e.RowIndex, e.ColumnIndex);

            //释放控件
            if (EditingControl != null)
            {
                // Unhooking here stops grdMain_EditingControlShowing from adding a second KeyDown
                // handler to the reused editing control.
                EditingControl.KeyDown -= new System.Windows.Forms.KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Only runs while adding or editing.
            if (!grdStatus) return;

            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
                return;
            }
        }
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    // The editing control is kept in a field so that grdMain_CellEndEdit can
                    // unhook the same instance later.
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new System.Windows.Forms.KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        #endregion

        #region 自定义控件
        /// <summary>
        /// Receives keys typed into a grid cell editor while an edit is active. It has no body.
        /// </summary>
        void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        #region 打印预览
        private void yl_Click(object sender, EventArgs e)
        {
            // Lets the user pick a print template. Only an OK result builds the report and
            // previews it, and the dialog is disposed either way.
            Gy_OpenTmp ofrm = new Gy_OpenTmp();
            ofrm.sBillName = OF_SendExpressRequestBill.ModName;
            ofrm.sBillModel = OF_SendExpressRequestBill.ModCaption;
            ofrm.ShowDialog();
            if (ofrm.OKTag == ClsPub.Enum_OKTag.ok)
            {
                Sub_SetReport(ofrm.sOpenTmp);
                Report.PrintPreview(true);
            }
            ofrm.Dispose();
        }
        private void ReportBeforePostRecord()
        {
            try
            {
                // The header fields are looked up by their names in the template. A name missing
                // from the template is caught, and the message says the header failed.
                Report.FieldByName("单据号").AsString = txtHBillNo.Text;
                Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
                Report.FieldByName("部门").AsString = txtHDeptID.Text;
                Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
               
            }
            catch (Exception er)
            {
                MessageBox.Show("打印失败!表头：" + er.Message);
            }
        }
        private void ReportFetchRecordByDataTable()
        {
            try
            {
                // Fills the report's records from grdMain through the hidden grdPrint grid, with
                // HQtyCol passed to the helper.
                BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HQtyCol);
            }
            catch (Exception er)
            {
                MessageBox.Show("打印失败!表体：" + er.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report is built for each print or preview, so the handlers are attached to
            // that instance only.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }
        #endregion

        #region 打印设置
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the template dialog for managing templates. Its result is not used.
            Gy_OpenTmp ofrm = new Gy_OpenTmp();
            ofrm.sBillName = OF_SendExpressRequestBill.ModName;
            ofrm.sBillModel = OF_SendExpressRequestBill.ModCaption;
            ofrm.ShowDialog();

            ofrm.Dispose();
        }
        #endregion

        #region 打印
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp ofrm = new Gy_OpenTmp();
            ofrm.sBillName = OF_SendExpressRequestBill.ModName;
            ofrm.sBillModel = OF_SendExpressRequestBill.ModCaption;
            ofrm.ShowDialog();
            // Same path as the preview, but the report is sent to print.
            if (ofrm.OKTag == ClsPub.Enum_OKTag.ok)
            {
                Sub_SetReport(ofrm.sOpenTmp);
                Report.Print(true);
            }
            ofrm.Dispose();
        }
        #endregion

        #region 表头选择方法--源单关联
        private void FillSelectData(List<BillSelect> oList)
        {
            DataSet ds = new DataSet();
            ClsCN cn = new ClsCN();

           
            // Changelock holds off grid updates while rows are filled. It is released and the
            // totals are refreshed at the end.
            oSumGrid.Changelock = true;
            this.initGrid();
            // i advances once for every entry in oList and is the grid row index given to
            // Sub_WriteInForm.
            int i = -1;
            foreach (BillSelect omodel in oList)
            {
                i++;
                //生产任务单分单
                if (omodel.BillType == "3708")
                {
                    grdMain.Rows.Add(); 
                    System.Windows.Forms.Application.DoEvents();
                    ds = cn.RunProcReturn("select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" + omodel.BillMainID.ToString() + " and hsubid=" + omodel.BillSubID.ToString(),"h_v_Sc_ICMOSortBillList_Source");
                    Sub_WriteInForm(ds.Tables[0], i);
                    System.Windows.Forms.Application.DoEvents();
                }                        
            }
             this.oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            // Reads only the first row of the result. Each call overwrites the department on the
            // header, so the last selection processed decides it.
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            // Marks the row in the hidden tag column.
            grdMain.Rows[i].Cells[HTagCol].Value = "*";

            grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["实收数量"]);
            grdMain.Rows[i].Cells[HPriceCol].Value = ClsPub.isDoule(oTable.Rows[0]["单价"]);
            grdMain.Rows[i].Cells[HMoneyCol].Value = ClsPub.isDoule(oTable.Rows[0]["金额"]);
        
        }
        #endregion
        #region 业务员
        private void cmdHSenderID_Click(object sender, EventArgs e)
        {
            // ClsBaseSelect opens an employee picker that fills this box.
            ClsBaseSelect.SetTextByEmp(txtHSenderID);
        }


        private void txtHSenderID_TextChanged(object sender, EventArgs e)
        {
            // Runs whenever the sender text changes, including the Text writes in Sub_ShowBill,
            // which set the Tag right after.
            ClsPub_BLL.Sub_ClearText(txtHSenderID);
        }
        #endregion

        #region 部门
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // Opens the department picker for txtHDeptID.
            ClsBaseSelect.SetTextByDept(txtHDeptID);
        }


        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            // Hands txtHDeptID to ClsPub_BLL.Sub_ClearText on every text change.
            ClsPub_BLL.Sub_ClearText(txtHDeptID);
        }
        #endregion

        #region 公司
        private void cmdHCompID_Click(object sender, EventArgs e)
        {
            // Opens the express-company picker for txtHCompID.
            ClsBaseSelect.SetTextByConveyComp(txtHCompID);
            
        }


        private void txtHCompID_TextChanged(object sender, EventArgs e)
        {
            // Hands txtHCompID to ClsPub_BLL.Sub_ClearText on every text change.
            ClsPub_BLL.Sub_ClearText(txtHCompID);
        }
        #endregion
        
        #region 更改状态
        private void Sub_ChangeSourceBill()
        {
            // Acts only while adding or editing. Cancel flips the toggle back to its earlier
            // state, and OK discards the unsaved bill and starts a new one in the chosen style.
            if (BillStatus == ClsPub.Enum_BillStatus.新增 || BillStatus == ClsPub.Enum_BillStatus.修改)
            {
                if (MessageBox.Show("单据尚未保存,确定要更换红蓝字?", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    if (this.redblue.Checked)
                        redblue.Checked = false;
                    else
                        redblue.Checked = true;
                }
                else 
                    Sub_AddBill();
            }
        }
        #endregion
        #region 红蓝字
        private void redblue_Click(object sender, EventArgs e)
        {
            // The toggle is flipped here by hand, since the designer sets no check-on-click.
            // Sub_ChangeSourceBill then sees the new state.
            if (this.redblue.Checked)
                redblue.Checked = false;
            else
                redblue.Checked = true;
            Sub_ChangeSourceBill();
          
        }
        #endregion

        #region 表体分解成BOM
        private void fj_Click(object sender, EventArgs e)
        {
            ClsCN cn = new ClsCN();
            DataSet ds = new DataSet();
            // Needs a material ID in the Tag of txtHMaterID. The quantity text is the parent
            // quantity that each component is multiplied by.
            if (ClsPub.isLong(txtHMaterID.Tag) == 0)
            {
                MessageBox.Show("请选择物料后，点击分解！","提示"); return;
            }
            long ParItemID = ClsPub.isLong(txtHMaterID.Tag);
            double ParQty = ClsPub.isDoule(txtHQty.Text);
            // The BOM lines come from the view ordered by HSubID, so grid rows follow that order.
            ds = cn.RunProcReturn("select * from h_v_Gy_ICBomBillList where HItemID=" + ParItemID.ToString() + "  order by HSubID ","h_v_Gy_ICBomBillList");
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("没有找到对应BOM！", "提示"); return;
            }
            this.initGrid();
            for(int i = 0; i <=ds.Tables[0].Rows.Count-1;i++)
            {
                // Adds rows until row i exists. Each quantity is the usage times the parent
                // quantity, so a usage of 2.5 with a parent quantity of 4 gives 10.
                while (grdMain.Rows.Count <= i)
                    grdMain.Rows.Add();
                grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(ds.Tables[0].Rows[i]["用量"]) * ParQty;
            }        
        }
        #endregion


        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect.SetTextByMaterial(txtHMaterID);
            // After a material is picked the parent quantity is reset to 1.
            txtHQty.Text = "1";
        }

        private void txtHMaterID_TextChanged(object sender, EventArgs e)
        {
            // Hands txtHMaterID to ClsPub_BLL.Sub_ClearText on every text change.
            ClsPub_BLL.Sub_ClearText(txtHMaterID);
        }

        /// <summary>
        /// Handler for the hide-columns menu item. It has no body.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void yc_Click(object sender, EventArgs e)
        {
            // After the hide dialog closes, ClsPub.HideGridView applies the saved hidden-column
            // setting for this form's Name to grdMain.
            Gy_GridView_Hide ofrm = new Gy_GridView_Hide();
            ofrm.KeyItem = this.Name;
            ofrm.oGrd = grdMain;
            ofrm.ShowDialog();
            
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
           
            ofrm.Dispose();
        }

        /// <summary>
        /// Click handler of the qt drop-down button. It has no body; its menu items have their own
        /// handlers.
        /// </summary>
        private void qt_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each menu item below calls the same method as its toolbar button or its two-letter
        /// handler.
        /// </summary>
        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Calls Sub_AbandonCheck, the same action as the qsh toolbar button.
            Sub_AbandonCheck();
        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Calls Sub_CloseBill.
            Sub_CloseBill();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Calls Sub_CheckBill, the same action as the sh toolbar button.
            Sub_CheckBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Calls Sub_Cancel, which reverses a close.
            Sub_Cancel();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Calls Sub_Cancelltion to void the shown bill.
            Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Calls Sub_AbandonCancelltion to undo a void.
            Sub_AbandonCancelltion();
        }

        private void 复制单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Calls Sub_CopyBill, which keeps the screen contents under a new bill number in 新增
            // mode.
            Sub_CopyBill();
        }
    }
    #endregion
}
