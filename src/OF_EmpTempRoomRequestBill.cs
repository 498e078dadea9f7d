/*
 * Edits one temporary room request bill: header fields sit in gbUp, detail rows in grdMain with
 * totals in grdSum, and audit names and dates in panel2. BillOld holds the bill on screen, keyed
 * by its HInterID, while BillNew is rebuilt from the controls on each save. BillStatus (view, new
 * or edit) decides, through Sub_OperStatus, which buttons and inputs are live. Each status action
 * checks a permission, asks an Xt_BaseBillFun guard, calls the DAL and then reloads through
 * Sub_ShowBill. The first bill is shown or started from timer1, once, after Load; printing loads a
 * chosen template and fills it through report callbacks.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using DAL;
using Pub_Class;
using BLL;
using Model;
using DBUtility;
using gregn6Lib;

namespace DORRENOR
{
    public partial class OF_EmpTempRoomRequestBill : Form
    {
        public OF_EmpTempRoomRequestBill()
        {
            InitializeComponent();
        }

        #region 窗体级变量
        /// <summary>
        /// Bill written on save. Sub_SaveBill replaces it with a fresh object and fills omodel and
        /// DetailColl from the controls, and Sub_AddBill replaces it too, so nothing in it survives
        /// from one save to the next.
        /// </summary>
        public DAL.ClsOF_EmpTempRoomRequestBill BillNew = new DAL.ClsOF_EmpTempRoomRequestBill();
        /// <summary>
        /// Bill currently on screen. Navigation, edit, delete and every status action read its
        /// omodel.HInterID. Sub_ShowBill reloads it from that id before drawing, so setting
        /// HInterID and calling Sub_ShowBill is enough to display a stored bill.
        /// </summary>
        public DAL.ClsOF_EmpTempRoomRequestBill BillOld = new DAL.ClsOF_EmpTempRoomRequestBill();

        /// <summary>
        /// Set true after any successful save, delete or status change. It is public, so the code
        /// that opened the form can see whether data changed; nothing in this form resets it.
        /// </summary>
        public bool BillChange; 
        /// <summary>
        /// Current mode. bsView shows a stored bill read-only, while bsNew and bsEdit unlock gbUp
        /// and the grid. The toolbar only follows it when Sub_OperStatus runs, so that call must
        /// come after each change.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;

        /// <summary>
        /// Column indexes in grdMain, from 0 to 25. initGrid sets ColumnCount to 26 to match, so a
        /// new column needs a new constant and a larger count. The three ID columns carry the keys
        /// that are saved, while the number and name columns beside them are for display.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HEmpNameCol = 2;
        public const short HCompNameCol = 3;
        public const short HLinkPhoneCol = 4;
        public const short HBuildingNumberCol = 5;
        public const short HBuildingNameCol = 6;
        public const short HHouseTypeNumberCol = 7;
        public const short HHouseTypeNameCol = 8;
        public const short HDormNumberCol = 9;
        public const short HDormNameCol = 10;
        public const short HRemarkCol = 11;
        public const short HSourceInterIDCol = 12;
        public const short HSourceEntryIDCol = 13;
        public const short HSourceBillNoCol = 14;
        public const short HSourceBillTypeCol = 15;
        public const short HRelationQtyCol = 16;
        public const short HRelationMoneyCol = 17;
        public const short HCloseManCol = 18;
        public const short HEntryCloseDateCol = 19;
        public const short HCloseTypeCol = 20;
        public const short HEntryIDCol = 21;
        public const short HSourceQtyCol = 22;
        public const short HBuildingIDCol = 23;
        public const short HDormIDCol = 24;
        public const short HHouseTypeIDCol = 25;
        /// <summary>
        /// Links grdMain with the totals grid grdSum. Load wires both grids into it, and AddRow,
        /// DelRow and every SetSumGrid call work through it.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// Text editor of the grdMain cell now in edit mode, with this form's KeyDown handler
        /// attached. EditingControlShowing sets it and CellEndEdit clears it, so it is null
        /// whenever no text cell is being edited.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        //打印报表
        private GridppReport Report;

        /// <summary>
        /// True in new and edit mode and false in view mode; Sub_OperStatus sets it. Grid key
        /// handling, CellLeave and the begin-edit check all test it.
        /// </summary>
        public bool grdStatus;
        #endregion

        #region 系统设置常量
        /// <summary>
        /// Bill type code passed to the attachment dialog and to the print template dialog.
        /// Attachments are looked up by this code plus the bill number.
        /// </summary>
        public const string ModName = "7815";
        public const string ModCaption = "临时入住申请";
        public const string ModRightName = "OF_EmpTempRoomRequestBill";
        /// <summary>
        /// Permission names given to ClsPub.Security_Log. Edit guards both edit and delete, Check
        /// guards check and uncheck, Close guards close and reopen, and Delete guards void and
        /// unvoid.
        /// </summary>
        public const string ModRightNameEdit = "OF_EmpTempRoomRequestBill_Edit";
        public const string ModRightNameCheck = "OF_EmpTempRoomRequestBill_Check";
        public const string ModRightNameClose = "OF_EmpTempRoomRequestBill_Close";
        public const string ModRightNameDelete = "OF_EmpTempRoomRequestBill_Delete";
        public const string ModRightNameMoney = "OF_EmpTempRoomRequestBill_Money";
        public const string ModRightNameQty = "OF_EmpTempRoomRequestBill_Qty";
        #endregion

        #region 按钮
        /// <summary>
        /// The 其他 drop-down repeats the close, reopen, check, uncheck, void and unvoid actions.
        /// Each menu handler calls the same Sub_ routine as the matching toolbar path, so the rules
        /// live in one place.
        /// </summary>
        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {//反审核
            Sub_AbandonCheck();
        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {//关闭
            Sub_CloseBill();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {//审核
            Sub_CheckBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {//反关闭
            Sub_Cancel();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {//作废
            Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {//撤销作废
            Sub_AbandonCancelltion();
        }

        /// <summary>
        /// Lets the user pick hidden columns for grdMain under this form's name. HideGridView then
        /// applies the saved choice again so the grid reflects it at once, and only after that is
        /// the dialog disposed.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide Gridform = new BLL.Gy_GridView_Hide();
            Gridform.KeyItem = this.Name;
            Gridform.oGrd = grdMain;
            Gridform.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
            Gridform.Dispose();
        }

        /// <summary>
        /// Opens the attachment list for this bill, keyed by ModName and whatever number txtHBillNo
        /// shows at that moment.
        /// </summary>
        private void fj_Click(object sender, EventArgs e)
        {//关联附件
            BLL.Xt_File Gridform = new BLL.Xt_File();
            Gridform.HBillType = ModName;
            Gridform.HBillNo = txtHBillNo.Text;
            Gridform.ShowDialog();
        }

        private void 复制单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {//复制
            Sub_CopyBill();
        }

        #endregion

        #region 子程序
        /// <summary>
        /// Resets the form for a blank bill. Xt_BaseBillFun clears the inputs inside gbUp, and the
        /// audit labels are emptied except the maker, which shows the current user. initGrid then
        /// rebuilds grdMain's columns. Sub_ShowBill calls this before filling, so values from the
        /// previous bill never remain.
        /// </summary>
        public void Sub_ClearBill()
        {//清空单据
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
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
            
            initGrid();
        }

        /// <summary>
        /// Switches the shown bill to edit mode after a chain of checks, in order: the edit right,
        /// a fresh reload of BillOld, an empty checker, HBillStatus not above 1, and the shared
        /// Fun_AllowEditBill rule. The first failing check shows its message and ends the method.
        /// </summary>
        private void Sub_EditBill()
        {//编辑单据
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            // The reload makes the checks below see the stored state rather than the values on
            // screen. A failed load stops the edit.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
            }
            else
                if (BillOld.omodel.HChecker != "")
                {
                    MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                }
                else if (BillOld.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                }
                else if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sErrInfo))
                {
                    MessageBox.Show(sErrInfo + "，不允许修改", "提示");
                }
                else
                {
                    // Only the mode changes here. The controls keep the values already shown, and
                    // these become the starting point of the edit. The bill number is locked and
                    // the updater label shows the current user.
                    BillStatus = ClsPub.Enum_BillStatus.bsEdit;
                    Sub_OperStatus();
                    txtHUpDater.Text = ClsPub.CurUserName;
                    txtHBillNo.Enabled = false;
                }
        }

        /// <summary>
        /// Deletes the shown bill after the same reload and state checks as editing, plus the
        /// Fun_AllowDeleteBill rule and a user confirmation. The right it asks for is the edit
        /// right.
        /// </summary>
        private void Sub_DeleteBill()
        {//删除单据
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
            }
            else
                if (BillOld.omodel.HChecker != "")
                {
                    MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                }
                else
                    if (BillOld.omodel.HBillStatus > 1)
                    {
                        MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                    }
                    else if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sErrInfo))
                    {
                        MessageBox.Show(sErrInfo + "，不允许删除", "提示");
                    }
                    else if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                        {
                            MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                        }
                        else
                        {
                            BillChange = true;
                            MessageBox.Show("删除成功", "提示");

                            // After the delete, navigation starts from the deleted bill's number,
                            // which txtHBillNo still holds. The checks below treat HInterID 0 as
                            // "no bill found". Example: deleting the last of three bills finds no
                            // next bill, so Sub_Prev shows the second one; deleting the only bill
                            // finds neither and clears the form.
                            BillOld = new ClsOF_EmpTempRoomRequestBill();

                            Sub_Next();
                            if (this.BillOld.omodel.HInterID == 0)
                            {
                                Sub_Prev();
                            }
                            if (this.BillOld.omodel.HInterID == 0)
                            {
                                Sub_ClearBill();
                            }
                            BillStatus = ClsPub.Enum_BillStatus.bsView;
                            Sub_OperStatus();
                        }
                    }
        }

        /// <summary>
        /// Stores grdMain's current column widths under this form's name. FormClosing does the same
        /// on every close, and mrlk goes back to the default widths.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {//保存列宽
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        /// <summary>
        /// Row insertion and removal go through oSumGrid, which knows both grdMain and grdSum.
        /// Sub_OperStatus enables these two buttons only in new and edit mode.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {//增行
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {//删行
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {//默认列宽
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        /// <summary>
        /// Discards unsaved changes only in new or edit mode, and only after confirmation. It then
        /// jumps to the first bill, not back to the bill that was being edited. In view mode the
        /// call does nothing.
        /// </summary>
        private void Sub_AbandonBill()
        {//放弃单据
            if (BillStatus == ClsPub.Enum_BillStatus.bsNew || BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// Draws a one-pixel gray underline below each of the ten audit labels on panel2, from the
        /// label's left edge to its right edge along its bottom. Example: txtHMaker at (71, 13),
        /// with size 98 by 15, gets a line from (71, 28) to (169, 28). The Pen and the Graphics are
        /// disposed at the end because both hold GDI handles.
        /// </summary>
        private void OF_EmpTempRoomRequestBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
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
            p.Dispose();
            g.Dispose();

        }

        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Only wires oSumGrid and sets the captions. The bill itself is loaded on timer1's first
        /// tick, so BillStatus and BillOld, both public, can still be set after construction. NoCol
        /// gets 1, the value of HSnoCol.
        /// </summary>
        private void OF_EmpTempRoomRequestBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;

            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Loads the first bill into a new BillOld. When there is none, the form switches to
        /// new-bill mode instead, so an empty table opens ready for input.
        /// </summary>
        private void Sub_First()
        {//第一张
            BillStatus = ClsPub.Enum_BillStatus.bsView;
            this.BillOld = new ClsOF_EmpTempRoomRequestBill();
            if (this.BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        /// <summary>
        /// Finds the bill before the number in txtHBillNo rather than before BillOld's id, so the
        /// text box must still hold the current number. BillStatus becomes bsView even when no
        /// earlier bill exists, but the buttons are refreshed only when Sub_ShowBill runs.
        /// </summary>
        private void Sub_Prev()
        {//上一张
            BillStatus = ClsPub.Enum_BillStatus.bsView;
            if (this.BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Mirrors Sub_Prev in the other direction. At the last bill the lookup returns false and
        /// the form stays as it is.
        /// </summary>
        private void Sub_Next()
        {//下一张
            BillStatus = ClsPub.Enum_BillStatus.bsView;
            if (this.BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Unlike Sub_First, finding no bill here leaves the form unchanged instead of starting a
        /// new bill.
        /// </summary>
        private void Sub_Last()
        {//最后一张
            BillStatus = ClsPub.Enum_BillStatus.bsView;
            this.BillOld = new ClsOF_EmpTempRoomRequestBill();
            if (this.BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Checks the shown bill in three steps: the check right, then Fun_AllowCheckBill against
        /// BillOld as last loaded, then the DAL call by HInterID. On success Sub_ShowBill reloads,
        /// so the labels, buttons and stamp follow the stored state. On failure the message left in
        /// ClsPub.sExeReturnInfo is shown.
        /// </summary>
        private void Sub_CheckBill()
        {//审核当前单据
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许审核", "提示");
            }
            else if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reverses a check under the same check right and with the same reload on success.
        /// Fun_AllowAbandonCheckBill decides whether the bill may be unchecked.
        /// </summary>
        private void Sub_AbandonCheck()
        {//反审核
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许反审核", "提示");
            }
            else if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Closes the bill under the close right. After the reload, a checker together with a
        /// non-empty close man makes Sub_OperStatus show the closed stamp and disable uncheck.
        /// </summary>
        private void Sub_CloseBill()
        {//关闭
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许关闭", "提示");
            }
            else if (BillOld.CloseBill(this.BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Reopens a closed bill through CancelClose under the close right; the 反关闭 menu item leads
        /// here.
        /// </summary>
        private void Sub_Cancel()
        {//恢复
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许恢复", "提示");
            }
            else if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Voids the bill under the delete right. Once it is reloaded, a non-empty delete man makes
        /// Sub_OperStatus disable edit, delete, save, check and uncheck and show the deleted stamp.
        /// </summary>
        private void Sub_Cancelltion()
        {//作废
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许作废", "提示");
            }
            else if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Undoes a void under the delete right. The reload lets Sub_OperStatus recompute the
        /// buttons and the stamp from the stored delete man.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {//撤销作废
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许恢复正常", "提示");
            }
            else if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Each toolbar handler below forwards to a single Sub_ routine. Sub_OperStatus decides
        /// which of these buttons can be clicked in each mode.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {//新增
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
        {//反审核
            Sub_AbandonCheck();
        }

        private void gb_Click(object sender, EventArgs e)
        {//关闭
            Sub_CloseBill();
        }

        private void hf_Click(object sender, EventArgs e)
        {//反关闭
            Sub_Cancel();
        }

        private void zf_Click(object sender, EventArgs e)
        {//作废
            Sub_Cancelltion();
        }

        private void zc_Click(object sender, EventArgs e)
        {//撤销作废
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
            this.Close();
        }

        /// <summary>
        /// Enables or disables the whole header group at once, and colours grdMain with the shared
        /// edit or view colour. Grid cells are guarded separately through grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {//控制录入框有效性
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
        /// Turns the shown bill into a new one without clearing it. The header and grid keep their
        /// values, a new bill number is generated, the maker and make date are reset, and the other
        /// audit labels are emptied. BillOld still points at the source bill, but with bsNew the
        /// next save goes to AddBill and creates a separate record.
        /// </summary>
        private void Sub_CopyBill()
        {//复制单据
            BillStatus = ClsPub.Enum_BillStatus.bsNew;
            Sub_OperStatus();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = ClsPub.GetServerDate(-1);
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
        {//复制
            Sub_CopyBill();
        }
        #endregion

        /// <summary>
        /// Runs once: the timer disables itself first, since the designer enables it with the
        /// default interval. In bsView it shows the bill whose HInterID is in BillOld; in any other
        /// status it starts a new bill and sets up the sum grid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();

            if (BillStatus == ClsPub.Enum_BillStatus.bsView)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            }
        }

        /// <summary>
        /// Saves grdMain's column widths on every close, whether or not the bill was saved. A
        /// pending new or edited bill is not prompted for here.
        /// </summary>
        private void OF_EmpTempRoomRequestBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.bsNew;
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        /// <summary>
        /// Starts a blank bill. Both bill objects are replaced, so no id from the previous bill can
        /// reach the save. The buttons then switch to new mode, the form is cleared, and a fresh
        /// bill number is generated and focused for editing.
        /// </summary>
        private void Sub_AddBill()
        {//增加单据
            BillNew = new ClsOF_EmpTempRoomRequestBill();
            BillOld = new ClsOF_EmpTempRoomRequestBill();
            BillStatus = ClsPub.Enum_BillStatus.bsNew;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// Applies BillStatus to the toolbar, the header inputs, grdStatus and the stamp picture.
        /// New and edit mode set everything the same way: saving, abandoning and row editing are
        /// on, while navigation and printing are off. View mode reads the audit labels rather than
        /// BillOld, so it must run after those labels are filled.
        /// </summary>
        public void Sub_OperStatus()
        {//操作状态及按钮状态变化
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.bsView:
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

                    // Three exclusive cases. No checker means a plain editable bill. A checker
                    // without a close man means checked, with uncheck allowed. A checker with a
                    // close man means closed, and only navigation, new, preview and exit stay on.
                    // Example: checker filled and close man empty takes the middle branch and
                    // shows Checked.jpg.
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
                        if ((txtHCloseMan.Text.Trim() == "") && (txtHChecker.Text.Trim() != ""))
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            // Image.FromFile throws when the stamp file is missing under
                            // AppPath/Pic, so all three pictures must be present for view mode to
                            // work.
                            Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                        }
                        else
                        {
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                        }
                    // A void overrides the stamp chosen above. Whatever the check and close state,
                    // a non-empty delete man locks all editing and status buttons and shows
                    // Deleted.jpg.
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
                    // View mode always locks the header and marks the grid as not editable through
                    // grdStatus.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                case ClsPub.Enum_BillStatus.bsNew:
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
                case ClsPub.Enum_BillStatus.bsEdit:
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
            }
        }

        /// <summary>
        /// 显示BillOld中的单据：表头、表体，然后设置状态
        /// </summary>
        public void Sub_ShowBill()
        {
            // One employee view object serves three lookups. Each GetInfoByID overwrites its
            // omodel, so every name is read in the same expression as its lookup. An id that is
            // not found shows an empty name but is still stored in Tag.
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            // BillOld is reloaded by its own HInterID before anything is cleared, so a failed load
            // leaves the previous screen in place.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();

            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // Text is set before Tag, so each box's TextChanged handler runs before the stored id
            // is put in place. Sub_AllowSave and Sub_SaveBill later read the ids back from Tag.
            txtHManagerID.Text = oEmp.GetInfoByID(BillOld.omodel.HManagerID) ? oEmp.omodel.HName : "";
            txtHManagerID.Tag = BillOld.omodel.HManagerID;
            txtHKeepID.Text = oEmp.GetInfoByID(BillOld.omodel.HKeepID) ? oEmp.omodel.HName : "";
            txtHKeepID.Tag = BillOld.omodel.HKeepID;
            txtHDeptID.Text = oDept.GetInfoByID(BillOld.omodel.HDeptID) ? oDept.omodel.HName : "";
            txtHDeptID.Tag = BillOld.omodel.HDeptID;
            txtHEmpID.Text = oEmp.GetInfoByID(BillOld.omodel.HEmpID) ? oEmp.omodel.HName : "";
            txtHEmpID.Tag = BillOld.omodel.HEmpID;
            txtHRequestNote.Text = BillOld.omodel.HRequestNote;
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
            DataTable oNames = new SQLHelper.ClsCN().Query("select * from h_v_OF_EmpTempRoomRequestBillSub where HInterID=@p0 order by HEntryID", BillOld.omodel.HInterID);
            // oNames comes from the detail view, ordered by HEntryID, and supplies the building,
            // house type and dorm codes and names; the detail objects carry only the ids. Row i of
            // oNames is paired with DetailColl[i], so both must hold the same rows in the same
            // order, and oNames.Rows[i] throws if the view returns fewer rows. The grid is only
            // enlarged here, never shrunk.
            if (grdMain.RowCount < BillOld.DetailColl.Count)
            {
                grdMain.RowCount = BillOld.DetailColl.Count;
            }
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                Model.ClsOF_EmpTempRoomRequestBillSub Item = BillOld.DetailColl[i];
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

                // The three id columns are hidden. Their visible code and name neighbours come
                // from the view row, not from the detail object.
                grdMain.Rows[i].Cells[HBuildingIDCol].Value = Item.HBuildingID;
                grdMain.Rows[i].Cells[HBuildingNumberCol].Value = oRow["HBuildingNumber"];
                grdMain.Rows[i].Cells[HBuildingNameCol].Value = oRow["HBuildingName"];
                grdMain.Rows[i].Cells[HHouseTypeIDCol].Value = Item.HHouseTypeID;
                grdMain.Rows[i].Cells[HHouseTypeNumberCol].Value = oRow["HHouseTypeNumber"];
                grdMain.Rows[i].Cells[HHouseTypeNameCol].Value = oRow["HHouseTypeName"];
                grdMain.Rows[i].Cells[HDormIDCol].Value = Item.HDormID;
                grdMain.Rows[i].Cells[HDormNumberCol].Value = oRow["HDormNumber"];
                grdMain.Rows[i].Cells[HDormNameCol].Value = oRow["HDormName"];
                grdMain.Rows[i].Cells[HEmpNameCol].Value = Item.HEmpName;
                grdMain.Rows[i].Cells[HCompNameCol].Value = Item.HCompName;
                grdMain.Rows[i].Cells[HLinkPhoneCol].Value = Item.HLinkPhone;
            }
            // The sum grid is refreshed before Sub_OperStatus sets the buttons from the labels
            // just filled.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            Sub_OperStatus();
        }

        /// <summary>
        /// Validates before saving. The reception department and reception person must have a
        /// non-zero id in Tag, the trimmed bill number must pass IsExistBillNo, and at least one
        /// grid row must be non-empty. Manager and dorm keeper are optional. The first failure
        /// shows a message and returns false.
        /// </summary>
        private bool Sub_AllowSave()
        {
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("接待部门没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("接待人没有选择！", "提示");
                return false;
            }
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), BillStatus, this.BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            //表体信息
            bool IsHaveOne = false;
            // Stops at the first non-empty row. An all-empty grid is refused even when the header
            // is complete.
            for (int i = 0; i < this.grdMain.RowCount; i++)
            {
                if (!this.IsNullRow(i))
                {
                    IsHaveOne = true;
                    break;
                }
            }
            if (!IsHaveOne)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }
        //保存单据
        private bool Sub_SaveBill()
        {
            // A fresh BillNew is built on every attempt, so a failed save leaves nothing in it for
            // the next try.
            ClsOF_EmpTempRoomRequestBillSub Model = new ClsOF_EmpTempRoomRequestBillSub();
            BillNew = new DAL.ClsOF_EmpTempRoomRequestBill();
            this.lblCaption.Focus();
            if (!Sub_AllowSave())
            {
                return false;
            }
            // In edit mode BillNew takes BillOld's id, so ModifyBill updates that record;
            // bsCopyNew does the same. In bsNew the id is left for AddBill.
            if (this.BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            }
            else if (this.BillStatus == ClsPub.Enum_BillStatus.bsCopyNew)
            {
                BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            }
            int iYear = 0;
            int iPeriod = 0;
            string sErrInfo = "";
            // The bill date must fall in an accounting year and period that Fun_AllowYearPeriod
            // accepts. The helper returns both numbers, which are stored on the header.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref sErrInfo))
            {//年度会计期间检查
                MessageBox.Show(sErrInfo, "提示");
                return false;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            
            BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();
            // Header people and department are saved from the Tag ids, not from the visible names.
            // An id of 0 counts as "none chosen", as Sub_AllowSave's checks show.
            BillNew.omodel.HManagerID = ClsPub.isLong(this.txtHManagerID.Tag);
            BillNew.omodel.HKeepID = ClsPub.isLong(this.txtHKeepID.Tag);
            BillNew.omodel.HDeptID =  ClsPub.isLong(this.txtHDeptID.Tag);
            BillNew.omodel.HEmpID = ClsPub.isLong(this.txtHEmpID.Tag);
            BillNew.omodel.HRequestNote = this.txtHRequestNote.Text.Trim();

            BillNew.DetailColl = new System.Collections.Generic.List<ClsOF_EmpTempRoomRequestBillSub>();
            // Only rows with a non-zero building id are saved. HEntryID is the grid row index plus
            // one, so skipped rows leave gaps: if rows 0 and 2 are filled and row 1 is empty, they
            // are saved with entry ids 1 and 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HBuildingIDCol].Value) != 0)
                {
                    Model = new ClsOF_EmpTempRoomRequestBillSub();
                    Model.HEntryID = i + 1;
                    Model.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    Model.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    Model.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    Model.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    Model.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    Model.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    Model.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    Model.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    Model.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    Model.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    Model.HBuildingID = ClsPub.isLong(grdMain.Rows[i].Cells[HBuildingIDCol].Value);
                    Model.HDormID = ClsPub.isLong(grdMain.Rows[i].Cells[HDormIDCol].Value);
                    Model.HHouseTypeID = ClsPub.isLong(grdMain.Rows[i].Cells[HHouseTypeIDCol].Value);
                    Model.HEmpName = ClsPub.isStrNull(grdMain.Rows[i].Cells[HEmpNameCol].Value);
                    Model.HCompName = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCompNameCol].Value);
                    Model.HLinkPhone = ClsPub.isStrNull(grdMain.Rows[i].Cells[HLinkPhoneCol].Value);
                    BillNew.DetailColl.Add(Model);
                }
            }
            bool bRes;
            // Only bsNew adds a record; every other status modifies the record named by BillNew's
            // id.
            if (BillStatus == ClsPub.Enum_BillStatus.bsNew)
            {
                bRes = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bRes = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (bRes)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                // After an add, BillOld takes the id that AddBill left in BillNew, and the bill is
                // reloaded so the screen shows what was stored. After an edit the form only
                // returns to view mode, without reloading.
                if (BillStatus == ClsPub.Enum_BillStatus.bsNew)
                {
                    BillStatus = ClsPub.Enum_BillStatus.bsView;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.bsView;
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

        //表格
        private void initGrid()
        {
            // Sets 26 columns, one per index constant. initGridFst prepares the grid under this
            // form's name before the headers below are set.
            this.grdMain.ColumnCount = 26;
            DBUtility.Xt_BaseBillFun.initGridFst(this.grdMain, this.Name );
            grdMain.Columns[HBuildingIDCol].HeaderText = "所属楼号ID";
            grdMain.Columns[HBuildingNumberCol].HeaderText = "所属楼号代码";
            grdMain.Columns[HBuildingNameCol].HeaderText = "所属楼号";
            grdMain.Columns[HHouseTypeIDCol].HeaderText = "申请房间类型ID";
            grdMain.Columns[HHouseTypeNumberCol].HeaderText = "申请房间类型代码";
            grdMain.Columns[HHouseTypeNameCol].HeaderText = "申请房间类型";
            grdMain.Columns[HDormIDCol].HeaderText = "申请房间ID";
            grdMain.Columns[HDormNumberCol].HeaderText = "申请房间代码";
            grdMain.Columns[HDormNameCol].HeaderText = "申请房间";
            
            grdMain.Columns[HEmpNameCol].HeaderText = "申请人";
            grdMain.Columns[HCompNameCol].HeaderText = "所属单位";
            grdMain.Columns[HLinkPhoneCol].HeaderText = "申请人电话";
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
            // The tag, entry id and three id columns stay hidden; users see codes and names
            // instead.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HBuildingIDCol].Visible = false;
            grdMain.Columns[HDormIDCol].Visible = false;
            grdMain.Columns[HHouseTypeIDCol].Visible = false;
            ClsPub.Security_Log(ModRightNameMoney, 1, false, ClsPub.CurUserName);
            // w is a comma-separated list of column indexes built from the constants; with the
            // current values it reads "4,5,9,7,2,3,11". It is passed to initGridLast together with
            // u and oSumGrid.
            string w = HLinkPhoneCol.ToString() + ","
                + HBuildingNumberCol.ToString() + ","
                + HDormNumberCol.ToString() + ","
                + HHouseTypeNumberCol.ToString() + ","
                + HEmpNameCol.ToString() + ","
                + HCompNameCol.ToString() + ","
                + HRemarkCol.ToString();
            string u = "00";
            Xt_BaseBillFun.initGridLast(w, u, oSumGrid);
        }

        private void RowCount(int sRow, int sTag)
        {//行求和
            if (IsNullRow(sRow))
            {
                return;
            }
        }
        public void ReCountAllRow()
        {
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                if (!IsNullRow(i))
                {
                    RowCount(i, 0);
                }
            }
        }
        /// <summary>
        /// Reports whether a cell may be edited. The building and dorm name columns return false,
        /// because Sub_GridKey fills them through the pickers. Any other column clears
        /// oSumGrid.EditStatus and returns true.
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            int sRow = oCell.Row;
            int sCol = oCell.Col;
            if (sCol == HBuildingNameCol)
            {
                return false;
            }
            if (sCol == HDormNameCol)
            {
                return false;
            }
            this.oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            return true;
        }



        //大部分单据需要点击表头或按键弹出主信息后满足先决条件所做操作
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Key handling is ignored in view mode. EditStatus is raised before any picker opens.
            if (!grdStatus) { return; }
            this.oSumGrid.EditStatus = true;

            switch (sKeyCode)
            {
                // 118 is Keys.F7. In a code column it opens the matching picker, which writes the
                // id, code and name into the row. The code is then copied into the open editor:
                // ending the edit commits the editor's text to the cell, which would otherwise
                // replace the picked code with whatever was typed. 117, Keys.F6, does nothing.
                case 118:
                    {
                        switch (sCol)
                        {
                            case HBuildingNumberCol:
                                ClsBaseSelect.SetGridByBui(grdMain, sRow, HBuildingIDCol, HBuildingNumberCol, HBuildingNameCol);
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HBuildingNumberCol].Value);
                                break;
                            case HDormNumberCol:
                                ClsBaseSelect.SetGridByDorm(grdMain, sRow, HDormIDCol, HDormNumberCol, HDormNameCol);
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HDormNumberCol].Value);
                                break;
                            case HHouseTypeNumberCol:
                                ClsBaseSelect.SetGridByHouseType(grdMain, sRow, HHouseTypeIDCol, HHouseTypeNumberCol, HHouseTypeNameCol);
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HHouseTypeNumberCol].Value);
                                break;
                        }
                    }
                    break;
                case 117:
                    break;
            }
        }

        #region 表头控件
        //主管
        private void cmdHManagerID_Click(object sender, EventArgs e)
        {

            // The employee picker serves the manager, dorm keeper and reception person boxes, and
            // the department box has its own. Each box's TextChanged handler calls
            // ClsPub_BLL.Sub_ClearText on that same box.
            ClsBaseSelect.SetTextByEmp(this.txtHManagerID);
        }

        private void txtHManagerID_TextChanged(object sender, EventArgs e)
        {//赋值

            ClsPub_BLL.Sub_ClearText(this.txtHManagerID);
        }
        //宿管员代码
        private void cmdHKeepID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect.SetTextByEmp(this.txtHKeepID);
        }

        private void txtHKeepID_TextChanged(object sender, EventArgs e)
        {//赋值
            ClsPub_BLL.Sub_ClearText(this.txtHKeepID);
        }
        //接待人
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect.SetTextByEmp(this.txtHEmpID);
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {//赋值
            ClsPub_BLL.Sub_ClearText(this.txtHEmpID);
        }
        //接待部门
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect.SetTextByDept(this.txtHDeptID);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {//赋值
            ClsPub_BLL.Sub_ClearText(this.txtHDeptID);
        }

        private void txtHExRate_TextChanged(object sender, EventArgs e)
        {//汇率改变
            ReCountAllRow();
        }
        #endregion

        #region 表体事件
        /// <summary>
        /// Emptiness test used by Sub_AllowSave and ReCountAllRow, delegated to Xt_BaseBillFun with
        /// grdMain.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, 23, this.grdMain);
        }

        /// <summary>
        /// The edit is cancelled whenever AllowEdit returns true for the current column. AllowEdit
        /// receives grdStatus and oSumGrid, so the view-mode rule is applied inside it.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(this.grdStatus, this.oSumGrid, iCol))
            e.Cancel = true;
        }

        /// <summary>
        /// Keeps grdSum in step with grdMain after scrolling, then shows the current row again
        /// through oSumGrid.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// Refreshes the sum grid, then detaches the KeyDown handler and forgets the editor.
        /// DataGridView reuses its editing control, so without removing the handler each new edit
        /// would add another one, and F7 would open the picker several times.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            RowCount(e.RowIndex,0);			
		     if (EditingControl != null)
		     {
		         EditingControl.KeyDown -= new KeyEventHandler(this.EditingControl_KeyDown);
		         EditingControl = null;
		     }	
        }

        /// <summary>
        /// Only in new or edit mode is the sum grid refreshed when a cell is left.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus) { return; }
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            if (!this.CheckGridRow(oSumGrid.OldCell.Row))
            { return; }
        }

        /// <summary>
        /// A change to column widths re-runs SetSumGrid so grdSum follows grdMain's layout; the row
        /// header width handler below does the same.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        /// <summary>
        /// Hooks KeyDown on the text editor each time a cell enters edit mode. Other editor types
        /// are not hooked, so F7 works only in text cells.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                    if (e.Control is DataGridViewTextBoxEditingControl)
                    {
                        EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                        EditingControl.KeyDown += new KeyEventHandler(this.EditingControl_KeyDown);
                    }
            }
        }

        /// <summary>
        /// Forwards the pressed key together with grdMain's current row and column; a cell is in
        /// edit mode here, so both exist.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

         private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }


        #endregion

        #region 打印相关
        /// <summary>
        /// Preview: the template dialog picks a file, and only an OK result builds the report and
        /// previews it. The dialog is disposed in both cases.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {//打印预览
            BLL.Gy_OpenTmp form = new BLL.Gy_OpenTmp();
            form.sBillName = ModName;
            form.sBillModel = ModCaption;
            form.ShowDialog();
            if (form.OKTag == ClsPub.Enum_OKTag.tagok)
            {
                Sub_SetReport(form.sOpenTmp);
                Report.PrintPreview(true);
            }
            form.Dispose();
        }

        /// <summary>
        /// Report callback that fills the three header fields by name. dtpHDate.Value.ToString()
        /// includes the time part and uses the current culture's format. Any exception is shown in
        /// a message instead of stopping the print.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            try
            {// 在这里准备多组报表数据，表头表体
                Report.FieldByName("单据号").AsString = txtHBillNo.Text;
                Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
                Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
            }
            catch (System.Exception E)
            {
                MessageBox.Show("打印失败!表头：" + E.Message);
            }
        }
        /// <summary>
        /// Report callback for the detail records. FillRecordToReport receives the report, grdMain,
        /// an empty DataTable and 23. Errors are reported the same way as for the header.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            try
            {
                //准备报表的表体记录数据源，DataTable类型
                System.Data.DataTable dsTmp = new System.Data.DataTable();
                Utility.FillRecordToReport(Report, grdMain, dsTmp, 23);
            }
            catch (System.Exception E)
            {
                MessageBox.Show("打印失败!表体：" + E.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object is made for every preview or print, so the two handlers are
            // attached once per object and never stack. The template is read from the Report
            // folder under AppPath.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }
        #endregion

        #region 新增函数

        /// <summary>
        /// Opens only the template dialog; no report is built or printed afterwards.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {//打印设置
            BLL.Gy_OpenTmp form = new BLL.Gy_OpenTmp();
            form.sBillName = ModName;
            form.sBillModel = ModCaption;
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// Same flow as preview, but the report is sent to Print instead.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {//直接打印
            BLL.Gy_OpenTmp form = new BLL.Gy_OpenTmp();
            form.sBillName = ModName;
            form.sBillModel = ModCaption;
            form.ShowDialog();
            if (form.OKTag == ClsPub.Enum_OKTag.tagok)
            {
                Sub_SetReport(form.sOpenTmp);
                Report.Print(true);
            }
            form.Dispose();
        }
        #endregion
    }
}
