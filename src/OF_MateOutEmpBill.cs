/*
 * Drives the edit screen for an item requisition bill (物品领用单): a header with warehouse, recipient,
 * keeper, manager and department, plus a detail grid of materials with quantity, price and money.
 * BillOld holds the bill on screen, located by HInterID, while BillNew is rebuilt from the
 * controls on each save. BillStatus (viewing, new or modified) decides through Sub_OperStatus
 * which toolbar buttons work, and grdStatus decides whether the grid takes keys. Status actions
 * share one path: a right check through Security_Log, an allow check in Xt_BaseBillFun, the DAL
 * call on BillOld's HInterID, then Sub_ShowBill to reload the form. A one-shot timer picks the
 * first screen after the form opens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace DORRENOR
{
    public partial class OF_MateOutEmpBill : Form
    {
        /// <summary>
        /// Column indexes into grdMain; initGrid creates 32 columns, so these cover 0 to 31.
        /// HTagCol is hidden and receives the "*" marker that Sub_WriteInForm writes.
        /// </summary>
        public const Int16 HTagCol = 0;
        public const Int16 HSnoCol = 1;
        public const Int16 HMaterIDCol = 2;
        public const Int16 HMaterNumberCol = 3;
        public const Int16 HMaterNameCol = 4;
        public const Int16 HMaterModelCol = 5;
        /// <summary>
        /// HUnitID (6) is a different index from HUnitIDCol (30); the unit ID that Sub_ShowBill
        /// writes and Sub_SaveBill reads sits in HUnitIDCol.
        /// </summary>
        public const Int16 HUnitID = 6;
        public const Int16 HUnitNumberCol = 7;
        public const Int16 HUnitNameCol = 8;
        public const Int16 HQtyMustCol = 9;
        /// <summary>
        /// HQtyCol must be positive on save, and together with HPriceCol it feeds RowCount's money
        /// calculation into HMoneyCol.
        /// </summary>
        public const Int16 HQtyCol = 10;
        public const Int16 HPriceCol = 11;
        public const Int16 HMoneyCol = 12;
        public const Int16 HWHIDCol = 13;
        public const Int16 HWHNumberCol = 14;
        public const Int16 HWHNameCol = 15;
        public const Int16 HSPIDCol = 16;
        public const Int16 HSPNumberCol = 17;
        public const Int16 HSPNameCol = 18;
        public const Int16 HRemarkCol = 19;
        /// <summary>
        /// The source, relation and row-close columns are copied straight between the detail model
        /// and the grid by Sub_ShowBill and Sub_SaveBill; no code here computes them.
        /// </summary>
        public const Int16 HSourceInterIDCol = 20;
        public const Int16 HSourceEntryIDCol = 21;
        public const Int16 HSourceBillNoCol = 22;
        public const Int16 HSourceBillTypeCol = 23;
        public const Int16 HRelationQtyCol = 24;
        public const Int16 HRelationMoneyCol = 25;
        public const Int16 HCloseManCol = 26;
        public const Int16 HEntryCloseDateCol = 27;
        public const Int16 HCloseTypeCol = 28;
        /// <summary>
        /// HEntryIDCol is hidden. On save the entry ID is taken from the grid row position, not
        /// from this column.
        /// </summary>
        public const Int16 HEntryIDCol = 29;
        public const Int16 HUnitIDCol = 30;
        public const Int16 HSecUnitIDCol = 31;

        /// <summary>
        /// ModName and ModCaption are handed to the template dialog as sBillName and sBillModel;
        /// Load also uses ModCaption as the window and header title.
        /// </summary>
        public const string ModName = "7804";
        public const string ModCaption = "物品领用单";
        public const string ModRightName = "OF_MateOutEmpBill";
        /// <summary>
        /// Right names for Security_Log: Edit guards both edit and delete, Check guards check and
        /// its reversal, Close guards close and reopen, Delete guards cancellation and its undo,
        /// while Qty and Money only decide in initGrid whether those columns are visible.
        /// </summary>
        public const string ModRightNameEdit = "OF_MateOutEmpBill_Edit";
        public const string ModRightNameCheck = "OF_MateOutEmpBill_Check";
        public const string ModRightNameClose = "OF_MateOutEmpBill_Close";
        public const string ModRightNameDelete = "OF_MateOutEmpBill_Delete";
        public const string ModRightNameMoney = "OF_MateOutEmpBill_Money";
        public const string ModRightNameQty = "OF_MateOutEmpBill_Qty";

        /// <summary>
        /// Set to true after every successful save, delete, check, close or cancellation call and
        /// never reset here, so it records that the database changed while this form was open.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Current mode: BillEdit means viewing a saved bill, BillNews a new or copied bill,
        /// Modified an open edit of BillOld. Sub_OperStatus reads it for the toolbar, and
        /// Sub_SaveBill reads it to choose between AddBill and ModifyBill.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public Int64 KeyID = 0;
        /// <summary>
        /// True only in BillNews and Modified, as set by Sub_OperStatus. Sub_GridKey and
        /// grdMain_CellLeave do nothing while it is false, and it is passed to AllowEdit in
        /// grdMain_CellBeginEdit.
        /// </summary>
        public bool grdStatus = false;

        /// <summary>
        /// BillOld carries the bill loaded from the database, found by omodel.HInterID. BillNew is
        /// replaced with a fresh instance at the start of each save and filled from the controls.
        /// </summary>
        public DAL.ClsOF_MateOutEmpBill BillNew = new DAL.ClsOF_MateOutEmpBill();
        public DAL.ClsOF_MateOutEmpBill BillOld = new DAL.ClsOF_MateOutEmpBill();
        /// <summary>
        /// Links grdMain with the grdSum total strip once Load has set its grid references.
        /// </summary>
        Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();

        /// <summary>
        /// Text editor of the cell being edited. Its KeyDown is hooked only for the length of one
        /// edit so that F7 lookups reach Sub_GridKey.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Report object; Sub_SetReport creates a new one for each print or preview.
        /// </summary>
        private gregn6Lib.GridppReport Report;

        public OF_MateOutEmpBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the form to an empty bill: clears the header group, fills the maker with the
        /// current user, blanks the audit labels and rebuilds the grid. Sub_ShowBill also calls it
        /// before filling in a loaded bill, so the maker set here is overwritten there.
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);

            //输入界面即新增单据时:默认填入查看当前单据信息->==制单人==Pub_Class.ClsPub.CurUserName;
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

            // initGrid reads redblue.Checked, so the red or normal grid style follows whatever the
            // button holds at this moment.
            initGrid();
        }

        /// <summary>
        /// Puts the shown bill into Modified after four gates, and each failed gate ends the call
        /// with a message: the Edit right, a fresh reload of BillOld from the database, no checker
        /// and an HBillStatus of at most 1, and the shared Fun_AllowEditBill rule. The reload
        /// refreshes only BillOld's model, so the form keeps the values it already shows.
        /// </summary>
        private void Sub_EditBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string iRet = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref iRet) == false)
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
            if (DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref iRet) == false)
            {
                MessageBox.Show(iRet + "，不允许修改", "提示");
                return;
            }

            // Sub_OperStatus must run after the status change: it enables the header, row, save
            // and abandon buttons and sets grdStatus so the grid accepts keys.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Modified;

            Sub_OperStatus();
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            // The bill number stays fixed during a modify; only new bills let it be typed.
            txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// Deletes the shown bill behind the same gates as Sub_EditBill, including the Edit right
        /// rather than the Delete right, plus a confirmation. It then moves the form to a
        /// neighbouring bill.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string iRet = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref iRet) == false)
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
            if (DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref iRet) == false)
            {
                MessageBox.Show(iRet + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                {
                    MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo,"提示");
                    return;
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功","提示");
                    // After the deletion a fresh BillOld is stepped forward from the number still
                    // in txtHBillNo. If its HInterID is still 0, it steps back instead, and if
                    // that also leaves 0 the form is cleared to an empty bill. Either way the
                    // status ends as BillEdit.
                    BillOld = new DAL.ClsOF_MateOutEmpBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillEdit;
                    Sub_OperStatus();
                }
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current grdMain column layout under the form name; mrlk restores the
            // default layout, and FormClosing saves again.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row add and delete go through oSumGrid, which holds both grdMain and grdSum, so the
            // total strip stays in step.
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
        /// After a confirmation, leaves an unsaved new or modified bill by jumping to the first
        /// bill. That reloads it from the database, or starts a fresh bill when none exists. In
        /// BillEdit the call does nothing.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if ((BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillNews) || (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Modified))
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        /// <summary>
        /// Underlines each audit label in panel2 with a 1-pixel gray line along its bottom edge.
        /// For txtHMaker (Left 71, Top 13, Width 98, Height 15) the line runs from (71, 28) to
        /// (169, 28). It draws through panel2's Graphics on the form's Paint event and disposes the
        /// pen and the Graphics at the end.
        /// </summary>
        private void OF_MateOutEmpBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics oG = panel2.CreateGraphics();
            Pen oPen = new Pen(Color.Gray);
            oPen.Width = 1;
            oG.DrawLine(oPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            oG.DrawLine(oPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            oG.DrawLine(oPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            oG.DrawLine(oPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            oG.DrawLine(oPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            oG.DrawLine(oPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            oG.DrawLine(oPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            oG.DrawLine(oPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            oG.DrawLine(oPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            oG.DrawLine(oPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            oPen.Dispose();
            oG.Dispose();
        }

        private void Sub_ControlLocation()
        {
        }

        private void OF_MateOutEmpBill_Load(object sender, EventArgs e)
        {
            // Wires the sum helper to both grids before the first timer tick, when initGrid and
            // SetSumGrid first use it. NoCol 1 is the same index as HSnoCol, the sequence column.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            this.Text = ModCaption;
            lblCaption.Text=ModCaption;
        }

        /// <summary>
        /// Loads the first bill into a fresh BillOld and shows it. When GetFirstBill finds none it
        /// starts a new bill, so the form always ends with something on screen.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillEdit;
            BillOld = new DAL.ClsOF_MateOutEmpBill();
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
        /// Steps back from the bill number now in txtHBillNo, using the existing BillOld.
        /// BillStatus becomes BillEdit before the lookup, but the form and toolbar are refreshed
        /// only through Sub_ShowBill when a bill is found; otherwise the shown bill stays.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillEdit;
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Same as Sub_Prev in the forward direction. Sub_DeleteBill reads BillOld's HInterID after
        /// this call to decide whether a bill was found.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillEdit;
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Like Sub_First but with no fallback: when GetLastBill finds nothing, the form keeps its
        /// content.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillEdit;
            BillOld = new DAL.ClsOF_MateOutEmpBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Checks the shown bill. It needs the Check right and Fun_AllowCheckBill's approval. On
        /// success Sub_ShowBill reloads the bill so the checker labels, stamp and buttons update;
        /// on failure the DAL reason left in sExeReturnInfo is shown.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;
            string iRet = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref iRet) == false)
            {
                MessageBox.Show(iRet + "，不允许审核", "提示");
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
            }
        }

        /// <summary>
        /// Reverses a check under the same Check right. The steps match Sub_CheckBill, with
        /// AbandonCheck as the DAL call.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;

            string iRet = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref iRet) == false)
            {
                MessageBox.Show(iRet + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                //调用ShowBill方法
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Closes the bill under the Close right. After the reload, once both checker and close man
        /// are set, Sub_OperStatus shows the Closed stamp and disables check and reversal.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;

            string iRet = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref iRet) == false)
            {
                MessageBox.Show(iRet + "，不允许关闭", "提示");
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
            }
        }

        /// <summary>
        /// Reopens a closed bill through CancelClose, also under the Close right and gated by
        /// Fun_AllowCancelBill.
        /// </summary>
        private void Sub_Cancel()
        {
            if (Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;

            string iRet = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref iRet) == false)
            {
                MessageBox.Show(iRet + "，不允许恢复", "提示");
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
            }
        }

        /// <summary>
        /// Cancels (voids) the bill under the Delete right. A non-empty delete man after the reload
        /// makes Sub_OperStatus lock the editing buttons and show the Deleted stamp.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;

            string iRet = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref iRet) == false)
            {
                MessageBox.Show(iRet + "，不允许作废", "提示");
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
            }
        }

        /// <summary>
        /// Undoes a cancellation under the same Delete right, gated by
        /// Fun_AllowAbandonCancelltionBill.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;

            string iRet = "";
            if (DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref iRet) == false)
            {
                MessageBox.Show(iRet + "，不允许恢复正常", "提示");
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
            }
        }

        private void xz_Click(object sender, EventArgs e)
        {
            // Clears the red flag before Sub_AddBill, so the new bill starts as a normal bill and
            // initGrid applies the normal grid style.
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
            Close();
        }

        /// <summary>
        /// Enables the header group and gives the grid the edit background when true; disables the
        /// header and uses the view background when false.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if(TextEnabled==true)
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
        /// Turns the shown bill into a new one: the header and grid keep their values, a new bill
        /// number is generated, and the audit labels reset to the current maker. BillOld is left as
        /// it was, but because BillStatus is BillNews the save goes through AddBill.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillNews;
            Sub_OperStatus();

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
        /// Runs once after the form opens, because it disables itself first. It shows the bill in
        /// BillOld when BillStatus is BillEdit and otherwise starts a new bill, so BillStatus and
        /// BillOld must be set before the first tick for a saved bill to appear.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillEdit)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                // The new-bill branch aligns the total strip here; on the other branch
                // Sub_ShowBill does it itself.
                DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        private void OF_MateOutEmpBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillNews;
            // Saves the column layout under the form name on every close, whatever state the bill
            // is in.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Starts a new bill. Both bill objects are replaced, so nothing from the previous bill
        /// stays in either. The toolbar moves to edit mode, the form is cleared, and a bill number
        /// is generated from BillNew.BillType, which the user can change before saving.
        /// </summary>
        private void Sub_AddBill()
        {
            BillNew = new DAL.ClsOF_MateOutEmpBill();
            BillOld =new DAL.ClsOF_MateOutEmpBill();

            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillNews;
            Sub_OperStatus();
            Sub_ClearBill();

            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true); ;
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// Maps BillStatus onto the toolbar. BillEdit enables navigation, new, edit, delete and
        /// preview and disables the row, save and abandon buttons; BillNews and Modified reverse
        /// that and open the header. Any other status leaves the buttons as they are.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.BillEdit:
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
                    // Within BillEdit the audit labels choose the stamp. No checker allows check
                    // and shows no stamp. A checker without a close man allows only the reversal
                    // and shows Checked.jpg. A checker with a close man disables both and shows
                    // Closed.jpg. Images are read from AppPath/Pic with Image.FromFile, which
                    // throws when the file is missing.
                    if (txtHChecker.Text.Trim() == "")  //未审核
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if ((txtHCloseMan.Text.Trim() == "") && (txtHChecker.Text.Trim() != ""))   //审核已
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        DBUtility.Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        DBUtility.Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }
                    // A non-empty delete man overrides the branches above: every editing and check
                    // button is disabled, and the Deleted stamp replaces any other.
                    if (txtHDeleteMan.Text.Trim() =="")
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
                        DBUtility.Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                    // Viewing always ends with a locked header and grdStatus false, which stops
                    // grid key handling.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                case Pub_Class.ClsPub.Enum_BillStatus.BillNews:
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
                // Modified uses exactly the same settings as BillNews; only Sub_SaveBill tells the
                // two apart.
                case Pub_Class.ClsPub.Enum_BillStatus.Modified:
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
            // Name lookups for the IDs stored on the bill. oEmp is reused for keeper, recipient
            // and manager, which works because each name is read right after its own GetInfoByID.
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            DAL.ClsGy_Base_View<Model.ClsGy_Base_Model> oWH = new DAL.ClsGy_Base_View<Model.ClsGy_Base_Model>("Gy_Warehouse", "仓库");
            // Reloads BillOld from the database by its current HInterID. On failure the message is
            // shown and the form is left untouched.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // The red flag is set before Sub_ClearBill, because initGrid, called from there, picks
            // the red or normal grid style from it.
            redblue.Checked = BillOld.omodel.HRedBlueFlag;
            Sub_ClearBill();

            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // Each lookup shows the name, or an empty text when the ID is not found, and keeps the
            // ID in Tag for Sub_SaveBill. Text is assigned first: that raises TextChanged and
            // Sub_ClearText, and the Tag assignment after it is the last value written.
            txtHDeptID.Text = oDept.GetInfoByID(BillOld.omodel.HDeptID) ? oDept.omodel.HName : "";
            txtHDeptID.Tag = BillOld.omodel.HDeptID;
            txtHWHID.Text = oWH.GetInfoByID(BillOld.omodel.HWHID) ? oWH.omodel.HName : "";
            txtHWHID.Tag = BillOld.omodel.HWHID;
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
            // With iSign at -1, a stored HQty of -5 shows as 5 and an HMoney of -50 as 50, while
            // HPrice is copied unsigned. Codes and names come from the view ordered by HEntryID
            // and are paired with DetailColl by position, so the view must return one row per
            // detail in the same order; fewer rows would make Rows[i] throw.
            DataTable oNames = new SQLHelper.ClsCN().Query("select * from h_v_OF_MateOutEmpBillSub where HInterID=@p0 order by HEntryID", BillOld.omodel.HInterID);
            // Here the row count is only raised to fit all details, never lowered.
            if (grdMain.RowCount < BillOld.DetailColl.Count)
            {
                grdMain.RowCount = BillOld.DetailColl.Count;
            }
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                Model.ClsOF_MateOutEmpBillSub Item = BillOld.DetailColl[i];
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
                grdMain.Rows[i].Cells[HWHIDCol].Value = Item.HWHID;
                grdMain.Rows[i].Cells[HWHNumberCol].Value = oRow["HWHNumber"];
                grdMain.Rows[i].Cells[HWHNameCol].Value = oRow["HWHName"];
                grdMain.Rows[i].Cells[HSPIDCol].Value = Item.HSPID;
                grdMain.Rows[i].Cells[HSPNumberCol].Value = oRow["HSPNumber"];
                grdMain.Rows[i].Cells[HSPNameCol].Value = oRow["HSPName"];
            }
            // Totals and button states are refreshed only after every row has been written.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);

            Sub_OperStatus();
        }

        /// <summary>
        /// Validates before a save and stops at the first problem with a message. The recipient and
        /// warehouse IDs in Tag must be non-zero. The bill number must not clash with another bill,
        /// and that check is given BillStatus and BillOld's HInterID. At least one grid row must
        /// have a material ID.
        /// </summary>
        private bool Sub_AllowSave()
        {

            if(Pub_Class.ClsPub.isLong(txtHEmpID.Tag)==0)
            {
                MessageBox.Show("领用人没有选择！","提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(txtHWHID.Tag) == 0)
            {
                MessageBox.Show("仓库没有选择！", "提示");
                return false;
            }
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            bool aa = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (IsNullRow(i) == false)
                {
                    aa = true;
                    break;
                }
            }

            if (aa == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds BillNew from the controls and writes it with AddBill for a new bill or ModifyBill
        /// otherwise. It returns true only when the database call succeeds.
        /// </summary>
        private bool Sub_SaveBill()
        {
            Model.ClsOF_MateOutEmpBillSub oDetail = new Model.ClsOF_MateOutEmpBillSub();
            BillNew = new DAL.ClsOF_MateOutEmpBill();
            lblCaption.Focus();
            if (Sub_AllowSave() == false) return false;

            // Only a modify, or the Cancelltion status, reuses BillOld's HInterID; a new bill
            // leaves BillNew's own value for AddBill.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Modified)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Cancelltion)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            string errStr = "";
            int iYear = 0;
            int iPeriod = 0;
            // The bill date must fall in an allowed year and period. The helper returns both
            // numbers, and they are stored on the header.
            if (DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref errStr) == false)
            {
                MessageBox.Show(errStr, "提示");
                return false;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;

            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark=txtHRemark.Text.Trim();
            BillNew.omodel.HEmpID=Pub_Class.ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HManagerID=Pub_Class.ClsPub.isLong(txtHManagerID.Tag);
            BillNew.omodel.HKeeperID=Pub_Class.ClsPub.isLong(txtHKeeperID.Tag);
            BillNew.omodel.HDeptID=Pub_Class.ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HWHID = Pub_Class.ClsPub.isLong(txtHWHID.Tag);
            BillNew.omodel.HExplanation = Pub_Class.ClsPub.isStrNull(txtHExplanation.Text);
            BillNew.omodel.HInnerBillNo = Pub_Class.ClsPub.isStrNull(txtHInnerBillNo.Text);
            
            BillNew.omodel.HRedBlueFlag = redblue.Checked;
            BillNew.DetailColl = new List<Model.ClsOF_MateOutEmpBillSub>();
            // Rows without a material ID are skipped. HEntryID is the grid position plus one, so
            // blank rows leave gaps: materials in rows 0 and 2 are saved as entries 1 and 3.
            for (int i = 0; i <= grdMain.RowCount -1; i++)//表体
            {
                if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    Model.ClsOF_MateOutEmpBillSub oDet = new Model.ClsOF_MateOutEmpBillSub();
                    oDet.HEntryID = i+1;
                    oDet.HRemark = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);

                    oDet.HSourceInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oDet.HSourceEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oDet.HSourceBillType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oDet.HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oDet.HRelationQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oDet.HRelationMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    oDet.HCloseMan = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    oDet.HEntryCloseDate = Pub_Class.ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    oDet.HCloseType = Pub_Class.ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);

                    oDet.HMaterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);

                    oDet.HUnitID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);

                    oDet.HQtyMust = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyMustCol].Value);
                    oDet.HQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    // The grid holds positive quantities for both colours, so zero or negative
                    // input stops the save here, before any database call, and the partly built
                    // BillNew is simply dropped.
                    if (oDet.HQty <= 0)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(i+1) + "行，实收数量不能为0或者小于0");
                        return false;
                    }
                    // Red bills are stored negated: a row showing quantity 5 and money 50 is saved
                    // as -5 and -50, and the price is unchanged.
                    if (redblue.Checked)
                    {
                        oDet.HQty = 0-oDet.HQty;
                        oDet.HMoney = 0-Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    }
                    else
                    {
                        oDet.HQty = oDet.HQty;
                        oDet.HMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    }
                    oDet.HPrice = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HPriceCol].Value);
                    
                    oDet.HWHID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HWHIDCol].Value);

                    oDet.HSPID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSPIDCol].Value);

                    BillNew.DetailColl.Add(oDet);
                }
            }
            bool b = true;
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillNews)//新增
                b = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            else
                b = BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);

            if (b)
            {
                BillChange = true;//单据修改（新增）成功
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(),"提示");
                // After an add, BillOld takes the new HInterID and Sub_ShowBill reloads the saved
                // bill from the database. After a modify the form keeps its values and only
                // returns to BillEdit.
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillNews)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillEdit;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Modified)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillEdit;
                }
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        /// <summary>
        /// Rebuilds grdMain with 32 columns, indexes 0 to 31 to match the constants. It applies the
        /// stored layout through initGridFst, sets headers, hides the ID columns, applies the
        /// quantity and money rights, and then passes two column lists to initGridLast.
        /// </summary>
        private void initGrid()
        {
            grdMain.ColumnCount = 32;
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);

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

            grdMain.Columns[HWHNumberCol].HeaderText = "发料仓库代码";
            grdMain.Columns[HWHNameCol].HeaderText = "发料仓库名称";

            grdMain.Columns[HSPNumberCol].HeaderText = "仓位代码";
            grdMain.Columns[HSPNameCol].HeaderText = "仓位名称";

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
            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HSPIDCol].Visible = false;
            grdMain.Columns[HUnitIDCol].Visible = false;
            grdMain.Columns[HWHIDCol].Visible = false;

            // Without the Qty right the actual-quantity column is hidden; without the Money right
            // both price and money are hidden. These calls pass false as the third argument, where
            // the action gates pass true.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameQty, 1, false, Pub_Class.ClsPub.CurUserName) == false)
            {
                grdMain.Columns[HQtyCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HQtyCol].Visible = true;
            }
            if (Pub_Class.ClsPub.Security_Log(ModRightNameMoney, 1, false, Pub_Class.ClsPub.CurUserName) == false)
            {
                grdMain.Columns[HMoneyCol].Visible = false;
                grdMain.Columns[HPriceCol].Visible = false;
            }
            else
            {
                grdMain.Columns[HMoneyCol].Visible = true;
                grdMain.Columns[HPriceCol].Visible = true;
            }
            string cW;
            string cX;
            
            // cW and cX are comma-separated column indexes: cW comes out as
            // "10,3,7,10,11,12,14,17,19", and cX as "10,9,12", which are the quantity,
            // due-quantity and money columns.
            string[] z1 = new string[] { HQtyCol.ToString(), ",", 
                                        HMaterNumberCol.ToString(), ",", 
                                        HUnitNumberCol.ToString(), ",", 
                                        HQtyCol.ToString(), ",", 
                                        HPriceCol.ToString(), ",", 
                                        HMoneyCol.ToString(), ",", 
                                        HWHNumberCol.ToString(), ",", 
                                        HSPNumberCol.ToString(), ",", 
                                        HRemarkCol.ToString()};
            cW = string.Concat( z1);

            string[] x1 = new string[] { HQtyCol.ToString(), ",", 
                                        HQtyMustCol.ToString(), ",", 
                                        HMoneyCol.ToString() };
            cX = string.Concat( x1);

            DBUtility.Xt_BaseBillFun.initGridLast(cW, cX, oSumGrid);
            // The red or normal grid style follows redblue.Checked at the moment of the rebuild.
            if (redblue.Checked)
            {
                oSumGrid.SetGridRedMain();
            }
            else
            {
                oSumGrid.SetGridMain();
            }
        }

        /// <summary>
        /// When sTag is 0, recomputes a row's money as price times quantity and stores it as text:
        /// price 2.5 and quantity 4 give "10". grdMain_CellEndEdit calls it with 0 after every
        /// edit, so money follows any change in the row.
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            if (sTag == 0)
            {
                double cMoney = 0;
                cMoney=Pub_Class.ClsPub.isDoule(grdMain.Rows[sRow].Cells[HPriceCol].Value) *   //单价
                      Pub_Class.ClsPub.isDoule(grdMain.Rows[sRow].Cells[HQtyCol].Value); //数量

                grdMain.Rows[sRow].Cells[HMoneyCol].Value = cMoney.ToString();
            }
            else
            {
                double cMoney = 0;
            }
        }

        /// <summary>
        /// Returns false for the material-code and unit-name columns. For any other column it
        /// clears oSumGrid.EditStatus and returns true.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int iRow = oCell.Row, iCol = oCell.Col;
            if (iCol == HMaterNumberCol)
            {
                return false;
            }
            else if (iCol == HUnitNameCol)
            {
                return false;
            }
            else
            {
                oSumGrid.EditStatus = false;
                return true;
            }
        }

        /// <summary>
        /// Returns true for every row.
        /// </summary>
        private bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Pub_Class.Cell();
  
            int j = 0;
            return true;
        }

        /// <summary>
        /// Picks a warehouse into the header box, then passes the header warehouse ID to
        /// SetGridWarehouse with the grid's warehouse columns. The literal 2 is the same index as
        /// HMaterIDCol.
        /// </summary>
        private void cmdHWHID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByWarehouse(txtHWHID);
            BLL.ClsPub_BLL.SetGridWarehouse(Pub_Class.ClsPub.isLong(txtHWHID.Tag), grdMain, 2, HWHIDCol, HWHNameCol, HWHNumberCol);
        }

        private void txtHWHID_TextChanged(object sender, EventArgs e)
        {
            // Any text change hands the box to Sub_ClearText. The chosen ID lives in Tag, which
            // Sub_AllowSave and Sub_SaveBill read; the three handlers below work the same way.
            BLL.ClsPub_BLL.Sub_ClearText(txtHWHID);
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            // Picks an employee into the recipient box. The same picker fills the manager and
            // keeper boxes below.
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
            // Department picker. Sub_WriteInForm can also set the department from a source row.
            BLL.ClsBaseSelect.SetTextByDept(txtHDeptID);
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHDeptID);
        }

        /// <summary>
        /// Cancels the edit when AllowEdit returns true for the current column, with grdStatus and
        /// oSumGrid as its other inputs.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int x = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus,oSumGrid,x))
            {
                e.Cancel = true;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps the total strip aligned with the scrolled grid and refreshes the current-row
            // display.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// After an edit the totals refresh and the row's money is recomputed. The KeyDown handler
        /// is then detached and the field cleared, because DataGridView reuses its editing control
        /// and a handler left attached would be added again on the next edit, so Sub_GridKey would
        /// run twice.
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

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus) return;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Hooks KeyDown on text editing controls only; other cell editors get no key handling.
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

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards the key with the current row and column, which are those of the cell being
            // edited while the editor is open.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Handles lookups while a grid cell is being edited. Only F7 does anything: it opens the
        /// picker for the current column and writes ID, number and name into the row. The editor
        /// text is then set to the chosen number, because the open editor's text is what gets
        /// committed to the cell when the edit ends.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Property_View oProperty = new DAL.ClsGy_Property_View();
            DAL.ClsGy_StockPlace_View oStockPlace = new DAL.ClsGy_StockPlace_View();
            DAL.ClsGy_StockPlaceGroup_View oWHPl = new DAL.ClsGy_StockPlaceGroup_View();

            // The views are created before this check, but in view mode nothing else happens.
            if (!grdStatus) return;

            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)System.Windows.Forms.Keys.F7:
                    switch (sCol)
                    {
                        case HMaterNumberCol:
                            // Choosing a material also fills its model and unit, takes the row's
                            // warehouse from the header warehouse, and sets the quantity to 1.
                            BLL.ClsBaseSelect.SetGridByMater(grdMain, sRow, HMaterIDCol, HMaterNumberCol, HMaterNameCol, HMaterModelCol, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                            BLL.ClsPub_BLL.SetGridWarehouse(Pub_Class.ClsPub.isLong(txtHWHID.Tag), grdMain, HMaterIDCol, sRow, HWHIDCol, HWHNameCol, HWHNumberCol);
                            grdMain.Rows[sRow].Cells[HQtyCol].Value = 1;
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                            break;
                        case HUnitNumberCol:
                            BLL.ClsBaseSelect.SetGridByUnit(grdMain, sRow, HUnitIDCol, HUnitNumberCol, HUnitNameCol);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitNumberCol].Value);
                            break;
                        case HWHNumberCol:
                            BLL.ClsBaseSelect.SetGridByWareHouse(grdMain, sRow, HWHIDCol, HWHNumberCol, HWHNameCol);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HWHNumberCol].Value);
                            break;
                        case HSPNumberCol:
                            // Stock places are listed unfiltered. If the view refresh fails or the
                            // chosen item is not found, the row's place ID drops to 0 and its code
                            // and name are cleared.
                            oStockPlace.WherePart = "";
                            if (oStockPlace.RefreshView())
                            {
                                if (oStockPlace.GetInfoByID(oStockPlace.omodel.HItemID))
                                {
                                    grdMain.Rows[sRow].Cells[HSPIDCol].Value = oStockPlace.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HSPNumberCol].Value = oStockPlace.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HSPNameCol].Value = oStockPlace.omodel.HName;
                                    oEdit.Text = oStockPlace.omodel.HNumber;
                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HSPIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HSPNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HSPNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HSPIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HSPNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HSPNameCol].Value = "";
                            }
                            break;
                    }
                    break;
                // F6 is caught but changes nothing.
                case (int)System.Windows.Forms.Keys.F6:

                    int i = sCol;
                    break;
            }
        }

        private bool IsNullRow(int Row)
        {
            // A row counts as empty according to its material ID column.
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }

        private void yl_Click(object sender, EventArgs e)
        {
            // Preview: the template dialog picks a report file. Only on OK is the report built and
            // previewed, and the dialog is disposed either way.
            BLL.Gy_OpenTmp oTemp = new BLL.Gy_OpenTmp();
            oTemp.sBillName = ModName;
            oTemp.sBillModel = ModCaption;
            oTemp.ShowDialog();
            if (oTemp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oTemp.sOpenTmp);//装载并准备预览报表
                Report.PrintPreview(true);//传入true参数，直接弹出打印预览窗口口
            }
            oTemp.Dispose();
        }

        /// <summary>
        /// Fills the report header fields from the controls as they stand.
        /// dtpHDate.Value.ToString() gives the date and time in the current culture's format. Any
        /// failure is shown in a message box instead of being thrown.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            //主报表绑定数据
            try
            {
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
                // Fills the report body from grdMain, passing grdPrint and HMaterIDCol to the
                // helper. Errors are shown in a message box rather than thrown.
                BLL.Utility.FillRecordToReport( Report, grdMain,grdPrint,HMaterIDCol);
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
            // Opens the same template dialog as print and preview but builds no report.
            BLL.Gy_OpenTmp oTemp = new BLL.Gy_OpenTmp();
            oTemp.sBillName = ModName;
            oTemp.sBillModel = ModCaption;
            oTemp.ShowDialog();
            oTemp.Dispose();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            // Print: the same flow as preview, ending in Report.Print(true) instead of a preview.
            BLL.Gy_OpenTmp oTemp = new BLL.Gy_OpenTmp();
            oTemp.sBillName = ModName;
            oTemp.sBillModel = ModCaption;
            oTemp.ShowDialog();
            if (oTemp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oTemp.sOpenTmp);//装载并准备预览报表
                Report.Print(true);
            }
            oTemp.Dispose();
        }
        /// <summary>
        /// Fills the grid from a list of selected source lines. Changelock is held while initGrid
        /// clears the grid and rows are written, and it is released before the totals refresh. t
        /// counts the list entries from 0 and is the row index passed to Sub_WriteInForm. Only
        /// entries of BillType "3708" add a row and query the source view by main and sub ID.
        /// Application.DoEvents lets the window repaint between rows.
        /// </summary>
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
            DataSet oSet;
            SQLHelper.ClsCN oObj = new SQLHelper.ClsCN();
            oSumGrid.Changelock = true;//开启表格的更改锁定
            initGrid();
            Int32 t = -1;
            foreach (DBUtility.BillSelect oBillSelect in oList)
            {
                t = t + 1;
				if (oBillSelect.BillType == "3708")
				{
					grdMain.Rows.Add();
					Application.DoEvents();
					oSet = oObj.RunProcReturn("select * from h_v_Sc_ICMOSortBillList_Source where hmainid=" + oBillSelect.BillMainID.ToString() + " and hsubid=" + oBillSelect.BillSubID.ToString(), "h_v_Sc_ICMOSortBillList_Source");
					Sub_WriteInForm(oSet.Tables[0], t);
					Application.DoEvents();
				}
            }
            oSumGrid.Changelock = false;//关闭表格的更改锁定
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        private void Sub_WriteInForm(DataTable oTable, Int32 i)
        {
            //格式每个模块各不同,应根据数据库中每个status视图的字段来依次录入表单的每个字段
            txtHDeptID.Tag = oTable.Rows[0]["HDeptID"].ToString();
            // Only the first row of the source table is read. It sets the header department (ID in
            // Tag, name in Text), the material ID and code in grid row i, and a "*" in column 0.
            txtHDeptID.Text = oTable.Rows[0]["部门名称"].ToString();

            grdMain.Rows[i].Cells[0].Value = "*";

            grdMain.Rows[i].Cells[HMaterIDCol].Value = oTable.Rows[0]["HMaterID"].ToString();
            grdMain.Rows[i].Cells[HMaterNumberCol].Value = oTable.Rows[0]["产品代码"].ToString();
        }

        private void redblue_Click(object sender, EventArgs e)
        {
            // The button does not toggle itself on click, so the handler flips Checked by hand
            // before Sub_ChangeSourceBill decides whether the change stands.
            if (redblue.Checked)
            {
                redblue.Checked = false;
            }
            else
            {
                redblue.Checked=true;
            }
            Sub_ChangeSourceBill();
        }

        private void Sub_ChangeSourceBill()
        {
            // Applies a red/normal switch only to an unsaved new or modified bill. Cancel flips
            // the button back; OK refills the source type list and starts a new bill, whose grid
            // then takes the new colour. In BillEdit, Sub_OperStatus disables the button, so a
            // click cannot reach this path.
            if ((BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillNews) || (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Modified))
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
                    // Both colours get the same two entries, with the first one selected.
                    cmbSourceBillType.Items.Clear();
                    if (redblue.Checked == false)
                    {
                        cmbSourceBillType.Items.Add("采购入库单");
                        cmbSourceBillType.Items.Add("手工录入");
                        cmbSourceBillType.SelectedIndex = 0;
                    }
                    else if (redblue.Checked == true)
                    {
                        cmbSourceBillType.Items.Add("采购入库单");
                        cmbSourceBillType.Items.Add("手工录入");
                        cmbSourceBillType.SelectedIndex = 0;
                    }
                    else
                    { }
                    Sub_AddBill();
                }
            }
        }

        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void yc_Click(object sender, EventArgs e)
        {
            // Lets the user choose hidden columns for this form, then applies the saved choice to
            // grdMain from AppPath.
            BLL.Gy_GridView_Hide oHide = new BLL.Gy_GridView_Hide();
            oHide.KeyItem = this.Name;
            oHide.oGrd = grdMain;
            oHide.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
            oHide.Dispose();
        }

        private void qt_Click(object sender, EventArgs e)
        {

        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The drop-down menu items call the same routines as the toolbar buttons, so the
            // rights and allow checks are identical.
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
