/*
 * Drives a single-document editing form. BillOld holds the document on screen and supplies its
 * HInterID to every load, approve, close, void and delete call. BillNew is rebuilt from the header
 * controls and receiver grid on each save. BillStatus (normal, new, edit) is the shared mode:
 * every action sets it and then calls Sub_OperStatus, which enables toolbar buttons, locks or
 * unlocks the input area and picks a status stamp. A one-shot timer decides after opening whether
 * to show a stored document or start a new one, and preview and print go through a template
 * chooser.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using gregn6Lib;
using DBUtility;
using Pub_Class;
using DAL;
using Model;
using BLL;

namespace DORRENOR
{
    public partial class OA_ComFileBill : Form
    {
        
        /// <summary>
        /// Column indexes into grdMain; initGrid creates exactly 16 columns, so these must stay
        /// within 0–15 and match the cells read row by row in Sub_SaveBill.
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
        /// Passed as sBillName to the template chooser in preview, print and template setup.
        /// </summary>
        public const string ModName = "4507";
        public const string ModCaption = "公司文件";
        /// <summary>
        /// Base right name; the suffixed names below are built from it at compile time, e.g.
        /// ModRightNameCheck is "OA_ComFileBill_Check", and they are passed to ClsPub.Security_Log
        /// before guarded actions.
        /// </summary>
        public const string ModRightName = "OA_ComFileBill";
        public const string ModRightNameEdit = ModRightName + "_Edit";
        public const string ModRightNameCheck = ModRightName + "_Check";
        public const string ModRightNameClose = ModRightName + "_Close";
        public const string ModRightNameDelete = ModRightName + "_Delete";
        public const string ModRightNameMoney = ModRightName + "_Money";
        public const string ModRightNameQty = ModRightName + "_Qty";
        
        /// <summary>
        /// Rebuilt inside Sub_SaveBill from the form's controls and replaced in Sub_AddBill; its
        /// BillType feeds bill number generation.
        /// </summary>
        public ClsOA_ComFileBill BillNew = new ClsOA_ComFileBill();
        /// <summary>
        /// The document being displayed; its omodel.HInterID selects the record for edit, delete,
        /// approve, close and void, and navigation loads into it.
        /// </summary>
        public ClsOA_ComFileBill BillOld = new ClsOA_ComFileBill();
        /// <summary>
        /// Set true after any successful save or state change; public so a caller can see that
        /// stored data changed.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Current mode; read by Sub_OperStatus, passed to the duplicate number check and used by
        /// Sub_SaveBill to choose add versus modify.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        /// <summary>
        /// True only in new and edit modes, as set by Sub_OperStatus; gates F7 lookups in the grid
        /// and the cell-leave handling.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// Ties grdMain to the grdSum total strip; configured in the Load handler and passed to
        /// every Xt_BaseBillFun grid call.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        private FrmMonthCalendar oSelectDate = new FrmMonthCalendar();
        /// <summary>
        /// Text editor of the cell being edited; its KeyDown is hooked only while an edit is in
        /// progress.
        /// </summary>
        DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Report object used by preview and print after the call to Sub_SetReport with the chosen
        /// template.
        /// </summary>
        private GridppReport Report;
        
        public OA_ComFileBill()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Resets the header group through Xt_BaseBillFun, puts the current user in the maker
        /// label, blanks every audit label and rebuilds the grid columns. The labels matter because
        /// Sub_OperStatus reads txtHChecker, txtHCloseMan and txtHDeleteMan to pick the stamp.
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
        /// Reloads BillOld from storage first, so the checks use the stored approver and status
        /// rather than what the screen shows. Editing is refused if the document has an approver,
        /// has HBillStatus above 1, or fails Fun_AllowEditBill.
        /// </summary>
        private void Sub_EditBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string strErr = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref strErr) == false)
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
            if (Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref strErr) == false)
            {
                MessageBox.Show(strErr + "，不允许修改", "提示");
                return;
            }
            // The mode switches only after every check passes; the bill number is then locked so
            // an edit cannot renumber the document.
            BillStatus = ClsPub.Enum_BillStatus.bsEdit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// Needs the edit right, then repeats the same reload and checks as editing before asking
        /// for confirmation.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string strErr = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref strErr) == false)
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
            if (Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref strErr) == false)
            {
                MessageBox.Show(strErr + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                DialogResult.OK)
            {
                // The failure reason comes back in the shared ClsPub.sExeReturnInfo buffer.
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // After deletion the form moves to a neighbour. Sub_Next and Sub_Prev search
                    // relative to the number still shown in txtHBillNo, which is the deleted one.
                    // HInterID on the fresh BillOld is compared to 0 to tell whether a load
                    // happened: next is tried first, then previous, and with neither the form is
                    // cleared.
                    BillOld = new ClsOA_ComFileBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    BillStatus = ClsPub.Enum_BillStatus.bsNormal;
                    Sub_OperStatus();
                }
            }
        }
        /// <summary>
        /// Column widths are stored and restored under this form's Name, so the layout is tied to
        /// that name.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        /// <summary>
        /// Only new or edit mode has unsaved data to discard. Confirming reloads the first
        /// document, and Sub_First starts a new one when there is none.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.bsNew | BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                    DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        /// <summary>
        /// Draws a one-pixel gray underline along the bottom edge of each audit label in panel2.
        /// For txtHMaker at (104,14) sized 98×15, the line runs from (104,29) to (202,29).
        /// </summary>
        private void OA_ComFileBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = panel2.CreateGraphics();
            Pen P = new Pen(Color.Gray);
            P.Width = 1;
            g.DrawLine(P, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(P, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(P, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(P, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(P, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(P, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(P, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(P, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(P, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(P, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            P.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {
            
        }

        private void OA_ComFileBill_Load(object sender, EventArgs e)
        {
            
            // oSumGrid is wired to grdMain, grdSum and the serial-number column; initGrid and the
            // grid event handlers all pass it on.
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Resets to normal mode and a fresh BillOld, then loads the first stored document. If none
        /// exists it falls back to a new document, so this path always ends with something on
        /// screen.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsNormal;
            BillOld = new ClsOA_ComFileBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        /// <summary>
        /// Searches relative to the number in txtHBillNo and keeps BillOld as it is. When no
        /// earlier document exists nothing is reloaded, though the mode is still set to normal.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsNormal;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsNormal;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Unlike Sub_First there is no fallback: if no document is found, the fresh BillOld stays
        /// unloaded and the screen keeps its previous content.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsNormal;
            BillOld = new ClsOA_ComFileBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        
        /// <summary>
        /// Approval follows one pattern, shared by the close, restore and void actions below. First
        /// a right check through ClsPub.Security_Log, then a rule check from Xt_BaseBillFun that
        /// fills strErr, then the state change on BillOld's HInterID. Success sets BillChange and
        /// calls Sub_ShowBill; failure shows the reason left in ClsPub.sExeReturnInfo.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string strErr = "";
            if (Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref strErr) == false)
            {
                MessageBox.Show(strErr + "，不允许审核", "提示");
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
        /// <summary>
        /// Uses the approve right ModRightNameCheck, so approving and withdrawing approval are
        /// granted together.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string strErr = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref strErr) == false)
            {
                MessageBox.Show(strErr + "，不允许反审核", "提示");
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
        /// <summary>
        /// Close and restore both use ModRightNameClose.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string strErr = "";
            if (Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref strErr) == false)
            {
                MessageBox.Show(strErr + "，不允许关闭", "提示");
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
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string strErr = "";
            if (Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref strErr) == false)
            {
                MessageBox.Show(strErr + "，不允许恢复", "提示");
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
        /// <summary>
        /// Voiding and undoing it both use ModRightNameDelete. Sub_OperStatus recognises a voided
        /// document by a non-empty txtHDeleteMan.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string strErr = "";
            if (Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref strErr) == false)
            {
                MessageBox.Show(strErr + "，不允许作废", "提示");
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
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string strErr = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref strErr) == false)
            {
                MessageBox.Show(strErr + "，不允许恢复正常", "提示");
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
        /// <summary>
        /// Toolbar handlers only forward to the Sub_ methods, which hold all the checks.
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
            this.Close();
        }
        /// <summary>
        /// Enabling or disabling gbUp switches the whole header at once; the grid colour,
        /// ClsPub.EditColor or ViewColor, shows the mode.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                gbUp.Enabled = true;
                grdMain.BackColor =ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor =ClsPub.ViewColor;
            }
        }
        /// <summary>
        /// Copy keeps the header values and grid rows on screen and only assigns a new number and
        /// blanks the audit labels. Because the mode is bsNew, Sub_SaveBill will add a new record
        /// rather than modify BillOld's.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsNew;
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

        /// <summary>
        /// The designer enables timer1, so this runs after the form opens and turns itself off
        /// first so it fires only once. A caller that sets BillStatus to bsNormal gets the current
        /// document displayed; any other value starts a new one.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
           
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (this.BillStatus == ClsPub.Enum_BillStatus.bsNormal)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        /// <summary>
        /// Column widths are stored on every close, so manual changes persist even without pressing
        /// the save-widths button.
        /// </summary>
        private void OA_ComFileBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.bsNew;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        /// <summary>
        /// Both bill objects are replaced so no HInterID from the previous document survives into
        /// the new one. Sub_OperStatus can run before Sub_ClearBill because new mode does not read
        /// the audit labels.
        /// </summary>
        private void Sub_AddBill()
        {
            BillNew = new ClsOA_ComFileBill();
            BillOld = new ClsOA_ComFileBill();
            BillStatus = ClsPub.Enum_BillStatus.bsNew;
            Sub_OperStatus();
            Sub_ClearBill();
            // CreateBillCode produces the next number for BillNew.BillType. The box stays editable
            // so the user can change it, and Sub_AllowSave rejects duplicates.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// Sets toolbar and input availability for BillStatus. In normal mode the stamp depends on
        /// the audit labels, so they must already show the current document. No approver means
        /// approvable and editable; an approver without a closer shows Checked; an approver and a
        /// closer show Closed.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.bsNormal:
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
                    fz.Enabled = true;
                    
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, null);
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // Stamp images are loaded from the Pic folder under ClsPub.AppPath on
                        // every status refresh.
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath  + "/Pic/Checked.jpg"));
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath  + "/Pic/Closed.jpg"));
                    }
                    // The void check comes last, so it overrides the approve and close branches,
                    // turning off every change action and showing the Deleted stamp.
                    if (txtHDeleteMan.Text.Trim()=="")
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
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath  + "/Pic/Deleted.jpg"));
                    }
                    // Normal mode always locks the header and grid; grdStatus false also stops F7
                    // lookups.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // New and edit modes set the same states: rows, save and abandon are available,
                // while navigation, approval, copy and preview stay off until the document is
                // saved or abandoned.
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
                    fz.Enabled = false;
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
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
            }
        }
        /// <summary>
        /// Shows BillOld's document: the reverse of Sub_SaveBill, header controls, receiver grid,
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
            txtHWord.Text = BillOld.omodel.HWord;
            txtHMark.Text = BillOld.omodel.HMark;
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
                ClsOA_ComFileBillSub M1 = BillOld.DetailColl[i];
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
        /// <summary>
        /// The sender and department are judged by their Tag ids, not their text. The choosers set
        /// the Tag, and the TextChanged handlers reset it to "0" when the text is cleared, so a
        /// typed name without a pick fails here.
        /// </summary>
        private bool Sub_AllowSave()
        {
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
            // The mode and BillOld's id go to IsExistBillNo along with the trimmed number; a true
            // result blocks the save.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            bool AllowNullRow = true;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (IsNullRow(i) == false)
                {
                    AllowNullRow = true;
                    break;
                }
            }
            return true;
        }
        /// <summary>
        /// BillNew is built from scratch on every attempt, so a failed save leaves nothing behind
        /// for the next try.
        /// </summary>
        private bool Sub_SaveBill()
        {
            ClsOA_ComFileBillSub M = new ClsOA_ComFileBillSub();
            
            BillNew = new ClsOA_ComFileBill();
            this.lblCaption.Focus();
            if (Sub_AllowSave() == false)
                return false;
            // Edit and red hand-work modes copy the stored id so ModifyBill targets the same
            // record; new mode leaves the id for AddBill.
            if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == ClsPub.Enum_BillStatus.bsRedHandWork)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            long i;
            bool xi;
            string strErr = "";
            int HYear = 0;
            int HPeriod = 0;
            // Year and period are derived from the document date. When Fun_AllowYearPeriod rejects
            // the date, the save stops with strErr before anything is written.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref HYear, ref HPeriod, ref strErr) == false)
            {
                MessageBox.Show(strErr, "提示");
                return false;
            }
            BillNew.omodel.HYear = HYear;
            BillNew.omodel.HPeriod = HPeriod;
            //Table Main
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HSendMan = ClsPub.isLong(txtHSendMan.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HContext = ClsPub.isStrNull(txtHContext.Text);
            BillNew.omodel.HWord = ClsPub.isStrNull(txtHWord.Text);
            BillNew.omodel.HMark = ClsPub.isStrNull(txtHMark.Text);
            BillNew.omodel.HLevel = ClsPub.isStrNull(cmbHLevel.Text);
            BillNew.omodel.HDescription = ClsPub.isStrNull(txtHDescription.Text);
            // Unlike the other fields, the receiver text is trimmed and each single quote is
            // doubled, so a'b is stored as a''b.
            BillNew.omodel.HReceiveMan = txtHReceiveMan.Text.Trim().Replace("'", "''");
            BillNew.omodel.HRemark = ClsPub.isStrNull(txtHRemark.Text);
            
            //Table Sub
            BillNew.DetailColl = new List<ClsOA_ComFileBillSub>();
            // Rows without a receiver id are skipped, yet HEntryID uses the grid index, so entries
            // keep gaps: filled rows 0 and 2 become entries 1 and 3.
            for (i = 0; i <= grdMain.RowCount -1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[(int)i].Cells[HReceiveManCol].Value) == 0)
                    continue;
                ClsOA_ComFileBillSub M1 = new ClsOA_ComFileBillSub();
                M1.HEntryID = (int)i + 1;
                M1.HRemark = ClsPub.isStrNull(grdMain.Rows[(int)i].Cells[HRemarkCol].Value);
                M1.HSourceInterID = ClsPub.isLong(grdMain.Rows[(int)i].Cells[HSourceInterIDCol].Value);
                M1.HSourceEntryID = ClsPub.isLong(grdMain.Rows[(int)i].Cells[HSourceEntryIDCol].Value);
                M1.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[(int)i].Cells[HSourceBillTypeCol].Value);
                M1.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[(int)i].Cells[HSourceBillNoCol].Value);
                M1.HRelationQty = ClsPub.isDoule(grdMain.Rows[(int)i].Cells[HRelationQtyCol].Value);
                M1.HRelationMoney = ClsPub.isDoule(grdMain.Rows[(int)i].Cells[HRelationMoneyCol].Value);
                M1.HCloseMan = ClsPub.isStrNull(grdMain.Rows[(int)i].Cells[HCloseManCol].Value);
                M1.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[(int)i].Cells[HEntryCloseDateCol].Value);
                M1.HCloseType = ClsPub.isBool(grdMain.Rows[(int)i].Cells[HCloseTypeCol].Value);

                M1.HReceiveMan = ClsPub.isLong(grdMain.Rows[(int)i].Cells[HReceiveManCol].Value);
                M1.HReadFlag = ClsPub.isBool(grdMain.Rows[(int)i].Cells[HReadFlagCol].Value);
                
                BillNew.DetailColl.Add(M1);
                
            }
            // The mode decides the call: bsNew adds, and any other mode modifies the record with
            // BillNew's id.
            if (BillStatus == ClsPub.Enum_BillStatus.bsNew)
            {
                xi = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                xi = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (xi)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an add, BillOld takes the id that AddBill left in BillNew and the document
                // is redisplayed. After an edit only the mode changes, so the screen keeps what
                // was typed.
                if (BillStatus == ClsPub.Enum_BillStatus.bsNew)
                {
                    BillStatus = ClsPub.Enum_BillStatus.bsNormal;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
                {
                    BillStatus = ClsPub.Enum_BillStatus.bsNormal;
                }
                
                // Runs on both paths so the buttons and stamp match the now-normal mode.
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
        /// ColumnCount 16 matches the constants 0–15. The order is: create columns, initGridFst,
        /// captions, hide the tag, entry id and receiver id columns, then initGridLast.
        /// </summary>
        private void initGrid()
        {
            this.grdMain.ColumnCount = 16;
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
            // With the current constants this passes "4,5,6" (receiver name, read flag, remark)
            // and the tag column "0".
            Xt_BaseBillFun.initGridLast(HReceiveManNameCol.ToString() + "," 
                + HReadFlagCol.ToString() + "," 
                + HRemarkCol.ToString()
                , HTagCol.ToString(), oSumGrid);
        }
        private void RowCount(int sRow, int sTag)
        {
            
        }
        /// <summary>
        /// Clears the edit flag that Sub_GridKey sets; the result is true for any cell.
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            int sRow = oCell.Row;
            int sCol = oCell.Col;
            this.oSumGrid.EditStatus = false;
            return true;
        }
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            int i = 0;
            return true;
        }
        /// <summary>
        /// Handles lookup keys typed in the active cell editor, but only in new or edit mode. F7 in
        /// column 4, which equals HReceiveManNameCol, opens the employee list. A confirmed pick
        /// writes id and name into the row and the editor, so the text committed at end edit
        /// matches. A cancel or failed lookup sets id 0 and an empty name, which Sub_SaveBill then
        /// skips.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsGy_Employee_View OEmp = new ClsGy_Employee_View();
            if (grdStatus == false)
                return;
            this.oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:
                    switch (sCol)
                    {
                        case 4:
                            OEmp.WherePart = "";
                            if (OEmp.RefreshView())
                            {
                                if (OEmp.GetInfoByID(OEmp.omodel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HReceiveManCol].Value=OEmp.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HReceiveManNameCol].Value = OEmp.omodel.HName ;
                                    oEdit.Text = OEmp.omodel.HName;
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
                    }
                    break;
                // F6 is recognised but does nothing.
                case (int)Keys.F6:
                    break;
            }
        }

        private bool IsNullRow(int Row)
        {
            return true;
        }
        /// <summary>
        /// The edit is cancelled whenever Xt_BaseBillFun.AllowEdit returns true for the current
        /// column with the present grdStatus.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int sCol = grdMain.CurrentCell.ColumnIndex;
            if (  Xt_BaseBillFun.AllowEdit(grdStatus, this.oSumGrid, sCol) == true)
            {
                e.Cancel = true;
            }
            
        }

        /// <summary>
        /// Scrolling, column width changes and row header width changes all call SetSumGrid on
        /// oSumGrid each time grdMain's layout moves.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// KeyDown is unhooked at the end of each edit. The grid reuses its editing control, so
        /// without this each new edit would add another handler and F7 would fire several times.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (grdStatus == false)
                return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {
                return;
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Hooks only text-box editors. Together with the unhook in CellEndEdit, this keeps exactly
        /// one KeyDown handler per edit.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell == null) return;
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
            }
        }

        /// <summary>
        /// Passes the raw key value, which Sub_GridKey compares against Keys.F7 and Keys.F6 as
        /// integers.
        /// </summary>
        void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
 
        /// <summary>
        /// Preview runs only when the template chooser returns OKTag Y2; the chosen template goes
        /// to Sub_SetReport before PrintPreview.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oForm = new Gy_OpenTmp();
            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();
            if (oForm.OKTag == ClsPub.Enum_OKTag.Y2)
            {
                Sub_SetReport(oForm.sOpenTmp);
                Report.PrintPreview(true);
            }
            oForm.Dispose();
        }



        /// <summary>
        /// Header fields are addressed by their Chinese names, which must exist in the template.
        /// The date uses DateTime.ToString with the current culture. Any failure is shown as a
        /// message instead of propagating.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            try
            {
                Report.FieldByName("单据号").AsString = txtHBillNo.Text;
                Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
                Report.FieldByName("申请部门").AsString = txtHDeptID.Text;
                Report.FieldByName("发送人").AsString = txtHSendMan.Text;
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

        /// <summary>
        /// Opens the template chooser for maintenance; its result is not read.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oForm = new Gy_OpenTmp();
            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();
            oForm.Dispose();
        }

        /// <summary>
        /// Same flow as preview, but sends the report to the printer.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oForm = new Gy_OpenTmp();
            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();
            if (oForm.OKTag == ClsPub.Enum_OKTag.Y2)
            {
                Sub_SetReport(oForm.sOpenTmp);
                Report.Print(true);
            }
            oForm.Dispose();
        }
        private void FillSelectData(List<BillSelect> oList)
        {
        }
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            

        }
        /// <summary>
        /// Text is set before Tag. The TextChanged handler may reset Tag to "0" while the text is
        /// empty, and the id written next wins. On cancel the text is cleared, which through
        /// TextChanged resets Tag to "0".
        /// </summary>
        private void cmdHSendMan_Click(object sender, EventArgs e)
        {
            ClsGy_Employee_View OEver = new ClsGy_Employee_View();
            if (OEver.RefreshView())
            {
                txtHSendMan.Text = OEver.omodel.HName;
                txtHSendMan.Tag = OEver.omodel.HItemID.ToString();
            }
            else
            {
                txtHSendMan.Text = "";
            }
        }

        /// <summary>
        /// Clearing the name must reset the id, otherwise an earlier pick would still pass
        /// Sub_AllowSave.
        /// </summary>
        private void txtHSendMan_TextChanged(object sender, EventArgs e)
        {
            if (txtHSendMan.Text.Trim() == "")
            {
                txtHSendMan.Tag = "0";
            }
        }

        /// <summary>
        /// Same pick-and-tag pattern as the sender, using the department list.
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            ClsGy_Department_View OFW = new ClsGy_Department_View();
            if (OFW.RefreshView())
            {
                txtHDeptID.Text = OFW.omodel.HName;
                txtHDeptID.Tag = OFW.omodel.HItemID.ToString();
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
        /// <summary>
        /// Acts only in new or edit mode. Cancelling flips redblue back to its state before the
        /// click, while confirming discards the unsaved document by starting a new one.
        /// </summary>
        private void Sub_ChangeSourceBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.bsNew | BillStatus == ClsPub.Enum_BillStatus.bsEdit)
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
                {
                    Sub_AddBill();
                }
            }

        }
        /// <summary>
        /// The button is toggled by hand here, and Sub_ChangeSourceBill may toggle it back if the
        /// user cancels.
        /// </summary>
        private void redblue_Click(object sender, EventArgs e)
        {
           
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
        /// After the dialog closes, grdMain, the form name and AppPath are handed to
        /// ClsPub.HideGridView.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Gy_GridView_Hide oForm = new Gy_GridView_Hide();
            oForm.KeyItem = this.Name;
            oForm.oGrd = grdMain;
            oForm.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
            oForm.Dispose();
        }

        /// <summary>
        /// Items under the 其他 drop-down reach the same methods as the toolbar buttons, with the
        /// same right and rule checks.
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
        /// <summary>
        /// Allows a single selection only. When IsOk is 1, the returned string becomes the receiver
        /// text; anything else clears it. Sub_SaveBill stores this text, with quotes doubled, as
        /// HReceiveMan.
        /// </summary>
        private void cmdHReceiveMan_Click(object sender, EventArgs e)
        {
            Gy_UserSelect oForm = new Gy_UserSelect();
            oForm.bSingle = true;
            oForm.ShowDialog();
            if (oForm.IsOk == 1)
            {
                txtHReceiveMan.Text = oForm.sReturn;
            }
            else
            {
                txtHReceiveMan.Text = "";
            }
            oForm.Dispose();
        }
    }
}
