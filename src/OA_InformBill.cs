/*
 * Drives one notice bill through its life on a single form. A one-shot timer either shows a bill
 * or starts a new one, and toolbar and menu handlers forward to Sub_ methods. BillOld carries the
 * bill on screen and supplies its HInterID to every load, audit, close, void and delete call.
 * BillNew is rebuilt on each save from the header controls and from the grid rows that name a
 * recipient. BillStatus is the shared state: Add and Edit unlock the header group and grid,
 * ShowTag locks them, and Sub_OperStatus must run after every change to it. Grid keys reach
 * Sub_GridKey through a KeyDown hook on the cell editor; preview and print pick a template before
 * the report receives the header fields.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Model;
using DAL;
using BLL;
using DBUtility;
using Pub_Class;
using SQLHelper;
using gregn6Lib;


namespace DORRENOR
{
    public partial class OA_InformBill : Form
    {
        /// <summary>
        /// Column indices of grdMain, 0 to 15, matching the ColumnCount of 16 set in initGrid.
        /// initGrid, Sub_SaveBill and Sub_GridKey all address cells through these constants, so a
        /// column move only needs the constant changed and the count kept equal to the highest
        /// index plus one.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HEntryIDCol = 2;
        public const short HReceiveManCol = 3;
        public const short HReceiveManNameCol = 4;
        public const short HReadFlagCol = 5;
        public const short HRemarkCol = 6;
        public const short HSourceInterIDCol = 7;
        public const short HSourceEntryIDCol = 8;
        public const short HSourceBillNoCol = 9;
        public const short HSourceBillTypeCol = 10;
        public const short HRelationQtyCol = 11;
        public const short HRelationMoneyCol = 12;
        public const short HCloseManCol = 13;
        public const short HEntryCloseDateCol = 14;
        public const short HCloseTypeCol = 15;
        /// <summary>
        /// ModName and ModCaption go to the template dialog as sBillName and sBillModel in the
        /// preview, print and setup handlers; ModCaption also becomes the window text in the Load
        /// handler.
        /// </summary>
        public const string ModName = "4506";
        public const string ModCaption = "通知文件";
        public const string ModRightName = "OA_InformBill";
        /// <summary>
        /// Right names passed to ClsPub.Security_Log before modify and delete, audit and unaudit, close and
        /// reopen, and void and unvoid; a false result ends the action with no further message from
        /// this form.
        /// </summary>
        public const string ModRightNameEdit = "OA_InformBill_Edit";
        public const string ModRightNameCheck = "OA_InformBill_Check";
        public const string ModRightNameClose = "OA_InformBill_Close";
        public const string ModRightNameDelete = "OA_InformBill_Delete";
        public const string ModRightNameMoney = "OA_InformBill_Money";
        public const string ModRightNameQty = "OA_InformBill_Qty";
        /// <summary>
        /// BillOld holds the bill on screen, and its omodel.HInterID is the key for every show,
        /// audit, close, void and delete call. BillNew is replaced on every save and in
        /// Sub_AddBill, so nothing should rely on its contents between saves.
        /// </summary>
        public DAL.ClsOA_InformBill BillNew = new DAL.ClsOA_InformBill();
        public DAL.ClsOA_InformBill BillOld = new DAL.ClsOA_InformBill();
        /// <summary>
        /// Set to true after each successful save, audit, close or void so code holding this public
        /// form can tell the data moved; nothing in this form sets it back to false.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Current form mode. Add and Edit unlock editing and ShowTag locks it; Sub_OperStatus must
        /// follow every assignment for the toolbar to match.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        /// <summary>
        /// Links grdMain with grdSum. The links are set in the Load handler, and every grid helper
        /// that receives oSumGrid depends on them.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        public long KeyID = 0;
        private BLL.FrmMonthCalendar oSelectDate = new BLL.FrmMonthCalendar();
        /// <summary>
        /// Used by preview and print only after Sub_SetReport has been called with the chosen
        /// template.
        /// </summary>
        private GridppReport Report;

        #region -----Sub-----
        public OA_InformBill()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Xt_BaseBillFun.Sub_ClearBill only receives gbUp, and the audit labels sit in panel2
        /// outside it, so they are blanked here one by one. The maker is prefilled with the current
        /// user, and initGrid rebuilds the grid from scratch.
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
            initGrid();
        }
        /// <summary>
        /// Reloads the bill from storage before testing, so an audit or status change made since it
        /// was shown is seen. An audited bill, an HBillStatus above 1 (for example 2) or a refusal
        /// from Fun_AllowEditBill each stop with a message before the mode changes.
        /// </summary>
        private void Sub_EditBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturnInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnInfo))
            {
                MessageBox.Show("此单据有错误！", "提示"); return;
            }
            else if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示"); return;
            }
            else  if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示"); return;
            }
            else if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许修改", "提示"); return;
            }
            // The switch to Edit happens only after every test passes. Unlike Add, the bill number
            // box stays disabled while editing.
            BillStatus = ClsPub.Enum_BillStatus.Edit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// After the right check, the same reload, audit, status and Fun_AllowDeleteBill tests as
        /// editing run. The user must then confirm before DeleteBill is called with the shown
        /// HInterID.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnInfo))
            {
                MessageBox.Show("此单据有错误！", "提示"); return;
            }
            else if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示"); return;
            }
            else  if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示"); return;
            }
            else  if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许删除", "提示"); return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            
            if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示"); return;
            }

            BillChange = true;
            MessageBox.Show("删除成功", "提示");
            // A fresh BillOld has HInterID 0. Sub_Next then searches from the number still shown
            // in txtHBillNo, and a zero HInterID afterwards drives the fallbacks below.
            BillOld = new DAL.ClsOA_InformBill();
            Sub_Next();

            // Example: deleting the last bill in order finds no next bill, so HInterID stays 0 and
            // Sub_Prev is tried. Deleting the only bill leaves it 0 again, and the header is
            // cleared.
            if (BillOld.omodel.HInterID == 0)
            {
                //往前指
                Sub_Prev();
            }

            if (BillOld.omodel.HInterID == 0)
            {
                //清空表头
                Sub_ClearBill();
            }
            // Whichever branch ran, the form returns to ShowTag and the buttons are refreshed.
            BillStatus = ClsPub.Enum_BillStatus.ShowTag;
            Sub_OperStatus();
        }
        private void bclk_Click(object sender, EventArgs e)
        {
            // Column widths are stored under the form's Name, the same key that the closing
            // handler saves with and that mrlk_Click resets.
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row add and delete act through oSumGrid, so they reach grdMain only through the
            // links made in the Load handler.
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
        /// <summary>
        /// Does nothing outside Add or Edit. After confirmation it calls Sub_First, which shows the
        /// first bill or starts a new one when none exists, so the unsaved entries are dropped.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus != ClsPub.Enum_BillStatus.Add && BillStatus != ClsPub.Enum_BillStatus.Edit)
            {
                return;
            }
            if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            Sub_First();
        }
        /// <summary>
        /// Draws a one-pixel gray line under each audit label, from its bottom-left to its
        /// bottom-right corner. Label bounds are relative to panel2, which is why panel2's Graphics
        /// is used. Example: txtHMaker at (104, 14), 98 by 15, gets a line from (104, 29) to (202,
        /// 29).
        /// </summary>
        private void OA_InformBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g1 = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;

            g1.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g1.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g1.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g1.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g1.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g1.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g1.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g1.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g1.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g1.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            p.Dispose();
            g1.Dispose();
        }
        private void Sub_ControlLocation()
        {
        }
        private void OA_InformBill_Load(object sender, EventArgs e)
        {
            // NoCol is 1, the same index as HSnoCol, and the two grids are tied together here.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            //显示功能模块名称
            Text = ModCaption;

            lblCaption.Text = "通知文件";
        }
        #endregion
        #region ---表头操作区---
        #region ---单据显示区---
        //首张
        private void Sub_First()
        {
            // A fresh BillOld is created before GetFirstBill. When no bill exists, the form falls
            // into Add mode instead of showing an empty bill.
            BillStatus = ClsPub.Enum_BillStatus.ShowTag;
            BillOld = new DAL.ClsOA_InformBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        //上张
        private void Sub_Prev()
        {
            // Keeps the current BillOld and uses the number in txtHBillNo as the anchor. When
            // nothing earlier is found, nothing is reloaded, but BillStatus has already become
            // ShowTag.
            BillStatus = ClsPub.Enum_BillStatus.ShowTag;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        //下张
        private void Sub_Next()
        {
            // Mirrors Sub_Prev in the other direction, with the same anchor on txtHBillNo and no
            // reload when nothing later is found.
            BillStatus = ClsPub.Enum_BillStatus.ShowTag;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        //末张
        private void Sub_Last()
        {
            // Unlike Sub_First, there is no Add fallback when no bill is found.
            BillStatus = ClsPub.Enum_BillStatus.ShowTag;
            BillOld =new DAL.ClsOA_InformBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Same pattern as the close, reopen, void and unvoid actions. The right is checked first,
        /// then the Fun_Allow test on BillOld, whose reason is shown on refusal. The operation then
        /// runs by HInterID: success sets BillChange and redisplays, and failure shows the reason
        /// left in ClsPub.sExeReturnInfo.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld,ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许审核", "提示"); return;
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
        /// <summary>
        /// Uses the same right name as auditing, so a user allowed to audit may also undo an audit.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld,ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许反审核", "提示"); return;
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
        //关闭的类型有两种：1.行关闭  2.全局关闭
        //关闭的含义有两种：1.行关闭人不等于空   2.头关闭人不等于空
        //可关闭的条件：当前单据处于审核通过状态 （头关闭人等于空）
        //反关闭的条件：当前单据处于关闭状态  （头关闭人不等于空）
        private void Sub_CloseBill()
        {
            // Closing and reopening share ModRightNameClose; whether the bill qualifies is left to
            // Fun_AllowCloseBill.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld,ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许关闭", "提示"); return;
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
        /// <summary>
        /// Reopens a closed bill through CancelClose under the same right name as closing.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld,ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复", "提示"); return;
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
        /// <summary>
        /// Voiding and unvoiding are both guarded by ModRightNameDelete, not by the edit or close
        /// rights.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许作废", "提示"); return;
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
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string sReturnInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld,ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo + "，不允许恢复正常", "提示"); return;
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

        #region ---增加单据---
        /// <summary>
        /// Each toolbar click handler below only forwards to one Sub_ method, and the menu handlers
        /// further down reuse the same methods, so each rule is kept in one place.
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
            // Closing raises FormClosing, which saves the grid layout.
            Close();
        }

        #endregion

        #endregion

        #region ---单据自定义显示/操作区--
        //增加单据
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Enables or locks the whole header group in one step and recolours the grid with
            // ClsPub.EditColor or ClsPub.ViewColor, so the colour shows which mode is active.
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

        #region ---复制单据---
        /// <summary>
        /// Switches to Add without clearing gbUp or the grid, so the shown bill's header fields and
        /// rows become the new bill's content. Only the bill number and the audit labels are reset.
        /// BillOld is not replaced, so its HInterID still reaches the duplicate-number test at
        /// save.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.Add;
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
        #endregion
        #endregion

        #region ---Position定位---
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is enabled when the form is built, and disabling it first makes this run
            // once. It then shows a bill when BillStatus is ShowTag and starts a new one
            // otherwise.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.ShowTag)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        #endregion

        private void OA_InformBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The column layout is saved under the form's Name on every close, whatever mode the
            // form was in.
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }

        private void Sub_AddBill()
        {
            // Both bill objects are replaced so no HInterID from a previous bill survives. The new
            // number from ClsPub.CreateBillCode is written after gbUp, which contains txtHBillNo,
            // has been cleared.
            BillNew = new DAL.ClsOA_InformBill();
            BillOld = new DAL.ClsOA_InformBill();
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true );
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        public void Sub_OperStatus()
        {
            // In ShowTag the audit labels decide the stamp and buttons. An empty checker means
            // unaudited; a checker with no closer means audited; a checker with a closer means
            // closed. The voider test runs afterwards and overrides these. Example: checker and
            // voider both set give the Deleted stamp with editing and deleting off.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.ShowTag:  //显示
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
                    if (txtHChecker.Text.Trim() == "")  //未审核
                    {
                        sh.Enabled = true; qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "") //已经审核
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // Stamps load from the Pic folder under ClsPub.AppPath on each call, and
                        // Image.FromFile throws if the file is absent.
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else  //已经关闭
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }
                    if (txtHDeleteMan.Text.Trim() == "")   //状态 作废
                    {
                    }
                    else
                    {
                        xg.Enabled = false; sc.Enabled = false; AddRow.Enabled = false; DelRow.Enabled = false; bc.Enabled = false; fq.Enabled = false; sh.Enabled = false; qsh.Enabled = false;
                        pic1.Visible = true;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }

                    Sub_LrtextStatus(false);
                    // A false grdStatus makes Sub_GridKey and grdMain_CellLeave return at once,
                    // and it is also the mode passed to AllowEdit.
                    grdStatus = false;
                    break;
                // Add and Edit set exactly the same controls: navigation and audit are off, saving
                // and row editing are on, and the stamp is hidden.
                case ClsPub.Enum_BillStatus.Add:  //增加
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
                case ClsPub.Enum_BillStatus.Edit:  //修改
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
        /// Shows BillOld's notice: the reverse of Sub_SaveBill, header controls, receiver grid,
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
            cmbHLevel.Text = BillOld.omodel.HLevel;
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
                Model.ClsOA_InformBillSub M1 = BillOld.DetailColl[i];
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
        #region ----单据保存----
        private bool Sub_AllowSave()
        {
            //验证
            //验证
            if (ClsPub.isLong(txtHSendMan.Tag) == 0)
            {
                MessageBox.Show("发送人没有选择！", "提示"); return false;
            }
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示"); return false;
            }
            // The trimmed number is checked together with BillStatus and BillOld's HInterID, and
            // any hit refuses the save.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), this.BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            return true;
        }
        private bool Sub_SaveBill()
        {
            // Builds a new BillNew from the controls each time, then adds or modifies depending on
            // BillStatus.
            Model.ClsOA_InformBillSub model = new Model.ClsOA_InformBillSub();

            BillNew = new DAL.ClsOA_InformBill();

            // Moves focus off the header and grid before validation, so the values are read after
            // the editing controls have let go.
            lblCaption.Focus();
            //验证
            if (!Sub_AllowSave()) { return false; }

            // In Edit or UpdateTag the shown HInterID is carried over so ModifyBill targets the
            // same bill. In Add it stays as the new object left it until AddBill runs.
            if (BillStatus == ClsPub.Enum_BillStatus.Edit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.UpdateTag)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }

            #region 取会计年，周期
            //校验日期输入是否正确
            bool bTag;
            string sReturnInfo = "";
            int iYear = 0;
            int iPeriod = 0;
            // Year and period come from dtpHDate through Fun_AllowYearPeriod; a refusal shows its
            // reason, and nothing is written.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref sReturnInfo))
            {
                MessageBox.Show(sReturnInfo, "提示");
                return false;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            #endregion
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HSendMan = ClsPub.isLong(txtHSendMan.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HContext = ClsPub.isStrNull(txtHContext.Text);
            BillNew.omodel.HLevel = ClsPub.isStrNull(cmbHLevel.Text);
            BillNew.omodel.HDescription = ClsPub.isStrNull(txtHDescription.Text);
            // Single quotes in the recipient text are doubled, so a name like O'Neil is stored as
            // O''Neil. The other text fields go through ClsPub.isStrNull instead.
            BillNew.omodel.HReceiveMan = txtHReceiveMan.Text.Trim().Replace("'", "''");
            
            BillNew.omodel.HRemark = ClsPub.isStrNull(txtHRemark.Text);
            //获取源单表头数据,源单从表数据

            BillNew.DetailColl = new List<Model.ClsOA_InformBillSub>();

            // Only rows whose hidden recipient id converts to a non-zero long become detail
            // entries. HEntryID is the grid position plus one, so skipped rows leave gaps.
            // Example: three rows with ids 12, 0 and 15 give entries 1 and 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HReceiveManCol].Value) != 0)  //条件
                {
                    Model.ClsOA_InformBillSub model1 = new Model.ClsOA_InformBillSub();

                    model1.HEntryID = i + 1;
                    model1.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    model1.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    model1.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    model1.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    model1.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    model1.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    model1.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    model1.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    model1.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    model1.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    model1.HReceiveMan = ClsPub.isLong(grdMain.Rows[i].Cells[HReceiveManCol].Value);
                    model1.HReadFlag = ClsPub.isBool(grdMain.Rows[i].Cells[HReadFlagCol].Value);
                    BillNew.DetailColl.Add(model1);
                }
            }


            #region 提交数据
            // Add calls AddBill; every other status, UpdateTag included, calls ModifyBill with the
            // carried-over HInterID.
            if (BillStatus == ClsPub.Enum_BillStatus.Add)
            {
                bTag = BillNew.AddBill( ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bTag = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            #endregion

            if (bTag)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an add, the id that AddBill left in BillNew.omodel.HInterID is copied into
                // BillOld before Sub_ShowBill, so the redisplay finds the new bill. After an edit,
                // the form only switches to ShowTag without reloading.
                if (BillStatus == ClsPub.Enum_BillStatus.Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.ShowTag;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Edit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.ShowTag;
                }
                // Any other status is kept, but the buttons are still refreshed.
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示"); return false;
            }
        }
        #endregion

        #region ----单据体----

        #region ---网格---
        //设置为新的一张单据状态
        private void initGrid()
        {            
            // initGridFst runs after the count is set and before headers are named. The tag,
            // entry-id and recipient-id columns are then hidden; the recipient id stays readable
            // to the save loop.
            grdMain.ColumnCount = 16;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);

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




            string sCol;
            // Lists the editable columns as comma-separated indices built from the constants. With
            // the current values it is "4,5,6": recipient name, read flag and remark. HTagCol is
            // passed as "0".
            sCol = HReceiveManNameCol.ToString() + ",";
            sCol = sCol + HReadFlagCol.ToString() + ",";
            sCol = sCol + HRemarkCol.ToString();



            Xt_BaseBillFun.initGridLast(sCol, ((int)HTagCol).ToString(), oSumGrid);

        }

        private void RowCount(int sRow, int sTag)
        {
      

        }
        //单元格检查
        #region 单元格检查
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int sRow; int sCol;
            sRow = oCell.Row; sCol = oCell.Col;

            // Clears the EditStatus flag that Sub_GridKey sets, and the cell is accepted.
            oSumGrid.EditStatus = false;
            return true;
        }

      
        #endregion

        #region 行检查

        private bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Cell(); int tagNum = 0;
            return true;
        }
        #endregion


        #region （网格回车换行控制）
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol,DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Employee_View oView = new ClsGy_Employee_View();

            // Keys are ignored unless grdStatus is true, that is in Add or Edit; otherwise
            // EditStatus is marked before the key is examined.
            if (!grdStatus) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                // Key value 118 on the recipient-name column opens the employee view with an empty
                // filter. If nothing is chosen, both recipient cells reset to 0 and empty, so the
                // row is skipped at save.
                case 118:
                    switch (sCol)
                    {
                        case HReceiveManNameCol:
                            oView.WherePart = "";
                            if (!oView.RefreshView())
                            {  
                                grdMain.Rows[sRow].Cells[HReceiveManCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HReceiveManNameCol].Value = "";
                                break; 
                            }
                            // For a found employee, the id goes to the hidden recipient column as
                            // a string, which ClsPub.isLong converts back at save. The name goes
                            // to both the cell and the live editor, so the typed text is replaced.
                            if (oView.GetInfoByID(oView.omodel.HItemID))
                            {
                                 grdMain.Rows[sRow].Cells[HReceiveManCol].Value =  oView.omodel.HItemID.ToString();
                                 grdMain.Rows[sRow].Cells[HReceiveManNameCol].Value = oView.omodel.HName;
                                 oEdit.Text = oView.omodel.HName;
                            }
                            else
                            {
                                 grdMain.Rows[sRow].Cells[HReceiveManCol].Value = 0;
                                 grdMain.Rows[sRow].Cells[HReceiveManNameCol].Value = "";
                            }



                            break;
                    }
                    break;
                case 117:
                    break;
            }
        }
        #endregion

        #region 行为空
        private bool IsNullRow(int Row)
        {
            return true;
        }
        #endregion
        #region 单元格编辑事件
        bool bWhen = false;
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int Col = grdMain.CurrentCell.ColumnIndex;


            // The edit is cancelled whenever Xt_BaseBillFun.AllowEdit returns true for the current
            // mode and column.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, Col)) e.Cancel = true;
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling, ending an edit, and changing column or row-header widths all call
            // SetSumGrid, so grdSum keeps following grdMain.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);

            // Removes the KeyDown hook added in EditingControlShowing. DataGridView reuses its
            // editing control, so without this each new edit would stack another handler and
            // Sub_GridKey would run several times per key.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            // CheckGridRow is asked about the row held in oSumGrid.OldCell, the cell being left.
            if (!CheckGridRow(oSumGrid.OldCell.Row)) { return; }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                // Only text-box editors are hooked; other editor types get no key handling.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        DataGridViewTextBoxEditingControl EditingControl = null;
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs for every key and passes the current row and column, leaving the key filtering
            // to Sub_GridKey.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex,EditingControl);
        }
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion
        #endregion
        #endregion
        #region ---报表打印/预览---
        /// <summary>
        /// Public flag, set to true by Sub_OperStatus in Add and Edit and to false in ShowTag.
        /// </summary>
        public bool grdStatus = false;
        private void yl_Click(object sender, EventArgs e)
        {
            // The template dialog is keyed by ModName. Only an OK result loads the chosen template
            // through Sub_SetReport and opens the preview.
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);

                Report.PrintPreview(true);
            }
            oOpenTmp.Dispose();
        }
        private void ReportBeforePostRecord()
        {


            // Copies the header texts into named report fields; the date is written with
            // DateTime.ToString in the current culture. Any exception is shown as a message
            // instead of ending the print.
            try
            {
                Report.FieldByName("单据号").AsString = txtHBillNo.Text;


                Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
                Report.FieldByName("申请部门").AsString = txtHDeptID.Text;
                Report.FieldByName("发送人").AsString = txtHSendMan.Text;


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

     

        private void set_Click(object sender, EventArgs e)
        {

            // Opens the same template dialog as preview and print but acts on no result.
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            oOpenTmp.Dispose();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            // Same flow as the preview handler, but sends the report to the printer.
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
                //报表格式化
                Report.Print(true);
            }
            oOpenTmp.Dispose();
        }
        #endregion

        #region ---选择单据---
   
        private void FillSelectData(List<BillSelect> oList)
        {
        }
        //窗口加载数据
        private void Sub_WriteInForm(System.Data.DataTable oTable, int i)
        {
        }
        #endregion
        #region----单据表头列表事件----
        //选择发送人
        private void cmdHSendMan_Click(object sender, EventArgs e)
        {
            // A chosen employee puts its name in the text and its id in Tag as a string. A
            // cancelled choice empties the text, the TextChanged handler then sets Tag to "0", and
            // Sub_AllowSave refuses the save.
            DAL.ClsGy_Employee_View oView = new DAL.ClsGy_Employee_View();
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
            // Emptying the box by hand also resets the id, so an empty sender never keeps a stale
            // id.
            if (txtHSendMan.Text.Trim() == string.Empty)
            {
                txtHSendMan.Tag = "0";
            }
        }
       
        //选择部门
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // Same pattern as the sender picker, feeding txtHDeptID and its Tag; a cancel ends
            // with Tag "0" through its TextChanged handler.
            DAL.ClsGy_Department_View oView = new DAL.ClsGy_Department_View();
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
            if (txtHDeptID.Text.Trim() == string.Empty)
            {
                txtHDeptID.Tag = "0";
            }
        }

        //选择接收人
        private void cmdHReceiveMan_Click(object sender, EventArgs e)
        {
            // Single-selection user dialog. On IsOk 1 its sReturn text is taken as is, and any
            // other result empties the box. No id is kept in Tag, and the save stores this text.
            Gy_UserSelect frm = new Gy_UserSelect();
            frm.bSingle = true;
            frm.ShowDialog();
            if (frm.IsOk == 1)
            {
                txtHReceiveMan.Text = frm.sReturn;
            }
            else
            {
                txtHReceiveMan.Text = "";

            }
            frm.Dispose();
        }





        #endregion
        #region----单据子表状态栏列表事件----

        #region -----子表列表事件---

        #endregion
        #endregion

        #region ---复制来源单据---
        private void Sub_ChangeSourceBill()
        {
            // redblue_Click has already flipped the check. Outside Add and Edit the flip stays.
            // Cancelling flips it back and keeps the current entries, while confirming discards
            // them through Sub_AddBill.
            if (BillStatus != ClsPub.Enum_BillStatus.Add && BillStatus != ClsPub.Enum_BillStatus.Edit)
            {
                return;
            }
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
                return;
            }

            Sub_AddBill();
        }
        #endregion

        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog edits grdMain's hidden-column settings under the form's Name, and
            // HideGridView then applies them from ClsPub.AppPath.
            Gy_GridView_Hide oFrm = new Gy_GridView_Hide();
            oFrm.KeyItem = this.Name;
            oFrm.oGrd = grdMain;
            oFrm.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
            oFrm.Dispose();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu handlers reuse the same Sub_ methods as the toolbar, so rights checks and
            // Fun_Allow tests are identical either way.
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




        private void redblue_Click(object sender, EventArgs e)
        {
            // The button is not set to check on click, so its checked state is toggled here by
            // hand before Sub_ChangeSourceBill decides whether to keep it.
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

    }

}
