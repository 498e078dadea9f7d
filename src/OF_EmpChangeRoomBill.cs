/*
 * Runs the edit window for one employee room-change bill: a header with bill number, date, two
 * employee pickers and two text notes, a grid of detail rows, and a footer of audit names and
 * dates. The loaded bill lives in BillOld, and Sub_ShowBill reloads it from the database and
 * repaints everything. Each toolbar or menu action checks a right, runs a Xt_BaseBillFun
 * pre-check, calls the matching BillOld method, then calls Sub_ShowBill again. BillStatus (done,
 * new or edit) drives Sub_OperStatus, which sets which buttons work and whether the header and
 * grid can be edited. Sub_SaveBill builds a fresh BillNew from the controls and writes it as an
 * add or a modify.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using BLL;
using DBUtility;
using Model;
using DAL;

namespace DORRENOR
{
    public partial class OF_EmpChangeRoomBill : Form
    {
        #region 变量
        //表格内码
        #region 表体
        public const short HTagCol = 0;               //选择
        /// <summary>
        /// Zero-based indexes into grdMain's columns. Every base-data field has a visible code and
        /// name column pair (2–17) and a hidden id column (30–37). Only the id columns, the remark
        /// and the source and close columns are saved; code and name columns are filled from a view
        /// when a bill is shown.
        /// </summary>
        public const short HSnoCol = 1;               //序号
        public const short HEmpNumberCol = 2;         //换寝人代码
        public const short HEmpNameCol = 3;           //换寝人
        public const short HDeptNumberCol = 4;        //所属部门代码
        public const short HDeptNameCol = 5;          //所属部门
        public const short HOldBuildingNumberCol = 6; //原楼号代码
        public const short HOldBuildingNameCol = 7;   //原楼号
        public const short HOldHouseTypeNumberCol = 8;//原房间类型代码
        public const short HOldHouseTypeNameCol = 9;  //原房间类型
        public const short HOldDormNumberCol = 10;    //原房间代码
        public const short HOldDormNameCol = 11;      //原房间
        public const short HBuildingNumberCol = 12;   //新楼号代码
        public const short HBuildingNameCol = 13;     //新楼号
        public const short HHouseTypeNumberCol = 14;  //新房间类型代码
        public const short HHouseTypeNameCol = 15;    //新房间类型
        public const short HDormNumberCol = 16;     //新房间代码
        public const short HDormNameCol = 17;       //新房间
        public const short HRemarkCol = 18;         //备注
        public const short HSourceInterIDCol = 19;  //源单主内码
        public const short HSourceEntryIDCol = 20;   //源单子内码
        public const short HSourceBillNoCol = 21;    //源单单号
        public const short HSourceBillTypeCol = 22;  //源单类型
        public const short HRelationQtyCol = 23;     //关联数量
        public const short HRelationMoneyCol = 24;   //关联金额
        public const short HCloseManCol = 25;         //行关闭人
        public const short HEntryCloseDateCol = 26;  //关闭时间
        public const short HCloseTypeCol = 27;       //手工关闭
        public const short HEntryIDCol = 28;         //序号
        public const short HSourceQtyCol = 29;       //源单数量
        /// <summary>
        /// Hidden id column that IsNullRow, Sub_SaveBill and the report filler all use as the
        /// row-presence key. A row whose value here converts to 0 counts as empty and is skipped on
        /// save.
        /// </summary>
        public const short HBuildingIDCol = 30;     //新楼号代码
        public const short HDormIDCol = 31;     //新房间代码
        public const short HEmpIDCol = 32;     //换寝人ID
        public const short HDeptIDCol = 33;     //所属部门ID
        public const short HOldBuildingIDCol = 34;     //原楼号ID
        public const short HOldHouseTypeIDCol = 35;     //原新房间类型ID
        public const short HOldDormIDCol = 36;     //原新房间ID
        /// <summary>
        /// Highest index, 37, which is why initGrid sets ColumnCount to 38.
        /// </summary>
        public const short HHouseTypeIDCol = 37;     //新新房间类型ID
        #endregion
        /// <summary>
        /// Passed as the bill type to the attachment window and as the bill name to the
        /// print-template chooser.
        /// </summary>
        public const string ModName = "7818";                       //单据模块号
        public const string ModCaption = "员工调寝单";              //单据标题
        /// <summary>
        /// Also assigned to the form's Name in InitializeComponent, so every grid setting keyed by
        /// this.Name (column widths, hidden columns) is stored under this value.
        /// </summary>
        public const string ModRightName = "OF_EmpChangeRoomBill";  //权限公用部分
        /// <summary>
        /// Rights are built by suffix, e.g. the check right becomes "OF_EmpChangeRoomBill_Check";
        /// edit and delete of a bill both test the _Edit right, and void and un-void test _Delete.
        /// </summary>
        public const string ModRightNameEdit = ModRightName + "_Edit";        //权限编辑
        public const string ModRightNameCheck = ModRightName + "_Check";      //审核权限
        public const string ModRightNameClose = ModRightName + "_Close";      //关闭权限
        public const string ModRightNameDelete = ModRightName + "_Delete";    //作废权限
        public const string ModRightNameMoney = ModRightName + "_Money"; //金额权限
        public const string ModRightNameQty = ModRightName + "_Qty";     //数量权限

        /// <summary>
        /// Rebuilt from the controls on each save; only Sub_AllowSave's duplicate-number check and
        /// the bill type for new numbers use it outside Sub_SaveBill.
        /// </summary>
        public ClsOF_EmpChangeRoomBill BillNew = new ClsOF_EmpChangeRoomBill();
        /// <summary>
        /// The bill currently on screen. Navigation, check, close and void all act on
        /// BillOld.omodel.HInterID, and Sub_ShowBill reloads it by that id.
        /// </summary>
        public ClsOF_EmpChangeRoomBill BillOld = new ClsOF_EmpChangeRoomBill();

        /// <summary>
        /// Set to true after each successful save, delete, check, close or void.
        /// </summary>
        public bool BillChange = false;                    //单据是否有改动
        /// <summary>
        /// Read by the timer on first show and by Sub_OperStatus. Sub_SaveBill also uses it to
        /// choose between AddBill and ModifyBill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;          //当前单据状态
        public long KeyID;                                 //当前父窗体传过来的关键
        /// <summary>
        /// True only in the new and edit states. Sub_GridKey and grdMain_CellLeave return early
        /// while it is false.
        /// </summary>
        public bool grdStatus = false;                     //表格状态
        //表尾加总表格
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();        //表尾加总表格
        #endregion
        /// <summary>
        /// The text box currently editing a grid cell. It is set in EditingControlShowing and
        /// cleared in CellEndEdit, so the KeyDown handler is attached once per edit and not
        /// stacked.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl = null;              //绑监听事件控件

        #region 亲巨
        /// <summary>
        /// Report object of the gregn6Lib library; Sub_SetReport replaces it on each print or
        /// preview.
        /// </summary>
        gregn6Lib.GridppReport Report;
        #endregion

        #region 窗体
        public OF_EmpChangeRoomBill()
        {
            InitializeComponent();
        }
        #endregion

        #region 公共方法

        //反审核
        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        //关闭
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }
        //审核
        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        //反关闭
        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_Cancel();
        }
        //作废
        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_Cancelltion();
        }
        //反作废
        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCancelltion();
        }
        //隐藏列设置
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the hidden-column dialog for grdMain under this form's Name. The dialog is
            // modal, so the saved choice is applied to the grid only after it closes; then the
            // dialog is disposed.
            Gy_GridView_Hide oform = new Gy_GridView_Hide();
            oform.KeyItem = this.Name;
            oform.oGrd = grdMain;
            oform.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
            oform.Dispose();
        }
        //附件
        private void fj_Click(object sender, EventArgs e)
        {
            // The attachment list is keyed by ModName and the bill number now in the box, so with
            // an unsaved new bill it uses the freshly generated number.
            Xt_File frm = new Xt_File();
            frm.HBillType = OF_EmpChangeRoomBill.ModName;
            frm.HBillNo = txtHBillNo.Text;
            frm.ShowDialog();
        }

        //复制单据
        private void 复制单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_CopyBill();
        }
        //清空单据
        public void Sub_ClearBill()
        {
            // Resets the header group box through the shared helper and blanks the footer audit
            // labels. The maker is pre-filled with the current user. initGrid then rebuilds the
            // grid columns.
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
        //修改单据
        private void Sub_EditBill()
        {
            // Without the edit right the method returns at once; any message is left to
            // Security_Log.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sMsg = "";
            // Reloads the bill from the database first, so the checked and status tests below see
            // the stored state and not what is on screen.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sMsg) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Any stored HBillStatus above 1 blocks editing, e.g. 2 stops here even if no checker
            // is recorded.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sMsg) == false)
            {
                MessageBox.Show(sMsg + "，不允许修改", "提示");
                return;
            }
            // Only the state changes here. The shown values stay as they are and become editable
            // through Sub_OperStatus. The bill number box is locked after that call, so an edit
            // cannot change the number.
            BillStatus = ClsPub.Enum_BillStatus.BillEdit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }
        //删除单据
        private void Sub_DeleteBill()
        {
            // Same gate and reload as Sub_EditBill, followed by an OK/Cancel confirmation before
            // anything is deleted.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sMsg = "";
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sMsg) == false)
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
            if (Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sMsg) == false)
            {
                MessageBox.Show(sMsg + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // After deletion the bill number box still holds the deleted number. Sub_Next
                    // looks for the bill after it; if none is found, the fresh BillOld keeps
                    // HInterID 0 and Sub_Prev tries the one before. If both fail the form is
                    // cleared.
                    BillOld = new ClsOF_EmpChangeRoomBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    // Forced to BillDone even when the form was cleared, so the toolbar shows the
                    // view state.
                    BillStatus = ClsPub.Enum_BillStatus.BillDone;
                    Sub_OperStatus();
                }

            }
        }
        //保存列宽
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        //增行
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Rows are added and removed through the sum-grid helper, so grdMain and the footer
            // grid stay in step.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }
        //删行
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        //默认列宽
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        //放弃保存
        private void Sub_AbandonBill()
        {
            // Only acts while a bill is being entered or edited. On OK it loads the first bill,
            // not the one that was open; Sub_First starts a new bill if none exist.
            if (BillStatus == ClsPub.Enum_BillStatus.BillNew || BillStatus == ClsPub.Enum_BillStatus.BillEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        //表尾画线
        private void OF_EmpChangeRoomBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g;
            Pen myPen = new Pen(Color.Gray);
            myPen.Width = 1;
            // Draws a one-pixel gray underline along the bottom edge of each of the ten footer
            // value labels. For txtHMaker at (71,13) with size 98×15 the line runs from (71,28) to
            // (169,28). The graphics object and pen are disposed at the end.
            g = panel2.CreateGraphics();
            g.DrawLine(myPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(myPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(myPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(myPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(myPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(myPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(myPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(myPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(myPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(myPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            g.Dispose();
            myPen.Dispose();
        }
        //初始化
        private void Sub_ControlLocation()
        {

        }

        //初始化界面
        private void OF_EmpChangeRoomBill_Load(object sender, EventArgs e)
        {
            // Column 1 is HSnoCol, the sequence-number column the sum grid fills in.
            oSumGrid.NoCol = 1;              //序号列
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }
        #endregion

        #region 操作界面事件
        private void Sub_First()
        {

            // Unlike Sub_Prev and Sub_Next, First and Last replace BillOld before fetching. If no
            // first bill is found the form drops into a new empty bill.
            BillStatus = ClsPub.Enum_BillStatus.BillDone;
            BillOld = new ClsOF_EmpChangeRoomBill();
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
            BillStatus = ClsPub.Enum_BillStatus.BillDone;
            // Navigation is anchored on the bill number in the text box, not on HInterID. BillOld
            // is kept, so when nothing is found the current bill stays on screen, only the state
            // is set to done, and the toolbar is not refreshed.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.BillDone;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.BillDone;
            BillOld = new ClsOF_EmpChangeRoomBill();
            // When no last bill exists nothing is shown, and BillOld is left as a fresh empty
            // object.
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        //审核单据
        private void Sub_CheckBill()
        {
            // Check, un-check, close, restore, void and un-void all follow the same steps: the
            // right test, a Xt_BaseBillFun pre-check whose message is shown with a suffix, the
            // database call by HInterID, then Sub_ShowBill so the footer names and toolbar reflect
            // the new state.
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sMsg = "";
            if (Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sMsg) == false)
            {
                MessageBox.Show(sMsg + "，不允许审核", "提示");
                return;
            }
            // A failed call leaves its reason in the shared ClsPub.sExeReturnInfo, which the
            // message below shows.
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
        //反审核
        private void Sub_AbandonCheck()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sMsg = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sMsg) == false)
            {
                MessageBox.Show(sMsg + "，不允许反审核", "提示");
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
        //行关闭
        private void Sub_CloseBill()
        {
            // Closing and restoring are gated by the _Close right.
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sMsg = "";
            if (Xt_BaseBillFun.Fun_AllowCloseBill( BillOld, ref sMsg) == false)
            {
                MessageBox.Show(sMsg + "，不允许关闭", "提示");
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
        //行反关闭
        private void Sub_Cancel()
        {
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sMsg = "";
            if (Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sMsg) == false)
            {
                MessageBox.Show(sMsg + "，不允许恢复", "提示");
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
        //作废
        private void Sub_Cancelltion()
        {
            // Voiding and un-voiding are gated by the _Delete right. Once a void is shown,
            // Sub_OperStatus reads txtHDeleteMan and locks editing.
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sMsg = "";
            if (Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sMsg) == false)
            {
                MessageBox.Show(sMsg + "，不允许作废", "提示");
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
        //恢复
        private void Sub_AbandonCancelltion()
        {
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            string sMsg = "";
            if (Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sMsg) == false)
            {
                MessageBox.Show(sMsg + "，不允许恢复正常", "提示");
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
        /// Toolbar click handlers; each calls the bill operation shown in its button's Click wiring
        /// in InitializeComponent.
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
        /// <summary>
        /// These call the same close, restore, void and un-void methods as the items in the 其他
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
            // Closing goes through FormClosing, which saves the column widths.
            Close();
        }
        #endregion

        #region 表头表尾状态切换
        //表头表尾状态切换
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // The whole header group box is switched as one. The grid only changes background
            // colour here; grid editing is governed by grdStatus and the CellBeginEdit check.
            if (TextEnabled)
            {
                //表头
                gbUp.Enabled = true;
                grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                //表头
                gbUp.Enabled = false;
                grdMain.BackColor = ClsPub.ViewColor;
            }

        }
        #endregion

        #region 复制单据调用
        private void Sub_CopyBill()
        {
            // Switching to BillNew does not clear the header or the grid, so the shown bill's
            // values stay as the template for the copy. A new number and a reset footer make it a
            // separate bill when saved.
            BillStatus = ClsPub.Enum_BillStatus.BillNew;
            Sub_OperStatus();
            // The third argument is passed as true here and in Sub_AddBill; a failure reason lands
            // in ClsPub.sExeReturnInfo.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = ClsPub.CurUserName;
            // The make date comes from the server clock through GetServerDate, not from the local
            // machine.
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
        {
            Sub_CopyBill();
        }
        #endregion
        #region 定时器
        //加载控件
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The designer enables the timer, so this runs once on the first tick after the form
            // opens and then turns itself off. By then a caller can have set BillStatus and
            // BillOld before showing the form.
            timer1.Enabled = false;
            Sub_ControlLocation();
            // BillDone means a caller chose an existing bill, which Sub_ShowBill loads by
            // BillOld's HInterID; any other state starts a new bill.
            if (BillStatus == ClsPub.Enum_BillStatus.BillDone)
            {
                Sub_ShowBill(); //显示单据
            }
            else
            {
                Sub_AddBill();
                //加总表格
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }
        #endregion

        private void OF_EmpChangeRoomBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Column widths are saved on every close under this form's Name, the same key
            // bclk_Click uses.
            BillStatus = ClsPub.Enum_BillStatus.BillNew;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #region 增加新单
        private void Sub_AddBill()
        {
            // Order matters: both bill objects are reset, the state is set so Sub_OperStatus
            // enables entry, the form is cleared, and only then is a new number generated into the
            // cleared box.
            BillNew = new ClsOF_EmpChangeRoomBill();
            BillOld = new ClsOF_EmpChangeRoomBill();
            BillStatus = ClsPub.Enum_BillStatus.BillNew;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            // The number box is left editable and focused so the generated number can be changed
            // before saving; Sub_AllowSave rejects duplicates.
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        #endregion
        #region 操作状态设置
        public void Sub_OperStatus()
        {

            // Sets the toolbar and edit state from BillStatus. In the done state it also reads the
            // footer labels, so it must run after they are filled, as Sub_ShowBill does.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.BillDone:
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
                    // Three cases by the footer names. No checker means it can be checked and
                    // edited. A checker without a close name means it can only be un-checked, with
                    // the Checked stamp shown. Any close name gives the Closed stamp, with check,
                    // un-check, edit and delete all off.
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
                        // The stamp images are read from the Pic folder under ClsPub.AppPath each
                        // time this runs.
                        Xt_BaseBillFun.Sub_SetStamp(pic1, System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }
                    // A void name overrides all three cases above: every editing and check action
                    // is disabled and the Deleted stamp replaces whatever stamp was set.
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
                        Xt_BaseBillFun.Sub_SetStamp(pic1, System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;

                // New and edit get the same settings: save, abandon and row add and delete are on;
                // navigation, preview and check are off; the header is editable; and the stamp is
                // hidden.
                case ClsPub.Enum_BillStatus.BillNew:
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
                case ClsPub.Enum_BillStatus.BillEdit:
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
        #endregion

        #region 保存单据
        /// <summary>
        /// 显示BillOld中的单据：表头、表体，然后设置状态
        /// </summary>
        public void Sub_ShowBill()
        {
            // Used only to turn the stored manager and keeper ids into names. When GetInfoByID
            // fails the box is shown empty.
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            // Reloads the header and DetailColl from the database by HInterID before any control
            // is touched; on failure the form keeps what it showed before.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();

            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // Text is set before Tag, so the box's TextChanged handler, which passes the box to
            // Sub_ClearText, has already run when the stored id is put into Tag.
            txtHManagerID.Text = oEmp.GetInfoByID(BillOld.omodel.HManagerID) ? oEmp.omodel.HName : "";
            txtHManagerID.Tag = BillOld.omodel.HManagerID;
            txtHKeepID.Text = oEmp.GetInfoByID(BillOld.omodel.HKeepID) ? oEmp.omodel.HName : "";
            txtHKeepID.Tag = BillOld.omodel.HKeepID;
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
            DataTable oNames = new SQLHelper.ClsCN().Query("select * from h_v_OF_EmpChangeRoomBillSub where HInterID=@p0 order by HEntryID", BillOld.omodel.HInterID);
            // The grid only grows. With 10 rows already and 3 details, RowCount stays 10 and rows
            // 3–9 keep whatever Sub_ClearBill left.
            if (grdMain.RowCount < BillOld.DetailColl.Count)
            {
                grdMain.RowCount = BillOld.DetailColl.Count;
            }
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                Model.ClsOF_EmpChangeRoomBillSub Item = BillOld.DetailColl[i];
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
                grdMain.Rows[i].Cells[HOldBuildingIDCol].Value = Item.HOldBuildingID;
                grdMain.Rows[i].Cells[HOldBuildingNumberCol].Value = oRow["HOldBuildingNumber"];
                grdMain.Rows[i].Cells[HOldBuildingNameCol].Value = oRow["HOldBuildingName"];
                grdMain.Rows[i].Cells[HOldHouseTypeIDCol].Value = Item.HOldHouseTypeID;
                grdMain.Rows[i].Cells[HOldHouseTypeNumberCol].Value = oRow["HOldHouseTypeNumber"];
                grdMain.Rows[i].Cells[HOldHouseTypeNameCol].Value = oRow["HOldHouseTypeName"];
                grdMain.Rows[i].Cells[HOldDormIDCol].Value = Item.HOldDormID;
                grdMain.Rows[i].Cells[HOldDormNumberCol].Value = oRow["HOldDormNumber"];
                grdMain.Rows[i].Cells[HOldDormNameCol].Value = oRow["HOldDormName"];
                grdMain.Rows[i].Cells[HBuildingIDCol].Value = Item.HBuildingID;
                grdMain.Rows[i].Cells[HBuildingNumberCol].Value = oRow["HBuildingNumber"];
                grdMain.Rows[i].Cells[HBuildingNameCol].Value = oRow["HBuildingName"];
                grdMain.Rows[i].Cells[HHouseTypeIDCol].Value = Item.HHouseTypeID;
                grdMain.Rows[i].Cells[HHouseTypeNumberCol].Value = oRow["HHouseTypeNumber"];
                grdMain.Rows[i].Cells[HHouseTypeNameCol].Value = oRow["HHouseTypeName"];
                grdMain.Rows[i].Cells[HDormIDCol].Value = Item.HDormID;
                grdMain.Rows[i].Cells[HDormNumberCol].Value = oRow["HDormNumber"];
                grdMain.Rows[i].Cells[HDormNameCol].Value = oRow["HDormName"];
            }
            // The footer totals are refreshed after all rows are written, and the toolbar last,
            // because Sub_OperStatus reads the footer labels filled above.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            Sub_OperStatus();
        }

        //保存前检查
        private bool Sub_AllowSave()
        {
            // Both pickers must hold a non-zero id in Tag. The designer starts each Tag at "0", so
            // a header never filled through the picker stops the save here.
            if (ClsPub.isLong(txtHManagerID.Tag) == 0)
            {
                MessageBox.Show("主管没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHKeepID.Tag) == 0)
            {
                MessageBox.Show("宿管员没有选择！", "提示");
                return false;
            }
            // BillStatus and BillOld's id go to the duplicate check with the trimmed number; a
            // true result blocks the save.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            //检查表格是否有空行
            bool ifRow = false;          //是否有表体行
            // One row with a non-zero building id is enough; empty rows anywhere in the grid are
            // allowed and are skipped on save.
            for (int j = 0; j < grdMain.RowCount; j++)
            {
                if (IsNullRow(j) == false)
                {
                    ifRow = true;
                }
            }
            if (ifRow == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

        //保存单据
        private bool Sub_SaveBill()
        {
            // oneSub is not used below. BillNew is replaced so no detail or id from an earlier
            // save attempt carries over.
            ClsOF_EmpChangeRoomBillSub oneSub = new ClsOF_EmpChangeRoomBillSub();
            BillNew = new ClsOF_EmpChangeRoomBill();
            // Moving focus off the grid ends any cell still being edited, so its value is in the
            // grid before the rows are read.
            this.lblCaption.Focus();
            if (!Sub_AllowSave())
            {
                return false;
            }
            // Edit and verify keep the loaded bill's id, so ModifyBill updates that record. For a
            // new bill the id stays as the fresh object holds it.
            if (BillStatus == ClsPub.Enum_BillStatus.BillEdit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.BillVerify)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }

            int iYear = 0;
            int iPeriod = 0;
            string sErrMsg = "";
            // Fails when the bill date does not resolve to an allowed year and period. Otherwise
            // both come back through the ref arguments and are stored on the header.
            if (Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref sErrMsg) == false)
            {
                MessageBox.Show(sErrMsg, "提示");
                return false;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HManagerID = ClsPub.isLong(txtHManagerID.Tag);
            BillNew.omodel.HKeepID = ClsPub.isLong(txtHKeepID.Tag);
            BillNew.omodel.HRequestNote = txtHRequestNote.Text.Trim();
            BillNew.DetailColl = new List<ClsOF_EmpChangeRoomBillSub>();
            // Only rows with a non-zero new-building id are saved. HEntryID is the grid position
            // plus one, so filled rows 0 and 2 with row 1 empty are saved as entries 1 and 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HBuildingIDCol].Value) != 0)
                {
                    ClsOF_EmpChangeRoomBillSub modelSub;
                    modelSub = new ClsOF_EmpChangeRoomBillSub();
                    modelSub.HEntryID = i + 1;
                    modelSub.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    modelSub.HSourceInterID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HSourceInterIDCol].Value); //    ///源单主表内码
                    modelSub.HSourceEntryID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);  //   ///源单分录内码
                    modelSub.HSourceBillType = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HSourceBillTypeCol].Value); //     ///源单类型
                    modelSub.HSourceBillNo = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HSourceBillNoCol].Value); //   ///源单单号
                    modelSub.HRelationQty = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HRelationQtyCol].Value); //   ///关联数量
                    modelSub.HRelationMoney = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HRelationMoneyCol].Value); //  ///关联金额
                    modelSub.HCloseMan = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HCloseManCol].Value); ////    ///行关闭人
                    modelSub.HEntryCloseDate = ClsPub.isDate(this.grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);////  ///关闭时间
                    modelSub.HCloseType = ClsPub.isBool(this.grdMain.Rows[i].Cells[HCloseTypeCol].Value);////       ///手工关闭

                    modelSub.HBuildingID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HBuildingIDCol].Value);//       ///新楼号代码
                    modelSub.HDormID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HDormIDCol].Value);//       ///新房间代码
                    modelSub.HEmpID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HEmpIDCol].Value);//       ///换寝人ID
                    modelSub.HDeptID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HDeptIDCol].Value);//       ///所属部门ID
                    modelSub.HOldBuildingID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HOldBuildingIDCol].Value);//       ///原楼号ID
                    modelSub.HOldHouseTypeID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HOldHouseTypeIDCol].Value);//       ///原新房间类型ID
                    modelSub.HOldDormID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HOldDormIDCol].Value);//       ///原新房间ID
                    modelSub.HHouseTypeID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HHouseTypeIDCol].Value);//       ///新新房间类型ID
                    BillNew.DetailColl.Add(modelSub);
                }
            }
            bool blRet;
            if (BillStatus == ClsPub.Enum_BillStatus.BillNew) //如果为新增
            {
                // Any state other than BillNew, i.e. edit or verify, goes to ModifyBill with the
                // id copied above.
                blRet = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                blRet = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo); //如果为修改或复核
            }
            if (blRet)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");

                if (BillStatus == ClsPub.Enum_BillStatus.BillNew)
                {
                    BillStatus = ClsPub.Enum_BillStatus.BillDone;
                    // Copies the id from BillNew into BillOld, relying on AddBill having set it
                    // there, so Sub_ShowBill reloads the saved bill from the database.
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.BillEdit)
                {
                    // After an edit the bill is not reloaded; the grid keeps the rows as typed and
                    // only the state and toolbar change.
                    BillStatus = ClsPub.Enum_BillStatus.BillDone;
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
        #endregion

        #region 表格属性
        //初始化表格属性
        private void initGrid()
        {
            // 38 columns, index 0 to 37, matching the constants. Header texts are set after
            // initGridFst, so they apply on top of whatever that helper configured.
            grdMain.ColumnCount = 38;           //表格列数
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            //设置表头名称
            /******************初始化表头列名******************/
            grdMain.Columns[HEmpIDCol].HeaderText = "换寝人ID";
            grdMain.Columns[HEmpNumberCol].HeaderText = "换寝人代码";
            grdMain.Columns[HEmpNameCol].HeaderText = "换寝人";
            grdMain.Columns[HDeptIDCol].HeaderText = "所属部门ID";
            grdMain.Columns[HDeptNumberCol].HeaderText = "所属部门代码";
            grdMain.Columns[HDeptNameCol].HeaderText = "所属部门";
            grdMain.Columns[HOldBuildingIDCol].HeaderText = "原楼号ID";
            grdMain.Columns[HOldBuildingNumberCol].HeaderText = "原楼号代码";
            grdMain.Columns[HOldBuildingNameCol].HeaderText = "原楼号";
            grdMain.Columns[HOldHouseTypeIDCol].HeaderText = "原房间类型ID";
            grdMain.Columns[HOldHouseTypeNumberCol].HeaderText = "原房间类型代码";
            grdMain.Columns[HOldHouseTypeNameCol].HeaderText = "原房间类型";
            grdMain.Columns[HOldDormIDCol].HeaderText = "原房间ID";
            grdMain.Columns[HOldDormNumberCol].HeaderText = "原房间代码";
            grdMain.Columns[HOldDormNameCol].HeaderText = "原房间";
            grdMain.Columns[HBuildingIDCol].HeaderText = "新楼号ID";
            grdMain.Columns[HBuildingNumberCol].HeaderText = "新楼号代码";
            grdMain.Columns[HBuildingNameCol].HeaderText = "新楼号";
            grdMain.Columns[HHouseTypeIDCol].HeaderText = "新房间类型ID";
            grdMain.Columns[HHouseTypeNumberCol].HeaderText = "新房间类型代码";
            grdMain.Columns[HHouseTypeNameCol].HeaderText = "新房间类型";
            grdMain.Columns[HDormIDCol].HeaderText = "新房间ID";
            grdMain.Columns[HDormNumberCol].HeaderText = "新房间代码";
            grdMain.Columns[HDormNameCol].HeaderText = "新房间";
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
            // The selection column, the entry id and all eight id columns are hidden; the user
            // works through the code and name columns.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;

            grdMain.Columns[HBuildingIDCol].Visible = false;
            grdMain.Columns[HDormIDCol].Visible = false;
            grdMain.Columns[HEmpIDCol].Visible = false;
            grdMain.Columns[HDeptIDCol].Visible = false;
            grdMain.Columns[HOldBuildingIDCol].Visible = false;
            grdMain.Columns[HOldHouseTypeIDCol].Visible = false;
            grdMain.Columns[HOldDormIDCol].Visible = false;
            grdMain.Columns[HHouseTypeIDCol].Visible = false;

            if (!ClsPub.Security_Log(ModRightNameMoney, 1, false, ClsPub.CurUserName))
            {
              
            }
            //表尾加总表格
            string sCol;
            // Builds a comma-separated list of column indexes, here "2,12,16,4,6,8,10,14,18", that
            // is passed with sQty to initGridLast to configure the footer grid.
            sCol = HEmpNumberCol.ToString() + "," + HBuildingNumberCol.ToString() + "," + HDormNumberCol.ToString() + ","
                + HDeptNumberCol.ToString() + "," + HOldBuildingNumberCol.ToString() + "," + HOldHouseTypeNumberCol.ToString() + ","
                + HOldDormNumberCol.ToString() + "," + HHouseTypeNumberCol.ToString() + "," + HRemarkCol.ToString();
            string sQty = "00";
            Xt_BaseBillFun.initGridLast(sCol, sQty, oSumGrid);
        }
        //行数变化
        private void RowCount(int sRow, int sTag)
        {
            if (IsNullRow(sRow))
            {
                return;
            }
        }
        //重算所有行
        public void ReCountAllRow()
        {
            // Runs RowCount on every row that IsNullRow reports as filled.
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                if (IsNullRow(i) == false)
                {
                    RowCount(i, 0);
                }
            }
        }
        //检查当前列
        public bool CheckGridCell(Cell oCell)
        {
            // Returns false for the new building name and new room name columns. For any other
            // column it clears the sum grid's edit flag and returns true.
            int Row = oCell.Row;
            int Col = oCell.Col;
            switch (Col)
            {
                case HBuildingNameCol:
                    return false;
                case HDormNameCol:
                    return false;
            }
            oSumGrid.EditStatus = false;
            return true;

        }
        //检查当前行
        private bool CheckGridRow(int Row)
        {
            //检查表格sRow行数据是否有误
            Cell oCell = new Cell();
            int iRow = 0;

            return true;

        }

        //键盘事件
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            //判断表格是否允许修改
            if (!grdStatus)
            {
                return;
            }
            // Marks the sum grid as being edited before any key is handled; CheckGridCell clears
            // the flag again.
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                // Key value 118 is F7. On a code column it opens the matching selector, which
                // writes id, code and name into the row.
                case 118:       //F7
                    switch (sCol)     //检验计量类别       
                    {
                        case HBuildingNumberCol:                              //楼号                        
                            ClsBaseSelect.SetGridByBui(grdMain, sRow, HBuildingIDCol, HBuildingNumberCol
                                                  , HBuildingNameCol);
                            // The chosen code is copied into the open edit box too, otherwise
                            // ending the edit would write the box's old text back over the code
                            // the selector just set.
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HBuildingNumberCol].Value);
                            break;
                        case HDormNumberCol:                              //房间                      
                            ClsBaseSelect.SetGridByDorm(grdMain, sRow, HDormIDCol, HDormNumberCol
                                                  , HDormNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HDormNumberCol].Value);
                            break;
                        case HEmpNumberCol:
                            ClsBaseSelect.SetGridByEmp(grdMain, sRow, HEmpIDCol, HEmpNumberCol
                                                 , HEmpNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HEmpNumberCol].Value);
                            break;
                        case HDeptNumberCol:
                            ClsBaseSelect.SetGridByDept(grdMain, sRow, HDeptIDCol, HDeptNumberCol
                                                  , HDeptNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HDeptNumberCol].Value);
                            break;
                        case HOldBuildingNumberCol:                              //楼号                        
                            ClsBaseSelect.SetGridByBui(grdMain, sRow, HOldBuildingIDCol, HOldBuildingNumberCol
                                                  , HOldBuildingNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HOldBuildingNumberCol].Value);
                            break;
                        case HOldHouseTypeNumberCol:                              //房间类型                      
                            ClsBaseSelect.SetGridByHouseType(grdMain, sRow, HOldHouseTypeIDCol, HOldHouseTypeNumberCol
                                                  , HOldHouseTypeNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HOldHouseTypeNumberCol].Value);
                            break;
                        case HOldDormNumberCol:                              //房间                      
                            ClsBaseSelect.SetGridByDorm(grdMain, sRow, HOldDormIDCol, HOldDormNumberCol
                                                  , HOldDormNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HOldDormNumberCol].Value);  
                            break;
                        case HHouseTypeNumberCol:                              //房间类型                      
                            ClsBaseSelect.SetGridByHouseType(grdMain, sRow, HHouseTypeIDCol, HHouseTypeNumberCol
                                                  , HHouseTypeNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HHouseTypeNumberCol].Value);
                            break;
                    }
                    break;
                case 117:   //F6
                    switch (sCol)
                    {
                        default:
                            int iCol = sCol;
                            break;
                    }
                    break;
            }
        }
        #endregion

        #region 表头录入
        //主管
        private void cmdHManagerID_Click(object sender, EventArgs e)
        {
            // Both header pickers use the employee selector, which is given the whole text box;
            // Sub_AllowSave later reads the id from the box's Tag.
            ClsBaseSelect.SetTextByEmp(txtHManagerID);
        }
        //宿管员
        private void cmdHKeepID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect.SetTextByEmp(txtHKeepID);
        }
        //主管
        private void txtHManagerID_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, including the ones Sub_ShowBill and the picker make.
            ClsPub_BLL.Sub_ClearText(txtHManagerID);
        }
        //宿管员
        private void txtHKeepID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(txtHKeepID);
        }
        //汇率
        private void txtHExRate_TextChanged(object sender, EventArgs e)
        {
            // Recalculates every filled row when this handler fires.
            ReCountAllRow();
        }
        #endregion

        #region 表格事件
        /******************表格方法******************/
        //判断表格指定行是否为空
        private bool IsNullRow(int Row)
        {
            // A row counts as empty by its new-building id column alone, the same key Sub_SaveBill
            // uses to pick rows.
            return Xt_BaseBillFun.IsNullRow(Row, HBuildingIDCol, grdMain);
        }
        //单元格编辑之前发生
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Cancels the edit whenever Xt_BaseBillFun.AllowEdit returns true for the current
            // column, given grdStatus and the sum grid.
            int i = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, i))
            {
                e.Cancel = true;
                return;
            }
        }
        //表格Scroll事件
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps the footer grid aligned with grdMain's columns and current row while
            // scrolling.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        //单元格的值改变后发生
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            // Detaches the KeyDown handler added in EditingControlShowing. The edit box is reused
            // between cells, so without this each new edit would add another handler and F7 would
            // fire several times.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.EditingControl_KeyDown);
                EditingControl = null;
            }
        }
        //单元格失去焦点后
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            //判断表格是否允许修改
            if (!grdStatus)
            {
                return;
            }
            //加总表格控制
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            //检查刚才录入的行
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
                return;
            }
        }
        //列宽变化
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        //表格的控件显示之前发生
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text-box cell editors get the F7 key handler; editors of other types are
            // ignored.
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditingControl_KeyDown);
                }
            }
        }
        //表格键盘事件监听
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Row and column come from the grid's current cell at the time of the key press.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }
        //表格行头宽位置变化
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            //加总表格控制
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion

        #region 打印部分

        #region 打印
        private void yl_Click(object sender, EventArgs e)
        {
            // The template dialog is keyed by ModName and ModCaption. Only an Ok result builds the
            // report and opens the preview; the dialog is disposed either way.
            BLL.Gy_OpenTmp oform = new BLL.Gy_OpenTmp();
            oform.sBillName = OF_EmpChangeRoomBill.ModName;            //要打印的表单名
            oform.sBillModel = OF_EmpChangeRoomBill.ModCaption;            //
            oform.ShowDialog();
            if (oform.OKTag == ClsPub.Enum_OKTag.Ok)
            {
                Sub_SetReport(oform.sOpenTmp);
                Report.PrintPreview(true);
            }

            oform.Dispose();
        }

        private void ReportBeforePostRecord()
        {
            try
            {
                // Field names must exist in the chosen template. Any error while filling the
                // header is shown as a message and not rethrown, so printing goes on.
                Report.FieldByName("单据号").AsString = txtHBillNo.Text;
                Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
                Report.FieldByName("表头备注").AsString = txtHRemark.Text;
            }
            catch (System.Exception e)
            {
                MessageBox.Show("打印失败!表头：" + e.Message);
            }
        }

        private void ReportFetchRecordByDataTable()
        {
            try
            {
                DataTable oTable = new DataTable();
                // The rows are copied from grdMain, with HBuildingIDCol given as the key column,
                // the same column that marks a row as filled elsewhere.
                BLL.Utility.FillRecordToReport(Report, grdMain, oTable, HBuildingIDCol);
            }
            catch (System.Exception e)
            {
                MessageBox.Show("打印失败!表体：" + e.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            // The template is read from the Report folder under AppPath, using the file name the
            // dialog returned.
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            // Each call makes a new report object, so the two handlers are attached once per print
            // and never stacked on an earlier report.
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog as preview and print, but nothing is printed; the
            // result is not read.
            BLL.Gy_OpenTmp oform = new BLL.Gy_OpenTmp();
            oform.sBillName = OF_EmpChangeRoomBill.ModName;            //要打印的表单名
            oform.sBillModel = OF_EmpChangeRoomBill.ModCaption;            //
            oform.ShowDialog();

            oform.Dispose();
        }
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oform = new BLL.Gy_OpenTmp();
            oform.sBillName = OF_EmpChangeRoomBill.ModName;            //要打印的表单名
            oform.sBillModel = OF_EmpChangeRoomBill.ModCaption;            //
            oform.ShowDialog();

            // Same steps as yl_Click, except the report is sent to print instead of preview.
            if (oform.OKTag == ClsPub.Enum_OKTag.Ok)
            {
                Sub_SetReport(oform.sOpenTmp);
                Report.Print(true);
            }

            oform.Dispose();
        }
        #endregion
        #endregion
    }
}
