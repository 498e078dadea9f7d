/*
 * Edits one claim bill (索赔单) in a Windows Forms window: a header with date, manager, keeper and
 * remark, and a detail grid of people, departments, damaged items, quantity, price and amount.
 * BillOld holds the bill loaded from the database and drives display, navigation and the check,
 * close and void actions. BillNew is rebuilt from the controls on every save. BillStatus (view,
 * add or modify) decides, through Sub_OperStatus, which buttons and inputs are enabled, and
 * Sub_ShowBill reloads BillOld by HInterID, refills every control and then resets that state. Grid
 * cells are addressed through the H…Col constants, oSumGrid ties grdMain to the totals grid
 * grdSum, and printing loads a chosen template whose callbacks read the header controls and
 * grdMain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Model;
using DAL;
using Pub_Class;
using DBUtility;
using BLL;
namespace DORRENOR
{
    public partial class OF_DormCounterclaimBill : System.Windows.Forms.Form
    {
        //表体各列序号定义
        public const short HTagCol = 0;//选择
        /// <summary>
        /// Column indexes into grdMain. initGrid creates 28 columns, so every constant here must
        /// stay unique and below 28.
        /// </summary>
        public const short HSnoCol = 1;//序号
        /// <summary>
        /// Employee, department and damaged-item columns come as a visible number and name, with
        /// the numeric ID kept in the hidden columns 25 to 27. The F7 lookup in Sub_GridKey writes
        /// the ID, number and name of a pair together.
        /// </summary>
        public const short HEmpNumberCol = 2;//赔偿人代码
        public const short HEmpNameCol = 3;//赔偿人
        public const short HDeptNumberCol = 4;//部门
        public const short HDeptNameCol = 5;//部门
        public const short HMaterNumberCol = 6;//损坏物件代码
        public const short HMaterNameCol = 7;//损坏物件
        public const short HMaterModelCol = 8;//规格型号
        /// <summary>
        /// Quantity, price and amount: RowCount stores price times quantity in the amount column
        /// after each cell edit.
        /// </summary>
        public const short HQtyCol = 9;//数量
        public const short HPriceCol = 10;//单价
        public const short HMoneyCol = 11;//金额
        public const short HReasonCol = 12;//赔偿原因
        public const short HRemarkCol = 13;//备注
        /// <summary>
        /// Columns 14 to 22 round-trip: Sub_ShowBill fills them from the loaded detail, and
        /// Sub_SaveBill copies them back into the saved rows.
        /// </summary>
        public const short HSourceInterIDCol = 14;//源单主内码
        public const short HSourceEntryIDCol = 15;//源单子内码
        public const short HSourceBillNoCol = 16;//源单单号
        public const short HSourceBillTypeCol = 17;//源单类型
        public const short HRelationQtyCol = 18;//关联数量
        public const short HRelationMoneyCol = 19;//关联金额
        public const short HCloseManCol = 20;//行关闭人
        public const short HEntryCloseDateCol = 21;//行关闭时间
        public const short HCloseTypeCol = 22;//手工关闭
        /// <summary>
        /// Hidden. It is written from the loaded detail but not read on save, where entry IDs are
        /// renumbered from the row position.
        /// </summary>
        public const short HEntryIDCol = 23;//子内码
        public const short HSourceQtyCol = 24;//源单数量
        /// <summary>
        /// The three ID columns are hidden in initGrid. HMaterIDCol also decides whether a row
        /// counts as empty (IsNullRow) and whether Sub_SaveBill keeps it.
        /// </summary>
        public const short HEmpIDCol = 25;//人ID
        public const short HDeptIDCol = 26;//部门ID
        public const short HMaterIDCol = 27;//损坏物件ID
        //模块ID
        public const string ModName = "7816";
        //模块标题
        public const string ModCaption = "索赔单";
        //模块权限代码
        public const string ModRightName = "OF_DormCounterclaimBill";
        /// <summary>
        /// Right codes are the base name plus a suffix; for example, ModRightName + "_Edit" gives
        /// "OF_DormCounterclaimBill_Edit". Each code is passed to ClsPub.Security_Log before the
        /// matching action, and a false result stops that action.
        /// </summary>
        public const string ModRightNameEdit = ModRightName + "_Edit";
        /// <summary>
        /// Checked by both check and uncheck.
        /// </summary>
        public const string ModRightNameCheck = ModRightName + "_Check";
        /// <summary>
        /// Checked by both close and reopen.
        /// </summary>
        public const string ModRightNameClose = ModRightName + "_Close";
        /// <summary>
        /// Guards void and undo-void; deletion is gated by ModRightNameEdit instead.
        /// </summary>
        public const string ModRightNameDelete = ModRightName + "_Delete";
        public const string ModRightNameMoney = ModRightName + "_Money";
        /// <summary>
        /// Decides in initGrid whether the quantity column is visible.
        /// </summary>
        public const string ModRightNameQty = ModRightName + "_Qty";
        #region "代码"
        /// <summary>
        /// The text box the grid shows while a cell is edited. It is hooked in
        /// grdMain_EditingControlShowing and released in grdMain_CellEndEdit, so key presses during
        /// an edit reach Sub_GridKey.
        /// </summary>
        DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Created fresh by Sub_SetReport for each preview or print; its callbacks read this form's
        /// controls.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        /// <summary>
        /// Target of a save: Sub_SaveBill replaces it and fills it from the controls. Sub_AddBill
        /// also replaces it and uses its BillType to generate a new number.
        /// </summary>
        public DAL.ClsOF_DormCounterclaimBill BillNew = new ClsOF_DormCounterclaimBill();
        /// <summary>
        /// Set to true after every change that reaches the database: save, delete, check, close,
        /// void and their reversals.
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// The current edit mode. Sub_OperStatus reads it to enable controls, Sub_SaveBill reads it
        /// to choose AddBill or ModifyBill, and the first timer tick reads it to choose between
        /// showing a bill and starting a new one.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public long KeyID = 0;
        /// <summary>
        /// The bill in view. Its omodel.HInterID is the key that every bill action and Sub_ShowBill
        /// use, and navigation moves it from bill to bill.
        /// </summary>
        public DAL.ClsOF_DormCounterclaimBill BillOld = new ClsOF_DormCounterclaimBill();
        /// <summary>
        /// True only in add or modify mode; Sub_GridKey and grdMain_CellLeave do nothing while it
        /// is false.
        /// </summary>
        public bool grdStatus = false;
        /// <summary>
        /// Links grdMain with the totals grid grdSum (wired in the Load handler) and is shared by
        /// the row, sum and edit helpers in Xt_BaseBillFun.
        /// </summary>
        private Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
        #endregion
        private System.Windows.Forms.ToolStrip Tool;
        /// <summary>
        /// Preview button: yl_Click asks for a template and opens a print preview; it is disabled
        /// in add and modify mode.
        /// </summary>
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton xz;
        private System.Windows.Forms.ToolStripButton xg;
        private System.Windows.Forms.ToolStripButton sc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton bc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton fq;
        private System.Windows.Forms.ToolStripButton sh;
        private System.Windows.Forms.ToolStripButton qsh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton sz;
        private System.Windows.Forms.ToolStripButton syz;
        private System.Windows.Forms.ToolStripButton xyz;
        private System.Windows.Forms.ToolStripButton mz;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Bill number. It is generated by CreateBillCode when adding or copying, locked while
        /// modifying, and checked for duplicates before saving.
        /// </summary>
        private System.Windows.Forms.TextBox txtHBillNo;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// The Label fields named txtH… show audit names and dates. Sub_OperStatus reads
        /// txtHChecker, txtHCloseMan and txtHDeleteMan to pick the stamp and the allowed actions.
        /// </summary>
        private System.Windows.Forms.Label txtHMaker;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label txtHUpDateDate;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label txtHUpDater;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label txtHCloseDate;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label txtHCloseMan;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label txtHCheckDate;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label txtHChecker;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label txtHMakeDate;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label txtHDeleteDate;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label txtHDeleteMan;
        private System.Windows.Forms.Label label27;
        /// <summary>
        /// Enabled in the designer. Its first tick turns it off and then shows a bill or starts a
        /// new one.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton AddRow;
        private System.Windows.Forms.ToolStripButton DelRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        /// <summary>
        /// Bill date; Sub_SaveBill derives the accounting year and period from it.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpHDate;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Header inputs. The whole group is disabled in view mode and reset by Sub_ClearBill.
        /// </summary>
        private System.Windows.Forms.GroupBox gbUp;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Shows the keeper's name; the employee ID lives in Tag (designer default "0"), and a Tag
        /// of 0 blocks saving.
        /// </summary>
        private System.Windows.Forms.TextBox txtHKeepID;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.TextBox txtHRemark;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        /// <summary>
        /// Stamp image for checked, closed or voided bills, hidden otherwise.
        /// </summary>
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Same pattern as txtHKeepID: the name is in Text and the manager's ID is in Tag.
        /// </summary>
        private System.Windows.Forms.TextBox txtHManagerID;
        private System.Windows.Forms.Button cmdHManagerID;
        private System.Windows.Forms.Button cmdHKeepID;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridView grdMain;
        /// <summary>
        /// Totals row docked under grdMain and kept in step with it through oSumGrid.
        /// </summary>
        private System.Windows.Forms.DataGridView grdSum;
        private System.Windows.Forms.DataGridView grdPrint;
        private System.Windows.Forms.ToolStripButton set;
        private System.Windows.Forms.ToolStripButton dy;
        private System.Windows.Forms.TextBox txtHInnerBillNo;
        private System.Windows.Forms.ToolStripButton redblue;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        /// <summary>
        /// Drop-down holding close, reopen, check, uncheck, void, undo-void, column hiding and
        /// copy.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton qt;
        private System.Windows.Forms.ToolStripMenuItem 关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem 审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem 作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 撤销作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 隐藏列设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton fj;
        private System.Windows.Forms.ToolStripMenuItem 复制单据ToolStripMenuItem;
        private IContainer components = null;
        /// <summary>
        /// Only builds the controls; loading waits for timer1's first tick. BillStatus and BillOld
        /// can still be set between construction and that tick, which decides what is shown.
        /// </summary>
        public OF_DormCounterclaimBill()
        {
            InitializeComponent();
        }
        #region "Tool 单击事件"
        /// <summary>
        /// The menu handlers in this region forward to the same Sub_ methods the toolbar buttons
        /// use.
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
        /// Lets the user choose which grdMain columns to hide in a modal dialog, stored under this
        /// form's name.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide oGridView = new BLL.Gy_GridView_Hide();
            oGridView.KeyItem = this.Name;
            oGridView.oGrd = grdMain;
            oGridView.ShowDialog();
            // Runs after the dialog closes, so the new choice is applied to grdMain at once.
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
            oGridView.Dispose();
        }
        /// <summary>
        /// Attachments are keyed by ModName and the bill number currently in the text box, not by
        /// HInterID.
        /// </summary>
        private void fj_Click(object sender, EventArgs e)
        {
            BLL.Xt_File oForm = new BLL.Xt_File();
            oForm.HBillType = ModName;
            oForm.HBillNo = txtHBillNo.Text;
            oForm.ShowDialog();
        }
        private void 复制单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }
        #endregion
        #region "ClearBill清空单据"
        /// <summary>
        /// Resets the form to an empty bill: header inputs through the helper, audit labels
        /// blanked, the current user as maker, and grid columns re-set by initGrid.
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = ""; txtHCheckDate.Text = "";
            txtHCloseMan.Text = ""; txtHCloseDate.Text = "";
            txtHDeleteMan.Text = ""; txtHDeleteDate.Text = "";
            txtHUpDater.Text = ""; txtHUpDateDate.Text = "";
            // initGrid reapplies headers, hidden columns and the quantity right on every clear.
            initGrid();
        }
        #endregion
        /// <summary>
        /// Switches to modify mode after reloading BillOld from the database, so the checks run
        /// against the stored state rather than what the form shows.
        /// </summary>
        private void Sub_EditBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string BillInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref BillInfo))
            {
                MessageBox.Show("此单据有错误！", "提示"); return;
            }
            // A non-empty checker means the bill is checked. Checked bills, and bills with
            // HBillStatus above 1, cannot be edited.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示"); return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示"); return;
            }
            // Further rules come from the shared helper, whose reason text is shown with the
            // refusal.
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref BillInfo))
            {
                MessageBox.Show(BillInfo + "，不允许修改", "提示"); return;
            }
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.isModify;
            Sub_OperStatus();
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            // The number stays fixed while modifying; at save, IsExistBillNo receives the mode and
            // BillOld's HInterID.
            txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// Deletes BillOld after the same reload and checks as editing, under the edit right, and
        /// only after the user confirms.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string BillInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref BillInfo))
            {
                MessageBox.Show("此单据有错误！", "提示"); return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示"); return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示"); return;
            }
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref BillInfo))
            {
                MessageBox.Show(BillInfo + "，不允许删除", "提示"); return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Failure text comes back in the shared ClsPub.sExeReturnInfo.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示"); return;
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // A fresh BillOld is used for navigation, and the code treats HInterID 0 as
                    // nothing loaded.
                    BillOld = new DAL.ClsOF_DormCounterclaimBill();
                    // txtHBillNo still holds the deleted number, so the search starts from it. The
                    // code tries the following bill, then the preceding one, and clears the form
                    // if neither exists.
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    // Ends in view mode whichever branch ran.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.isView;
                    Sub_OperStatus();
                }
            }
        }
        #region "GridOption表格保存与增加行删除行方法"
        /// <summary>
        /// Saves grdMain's column layout under this form's name; mrlk restores the default layout,
        /// and FormClosing saves it again.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        /// <summary>
        /// Rows are added and removed through oSumGrid so the totals grid follows.
        /// </summary>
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
        #endregion
        #region "AbandonBill 放弃"
        /// <summary>
        /// Asks only while adding or modifying. On OK it loads the first bill, which itself falls
        /// back to a new blank bill when none exist.
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Non-short-circuit | on two bools, giving the same result as ||.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.isAdd | BillStatus == Pub_Class.ClsPub.Enum_BillStatus.isModify)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        #endregion
        #region "Paint 绘制边线"
        /// <summary>
        /// Draws a one-pixel gray underline along the bottom edge of each of the ten audit labels
        /// on panel2, then disposes the pen and Graphics. For txtHMaker (Left 71, Top 13, Width 98,
        /// Height 15) the line runs from (71,28) to (169,28).
        /// </summary>
        private void OF_DormCounterclaimBill_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e) { System.Drawing.Graphics oGraphics = this.panel2.CreateGraphics(); System.Drawing.Pen oPen1 = new Pen(Color.Gray); oPen1.Width = 1F; oGraphics.DrawLine(oPen1, new System.Drawing.Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new System.Drawing.Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height)); oGraphics.DrawLine(oPen1, new System.Drawing.Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new System.Drawing.Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height)); oGraphics.DrawLine(oPen1, new System.Drawing.Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new System.Drawing.Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height)); oGraphics.DrawLine(oPen1, new System.Drawing.Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new System.Drawing.Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height)); oGraphics.DrawLine(oPen1, new System.Drawing.Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new System.Drawing.Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height)); oGraphics.DrawLine(oPen1, new System.Drawing.Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new System.Drawing.Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height)); oGraphics.DrawLine(oPen1, new System.Drawing.Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new System.Drawing.Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height)); oGraphics.DrawLine(oPen1, new System.Drawing.Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new System.Drawing.Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height)); oGraphics.DrawLine(oPen1, new System.Drawing.Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new System.Drawing.Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height)); oGraphics.DrawLine(oPen1, new System.Drawing.Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new System.Drawing.Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height)); oPen1.Dispose(); oGraphics.Dispose(); }
        #endregion
        #region "Load 初始化设置、手工控制控件位置"
        private void Sub_ControlLocation()
        {
        }
        /// <summary>
        /// Wires oSumGrid before any grid work: number column 1 (the HSnoCol index), grdMain as the
        /// source and grdSum as the totals grid. The bill itself loads later, on timer1's tick.
        /// </summary>
        private void OF_DormCounterclaimBill_Load(object sender, EventArgs e)
        {
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }
        #endregion
        #region "GetBill法  实现GetNextBill  GetPrevousBill GetFirstBill GetLastBill方法"
        /// <summary>
        /// Starts from a new BillOld. When no first bill exists it calls Sub_AddBill, so an empty
        /// table leads straight to add mode.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.isView;
            BillOld = new ClsOF_DormCounterclaimBill();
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
        /// Prev and next reuse BillOld and search from the number in txtHBillNo. When nothing is
        /// found the controls are left as they were, though BillStatus is already set to view.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.isView;
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        private void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.isView;
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// Unlike Sub_First, finding no bill here changes nothing on screen.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.isView;
            BillOld = new ClsOF_DormCounterclaimBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        #endregion
        #region "BillOption 单据操作方法:审核、反审核、关闭、反关闭、删除、反删除"
        /// <summary>
        /// Check, uncheck, close, reopen, void and undo-void share one pattern. Each runs the right
        /// check, then the helper's rule check on BillOld, then the database call by HInterID, and
        /// finally sets BillChange and reloads through Sub_ShowBill.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName)) return;
            string BillInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref BillInfo))
            {
                MessageBox.Show(BillInfo + "，不允许审核", "提示"); return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                // The reload refreshes txtHChecker, which Sub_OperStatus uses to choose the stamp
                // and the buttons.
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示"); return;
            }
        }
        /// <summary>
        /// Reverses a check under the same right as checking; the helper decides whether the bill
        /// may be unchecked.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName)) return;
            string BillInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref BillInfo))
            {
                MessageBox.Show(BillInfo + "，不允许反审核", "提示"); return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示"); return;
            }
        }
        /// <summary>
        /// Closing fills the close man, so after the reload view mode shows the Closed stamp and
        /// turns off edit, delete, check and uncheck.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName)) return;
            string BillInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref BillInfo))
            {
                MessageBox.Show(BillInfo + "，不允许关闭", "提示"); return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示"); return;
            }
        }
        /// <summary>
        /// Reverses a close through CancelClose under the close right.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName)) return;
            string BillInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref BillInfo))
            {
                MessageBox.Show(BillInfo + "，不允许恢复", "提示"); return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示"); return;
            }
        }
        /// <summary>
        /// Voids under ModRightNameDelete. After the reload a voided bill shows the Deleted stamp
        /// and allows no edit, delete, check or uncheck.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName)) return;
            string BillInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref BillInfo))
            {
                MessageBox.Show(BillInfo + "，不允许作废", "提示"); return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示"); return;
            }
        }
        /// <summary>
        /// Undoes a void, under the same right as voiding.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName)) return;
            string BillInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref BillInfo))
            {
                MessageBox.Show(BillInfo + "，不允许恢复正常", "提示"); return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示"); return;
            }
        }
        #endregion
        #region "功能按钮"
        /// <summary>
        /// The toolbar handlers forward to the Sub_ methods.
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
        #endregion
        #region "导航按钮"
        /// <summary>
        /// Navigation buttons; all four are disabled while adding or modifying.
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
        #endregion
        /// <summary>
        /// Closing raises FormClosing, which saves the column layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #region "LrStatus 录入状态"
        /// <summary>
        /// Switches between the view and edit look by enabling or disabling the header group and
        /// giving grdMain the edit or view background. Cell edits are gated separately through
        /// grdStatus.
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
        #endregion
        #region "Copy 复制单据 方法"
        /// <summary>
        /// Turns the shown bill into a new one: header and grid keep their values, while the mode,
        /// number, maker, make date and audit labels are reset. BillOld is kept, and saving in add
        /// mode calls AddBill.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.isAdd;
            Sub_OperStatus();
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            txtHMakeDate.Text = Pub_Class.ClsPub.GetServerDate(-1);
            txtHChecker.Text = "";
            txtHCheckDate.Text = ""; txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = ""; txtHDeleteDate.Text = "";
            txtHUpDater.Text = ""; txtHUpDateDate.Text = "";
        }
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }
        #endregion
        #region "Timer 计时器"
        /// <summary>
        /// One-shot: disabling the timer first stops later ticks from reloading. View mode shows
        /// BillOld as set before the tick; any other mode starts a new bill and sizes the totals
        /// grid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.isView)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }
        #endregion
        /// <summary>
        /// Sets add mode and stores the column layout whenever the form closes, including through
        /// tc.
        /// </summary>
        private void OF_DormCounterclaimBill_FormClosing(Object sender, FormClosingEventArgs e) { BillStatus = Pub_Class.ClsPub.Enum_BillStatus.isAdd; Xt_BaseBillFun.SaveGrid(grdMain, this.Name); }
        #region "AddBill 新增单据方法"
        /// <summary>
        /// Both bill objects are replaced so nothing from the previous bill reaches the save. The
        /// number is set after Sub_ClearBill, which resets the header group that holds txtHBillNo.
        /// </summary>
        private void Sub_AddBill()
        {
            BillNew = new ClsOF_DormCounterclaimBill();
            BillOld = new ClsOF_DormCounterclaimBill();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.isAdd;
            Sub_OperStatus();
            Sub_ClearBill();
            // CreateBillCode works from BillNew.BillType, and its messages land in sExeReturnInfo.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        #endregion
        #region 设置按钮状态
        //根据状态操作按钮是否可用
        public void Sub_OperStatus()
        {
            // View mode turns browsing, add, edit and delete on and rows, save and abandon off,
            // then the audit labels refine it. With no checker, check is allowed and no stamp
            // shows. With a checker but no close man, uncheck is allowed and the Checked stamp
            // shows. With both, neither is allowed and the Closed stamp shows.
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.isView:
                    yl.Enabled = true;
                    xz.Enabled = true;
                    xg.Enabled = true;
                    sc.Enabled = true;
                    AddRow.Enabled = false;
                    DelRow.Enabled = false;
                    bc.Enabled = false;
                    fq.Enabled = false;
                    sz.Enabled = true; syz.Enabled = true; xyz.Enabled = true; mz.Enabled = true;
                    tc.Enabled = true;
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true; qsh.Enabled = false;
                        xg.Enabled = true; sc.Enabled = true;
                        pic1.Visible = false; pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false; qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // Stamp images are read from Pic under AppPath on every call, so the file
                        // must exist there.
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else
                    {
                        sh.Enabled = false; qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }
                    // Runs after the first chain, so a voided bill ends with the Deleted stamp
                    // whatever its check or close state.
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
                        sh.Enabled = false; qsh.Enabled = false;
                        pic1.Visible = true;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                    // Header and grid go to the view look, and grdStatus false stops the F7
                    // lookups and the CellLeave checks.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Add mode enables rows, save and abandon, and disables navigation, preview, add,
                // edit, delete, check and uncheck.
                case Pub_Class.ClsPub.Enum_BillStatus.isAdd:
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;
                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;
                    sh.Enabled = false; qsh.Enabled = false;
                    sz.Enabled = false; syz.Enabled = false; xyz.Enabled = false; mz.Enabled = false;
                    tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                // Identical to add; only Sub_SaveBill treats the two modes differently.
                case Pub_Class.ClsPub.Enum_BillStatus.isModify:
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;
                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;
                    sh.Enabled = false; qsh.Enabled = false;
                    sz.Enabled = false; syz.Enabled = false; xyz.Enabled = false; mz.Enabled = false;
                    tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
            }
        }
        #endregion
        /// <summary>
        /// 显示BillOld中的单据：表头、表体，然后设置状态
        /// </summary>
        public void Sub_ShowBill()
        {
            // One lookup object serves both employees; after each GetInfoByID its omodel holds the
            // employee just found.
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            // Reloads header and details from the database by HInterID. On failure only the
            // message is shown, and the form keeps its old contents.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Clearing comes after the reload, so a failed reload does not blank the form.
            Sub_ClearBill();

            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // Names come from the employee lookup and are blank when the ID is not found. Tag gets
            // the ID after Text, so the TextChanged handler runs before the ID is stored.
            txtHManagerID.Text = oEmp.GetInfoByID(BillOld.omodel.HManagerID) ? oEmp.omodel.HName : "";
            txtHManagerID.Tag = BillOld.omodel.HManagerID;
            txtHKeepID.Text = oEmp.GetInfoByID(BillOld.omodel.HKeepID) ? oEmp.omodel.HName : "";
            txtHKeepID.Tag = BillOld.omodel.HKeepID;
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
            DataTable oNames = new SQLHelper.ClsCN().Query("select * from h_v_OF_DormCounterclaimBillSub where HInterID=@p0 order by HEntryID", BillOld.omodel.HInterID);
            // Grows grdMain when it has fewer rows than there are details; rows are not removed
            // here.
            if (grdMain.RowCount < BillOld.DetailColl.Count)
            {
                grdMain.RowCount = BillOld.DetailColl.Count;
            }
            // Values come from DetailColl, while codes and names come from the view. View row i is
            // paired with DetailColl[i] by position, so the view, ordered by HEntryID, must return
            // at least as many rows, in the same order.
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                Model.ClsOF_DormCounterclaimBillSub Item = BillOld.DetailColl[i];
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

                grdMain.Rows[i].Cells[HEmpIDCol].Value = Item.HEmpID;
                grdMain.Rows[i].Cells[HEmpNumberCol].Value = oRow["HEmpNumber"];
                grdMain.Rows[i].Cells[HEmpNameCol].Value = oRow["HEmpName"];
                grdMain.Rows[i].Cells[HDeptIDCol].Value = Item.HDeptID;
                grdMain.Rows[i].Cells[HDeptNumberCol].Value = oRow["HDeptNumber"];
                grdMain.Rows[i].Cells[HDeptNameCol].Value = oRow["HDeptName"];
                grdMain.Rows[i].Cells[HMaterIDCol].Value = Item.HMaterID;
                grdMain.Rows[i].Cells[HMaterNumberCol].Value = oRow["HMaterNumber"];
                grdMain.Rows[i].Cells[HMaterNameCol].Value = oRow["HMaterName"];
                grdMain.Rows[i].Cells[HMaterModelCol].Value = oRow["HMaterModel"];
                grdMain.Rows[i].Cells[HQtyCol].Value = Item.HQty;
                grdMain.Rows[i].Cells[HPriceCol].Value = Item.HPrice;
                grdMain.Rows[i].Cells[HMoneyCol].Value = Item.HMoney;
                grdMain.Rows[i].Cells[HReasonCol].Value = Item.HReason;
            }
            // Totals are refreshed after all rows are written.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            // Button state comes last because it reads the audit labels filled above.
            Sub_OperStatus();
        }

        #region "AllowSave 是否允许保存检查"
        /// <summary>
        /// Checks run in order and stop at the first failure with a message: manager chosen, keeper
        /// chosen, bill number unique, and at least one row with a damaged item.
        /// </summary>
        private bool Sub_AllowSave()
        {
            // isLong of the Tag: 0 means nothing was picked, which is also the designer's initial
            // Tag "0".
            if (Pub_Class.ClsPub.isLong(txtHManagerID.Tag) == 0)
            {
                MessageBox.Show("主管没有选择！", "提示"); return false;
            }
            if (Pub_Class.ClsPub.isLong(txtHKeepID.Tag) == 0)
            {
                MessageBox.Show("宿管员没有选择！", "提示"); return false;
            }
            //表头项目检查
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示"); return false;
            }
            //检查表体
            bool isRowNull = false;
            // isRowNull turns true at the first row with a material ID. Rows without one are not
            // errors; Sub_SaveBill skips them.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    isRowNull = true;
                    break;
                }
            }
            if (!isRowNull)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示"); return false;
            }
            return true;
        }
        #endregion
        #region 保存单据方法
        /// <summary>
        /// Builds BillNew from the controls and writes it: AddBill in add mode, otherwise
        /// ModifyBill with BillOld's HInterID.
        /// </summary>
        private bool Sub_SaveBill()
        {
            BillNew = new ClsOF_DormCounterclaimBill();//别名类
            lblCaption.Focus();
            //自动检验数据
            if (!Sub_AllowSave()) return false;
            // In modify and isGetNew mode the key comes from BillOld. In add mode it stays as the
            // new object's until AddBill runs.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.isModify) BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.isGetNew) BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            //主表赋值
            int iTempYear = 0, iTempPeriod = 0;//会计年，会计期间
            string mBillInfo = "";
            // Year and period come from the bill date through the helper; a refused date stops the
            // save and shows the helper's message.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iTempYear, ref iTempPeriod, ref mBillInfo))
            {
                MessageBox.Show(mBillInfo, "提示"); return false;
            }
            BillNew.omodel.HYear = iTempYear;
            BillNew.omodel.HPeriod = iTempPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            //主表用到的下拉框
            BillNew.omodel.HManagerID = Pub_Class.ClsPub.isLong(txtHManagerID.Tag);
            BillNew.omodel.HKeepID = Pub_Class.ClsPub.isLong(txtHKeepID.Tag);
            //从表赋值
            BillNew.DetailColl = new List<Model.ClsOF_DormCounterclaimBillSub>();//从表集
            // Only rows with a nonzero material ID are saved. HEntryID is the 1-based grid
            // position, so with items on rows 0 and 2 the saved entry IDs are 1 and 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    Model.ClsOF_DormCounterclaimBillSub mSubDetail = new Model.ClsOF_DormCounterclaimBillSub();//创建新存放对象
                    ((DBUtility.ClsXt_BaseBillSub)mSubDetail).HEntryID = i + 1;
                    ((DBUtility.ClsXt_BaseBillSub)mSubDetail).HRemark = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    ((DBUtility.ClsXt_BaseBillSub)mSubDetail).HSourceInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    ((DBUtility.ClsXt_BaseBillSub)mSubDetail).HSourceEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    ((DBUtility.ClsXt_BaseBillSub)mSubDetail).HSourceBillType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    ((DBUtility.ClsXt_BaseBillSub)mSubDetail).HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    ((DBUtility.ClsXt_BaseBillSub)mSubDetail).HRelationQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    ((DBUtility.ClsXt_BaseBillSub)mSubDetail).HRelationMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    ((DBUtility.ClsXt_BaseBillSub)mSubDetail).HCloseMan = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    ((DBUtility.ClsXt_BaseBillSub)mSubDetail).HEntryCloseDate = Pub_Class.ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    ((DBUtility.ClsXt_BaseBillSub)mSubDetail).HCloseType = Pub_Class.ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    // Quantity, price and amount are read as single; the amount is whatever the
                    // grid holds, which RowCount sets to price times quantity.
                    mSubDetail.HEmpID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HEmpIDCol].Value);
                    mSubDetail.HDeptID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HDeptIDCol].Value);
                    mSubDetail.HMaterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    mSubDetail.HQty = Pub_Class.ClsPub.isSingle(grdMain.Rows[i].Cells[HQtyCol].Value);
                    mSubDetail.HPrice = Pub_Class.ClsPub.isSingle(grdMain.Rows[i].Cells[HPriceCol].Value);
                    mSubDetail.HMoney = Pub_Class.ClsPub.isSingle(grdMain.Rows[i].Cells[HMoneyCol].Value);
                    mSubDetail.HReason = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HReasonCol].Value);
                    BillNew.DetailColl.Add(mSubDetail);
                }
            }
            //保存单据
            bool bReturn;
            //单据保存
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.isAdd)
            {
                bReturn = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);//新增保存
            }
            else
            {
                bReturn = BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);//修改保存
            }
            // After an add, the new HInterID is copied to BillOld and the bill is reloaded so that
            // fields set by the database appear. After a modify, the form stays as it is and only
            // the mode changes.
            if (bReturn)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                //够改状态为查看状态
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.isAdd)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.isView;//状态变为：查看状态
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();//显示单据
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.isModify)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.isView;//状态变为：查看状态
                }
                // Sub_ShowBill already ran this on the add path; here it refreshes the buttons
                // after a modify.
                Sub_OperStatus();//显示功能按钮对应可见和不可见状态
                return true;
            }
            else
            {
                // The mode stays add or modify, so the user can correct the input and save again.
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        #endregion
        #region "表格设置"
        /// <summary>
        /// Sets 28 columns and applies the saved widths and hiding through initGridFst. It then
        /// sets headers, the fixed hidden columns and the quantity right, and finally hands the
        /// column lists to initGridLast.
        /// </summary>
        private void initGrid()
        {
            grdMain.ColumnCount = 28;//表格列数定义
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            //列标题显示文本
            grdMain.Columns[HEmpIDCol].HeaderText = "赔偿人ID";
            grdMain.Columns[HEmpNumberCol].HeaderText = "赔偿人代码";
            grdMain.Columns[HEmpNameCol].HeaderText = "赔偿人";
            grdMain.Columns[HDeptIDCol].HeaderText = "部门ID";
            grdMain.Columns[HDeptNumberCol].HeaderText = "部门代码";
            grdMain.Columns[HDeptNameCol].HeaderText = "部门";
            grdMain.Columns[HMaterIDCol].HeaderText = "损坏物件ID";
            grdMain.Columns[HMaterNumberCol].HeaderText = "损坏物件代码";
            grdMain.Columns[HMaterNameCol].HeaderText = "损坏物件";
            grdMain.Columns[HMaterModelCol].HeaderText = "规格型号";
            grdMain.Columns[HQtyCol].HeaderText = "数量";
            grdMain.Columns[HPriceCol].HeaderText = "单价";
            grdMain.Columns[HMoneyCol].HeaderText = "赔偿金额";
            grdMain.Columns[HReasonCol].HeaderText = "赔偿原因";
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
            //列隐藏
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HEmpIDCol].Visible = false;
            grdMain.Columns[HDeptIDCol].Visible = false;
            grdMain.Columns[HMaterIDCol].Visible = false;
            //按照权限控制列显示
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameQty, 1, false, Pub_Class.ClsPub.CurUserName)) grdMain.Columns[HQtyCol].Visible = false;
            else grdMain.Columns[HQtyCol].Visible = true;
            Pub_Class.ClsPub.Security_Log(ModRightNameMoney, 1, false, Pub_Class.ClsPub.CurUserName);
            // With the constants above this builds "9,2,4,6,10,11,12,13", and the next line builds
            // "9,10,11"; both go to initGridLast along with oSumGrid.
            string HSumCol = HQtyCol.ToString() + "," + HEmpNumberCol.ToString() + "," + HDeptNumberCol.ToString() + "," + HMaterNumberCol.ToString() + "," + HPriceCol.ToString() + "," + HMoneyCol.ToString() + "," + HReasonCol.ToString() + "," + HRemarkCol.ToString();
            string HSumLblCol = HQtyCol.ToString() + "," + HPriceCol.ToString() + "," + HMoneyCol.ToString();
            Xt_BaseBillFun.initGridLast(HSumCol, HSumLblCol, oSumGrid);
        }
        /// <summary>
        /// Recomputes one row's amount and skips empty rows (no material ID). Tags 0 and 2 both
        /// store price times quantity passed through isDoule with 2; price 12.5 and quantity 3 give
        /// 37.5. Any other tag leaves the row unchanged.
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            if (IsNullRow(sRow)) return;
            if (sTag == 0)
            {
                double fQty = 0;
                fQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[sRow].Cells[Convert.ToInt16(HPriceCol)].Value) * Pub_Class.ClsPub.isDoule(grdMain.Rows[sRow].Cells[Convert.ToInt16(HQtyCol)].Value);
                grdMain.Rows[sRow].Cells[Convert.ToInt16(HMoneyCol)].Value = Pub_Class.ClsPub.isDoule(fQty, 2);
            }
            else if (sTag == 2)
            {
                double fMoney = 0;
                fMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[sRow].Cells[Convert.ToInt16(HPriceCol)].Value) * Pub_Class.ClsPub.isDoule(grdMain.Rows[sRow].Cells[Convert.ToInt16(HQtyCol)].Value);
                grdMain.Rows[sRow].Cells[Convert.ToInt16(HMoneyCol)].Value = Pub_Class.ClsPub.isDoule(fMoney, 2);
            }
            else
            {
            }
        }
        /// <summary>
        /// Applies RowCount with tag 0 to every non-empty row.
        /// </summary>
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
        #endregion
        #region CheckGridCell 检查当前Cell是否可以进入编辑状态
        //0-不允许修改
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            // Columns 7 and 3 are HMaterNameCol and HEmpNameCol, which the lookups and
            // Sub_ShowBill fill, so they get false. For any other column it clears
            // oSumGrid.EditStatus and returns true.
            int Row = oCell.Row;
            int Col = oCell.Col;
            if (Col == 7)
            {
                return false;
            }
            else if (Col == 3)
            {
                return false;
            }
            oSumGrid.EditStatus = false;
            return true;
        }
        /// <summary>
        /// Accepts every row; grdMain_CellLeave calls it for the row being left.
        /// </summary>
        private bool CheckGridRow(int Row)
        {
            return true;
        }
        //F7用户选择
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Lookups work only in add or modify mode, and EditStatus is set before the key is
            // examined.
            if (!grdStatus) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                // 118 is the Windows Forms Keys value of F7. 117 (F6) and every other key do
                // nothing.
                case 118:
                    switch (sCol)
                    {
                        case HEmpNumberCol:
                            // The employee picker writes ID, number and name into row sRow. The
                            // editing text box is then set to the number, so the value committed
                            // when the edit ends matches the pick.
                            BLL.ClsBaseSelect.SetGridByEmp(grdMain, sRow, HEmpIDCol,
                                HEmpNumberCol, HEmpNameCol);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HEmpNumberCol].Value);
                            break;
                        case HDeptNumberCol:
                            BLL.ClsBaseSelect.SetGridByDept(grdMain, sRow, HDeptIDCol,
                                HDeptNumberCol, HDeptNameCol);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HDeptNumberCol].Value);
                            break;
                        case HMaterNumberCol:
                            // The material picker also fills the model column.
                            BLL.ClsBaseSelect.SetGridByMaterial(grdMain, sRow, HMaterIDCol,
                                HMaterNumberCol, HMaterNameCol, HMaterModelCol);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                            break;
                        default:
                            break;
                    }
                    break;
                case 117:
                    break;
                default:
                    break;
            }
        }
        //其他操作方法
        private void cmdHManagerID_Click(System.Object sender, System.EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByEmp(txtHManagerID);
        }
        private void txtHManagerID_TextChanged(System.Object sender, System.EventArgs e)
        {
            // Runs on every text change, including the one Sub_ShowBill makes while loading.
            BLL.ClsPub_BLL.Sub_ClearText(txtHManagerID);
        }
        private void cmdHKeepID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByEmp(txtHKeepID);
        }
        /// <summary>
        /// Same handling as the manager box, for the keeper.
        /// </summary>
        private void txtHKeepID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHKeepID);
        }
        /// <summary>
        /// Recalculates the amount of every non-empty row.
        /// </summary>
        private void txtHExRate_TextChanged(System.Object sender, System.EventArgs e)
        {
            ReCountAllRow();
        }
        /// <summary>
        /// A row is empty when the helper finds nothing in its material ID column. Sub_AllowSave,
        /// RowCount and ReCountAllRow share this test.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HMaterIDCol, grdMain);
        }
        #endregion
        #region "表格其他操作处理"
        /// <summary>
        /// A true result from the helper, decided from grdStatus, oSumGrid and the column index,
        /// refuses the edit.
        /// </summary>
        private void grdMain_CellBeginEdit(System.Object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            int curCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, curCol))
            {
                e.Cancel = true;
            }
            //Cancel = true时无法进入编辑状态!
        }
        /// <summary>
        /// Keeps the totals grid aligned with grdMain's scroll position and shows the current row.
        /// </summary>
        private void grdMain_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        private void grdMain_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            //表头列宽变化后，应对应撑开状态栏的宽度
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            //行总值等于数量乘以单价
            RowCount(e.RowIndex, 0);
            //EditingControl_KeyDown
            if (!(EditingControl == null))
            {
                // DataGridView reuses its editing text box, so the handler is removed here. Left
                // attached, every later edit would add another subscription, and F7 would run the
                // lookup several times.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }
        private void grdMain_CellLeave(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Only in edit mode; the row being left comes from oSumGrid.OldCell.
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            CheckGridRow(oSumGrid.OldCell.Row);
        }
        private void grdMain_ColumnWidthChanged(System.Object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion
        #region "EditingControl"
        //解决KEY事件不能获取问题
        private void grdMain_EditingControlShowing(System.Object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text box editors get the KeyDown hook; other editor types get no F7 lookup.
            if (!(grdMain.CurrentCell == null))
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = ((DataGridViewTextBoxEditingControl)e.Control);
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        private void EditingControl_KeyDown(Object sender, KeyEventArgs e)
        {
            // Passes the current row, column and editor, so the lookup can update both the cell
            // and the text being edited.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion

        /// <summary>
        /// Preview and print share the template dialog keyed by ModName and ModCaption, and only an
        /// OK result builds the report.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)//预览按钮单击事件
        {
            BLL.Gy_OpenTmp oForm = new BLL.Gy_OpenTmp();//实例化窗体显示对象
            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();
            if (oForm.OKTag == ClsPub.Enum_OKTag.isOk)
            {
                Sub_SetReport(oForm.sOpenTmp);
                Report.PrintPreview(true);
            }
            oForm.Dispose();
        }

        /// <summary>
        /// Fills the template's header fields by name. Any exception is caught and shown with a
        /// header prefix instead of stopping the report.
        /// </summary>
        private void ReportBeforePostRecord()//表头赋值方法
        {
            try
            {
                Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
                Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
                Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("打印失败!表头：" + ex.Message);
            }
        }

        /// <summary>
        /// Detail rows come from grdMain, with HMaterIDCol passed to the helper; the DataTable
        /// starts empty here.
        /// </summary>
        private void ReportFetchRecordByDataTable()//表体按照DataTable方式赋值方法
        {
            try
            {
                DataTable Dtb = new DataTable();
                BLL.Utility.FillRecordToReport(Report, grdMain, Dtb, HMaterIDCol);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("打印失败!表体：" + ex.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report per call. The template path is the Report folder under AppPath joined
            // with the file chosen in the dialog.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            // Both callbacks are attached before the caller previews or prints, so they run while
            // the report is generated.
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        /// <summary>
        /// Opens the template dialog for managing templates; nothing is printed.
        /// </summary>
        private void set_Click(object sender, EventArgs e)//打印模板设置调用方法
        {
            BLL.Gy_OpenTmp oForm = new BLL.Gy_OpenTmp();
            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();
            oForm.Dispose();
        }
        /// <summary>
        /// Same flow as preview, but it sends the report to the printer.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)//打印按钮单击事件
        {
            BLL.Gy_OpenTmp oForm = new BLL.Gy_OpenTmp();//实例化窗体显示对象
            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();
            if (oForm.OKTag == ClsPub.Enum_OKTag.isOk)
            {
                Sub_SetReport(oForm.sOpenTmp);
                Report.Print(true);
            }
            oForm.Dispose();
        }

        /// <summary>
        /// Disposes the designer container's components, including timer1, along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout and event wiring: toolbar, header panel P1 with gbUp, audit panel2, and
        /// grdSum docked under grdMain. timer1 is enabled so its tick follows construction. grdMain
        /// is ReadOnly with user row adding and deleting off, so rows come from Sub_ShowBill and
        /// the row buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OF_DormCounterclaimBill));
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
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.fj = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.qt = new System.Windows.Forms.ToolStripDropDownButton();
            this.关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.隐藏列设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制单据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.lblCaption = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHBillNo = new System.Windows.Forms.TextBox();
            this.P1 = new System.Windows.Forms.Panel();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.txtHInnerBillNo = new System.Windows.Forms.TextBox();
            this.cmdHKeepID = new System.Windows.Forms.Button();
            this.cmdHManagerID = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHManagerID = new System.Windows.Forms.TextBox();
            this.txtHRemark = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtHKeepID = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dtpHDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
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
            this.toolStripSeparator6,
            this.fj,
            this.toolStripSeparator7,
            this.qt,
            this.toolStripSeparator3,
            this.tc,
            this.toolStripSeparator13,
            this.toolStripSeparator12,
            this.mrlk,
            this.toolStripSeparator11,
            this.bclk,
            this.toolStripSeparator10});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(1017, 50);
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
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            // 
            // fj
            // 
            this.fj.AutoSize = false;
            this.fj.Image = ((System.Drawing.Image)(resources.GetObject("fj.Image")));
            this.fj.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fj.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fj.Name = "fj";
            this.fj.Size = new System.Drawing.Size(36, 47);
            this.fj.Text = "附件";
            this.fj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fj.Click += new System.EventHandler(this.fj_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 50);
            // 
            // qt
            // 
            this.qt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关闭ToolStripMenuItem,
            this.反关闭ToolStripMenuItem,
            this.toolStripSeparator15,
            this.审核ToolStripMenuItem,
            this.反审核ToolStripMenuItem,
            this.toolStripSeparator14,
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
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(133, 6);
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
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(133, 6);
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
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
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
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 50);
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
            this.lblCaption.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(501, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(118, 24);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(31, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = System.Drawing.Color.Beige;
            this.txtHBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new System.Drawing.Point(90, 20);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.Color.Lavender;
            this.P1.Controls.Add(this.pic1);
            this.P1.Controls.Add(this.lblCaption);
            this.P1.Controls.Add(this.gbUp);
            this.P1.Dock = System.Windows.Forms.DockStyle.Top;
            this.P1.Location = new System.Drawing.Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(937, 160);
            this.P1.TabIndex = 31;
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(313, 3);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(78, 41);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = System.Drawing.Color.Transparent;
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.txtHInnerBillNo);
            this.gbUp.Controls.Add(this.cmdHKeepID);
            this.gbUp.Controls.Add(this.cmdHManagerID);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.txtHManagerID);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.txtHKeepID);
            this.gbUp.Controls.Add(this.label16);
            this.gbUp.Controls.Add(this.label10);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Location = new System.Drawing.Point(14, 39);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(892, 114);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // txtHInnerBillNo
            // 
            this.txtHInnerBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHInnerBillNo.Location = new System.Drawing.Point(665, 20);
            this.txtHInnerBillNo.Name = "txtHInnerBillNo";
            this.txtHInnerBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHInnerBillNo.TabIndex = 80;
            this.txtHInnerBillNo.Visible = false;
            // 
            // cmdHKeepID
            // 
            this.cmdHKeepID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHKeepID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHKeepID.Image")));
            this.cmdHKeepID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHKeepID.Location = new System.Drawing.Point(546, 51);
            this.cmdHKeepID.Name = "cmdHKeepID";
            this.cmdHKeepID.Size = new System.Drawing.Size(22, 22);
            this.cmdHKeepID.TabIndex = 79;
            this.cmdHKeepID.UseVisualStyleBackColor = false;
            this.cmdHKeepID.Click += new System.EventHandler(this.cmdHKeepID_Click);
            // 
            // cmdHManagerID
            // 
            this.cmdHManagerID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHManagerID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHManagerID.Image")));
            this.cmdHManagerID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHManagerID.Location = new System.Drawing.Point(256, 51);
            this.cmdHManagerID.Name = "cmdHManagerID";
            this.cmdHManagerID.Size = new System.Drawing.Size(22, 22);
            this.cmdHManagerID.TabIndex = 78;
            this.cmdHManagerID.UseVisualStyleBackColor = false;
            this.cmdHManagerID.Click += new System.EventHandler(this.cmdHManagerID_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(29, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 62;
            this.label5.Text = "主    管";
            // 
            // txtHManagerID
            // 
            this.txtHManagerID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHManagerID.Location = new System.Drawing.Point(90, 52);
            this.txtHManagerID.Name = "txtHManagerID";
            this.txtHManagerID.Size = new System.Drawing.Size(166, 21);
            this.txtHManagerID.TabIndex = 63;
            this.txtHManagerID.Tag = "0";
            this.txtHManagerID.TextChanged += new System.EventHandler(this.txtHManagerID_TextChanged);
            // 
            // txtHRemark
            // 
            this.txtHRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRemark.Location = new System.Drawing.Point(90, 83);
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new System.Drawing.Size(763, 21);
            this.txtHRemark.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(29, 87);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "备    注";
            // 
            // txtHKeepID
            // 
            this.txtHKeepID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHKeepID.Location = new System.Drawing.Point(380, 52);
            this.txtHKeepID.Name = "txtHKeepID";
            this.txtHKeepID.Size = new System.Drawing.Size(166, 21);
            this.txtHKeepID.TabIndex = 44;
            this.txtHKeepID.Tag = "0";
            this.txtHKeepID.TextChanged += new System.EventHandler(this.txtHKeepID_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(320, 56);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 43;
            this.label16.Text = "宿 管 员";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(593, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 35;
            this.label10.Text = "内部单据号";
            this.label10.Visible = false;
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHDate.Location = new System.Drawing.Point(375, 20);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new System.Drawing.Size(188, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(314, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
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
            this.panel2.Location = new System.Drawing.Point(41, 649);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(937, 93);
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
            this.panel3.Location = new System.Drawing.Point(978, 50);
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
            this.grdMain.Location = new System.Drawing.Point(41, 210);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(937, 420);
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
            this.grdSum.Location = new System.Drawing.Point(41, 630);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(937, 19);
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
            // OF_DormCounterclaimBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(1017, 742);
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
            this.Name = "OF_DormCounterclaimBill";
            this.Text = "单据编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.OF_DormCounterclaimBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OF_DormCounterclaimBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OF_DormCounterclaimBill_FormClosing);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.P1.ResumeLayout(false);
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
    }
}
