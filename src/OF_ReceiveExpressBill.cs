/*
 * Runs one editing window for a parcel-receipt bill: header fields for courier company,
 * department, recipient, sender details and package data, plus a grid of item rows with quantity,
 * price and amount. BillOld holds the bill on screen, and its omodel.HInterID keys every reload,
 * check, close, cancellation and delete; BillNew is rebuilt from the controls on each save and
 * sent to AddBill or ModifyBill. BillStatus (Query, Add or Change) drives Sub_OperStatus, which
 * enables buttons, locks or unlocks the inputs and stamps the bill image. Load wires oSumGrid to
 * the two grids, and the first timer1 tick then shows a bill or starts a new one. Printing picks a
 * template and hooks the report callbacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Model;
using BLL;
using DAL;
using SQLHelper;
using Pub_Class;
using DBUtility;

namespace DORRENOR
{
    public partial class OF_ReceiveExpressBill : Form
    {

        //收件单
        public ClsOF_ReceiveExpressBill BillNew = new ClsOF_ReceiveExpressBill();
        /// <summary>
        /// BillOld is the bill currently displayed; navigation, check, close and delete all act on
        /// BillOld.omodel.HInterID, and Sub_ShowBill reloads it by that id. BillNew is only the
        /// scratch object that Sub_SaveBill fills from the controls before writing.
        /// </summary>
        public ClsOF_ReceiveExpressBill BillOld = new ClsOF_ReceiveExpressBill();
        /// <summary>
        /// Grid helper shared by row add/delete, totals refresh and grid styling; it only works
        /// after OF_ReceiveExpressBill_Load has pointed it at grdMain and grdSum.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();
        //表格常量
        //表体列定义
        public const short HTagCol = 0;                 //标记列
        /// <summary>
        /// These indices address cells in grdMain for initGrid, Sub_ShowBill, Sub_SaveBill and the
        /// report fill, so all four must agree; renumbering one column without the others writes
        /// values into the wrong cells.
        /// </summary>
        public const short HSnoCol = 1;                 //行号
        public const short HItemNameCol = 2;            //物料名称
        public const short HItemDescCol = 3;            //物料描述
        public const short HQtyCol = 4;                 //数量
        public const short HPriceCol = 5;               //单价
        public const short HMoneyCol = 6;               //金额
        public const short HRemarkCol = 7;              //备注
        public const short HSourceInterIDCol = 8;       //源单主内码
        public const short HSourceEntryIDCol = 9;       //源单子内码 、订单子项内码
        public const short HSourceBillNoCol = 10;        //源单单号、订单号
        public const short HSourceBillTypeCol = 11;     //源单类型、订单号
        public const short HRelationQtyCol = 12;        //关联数量
        public const short HRelationMoneyCol = 13;      //关联金额
        public const short HCloseManCol = 14;           //行关闭人
        public const short HEntryCloseDateCol = 15;     //关闭时间
        public const short HCloseTypeCol = 16;          //手工关闭
        public const short HEntryIDCol = 17;                 //子内码

        /// <summary>
        /// ModName is passed to the template picker as sBillName, and ModCaption both as sBillModel
        /// and as the window and label caption.
        /// </summary>
        public const string ModName = "7810";
        public const string ModCaption = "收件单";
        /// <summary>
        /// The right names go to ClsPub.Security_Log: the Edit right guards both editing and
        /// deleting, Check guards check and abandon check, Close guards close and cancel-close, and
        /// Delete guards cancellation and its undo.
        /// </summary>
        public const string ModRightName = "OF_ReceiveExpressBill";
        public const string ModRightNameEdit = "OF_ReceiveExpressBill_Edit";
        public const string ModRightNameCheck = "OF_ReceiveExpressBill_Check";
        public const string ModRightNameClose = "OF_ReceiveExpressBill_Close";
        public const string ModRightNameDelete = "OF_ReceiveExpressBill_Delete";
        public const string ModRightNameMoney = "OF_ReceiveExpressBill_Money";
        public const string ModRightNameQty = "OF_ReceiveExpressBill_Qty";
        /// <summary>
        /// BillChange is set true after each successful save, delete, check, abandon check, close,
        /// cancel-close, cancellation and its undo.
        /// </summary>
        public bool BillChange;           //单据是否刚刚保存或更改过
        /// <summary>
        /// Query, Add and Change are the states this form sets; Sub_OperStatus switches on it,
        /// Sub_SaveBill uses it to choose AddBill or ModifyBill, and timer1_Tick uses it to decide
        /// between showing a bill and starting a new one.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus; //单据状态 
        public long KeyID;                    //用于其它类调用

        #region 界面初始化
        public OF_ReceiveExpressBill()
        {
            // Builds the controls and enables timer1; the bill itself is not loaded until that
            // timer first ticks.
            InitializeComponent();
        }
        /// <summary>
        /// 单据数据清空
        /// </summary>
        public void Sub_ClearBill()
        {
            //清空录入框
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
            //不同之处
            //审核信息
            txtHMaker.Text = ClsPub.CurUserName;
            // The audit labels are blanked because Sub_OperStatus reads them to choose button
            // states and stamps; left filled, a cleared form would still look checked or closed.
            // The maker label is preset to the current user for a new bill, and initGrid then
            // rebuilds the grid columns and empties its rows.
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";

            //刷新表格
            initGrid();

        }
        /// <summary>
        /// 单据编辑
        /// </summary>
        private void Sub_EditBill()
        {
            // Editing passes four gates in order: the Edit right, a fresh reload of the bill, no
            // checker, HBillStatus not above 1, and Fun_AllowEditBill, whose reason text comes
            // back in ssql and is shown in the message. Any failure leaves the form in Query
            // state.
            if (!ClsPub.Security_Log(ModRightNameEdit, (int)ClsPub.Enum_Security_Log.Security_Log_Modify, true, ClsPub.CurUserName))
            {
                return;
            }
            string ssql = "";
            // The bill is reloaded from storage rather than trusted from the screen, so a check or
            // status change made elsewhere since it was displayed still blocks the edit.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref ssql) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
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
            if (Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref ssql) == false)
            {

                MessageBox.Show(ssql + "，不允许修改", "提示");
                return;
            }
            // Switching to Change unlocks the header and grid through Sub_OperStatus; the bill
            // number box is then disabled so the number that identifies the stored bill cannot be
            // edited, and the updater label shows the current user.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_Change;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            //审核状态决定读写性
            txtHBillNo.Enabled = false;


        }
        /// <summary>
        /// 单据删除
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Deletion uses the same gates as editing: right, fresh reload, no checker,
            // HBillStatus not above 1, then Fun_AllowDeleteBill, and finally a user confirmation.
            if (!ClsPub.Security_Log(ModRightNameEdit, (int)ClsPub.Enum_Security_Log.Security_Log_Modify, true, ClsPub.CurUserName))
            {
                return;
            }
            string ssql = "";
            //判断当前单据状态
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref ssql) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            //判断单据是否可删除
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }
            if (Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref ssql) == false)
            {

                MessageBox.Show(ssql + "，不允许删除", "提示");
                return;
            }
            //删除单据
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The failure reason comes back through the shared ClsPub.sExeReturnInfo string,
                // which every action in this form also uses.
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");


                }
                else
                {

                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // After deleting, BillOld is replaced by an empty object and the next bill is
                    // looked up using the deleted bill's number still shown in txtHBillNo; if
                    // HInterID is still 0 afterwards the previous bill is tried, and if that also
                    // leaves 0 the form is cleared. For example, deleting the last bill falls
                    // through Next to Prev and shows the one before it.
                    BillOld = new ClsOF_ReceiveExpressBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }

                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    BillStatus = ClsPub.Enum_BillStatus.BillStatus_Query;
                    Sub_OperStatus();
                }

            }

        }
        /// <summary>
        /// 保存列宽
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            // Column widths are stored under the form's Name, the same key DefaultGridView and
            // initGridFst use.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        /// <summary>
        /// 增行
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row insertion and removal go through oSumGrid so the totals grid stays in step with
            // grdMain.
            Xt_BaseBillFun.AddRow(oSumGrid);

        }
        /// <summary>
        /// 删行
        /// </summary>
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        /// <summary>
        /// 默认列宽
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);

        }
        /// <summary>
        /// 放弃
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Only acts while a bill is being added or changed; on confirmation it reloads the
            // first bill, which discards the unsaved inputs, and Sub_First itself opens a new bill
            // when none exists. In Query state the call does nothing.
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_Add || BillStatus == ClsPub.Enum_BillStatus.BillStatus_Change)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        /// <summary>
        /// 绘制基准线
        /// </summary>
        private void OF_ReceiveExpressBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel gray underline beneath each audit label in panel2; coordinates
            // come from the labels' own bounds, which are relative to panel2 because they are its
            // children. For txtHMaker at (71,13) with size 98x15 the line runs from (71,28) to
            // (169,28).
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;	//DrawLine兼容性的问题

            #region DrawLine
            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            #endregion
            // Both the pen and the Graphics from CreateGraphics are created here, so they are
            // released here before the handler ends.
            p.Dispose();
            g.Dispose();
        }
        /// <summary>
        /// 自定义控件位置
        /// </summary>
        private void Sub_ControlLocation()
        {

        }

        private void OF_ReceiveExpressBill_Load(object sender, EventArgs e)
        {
        
            // These links must be set before any Xt_BaseBillFun grid call that takes oSumGrid;
            // Load runs before timer1's first tick, which is where the grid is first built and
            // filled. NoCol 1 matches HSnoCol.
            oSumGrid.NoCol = 1;                       //type必须依次从小到大排列！序号由显示控件增行时自动生成
            oSumGrid.ogrdMain = grdMain;              //单据表格                   
            oSumGrid.oGridsum = grdSum;

            //单据名称及快捷方式定义=====
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
          
        }
        #endregion

        #region 工具按钮
        #region 退出*
        #endregion

        #region 首张*
        private void Sub_First()
        {
            // A fresh BillOld is used so the lookup starts from an empty object; if no bill exists
            // at all the form falls back to a new bill, so an empty table opens in Add state.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_Query;
            BillOld = new ClsOF_ReceiveExpressBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo) == true)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        #endregion 首张

        #region 上张*
        private void Sub_Prev()
        {
            // The current bill number text is the anchor for the lookup, and the same BillOld
            // object is reused; when there is no previous bill nothing is reloaded and the screen
            // keeps the current bill.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_Query;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text) == true)
            {
                Sub_ShowBill();
            }
        }
        #endregion 上张

        #region 下张*
        private void Sub_Next()
        {
            // Same as Sub_Prev in the other direction; Sub_DeleteBill relies on it to move off a
            // deleted bill.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_Query;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text) == true)
            {
                Sub_ShowBill();
            }
        }
        #endregion 下张

        #region 末张*
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_Query;
            // Unlike Sub_First, finding no bill here does not start a new one; the form just keeps
            // what it shows.
            BillOld = new ClsOF_ReceiveExpressBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo) == true)
            {
                Sub_ShowBill();
            }
        }
        #endregion 末张
        #region 审核*
        private void Sub_CheckBill()
        {

            // Checking follows the pattern shared by every status action below: right check,
            // Xt_BaseBillFun precondition with its reason in ssql, the BillOld call by HInterID,
            // then Sub_ShowBill to reload so the audit labels and stamp reflect the new state.
            if (ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.Enum_Security_Log.Security_Log_Modify, true, ClsPub.CurUserName) == true)
            {
                string ssql = "";
                if (Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref ssql) == false)
                {

                    MessageBox.Show(ssql + "，不允许审核", "提示");
                    return;
                }
                if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }
        #endregion 审核
        #region 弃审*
        private void Sub_AbandonCheck()
        {
            // Abandon check uses the Check right and, on success, reloads the bill so
            // Sub_OperStatus clears the checked stamp and re-enables edit and delete.
            if (ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.Enum_Security_Log.Security_Log_Modify, true, ClsPub.CurUserName) == true)
            {
                string ssql = "";
                if (Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref ssql) == false)
                {

                    MessageBox.Show(ssql + "，不允许反审核", "提示");
                    return;
                }
                if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }
        #endregion 弃审
        #region 关闭*
        private void Sub_CloseBill()
        {
            // Closing uses the Close right; after the reload a non-empty close man makes
            // Sub_OperStatus show the closed stamp and disable check, abandon check, edit and
            // delete.
            if (ClsPub.Security_Log(ModRightNameClose, (int)ClsPub.Enum_Security_Log.Security_Log_Modify, true, ClsPub.CurUserName) == true)
            {
                string ssql = "";
                if (Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref ssql) == false)
                {

                    MessageBox.Show(ssql + "，不允许关闭", "提示");
                    return;
                }
                if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }
        #endregion 关闭
        #region 恢复*
        private void Sub_Cancel()
        {
            // Cancel-close also uses the Close right; the reload empties the close labels, which
            // returns the buttons to the checked state.
            if (ClsPub.Security_Log(ModRightNameClose, (int)ClsPub.Enum_Security_Log.Security_Log_Modify, true, ClsPub.CurUserName) == true)
            {
                string ssql = "";
                if (Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref ssql) == false)
                {

                    MessageBox.Show(ssql + "，不允许恢复", "提示");
                    return;
                }
                if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                { MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示"); }
            }
        }
        #endregion 恢复
        #region 作废*
        private void Sub_Cancelltion()
        {
            // Cancellation uses the Delete right; after the reload a non-empty delete man puts the
            // deleted stamp on the bill and turns off editing, row and check buttons.
            if (ClsPub.Security_Log(ModRightNameDelete, (int)ClsPub.Enum_Security_Log.Security_Log_Modify, true, ClsPub.CurUserName) == true)
            {
                string ssql = "";
                if (Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref ssql) == false)
                {

                    MessageBox.Show(ssql + "，不允许作废", "提示");
                    return;
                }
                if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }
        #endregion 作废
        #region 撤销*
        private void Sub_AbandonCancelltion()
        {
            // Undoing a cancellation uses the Delete right as well and depends on the reload to
            // remove the deleted stamp.
            if (ClsPub.Security_Log(ModRightNameDelete, (int)ClsPub.Enum_Security_Log.Security_Log_Modify, true, ClsPub.CurUserName) == true)
            {
                string ssql = "";
                if (Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref ssql) == false)
                {

                    MessageBox.Show(ssql + "，不允许恢复正常", "提示");
                    return;
                }
                if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == true)
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
        }
        #endregion 撤销
        #region 工具条按钮点击事件*
        private void xz_Click(object sender, EventArgs e)
        {
            // The red/blue toggle is reset before the new bill so that initGrid, which reads
            // redblue.Checked, builds the grid in the normal style.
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
        private void tc_Click(object sender, EventArgs e)
        {
            // Closing the window runs OF_ReceiveExpressBill_FormClosing, which saves the column
            // widths.
            this.Close();
        }
        /// <summary>
        /// 输入框可编辑性控制
        /// </summary>
        /// <param name="TextEnabled"></param>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Disabling gbUp locks every header input inside it at once; the grid only changes
            // color here, while cell editing is blocked separately through grdStatus in
            // grdMain_CellBeginEdit.
            if (TextEnabled == true)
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
            //更改单据状态
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_Add;
            // Copying keeps the header fields and grid rows on screen, switches to Add and assigns
            // a freshly generated bill number, so saving goes through AddBill as a new bill; the
            // audit labels below are reset just as for a new bill.
            Sub_OperStatus();

            //提取单据编码
            txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            // The number box is enabled before Focus because a disabled control cannot take focus.
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            //不同之处
            //审核信息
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

         

        }
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }
        #endregion 工具按钮点击事件


        #endregion 工具按钮

        #region 高级用户定义

        #endregion


        #region 触发器代码
        /// <summary>
        /// Runs once, since the handler disables the timer first. BillStatus and BillOld are
        /// public, so a caller that sets Query and an HInterID before showing the form gets that
        /// bill displayed; any other status starts a new bill.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            //必须放处理，否则扔前台初始化单据后，表格控件高度不是按正常流程初始化的！暂没找到原因
            timer1.Enabled = false;

            Sub_ControlLocation();

            //初始化表格
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_Query)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                // The totals grid is realigned to grdMain after the new bill's grid has been
                // built.
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void OF_ReceiveExpressBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_Add; //迫使系统下次自动运行格式为录入格式，避免在非录入格式状况下调入栏宽格式
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion 触发器代码

        #region 自定义函数、过程或方法

        /// <summary>
        /// 新增单据
        /// </summary>
        private void Sub_AddBill()
        {

            // Both objects are replaced so no id or details from the previous bill survive;
            // BillOld.omodel.HInterID is later passed to IsExistBillNo during save. Sub_OperStatus
            // runs before the bill number box is focused because it enables gbUp, and focus on a
            // control inside a disabled container fails.
            BillNew = new ClsOF_ReceiveExpressBill();
            BillOld = new ClsOF_ReceiveExpressBill();
            //改变单据状态
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_Add;
            Sub_OperStatus();
            //清空输入框
            Sub_ClearBill();
            //自动获取单据编号
           

            txtHBillNo.Text = ClsPub.CreateBillCode(this.BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();


        }
        /// <summary>
        /// 按钮状态控制
        /// </summary>
        public void Sub_OperStatus()
        {
            // Button states in Query are derived from the audit label texts, not from BillOld, so
            // callers must fill or clear those labels before calling. Add and Change unlock
            // editing and disable navigation, check and new; Query does the reverse and then
            // narrows by checked, closed and cancelled.
            switch (BillStatus)
            {

                #region 查询状态
                case ClsPub.Enum_BillStatus.BillStatus_Query:

                    yl.Enabled = true;

                    xz.Enabled = true;
                    xg.Enabled = true;
                    sc.Enabled = true;
                    AddRow.Enabled = false;
                    DelRow.Enabled = false;
                    bc.Enabled = false;
                    fq.Enabled = false;
                    #region 是否已审核
                    // An empty checker means the bill can still be checked, edited and deleted,
                    // and no stamp is shown.
                    if (txtHChecker.Text.Trim() == "")
                    {

                        sh.Enabled = true;

                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;

                        pic1.Visible = false;
                        pic1.Image = null;

                    }
                    else
                    {
                        #region 关闭否

                        // Checked but not closed: only abandon check is offered and the checked
                        // stamp is loaded from the Pic folder under AppPath; Image.FromFile throws
                        // if that file is missing.
                        if ((txtHCloseMan.Text.Trim() == "") && (txtHChecker.Text.Trim() != ""))
                        {

                            sh.Enabled = false;

                            qsh.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                        }
                        else
                        {
                            // Checked and closed: every status button is off and the closed stamp
                            // replaces the checked one.
                            sh.Enabled = false;

                            qsh.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                        }

                        #endregion

                    }

                    #endregion

                    #region 是否已作废

                    // This block runs after the checked/closed block, so a cancelled bill always
                    // ends with the deleted stamp and all edit and status buttons disabled,
                    // whatever its check state.
                    if (txtHDeleteMan.Text.Trim() == "")
                    {

                    }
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
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }

                    #endregion

                    sz.Enabled = true;
                    syz.Enabled = true;
                    xyz.Enabled = true;
                    mz.Enabled = true;
                    tc.Enabled = true;
                    // The red/blue switch is available only while editing, which is the only time
                    // Sub_ChangeSourceBill acts on it.
                    this.redblue.Enabled = false;
                    //不可编辑条件
                    Sub_LrtextStatus(false);
                    // grdStatus false makes grdMain_CellBeginEdit refuse edits and
                    // grdMain_CellLeave skip its work.
                    grdStatus = false;
                    break;
                #endregion

                #region 新增状态
                // Add and Change set identical button and input states; the difference only
                // matters at save time, where Add calls AddBill and Change calls ModifyBill.
                case ClsPub.Enum_BillStatus.BillStatus_Add:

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

                    //只有增加时能改
                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    this.redblue.Enabled = true;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                #endregion

                #region 插入、修改状态
                case ClsPub.Enum_BillStatus.BillStatus_Change:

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
                    this.redblue.Enabled = true;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                    #endregion
            }
        }
        /// <summary>
        /// 显示单据
        /// </summary>
        public void Sub_ShowBill()
        {
            // Reloads BillOld by its own HInterID, so callers set that id first; on failure the
            // message is shown and the form is left untouched. Company, department and recipient
            // ids are turned back into names through lookup views, with the raw id kept in each
            // box's Tag.
            ClsGy_Employee_View oEmp = new ClsGy_Employee_View();
            ClsGy_Department_View oDept = new ClsGy_Department_View();
            ClsGy_Base_View<ClsGy_Base_Model> oComp = new ClsGy_Base_View<ClsGy_Base_Model>("Gy_ConveyComp", "快递公司");
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // Text is written before Tag, so whatever the TextChanged handler does to the box runs
            // before the id is stored. A failed lookup leaves an empty name but a non-zero Tag,
            // which still passes Sub_AllowSave.
            txtHCompID.Text = oComp.GetInfoByID(BillOld.omodel.HCompID) ? oComp.omodel.HName : "";
            txtHCompID.Tag = BillOld.omodel.HCompID;
            txtHDeptID.Text = oDept.GetInfoByID(BillOld.omodel.HDeptID) ? oDept.omodel.HName : "";
            txtHDeptID.Tag = BillOld.omodel.HDeptID;
            txtHSenderName.Text = BillOld.omodel.HSenderName;
            txtHSendAddr.Text = BillOld.omodel.HSendAddr;
            txtHSenderLinkPhone.Text = BillOld.omodel.HSenderLinkPhone;
            txtHSenderMobPhone.Text = BillOld.omodel.HSenderMobPhone;
            txtHRecAddr.Text = BillOld.omodel.HRecAddr;
            txtHRecerID.Text = oEmp.GetInfoByID(BillOld.omodel.HRecerID) ? oEmp.omodel.HName : "";
            txtHRecerID.Tag = BillOld.omodel.HRecerID;
            txtHRecerLinkPhone.Text = BillOld.omodel.HRecerLinkPhone;
            txtHRecerMobPhone.Text = BillOld.omodel.HRecerMobPhone;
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
            // The grid is only ever grown here: with 3 detail rows and 10 rows left by initGrid it
            // stays at 10, rows 3 to 9 empty; with 12 detail rows it grows to 12.
            if (grdMain.RowCount < BillOld.DetailColl.Count)
            {
                grdMain.RowCount = BillOld.DetailColl.Count;
            }
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                ClsOF_ReceiveExpressBillSub omodelSub = BillOld.DetailColl[i];
                // The stored entry id goes into the hidden HEntryIDCol; save does not read it back
                // and numbers rows from their grid position instead.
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
            // Totals are refreshed first, then Sub_OperStatus runs last because it reads the audit
            // labels just filled above.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        /// <summary>
        /// 保存时检查是否允许保存
        /// </summary>
        /// <returns></returns>
        private bool Sub_AllowSave()
        {
            //检查缺少输入
            if (ClsPub.isLong(txtHCompID.Tag) == 0)
            {
                // Checks run in this order and stop at the first failure, which shows a message,
                // focuses the offending box and returns false: company, department and recipient
                // ids (Tag parsed by isLong, where the initial Tag "0" counts as not chosen), bill
                // number, number uniqueness, then at least one non-empty grid row.
                MessageBox.Show("快递公司没有选择！", "提示");
                txtHCompID.Focus();
                return false;
            }           
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("收件部门没有选择！", "提示");
                txtHDeptID.Focus();
                return false;
            } 
            if (ClsPub.isLong(txtHRecerID.Tag) == 0)
            {
                MessageBox.Show("收件人没有选择！", "提示");
                txtHRecerID.Focus();
                return false;
            }
            // isStrNull turns a null or blank text into an empty string, so the test also catches
            // an untouched box.
            if (ClsPub.isStrNull(txtHBillNo.Text) == "")
            {

                MessageBox.Show("单据号不能为空！", "提示");
                txtHBillNo.Focus();
                return false;
            }



            //不允许单据号重复

            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), this.BillStatus, BillOld.omodel.HInterID) == true)
            {
                // Uniqueness is asked of IsExistBillNo with the trimmed number, the current
                // BillStatus and BillOld's HInterID.
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            //不允许为空单据，也就是所有物料信息为空
            bool NullTag;
            // A bill needs at least one row that IsNullRow, which looks only at the quantity
            // column, treats as non-empty; the loop stops at the first such row.
            NullTag = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (IsNullRow(i) == false)
                {
                    NullTag = true;
                    break;
                }
            }
            if (NullTag == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }

            return true;
        }
        /// <summary>
        /// 保存单据
        /// </summary>
        private bool Sub_SaveBill()
        {

            //临时用对象
            ClsOF_ReceiveExpressBillSub omodelBillSub = new Model.ClsOF_ReceiveExpressBillSub();
            // BillNew is rebuilt on every save so nothing from an earlier attempt leaks in. Focus
            // moves to the caption label so any grid cell still being edited ends its edit and its
            // value reaches the grid before it is read.
            BillNew = new ClsOF_ReceiveExpressBill();
            lblCaption.Focus();
            //检查保存是否符合要求
            if (Sub_AllowSave() == false) return false;

            //获取对象当前值，初始化NEW对象
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_Change)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_Copy)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            //建立对象

            //保存表头数据

            int hyear = 0; int hperiod = 0;
            // Year and period are written as 0 on every save.
            BillNew.omodel.HYear = hyear;
            BillNew.omodel.HPeriod = hperiod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HCompID = ClsPub.isLong(txtHCompID.Tag);
            BillNew.omodel.HSenderName = ClsPub.isStrNull(txtHSenderName.Text);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HSendAddr = ClsPub.isStrNull(txtHSendAddr.Text);
            BillNew.omodel.HSenderLinkPhone = ClsPub.isStrNull(txtHSenderLinkPhone.Text);
            BillNew.omodel.HSenderMobPhone = ClsPub.isStrNull(txtHSenderMobPhone.Text);
            BillNew.omodel.HRecAddr = ClsPub.isStrNull(txtHRecAddr.Text);
            BillNew.omodel.HRecerID = ClsPub.isLong(txtHRecerID.Tag);
            BillNew.omodel.HRecerLinkPhone = ClsPub.isStrNull(txtHRecerLinkPhone.Text);
            BillNew.omodel.HRecerMobPhone = ClsPub.isStrNull(txtHRecerMobPhone.Text);
            // Package count is parsed with isSingle, so a non-numeric entry goes through that
            // helper's conversion rather than raising here.
            BillNew.omodel.HBagPiece = ClsPub.isSingle(txtHBagPiece.Text);
            BillNew.omodel.HBagRemark = ClsPub.isStrNull(txtHBagRemark.Text);
            //保存明细数据
            BillNew.DetailColl = new List<ClsOF_ReceiveExpressBillSub>();
            int i;
            // Only rows with a non-zero quantity are saved, and each gets HEntryID equal to its
            // grid position plus one. With row 0 quantity 2, row 1 quantity 0 and row 2 quantity
            // 5, entries 1 and 3 are saved and row 1 is dropped.
            for (i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if ((ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value) != 0))
                {

                    ClsOF_ReceiveExpressBillSub omodelSub = new ClsOF_ReceiveExpressBillSub();
                    omodelSub.HEntryID = i + 1;           //子内码
                    omodelSub.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);             //备注
                    omodelSub.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);  //源单主内码
                    omodelSub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);  //源单子内码
                    omodelSub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);  //源单类型
                    omodelSub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);      //源单单号
                    omodelSub.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);          //关联数量
                    omodelSub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);      //关联金额
                    omodelSub.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);             //行关闭人
                    omodelSub.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);    //关闭时间
                    omodelSub.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);               //手工关闭

                    //指定的数据
                    omodelSub.HItemName = ClsPub.isStrNull(grdMain.Rows[i].Cells[HItemNameCol].Value);               //物料名称
                    omodelSub.HItemDesc = ClsPub.isStrNull(grdMain.Rows[i].Cells[HItemDescCol].Value);               //物料描述
                    omodelSub.HQty = ClsPub.isSingle(grdMain.Rows[i].Cells[HQtyCol].Value);               //数量
                    omodelSub.HPrice = ClsPub.isSingle(grdMain.Rows[i].Cells[HPriceCol].Value);               //单价
                    omodelSub.HMoney = ClsPub.isSingle(grdMain.Rows[i].Cells[HMoneyCol].Value);               //金额
                  
                    BillNew.DetailColl.Add(omodelSub);
                }
            }
            //保存并返回是否存盘成功
            bool IsSuccess;
            // Add writes a new bill; every other status, including Change, goes through ModifyBill
            // with the id copied from BillOld above.
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_Add)
                IsSuccess = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            else
                IsSuccess = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);


            if (IsSuccess == true)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an Add, the id held in BillNew after AddBill is copied into BillOld so
                // Sub_ShowBill reloads the bill just written; after a Change BillOld already has
                // the right id.
                if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.BillStatus_Query;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_Change)
                {
                    BillStatus = ClsPub.Enum_BillStatus.BillStatus_Query;
                    Sub_ShowBill();
                }
                // Runs again after the reload so the buttons end in Query state on both the Add
                // and the Change path.
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        #region 表体

        /// <summary>
        /// 表格初始化
        /// </summary>
        private void initGrid()
        {
            //设置列数
            this.grdMain.ColumnCount = 24;   //列数
            // The column count is set before initGridFst so the per-form layout saved under
            // this.Name has columns to apply to; the index constants above name columns 0 to 17 of
            // the 24 created here.
            Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);

            // Header captions are assigned by index constant, so they follow any renumbering of
            // the constants.
            this.grdMain.Columns[HItemNameCol].HeaderText = "物品名称";
            this.grdMain.Columns[HItemDescCol].HeaderText = "物品描述";
            this.grdMain.Columns[HQtyCol].HeaderText = "数量";
            this.grdMain.Columns[HPriceCol].HeaderText = "单价";
            this.grdMain.Columns[HMoneyCol].HeaderText = "金额";
            this.grdMain.Columns[HSnoCol].HeaderText = "序号";
            this.grdMain.Columns[HRemarkCol].HeaderText = "备注";
            this.grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            this.grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            this.grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            this.grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            this.grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            this.grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            this.grdMain.Columns[HCloseManCol].HeaderText = "行关闭人";
            this.grdMain.Columns[HEntryCloseDateCol].HeaderText = "关闭时间";
            this.grdMain.Columns[HCloseTypeCol].HeaderText = "手工关闭";



            //设置不可见的列
            this.grdMain.Columns[HTagCol].Visible = false;
            // The tag and entry id columns hold internal values only and stay hidden.
            this.grdMain.Columns[HEntryIDCol].Visible = false;

            //设置下列表体列不可见
            this.grdMain.Columns[HSourceInterIDCol].Visible = false;
            // Source-bill, relation and row-close columns are kept in the grid for save and reload
            // but hidden from the user.
            this.grdMain.Columns[HSourceEntryIDCol].Visible = false;
            this.grdMain.Columns[HSourceBillNoCol].Visible = false;
            this.grdMain.Columns[HSourceBillTypeCol].Visible = false;
            this.grdMain.Columns[HRelationQtyCol].Visible = false;
            this.grdMain.Columns[HRelationMoneyCol].Visible = false;
            this.grdMain.Columns[HCloseManCol].Visible = false;
            this.grdMain.Columns[HEntryCloseDateCol].Visible = false;
            this.grdMain.Columns[HCloseTypeCol].Visible = false;



            //合计列小数，本位币取货币档小数设置，其它取数量档小
            Xt_BaseBillFun.initGridLast(HItemNameCol.ToString() +
                                        "," + HItemDescCol.ToString() + "," + HQtyCol.ToString() + 
                                         "," + HPriceCol.ToString() +
                                        "," + HMoneyCol.ToString() + "," + HRemarkCol.ToString(), HQtyCol + "," + HMoneyCol, oSumGrid);
            // The two lists passed above evaluate to "2,3,4,5,6,7" (item name through remark) and
            // "4,6" (quantity and money). The grid style then follows redblue.Checked, which is
            // why callers reset or set that toggle before rebuilding the grid.
            if (this.redblue.Checked)
               oSumGrid.SetGridRedMain();
            else
               oSumGrid.SetGridMain();
               return;
        }
        /// <summary>
        /// 重算某行金额
        /// </summary>
        public void Sub_RowCount(int sRow, int sCol)
        {
            //空行不算
            if (IsNullRow(sRow) == true)
                return;

            // Empty rows are skipped first; the shared helper receives the edited column together
            // with the quantity, price and money columns and recomputes the row's money.
            BLL.ClsPub_BLL.Sub_RowCount(grdMain, sRow, sCol, HQtyCol, HPriceCol, HMoneyCol);

        }

        /// <summary>
        /// 所有行重算金额
        /// </summary>
        public void ReCountAllRow()
        {
            // Each non-empty row is recalculated as if its quantity had just been edited.
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                if (IsNullRow(i) == false)
                {
                    Sub_RowCount(i, HQtyCol);
                }
            }

        }
        /// <summary>
        /// 检查单元格，暂时无检查条件
        /// </summary>
        /// <param name="oCell"></param>
        /// <returns></returns>
        public bool CheckGridCell(Cell oCell)
        {            
            // Accepts every cell; its only effect is clearing oSumGrid.EditStatus.
            int row = oCell.Row;
            int col = oCell.Col;

            oSumGrid.EditStatus = false;

            return true;
        }


        /// <summary>
        /// 检查行，暂时无检查规则
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool CheckGridRow(int Row)
        {
            // Accepts every row, so grdMain_CellLeave never stops at this check.
            Cell oCell = new Cell();

            int col = 0;

            return true;
        }

        /// <summary>
        /// 判断当前行是否为空行
        /// </summary>        
        /// <param name="Row">行</param>
        /// <returns></returns>
        /// 
        private bool IsNullRow(int Row)
        {
            // A row counts as empty or not solely from its quantity cell, the same column
            // Sub_SaveBill tests before saving a row.
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, HQtyCol, grdMain);
        }
        #endregion

        /// <summary>
        /// 单元格开始编辑
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // When Xt_BaseBillFun.AllowEdit returns true for this column and grdStatus, the edit
            // is cancelled before the editor opens.
            int Col = grdMain.CurrentCell.ColumnIndex;
            //单据未处于可编辑状态 或 单元格状态为禁止修改 ，直接退出
            if (DBUtility.Xt_BaseBillFun.AllowEdit(this.grdStatus,oSumGrid, Col))
            {
                e.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// Grid滚动事件
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling grdMain would otherwise leave the totals grid out of line with its
            // columns.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            oSumGrid.DisplayCurRow();
        }


        /// <summary>
        /// 离开单元格事件,则主要是控制列合计显示
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Totals are refreshed and the edited row's money recalculated. The KeyDown handler is
            // then removed and EditingControl cleared, because the grid reuses its editing control
            // and would otherwise collect one extra subscription per edit.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.Sub_RowCount(e.RowIndex, e.ColumnIndex);

            #region kh
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
            #endregion
        }
        /// <summary>
        /// 离开表格事件
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Nothing is done while the bill is read-only.
            if (grdStatus == false)
                return;

            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);

            //检查行有效性
            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
                return;
        }
        /// <summary>
        /// 列宽改变事件
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }
        /// <summary>
        /// 编辑控件显示事件
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text editors are hooked, and the stored reference is what grdMain_CellEndEdit
            // uses to unhook the handler again.
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        /// <summary>
        /// 编辑控件按键事件
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// 列头宽度改变事件
        /// </summary>
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            // Changing the row header width shifts every column, so the totals grid is realigned.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        #endregion 表体



        #region 高级用户二次录入
    
        #endregion 高级用户物品批量录入
        #region 打印
        /// <summary>
        /// 打印预览
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            // The template picker returns the chosen template name; only an OK result builds the
            // report and opens the preview, and the picker is disposed either way.
            Gy_OpenTmp ModuleForm = new Gy_OpenTmp();
            ModuleForm.sBillName = ModName;
            ModuleForm.sBillModel = ModCaption;
            ModuleForm.ShowDialog();
            if (ModuleForm.OKTag == ClsPub.Enum_OKTag.OKTag_Yes)
            {
                Sub_SetReport(ModuleForm.sOpenTmp);
                Report.PrintPreview(true);
            }
            ModuleForm.Dispose();
        }

        #endregion 打印

        #region 模板
        /// <summary>
        /// 模版设置
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the template picker for managing templates only; nothing is printed and the
            // result is not read.
            Gy_OpenTmp ModuleForm = new Gy_OpenTmp();
            ModuleForm.sBillName = ModName;
            ModuleForm.sBillModel = ModCaption;
            ModuleForm.ShowDialog();
            ModuleForm.Dispose();
        }
        /// <summary>
        /// 打印 
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            // Same flow as preview, but prints directly once a template is chosen.
            Gy_OpenTmp ModuleForm = new Gy_OpenTmp();
            ModuleForm.sBillName = ModName;
            ModuleForm.sBillModel = ModCaption;
            ModuleForm.ShowDialog();
            if (ModuleForm.OKTag == ClsPub.Enum_OKTag.OKTag_Yes)
            {
                Sub_SetReport(ModuleForm.sOpenTmp);
                Report.Print(true);
            }
            ModuleForm.Dispose();
        }
        #endregion



        #region 参照销售定单分录
        #region 费用单
       
        #endregion 费用单
  
        #endregion 参照销售定单分录


        /// <summary>
        /// 显示多个单据转入选择信息
        /// </summary>
        /// <param name="oList"></param>
        private void FillSelectData(List<BillSelect> oList)
        {
            // Rebuilds the grid, then for each selected source entry of type "3708" adds a row,
            // queries the source view by main and sub id and writes the first returned row into
            // the form; i counts every entry in oList and is the row index passed on. Changelock
            // is held true for the whole fill and released before totals are refreshed.
            ClsCN usqlhelper = new ClsCN();
            DataSet ods;
            oSumGrid.Changelock = true;
            initGrid();

            int i;
            i = -1;
            foreach (BillSelect obill in oList)
            {
                i++;
               
                if (obill.BillType=="3708")
                {
     
                    this.grdMain.Rows.Add();
                    // DoEvents lets the window repaint between rows while each query runs on the
                    // UI thread.
                    Application.DoEvents();
                    ods =usqlhelper.RunProcReturn( "select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" + obill.BillMainID.ToString() + " and hsubid=" + obill.BillSubID.ToString(), "h_v_Sc_ICMOSortBillList_Source");

                    Sub_WriteInForm(ods.Tables[0], i);
                
                    Application.DoEvents();
                  
                }
             
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }
        /// <summary>
        /// Only the first row of the table is read. The header department is overwritten on every
        /// call, so after a multi-row fill it holds the department of the last entry written; the
        /// tag column is marked "*" and quantity, price and amount are copied.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {

            //表头数据        
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString(); //部门
          
          
            //明细数据
            this.grdMain.Rows[i].Cells[HTagCol].Value = "*";
            this.grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["实收数量"]);               //数量
            this.grdMain.Rows[i].Cells[HPriceCol].Value = ClsPub.isDoule(oTable.Rows[0]["单价"]);               //单价
            this.grdMain.Rows[i].Cells[HMoneyCol].Value = ClsPub.isDoule(oTable.Rows[0]["金额"]);               //金额   
                                                  

         
        }

   
        /// <summary>
        /// 选择员工姓名
        /// </summary>
        private void cmdHRecerID_Click(object sender, EventArgs e)
        {
            // The picker writes the chosen employee into the box; the id ends up in Tag, which
            // Sub_AllowSave and Sub_SaveBill read.
            BLL.ClsBaseSelect.SetTextByEmp(txtHRecerID);
        }
        /// <summary>
        /// 员工姓名更改事件
        /// </summary>
        private void txtHRecerID_TextChanged(object sender, EventArgs e)
        {
            // Any text change goes through Sub_ClearText, so typing into the box is handled by
            // that helper rather than by a lookup here.
            BLL.ClsPub_BLL.Sub_ClearText(txtHRecerID);
        }

        /// <summary>
        /// 选择部门
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // Same pick-then-Tag flow for the department box.
            BLL.ClsBaseSelect.SetTextByDept(txtHDeptID);

        }
        /// <summary>
        /// 部门更改事件
        /// </summary>
        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHDeptID);
        }
        /// <summary>
        /// 选择快递公司
        /// </summary>
        private void cmdHCompID_Click(object sender, EventArgs e)
        {
            // Same pick-then-Tag flow for the courier company box.
            BLL.ClsBaseSelect.SetTextByConveyComp(txtHCompID);
        }
        /// <summary>
        /// 快递公司更改事件
        /// </summary>
        private void txtHCompID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHCompID);
        }
      

        /// <summary>
        /// 更换红蓝字
        /// </summary>
        private void Sub_ChangeSourceBill()
        {
            // Acts only while a bill is unsaved. Cancel flips redblue back to where it was before
            // the click; OK discards the current inputs and starts a new bill, whose grid takes
            // the red or normal style from redblue.Checked through initGrid.
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_Add || BillStatus == ClsPub.Enum_BillStatus.BillStatus_Change)
            {
                if (MessageBox.Show("单据尚未保存,确定要更换红蓝字?", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    if (redblue.Checked)
                    {
                        redblue.Checked = false;
                    }
                    else
                    {
                        redblue.Checked = true;
                    }
             
                }
                else
                    Sub_AddBill();
            }
        }
       /// <summary>
        /// 更换红蓝字
        /// </summary>
        private void redblue_Click(object sender, EventArgs e)
        {
            // The toggle is flipped by hand because the button does not check itself on click;
            // Sub_ChangeSourceBill may then flip it back.
            if (redblue.Checked)
            {
                redblue.Checked = false;
            }
            else
            {
                redblue.Checked = true;
            }
            Sub_ChangeSourceBill();
        }
        /// <summary>
        /// 自动分解
        /// </summary>
        private void fj_Click(object sender, EventArgs e)
        {
            // Requires a material id in txtHMaterID.Tag, loads the BOM lines for that item ordered
            // by HSubID and writes each line's usage times the entered quantity into the quantity
            // column. Usage 2.5 with quantity 4 gives 10.
            ClsCN ClsSqlHelper = new ClsCN();
            DataSet ods = new DataSet();
            

            if (ClsPub.isLong(txtHMaterID.Tag) == 0)
            {
                MessageBox.Show("请选择物料后，点击分解！", "提示");
                return;
            }


            long yMaterID = ClsPub.isLong(txtHMaterID.Tag);
            double yQty = ClsPub.isDoule(txtHQty.Text);
            ods = ClsSqlHelper.RunProcReturn("select * from h_v_Gy_ICBomBillList where HItemID=" + yMaterID.ToString() + "  order by HSubID ", "h_v_Gy_ICBomBillList");
            // A null result or an empty first table both stop with a message before the grid is
            // touched.
            if (ods == null || ods.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("没有找到对应BOM！", "提示");
                return;
            }

            //显示表体
            initGrid();

            for (int i = 0; i <= ods.Tables[0].Rows.Count - 1; i++)
            {
                // Rows are added only until the grid has one for index i, so rows already present
                // are reused.
                while (grdMain.Rows.Count <= i)
                    grdMain.Rows.Add();
                grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(ods.Tables[0].Rows[i]["用量"]) * yQty;     //数量
            }
        }
        /// <summary>
        /// 选择物料
        /// </summary>
        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            // Quantity defaults to 1 after choosing a material, so a later BOM split copies the
            // usages unchanged.
            BLL.ClsBaseSelect.SetTextByMaterial(txtHMaterID);
            txtHQty.Text = "1";
        }
        /// <summary>
        /// 物料更改事件
        /// </summary>
        private void txtHMaterID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHMaterID);
        }

        #region 隐藏列+*
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void yc_Click(object sender, EventArgs e)
        {
            // The hide dialog edits settings stored under this.Name, and HideGridView reapplies
            // them to grdMain once it closes.
            Gy_GridView_Hide FrmGv_Hide = new Gy_GridView_Hide();
            FrmGv_Hide.KeyItem = this.Name;
            FrmGv_Hide.oGrd = grdMain;
            FrmGv_Hide.ShowDialog();
            FrmGv_Hide.Dispose();

            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        } 
        #endregion
        #region 其他*
        private void qt_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// The menu entries call the same routines as the toolbar buttons, so they go through the
        /// same rights and precondition checks.
        /// </summary>
        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        { Sub_CloseBill(); }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        { Sub_CheckBill(); }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        { Sub_Cancel(); }
        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {  Sub_Cancelltion(); }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {  Sub_AbandonCancelltion(); }

        private void 复制单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
             Sub_CopyBill();
        } 
        #endregion
        #region 组件设计器生成的代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the components container, which owns timer1, before the base form cleans
            // up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OF_ReceiveExpressBill));
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.set = new System.Windows.Forms.ToolStripButton();
            this.dy = new System.Windows.Forms.ToolStripButton();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.xz = new System.Windows.Forms.ToolStripButton();
            this.xg = new System.Windows.Forms.ToolStripButton();
            this.sc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.AddRow = new System.Windows.Forms.ToolStripButton();
            this.DelRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.bc = new System.Windows.Forms.ToolStripButton();
            this.fq = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sh = new System.Windows.Forms.ToolStripButton();
            this.qsh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sz = new System.Windows.Forms.ToolStripButton();
            this.syz = new System.Windows.Forms.ToolStripButton();
            this.xyz = new System.Windows.Forms.ToolStripButton();
            this.mz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.redblue = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.qt = new System.Windows.Forms.ToolStripDropDownButton();
            this.关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.隐藏列设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制单据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.lblCaption = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHBillNo = new System.Windows.Forms.TextBox();
            this.txtHCompID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.cmdHRecerID = new System.Windows.Forms.Button();
            this.txtHBagRemark = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtHBagPiece = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtHRecerMobPhone = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtHRecerID = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtHRecerLinkPhone = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtHRecAddr = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtHSenderMobPhone = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtHSenderLinkPhone = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmdHCompID = new System.Windows.Forms.Button();
            this.txtHSenderName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHInnerBillNo = new System.Windows.Forms.TextBox();
            this.cmdHDeptID = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHDeptID = new System.Windows.Forms.TextBox();
            this.txtHRemark = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtHSendAddr = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dtpHDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtHDeleteDate = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtHDeleteMan = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtHUpDateDate = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtHUpDater = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtHCloseDate = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtHCloseMan = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtHCheckDate = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtHChecker = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtHMakeDate = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtHMaker = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.grdPrint = new System.Windows.Forms.DataGridView();
            this.txtHWHID = new System.Windows.Forms.TextBox();
            this.Tool.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            this.gbUp.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.set,
            this.dy,
            this.yl,
            this.toolStripSeparator2,
            this.xz,
            this.xg,
            this.sc,
            this.toolStripSeparator8,
            this.AddRow,
            this.DelRow,
            this.toolStripSeparator4,
            this.bc,
            this.fq,
            this.toolStripSeparator5,
            this.sh,
            this.qsh,
            this.toolStripSeparator1,
            this.sz,
            this.syz,
            this.xyz,
            this.mz,
            this.toolStripSeparator3,
            this.redblue,
            this.toolStripSeparator14,
            this.qt,
            this.toolStripSeparator9,
            this.tc,
            this.toolStripSeparator12,
            this.mrlk,
            this.toolStripSeparator11,
            this.bclk,
            this.toolStripSeparator10});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(1217, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 17;
            this.Tool.Text = "toolStrip1";
            // 
            // set
            // 
            this.set.AutoSize = false;
            this.set.Image = ((System.Drawing.Image)(resources.GetObject("set.Image")));
            this.set.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.set.ImageTransparentColor = System.Drawing.Color.White;
            this.set.Name = "set";
            this.set.Size = new System.Drawing.Size(35, 47);
            this.set.Text = "设置";
            this.set.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.set.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.set.Click += new System.EventHandler(this.set_Click);
            // 
            // dy
            // 
            this.dy.AutoSize = false;
            this.dy.Image = ((System.Drawing.Image)(resources.GetObject("dy.Image")));
            this.dy.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dy.ImageTransparentColor = System.Drawing.Color.White;
            this.dy.Name = "dy";
            this.dy.Size = new System.Drawing.Size(35, 47);
            this.dy.Text = "打印";
            this.dy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dy.Click += new System.EventHandler(this.dy_Click);
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new System.Drawing.Size(35, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yl.Click += new System.EventHandler(this.yl_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.Image = ((System.Drawing.Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = System.Drawing.Color.White;
            this.xz.Name = "xz";
            this.xz.Size = new System.Drawing.Size(35, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xz.Click += new System.EventHandler(this.xz_Click);
            // 
            // xg
            // 
            this.xg.AutoSize = false;
            this.xg.Image = ((System.Drawing.Image)(resources.GetObject("xg.Image")));
            this.xg.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.xg.Name = "xg";
            this.xg.Size = new System.Drawing.Size(35, 47);
            this.xg.Text = "修改";
            this.xg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xg.Click += new System.EventHandler(this.xg_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((System.Drawing.Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(35, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sc.Click += new System.EventHandler(this.sc_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
            // 
            // AddRow
            // 
            this.AddRow.AutoSize = false;
            this.AddRow.Image = ((System.Drawing.Image)(resources.GetObject("AddRow.Image")));
            this.AddRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddRow.Name = "AddRow";
            this.AddRow.Size = new System.Drawing.Size(35, 47);
            this.AddRow.Text = "增行";
            this.AddRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddRow.Click += new System.EventHandler(this.AddRow_Click);
            // 
            // DelRow
            // 
            this.DelRow.AutoSize = false;
            this.DelRow.Image = ((System.Drawing.Image)(resources.GetObject("DelRow.Image")));
            this.DelRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DelRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DelRow.Name = "DelRow";
            this.DelRow.Size = new System.Drawing.Size(35, 47);
            this.DelRow.Text = "删行";
            this.DelRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.DelRow.Click += new System.EventHandler(this.DelRow_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
            // 
            // bc
            // 
            this.bc.AutoSize = false;
            this.bc.Image = ((System.Drawing.Image)(resources.GetObject("bc.Image")));
            this.bc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bc.Name = "bc";
            this.bc.Size = new System.Drawing.Size(35, 47);
            this.bc.Text = "保存";
            this.bc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bc.Click += new System.EventHandler(this.bc_Click);
            // 
            // fq
            // 
            this.fq.AutoSize = false;
            this.fq.Image = ((System.Drawing.Image)(resources.GetObject("fq.Image")));
            this.fq.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fq.Name = "fq";
            this.fq.Size = new System.Drawing.Size(35, 47);
            this.fq.Text = "放弃";
            this.fq.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fq.Click += new System.EventHandler(this.fq_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            // 
            // sh
            // 
            this.sh.AutoSize = false;
            this.sh.Image = ((System.Drawing.Image)(resources.GetObject("sh.Image")));
            this.sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new System.Drawing.Size(35, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sh.Click += new System.EventHandler(this.sh_Click);
            // 
            // qsh
            // 
            this.qsh.AutoSize = false;
            this.qsh.Image = ((System.Drawing.Image)(resources.GetObject("qsh.Image")));
            this.qsh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qsh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.qsh.Name = "qsh";
            this.qsh.Size = new System.Drawing.Size(35, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
            // 
            // sz
            // 
            this.sz.AutoSize = false;
            this.sz.Image = ((System.Drawing.Image)(resources.GetObject("sz.Image")));
            this.sz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sz.ImageTransparentColor = System.Drawing.Color.White;
            this.sz.Name = "sz";
            this.sz.Size = new System.Drawing.Size(35, 47);
            this.sz.Text = "首张";
            this.sz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sz.Click += new System.EventHandler(this.sz_Click);
            // 
            // syz
            // 
            this.syz.AutoSize = false;
            this.syz.Image = ((System.Drawing.Image)(resources.GetObject("syz.Image")));
            this.syz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.syz.ImageTransparentColor = System.Drawing.Color.White;
            this.syz.Name = "syz";
            this.syz.Size = new System.Drawing.Size(35, 47);
            this.syz.Text = "上张";
            this.syz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.syz.Click += new System.EventHandler(this.syz_Click);
            // 
            // xyz
            // 
            this.xyz.AutoSize = false;
            this.xyz.Image = ((System.Drawing.Image)(resources.GetObject("xyz.Image")));
            this.xyz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xyz.ImageTransparentColor = System.Drawing.Color.White;
            this.xyz.Name = "xyz";
            this.xyz.Size = new System.Drawing.Size(35, 47);
            this.xyz.Text = "下张";
            this.xyz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xyz.Click += new System.EventHandler(this.xyz_Click);
            // 
            // mz
            // 
            this.mz.AutoSize = false;
            this.mz.Image = ((System.Drawing.Image)(resources.GetObject("mz.Image")));
            this.mz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mz.ImageTransparentColor = System.Drawing.Color.White;
            this.mz.Name = "mz";
            this.mz.Size = new System.Drawing.Size(35, 47);
            this.mz.Text = "末张";
            this.mz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mz.Click += new System.EventHandler(this.mz_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // redblue
            // 
            this.redblue.AutoSize = false;
            this.redblue.Image = ((System.Drawing.Image)(resources.GetObject("redblue.Image")));
            this.redblue.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.redblue.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.redblue.ImageTransparentColor = System.Drawing.Color.White;
            this.redblue.Name = "redblue";
            this.redblue.Size = new System.Drawing.Size(35, 47);
            this.redblue.Text = "红字";
            this.redblue.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.redblue.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.redblue.Click += new System.EventHandler(this.redblue_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(6, 50);
            // 
            // qt
            // 
            this.qt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关闭ToolStripMenuItem,
            this.反关闭ToolStripMenuItem,
            this.toolStripSeparator6,
            this.审核ToolStripMenuItem,
            this.反审核ToolStripMenuItem,
            this.toolStripSeparator7,
            this.作废ToolStripMenuItem,
            this.撤销作废ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.隐藏列设置ToolStripMenuItem,
            this.复制单据ToolStripMenuItem});
            this.qt.Image = ((System.Drawing.Image)(resources.GetObject("qt.Image")));
            this.qt.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qt.ImageTransparentColor = System.Drawing.Color.White;
            this.qt.Name = "qt";
            this.qt.Size = new System.Drawing.Size(45, 47);
            this.qt.Text = "其他";
            this.qt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qt.Click += new System.EventHandler(this.qt_Click);
            // 
            // 关闭ToolStripMenuItem
            // 
            this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            this.关闭ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.关闭ToolStripMenuItem.Text = "关闭";
            this.关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // 反关闭ToolStripMenuItem
            // 
            this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
            this.反关闭ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.反关闭ToolStripMenuItem.Text = "反关闭";
            this.反关闭ToolStripMenuItem.Click += new System.EventHandler(this.反关闭ToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(133, 6);
            // 
            // 审核ToolStripMenuItem
            // 
            this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
            this.审核ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.审核ToolStripMenuItem.Text = "审核";
            this.审核ToolStripMenuItem.Click += new System.EventHandler(this.审核ToolStripMenuItem_Click);
            // 
            // 反审核ToolStripMenuItem
            // 
            this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
            this.反审核ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.反审核ToolStripMenuItem.Text = "反审核";
            this.反审核ToolStripMenuItem.Click += new System.EventHandler(this.反审核ToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(133, 6);
            // 
            // 作废ToolStripMenuItem
            // 
            this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
            this.作废ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.作废ToolStripMenuItem.Text = "作废";
            this.作废ToolStripMenuItem.Click += new System.EventHandler(this.作废ToolStripMenuItem_Click);
            // 
            // 撤销作废ToolStripMenuItem
            // 
            this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
            this.撤销作废ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.撤销作废ToolStripMenuItem.Text = "撤销作废";
            this.撤销作废ToolStripMenuItem.Click += new System.EventHandler(this.撤销作废ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
            // 
            // 隐藏列设置ToolStripMenuItem
            // 
            this.隐藏列设置ToolStripMenuItem.Name = "隐藏列设置ToolStripMenuItem";
            this.隐藏列设置ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.隐藏列设置ToolStripMenuItem.Text = "隐藏列设置";
            this.隐藏列设置ToolStripMenuItem.Click += new System.EventHandler(this.隐藏列设置ToolStripMenuItem_Click);
            // 
            // 复制单据ToolStripMenuItem
            // 
            this.复制单据ToolStripMenuItem.Name = "复制单据ToolStripMenuItem";
            this.复制单据ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.复制单据ToolStripMenuItem.Text = "复制单据";
            this.复制单据ToolStripMenuItem.Click += new System.EventHandler(this.复制单据ToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(35, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 50);
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCaption.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(0, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(1137, 24);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(28, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = System.Drawing.Color.Beige;
            this.txtHBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new System.Drawing.Point(89, 19);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // txtHCompID
            // 
            this.txtHCompID.BackColor = System.Drawing.Color.Beige;
            this.txtHCompID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHCompID.Location = new System.Drawing.Point(89, 46);
            this.txtHCompID.Name = "txtHCompID";
            this.txtHCompID.Size = new System.Drawing.Size(166, 21);
            this.txtHCompID.TabIndex = 24;
            this.txtHCompID.Tag = "0";
            this.txtHCompID.TextChanged += new System.EventHandler(this.txtHCompID_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(28, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 23;
            this.label4.Text = "快递公司";
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.Color.Lavender;
            this.P1.Controls.Add(this.pic1);
            this.P1.Controls.Add(this.lblCaption);
            this.P1.Controls.Add(this.gbUp);
            this.P1.Controls.Add(this.label1);
            this.P1.Dock = System.Windows.Forms.DockStyle.Top;
            this.P1.Location = new System.Drawing.Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(1137, 221);
            this.P1.TabIndex = 31;
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(313, 3);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(66, 30);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = System.Drawing.Color.Transparent;
            this.gbUp.Controls.Add(this.cmdHRecerID);
            this.gbUp.Controls.Add(this.txtHBagRemark);
            this.gbUp.Controls.Add(this.label33);
            this.gbUp.Controls.Add(this.txtHBagPiece);
            this.gbUp.Controls.Add(this.label32);
            this.gbUp.Controls.Add(this.txtHRecerMobPhone);
            this.gbUp.Controls.Add(this.label29);
            this.gbUp.Controls.Add(this.txtHRecerID);
            this.gbUp.Controls.Add(this.label28);
            this.gbUp.Controls.Add(this.txtHRecerLinkPhone);
            this.gbUp.Controls.Add(this.label26);
            this.gbUp.Controls.Add(this.txtHRecAddr);
            this.gbUp.Controls.Add(this.label18);
            this.gbUp.Controls.Add(this.txtHSenderMobPhone);
            this.gbUp.Controls.Add(this.label22);
            this.gbUp.Controls.Add(this.txtHSenderLinkPhone);
            this.gbUp.Controls.Add(this.label14);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.cmdHCompID);
            this.gbUp.Controls.Add(this.txtHSenderName);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.txtHInnerBillNo);
            this.gbUp.Controls.Add(this.cmdHDeptID);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.txtHDeptID);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.txtHSendAddr);
            this.gbUp.Controls.Add(this.label16);
            this.gbUp.Controls.Add(this.label10);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.txtHCompID);
            this.gbUp.Location = new System.Drawing.Point(0, 38);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(906, 179);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // cmdHRecerID
            // 
            this.cmdHRecerID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHRecerID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHRecerID.Image")));
            this.cmdHRecerID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHRecerID.Location = new System.Drawing.Point(256, 98);
            this.cmdHRecerID.Name = "cmdHRecerID";
            this.cmdHRecerID.Size = new System.Drawing.Size(22, 22);
            this.cmdHRecerID.TabIndex = 116;
            this.cmdHRecerID.UseVisualStyleBackColor = false;
            this.cmdHRecerID.Click += new System.EventHandler(this.cmdHRecerID_Click);
            // 
            // txtHBagRemark
            // 
            this.txtHBagRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBagRemark.Location = new System.Drawing.Point(383, 46);
            this.txtHBagRemark.Name = "txtHBagRemark";
            this.txtHBagRemark.Size = new System.Drawing.Size(188, 21);
            this.txtHBagRemark.TabIndex = 115;
            this.txtHBagRemark.Tag = "0";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.ForeColor = System.Drawing.Color.Black;
            this.label33.Location = new System.Drawing.Point(325, 50);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(53, 12);
            this.label33.TabIndex = 114;
            this.label33.Text = "包裹内容";
            // 
            // txtHBagPiece
            // 
            this.txtHBagPiece.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBagPiece.Location = new System.Drawing.Point(681, 124);
            this.txtHBagPiece.Name = "txtHBagPiece";
            this.txtHBagPiece.Size = new System.Drawing.Size(188, 21);
            this.txtHBagPiece.TabIndex = 113;
            this.txtHBagPiece.Tag = "0";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.ForeColor = System.Drawing.Color.Black;
            this.label32.Location = new System.Drawing.Point(623, 128);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(53, 12);
            this.label32.TabIndex = 112;
            this.label32.Text = "包裹件数";
            // 
            // txtHRecerMobPhone
            // 
            this.txtHRecerMobPhone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRecerMobPhone.Location = new System.Drawing.Point(681, 99);
            this.txtHRecerMobPhone.Name = "txtHRecerMobPhone";
            this.txtHRecerMobPhone.Size = new System.Drawing.Size(188, 21);
            this.txtHRecerMobPhone.TabIndex = 107;
            this.txtHRecerMobPhone.Tag = "0";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.Color.Black;
            this.label29.Location = new System.Drawing.Point(587, 103);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(89, 12);
            this.label29.TabIndex = 106;
            this.label29.Text = "收件人手机号码";
            // 
            // txtHRecerID
            // 
            this.txtHRecerID.BackColor = System.Drawing.Color.Beige;
            this.txtHRecerID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRecerID.Location = new System.Drawing.Point(89, 99);
            this.txtHRecerID.Name = "txtHRecerID";
            this.txtHRecerID.Size = new System.Drawing.Size(166, 21);
            this.txtHRecerID.TabIndex = 105;
            this.txtHRecerID.Tag = "0";
            this.txtHRecerID.TextChanged += new System.EventHandler(this.txtHRecerID_TextChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(40, 103);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(41, 12);
            this.label28.TabIndex = 104;
            this.label28.Text = "收件人";
            // 
            // txtHRecerLinkPhone
            // 
            this.txtHRecerLinkPhone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRecerLinkPhone.Location = new System.Drawing.Point(383, 99);
            this.txtHRecerLinkPhone.Name = "txtHRecerLinkPhone";
            this.txtHRecerLinkPhone.Size = new System.Drawing.Size(188, 21);
            this.txtHRecerLinkPhone.TabIndex = 105;
            this.txtHRecerLinkPhone.Tag = "0";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(289, 103);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(89, 12);
            this.label26.TabIndex = 104;
            this.label26.Text = "收件人联系电话";
            // 
            // txtHRecAddr
            // 
            this.txtHRecAddr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRecAddr.Location = new System.Drawing.Point(383, 124);
            this.txtHRecAddr.Name = "txtHRecAddr";
            this.txtHRecAddr.Size = new System.Drawing.Size(188, 21);
            this.txtHRecAddr.TabIndex = 103;
            this.txtHRecAddr.Tag = "0";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(325, 128);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 102;
            this.label18.Text = "收件地址";
            // 
            // txtHSenderMobPhone
            // 
            this.txtHSenderMobPhone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHSenderMobPhone.Location = new System.Drawing.Point(681, 72);
            this.txtHSenderMobPhone.Name = "txtHSenderMobPhone";
            this.txtHSenderMobPhone.Size = new System.Drawing.Size(188, 21);
            this.txtHSenderMobPhone.TabIndex = 99;
            this.txtHSenderMobPhone.Tag = "0";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(587, 76);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(89, 12);
            this.label22.TabIndex = 98;
            this.label22.Text = "发件人手机号码";
            // 
            // txtHSenderLinkPhone
            // 
            this.txtHSenderLinkPhone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHSenderLinkPhone.Location = new System.Drawing.Point(383, 72);
            this.txtHSenderLinkPhone.Name = "txtHSenderLinkPhone";
            this.txtHSenderLinkPhone.Size = new System.Drawing.Size(188, 21);
            this.txtHSenderLinkPhone.TabIndex = 97;
            this.txtHSenderLinkPhone.Tag = "0";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(289, 76);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(89, 12);
            this.label14.TabIndex = 96;
            this.label14.Text = "发件人联系电话";
            // 
            // cmdHCompID
            // 
            this.cmdHCompID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHCompID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHCompID.Image")));
            this.cmdHCompID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHCompID.Location = new System.Drawing.Point(256, 45);
            this.cmdHCompID.Name = "cmdHCompID";
            this.cmdHCompID.Size = new System.Drawing.Size(22, 22);
            this.cmdHCompID.TabIndex = 89;
            this.cmdHCompID.UseVisualStyleBackColor = false;
            this.cmdHCompID.Click += new System.EventHandler(this.cmdHCompID_Click);
            // 
            // txtHSenderName
            // 
            this.txtHSenderName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHSenderName.Location = new System.Drawing.Point(681, 46);
            this.txtHSenderName.Name = "txtHSenderName";
            this.txtHSenderName.Size = new System.Drawing.Size(188, 21);
            this.txtHSenderName.TabIndex = 85;
            this.txtHSenderName.Tag = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(623, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 84;
            this.label3.Text = "发 件 人";
            // 
            // txtHInnerBillNo
            // 
            this.txtHInnerBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHInnerBillNo.Location = new System.Drawing.Point(681, 19);
            this.txtHInnerBillNo.Name = "txtHInnerBillNo";
            this.txtHInnerBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHInnerBillNo.TabIndex = 80;
            // 
            // cmdHDeptID
            // 
            this.cmdHDeptID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHDeptID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHDeptID.Image")));
            this.cmdHDeptID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHDeptID.Location = new System.Drawing.Point(255, 123);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Size = new System.Drawing.Size(22, 22);
            this.cmdHDeptID.TabIndex = 78;
            this.cmdHDeptID.UseVisualStyleBackColor = false;
            this.cmdHDeptID.Click += new System.EventHandler(this.cmdHDeptID_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(28, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 62;
            this.label5.Text = "发件部门";
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.BackColor = System.Drawing.Color.Beige;
            this.txtHDeptID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHDeptID.Location = new System.Drawing.Point(89, 124);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.Size = new System.Drawing.Size(166, 21);
            this.txtHDeptID.TabIndex = 63;
            this.txtHDeptID.Tag = "0";
            this.txtHDeptID.TextChanged += new System.EventHandler(this.txtHDeptID_TextChanged);
            // 
            // txtHRemark
            // 
            this.txtHRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRemark.Location = new System.Drawing.Point(89, 151);
            this.txtHRemark.Multiline = true;
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new System.Drawing.Size(763, 21);
            this.txtHRemark.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(28, 155);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "备    注";
            // 
            // txtHSendAddr
            // 
            this.txtHSendAddr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHSendAddr.Location = new System.Drawing.Point(89, 72);
            this.txtHSendAddr.Name = "txtHSendAddr";
            this.txtHSendAddr.Size = new System.Drawing.Size(188, 21);
            this.txtHSendAddr.TabIndex = 44;
            this.txtHSendAddr.Tag = "0";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(28, 76);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 43;
            this.label16.Text = "发件地址";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(611, 23);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 35;
            this.label10.Text = "内部单据号";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHDate.Location = new System.Drawing.Point(383, 19);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new System.Drawing.Size(188, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(325, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(688, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 86;
            this.label1.Text = "业 务 员";
            this.label1.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Lavender;
            this.panel2.Controls.Add(this.txtHDeleteDate);
            this.panel2.Controls.Add(this.label25);
            this.panel2.Controls.Add(this.txtHDeleteMan);
            this.panel2.Controls.Add(this.label27);
            this.panel2.Controls.Add(this.txtHUpDateDate);
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.txtHUpDater);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.txtHCloseDate);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.txtHCloseMan);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.txtHCheckDate);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.txtHChecker);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.txtHMakeDate);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.txtHMaker);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(41, 673);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1137, 69);
            this.panel2.TabIndex = 32;
            // 
            // txtHDeleteDate
            // 
            this.txtHDeleteDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteDate.Location = new System.Drawing.Point(725, 47);
            this.txtHDeleteDate.Name = "txtHDeleteDate";
            this.txtHDeleteDate.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteDate.TabIndex = 19;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label25.Location = new System.Drawing.Point(666, 50);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "作废日期";
            // 
            // txtHDeleteMan
            // 
            this.txtHDeleteMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteMan.Location = new System.Drawing.Point(725, 12);
            this.txtHDeleteMan.Name = "txtHDeleteMan";
            this.txtHDeleteMan.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteMan.TabIndex = 17;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label27.Location = new System.Drawing.Point(666, 12);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 12);
            this.label27.TabIndex = 16;
            this.label27.Text = "作废人";
            // 
            // txtHUpDateDate
            // 
            this.txtHUpDateDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDateDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDateDate.Location = new System.Drawing.Point(562, 47);
            this.txtHUpDateDate.Name = "txtHUpDateDate";
            this.txtHUpDateDate.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDateDate.TabIndex = 15;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label23.Location = new System.Drawing.Point(503, 47);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 14;
            this.label23.Text = "修改日期";
            // 
            // txtHUpDater
            // 
            this.txtHUpDater.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDater.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDater.Location = new System.Drawing.Point(562, 12);
            this.txtHUpDater.Name = "txtHUpDater";
            this.txtHUpDater.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDater.TabIndex = 13;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label21.Location = new System.Drawing.Point(503, 12);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "修改人";
            // 
            // txtHCloseDate
            // 
            this.txtHCloseDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseDate.Location = new System.Drawing.Point(397, 47);
            this.txtHCloseDate.Name = "txtHCloseDate";
            this.txtHCloseDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseDate.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label19.Location = new System.Drawing.Point(338, 50);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "关闭日期";
            // 
            // txtHCloseMan
            // 
            this.txtHCloseMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseMan.Location = new System.Drawing.Point(396, 13);
            this.txtHCloseMan.Name = "txtHCloseMan";
            this.txtHCloseMan.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseMan.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label17.Location = new System.Drawing.Point(338, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "关闭人";
            // 
            // txtHCheckDate
            // 
            this.txtHCheckDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCheckDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCheckDate.Location = new System.Drawing.Point(234, 47);
            this.txtHCheckDate.Name = "txtHCheckDate";
            this.txtHCheckDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCheckDate.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Location = new System.Drawing.Point(175, 50);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "审核日期";
            // 
            // txtHChecker
            // 
            this.txtHChecker.BackColor = System.Drawing.Color.Transparent;
            this.txtHChecker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHChecker.Location = new System.Drawing.Point(234, 13);
            this.txtHChecker.Name = "txtHChecker";
            this.txtHChecker.Size = new System.Drawing.Size(98, 15);
            this.txtHChecker.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label13.Location = new System.Drawing.Point(175, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "审核人";
            // 
            // txtHMakeDate
            // 
            this.txtHMakeDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHMakeDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMakeDate.Location = new System.Drawing.Point(71, 47);
            this.txtHMakeDate.Name = "txtHMakeDate";
            this.txtHMakeDate.Size = new System.Drawing.Size(98, 15);
            this.txtHMakeDate.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label11.Location = new System.Drawing.Point(12, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "制单日期";
            // 
            // txtHMaker
            // 
            this.txtHMaker.BackColor = System.Drawing.Color.Transparent;
            this.txtHMaker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMaker.Location = new System.Drawing.Point(71, 13);
            this.txtHMaker.Name = "txtHMaker";
            this.txtHMaker.Size = new System.Drawing.Size(98, 15);
            this.txtHMaker.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label8.Location = new System.Drawing.Point(12, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "制单人";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(41, 692);
            this.panel1.TabIndex = 33;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(1178, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(39, 692);
            this.panel3.TabIndex = 34;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grdMain.Location = new System.Drawing.Point(41, 271);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(1137, 383);
            this.grdMain.TabIndex = 44;
            this.grdMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grdMain_Scroll);
            this.grdMain.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
            this.grdMain.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellLeave);
            this.grdMain.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            this.grdMain.RowHeadersWidthChanged += new System.EventHandler(this.grdMain_RowHeadersWidthChanged);
            this.grdMain.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdMain_EditingControlShowing);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.Color.Khaki;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(41, 654);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(1137, 19);
            this.grdSum.TabIndex = 45;
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new System.Drawing.Point(809, 543);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new System.Drawing.Size(25, 24);
            this.grdPrint.TabIndex = 46;
            this.grdPrint.Visible = false;
            // 
            // txtHWHID
            // 
            this.txtHWHID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHWHID.Location = new System.Drawing.Point(55, 77);
            this.txtHWHID.Name = "txtHWHID";
            this.txtHWHID.Size = new System.Drawing.Size(166, 21);
            this.txtHWHID.TabIndex = 63;
            this.txtHWHID.Tag = "0";
            // 
            // OF_ReceiveExpressBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(1217, 742);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.P1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Tool);
            this.Controls.Add(this.grdPrint);
            this.ForeColor = System.Drawing.Color.Black;
            this.KeyPreview = true;
            this.Name = "OF_ReceiveExpressBill";
            this.Text = "收件单编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.OF_ReceiveExpressBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OF_ReceiveExpressBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OF_ReceiveExpressBill_FormClosing);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            this.gbUp.ResumeLayout(false);
            this.gbUp.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ToolStrip Tool;
        private ToolStripButton yl, xz, xg, sc, bc, fq, sh, qsh, sz, syz, xyz, mz, tc, redblue, dy, set;
        private Label lblCaption;
        private Label label2;
        private TextBox txtHBillNo;
        private ToolStripSeparator toolStripSeparator2, toolStripSeparator1, toolStripSeparator3, toolStripSeparator4, toolStripSeparator5, toolStripSeparator14;
        private TextBox txtHCompID;
        private ToolStripSeparator toolStripSeparator6;
        private Label label4;
        private ToolStripDropDownButton qt;
        private Panel P1;
        private GroupBox gbUp;
        private Panel panel2;
        /// <summary>
        /// The grid text editor currently subscribed to EditingControl_KeyDown; null between edits.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        private Label txtHMaker;
        private Label label8;
        private Label txtHUpDateDate;
        private Label label23;
        private Label txtHUpDater;
        private Label label21;
        private Label txtHCloseDate;
        private Label label19;
        private Label txtHCloseMan;
        private Label label17;
        private Label txtHCheckDate;
        private Label label15;
        private Label txtHChecker;
        private Label label13;
        private Label txtHMakeDate;
        private Label label11;
        private Label txtHDeleteDate;
        private Label label25;
        private Label txtHDeleteMan;
        private Label label27;
        private Timer timer1;
        private ToolStripButton AddRow,DelRow,mrlk,bclk;
        private ToolStripSeparator toolStripSeparator8,toolStripSeparator12,toolStripSeparator11,toolStripSeparator10;
        #endregion

        private DateTimePicker dtpHDate;
        private Label label9;
        private ToolStripSeparator toolStripSeparator9;
        private Label label10;
        private TextBox txtHRemark;
        private Label label20;
        /// <summary>
        /// Created anew by Sub_SetReport before every print or preview, so it is not valid until a
        /// template has been chosen.
        /// </summary>
        private gregn6Lib.GridppReport Report;

        /// <summary>
        /// True in Add and Change, false in Query; passed to AllowEdit in grdMain_CellBeginEdit and
        /// tested in grdMain_CellLeave.
        /// </summary>
        public bool grdStatus;//控制单元格样式开关
        private ToolStripMenuItem 隐藏列设置ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem 复制单据ToolStripMenuItem;
        private ToolStripMenuItem 审核ToolStripMenuItem;
        private Panel panel1;
        private Panel panel3;
        private DataGridView grdMain;
        private DataGridView grdSum;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem 作废ToolStripMenuItem;
        private ToolStripMenuItem 撤销作废ToolStripMenuItem;
        private ToolStripMenuItem 关闭ToolStripMenuItem;
        private ToolStripMenuItem 反关闭ToolStripMenuItem;
        private ToolStripMenuItem 反审核ToolStripMenuItem;
        private PictureBox pic1;
        private Label label5;
        private TextBox txtHWHID;
        private Button cmdHWHID;
        private DataGridView grdPrint;
        private Button cmdHCompID;
        private Button cmdHDeptID;
        private Label label1;
        private TextBox txtHDeptID;
        private TextBox txtHSenderName;
        private Label label3;
        private TextBox txtHInnerBillNo;
        private Button cmdHMaterID;
        private Label label7;
        private TextBox txtHMaterID;
        private TextBox txtHQty;
        private Label label12;
        private TextBox txtHRecerID;
        private Label label28;
        private TextBox txtHRecerLinkPhone;
        private Label label26;
        private TextBox txtHRecAddr;
        private Label label18;
        private TextBox txtHSenderMobPhone;
        private Label label22;
        private TextBox txtHSenderLinkPhone;
        private Label label14;
        private TextBox txtHSendAddr;
        private Label label16;
        private TextBox txtHBagPiece;
        private Label label32;
        private TextBox txtHRecerMobPhone;
        private Label label29;
        private TextBox txtHBagRemark;
        private Label label33;
        private Button cmdHRecerID;

        /// <summary>
        /// 填充报表
        /// </summary>
        private void ReportBeforePostRecord()
        {
            // Called by the report before it posts the header; field names must match the
            // template's fields, and any failure, including a missing field, is caught and shown
            // instead of stopping the print.
            try
            {
                Report.FieldByName("单据号").AsString = txtHBillNo.Text;
                // The date is written with DateTime.ToString's default format for the current
                // culture.
                Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
                Report.FieldByName("部门").AsString = txtHDeptID.Text;

                Report.FieldByName("表头备注").AsString = txtHRemark.Text;

            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败!表头：" + ex.Message);
            }
        }

        /// <summary>
        /// 填充打印表体数据
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            // Detail rows come from grdMain through the shared helper, using grdPrint and the
            // quantity column; any error is caught and reported as a detail failure.
            try
            {
                BLL.Utility.FillRecordToReport(Report, grdMain, this.grdPrint, HQtyCol);

            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败!表体：" + ex.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object per call means the two handlers are attached once to that object
            // and never stacked on an earlier one; the template is loaded from the Report folder
            // under AppPath.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

    }
}
