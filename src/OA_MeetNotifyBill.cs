/*
 * Drives the meeting-notice entry form. It keeps the loaded record in BillOld, and on save it
 * copies the header controls and the receiver grid into a fresh BillNew, then hands both to the
 * DAL bill class for adding, modifying, deleting, navigating and the approve, close and void
 * workflow. BillStatus (view, add or edit) is the shared state: it must be set before
 * Sub_OperStatus runs, and that method then enables buttons, locks or unlocks the header and grid,
 * and shows the approved, closed or voided stamp. Startup runs in a fixed order: Load wires the
 * totals helper to the grids, then the one-shot timer shows the current record or opens a new one.
 * Person and department boxes keep the picked ID in their Tag, and only that ID is validated and
 * saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using Model;
using DBUtility;
using Pub_Class;
using DAL;
using gregn6Lib;
namespace DORRENOR
{
    public partial class OA_MeetNotifyBill : Form
    {
        #region 参数
        /// <summary>
        /// ModName and ModCaption are handed to the print-template dialog as sBillName and
        /// sBillModel, and ModCaption also becomes the window title and heading on load.
        /// </summary>
        public const String ModName = "4508";
        public const String ModCaption = "会议通知";
        public const String ModRightName = "OA_MeetNotifyBill";
        /// <summary>
        /// These right names go to ClsPub.Security_Log before each workflow action: Edit guards
        /// modify and delete, Check guards approve and unapprove, Close guards close and reopen, and Delete
        /// guards void and unvoid.
        /// </summary>
        public const String ModRightNameEdit = "OA_MeetNotifyBill_Edit";
        public const String ModRightNameCheck = "OA_MeetNotifyBill_Check";
        public const String ModRightNameClose = "OA_MeetNotifyBill_Close";
        public const String ModRightNameDelete = "OA_MeetNotifyBill_Delete";
        public const String ModRightNameMoney = "OA_MeetNotifyBill_Money";
        public const String ModRightNameQty = "OA_MeetNotifyBill_Qty";
        /// <summary>
        /// Column indices of grdMain run from 0 to 15 without gaps, which matches the ColumnCount
        /// of 16 set in initGrid; Sub_SaveBill and Sub_GridKey address cells only through these
        /// names.
        /// </summary>
        public const Int16 HTagCol = 0;
        public const Int16 HSnoCol = 1;
        public const Int16 HEntryIDCol = 2;
        public const Int16 HReceiveManCol = 3;
        public const Int16 HReceiveManNameCol = 4;
        public const Int16 HReadFlagCol = 5;
        public const Int16 HRemarkCol = 6;
        public const Int16 HSourceInterIDCol = 7;
        public const Int16 HSourceEntryIDCol = 8;
        public const Int16 HSourceBillNoCol = 9;
        public const Int16 HSourceBillTypeCol = 10;
        public const Int16 HRelationQtyCol = 11;
        public const Int16 HRelationMoneyCol = 12;
        public const Int16 HCloseManCol = 13;
        public const Int16 HEntryCloseDateCol = 14;
        public const Int16 HCloseTypeCol = 15;
        #endregion
        #region 变量
        /// <summary>
        /// BillNew is rebuilt on every save and carries the screen's values into AddBill or
        /// ModifyBill. BillOld is the record last loaded, and its omodel.HInterID is the key that
        /// every edit, delete, navigation and workflow call works on.
        /// </summary>
        public DAL.ClsOA_MeetNotifyBill BillNew = new DAL.ClsOA_MeetNotifyBill();
        public DAL.ClsOA_MeetNotifyBill BillOld = new DAL.ClsOA_MeetNotifyBill();
        /// <summary>
        /// 单据状态是否有改变
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// 单据状态
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        /// <summary>
        /// 供查询选择的单据主ID
        /// </summary>
        public long KeyID = 0;
        /// <summary>
        /// 表格是否可以修改的标志
        /// </summary>
        public bool grdStatus = false;
        #region 表能公用对象定义
        /// <summary>
        /// oSumGrid ties grdMain to the totals strip grdSum; Load sets its grids and number column,
        /// and the grid events below keep it in step.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// The text editor of the cell being edited, kept so its KeyDown hook can be removed when
        /// editing ends.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl = null;
        FrmMonthCalendar oSelectDate = new FrmMonthCalendar();
        #endregion
        #endregion

        public OA_MeetNotifyBill()
        {
            InitializeComponent();
        }

        #region 自定义函数
        #region 按钮事件
        #region 视图

        #region 刷新数据

        #region 数据赋值
        /// <summary>
        /// Resets the screen for a new record: the shared helper clears the header group, the
        /// current user is shown as maker, every audit label is blanked and initGrid rebuilds the
        /// detail grid empty.
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(gbUp);//清除表头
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

        #endregion
        #endregion
        #region 编辑
        /// <summary>
        /// 修改
        /// </summary>
        private void Sub_EditBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            // Reloads the record from storage by its ID before any check, so the approval and
            // status tests below use the stored state rather than what the screen shows.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo))
            {
                MessageBox.Show("此单据有错误！", "提示"); return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");

                return;
            }

            // Any HBillStatus above 1 blocks editing, on top of the approver test above and the
            // shared rule check below.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            //审核 关闭 删除 不允许修改
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sErrInfo))
            { MessageBox.Show(sErrInfo + "，不允许修改", "提示"); return; }
            // Edit mode is entered only after every check passes; the bill number box is locked
            // here, while add mode leaves it open for typing.
            BillStatus = ClsPub.Enum_BillStatus.Bill_Edit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }

        #endregion
        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Deleting is gated by the edit right; the delete right is used for voiding instead.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo))
            {
                MessageBox.Show("此单据有错误！", "提示"); return;
            }
            //已被审核的不允许删除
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
            //审核 关闭 作废 不允许删除
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sErrInfo))
            { MessageBox.Show(sErrInfo + "，不允许删除", "提示"); return; }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                == DialogResult.OK)
            {
                // The delete runs on BillOld's ID only after the user confirms; on failure the
                // screen stays as it is and the reason from ClsPub.sExeReturnInfo is shown.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    //移到下一张
                    BillOld = new DAL.ClsOA_MeetNotifyBill();
                    // The deleted number is still in txtHBillNo, so navigation starts from it:
                    // first the next bill, then the previous one, and a blank screen if neither
                    // exists. The fresh BillOld has HInterID 0, and that value still being 0 is
                    // how each step tells that nothing was found.
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    BillStatus = ClsPub.Enum_BillStatus.Bill_View;
                    Sub_OperStatus();
                }
            }
        }
        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves grdMain's column widths under the form's Name; mrlk_Click restores the
            // defaults for the same key.
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        #endregion 
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, Name);
        }
        #region 编辑对应
        /// <summary>
        /// 放弃
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Only add and edit hold unsaved work. On confirmation Sub_First discards it by
            // loading the first bill, or a new blank one when no bills exist.
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add || BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                    == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }


        #endregion
        private void OA_MeetNotifyBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel gray underline beneath each audit label in panel2, running from
            // the label's left edge to its right edge along its bottom.
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray); p.Width = 1;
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
        /// 设置控件Tag
        /// </summary>
        private void Sub_ControlLocation()
        {
        }
        /// <summary>
        /// Wires the totals helper to both grids before any grid code runs; the first record is
        /// loaded later by timer1, not here.
        /// </summary>
        private void OA_MeetNotifyBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            Text = ModCaption;
            lblCaption.Text = ModCaption;
        }
        /// <summary>
        /// Starts from a fresh BillOld. When no first bill exists the form falls into add mode, so
        /// an empty table always opens ready for a new notice.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            BillOld = new DAL.ClsOA_MeetNotifyBill();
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
            BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            // Moves relative to the number currently in txtHBillNo without resetting BillOld, so
            // when no earlier bill exists the screen stays unchanged.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            // Unlike Sub_First, finding no last bill leaves the screen as it was and does not open
            // a new one.
            BillOld = new DAL.ClsOA_MeetNotifyBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// Every workflow method from here on follows the same order: a rights check through
        /// Security_Log, then the matching Fun_Allow rule, then the DAL call on BillOld's ID. Only
        /// success sets BillChange and redisplays through Sub_ShowBill; a failure shows the reason
        /// held in ClsPub.sExeReturnInfo.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sErrInfo))
            { MessageBox.Show(sErrInfo + "，不允许审核", "提示"); return; }

            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                //审核时保存更改的数据
                BillChange = true;
                Sub_ShowBill();
            }
            else
            { MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示"); return; }
        }
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sErrInfo))
            { MessageBox.Show(sErrInfo + "，不允许反审核", "提示"); return; }

            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            { MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示"); return; }
        }
        private void Sub_CloseBill()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErrInfo))
            { MessageBox.Show(sErrInfo + "，不允许关闭", "提示"); return; }

            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            { MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示"); return; }
        }
        /// <summary>
        /// Reopens a closed bill and shares the close right with Sub_CloseBill.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErrInfo))
            { MessageBox.Show(sErrInfo + "，不允许恢复", "提示"); return; }

            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            { MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示"); return; }
        }
        /// <summary>
        /// Voids the bill; Sub_OperStatus later detects the void through txtHDeleteMan and switches
        /// off every edit action.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErrInfo))
            { MessageBox.Show(sErrInfo + "，不允许作废", "提示"); return; }

            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            { MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示"); return; }
        }
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErrInfo))
            { MessageBox.Show(sErrInfo + "，不允许恢复正常", "提示"); return; }

            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            { MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示"); return; }
        }
        /// <summary>
        /// The toolbar handlers below only forward to the Sub_ methods, so behaviour changes belong
        /// in those methods.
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

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
        #region 控制编辑状态
        /// <summary>
        /// The editable state is expressed by enabling the header group gbUp and recolouring
        /// grdMain; editing inside the grid is governed separately by grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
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
        #endregion
        #region 复制单据
        /// <summary>
        /// Keeps the header and grid of the bill on screen but switches to add mode with a freshly
        /// generated number and blank audit fields, so saving inserts a new record.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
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
        #endregion 复制单据
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }
        #endregion
        #region 界面Timer 控制事件
        /// <summary>
        /// timer1 starts enabled from the designer and turns itself off on its first tick, so this
        /// runs once after the form is shown: view mode displays the current bill, and any other
        /// mode opens a new one.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_View)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        #endregion
        private void OA_MeetNotifyBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Column widths are saved on every close, through the same call as the 保存列宽 button.
            BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }
        #region 初始化
        /// <summary>
        /// 新增
        /// </summary>
        private void Sub_AddBill()
        {
            // Both bill objects are replaced so that no ID from the last shown record reaches the
            // save. The status is set before Sub_OperStatus reads it, and the screen is cleared
            // before the number is generated, so Sub_ClearBill does not wipe the new number.
            BillNew = new DAL.ClsOA_MeetNotifyBill();
            BillOld = new DAL.ClsOA_MeetNotifyBill();
            BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Sub_OperStatus();
            Sub_ClearBill();//清空界面
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        #endregion
        #region 控制按键状态
        /// <summary>
        /// 控制界面按键状态
        /// </summary>
        public void Sub_OperStatus()
        {
            // Reads only BillStatus, so callers must set it first; in view mode the audit labels
            // decide the remaining buttons.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Bill_View:
                    #region
                    //toolBar
                    yl.Enabled = true;
                    xz.Enabled = true;
                    xg.Enabled = true;
                    sc.Enabled = true;
                    AddRow.Enabled = false;
                    DelRow.Enabled = false;
                    bc.Enabled = false;
                    fq.Enabled = false;
                    //扩展按钮
                    sz.Enabled = true;
                    syz.Enabled = true;
                    xyz.Enabled = true;
                    mz.Enabled = true;
                    tc.Enabled = true;
                    redblue.Enabled = false;
                    //草稿单据只能修改
                    if (txtHChecker.Text.Trim() == "")
                    {
                        // View mode has three states: no approver means draft; an approver with no
                        // closer means approved; an approver with a closer falls through to the
                        // closed branch. The stamp images are loaded from the Pic folder under
                        // ClsPub.AppPath.
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }//通过审核，手工关闭的
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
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

                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }
                    //已作废的不允许修改操作
                    if (txtHDeleteMan.Text.Trim() != "")
                    {
                        // The void test runs after the three-way choice, so a voided bill always
                        // ends with every edit action off and the voided stamp, whatever its
                        // approval state.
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
                    //表格设置
                    Sub_LrtextStatus(false);
                    // View mode locks the header and clears grdStatus, which makes Sub_GridKey and
                    // grdMain_CellLeave return early.
                    grdStatus = false;
                    #endregion
                    break;
                // Add and edit share one layout: navigation and new, edit and delete are off, save
                // and abandon are on, the header is editable and the stamp is hidden.
                case ClsPub.Enum_BillStatus.Bill_Add:
                    #region
                    //toolBar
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
                    //扩展按钮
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
                    #endregion
                    break;
                case ClsPub.Enum_BillStatus.Bill_Edit:
                    #region
                    //toolBar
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
                    //扩展按钮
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
                    #endregion
                    break;
            }
        }
        #endregion
        /// <summary>
        /// Shows BillOld's notice: the reverse of Sub_SaveBill, header controls, attendee grid,
        /// then the toolbar state.
        /// </summary>
        public void Sub_ShowBill()
        {
            ClsGy_Employee_View oEmp = new ClsGy_Employee_View();
            ClsGy_Department_View oDept = new ClsGy_Department_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHSendMan.Text = oEmp.GetInfoByID(BillOld.omodel.HSendMan) ? oEmp.omodel.HName : "";
            txtHSendMan.Tag = BillOld.omodel.HSendMan.ToString();
            txtHDeptID.Text = oDept.GetInfoByID(BillOld.omodel.HDeptID) ? oDept.omodel.HName : "";
            txtHDeptID.Tag = BillOld.omodel.HDeptID.ToString();
            txtHContext.Text = BillOld.omodel.HContext;
            txtHManager.Text = oEmp.GetInfoByID(BillOld.omodel.HManager) ? oEmp.omodel.HName : "";
            txtHManager.Tag = BillOld.omodel.HManager.ToString();
            txtHNoteMan.Text = oEmp.GetInfoByID(BillOld.omodel.HNoteMan) ? oEmp.omodel.HName : "";
            txtHNoteMan.Tag = BillOld.omodel.HNoteMan.ToString();
            dtpHBeginDate.Value = BillOld.omodel.HBeginDate;
            dtpHEndDate.Value = BillOld.omodel.HEndDate;
            txtHAddr.Text = BillOld.omodel.HAddr;
            txtHSummary.Text = BillOld.omodel.HSummary;
            txtHDescription.Text = BillOld.omodel.HDescription;
            txtHReceiveMan.Text = BillOld.omodel.HReceiveMan;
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
                ClsOA_MeetNotifyBillSub M1 = BillOld.DetailColl[i];
                grdMain.Rows[i].Cells[HEntryIDCol].Value = M1.HEntryID;
                grdMain.Rows[i].Cells[HRemarkCol].Value = M1.HRemark;
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = M1.HSourceInterID;
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = M1.HSourceEntryID;
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = M1.HSourceBillType;
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = M1.HSourceBillNo;
                grdMain.Rows[i].Cells[HRelationQtyCol].Value = M1.HRelationQty;
                grdMain.Rows[i].Cells[HRelationMoneyCol].Value = M1.HRelationMoney;
                grdMain.Rows[i].Cells[HCloseManCol].Value = M1.HCloseMan;
                grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = M1.HEntryCloseDate;
                grdMain.Rows[i].Cells[HCloseTypeCol].Value = M1.HCloseType;
                grdMain.Rows[i].Cells[HReceiveManCol].Value = M1.HReceiveMan;
                grdMain.Rows[i].Cells[HReceiveManNameCol].Value = oEmp.GetInfoByID(M1.HReceiveMan) ? oEmp.omodel.HName : "";
                grdMain.Rows[i].Cells[HReadFlagCol].Value = M1.HReadFlag;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }
        #region 数据校验
        /// <summary>
        /// 保存前判断是否允许保存
        /// </summary>
        /// <returns></returns>
        private bool Sub_AllowSave()
        {
            // Sender and department count as chosen only through their Tag IDs, not their text.
            // The TextChanged handlers put 0 back into the Tag whenever the text is cleared, so
            // blanking either field fails this check.
            if (ClsPub.isLong(txtHSendMan.Tag) == 0)
            {
                MessageBox.Show("发送人没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }
            // The duplicate test receives the trimmed number together with the current status and
            // BillOld's ID.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            Boolean bChoose = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    bChoose = true;
                    break;
                }
            }
            return true;
        }

        #endregion
        #region 保存
        /// <summary>
        /// 保存
        /// </summary>
        private bool Sub_SaveBill()
        {
            ClsOA_MeetNotifyBillSub omodel = new ClsOA_MeetNotifyBillSub();
            BillNew = new DAL.ClsOA_MeetNotifyBill();
            // Moving focus to the caption label ends editing in any text box or grid cell, so its
            // value is committed before the controls are read.
            lblCaption.Focus();
            if (!Sub_AllowSave())
                return false;
            // In the edit and copy states BillNew keeps BillOld's ID, so ModifyBill targets the
            // record on screen; in add state the ID stays as the fresh object has it.
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == ClsPub.Enum_BillStatus.Bill_Fz)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            //取顶单据年月
            string sErrInfo = "";
            int iYear = 0; int iMonth = 0;
            // Year and period come from the notice date through the shared period check; if the
            // check refuses the date, nothing is saved.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iMonth, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo, "提示");
                return false;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iMonth;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HBeginDate = dtpHBeginDate.Value;
            BillNew.omodel.HEndDate = dtpHEndDate.Value;
            // Person and department fields store the IDs kept in each box's Tag, not the visible
            // names; a Tag of "0" gives 0.
            BillNew.omodel.HSendMan = ClsPub.isLong(txtHSendMan.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HManager = ClsPub.isLong(txtHManager.Tag);
            BillNew.omodel.HNoteMan = ClsPub.isLong(txtHNoteMan.Tag);

            BillNew.omodel.HContext = ClsPub.isStrNull(txtHContext.Text);
            BillNew.omodel.HAddr = ClsPub.isStrNull(txtHAddr.Text);
            BillNew.omodel.HSummary = ClsPub.isStrNull(txtHSummary.Text);
            BillNew.omodel.HDescription = ClsPub.isStrNull(txtHDescription.Text);
            // Attendees are stored as the selected text with every single quote doubled, so a'b
            // becomes a''b.
            BillNew.omodel.HReceiveMan = txtHReceiveMan.Text.Trim().Replace("'", "''");
            BillNew.omodel.HRemark = ClsPub.isStrNull(txtHRemark.Text);
            BillNew.DetailColl = new List<ClsOA_MeetNotifyBillSub>();
            //m表
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                // Only rows with a non-zero receiver ID become detail lines. HEntryID keeps the
                // grid position plus one, so receivers in rows 0 and 2 get entry IDs 1 and 3.
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HReceiveManCol].Value) != 0)
                {
                    ClsOA_MeetNotifyBillSub model = new ClsOA_MeetNotifyBillSub();
                    model.HEntryID = i + 1;
                    model.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    model.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    model.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    model.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    model.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    model.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    model.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    model.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    model.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    model.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    model.HReceiveMan= ClsPub.isLong(grdMain.Rows[i].Cells[HReceiveManCol].Value);
                    model.HReadFlag = ClsPub.isBool(grdMain.Rows[i].Cells[HReadFlagCol].Value);
                    BillNew.DetailColl.Add(model);
                }
            }
            //往单据实体层内传值结束
            bool bOk;
            // Add state inserts; every other status, edit included, updates the record keyed by
            // the ID set above.
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add)
            {
                bOk = BillNew.AddBill(ref ClsPub.sExeReturnInfo);

            }
            else
            {
                bOk = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (bOk)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an insert, BillOld takes the ID from BillNew and Sub_ShowBill redisplays
                // the record in view mode. After an edit only the status changes, and the screen
                // keeps what the user typed.
                if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add)
                {
                    //新增的单据需要转换成查看状态下的，
                    //不然会认为单据从编辑状态下保存情况
                    BillStatus = ClsPub.Enum_BillStatus.Bill_View;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();

                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Bill_View;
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

        /// <summary>
        /// 明细表格相关
        /// </summary>
        #region 明细表格相关
        private void initGrid()
        {
            // Sixteen columns match indices 0 to 15. The shared first-stage setup runs before the
            // headers are named, and the tag, entry and receiver-ID columns are hidden so only the
            // receiver name shows.
            grdMain.ColumnCount = 16;
            Xt_BaseBillFun.initGridFst(grdMain, Name);
            grdMain.Columns[HReceiveManCol].HeaderText = "接收人ID";
            grdMain.Columns[HReceiveManNameCol].HeaderText = "接收人";
            grdMain.Columns[HReadFlagCol].HeaderText = "已阅标记";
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
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HReceiveManCol].Visible = false;
            //设置只读列
             String sNoInput=HReceiveManNameCol+","+HReadFlagCol+","+HRemarkCol;
            //设置0值列
            string sZeroCol = "0";
            // The read-only list is built from the column constants, which gives the text "4,5,6"
            // for receiver name, read flag and remark; the zero-value list holds only column 0.
            Xt_BaseBillFun.initGridLast(sNoInput, sZeroCol, oSumGrid);

        }




        #region 单元格校验，计算事件
        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="sRow"></param>
        /// <param name="sTag"></param>
        private void RowCount(int sRow, int sTag)
        {
        }
        /// <summary>
        /// 校验
        /// </summary>
        /// <param name="oCell"></param>
        /// <returns></returns>
        public Boolean CheckGridCell(Cell oCell)
        {
            // Reports every cell as valid and clears the totals helper's EditStatus, which
            // Sub_GridKey sets whenever a key arrives.
            int iRow = oCell.Row;
            int iCol = oCell.Col;
            oSumGrid.EditStatus = false;
            return true;
        }
        private Boolean CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            int iCol = 0;
            return true;
        }

        #endregion
        /// <summary>
        /// 单据体输入参照
        /// </summary>
        /// <param name="sKeyCode"></param>
        /// <param name="sRow"></param>
        /// <param name="sCol"></param>
        /// <param name="oEdit"></param>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsGy_Employee_View oView = new ClsGy_Employee_View();
            // Keys are ignored unless grdStatus is on, and only add and edit modes set it.
            if (!grdStatus)
            {
                return;
            }
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                // 118 is Keys.F7; only that key in the receiver name column opens the employee
                // picker.
                case 118:
                    switch (sCol)
                    {
                        case HReceiveManNameCol:
                            oView.WherePart = "";
                            // A pick fills both the hidden ID column and the name column and also
                            // sets the open editor's text, because the editor writes its own text
                            // back to the cell when editing ends. A cancelled pick or a failed
                            // lookup resets the row's receiver to ID 0, and Sub_SaveBill skips
                            // such rows.
                            if (oView.RefreshView())
                            {
                                if (oView.GetInfoByID(oView.omodel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HReceiveManCol].Value = oView.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HReceiveManNameCol].Value = oView.omodel.HName;
                                    oEdit.Text = oView.omodel.HName;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HReceiveManCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HReceiveManNameCol].Value = "";

                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HReceiveManCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HReceiveManNameCol].Value = "";
                            }
                            break;
                        default:
                            break;
                    }
                    break;
            }
        }
        //------------------------------------表格编辑事件 开始
        /// <summary>
        /// 判断表格行是否为空行
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private Boolean IsNullRow(int Row)
        {
            return true;
        }
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The edit is cancelled whenever Xt_BaseBillFun.AllowEdit returns true for the current
            // column and grid state.
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// 处理表格滚动事件
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps grdSum aligned with the scrolled grid and refreshes its current-row display.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        /// <summary>
        /// 处理单元格编辑结束事件
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The grid reuses its text editor, so the KeyDown hook is removed here. If it stayed
            // attached, each new edit would add another hook and F7 would run Sub_GridKey several
            // times.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new System.Windows.Forms.KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus)
            {
                return;
            }
            // Outside add and edit this returns early; otherwise it resyncs the totals and checks
            // the row that oSumGrid.OldCell holds.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
            }
        }
        //
        /// <summary>
        /// 处理表格元格宽度改变的事件，主要为了实现表头与表尾一起变化
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// 处理单元格输入
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                // Only text-box editors get the hook; the matching removal is in
                // grdMain_CellEndEdit.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {

                    EditingControl = ((DataGridViewTextBoxEditingControl)(e.Control));
                    EditingControl.KeyDown += new System.Windows.Forms.KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        private void EditingControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Passes the raw key value and the current row and column to Sub_GridKey, with the
            // editor saved when the hook was attached.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }
        //修改宽度
        private void grdMain_RowHeadersWidthChanged(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        //
        //------------------------------------表格编辑事件 结束

        #endregion
        #endregion
        #endregion
        #region 打印
        #region 参数与变量
        private gregn6Lib.GridppReport Report;
        #endregion
        #region 控件与函数
        private void yl_Click(object sender, EventArgs e)
        {
            // Preview and print both ask for a template first and build the report through
            // Sub_SetReport only when the dialog returns OK_Bill; Report is not set up before
            // that.
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            if (oTmp.OKTag == ClsPub.Enum_OKTag.OK_Bill)
            {
                Sub_SetReport(oTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
            oTmp.Dispose();
        }
        /// <summary>
        /// 为打印设置关联数据
        /// </summary>
        private void ReportBeforePostRecord()
        {
            // Fills the report's header fields, by name, from the values on screen; a field error
            // is shown in a message rather than thrown.
            try
            {
                //表头信息
                Report.FieldByName("单据号").AsString = txtHBillNo.Text;
                Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
                Report.FieldByName("申请部门").AsString = txtHDeptID.Text;
                Report.FieldByName("发送人").AsString = txtHSendMan.Text;
            }
            catch (Exception err)
            {
                MessageBox.Show("打印失败!表头：" + err.Message);
            }
        }
        /// <summary>
        /// 为打印设置关联数据
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            try
            {
                BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HReceiveManCol);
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
        #endregion
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the template dialog on its own, for managing templates without printing.
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            oTmp.Dispose();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oTmp = new BLL.Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            if (oTmp.OKTag == ClsPub.Enum_OKTag.OK_Bill)
            {
                Sub_SetReport(oTmp.sOpenTmp);
                // Same flow as the preview, but sends the report straight to the printer.
                Report.Print(true);
            }
            oTmp.Dispose();
        }
        #endregion
        #region 查询模块
        private void FillSelectData(List<BillSelect> oList)
        {
        }
        #endregion 查询模块引用
        #region 获取单据数据表
        /// <summary>
        /// 单据写到窗体事件，两个参数分别为读出来的数据表与数据表的行号，要求把单据中的所有元素都写到
        /// 窗体的控件上
        /// </summary>
        /// <param name="oTable">数据表</param>
        /// <param name="i">该数据表的行号</param>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
        }
        #endregion
        #region 辅助档案选择
        private void cmdHSendMan_Click(object sender, EventArgs e)
        {
            // The picker's name goes into the text box and its ID into Tag, which Sub_AllowSave
            // and Sub_SaveBill read. On cancel the text is cleared, and txtHSendMan_TextChanged
            // then resets the Tag to 0.
            ClsGy_Employee_View oView = new ClsGy_Employee_View();
            if (oView.RefreshView())
            {
                txtHSendMan.Text = oView.omodel.HName;
                txtHSendMan.Tag = oView.omodel.HItemID.ToString();
            }
            else
            {
                txtHSendMan.Text = "";
            }
        }
        private void txtHSendMan_TextChanged(object sender, EventArgs e)
        {
            // Keeps the Tag in step with the text, so an emptied box never keeps an earlier ID.
            if (txtHSendMan.Text.Trim() == "")
            {
                txtHSendMan.Tag = "0";
            }
        }
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // Same pattern as the sender picker, using the department view; the Tag becomes
            // HDeptID on save.
            ClsGy_Department_View oView = new ClsGy_Department_View();
            if (oView.RefreshView())
            {
                txtHDeptID.Text = oView.omodel.HName;
                txtHDeptID.Tag = oView.omodel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }
        #endregion

        #region 红蓝字操作

        private void cmdHReceiveMan_Click(object sender, EventArgs e)
        {
            // Opens the user dialog in single-select mode. IsOk equal to 1 means a choice was
            // made, and its sReturn text is what Sub_SaveBill stores as the attendee string; any
            // other result empties the box.
            Gy_UserSelect objUserSelect = new Gy_UserSelect();
            objUserSelect.bSingle = true;
            objUserSelect.ShowDialog();
            if (objUserSelect.IsOk == 1)
            {
                txtHReceiveMan.Text = objUserSelect.sReturn;
            }
            else
            {
                txtHReceiveMan.Text = "";
            }
            objUserSelect.Dispose();
        }

        private void cmdHManager_Click(object sender, EventArgs e)
        {
            // Host picker: the name goes to the text and the ID to the Tag, which is saved as
            // HManager.
            ClsGy_Employee_View oView = new ClsGy_Employee_View();
            if (oView.RefreshView())
            {
                txtHManager.Text = oView.omodel.HName;
                txtHManager.Tag = oView.omodel.HItemID.ToString();
            }
            else
            {
                txtHManager.Text = "";
            }
        }

        private void cmdHNoteMan_Click(object sender, EventArgs e)
        {
            // Note-taker picker on the same pattern, saved as HNoteMan.
            ClsGy_Employee_View oView = new ClsGy_Employee_View();
            if (oView.RefreshView())
            {
                txtHNoteMan.Text = oView.omodel.HName;
                txtHNoteMan.Tag = oView.omodel.HItemID.ToString();
            }
            else
            {
                txtHNoteMan.Text = "";
            }
        }
        private void Sub_ChangeSourceBill()
        {
            // The toggle matters only when there is unsaved work. Cancelling flips redblue back to
            // its earlier state; confirming discards the work and starts a new bill through
            // Sub_AddBill.
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add || BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
            {
                if (MessageBox.Show("单据尚未保存,确定要更换红蓝字?", "提示", MessageBoxButtons.OKCancel)
                    == DialogResult.Cancel)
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
                    Sub_AddBill();
                }
            }
        }
        private void redblue_Click(object sender, EventArgs e)
        {
            // The checked state is flipped by hand before asking, so Sub_ChangeSourceBill sees the
            // new state and can undo it.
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
        #endregion

        /// <summary>
        /// Disposes the designer's component container, which owns timer1, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 隐藏列设置
        /// <summary>
        /// 隐藏列设置
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Lets the user choose which columns to hide, then saves the choice under the form's
            // Name in ClsPub.AppPath so it applies the next time the form opens.
            Gy_GridView_Hide oForm = new Gy_GridView_Hide();
            oForm.KeyItem = Name;
            oForm.oGrd = grdMain;
            oForm.ShowDialog();
            string AppPath = ClsPub.AppPath;
            //隐藏列后保存，下次打开隐藏仍然存在
            ClsPub.HideGridView(grdMain, Name, AppPath);
            oForm.Dispose();
        }
        #endregion

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The drop-down menu items call the same workflow methods as the toolbar, so they go
            // through the same rights checks.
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
