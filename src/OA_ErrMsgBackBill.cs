/*
 * Drives a single-document editor for exception feedback notices, with one header held in the gbUp
 * controls, reply lines in grdMain and the audit trail shown as labels in panel2. BillOld holds
 * the notice being viewed, and its omodel.HInterID is the key passed to every show, delete, check,
 * close and void call; BillNew is rebuilt from the controls and grid on each save. BillStatus
 * (Browser, Add, Edit) decides which toolbar buttons Sub_OperStatus enables and whether the header
 * and grid accept input, so each action sets BillStatus first and then calls Sub_OperStatus. The
 * one-shot timer1 tick opens the first screen, navigation and audit actions hand off to
 * Sub_ShowBill once BillOld has changed, and printing runs through a template chosen in
 * Gy_OpenTmp.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using gregn6Lib;
using BLL;
using Pub_Class;

namespace DORRENOR
{
    public partial class OA_ErrMsgBackBill : System.Windows.Forms.Form
    {
        // 名称：异常反馈单
        // 功能：
        //   1.新增、编辑、删除单据
        //   2.单据存盘、放弃、审核、反审、关闭、作废
        //   3.浏览其他单据
        //   4.单据打印、预览

        #region 变量定义
        public DAL.ClsOA_ErrMsgBackBill BillNew = new DAL.ClsOA_ErrMsgBackBill(); // 新单据对象
        /// <summary>
        /// Holds the notice currently shown. The delete, check, close and void calls all use its
        /// omodel.HInterID, and Sub_DeleteBill treats a key of 0 as "no notice found". Sub_First,
        /// Sub_Last and Sub_AddBill replace it with a fresh object, while Sub_Prev and Sub_Next
        /// reuse it.
        /// </summary>
        public DAL.ClsOA_ErrMsgBackBill BillOld = new DAL.ClsOA_ErrMsgBackBill(); // 在查询的单据对象

        // 以下四行为常用变量,通常不需改变
        public bool BillChange = false;   // 单据改变标识,如果增加、保存、审核、反审、删除等操作就改变其数值为true
        /// <summary>
        /// Drives both the button layout in Sub_OperStatus and the save path, where Add calls
        /// AddBill and any other status calls ModifyBill. timer1_Tick also reads it to decide
        /// between showing BillOld and starting a new notice.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;  // 单据状态:新增、修改、查询
        public long KeyID;  // 关键值(明细表中和报表中有用到,表示在主表中的内码)，注意报表中和明细表中要赋值
        /// <summary>
        /// True only in Add and Edit, as set by Sub_OperStatus. Sub_GridKey, grdMain_CellLeave and
        /// the AllowEdit test in grdMain_CellBeginEdit all consult it, so the grid reacts to keys
        /// and edits only while a notice is being entered.
        /// </summary>
        public bool grdStatus = false;// 网格状态:浏览、编辑

        // 以下为明细表列
        public const short HTagCol = 0; //(隐藏)标记
        public const short HSnoCol = 1; //序号
        public const short HEntryIDCol = 2; //(隐藏)源单ID
        public const short HRemarkCol = 3; //备注
        public const short HSourceInterIDCol = 4; //(隐藏)源单主内码
        public const short HSourceEntryIDCol = 5; //(隐藏)源单子内码
        public const short HSourceBillNoCol = 6; //源单单号
        public const short HSourceBillTypeCol = 7; //源单类型
        public const short HRelationQtyCol = 8; //关联数量
        public const short HRelationMoneyCol = 9; //关联金额
        public const short HCloseManCol = 10; //(隐藏)行关闭人
        public const short HEntryCloseDateCol = 11; //(隐藏)行关闭日期
        public const short HCloseTypeCol = 12; //(隐藏)手动关闭
        /// <summary>
        /// On save a grid row is written only when this column converts to a nonzero number, so
        /// this value is what marks a row as a real reply line.
        /// </summary>
        public const short HSendStatusCol = 13; //回复类型
        public const short HSendManCol = 14; //回复人
        public const short HDescriptionCol = 15; //回复内容
        /// <summary>
        /// Pressing F7 while editing this column opens the calendar picker in Sub_GridKey.
        /// </summary>
        public const short HDateCol = 16; //回复时间


        /// <summary>
        /// Links grdMain to the totals grid grdSum. OA_ErrMsgBackBill_Load fills its NoCol,
        /// ogrdMain and oGridsum. The add-row and delete-row buttons, initGridLast and the grid
        /// events all work through this object, so it must be wired before the grid is first built.
        /// </summary>
        Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum(); // 定义自动控制吕对象
        /// <summary>
        /// A single calendar dialog is reused for every F7 press, and its sDate is reseeded from
        /// the cell each time.
        /// </summary>
        BLL.FrmMonthCalendar oSelectDate = new BLL.FrmMonthCalendar();// 日历表对象
        #endregion
        /// <summary>
        /// The text box that DataGridView shows while a cell is edited. It is kept here so that the
        /// KeyDown handler added in grdMain_EditingControlShowing can be removed again in
        /// grdMain_CellEndEdit.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// The Grid++Report object used by preview and print. Both hand the chosen template to
        /// Sub_SetReport before calling into it.
        /// </summary>
        private GridppReport Report;
        #region 模块名称
        /// <summary>
        /// Passed as sBillName, with ModCaption as sBillModel, to the Gy_OpenTmp template picker by
        /// preview, print and template setup.
        /// </summary>
        public const string ModName = "4502";
        public const string ModCaption = "异常反馈单";
        /// <summary>
        /// The right names below are the keys given to ClsPub.Security_Log. Modify and delete
        /// use ModRightNameEdit, check and uncheck share ModRightNameCheck, close and reopen share
        /// ModRightNameClose, and void and unvoid share ModRightNameDelete.
        /// </summary>
        public const string ModRightName = "OA_ErrMsgBackBill";
        public const string ModRightNameEdit = "OA_ErrMsgBackBill_Edit";
        public const string ModRightNameCheck = "OA_ErrMsgBackBill_Check";
        public const string ModRightNameClose = "OA_ErrMsgBackBill_Close";//行关闭
        public const string ModRightNameDelete = "OA_ErrMsgBackBill_Delete";
        public const string ModRightNameMoney = "OA_ErrMsgBackBill_Money";
        public const string ModRightNameQty = "OA_ErrMsgBackBill_Qty";
        #endregion
        public OA_ErrMsgBackBill()
        {
            // Builds the controls and enables timer1; the timer's first tick does the start-up
            // display once the form is running.
            InitializeComponent();
        }
        // 清空控件,每次设置为最简单记录（一般为新单据模式）
        public void Sub_ClearBill()
        {
            // Clears the header controls inside gbUp. The audit labels live in panel2, outside
            // gbUp, so they are blanked one by one below.
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);  // 转入gbUp覆盖的所有文本框
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName; // 赋制单人
            txtHMakeDate.Text = "";                        // 赋制单日期
            txtHChecker.Text = "";                         // 赋审核人
            txtHCheckDate.Text = "";                       // 赋审核日期
            txtHCloseMan.Text = "";                        // 赋关闭人
            txtHCloseDate.Text = "";                       // 赋关闭时间
            txtHDeleteMan.Text = "";                       // 赋作废人
            txtHDeleteDate.Text = "";                      // 赋作废时间
            txtHUpDater.Text = "";                         // 修改人
            txtHUpDateDate.Text = "";                      // 修改时间
            // Rebuilds grdMain from scratch, so any reply lines on screen are dropped together
            // with the header values.
            initGrid();
        }
        // 修改一张单据
        private void Sub_EditBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string sReturnInfo = "";
            // Reloads the notice from the store by its key before any check, so the tests see the
            // saved state rather than what the form last displayed. A failed load stops the edit.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // Edit is refused in this order: the notice is already checked (HChecker not empty),
            // HBillStatus is above 1, or Fun_AllowEditBill fails, in which case its reason text is
            // put before the message.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许修改", "提示");
                return;
            }
            // Switching to Edit enables the header group and the grid through Sub_OperStatus. The
            // bill number box is locked only after that call, so the number of an existing notice
            // stays as saved.
            BillStatus = ClsPub.Enum_BillStatus.Edit;
            Sub_OperStatus();
            // The updater label takes the current user at the start of the edit.
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }
        // 删除当前单据
        private void Sub_DeleteBill()
        {
            // Gated by ModRightNameEdit. The same reload-then-check sequence as Sub_EditBill
            // follows, with Fun_AllowDeleteBill as the last test and a confirmation before
            // anything is deleted.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnInfo))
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
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    // A failed delete leaves the form on the same notice with the failure reason
                    // shown.
                    MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // After a delete the form looks for a neighbour using the deleted notice's
                    // number, which is still in txtHBillNo, trying next first and then previous.
                    // If neither is found the key stays 0 and the screen is cleared. For example,
                    // deleting the newest notice finds no next, so the previous one is shown.
                    BillOld = new DAL.ClsOA_ErrMsgBackBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                        Sub_Prev();
                    if (BillOld.omodel.HInterID == 0)
                        Sub_ClearBill();
                    // Every successful delete ends in Browser, so the buttons match either a
                    // viewed notice or an empty screen.
                    BillStatus = ClsPub.Enum_BillStatus.Browser;
                    Sub_OperStatus();
                }
            }
        }
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current grdMain column layout under this form's Name. mrlk_Click restores
            // the default layout under the same key, and closing the form saves it again.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row add and delete go through oSumGrid, which knows both grdMain and grdSum.
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }
        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }
        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        // 放弃编辑
        private void Sub_AbandonBill()
        {
            // Only Add and Edit can hold unsaved input. Confirming jumps to the first notice
            // through Sub_First rather than back to the notice being edited, and if no notices
            // exist Sub_First opens a new one.
            if (BillStatus == ClsPub.Enum_BillStatus.Add || BillStatus == ClsPub.Enum_BillStatus.Edit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    Sub_First();
            }
        }
        /// <summary>
        /// Draws a 1-pixel gray underline below each audit label in panel2. The labels are children
        /// of panel2, so their Left and Top are already in panel2 coordinates, and each line runs
        /// from (Left, Top+Height) to (Left+Width, Top+Height). For txtHMaker at (104,14) with size
        /// 98x15, that is (104,29) to (202,29).
        /// </summary>
        private void OA_ErrMsgBackBill_Paint(object sender, PaintEventArgs e)
        {
            // 主界面绘图线条
            System.Drawing.Graphics oG = panel2.CreateGraphics();
            System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Gray);
            p.Width = 1;
            oG.DrawLine(p, new System.Drawing.Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new System.Drawing.Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            oG.DrawLine(p, new System.Drawing.Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new System.Drawing.Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            oG.DrawLine(p, new System.Drawing.Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new System.Drawing.Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            oG.DrawLine(p, new System.Drawing.Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new System.Drawing.Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            oG.DrawLine(p, new System.Drawing.Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new System.Drawing.Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            oG.DrawLine(p, new System.Drawing.Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new System.Drawing.Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            oG.DrawLine(p, new System.Drawing.Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new System.Drawing.Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            oG.DrawLine(p, new System.Drawing.Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new System.Drawing.Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            oG.DrawLine(p, new System.Drawing.Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new System.Drawing.Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            oG.DrawLine(p, new System.Drawing.Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new System.Drawing.Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            p.Dispose();
            oG.Dispose();
        }
        // 控件自适应窗体大小位置变化
        private void Sub_ControlLocation()
        {
        }

        // 窗口载入
        private void OA_ErrMsgBackBill_Load(object sender, EventArgs e)
        {
            // Wires oSumGrid to both grids and uses HSnoCol as its row-number column. initGrid
            // later passes this object to initGridLast, so this wiring must be done before the
            // first notice is built or shown.
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            // The window title and the caption label both take ModCaption, replacing the
            // designer's placeholder texts.
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }
        // 移到首张记录
        private void Sub_First()
        {
            // Browser is set before loading. A fresh BillOld is fetched at the first notice, and
            // when none exist the form goes straight into Add mode through Sub_AddBill.
            BillStatus = ClsPub.Enum_BillStatus.Browser;
            BillOld = new DAL.ClsOA_ErrMsgBackBill();
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
                Sub_ShowBill();
            else  //无记录
                Sub_AddBill();
        }
        // 移到上张记录
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browser;
            // Navigation is relative to the number in txtHBillNo, not to BillOld's key. When there
            // is no earlier notice nothing is reloaded, but BillStatus has already been set to
            // Browser.
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
                Sub_ShowBill();
        }
        // 移到下张记录
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browser;
            // Works the same way as Sub_Prev but moves forward from the number in txtHBillNo.
            // Sub_DeleteBill relies on this to find a neighbour.
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
                Sub_ShowBill();
        }
        // 移到末张记录
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Browser;
            // Unlike Sub_First, finding no notice here leaves the screen as it was instead of
            // starting a new one.
            BillOld = new DAL.ClsOA_ErrMsgBackBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
                Sub_ShowBill();
        }
        // 单据审核
        private void Sub_CheckBill()
        {
            // Every audit action follows the same chain. Security_Log checks the action's right,
            // the matching Fun_Allow test runs on BillOld, and then the DAL call runs on BillOld's
            // key, with the shared ClsPub.sExeReturnInfo carrying any failure reason. On success
            // BillChange is set and Sub_ShowBill is called so the labels and buttons follow the
            // new state.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许审核", "提示");
                return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }

        }
        // 单据反审核
        private void Sub_AbandonCheck()
        {
            // Uncheck shares the ModRightNameCheck right with check, and its precondition is
            // Fun_AllowAbandonCheckBill.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }

        }
        // 单据关闭
        private void Sub_CloseBill()
        {
            // Closing is gated by the row-close right ModRightNameClose before Fun_AllowCloseBill
            // is asked.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }
        // 单据恢复关闭
        private void Sub_Cancel()
        {
            // Reopening a closed notice uses the same close right, then Fun_AllowCancelBill, then
            // CancelClose on BillOld's key.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }
        // 单据作废
        private void Sub_Cancelltion()
        {
            // Voiding is gated by ModRightNameDelete and Fun_AllowCancelltionBill. Once voided,
            // Sub_OperStatus shows the Deleted stamp and locks editing.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }
        // 单据作废恢复
        private void Sub_AbandonCancelltion()
        {
            // Unvoid uses the same ModRightNameDelete right, checks
            // Fun_AllowAbandonCancelltionBill, then calls AbandonCancelltion.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sReturnInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }
        /// <summary>
        /// Each toolbar handler below maps one button to its Sub_ routine. The drop-down menu items
        /// at the end call the same routines, so both entry points go through the same right and
        /// state checks.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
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

        private void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        private void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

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

        /// <summary>
        /// Closing runs OA_ErrMsgBackBill_FormClosing, which saves the grid layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        // 表头控件是否可编辑
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Locks or unlocks the whole gbUp header group at once. For the grid only the
            // background color changes here; whether its cells take input follows grdStatus.
            if (TextEnabled)
            {
                gbUp.Enabled = true;
                grdMain.BackColor = Pub_Class.ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor = Pub_Class.ClsPub.ViewColor;
            }
        }

        // 复制一张单据
        private void Sub_CopyBill()
        {
            // Keeps the header values and grid rows now on screen and only gives them a new bill
            // number and blank audit labels. Because the status is Add, the next save goes through
            // AddBill as a separate notice.
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            // The new number comes from ClsPub.CreateBillCode for BillNew's BillType. The box is
            // left editable and focused so the user can overwrite it, and Sub_AllowSave rejects a
            // number that is already in use.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;// 赋制单人
            txtHMakeDate.Text = "";                        // 赋制单日期
            txtHChecker.Text = "";                         // 赋审核人
            txtHCheckDate.Text = "";                       // 赋审核日期
            txtHCloseMan.Text = "";                        // 赋关闭人
            txtHCloseDate.Text = "";                       // 赋关闭时间
            txtHDeleteMan.Text = "";                       // 赋作废人
            txtHDeleteDate.Text = "";                      // 赋作废时间
            txtHUpDater.Text = "";                         // 修改人
            txtHUpDateDate.Text = "";                      // 修改时间
        }
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 is enabled in InitializeComponent and is switched off first here, so this
            // start-up work runs only once. If BillStatus is Browser at that point, the form shows
            // BillOld through Sub_ShowBill; any other status starts a blank notice.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.Browser)
                Sub_ShowBill();
            else  //导入的情况
                Sub_AddBill();
        }
        private void OA_ErrMsgBackBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.Add; //避免保存时重复询问
            // The grid column layout is saved under this form's Name on every close, whatever the
            // notice's state.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so no key from a previously viewed notice reaches
            // the save. Sub_OperStatus runs before Sub_ClearBill, so the header is already
            // unlocked when it is cleared and the grid rebuilt.
            BillNew = new DAL.ClsOA_ErrMsgBackBill();
            BillOld = new DAL.ClsOA_ErrMsgBackBill();
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            Sub_ClearBill();
            // The number is generated after Sub_ClearBill has blanked the header, so the clear
            // cannot wipe it. The box stays editable and gets focus.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        public void Sub_OperStatus()
        {
            // Maps BillStatus to the enabled state of every toolbar button, the header lock,
            // grdStatus and the stamp image in pic1. FromRelation has no case, so in that status
            // the controls keep whatever state they had.
            switch (BillStatus)
            {
                #region 浏览状态
                case ClsPub.Enum_BillStatus.Browser:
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
                    redblue.Enabled = false;
                    // In Browser the audit labels choose the variant. With no checker, the notice
                    // can be checked, edited and deleted. With a checker but no close man, only
                    // uncheck is allowed and the Checked stamp shows. With both set, check and
                    // uncheck are off and the Closed stamp shows. For example, checker filled and
                    // close man empty gives sh off, qsh on and Checked.jpg.
                    if (txtHChecker.Text.Trim() == "")//未审核
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")   //已审核未关闭
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // Image.FromFile reads the stamp from the Pic folder under ClsPub.AppPath,
                        // and it throws if the file is missing.
                        DBUtility.Xt_BaseBillFun.Sub_SetStamp(pic1, System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        DBUtility.Xt_BaseBillFun.Sub_SetStamp(pic1, System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }

                    // A void overrides the check state. Any deleter name turns off edit, delete,
                    // row add and delete, save, abandon, check and uncheck, and replaces the stamp
                    // with Deleted.jpg.
                    if (txtHDeleteMan.Text.Trim() == "")  //未作废
                    {
                    }
                    else
                    {
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false; DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        pic1.Visible = true;
                        DBUtility.Xt_BaseBillFun.Sub_SetStamp(pic1, System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                    // Browser always locks the header and sets grdStatus false, so grid keys and
                    // edits are ignored until Add or Edit.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                #endregion
                #region 新增状态
                // Add and Edit set identical states. Navigation, new, edit, delete, check and
                // preview are off; row add and delete, save, abandon and the red/blue toggle are
                // on; and the stamp is hidden.
                case ClsPub.Enum_BillStatus.Add:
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
                    redblue.Enabled = true;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                #endregion
                #region 修改状态
                case ClsPub.Enum_BillStatus.Edit:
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
                    redblue.Enabled = true;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                    #endregion
            }
        }

        // 显示单据：Sub_SaveBill 的反向，表头、表体，然后是按钮状态
        public void Sub_ShowBill()
        {
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHSendMan.Text = oEmp.GetInfoByID(Pub_Class.ClsPub.isLong(BillOld.omodel.HSendMan)) ? oEmp.omodel.HName : "";
            txtHSendMan.Tag = BillOld.omodel.HSendMan;
            txtHDeptID.Text = oDept.GetInfoByID(BillOld.omodel.HDeptID) ? oDept.omodel.HName : "";
            txtHDeptID.Tag = BillOld.omodel.HDeptID.ToString();
            txtHReceiveMan.Text = BillOld.omodel.HReceiveMan;
            txtHCopyMan.Text = BillOld.omodel.HCopyMan;
            txtHReTransmitMan.Text = BillOld.omodel.HReTransmitMan;
            txtHHasten.Text = BillOld.omodel.HHasten.ToString();
            cmbHLevel.Text = BillOld.omodel.HLevel;
            txtHContext.Text = BillOld.omodel.HContext;
            txtHDescription.Text = BillOld.omodel.HDescription;
            txtHBillTypeName.Text = BillOld.omodel.HBillTypeName;
            txtHPlanBillNo.Text = BillOld.omodel.HPlanBillNo;
            txtHMaterName.Text = BillOld.omodel.HMaterName;
            txtHMaterModel.Text = BillOld.omodel.HMaterModel;
            txtHQty.Text = BillOld.omodel.HQty.ToString();
            cmbHSendType.Text = BillOld.omodel.HSendType;
            txtHRemark.Text = BillOld.omodel.HRemark;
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
            if (grdMain.RowCount < BillOld.DetailColl.Count)
            {
                grdMain.RowCount = BillOld.DetailColl.Count;
            }
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                Model.ClsOA_ErrMsgBackBillSub oModel = BillOld.DetailColl[i];
                grdMain.Rows[i].Cells[HEntryIDCol].Value = oModel.HEntryID;
                grdMain.Rows[i].Cells[HRemarkCol].Value = oModel.HRemark;
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oModel.HSourceInterID;
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oModel.HSourceEntryID;
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oModel.HSourceBillType;
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oModel.HSourceBillNo;
                grdMain.Rows[i].Cells[HRelationQtyCol].Value = oModel.HRelationQty;
                grdMain.Rows[i].Cells[HRelationMoneyCol].Value = oModel.HRelationMoney;
                grdMain.Rows[i].Cells[HCloseManCol].Value = oModel.HCloseMan;
                grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = oModel.HEntryCloseDate;
                grdMain.Rows[i].Cells[HCloseTypeCol].Value = oModel.HCloseType;
                grdMain.Rows[i].Cells[HSendStatusCol].Value = oModel.HSendStatus;
                grdMain.Rows[i].Cells[HSendManCol].Value = oModel.HSendMan;
                grdMain.Rows[i].Cells[HDescriptionCol].Value = oModel.HDescription;
                grdMain.Rows[i].Cells[HDateCol].Value = oModel.HDate;
            }
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }
        // 检查保存条件是否具备
        private bool Sub_AllowSave()
        {
            // The sender is validated through Tag, which cmdHSendMan_Click fills with the employee
            // ID. A name typed into the box alone does not satisfy this test.
            if (Pub_Class.ClsPub.isStrNull(txtHSendMan.Tag) == "")
            {
                MessageBox.Show("发送人没有选择！", "提示");
                return false;
            }
            // IsExistBillNo receives the current status and BillOld's key along with the trimmed
            // number, and a true result blocks the save.
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            bool blIsNull = true;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (IsNullRow(i) == false)
                { blIsNull = false; break; }
            }
            return true;
        }
        // 单据存盘
        private bool Sub_SaveBill()
        {
            Model.ClsOA_ErrMsgBackBillSub oModelSub = new Model.ClsOA_ErrMsgBackBillSub();// 用于临时存表体数据
            // BillNew is rebuilt on every save, so values from an earlier failed attempt are not
            // carried over.
            BillNew = new DAL.ClsOA_ErrMsgBackBill();// 用于存表头数据
            // Moving focus away ends any open cell edit in grdMain, so the value being typed is
            // committed before the rows are read.
            lblCaption.Focus(); // 将焦点定位到名称控件上面,
            if (Sub_AllowSave() == false) //单据有错误
            {
                return false;
            }

            #region 公共部分
            // 利于单据保存和修改赋主内码
            if (BillStatus == ClsPub.Enum_BillStatus.Edit)       // 当进入修改时
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == ClsPub.Enum_BillStatus.FromRelation) // 当从其他单据转入时
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;   // 当导入时
            int i; bool blTag;
            string sReturnInfo = "";
            int iOutYear = 0, iOutPeriod = 0;
            // The notice date must pass Fun_AllowYearPeriod, which also returns the year and
            // period stored with the header. If it fails, its reason is shown and nothing is
            // written.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value,
                        ref iOutYear, ref iOutPeriod, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                return false;
            }
            #endregion
            #region 单据表头赋值
            BillNew.omodel.HYear = iOutYear;
            BillNew.omodel.HPeriod = iOutPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            // The sender and department are read from each box's Tag, the users chosen for
            // receiver, copy and forward from its Text. The department Tag is reset to "0"
            // whenever its text is cleared (see txtHDeptID_TextChanged).
            BillNew.omodel.HSendMan = Pub_Class.ClsPub.isStrNull(txtHSendMan.Tag);
            BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HReceiveMan = Pub_Class.ClsPub.isStrNull(txtHReceiveMan.Text);
            BillNew.omodel.HCopyMan = Pub_Class.ClsPub.isStrNull(txtHCopyMan.Text);
            BillNew.omodel.HReTransmitMan = Pub_Class.ClsPub.isStrNull(txtHReTransmitMan.Text);
            // The hasten count and the quantity both go through ClsPub.isLong, so they are stored
            // as whole numbers.
            BillNew.omodel.HHasten = Pub_Class.ClsPub.isLong(txtHHasten.Text);
            BillNew.omodel.HLevel = Pub_Class.ClsPub.isStrNull(cmbHLevel.Text);
            BillNew.omodel.HContext = Pub_Class.ClsPub.isStrNull(txtHContext.Text);
            BillNew.omodel.HDescription = Pub_Class.ClsPub.isStrNull(txtHDescription.Text);
            BillNew.omodel.HBillTypeName = Pub_Class.ClsPub.isStrNull(txtHBillTypeName.Text);
            BillNew.omodel.HPlanBillNo = Pub_Class.ClsPub.isStrNull(txtHPlanBillNo.Text);
            BillNew.omodel.HMaterName = Pub_Class.ClsPub.isStrNull(txtHMaterName.Text);
            BillNew.omodel.HMaterModel = Pub_Class.ClsPub.isStrNull(txtHMaterModel.Text);
            BillNew.omodel.HQty = Pub_Class.ClsPub.isLong(txtHQty.Text);
            BillNew.omodel.HSendType = Pub_Class.ClsPub.isStrNull(cmbHSendType.Text);
            BillNew.omodel.HRemark = Pub_Class.ClsPub.isStrNull(txtHRemark.Text);
            #endregion
            #region 单据表体赋值
            // DetailColl is rebuilt from the grid on every save, so the saved lines mirror what is
            // on screen at that moment.
            BillNew.DetailColl = new List<Model.ClsOA_ErrMsgBackBillSub>();
            for (i = 0; i <= grdMain.RowCount - 1; i++)
            {
                {
                    // Rows whose reply type converts to 0 are skipped, and HEntryID is the grid
                    // position plus one, so kept rows keep their on-screen numbering. With replies
                    // on rows 0 and 2 only, the saved entries get HEntryID 1 and 3.
                    if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSendStatusCol].Value) != 0)
                    {
                        Model.ClsOA_ErrMsgBackBillSub oModel = new Model.ClsOA_ErrMsgBackBillSub();
                        oModel.HEntryID = i + 1;
                        oModel.HRemark = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                        oModel.HSourceInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                        oModel.HSourceEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                        oModel.HSourceBillType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                        oModel.HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                        // Relation quantity and money are read as doubles, unlike the header
                        // quantity, which is read as a whole number.
                        oModel.HRelationQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                        oModel.HRelationMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                        oModel.HCloseMan = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                        // The row-close date and reply date go through isDate, and the
                        // manual-close flag goes through isBool, so hidden cells that were never
                        // filled still give typed values.
                        oModel.HEntryCloseDate = Pub_Class.ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                        oModel.HCloseType = Pub_Class.ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                        oModel.HSendStatus = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSendStatusCol].Value);
                        oModel.HSendMan = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSendManCol].Value);
                        oModel.HDescription = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HDescriptionCol].Value);
                        oModel.HDate = Pub_Class.ClsPub.isDate(grdMain.Rows[i].Cells[HDateCol].Value);
                        BillNew.DetailColl.Add(oModel);
                    }
                }
            }
            #endregion

            // 新增单据
            if (BillStatus == ClsPub.Enum_BillStatus.Add)
                blTag = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            else // 修改单据
                blTag = BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            // Add went to AddBill, and every other status, FromRelation included, went to
            // ModifyBill with BillNew's key. After a successful FromRelation save the status stays
            // unchanged, because only Add and Edit are moved to Browser below.
            if (blTag)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                if (BillStatus == ClsPub.Enum_BillStatus.Add) // 单据存盘后再浏览界面显示
                {
                    BillStatus = ClsPub.Enum_BillStatus.Browser;
                    // BillOld takes whatever key BillNew holds after AddBill, so Sub_ShowBill
                    // works on the notice just saved. Edit skips this step because BillOld already
                    // carries the same key.
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Edit)// 修改后或转入后状态
                    BillStatus = ClsPub.Enum_BillStatus.Browser;
                Sub_OperStatus();
                return true;
            }
            else
            {
                // The reason comes from the shared ClsPub.sExeReturnInfo set by AddBill or
                // ModifyBill, and the form stays in Add or Edit so the input is not lost.
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }


        #region 表格处理
        private void initGrid()
        {
            // 17 matches the column constants 0 to 16. initGridFst prepares the grid under this
            // form's Name before the headers are named and the hidden columns set.
            grdMain.ColumnCount = 17;//列总数变化时这里要变化
            DBUtility.Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);
            //表头
            grdMain.Columns[HSendStatusCol].HeaderText = "回复类型";
            grdMain.Columns[HSendManCol].HeaderText = "回复人";
            grdMain.Columns[HDescriptionCol].HeaderText = "回复内容";
            grdMain.Columns[HDateCol].HeaderText = "回复时间";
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

            //分列不可见
            grdMain.Columns[HTagCol].Visible = false;
            // Only the sequence number and the four reply columns stay visible. The hidden columns
            // carry source and row-close values that the save still copies into each detail line.
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HRemarkCol].Visible = false;
            grdMain.Columns[HSourceInterIDCol].Visible = false;
            grdMain.Columns[HSourceEntryIDCol].Visible = false;
            grdMain.Columns[HSourceBillNoCol].Visible = false;
            grdMain.Columns[HSourceBillTypeCol].Visible = false;
            grdMain.Columns[HRelationQtyCol].Visible = false;
            grdMain.Columns[HRelationMoneyCol].Visible = false;
            grdMain.Columns[HCloseManCol].Visible = false;
            grdMain.Columns[HEntryCloseDateCol].Visible = false;
            grdMain.Columns[HCloseTypeCol].Visible = false;

            // Builds the list of editable columns as a comma string. HSendStatusCol 13,
            // HSendManCol 14, HDescriptionCol 15 and HDateCol 16 give "13,14,15,16", and the tag
            // column gives "0"; initGridLast receives both together with oSumGrid.
            string[] aHChangeCol = new string[] { HSendStatusCol+"", ",", HSendManCol+"", ",", HDescriptionCol+"", ",", HDateCol+""};
            string sItemChangeCol = string.Concat(aHChangeCol);
            string sTagCol = HTagCol+"";
            DBUtility.Xt_BaseBillFun.initGridLast(sItemChangeCol, sTagCol, oSumGrid);
        }
        private void RowCount(int sRow, int sTag)
        {
        }
        #region CheckGridCell(处理在明细表更改时联动更改标记)
        // 公共处理在网格中编辑时是否控制
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int iCurRow = oCell.Row;
            int iCurCol = oCell.Col;
            // Always returns true, so no cell change is rejected here.
            oSumGrid.EditStatus = false; // 指示网格里ColChange被执行
            return true; //不控制单元格
        }
        #endregion
        // 处理在离开EditRow时行判读
        private bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Pub_Class.Cell();
            return true;
        }
        #region Sub_GridKey(处理键盘)
        //封装按键事件.(7种明细表)
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Employee_View oEmployee = new DAL.ClsGy_Employee_View();
            // Keys are ignored outside Add and Edit, so F7 does nothing while browsing.
            if (grdStatus == false)
                return;
            oSumGrid.EditStatus = true;// ColChange不被执行(在grdMain_EditingControlShowing中也做了相同设定)
            switch (sKeyCode)
            {
                //详细的按键设置
                case (int)Keys.F7:
                    switch (sCol)
                    {
                        case HDateCol:
                            //用 Keys.F7 实现 ,当网格可编辑且为回复时间列时,选择日期
                            oSelectDate.sDate = Pub_Class.ClsPub.isDate(grdMain.Rows[sRow].Cells[HDateCol].Value);
                            // ShowDialog blocks until the calendar closes, and the date is written
                            // only when isSelected is set.
                            oSelectDate.ShowDialog();  //模态窗口创建
                            if (oSelectDate.isSelected)
                            {
                                // The date goes into both the cell and the live editing box. When
                                // the edit ends, the box text is committed into the cell, and it
                                // would otherwise overwrite the picked value. ToShortDateString
                                // uses the machine's culture format.
                                grdMain.Rows[sRow].Cells[HDateCol].Value = oSelectDate.MC1.SelectionStart.ToShortDateString();
                                oEdit.Text = oSelectDate.MC1.SelectionStart.ToShortDateString();
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case (int)Keys.F6:
                    break;
            }
        }
        #endregion
        #region IsNullRow(判读是否为空行)
        // 判读是否为空行
        private bool IsNullRow(int Row)
        {
            return true;
        }
        #endregion
        #region grdMain事件
        // 当开始编辑时
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The edit is cancelled whenever Xt_BaseBillFun.AllowEdit returns true for the grid
            // state, oSumGrid and the current column, so a true result here means the cell is
            // locked.
            int iCurCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCurCol))
                e.Cancel = true;
        }
        // 滚动滚动条时产生的事件
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // SetSumGrid is called after each layout change of grdMain (scroll, column width, row
            // header width) so the linked grdSum is updated with it. Scrolling also redisplays the
            // current row.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        // 当编辑结束后产生的事件
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Detaches the KeyDown handler and drops the editing box. DataGridView reuses one
            // editing control for later cells, so without this each edit would add another handler
            // and Sub_GridKey would run several times per key.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }
        // 离开单元格时处理行判读
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Row checks on leaving a cell run only while editing, and they use
            // oSumGrid.OldCell.Row, the row being left.
            if (grdStatus == false)
                return;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
                return; //处理在离开EditRow时行判读 
            }
        }
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text cells get the key hook, and grdMain_CellEndEdit removes it again.
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the current row and column to Sub_GridKey. e.KeyValue is the key code
            // compared there against Keys.F7 and Keys.F6.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);//调用封装按键事件.(7种明细表)
        }
        #endregion

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion
        #region "报表打印"
        private void yl_Click(object sender, EventArgs e)
        {
            // The user picks a template in Gy_OpenTmp. Only an OK result hands sOpenTmp to
            // Sub_SetReport and opens the preview.
            Gy_OpenTmp oFrmOpenTmp = new Gy_OpenTmp();
            oFrmOpenTmp.sBillName = ModName;
            oFrmOpenTmp.sBillModel = ModCaption;
            oFrmOpenTmp.ShowDialog();
            if (oFrmOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrmOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
            oFrmOpenTmp.Dispose();
        }
        // 数据库打印准备,主要设置与表头主内码相关的打印
        private void ReportBeforePostRecord()
        {
            try
            {
                // Header fields are filled by their report field names. Any exception, such as a
                // field name the template lacks, is shown as a message instead of being thrown.
                Report.FieldByName("单据号").AsString = txtHBillNo.Text;
                Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败!表头：" + ex.Message);
            }
        }
        private void ReportFetchRecordByDataTable()
        {
            try
            {
                BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HSendStatusCol);
            }
            catch (Exception e)
            {
                MessageBox.Show("打印失败!表体：" + e.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Opens the template picker for this notice type without printing, and its result is
            // not used.
            Gy_OpenTmp oFrmOpenTmp = new Gy_OpenTmp();
            oFrmOpenTmp.sBillName = ModName;
            oFrmOpenTmp.sBillModel = ModCaption;
            oFrmOpenTmp.ShowDialog();
            oFrmOpenTmp.Dispose();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            // Follows the same template flow as preview, but ends in Report.Print(true).
            Gy_OpenTmp oFrmOpenTmp = new Gy_OpenTmp();
            oFrmOpenTmp.sBillName = ModName;
            oFrmOpenTmp.sBillModel = ModCaption;
            oFrmOpenTmp.ShowDialog();
            if (oFrmOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrmOpenTmp.sOpenTmp);
                Report.Print(true);
            }
            oFrmOpenTmp.Dispose();
        }
        #endregion
        #region 报表导入
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
        }
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
        }
        #endregion
        private void cmdHSendMan_Click(object sender, EventArgs e)
        {
            // Text gets the chosen employee's name and Tag gets the ID as a string. If the view is
            // closed without a choice, only the Text is cleared.
            DAL.ClsGy_Employee_View oFrmView = new DAL.ClsGy_Employee_View();
            if (oFrmView.RefreshView())
            {
                txtHSendMan.Text = oFrmView.omodel.HName;
                txtHSendMan.Tag = oFrmView.omodel.HItemID.ToString();
            }
            else
                txtHSendMan.Text = "";
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // Department choice follows the same pattern. When the view returns nothing, clearing
            // the Text also resets Tag to "0" through txtHDeptID_TextChanged.
            DAL.ClsGy_Department_View oFrmView = new DAL.ClsGy_Department_View();
            if (oFrmView.RefreshView())
            {
                txtHDeptID.Text = oFrmView.omodel.HName;
                txtHDeptID.Tag = oFrmView.omodel.HItemID.ToString();
            }
            else
                txtHDeptID.Text = "";
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            // Keeps the department key in step with the box: an empty text resets Tag to "0",
            // which the save reads as the department ID.
            if (txtHDeptID.Text.Trim() == "")
                txtHDeptID.Tag = "0";
        }

        private void cmdHReceiveMan_Click(object sender, EventArgs e)
        {
            // Single-select user picker. IsOk 1 means a choice was made and sReturn goes into the
            // box's Text; any other result clears the Text.
            DBUtility.Gy_UserSelect oSelect = new DBUtility.Gy_UserSelect();
            oSelect.bSingle = true;
            oSelect.ShowDialog();
            if (oSelect.IsOk == 1)
                txtHReceiveMan.Text = oSelect.sReturn;
            else
                txtHReceiveMan.Text = "";
            oSelect.Dispose();
        }

        private void cmdHCopyMan_Click(object sender, EventArgs e)
        {
            // The copy-to field uses the same single-select user picker flow as the receiver
            // field.
            DBUtility.Gy_UserSelect oSelect = new DBUtility.Gy_UserSelect();
            oSelect.bSingle = true;
            oSelect.ShowDialog();
            if (oSelect.IsOk == 1)
                txtHCopyMan.Text = oSelect.sReturn;
            else
                txtHCopyMan.Text = "";
            oSelect.Dispose();
        }

        private void cmdHReTransmitMan_Click(object sender, EventArgs e)
        {
            // The forward-to field uses the same single-select user picker flow as the receiver
            // field.
            DBUtility.Gy_UserSelect oSelect = new DBUtility.Gy_UserSelect();
            oSelect.bSingle = true;
            oSelect.ShowDialog();
            if (oSelect.IsOk == 1)
                txtHReTransmitMan.Text = oSelect.sReturn;
            else
                txtHReTransmitMan.Text = "";
            oSelect.Dispose();
        }

        private void Sub_ChangeSourceBill()
        {
            // Changing red/blue discards unsaved input. Cancel flips the toggle back to where it
            // was, and OK starts a blank notice through Sub_AddBill.
            if (BillStatus == ClsPub.Enum_BillStatus.Add || BillStatus == ClsPub.Enum_BillStatus.Edit)
            {
                {
                    if (MessageBox.Show("单据尚未保存,确定要更换红蓝字?", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        if (redblue.Checked)
                            redblue.Checked = false;
                        else
                            redblue.Checked = true;
                        return;
                    }
                    else
                        Sub_AddBill();
                }
            }
        }

        private void redblue_Click(object sender, EventArgs e)
        {
            // The click flips Checked by hand before asking. Since redblue is enabled only in Add
            // and Edit (see Sub_OperStatus), the question in Sub_ChangeSourceBill is always asked,
            // and a cancel undoes the flip.
            if (redblue.Checked)
                redblue.Checked = false;
            else
                redblue.Checked = true;
            Sub_ChangeSourceBill();
        }

        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog edits the hidden-column setting for this form's Name. HideGridView then
            // applies that setting to grdMain, using ClsPub.AppPath.
            BLL.Gy_GridView_Hide oFrmGridhide = new BLL.Gy_GridView_Hide();
            oFrmGridhide.KeyItem = this.Name;
            oFrmGridhide.oGrd = grdMain;
            oFrmGridhide.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
            oFrmGridhide.Dispose();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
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

    }
}
