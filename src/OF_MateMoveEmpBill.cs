/*
 * Edits an item handover bill, which has a header (original department, receiving department,
 * original holder, receiver, manager, date and notes) and a grid of item lines with quantity,
 * price and amount. BillOld holds the bill on screen and is reloaded from the database before
 * every edit, delete or status change. Sub_SaveBill builds a fresh BillNew from the controls and
 * writes it either as a new bill or as a change to an existing one. BillStatus (scan, add or
 * modify) is the shared mode: each action sets it and then calls Sub_OperStatus, which enables the
 * toolbar buttons and the header group to match. Red bills store negative quantities and amounts,
 * but users enter and see them as positive numbers. The first timer tick, not the Load handler,
 * shows a bill or opens a new one, and printing loads a report template that the user picks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SQLHelper;
using DBUtility;
using Pub_Class;
using Model;
using BLL;

namespace DORRENOR
{
    public partial class OF_MateMoveEmpBill : Form
    {
        public OF_MateMoveEmpBill()
        {
            InitializeComponent();
        }

        #region 变量
        //单据列序号
        public const short HTagCol = 0;
        /// <summary>
        /// Column indexes into grdMain. initGrid creates exactly 24 columns, so these run from 0 to
        /// 23 and HEntryIDCol must stay the last one. Changing a value moves data between columns
        /// in Sub_ShowBill, Sub_SaveBill, Sub_WriteInForm and the F7 lookup all at once.
        /// </summary>
        public const short HSnoCol = 1;
        public const short HMaterIDCol = 2;
        public const short HMaterNumberCol = 3;
        public const short HMaterNameCol = 4;
        public const short HMaterModelCol = 5;
        public const short HUnitIDCol = 6;
        public const short HUnitNumberCol = 7;
        public const short HUnitNameCol = 8;
        public const short HQtyMustCol = 9;
        public const short HQtyCol = 10;
        public const short HPriceCol = 11;
        public const short HMoneyCol = 12;
        public const short HRemarkCol = 13;
        public const short HSourceInterIDCol = 14;
        public const short HSourceEntryIDCol = 15;
        public const short HSourceBillNoCol = 16;
        public const short HSourceBillTypeCol = 17;
        public const short HRelationQtyCol = 18;
        public const short HRelationMoneyCol = 19;
        public const short HCloseManCol = 20;
        public const short HEntryCloseDateCol = 21;
        public const short HCloseTypeCol = 22;
        public const short HEntryIDCol = 23;


        /// <summary>
        /// ModName is the key for both the print template list in Gy_OpenTmp and the source-bill
        /// list loaded into cmbSourceBillType. Of the right names, only the _Edit, _Check, _Close
        /// and _Delete ones are passed to ClsPub.Security_Log in this form.
        /// </summary>
        public const string ModName = "7805";              //对应模板中
        public const string ModCaption = "物品移交单";              //表单抬头
        public const string ModRightName = "OF_MateMoveEmpBill";          //对应系统表Flevel值
        public const string ModRightNameEdit = "OF_MateMoveEmpBill_Edit";      //修改模块权限
        public const string ModRightNameCheck = "OF_MateMoveEmpBill_Check";     //审核模块权限
        public const string ModRightNameClose = "OF_MateMoveEmpBill_Close";     //关闭模块权限
        public const string ModRightNameDelete = "OF_MateMoveEmpBill_Delete";    //删除模块权限
        public const string ModRightNameMoney = "OF_MateMoveEmpBill_Money";     //查看金额权限
        public const string ModRightNameQty = "OF_MateMoveEmpBill_Qty";       //查看数量权限

        /// <summary>
        /// BillNew is recreated on each save and each new bill. BillOld holds what is displayed,
        /// and its omodel.HInterID is the key used by every check, close, delete and reload call.
        /// </summary>
        public DAL.ClsOF_MateMoveEmpBill BillNew = new DAL.ClsOF_MateMoveEmpBill();    //保存时新单据
        public DAL.ClsOF_MateMoveEmpBill BillOld = new DAL.ClsOF_MateMoveEmpBill();    //显示时老单据
        /// <summary>
        /// Set to true after any successful save, delete, check, close or cancel. It is public so
        /// the opener can read it, and this form never sets it back to false.
        /// </summary>
        public Boolean BillChange = false;              //判断单据是否在编辑状态时发生了改变
        /// <summary>
        /// Current mode; Sub_OperStatus reads it to enable buttons, and Sub_SaveBill reads it to
        /// choose between AddBill and ModifyBill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;         //单据状态
        public long KeyID = 0;       //当前单据的InterID  
        /// <summary>
        /// True only in add or modify mode. Sub_GridKey and grdMain_CellLeave check it, and it is
        /// passed to Xt_BaseBillFun.AllowEdit when a cell edit starts.
        /// </summary>
        public bool grdStatus = false;            //表格编辑状态

        /// <summary>
        /// Linked to grdMain and grdSum in the Load handler. It totals the columns that initGrid
        /// lists in sSumCols.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();                        //表格合计

        /// <summary>
        /// Replaced by a new report object every time Sub_SetReport runs for print or preview.
        /// </summary>
        private gregn6Lib.GridppReport Report = default(gregn6Lib.GridppReport);     //报表

        /// <summary>
        /// The text box the grid shows while a cell is being edited. Its KeyDown is hooked when the
        /// editor appears and unhooked when the edit ends, so only one handler is attached per
        /// edit.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl = null;     //表格列绑定的键盘按下时间

        #endregion

        #region 过程

        /// <summary>
        /// Clears the header controls inside gbUp and the status labels, and puts the current user
        /// in as maker. It then rebuilds the grid columns through initGrid, which reads
        /// redblue.Checked at that moment.
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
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
            initGrid();     //初始化Grid
        }


        /// <summary>
        /// 编辑单据
        /// </summary>
        private void Sub_EditBill()
        {
            // The edit right is checked first; without it the method returns and the bill stays in
            // scan mode.
            if (!ClsPub.Security_Log(OF_MateMoveEmpBill.ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrMsg = ""; //修改单据前的可修改判断
            // Reloads BillOld from the database, so the checks below see the bill's stored state
            // rather than what was loaded when it was shown.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrMsg))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A non-empty checker means the bill is checked, and an HBillStatus above 1 also
            // blocks editing. Each early return leaves BillStatus unchanged.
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
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sErrMsg))
            {
                MessageBox.Show(sErrMsg + "，不允许修改", "提示");
                return;
            }
            // Switching to modify enables the header and grid through Sub_OperStatus. The bill
            // number stays locked in this mode, and the current user is shown as updater.
            BillStatus = ClsPub.Enum_BillStatus.enmModify;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }


        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Delete is gated by the same edit right (ModRightNameEdit) and the same
            // checked/status rules as Sub_EditBill.
            if (!ClsPub.Security_Log(OF_MateMoveEmpBill.ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrMsg = ""; //删除单据前的可修改判断
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrMsg))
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
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sErrMsg))
            {
                MessageBox.Show(sErrMsg + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The database delete runs only after the user confirms. A failure shows the
                // reason from ClsPub.sExeReturnInfo and keeps the bill on screen.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // After a delete, BillOld is emptied. Sub_Next then searches from
                    // txtHBillNo.Text, which still holds the deleted number. If no later bill sets
                    // an InterID, Sub_Prev tries the earlier one; if neither finds a bill, the
                    // screen is cleared.
                    BillOld = new DAL.ClsOF_MateMoveEmpBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    // The form returns to scan mode even when the screen was cleared because no
                    // bills remain.
                    BillStatus = ClsPub.Enum_BillStatus.enmScan;
                    Sub_OperStatus();
                }
            }
        }
        #endregion

        #region 表格
        /// <summary>
        /// Saves the current grdMain column widths under this form's Name; mrlk_Click restores the
        /// default layout under the same key.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row insertion and removal go through oSumGrid, so the grid it is linked to in the
            // Load handler is the one changed.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, Name);
        }

        #endregion


        private void Sub_AbandonBill()
        {
            // Acts only while adding or modifying; in scan mode nothing happens.
            if (BillStatus == ClsPub.Enum_BillStatus.enmAdd || BillStatus == ClsPub.Enum_BillStatus.enmModify)  //编辑状态
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Discarding reloads the first bill, not the one shown before editing.
                    // Sub_First opens a new empty bill if none exist.
                    Sub_First();
                }
            }
        }

        private void OF_MateMoveEmpBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a grey 1-pixel line along the bottom edge (Top + Height) of each status label
            // in panel2. It runs on every form paint and disposes the pen and graphics afterwards.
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

        /// <summary>
        /// Empty; the first timer tick calls it before a bill is shown.
        /// </summary>
        private void Sub_ControlLocation()
        {
        }

        private void OF_MateMoveEmpBill_Load(object sender, EventArgs e)
        {
            // Links the totals helper to the main and sum grids and tells it which column holds
            // the row number. No bill is loaded here; that waits for timer1's first tick.
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.enmScan;
            // A fresh BillOld is used so the lookup does not depend on the bill currently shown.
            // When no bill exists, the form switches to a new bill instead.
            BillOld = new DAL.ClsOF_MateMoveEmpBill();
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
        {
            // Reuses BillOld and searches from the bill number on screen. BillStatus is set to
            // scan before the lookup even when no neighbour is found and nothing is redrawn.
            BillStatus = ClsPub.Enum_BillStatus.enmScan;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.enmScan;
            // Same as Sub_Prev, but searches for the bill after the current number.
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.enmScan;
            // A fresh BillOld is used for the lookup. If no bill is found, BillOld stays empty and
            // the screen is not redrawn.
            BillOld = new DAL.ClsOF_MateMoveEmpBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_CheckBill()
        {
            // The pattern shared by the following status actions is: permission check, then a rule
            // check in Xt_BaseBillFun whose message gets the action appended, then the DAL call by
            // InterID.
            if (!ClsPub.Security_Log(OF_MateMoveEmpBill.ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrMsg = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sErrMsg))
            {
                MessageBox.Show(sErrMsg + "，不允许审核", "提示");
                return;
            }
            // On success the bill is shown again, so the stamp, status labels and buttons reflect
            // the new state. On failure the stored reason is shown.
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

        private void Sub_AbandonCheck()
        {
            // Reversing a check uses the same check right as checking.
            if (!ClsPub.Security_Log(OF_MateMoveEmpBill.ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrMsg = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sErrMsg))
            {
                MessageBox.Show(sErrMsg + "，不允许反审核", "提示");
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

        private void Sub_CloseBill()
        {
            // Closing requires the close right; Sub_Cancel below reopens a closed bill under the
            // same right.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrMsg = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErrMsg))
            {
                MessageBox.Show(sErrMsg + "，不允许关闭", "提示");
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
            }
        }

        private void Sub_Cancel()
        {
            // Undoes a close through CancelClose, following the same permission, rule-check and
            // reload pattern.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrMsg = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErrMsg))
            {
                MessageBox.Show(sErrMsg + "，不允许恢复", "提示");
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

        private void Sub_Cancelltion()
        {
            // Voiding requires the delete right; Sub_AbandonCancelltion reverses it under the same
            // right.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrMsg = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErrMsg))
            {
                MessageBox.Show(sErrMsg + "，不允许作废", "提示");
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
            }
        }

        private void Sub_AbandonCancelltion()
        {
            // Restores a voided bill through AbandonCancelltion once the rule check passes.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrMsg = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErrMsg))
            {
                MessageBox.Show(sErrMsg + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("撤销作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void xz_Click(object sender, EventArgs e)
        {
            // The red flag is cleared before Sub_AddBill because initGrid, called inside it, reads
            // the flag. A new bill from this button therefore always starts as a blue bill.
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
        /// The gb, hf, zf and zc handlers call the same procedures as the matching items in the qt
        /// drop-down menu.
        /// </summary>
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

        /// <summary>
        /// The four navigation buttons map to Sub_First, Sub_Prev, Sub_Next and Sub_Last; each
        /// leaves the form in scan mode.
        /// </summary>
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
            Close();
        }

        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Only the header group box is enabled or disabled here. For the grid, only the
            // background colour changes; whether cells can be edited depends on grdStatus and
            // AllowEdit.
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
            // Keeps the header and grid values of the bill on screen but gets a new number and
            // clears the status labels. Add mode makes Sub_SaveBill call AddBill, so the copy
            // becomes a separate bill. BillOld still points to the source bill.
            BillStatus = ClsPub.Enum_BillStatus.enmAdd;
            Sub_OperStatus();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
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

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer disables itself first, so this body runs only once, after the form has
            // loaded.
            timer1.Enabled = false;

            Sub_ControlLocation();
            // Whatever BillStatus holds when the timer fires decides whether an existing bill is
            // shown or a new one is opened.
            if (BillStatus == ClsPub.Enum_BillStatus.enmScan)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        private void OF_MateMoveEmpBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Before closing, the mode is set to add and the column layout is saved under the
            // form's Name.
            BillStatus = ClsPub.Enum_BillStatus.enmAdd;
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }

        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so no InterID from a previous bill survives into the
            // new one.
            BillNew = new DAL.ClsOF_MateMoveEmpBill();
            BillOld = new DAL.ClsOF_MateMoveEmpBill();
            BillStatus = ClsPub.Enum_BillStatus.enmAdd;
            // Sub_OperStatus must run before the bill number box gets focus, because it enables
            // gbUp and a disabled control cannot take focus.
            Sub_OperStatus();
            Sub_ClearBill();
            // CreateBillCode produces the next number for BillNew.BillType. The box stays editable
            // in add mode, and Sub_AllowSave checks it for duplicates.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        public void Sub_OperStatus()    /*状态切换*/
        {
            switch (BillStatus)
            {
                // Scan mode enables navigation, new, edit and delete, and disables the row, save,
                // cancel and red/blue buttons. The branches below then tighten this from the
                // status labels that Sub_ShowBill fills.
                case ClsPub.Enum_BillStatus.enmScan:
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
                    // Three cases: with no checker the bill can be checked; if it is checked but
                    // not closed, only reverse check is allowed and the checked stamp is shown;
                    // otherwise it is checked and closed, so check, reverse check, edit and delete
                    // are all off.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // Stamp images are read from the Pic folder under ClsPub.AppPath on every
                        // call.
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
                    // A voider overrides the earlier cases: every editing and checking button is
                    // turned off and the voided stamp replaces any other.
                    if (txtHDeleteMan.Text.Trim() != "")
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
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Add and modify set identical states: navigation, new, edit, delete and check are
                // off; rows, save and cancel are on; the header and grid become editable; the
                // stamp is hidden.
                case ClsPub.Enum_BillStatus.enmAdd:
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
                case ClsPub.Enum_BillStatus.enmModify:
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
            }
        }

        /// <summary>
        /// 显示BillOld中的单据：表头、表体，然后设置状态
        /// </summary>
        public void Sub_ShowBill()
        {
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            // Reloads BillOld by its InterID. If that fails, the message is shown and the screen
            // keeps whatever it showed before.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // The red flag is set before Sub_ClearBill, so initGrid picks the grid mode and source
            // list that fit this bill.
            redblue.Checked = BillOld.omodel.HRedBlueFlag;
            Sub_ClearBill();

            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // Each name comes from the department or employee view, and is empty if the ID is not
            // found. The Tag is written after the Text, so the ID is the last value set whatever
            // the TextChanged handler does; Sub_SaveBill reads the Tag.
            txtHOldDeptID.Text = oDept.GetInfoByID(BillOld.omodel.HOldDeptID) ? oDept.omodel.HName : "";
            txtHOldDeptID.Tag = BillOld.omodel.HOldDeptID;
            txtHDeptID.Text = oDept.GetInfoByID(BillOld.omodel.HDeptID) ? oDept.omodel.HName : "";
            txtHDeptID.Tag = BillOld.omodel.HDeptID;
            txtHKeeperID.Text = oEmp.GetInfoByID(BillOld.omodel.HKeeperID) ? oEmp.omodel.HName : "";
            txtHKeeperID.Tag = BillOld.omodel.HKeeperID;
            txtHEmpID.Text = oEmp.GetInfoByID(BillOld.omodel.HEmpID) ? oEmp.omodel.HName : "";
            txtHEmpID.Tag = BillOld.omodel.HEmpID;
            txtHManagerID.Text = oEmp.GetInfoByID(BillOld.omodel.HManagerID) ? oEmp.omodel.HName : "";
            txtHManagerID.Tag = BillOld.omodel.HManagerID;
            txtHExplanation.Text = BillOld.omodel.HExplanation;
            txtHInnerBillNo.Text = BillOld.omodel.HInnerBillNo;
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

            //表体：值取自单据(红字单据存负数，显示正数)，代码和名称取自视图
            int iSign = BillOld.omodel.HRedBlueFlag ? -1 : 1;
            // Codes and names come from the view and are paired with DetailColl by position, so
            // both must list the entries in the same order, with one view row per detail.
            DataTable oNames = new ClsCN().Query("select * from h_v_OF_MateMoveEmpBillSub where HInterID=@p0 order by HEntryID", BillOld.omodel.HInterID);
            // The grid only grows here; it is never shrunk to fit a bill with fewer lines.
            if (grdMain.RowCount < BillOld.DetailColl.Count)
            {
                grdMain.RowCount = BillOld.DetailColl.Count;
            }
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                ClsOF_MateMoveEmpBillSub Item = BillOld.DetailColl[i];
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
                grdMain.Rows[i].Cells[HMaterIDCol].Value = Item.HMaterID;
                grdMain.Rows[i].Cells[HMaterNumberCol].Value = oRow["HMaterNumber"];
                grdMain.Rows[i].Cells[HMaterNameCol].Value = oRow["HMaterName"];
                grdMain.Rows[i].Cells[HMaterModelCol].Value = oRow["HMaterModel"];
                grdMain.Rows[i].Cells[HUnitIDCol].Value = Item.HUnitID;
                grdMain.Rows[i].Cells[HUnitNumberCol].Value = oRow["HUnitNumber"];
                grdMain.Rows[i].Cells[HUnitNameCol].Value = oRow["HUnitName"];
                grdMain.Rows[i].Cells[HQtyMustCol].Value = Item.HQtyMust;
                grdMain.Rows[i].Cells[HQtyCol].Value = iSign * Item.HQty;
                grdMain.Rows[i].Cells[HPriceCol].Value = Item.HPrice;
                grdMain.Rows[i].Cells[HMoneyCol].Value = iSign * Item.HMoney;
            }
            // Totals are refreshed once all lines are written, then Sub_OperStatus sets the
            // buttons from the labels filled above.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            Sub_OperStatus();
        }

        private bool Sub_AllowSave()
        {
            // Checks run in a fixed order: original department, department, original holder,
            // receiver, bill number, duplicate number, then at least one line. The first failure
            // focuses its field and stops the check. The manager is optional.
            if (ClsPub.isLong(txtHOldDeptID.Tag) == 0)
            {
                MessageBox.Show("原部门没有选择！", "提示");
                txtHOldDeptID.Focus();
                return false;
            }

            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                txtHDeptID.Focus();
                return false;
            }


            if (ClsPub.isLong(txtHKeeperID.Tag) == 0)
            {
                MessageBox.Show("原有人没有选择！", "提示");
                txtHKeeperID.Focus();
                return false;
            }

            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("接收人没有选择！", "提示");
                txtHEmpID.Focus();
                return false;
            }

            if (ClsPub.isStrNull(txtHBillNo.Text) == "")
            {
                MessageBox.Show("单据号不能为空！", "提示");
                txtHBillNo.Focus();
                return false;
            }
            // The current mode and BillOld's InterID are passed along, so a modified bill is not
            // counted as a duplicate of itself.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            bool bExist = false;
            // A line counts when IsNullRow says its material ID column is filled; one such line is
            // enough.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    bExist = true;
                    break;
                }
            }

            if (!bExist)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }

            return true;
        }

        private Boolean Sub_SaveBill()
        {
            // BillNew is rebuilt on every save, so nothing from an earlier failed attempt carries
            // over.
            BillNew = new DAL.ClsOF_MateMoveEmpBill();

            // Moves focus off the grid so a cell still being edited is committed before the values
            // are read.
            lblCaption.Focus();
            if (!Sub_AllowSave()) return false;

            // In modify mode the new object takes the existing InterID, so ModifyBill updates that
            // bill. Sub_CopyBill sets add mode, so copies go through AddBill.
            if (BillStatus == ClsPub.Enum_BillStatus.enmModify) BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            if (BillStatus == ClsPub.Enum_BillStatus.enmCopy) BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            int i;
            bool ok;
            // Year and period are always stored as 0 from this form.
            int HYear = 0;
            int HPeriod = 0;
            BillNew.omodel.HYear = HYear;
            BillNew.omodel.HPeriod = HPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = Convert.ToDateTime(dtpHDate.Value);
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HOldDeptID = ClsPub.isLong(txtHOldDeptID.Tag);
            BillNew.omodel.HKeeperID = ClsPub.isLong(txtHKeeperID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HManagerID = ClsPub.isLong(txtHManagerID.Tag);
            BillNew.omodel.HExplanation = ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = ClsPub.isStrNull(txtHInnerBillNo.Text);
            BillNew.omodel.HRedBlueFlag = redblue.Checked;
            BillNew.DetailColl = new List<ClsOF_MateMoveEmpBillSub>();

            //--保存明细数据
            for (i = 0; i <= grdMain.RowCount - 1; i++)
            {
                // Grid rows without a material ID are skipped. HEntryID is the grid position plus
                // 1, so filled rows 0 and 2 are saved as entries 1 and 3.
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    ClsOF_MateMoveEmpBillSub BillSub = new ClsOF_MateMoveEmpBillSub();
                    BillSub.HEntryID = i + 1;
                    BillSub.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    BillSub.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    BillSub.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    BillSub.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    BillSub.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    BillSub.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    BillSub.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);

                    BillSub.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    BillSub.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    BillSub.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);

                    BillSub.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    BillSub.HUnitID = ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);
                    // A missing unit or a quantity of 0 or less aborts the whole save and names
                    // the row, numbered from 1. Nothing is written in that case.
                    if (BillSub.HUnitID == 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，计量单位没有选择");
                        return false;
                    }
                    BillSub.HQtyMust = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyMustCol].Value);
                    BillSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    // The positive check runs on the entered value before any sign change, so red
                    // bills are entered with positive quantities.
                    if (BillSub.HQty <= 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，实收数量不能为0或者小于0");
                        return false;
                    }
                    // For red bills the quantity and amount are negated, but the price is stored
                    // as entered.
                    if (redblue.Checked)
                    {
                        BillSub.HQty = -BillSub.HQty;
                        BillSub.HMoney = -ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    }
                    else
                    {
                        BillSub.HQty = BillSub.HQty;
                        BillSub.HMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    }
                    BillSub.HPrice = ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    BillNew.DetailColl.Add(BillSub);
                }
            }

            if (BillStatus == ClsPub.Enum_BillStatus.enmAdd)
            {
                // Add mode inserts a new bill; any other mode updates the bill with BillNew's
                // InterID.
                ok = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                ok = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (ok)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                if (BillStatus == ClsPub.Enum_BillStatus.enmAdd)
                {
                    BillStatus = ClsPub.Enum_BillStatus.enmScan;
                    // After an insert, BillOld takes the InterID that BillNew holds, so
                    // Sub_ShowBill reloads the bill just saved.
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.enmModify)
                {
                    BillStatus = ClsPub.Enum_BillStatus.enmScan;
                    Sub_ShowBill();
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


        private void initGrid()
        {
            //--构造表格列
            grdMain.ColumnCount = 24;
            // The column count set just above must match the index constants. initGridFst applies
            // any layout saved under the form's Name before the headers are renamed.
            Xt_BaseBillFun.initGridFst(grdMain, Name);
            grdMain.Columns[HMaterIDCol].HeaderText = "物料ID";
            grdMain.Columns[HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            grdMain.Columns[HUnitNumberCol].HeaderText = "计量单位代码";
            grdMain.Columns[HUnitNameCol].HeaderText = "计量单位名称";
            grdMain.Columns[HQtyMustCol].HeaderText = "应发数量";
            grdMain.Columns[HQtyCol].HeaderText = "实发数量";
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

            //--根据数据表设置Grid表头格式
            grdMain.Columns[HTagCol].Visible = false;
            // ID, source, relation and line-close columns are hidden. Save and show still read and
            // write them by index.
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HUnitIDCol].Visible = false;
            grdMain.Columns[HSourceInterIDCol].Visible = false;
            grdMain.Columns[HSourceEntryIDCol].Visible = false;
            grdMain.Columns[HSourceBillNoCol].Visible = false;
            grdMain.Columns[HSourceBillTypeCol].Visible = false;
            grdMain.Columns[HRelationQtyCol].Visible = false;
            grdMain.Columns[HRelationMoneyCol].Visible = false;
            grdMain.Columns[HCloseManCol].Visible = false;
            grdMain.Columns[HEntryCloseDateCol].Visible = false;
            grdMain.Columns[HCloseTypeCol].Visible = false;
            //--设置是对齐方式
            string sAlignment = HQtyCol + "," + HMaterNumberCol + "," + HUnitNumberCol + "," + HQtyCol
                + "," + HPriceCol + "," + HMoneyCol + "," + HRemarkCol;
            // Quantity, required quantity and amount are totalled in grdSum; Sub_RowCount keeps
            // amount in step with quantity and price.
            string sSumCols = HQtyCol + "," + HQtyMustCol + "," + HMoneyCol;

            // The grid is set to red or normal edit mode according to redblue.Checked at the time
            // of the call.
            Xt_BaseBillFun.initGridLast(sAlignment, sSumCols, oSumGrid);
            //--设置表格列是否可以编辑，如果是红字则设置不可编辑，否则可以编辑
            if (redblue.Checked)
                oSumGrid.SetGridRedMain();
            else
                oSumGrid.SetGridMain();
            // The source-type list is reloaded for this bill type and colour. Setting
            // SelectedIndex to 0 needs at least one item returned.
            BLL.ClsPub_BLL.GetBillSource(ModName, redblue.Checked, cmbSourceBillType);
            cmbSourceBillType.SelectedIndex = 0;
        }
        public void Sub_RowCount(int sRow, int sCol)
        {
            // Empty rows are skipped. Otherwise the BLL routine recalculates the row from the
            // quantity, price and amount columns, depending on which column sCol names.
            if (IsNullRow(sRow)) return;
            ClsPub_BLL.Sub_RowCount(grdMain, sRow, sCol, HQtyCol, HPriceCol, HMoneyCol);
        }

        public void ReCountAllRow()
        {
            // Recalculates every filled row as though its quantity had just changed.
            for (int cRow = 0; cRow < grdMain.Rows.Count; cRow++)
            {
                if (!IsNullRow(cRow))
                {
                    Sub_RowCount(cRow, HQtyCol);
                }
            }
        }


        /// <summary>
        /// 检查网格行某一个单元格的合法性
        /// </summary>
        /// <param name="oCell"></param>
        /// <returns></returns>
        public bool CheckGridCell(Cell oCell)
        {
            // Returns false for the material code and unit name columns. For any other column it
            // clears the EditStatus flag that Sub_GridKey sets, and returns true.
            int gCol = oCell.Col;

            if (gCol == HMaterNumberCol)
            {
                return false;
            }

            if (gCol == HUnitNameCol)
            {
                return false;
            }
            oSumGrid.EditStatus = false;
            return true;
        }



        /// <summary>
        /// 检查网格的一行的合法性
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool CheckGridRow(int Row)
        {
            // Accepts every row, so the check in grdMain_CellLeave never stops anything.
            return true;
        }


        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Material_View oMaterial = new DAL.ClsGy_Material_View();     //物料
            DAL.ClsGy_Unit_View oUnit = new DAL.ClsGy_Unit_View();                    //计量单位
            // Keys do nothing outside add or modify mode. Only key code 118, the F7 key, is
            // handled.
            if (!grdStatus) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case 118:                                                       /*f7*/
                    switch (sCol)
                    {
                        case HMaterNumberCol:
                            {
                                // The text typed in the cell filters the material list. Each
                                // chosen material fills one row, starting at sRow and moving down;
                                // a material whose GetInfoByID fails still takes up a row index
                                // but leaves that row untouched.
                                oMaterial.WherePart = oEdit.Text;
                                if (oMaterial.RefreshViewMul())
                                {
                                    int i = 0;
                                    foreach (Model.ClsGy_Material_Model oM in oMaterial.omodelList)
                                    {
                                        if (oMaterial.GetInfoByID(oM.HItemID))
                                        {
                                            // Keeps about ten spare rows below the one being
                                            // filled. For example, with 20 rows and sRow 12, 12 >
                                            // 10 adds one row before writing.
                                            if (sRow + i > grdMain.Rows.Count - 10)
                                            {
                                                grdMain.Rows.Add();
                                            }
                                            grdMain.Rows[sRow + i].Cells[HMaterIDCol].Value = oMaterial.omodel.HItemID.ToString();                       //物料ID
                                            grdMain.Rows[sRow + i].Cells[HMaterNumberCol].Value = oMaterial.omodel.HNumber.ToString();                       //物料代码
                                            grdMain.Rows[sRow + i].Cells[HMaterNameCol].Value = oMaterial.omodel.HName.ToString();                           //物料名称
                                            grdMain.Rows[sRow + i].Cells[HMaterModelCol].Value = oMaterial.omodel.HModel.ToString();                         //物料规格
                                            if (oUnit.GetInfoByID(oMaterial.omodel.HUnitID))
                                            {
                                                grdMain.Rows[sRow + i].Cells[HUnitIDCol].Value = oUnit.omodel.HItemID;
                                                grdMain.Rows[sRow + i].Cells[HUnitNameCol].Value = oUnit.omodel.HName;
                                                grdMain.Rows[sRow + i].Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                                            }
                                            // A new line starts with quantity 1; the unit is
                                            // filled only when the material's unit is found.
                                            grdMain.Rows[sRow + i].Cells[HQtyCol].Value = 1;
                                        }
                                        i++;
                                    }
                                }
                                // The editor text is reset to the first row's code, so ending the
                                // edit commits that code rather than the filter text that was
                                // typed.
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                            }
                            break;
                        case HUnitNumberCol:
                            // Opens the unit picker for this row and fills its unit ID, code and
                            // name. The editor text is then synced the same way.
                            BLL.ClsBaseSelect.SetGridByUnit(grdMain, sRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitNumberCol].Value);
                            break;
                    }
                    break;
            }
        }



        private bool IsNullRow(int Row)
        {
            // A row is empty when its material ID column is empty, as judged by Xt_BaseBillFun.
            return Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Uses the current cell's column and cancels the edit whenever AllowEdit returns true
            // for the mode and column.
            int Col = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, Col))
            {
                e.Cancel = true;
                return;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps the totals row aligned with the scrolled grid and shows the current row in it.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Totals and the edited row are recalculated, then the F7 handler is removed so the
            // next EditingControlShowing attaches it only once.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_RowCount(e.RowIndex, e.ColumnIndex);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= EditingControl_KeyDown;
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // In scan mode leaving a cell does nothing; otherwise totals are refreshed and the
            // left row is checked.
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row)) { return; }
        }




        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text box editors get the KeyDown hook; other editor types get no F7 handling.
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = e.Control as DataGridViewTextBoxEditingControl;
                    EditingControl.KeyDown += EditingControl_KeyDown;
                }
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the key value and the current row and column to Sub_GridKey, together with
            // the stored editor.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }



        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void yl_Click(object sender, EventArgs e)
        {
            // Preview runs only when the template dialog returns OK; the dialog is disposed either
            // way.
            BLL.Gy_OpenTmp TmpForm = new BLL.Gy_OpenTmp();
            TmpForm.sBillName = ModName;
            TmpForm.sBillModel = ModCaption;
            TmpForm.ShowDialog();
            if (TmpForm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(TmpForm.sOpenTmp);
                Report.PrintPreview(true);
            }
            TmpForm.Dispose();
        }

        private void ReportBeforePostRecord()
        {
            try
            {
                // Fills the template's header fields by name. A field missing from the template
                // throws, and the message is shown instead of being passed on. The field named 业务员
                // receives the receiver's name.
                Report.FieldByName("单据号").AsString = txtHBillNo.Text;
                Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
                Report.FieldByName("部门").AsString = txtHDeptID.Text;
                Report.FieldByName("业务员").AsString = txtHEmpID.Text;
                Report.FieldByName("表头备注").AsString = txtHRemark.Text;
            }
            catch (Exception e)
            {
                MessageBox.Show("打印失败!表头：" + e.Message);
            }
        }

        private void ReportFetchRecordByDataTable()
        {
            try
            {
                // Copies the grid lines into the report, using grdPrint and the material ID
                // column. Errors are reported the same way as for the header.
                BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HMaterIDCol);
            }
            catch (Exception e)
            {
                MessageBox.Show("打印失败!表体：" + e.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // Each call creates a new report, loads the chosen file from the Report folder under
            // AppPath, and attaches both handlers to that new object.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Only opens the template dialog for this bill type; its result is not used here.
            BLL.Gy_OpenTmp TmpForm = new BLL.Gy_OpenTmp();
            TmpForm.sBillName = ModName;
            TmpForm.sBillModel = ModCaption;
            TmpForm.ShowDialog();
            TmpForm.Dispose();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            // Same flow as preview, but sends the report to print.
            BLL.Gy_OpenTmp TmpForm = new BLL.Gy_OpenTmp();
            TmpForm.sBillName = ModName;
            TmpForm.sBillModel = ModCaption;
            TmpForm.ShowDialog();
            if (TmpForm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(TmpForm.sOpenTmp);
                Report.Print(true);
            }
            TmpForm.Dispose();
        }

        /// <summary>
        /// 填充物料清单
        /// </summary>
        /// <param name="oList"></param>
        private void FillSelectData(List<BillSelect> oList)
        {
            DataSet ds;
            ClsCN cn = new ClsCN();
            // The grid is rebuilt, and the totals helper is held under Changelock while lines are
            // written; it is released and the totals recalculated at the end.
            oSumGrid.Changelock = true;
            initGrid();     //初始化Grid
            int l = -1;
            foreach (BillSelect k in oList)
            {
                l++;
                // Only entries with BillType "3708" are written. l counts every entry, so the row
                // filled is the entry's position in oList, while a row is added only for written
                // entries.
                if (k.BillType == "3708")
                {
                    grdMain.Rows.Add();
                    Application.DoEvents();
                    // Loads the source line from the view by main and sub ID. Sub_WriteInForm
                    // reads only its first row.
                    ds = cn.RunProcReturn("select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" + k.BillMainID.ToString() + " and hsubid=" + k.BillSubID.ToString(), "h_v_Sc_ICMOSortBillList_Source");
                    Sub_WriteInForm(ds.Tables[0], l);
                    Application.DoEvents();
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            // The header department is overwritten by each line written, so after FillSelectData
            // the last line's department remains.
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();
            // Column 0 (HTagCol) is stamped with "*"; the quantity, price and amount fields are
            // converted with isDoule.
            grdMain.Rows[i].Cells[0].Value = "*";
            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["产品代码"].ToString();
            grdMain.Rows[i].Cells[HMaterNameCol].Value = oTable.Rows[0]["产品名称"].ToString();
            grdMain.Rows[i].Cells[HMaterModelCol].Value = oTable.Rows[0]["产品规格"].ToString();
            grdMain.Rows[i].Cells[HUnitIDCol].Value = oTable.Rows[0]["HUnitID"].ToString();
            grdMain.Rows[i].Cells[HUnitNumberCol].Value = oTable.Rows[0]["计量单位代码"].ToString();
            grdMain.Rows[i].Cells[HUnitNameCol].Value = oTable.Rows[0]["计量单位名称"].ToString();
            grdMain.Rows[i].Cells[HQtyMustCol].Value = ClsPub.isDoule(oTable.Rows[0]["应收数量"]);
            grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oTable.Rows[0]["实收数量"]);
            grdMain.Rows[i].Cells[HPriceCol].Value = ClsPub.isDoule(oTable.Rows[0]["单价"]);
            grdMain.Rows[i].Cells[HMoneyCol].Value = ClsPub.isDoule(oTable.Rows[0]["金额"]);
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            // The three employee pickers fill their box through SetTextByEmp. Each box's
            // TextChanged passes it to Sub_ClearText.
            BLL.ClsBaseSelect.SetTextByEmp(txtHEmpID);
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHEmpID);
        }

        private void cmdHManagerID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByEmp(txtHManagerID);
        }

        private void txtHManagerID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHManagerID);
        }

        private void cmdHKeeperID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByEmp(txtHKeeperID);
        }

        private void txtHKeeperID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHKeeperID);
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // The department picker fills txtHDeptID; its TextChanged handler follows the same
            // pattern as the employee boxes.
            BLL.ClsBaseSelect.SetTextByDept(txtHDeptID);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHDeptID);
        }

        private void Sub_ChangeSourceBill()
        {
            // Acts only in add or modify mode; in scan mode the toggle made by redblue_Click stays
            // and nothing is reloaded.
            if (BillStatus == ClsPub.Enum_BillStatus.enmAdd || BillStatus == ClsPub.Enum_BillStatus.enmModify)
            {
                // Cancel undoes the toggle that redblue_Click just made, so the bill keeps its
                // colour.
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
                {
                    // On OK the source-type list is reloaded for the new colour and a new bill is
                    // started, discarding all entries made so far.
                    if (!redblue.Checked)
                    {
                        BLL.ClsPub_BLL.GetBillSource(ModName, false, cmbSourceBillType);
                        cmbSourceBillType.SelectedIndex = 0;
                    }
                    else if (redblue.Checked)
                    {
                        BLL.ClsPub_BLL.GetBillSource(ModName, true, cmbSourceBillType);
                        cmbSourceBillType.SelectedIndex = 0;
                    }
                    Sub_AddBill();
                }
            }
        }
        private void redblue_Click(object sender, EventArgs e)
        {
            // The button has no check-on-click setting, so the state is flipped here before
            // Sub_ChangeSourceBill asks for confirmation.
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
        /// 配方分解为物品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fj_Click(object sender, EventArgs e)
        {
            ClsCN oCn = new ClsCN();
            DataSet ds = new DataSet();
            // Expands the chosen material's bill of materials into grid lines. A material and at
            // least one BOM row are required; otherwise a message is shown and the grid is left as
            // it was.
            if (ClsPub.isLong(txtHMaterID.Tag) == 0)
            {
                MessageBox.Show("请选择物料后，点击分解！", "提示");
                return;
            }
            long lMaterID = ClsPub.isLong(txtHMaterID.Tag);
            double dQty = ClsPub.isDoule(txtHQty.Text);
            ds = oCn.RunProcReturn("select * from h_v_Gy_ICBomBillList where HItemID=" + lMaterID.ToString() + "  order by HSubID ", "h_v_Gy_ICBomBillList");
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("没有找到对应BOM！", "提示");
                return;
            }
            // The grid is rebuilt before the lines are filled, so earlier lines are dropped.
            initGrid();     //初始化Grid
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                DataRow oRow = ds.Tables[0].Rows[i];
                // Rows are added until index i exists.
                while (grdMain.Rows.Count <= i)
                    grdMain.Rows.Add();
                grdMain.Rows[i].Cells[HMaterIDCol].Value = oRow["HMaterID"];
                grdMain.Rows[i].Cells[HMaterNumberCol].Value = oRow["物料代码"];
                grdMain.Rows[i].Cells[HMaterNameCol].Value = oRow["物料名称"];
                grdMain.Rows[i].Cells[HMaterModelCol].Value = oRow["规格型号"];
                grdMain.Rows[i].Cells[HUnitIDCol].Value = oRow["HUnitID"];
                grdMain.Rows[i].Cells[HUnitNumberCol].Value = oRow["计量单位代码"];
                grdMain.Rows[i].Cells[HUnitNameCol].Value = oRow["计量单位"];
                // Each component's quantity is its usage times the quantity entered. For example,
                // a usage of 2.5 with a quantity of 4 gives 10.
                grdMain.Rows[i].Cells[HQtyCol].Value = ClsPub.isDoule(oRow["用量"]) * dQty;
            }
        }

        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            // Choosing a material resets the expansion quantity to 1.
            BLL.ClsBaseSelect.SetTextByMaterial(txtHMaterID);
            txtHQty.Text = "1";
        }

        private void txtHMaterID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHMaterID);
        }

        /// <summary>
        /// Empty; the drop-down item itself does nothing here.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void yc_Click(object sender, EventArgs e)
        {
            // Opens the hide-columns dialog for this form's grid, then applies the saved
            // hidden-column settings under the form's Name.
            BLL.Gy_GridView_Hide oFrm = new BLL.Gy_GridView_Hide();
            oFrm.KeyItem = this.Name;
            oFrm.oGrd = grdMain;
            oFrm.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
            oFrm.Dispose();
        }

        /// <summary>
        /// Empty; the qt button's items open from its own drop-down.
        /// </summary>
        private void qt_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The menu items call the same procedures as the toolbar buttons, with the same permission
        /// and rule checks.
        /// </summary>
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

        private void 复制单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        private void cmdHOldDeptID_Click(object sender, EventArgs e)
        {
            // The original-department picker fills txtHOldDeptID; its TextChanged handler passes
            // it to Sub_ClearText like the other boxes.
            BLL.ClsBaseSelect.SetTextByDept(txtHOldDeptID);
        }

        private void txtHOldDeptID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHOldDeptID);
        }

    }
}
