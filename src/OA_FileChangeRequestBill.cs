/*
 * A Windows Forms editor for file change request bills. The header is typed into the form, and
 * each bill is kept in two data objects: BillOld holds the bill being shown and BillNew is rebuilt
 * from the controls at save time. BillStatus (Browse, Add or Edit) drives Sub_OperStatus, which
 * enables toolbar buttons and the header group. The audit labels (checker, close man, delete man)
 * then pick the allowed actions in Browse. Each workflow action runs a permission check, then a
 * rule check in Xt_BaseBillFun, then the database call, and finally calls Sub_ShowBill.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlTypes;
using System.Data;
using System.Collections.Generic;

namespace DORRENOR
{
    public partial class OA_FileChangeRequestBill : Form
    {
        /// <summary>
        /// Replaced with a fresh instance at the start of every save and filled from the controls,
        /// so nothing from an earlier save attempt carries over into AddBill or ModifyBill.
        /// </summary>
        public DAL.ClsOA_FileChangeRequestBill BillNew = new DAL.ClsOA_FileChangeRequestBill();
        /// <summary>
        /// The bill currently loaded; its omodel.HInterID is the key passed to every edit, delete,
        /// check, close and void call, and Prev/Next look up neighbours from it.
        /// </summary>
        public DAL.ClsOA_FileChangeRequestBill BillOld = new DAL.ClsOA_FileChangeRequestBill();

        /// <summary>
        /// Set to true after any successful save, check, close, void or restore, and also when a
        /// delete fails, to mark that stored data may have changed.
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// Current mode of the form. It must be set before Sub_OperStatus is called, because that
        /// method reads it to decide which controls are enabled.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public Int64 KeyID;
        /// <summary>
        /// True only in Add and Edit modes; grid key handling and CellLeave do nothing while it is
        /// false.
        /// </summary>
        public bool grdStatus;

        //'//////////////////////////////////////////////////////////////////////
        //'//grdMain单元格定义
        //'//////////////////////////////////////////////////////////////////////
        public const Int16 HTagCol = 0;
        /// <summary>
        /// Column indexes for grdMain, 0 to 26, giving 27 columns in all. Sub_SaveBill reads the
        /// same cells by literal index, for example 26 for HMaterIDCol and 9 for HQtyCol, so a
        /// renumbering here must be matched there.
        /// </summary>
        public const Int16 HSnoCol = 1;
        public const Int16 HMaterNumberCol = 2;
        public const Int16 HMaterNameCol = 3;
        public const Int16 HMaterModelCol = 4;
        public const Int16 HSubjoinCol = 5;
        public const Int16 HColorCol = 6;
        public const Int16 HUnitNumberCol = 7;
        public const Int16 HUnitNameCol = 8;
        public const Int16 HQtyCol = 9;
        public const Int16 HDateCol = 10;
        public const Int16 HRemarkCol = 11;

        public const Int16 HSeOrderInterIDCol = 12;
        public const Int16 HSeOrderEntryIDCol = 13;
        public const Int16 HSeOrderBillNoCol = 14;

        public const Int16 HSourceInterIDCol = 15;
        public const Int16 HSourceEntryIDCol = 16;
        public const Int16 HSourceBillNoCol = 17;
        public const Int16 HSourceBillTypeCol = 18;

        public const Int16 HRelationQtyCol = 19;
        public const Int16 HRelationMoneyCol = 20;
        public const Int16 HCloseManCol = 21;
        public const Int16 HEntryCloseDateCol = 22;
        public const Int16 HCloseTypeCol = 23;
        public const Int16 HEntryIDCol = 24;
        public const Int16 HUnitIDCol = 25;
        public const Int16 HMaterIDCol = 26;
        //==========================================

        //窗体信息设置
        public const string ModName = "4520";
        /// <summary>
        /// ModName and ModCaption are passed to the template chooser as bill name and model;
        /// ModCaption also becomes the window and caption text on load.
        /// </summary>
        public const string ModCaption = "文件变更申请单";

        /// <summary>
        /// Right names passed to Pub_Class.ClsPub.Security_Log. Check and uncheck share the Check
        /// right, close and restore share the Close right, and void and restore-normal use the
        /// Delete right.
        /// </summary>
        public const string ModRightName = "OA_FileChangeRequestBill";
        public const string ModRightNameEdit = "OA_FileChangeRequestBill_Edit";
        public const string ModRightNameCheck = "OA_FileChangeRequestBill_Check";
        public const string ModRightNameClose = "OA_FileChangeRequestBill_Close";
        public const string ModRightNameDelete = "OA_FileChangeRequestBill_Delete";
        public const string ModRightNameMoney = "OA_FileChangeRequestBill_Money";
        public const string ModRightNameQty = "OA_FileChangeRequestBill_Qty";

        /// <summary>
        /// Links grdMain to the totals grid grdSum; it is wired in the Load handler and then used
        /// by the row add/delete buttons and the sum refresh calls.
        /// </summary>
        private Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();

        private gregn6Lib.GridppReport Report;

        public OA_FileChangeRequestBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empties every control in the header group, stamps the current user as maker, blanks the
        /// audit labels and rebuilds the grid columns through initGrid.
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);

            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;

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
        /// Reloads BillOld from its own HInterID before any check, so the checker and status tests
        /// see the stored values rather than what the form last showed.
        /// </summary>
        private void Sub_EditBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A bill that already has a checker, or whose HBillStatus is above 1, is refused
            // before the shared Fun_AllowEditBill rule runs.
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
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许修改", "提示");
                return;
            }
            // Switching to Edit before Sub_OperStatus enables the header group; the updater label
            // is then stamped with the current user, and the bill number is locked so the key used
            // for duplicate checks cannot change.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Edit;
            Sub_OperStatus();
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            txtHBillNo.Enabled = false;

        }

        /// <summary>
        /// Runs the same reload and status gates as editing, asks for confirmation, and only then
        /// deletes by HInterID.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo))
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
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // On failure the reason comes back through the shared sExeReturnInfo string and
                // the form keeps the bill shown.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // After a delete, a fresh BillOld is searched for a neighbour, keyed on the bill
                // number still in txtHBillNo. Next is tried first, then Prev, and if both leave
                // HInterID at 0 the form is cleared. For example, deleting the only bill ends with
                // an empty form in Browse mode.
                BillOld = new DAL.ClsOA_FileChangeRequestBill();
                Sub_Next();
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();
                }
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }
                BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Browse;
                Sub_OperStatus();
            }

        }

        /// <summary>
        /// Column layout is saved and restored per form, keyed by this.Name; bclk stores the
        /// current grdMain layout and mrlk resets it to the default.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Has effect only in Add or Edit mode. After confirmation it discards the form by
        /// reloading the first bill through Sub_First, which starts a new bill instead if none
        /// exist.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add | BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Edit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        /// <summary>
        /// Draws a one-pixel gray line under each audit label on panel2, from the label's
        /// bottom-left corner to its bottom-right corner.
        /// </summary>
        private void OA_FileChangeRequestBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            // With txtHMaker at (71,13) and size 98x15, the line runs from (71,28) to (169,28).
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
        /// Wires the totals helper to both grids and sets the caption; the first bill is loaded
        /// later by timer1_Tick, not here.
        /// </summary>
        private void OA_FileChangeRequestBill_Load(object sender, EventArgs e)
        {
            //默认为单据序号
            oSumGrid.NoCol = OA_FileChangeRequestBill.HSnoCol;
            // NoCol points at the sequence column HSnoCol (1), so oSumGrid knows which column
            // holds row numbers.
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Starts from a fresh BillOld and loads the first bill. When GetFirstBill fails, for
        /// example on an empty table, the form falls into a new blank bill instead of showing
        /// nothing.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Browse;
            BillOld = new DAL.ClsOA_FileChangeRequestBill();
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        /// <summary>
        /// Uses the bill number on screen as the anchor. BillStatus is set to Browse before the
        /// lookup, whether or not a previous bill exists; on failure nothing is redisplayed.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Browse;
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Browse;
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Like Sub_First but loads the last bill, and does nothing further when GetLastBill fails.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Browse;
            BillOld = new DAL.ClsOA_FileChangeRequestBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Order matters: the permission log check comes first, then the shared approval rule, then
        /// CheckBill.
        /// </summary>
        private void Sub_CheckBill()
        {
            //'//////////////////////////////////////////////////////////////////////
            //'BLL:检查单据是否可以审核
            //'////////////////////////////////////////////////////////////////////// 
            string sErrInfo = "";
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许审核", "提示");
                return;
            }

            // On success the bill is redisplayed so the checker label fills in and Sub_OperStatus
            // can switch to the checked buttons.
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
        }

        /// <summary>
        /// Mirrors Sub_CheckBill with the reverse rule and AbandonCheck; it needs the same Check
        /// right, not a separate one.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            //'//////////////////////////////////////////////////////////////////////
            //'BLL:检查单据是否可以反审核
            //'//////////////////////////////////////////////////////////////////////
            string sErrInfo = "";
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
        }

        /// <summary>
        /// Closing needs the Close right and the shared close rule; once closed, Browse mode offers
        /// only restore (hf) among the workflow buttons.
        /// </summary>
        private void Sub_CloseBill()
        {
            //'//////////////////////////////////////////////////////////////////////
            //'BLL:检查单据是否可以关闭
            //'//////////////////////////////////////////////////////////////////////
            string sErrInfo = "";
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
        }

        /// <summary>
        /// Restores a closed bill through CancelClose under the same Close right used for closing.
        /// </summary>
        private void Sub_Cancel()
        {
            //'//////////////////////////////////////////////////////////////////////
            //'BLL:检查单据是否可以恢复关闭
            //'//////////////////////////////////////////////////////////////////////
            string sErrInfo = "";
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许恢复", "提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
        }

        /// <summary>
        /// Voids the bill through Cancelltion under the Delete right; after redisplay, a non-empty
        /// delete-man label locks editing and most workflow buttons.
        /// </summary>
        private void Sub_Cancelltion()
        {
            //'//////////////////////////////////////////////////////////////////////
            //'BLL:检查单据是否可以作废
            //'//////////////////////////////////////////////////////////////////////
            string sErrInfo = "";
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许作废", "提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
        }

        /// <summary>
        /// Reverses a void through AbandonCancelltion; a failure reports the reason from
        /// sExeReturnInfo.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            //'//////////////////////////////////////////////////////////////////////
            //'BLL:检查单据是否可以恢复正常
            //'//////////////////////////////////////////////////////////////////////
            string sErrInfo = "";
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许恢复正常", "提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
        }

        /// <summary>
        /// Toolbar handlers each forward to one Sub_ method; which of them can be clicked is
        /// decided in Sub_OperStatus.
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

        /// <summary>
        /// Navigation buttons: first, previous, next and last bill; all are disabled while adding
        /// or editing.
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
            this.Close();
        }

        /// <summary>
        /// Enables or disables the whole header group in one step and tints grdMain with the edit
        /// or view colour to match.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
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

        /// <summary>
        /// Copies the bill by keeping every header value on screen while switching to Add mode. It
        /// then gives the copy a new bill number and clears the maker date and all audit labels, so
        /// the copy is saved with AddBill as a new record.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            // Same numbering call as Sub_AddBill, for the bill type of BillNew.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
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
        /// The designer enables timer1, so this runs once after the form is shown and then turns
        /// itself off. It opens in Browse or Add depending on the BillStatus the form had before it
        /// was shown.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first keeps the tick from running again while the bill loads.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Browse)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        /// <summary>
        /// Forces BillStatus to Add before closing, then stores the grid column layout under the
        /// form name.
        /// </summary>
        private void OA_FileChangeRequestBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Resets both data objects, so later saves see HInterID from a fresh BillOld.
        /// Sub_ClearBill runs after Sub_OperStatus so the cleared form is already editable, and the
        /// new number is generated last so the clear does not wipe it.
        /// </summary>
        private void Sub_AddBill()
        {
            BillNew = new DAL.ClsOA_FileChangeRequestBill();
            BillOld = new DAL.ClsOA_FileChangeRequestBill();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            Sub_ClearBill();
            // The returned number is put in the editable bill number box; Sub_AllowSave later
            // rejects it if it already exists.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// Sets every toolbar button, the header group, grdStatus and the status picture from
        /// BillStatus. In Browse the audit labels decide the state: no checker means unchecked, a
        /// checker without a close man means checked, and anything else means closed. A non-empty
        /// delete man then overrides all three.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.Browse:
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

                    // Unchecked: only approve is offered among the workflow actions, and edit and
                    // delete stay enabled.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;

                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if( txtHCloseMan.Text.Trim() == "" & txtHChecker.Text.Trim() != "")
                    {
                        // Checked but not closed: uncheck and close become available, while edit
                        // and delete are locked; the picture loads Checked.jpg from the Pic folder
                        // under AppPath.
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        gb.Enabled = true;
                        hf.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;

                        pic1.Visible = true;
                        DBUtility.Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else
                    {
                        // Closed: only restore is allowed, and the Closed.jpg picture is shown.
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;

                        pic1.Visible = true;
                        DBUtility.Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }

                    // A voided bill switches the void button to restore-normal and turns off every
                    // edit and workflow button that the earlier branch may have enabled, then
                    // shows Deleted.jpg.
                    if (txtHDeleteMan.Text.Trim() == "")
                    {
                        zf.Enabled = true;
                        zc.Enabled = false;
                    }
                    else
                    {
                        zf.Enabled = false;
                        zc.Enabled = true;

                        xg.Enabled = false;
                        sc.Enabled = false;

                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;

                        pic1.Visible = true;
                        DBUtility.Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }

                    // Browse always locks the header group and the grid, whatever the audit state.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;

                // Add and Edit set the same controls: editing, row buttons, save and abandon are
                // on; navigation, copy, preview and workflow are off; only exit stays on in both
                // modes.
                case Pub_Class.ClsPub.Enum_BillStatus.Add:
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
                    gb.Enabled = false;
                    hf.Enabled = false;
                    zf.Enabled = false;
                    zc.Enabled = false;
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

                case Pub_Class.ClsPub.Enum_BillStatus.Edit:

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
                    gb.Enabled = false;
                    hf.Enabled = false;
                    zf.Enabled = false;
                    zc.Enabled = false;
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
        /// Shows BillOld's bill: the reverse of Sub_SaveBill, header controls, material grid with
        /// the codes and names of each material and unit, then the toolbar state.
        /// </summary>
        public void Sub_ShowBill()
        {
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Material_View oMater = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Unit_View oUnit = new DAL.ClsGy_Unit_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            txtHEmpID.Text = oEmp.GetInfoByID(BillOld.omodel.HEmpID) ? oEmp.omodel.HName : "";
            txtHEmpID.Tag = BillOld.omodel.HEmpID.ToString();
            txtHDeptID.Text = oDept.GetInfoByID(BillOld.omodel.HDeptID) ? oDept.omodel.HName : "";
            txtHDeptID.Tag = BillOld.omodel.HDeptID.ToString();
            txtHFileInterID.Text = BillOld.omodel.HUse;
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
            if (grdMain.RowCount < BillOld.DetailColl.Count)
            {
                grdMain.RowCount = BillOld.DetailColl.Count;
            }
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                Model.ClsOA_FileChangeRequestBillSub oSubRecord = BillOld.DetailColl[i];
                grdMain.Rows[i].Cells[HEntryIDCol].Value = oSubRecord.HEntryID;
                grdMain.Rows[i].Cells[HRemarkCol].Value = oSubRecord.HRemark;
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oSubRecord.HSourceInterID;
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oSubRecord.HSourceEntryID;
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oSubRecord.HSourceBillType;
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oSubRecord.HSourceBillNo;
                grdMain.Rows[i].Cells[HRelationQtyCol].Value = oSubRecord.HRelationQty;
                grdMain.Rows[i].Cells[HRelationMoneyCol].Value = oSubRecord.HRelationMoney;
                grdMain.Rows[i].Cells[HCloseManCol].Value = oSubRecord.HCloseMan;
                grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = oSubRecord.HEntryCloseDate;
                grdMain.Rows[i].Cells[HCloseTypeCol].Value = oSubRecord.HCloseType;
                grdMain.Rows[i].Cells[HMaterIDCol].Value = oSubRecord.HMaterID;
                if (oMater.GetInfoByID(oSubRecord.HMaterID))
                {
                    grdMain.Rows[i].Cells[HMaterNumberCol].Value = oMater.omodel.HNumber;
                    grdMain.Rows[i].Cells[HMaterNameCol].Value = oMater.omodel.HName;
                    grdMain.Rows[i].Cells[HMaterModelCol].Value = oMater.omodel.HModel;
                }
                grdMain.Rows[i].Cells[HUnitIDCol].Value = oSubRecord.HUnitID;
                if (oUnit.GetInfoByID(oSubRecord.HUnitID))
                {
                    grdMain.Rows[i].Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                    grdMain.Rows[i].Cells[HUnitNameCol].Value = oUnit.omodel.HName;
                }
                grdMain.Rows[i].Cells[HQtyCol].Value = oSubRecord.HQty;
                grdMain.Rows[i].Cells[HDateCol].Value = oSubRecord.HDate;
                grdMain.Rows[i].Cells[HSeOrderInterIDCol].Value = oSubRecord.HSeOrderInterID;
                grdMain.Rows[i].Cells[HSeOrderEntryIDCol].Value = oSubRecord.HSeOrderEntryID;
                grdMain.Rows[i].Cells[HSeOrderBillNoCol].Value = oSubRecord.HSeOrderBillNo;
            }
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        /// <summary>
        /// Runs before anything is copied into BillNew; the first failing check shows its message
        /// and stops the save.
        /// </summary>
        private Boolean Sub_AllowSave()
        {
            // Employee and department are judged by the Tag, not the text. The designer starts
            // both Tags at "0", so typing a name without using the picker leaves them at 0 and the
            // save is refused.
            if (Pub_Class.ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("申请人没有选择！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("申请部门没有选择！", "提示");
                return false;
            }
            // The duplicate test receives the mode and the current HInterID along with the trimmed
            // bill number.
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds BillNew from the form, then calls AddBill in Add mode and ModifyBill otherwise.
        /// It returns true only when the database call succeeds.
        /// </summary>
        private Boolean Sub_SaveBill()
        {
            BillNew = new DAL.ClsOA_FileChangeRequestBill();
            lblCaption.Focus();
            if (!Sub_AllowSave())
                return false;
            // Edit and Update carry over the loaded HInterID so ModifyBill targets the existing
            // record; in Add it is left as the fresh object sets it.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Edit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Update)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            string sErrInfo = "";
            int iYear = 0;
            int iPeriod = 0;
            // The bill date must fall in an open year and period; the function also returns the
            // year and period numbers stored on the header.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo, "提示");
                return false;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();

            BillNew.omodel.HEmpID = Pub_Class.ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(txtHDeptID.Tag);
            // The text of the file inner-ID box is stored in HUse, while the explanation and inner
            // bill number boxes go to their own fields.
            BillNew.omodel.HUse = Pub_Class.ClsPub.isStrNull(this.txtHFileInterID.Text);
            BillNew.omodel.HExplanation = Pub_Class.ClsPub.isStrNull(this.txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = Pub_Class.ClsPub.isStrNull(this.txtHInnerBillNo.Text);

            // Only rows with a non-zero material ID in column 26 become detail lines; blank rows
            // are skipped. HEntryID is the grid position plus one, so skipped rows leave gaps: for
            // example, the third grid row gets entry 3 even when row 2 was skipped.
            BillNew.DetailColl = new List<Model.ClsOA_FileChangeRequestBillSub>();
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {

                if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[26].Value) != 0)
                {
                    Model.ClsOA_FileChangeRequestBillSub oSubRecord = new Model.ClsOA_FileChangeRequestBillSub();
                    oSubRecord.HEntryID = i + 1;

                    oSubRecord.HRemark = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[11].Value);

                    oSubRecord.HSourceInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[15].Value);
                    oSubRecord.HSourceEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[16].Value);
                    oSubRecord.HSourceBillType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[18].Value);
                    oSubRecord.HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[17].Value);

                    oSubRecord.HRelationQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[19].Value);
                    oSubRecord.HRelationMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[20].Value);
                    oSubRecord.HCloseMan = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[21].Value);
                    oSubRecord.HEntryCloseDate = Pub_Class.ClsPub.isDate(grdMain.Rows[i].Cells[22].Value);
                    oSubRecord.HCloseType = Pub_Class.ClsPub.isBool(grdMain.Rows[i].Cells[23].Value);

                    oSubRecord.HMaterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[26].Value);
                    oSubRecord.HUnitID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[25].Value);
                    oSubRecord.HQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[9].Value);
                    if (oSubRecord.HQty <= 0)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(i + 1) + "行，申请数量不能为0或者小于0");
                        return false;
                    }
                    oSubRecord.HDate = Pub_Class.ClsPub.isDate(grdMain.Rows[i].Cells[10].Value);
                    oSubRecord.HSeOrderInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[12].Value);
                    oSubRecord.HSeOrderEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[13].Value);
                    oSubRecord.HSeOrderBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[14].Value);

                    BillNew.DetailColl.Add(oSubRecord);

                }
            }
            bool flag = false;
            // The mode chosen here decides between inserting a new record and updating by
            // HInterID.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add)
            {
                flag = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                flag = BillNew.ModifyBill( BillNew.omodel.HInterID,  ref Pub_Class.ClsPub.sExeReturnInfo);
            }

            if (flag)
            {
                BillChange = true;
                MessageBox.Show(("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim()), "提示");
                // After an add, BillOld takes the HInterID now held in BillNew.omodel so
                // Sub_ShowBill can load the saved record; after an edit, only the mode returns to
                // Browse.
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Browse;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Edit)
                {
                    // Edit goes back to Browse without a reload, so the screen keeps the values
                    // the user typed.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Browse;
                }
                Sub_OperStatus();
                return true;
            }
            // Failure leaves the form in its current mode so the user can correct and save again.
            MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            return false;
        }

        /// <summary>
        /// Rebuilds grdMain with 27 columns, applies the saved layout for this form, then names the
        /// columns and hides all of them, so no detail column is visible.
        /// </summary>
        private void initGrid()
        {
            /////////////////////////////////////////////////////////////
            //初始化 grid
            /////////////////////////////////////////////////////////////
            grdMain.ColumnCount = 27;
            // The saved layout is applied before the headers and visibility are set, so the
            // settings below override it.
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[26].HeaderText = "物料ID";
            grdMain.Columns[2].HeaderText = "物料代码";
            grdMain.Columns[3].HeaderText = "物料名称";
            grdMain.Columns[4].HeaderText = "规格型号";
            grdMain.Columns[5].HeaderText = "附加属性";
            grdMain.Columns[6].HeaderText = "颜色";
            grdMain.Columns[7].HeaderText = "计量单位代码";
            grdMain.Columns[8].HeaderText = "计量单位名称";

            grdMain.Columns[9].HeaderText = "申请数量";
            grdMain.Columns[10].HeaderText = "建议到货日期";
            grdMain.Columns[12].HeaderText = "销售订单主内码";
            grdMain.Columns[13].HeaderText = "销售订单子内码";
            grdMain.Columns[14].HeaderText = "销售订单号";
            grdMain.Columns[1].HeaderText = "序号";
            grdMain.Columns[11].HeaderText = "备注";

            grdMain.Columns[15].HeaderText = "源单主内码";
            grdMain.Columns[17].HeaderText = "源单单号";
            grdMain.Columns[16].HeaderText = "源单子内码";
            grdMain.Columns[18].HeaderText = "源单类型";

            grdMain.Columns[19].HeaderText = "关联数量";
            grdMain.Columns[20].HeaderText = "关联金额";
            grdMain.Columns[21].HeaderText = "行关闭人";
            grdMain.Columns[22].HeaderText = "关闭时间";
            grdMain.Columns[23].HeaderText = "手工关闭";

            grdMain.Columns[0].Visible = false;
            grdMain.Columns[24].Visible = false;
            grdMain.Columns[26].Visible = false;
            grdMain.Columns[25].Visible = false;
            
            grdMain.Columns[26].Visible = false;
            grdMain.Columns[2].Visible = false;
            grdMain.Columns[3].Visible = false;
            grdMain.Columns[4].Visible = false;
            grdMain.Columns[5].Visible = false;
            grdMain.Columns[6].Visible = false;
            grdMain.Columns[7].Visible = false;
            grdMain.Columns[8].Visible = false;
            grdMain.Columns[9].Visible = false;
            grdMain.Columns[10].Visible = false;
            grdMain.Columns[12].Visible = false;
            grdMain.Columns[13].Visible = false;
            grdMain.Columns[14].Visible = false;
            grdMain.Columns[1].Visible = false;
            grdMain.Columns[11].Visible = false;

            grdMain.Columns[15].Visible = false;
            grdMain.Columns[17].Visible = false;
            grdMain.Columns[16].Visible = false;
            grdMain.Columns[18].Visible = false;

            grdMain.Columns[19].Visible = false;
            grdMain.Columns[20].Visible = false;
            grdMain.Columns[21].Visible = false;
            grdMain.Columns[22].Visible = false;
            grdMain.Columns[23].Visible = false;

            string a, b;
            // a becomes "9,2,7,10,11" (quantity, material code, unit code, date and remark
            // indexes) and b becomes "9"; both are handed with oSumGrid to initGridLast.
            a = OA_FileChangeRequestBill.HQtyCol + "," + OA_FileChangeRequestBill.HMaterNumberCol + "," + OA_FileChangeRequestBill.HUnitNumberCol + "," + OA_FileChangeRequestBill.HDateCol + "," + OA_FileChangeRequestBill.HRemarkCol;

            b = OA_FileChangeRequestBill.HQtyCol.ToString();
            DBUtility.Xt_BaseBillFun.initGridLast(a, b, oSumGrid);
        }
        private void RowCount(int sRow, int sTag)
        {
        }

        /// <summary>
        /// Returns false when the cell is the material code or unit name column. For any other
        /// column it clears the edit flag on oSumGrid and returns true.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int iCol;

            iCol = oCell.Col;
            if (iCol == OA_FileChangeRequestBill.HMaterNumberCol) //'物料
            {
                return false;
            }
            else if (iCol == HUnitNameCol) //'单位
            {
                return false;
            }
            oSumGrid.EditStatus = false;
            return true;

        }

        /// <summary>
        /// Always returns true, so the row check run from CellLeave never blocks leaving a cell.
        /// </summary>
        private bool CheckGridRow(int Row)
        {
            return true;
        }

        /// <summary>
        /// Handles keys typed inside a grid cell editor, and only in Add or Edit mode. Key 118
        /// (Keys.F7) opens a picker for the current column, and key 117 (Keys.F6) is accepted but
        /// does nothing.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            if (grdStatus == false)
            {
            }
            else
            {
                oSumGrid.EditStatus = true;
                switch (sKeyCode)
                {
                    // F7 on the material code column fills the material ID, code, name, model,
                    // unit, subjoin and colour cells. F7 on the unit code column picks a unit, and
                    // on the date column opens a date picker. Each picker then copies the new cell
                    // value into the open editor so the edit does not overwrite it.
                    case 118:

                        switch (sCol)
                        {
                            case HMaterNumberCol: //'F7状态下的物料窗体及赋值
                                BLL.ClsBaseSelect.SetGridByMater(grdMain, sRow, OA_FileChangeRequestBill.HMaterIDCol, OA_FileChangeRequestBill.HMaterNumberCol, OA_FileChangeRequestBill.HMaterNameCol, OA_FileChangeRequestBill.HMaterModelCol, OA_FileChangeRequestBill.HUnitIDCol, OA_FileChangeRequestBill.HUnitNumberCol, OA_FileChangeRequestBill.HUnitNameCol, OA_FileChangeRequestBill.HSubjoinCol, OA_FileChangeRequestBill.HColorCol);

                                // A newly picked material defaults to quantity 1 and today's date
                                // in short format.
                                grdMain.Rows[sRow].Cells[OA_FileChangeRequestBill.HQtyCol].Value = 1;
                                grdMain.Rows[sRow].Cells[OA_FileChangeRequestBill.HDateCol].Value = DateTime.Today.ToShortDateString();
                                oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[OA_FileChangeRequestBill.HMaterNumberCol].Value);
                                break;
                            case HUnitNumberCol:
                                BLL.ClsBaseSelect.SetGridByUnit(grdMain, sRow, OA_FileChangeRequestBill.HUnitIDCol, OA_FileChangeRequestBill.HUnitNumberCol, OA_FileChangeRequestBill.HUnitNameCol);
                                oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[OA_FileChangeRequestBill.HUnitNumberCol].Value);
                                break;
                            case HDateCol:
                                BLL.ClsPub_BLL.Sub_SelectDate(grdMain, sRow, OA_FileChangeRequestBill.HDateCol);
                                oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[OA_FileChangeRequestBill.HDateCol].Value);
                                break;
                        }
                        break;
                    case 117:
                        break;
                }
            }
        }
        /// <summary>
        /// Treats a row as empty by looking at the material ID column through the shared helper.
        /// </summary>
        private Boolean IsNullRow(int Row)
        {
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, OA_FileChangeRequestBill.HMaterIDCol, grdMain);
        }

        /// <summary>
        /// Cancels the edit whenever the shared AllowEdit check returns true for the current column
        /// and mode.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCol;
            iCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol) == true)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Scrolling, column resizing and row header resizing all call SetSumGrid, so the totals
        /// grid stays aligned with the columns of grdMain.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// Refreshes totals and then detaches the KeyDown handler. The grid reuses its editing
        /// control, so without this the next edit would attach a second handler and every key would
        /// be handled twice.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        /// <summary>
        /// Skipped in Browse mode; otherwise refreshes totals and runs the row check on the cell
        /// that was left.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (grdStatus == false)
            {
                return;
            }
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            CheckGridRow(oSumGrid.OldCell.Row);
        }
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// The text editor currently open in grdMain; set when editing starts and cleared when it
        /// ends.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Only text box editors get the key hook; other editor types are ignored.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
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
        /// Forwards the key code with the current row and column so Sub_GridKey can act on the cell
        /// being edited.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }


        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Preview and print share one path: the template chooser opens for this bill type, and
        /// only when it closes with OK is the report set up from the chosen template. Preview then
        /// runs PrintPreview and print runs Print.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp myModule = new BLL.Gy_OpenTmp();
            myModule.sBillName = ModName;
            myModule.sBillModel = ModCaption;
            myModule.ShowDialog();
            if (myModule.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(myModule.sOpenTmp);
                Report.PrintPreview(true);
            }
            myModule.Dispose();
        }

        /// <summary>
        /// Writes the header values into the report fields by name. A failed field lookup is caught
        /// and shown as a header print error instead of stopping the report.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            try
            {
                Report.FieldByName("单据号").AsString = txtHBillNo.Text;
                Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
                Report.FieldByName("申请部门").AsString = txtHDeptID.Text;
                Report.FieldByName("申请人").AsString = txtHEmpID.Text;
                Report.FieldByName("表头备注").AsString = txtHRemark.Text;
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败!表头：" + ex.Message);
            }
        }

        /// <summary>
        /// Copies the detail rows from grdMain into the report through grdPrint, keyed on the
        /// material ID column; errors are reported as a body print failure.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            try
            {
                BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, OA_FileChangeRequestBill.HMaterIDCol);
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败!表体：" + ex.Message);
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
        /// Opens the template chooser on its own, with no print afterwards.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp myModule = new BLL.Gy_OpenTmp();
            myModule.sBillName = ModName;
            myModule.sBillModel = ModCaption;
            myModule.ShowDialog();
            myModule.Dispose();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp myModule = new BLL.Gy_OpenTmp();
            myModule.sBillName = ModName;
            myModule.sBillModel = ModCaption;
            myModule.ShowDialog();
            if (myModule.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(myModule.sOpenTmp);
                Report.Print(true);
            }
            myModule.Dispose();
        }

        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
        }

        private void Sub_WriteInForm(DataTable oTable, int i)
        {
        }

        #region "frmGridSelect"
        /// <summary>
        /// The picker buttons fill the employee or department box through ClsBaseSelect, and each
        /// box's TextChanged handler passes the box to Sub_ClearText.
        /// </summary>
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByEmp(txtHEmpID);
        }
        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHEmpID);
        }
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByDept(txtHDeptID);
        }
        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHDeptID);
        }

        private void cmbHChangeType_Click(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
