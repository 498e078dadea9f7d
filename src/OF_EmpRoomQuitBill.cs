/*
 * Edits and browses one room checkout bill at a time. Each bill has a header (bill number, date,
 * manager, dorm keeper, reason, remark) and a grid of checkout lines, and the form can load, save,
 * audit, close and void it through two DAL bill objects. BillOld holds the stored bill on screen,
 * and BillNew is rebuilt from the screen on each save. Navigation, state changes and deletes all
 * act on BillOld's HInterID and then redraw through Sub_ShowBill. BillStatus (Check, Add or Edit)
 * decides through Sub_OperStatus which toolbar buttons are live, whether header and grid accept
 * input, and which stamp image shows. The window fills itself once, on timer1's first tick after
 * Load, and grid keys, the totals strip and printing are handed to Xt_BaseBillFun, ClsBaseSelect
 * and a gregn6Lib report.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using DAL;
using DBUtility;
using Model;
using System.Collections.Generic;
using BLL;
using gregn6Lib;

namespace DORRENOR
{
    public partial class OF_EmpRoomQuitBill : Form
    {
        #region   ======  变量定义  ======
        /// <summary>
        /// BillNew is replaced with a fresh object at the start of every save and filled from the
        /// screen. Outside Sub_SaveBill it only supplies BillType when a new bill number is
        /// generated.
        /// </summary>
        public ClsOF_EmpRoomQuitBill BillNew = new DAL.ClsOF_EmpRoomQuitBill();  //当前一张单据
        /// <summary>
        /// BillOld is the stored bill on display. Its omodel.HInterID is the key that every reload,
        /// state change and delete passes to the data layer. Sub_First, Sub_Last, Sub_AddBill and
        /// delete replace it; Sub_Prev and Sub_Next refill it.
        /// </summary>
        public ClsOF_EmpRoomQuitBill BillOld = new DAL.ClsOF_EmpRoomQuitBill();  //当前一张单据

        /// <summary>
        /// Set to true after any successful save, delete, audit, undo audit, close, reopen, void or
        /// undo void, and never cleared in this form. It therefore reports whether anything was
        /// written while the window was open.
        /// </summary>
        public bool BillChange = false;	//单据资料是否有修改
        /// <summary>
        /// Read by Sub_OperStatus and the timer: Check means viewing a stored bill, Add a new or
        /// copied bill, Edit an existing one. Sub_SaveBill also treats Adjust like Edit when
        /// carrying over the id.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;  //单据状态
        /// <summary>
        /// Ties grdMain to the one-row grdSum totals strip (linked in the Load handler). It carries
        /// the edit flag that the grid helpers read. Row add and row delete act through it.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();
        //首表主键ID
        public Int64 KeyID = new Int64();
        //表格是否可编辑
        public bool grdStatus;
        //报表
        private GridppReport Report;
        // grdMain表格 
        public const Int16 HTagCol = 0;//标识
        /// <summary>
        /// Column indexes into grdMain. initGrid creates exactly 30 columns, so these run 0 to 29
        /// without gaps. Code and name columns come first, and the five id columns from 25 to 29
        /// are hidden. Sub_ShowBill and Sub_SaveBill reach cells only through these constants.
        /// </summary>
        public const Int16 HSnoCol = 1;//序号
        public const Int16 HEmpNumberCol = 2;//退房人代码
        public const Int16 HEmpNameCol = 3;//退房人
        public const Int16 HLinkPhoneCol = 4;//退房人电话
        public const Int16 HDeptNumberCol = 5;//所属部门代码
        public const Int16 HDeptNameCol = 6;//所属部门
        public const Int16 HBuildingNumberCol = 7;//原楼号代码
        public const Int16 HBuildingNameCol = 8;//原楼号
        public const Int16 HHouseTypeNumberCol = 9;//原房间类型代码
        public const Int16 HHouseTypeNameCol = 10;//原房间类型
        public const Int16 HDormNumberCol = 11;//原房间代码
        public const Int16 HDormNameCol = 12;//原房间
        public const Int16 HRemarkCol = 13;//备注
        public const Int16 HSourceInterIDCol = 14;//源单主内码
        public const Int16 HSourceEntryIDCol = 15;//源单子内码
        public const Int16 HSourceBillNoCol = 16;//源单单号
        public const Int16 HSourceBillTypeCol = 17;//源单类型
        public const Int16 HRelationQtyCol = 18;//关联数量
        public const Int16 HRelationMoneyCol = 19;//关联金额
        public const Int16 HCloseManCol = 20;//行关闭人
        public const Int16 HEntryCloseDateCol = 21;//关闭时间
        public const Int16 HCloseTypeCol = 22;//手工关闭
        public const Int16 HEntryIDCol = 23;//明细ID
        public const Int16 HSourceQtyCol = 24;//源单数量
        /// <summary>
        /// The id columns hold the keys that Sub_SaveBill stores. The matching code and name
        /// columns are display only and are refilled from the view each time a bill is shown.
        /// </summary>
        public const Int16 HEmpIDCol = 25;//退房人ID
        public const Int16 HDeptIDCol = 26;//所属部门ID
        public const Int16 HBuildingIDCol = 27;//原楼号ID
        public const Int16 HHouseTypeIDCol = 28;//原房间类型ID
        public const Int16 HDormIDCol = 29;//原房间ID
        #endregion ============  变量定义*结束  ============

        #region   ======  模块权限定义  ======
        /// <summary>
        /// Passed as the bill type to the attachment window and as the bill name to the print
        /// template picker.
        /// </summary>
        public  const string ModName = "7817";//单据模块名称
        public  const string ModCaption = "退房表";//模块中文描述
        
        /// <summary>
        /// Right names passed to ClsPub.Security_Log. Sub_EditBill and Sub_DeleteBill both check
        /// ModRightNameEdit. Audit and undo audit use ModRightNameCheck, close and reopen use
        /// ModRightNameClose, and void and its undo use ModRightNameDelete.
        /// </summary>
        public  const string ModRightName = "OF_EmpRoomQuitBill";//修改权限允许
        public  const string ModRightNameEdit = "OF_EmpRoomQuitBill_Edit";//修改权限允许
        public  const string ModRightNameCheck = "OF_EmpRoomQuitBill_Check";//审核权限允许
        public  const string ModRightNameClose = "OF_EmpRoomQuitBill_Close";//关闭权限允许
        public  const string ModRightNameDelete = "OF_EmpRoomQuitBill_Delete";//作废权限允许
        public  const string ModRightNameMoney = "OF_EmpRoomQuitBill_Money";//金额显示
        public  const string ModRightNameQty = "OF_EmpRoomQuitBill_Qty";//数量显示
        #endregion ============  模块权限定义*结束  ============

        #region   ======  公用编辑单元  ======
      

        #region=================  单据编辑菜单  =================
        /// <summary>
        /// The 其他 drop-down repeats the state actions. Each item calls the same routine as the
        /// matching toolbar button, and the 反关闭 item reopens a bill through Sub_Cancel.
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

        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog edits the hidden-column setup for grdMain under this form's Name. After
            // it closes, HideGridView reapplies the stored setup from the application folder so
            // the change shows at once; the dialog is disposed only after that.
            BLL.Gy_GridView_Hide frmBll = new BLL.Gy_GridView_Hide();
            frmBll.KeyItem = this.Name;
            frmBll.oGrd = this.grdMain;
            frmBll.ShowDialog();
            ClsPub.HideGridView(this.grdMain, this.Name, ClsPub.AppPath);
            frmBll.Dispose();
        }

        private void fj_Click(object sender, EventArgs e)
        {
            // Attachments are keyed by ModName and whatever number is in the bill number box. A
            // new, unsaved bill therefore uses its freshly generated number.
            BLL.Xt_File frm = new BLL.Xt_File();
            frm.HBillType = OF_EmpRoomQuitBill.ModName;
            frm.HBillNo = this.txtHBillNo.Text;
            frm.ShowDialog();
        }

        private void 复制单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }
        #endregion ================  单据编辑菜单*结束  ================


        #region ===========================  显示单据资料  ===========================

        public void Sub_ClearBill()
        {
            // The shared helper clears the header controls inside gbUp. The audit labels sit in
            // panel2, outside gbUp, so they are reset one by one below, with the maker preset to
            // the current user.
            Xt_BaseBillFun.Sub_ClearBill(gbUp);//清空主表结构控件资料
            this.txtHMaker.Text = ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";

            // Rebuilding the grid here means every caller, including Sub_ShowBill, starts from an
            // empty 30-column grid.
            initGrid();//单据表格初始化
        }
        #endregion============== 显示单据资料*结束  ==============

        #region   ======  单据状态及操作  ======

        #region=============  修改单据  ======================

        private void Sub_EditBill()
        {
            // Editing requires the ModRightNameEdit right. When the check fails, this method
            // returns without any message of its own.
            if (!ClsPub.Security_Log(ModRightNameEdit, Pub_Class.ClsPub.Security_Level.Super, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            // The bill is reloaded from storage before the checks. An audit, close or void saved
            // after the bill was displayed therefore still blocks the edit, and a failed reload
            // stops it.
            String sErrInfo = "";
            //判断此单据能否可编辑，不允许则返回（已审核、要关闭、要作废）
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }


            // A non-empty HChecker means the bill is audited. Any HBillStatus above 1 is refused
            // too, and Fun_AllowEditBill has the last say with its own reason text.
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

            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld,ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许修改", "提示");
                return;
            }
            //开放单据资料给用户编辑
            BillStatus = ClsPub.Enum_BillStatus.Edit;
            // Edit mode opens the header and grid and turns navigation off until save or abandon.
            // The number box is then locked so an edited bill keeps its number, and the updater
            // label shows the current user.
            Sub_OperStatus();
            this.txtHUpDater.Text = ClsPub.CurUserName;
            this.txtHBillNo.Enabled = false;
        }

        #endregion ===========  修改单据  ======================

        #region =============  删除单据  ================

        private void Sub_DeleteBill()
        {
            // Delete uses the same edit right and the same reload-then-check order as
            // Sub_EditBill, followed by a confirmation prompt.
            if (!ClsPub.Security_Log(ModRightNameEdit, Pub_Class.ClsPub.Security_Level.Super, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            //判断单据能否被删除  已审核、要关闭、要作废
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

            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld,ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // ClsPub.sExeReturnInfo is a shared static slot that the DAL calls fill with their
                // failure reason, so it is read right after the call that set it.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // A fresh BillOld is expected to report HInterID 0. The navigation calls below
                    // only change it when they find a bill, so 0 afterwards means none was found.
                    BillOld = new ClsOF_EmpRoomQuitBill();

                    // Sub_Next searches from the deleted bill's number, which is still in
                    // txtHBillNo. Example: deleting the last of three bills finds no next one, so
                    // Sub_Prev loads the second. Deleting the only bill leaves HInterID at 0, and
                    // the screen is cleared.
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        //清场
                        Sub_ClearBill();
                    }
                    // Ends in view mode whichever bill, if any, is now on screen.
                    BillStatus = ClsPub.Enum_BillStatus.Check;
                    Sub_OperStatus();
                }
            }
        }
        #endregion ===============  删除单据*结束  ================

        #region =============  保存表格  ================
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores grdMain's current column widths under this form's Name. The closing handler
            // does the same on every close.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion ================  保存表格*结束 ================

        #region ================  增行  ====================
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Rows are added and removed through oSumGrid, which links grdMain with the grdSum
            // strip.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }
        #endregion ===============  增行*结束  ================

        #region ===============  删行  ================

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        #endregion ================  删行*结束  ================

        #region ============  默认列宽  ================
        private void mrlk_Click(object sender, EventArgs e)
        {
            // Resets grdMain's column layout for this form's Name through the shared helper.
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        #endregion ==============  默认列宽*结束  ================

        #region ==============  放弃编辑  ================
        private void Sub_AbandonBill()
        {
            // Only Add and Edit hold unsaved input, so in view mode this does nothing. On
            // confirmation the input is discarded by loading the first stored bill, not the bill
            // being edited; with no stored bill at all, Sub_First opens a new blank one.
            if (BillStatus == ClsPub.Enum_BillStatus.Add || BillStatus == ClsPub.Enum_BillStatus.Edit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        #endregion=================  放弃编辑*结束  ================

        #endregion ============  单据状态及操作*结束  ============

  
        #endregion ============  公用编辑单元*结束  ============

        #region  ===========================  基本信息 ==================
        public OF_EmpRoomQuitBill()
        {
            InitializeComponent();
        }

        private void OF_EmpRoomQuitBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel grey underline under each of the ten audit labels in panel2, from
            // the label's left edge to its right at its bottom. Example: txtHMaker at (71,13),
            // sized 98 by 15, gets a line from (71,28) to (169,28).
            System.Drawing.Graphics g = panel2.CreateGraphics();
            System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Gray);

            p.Width = 1.0F;
            g.DrawLine(p, new System.Drawing.Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height), new System.Drawing.Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height), new System.Drawing.Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height), new System.Drawing.Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height), new System.Drawing.Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height), new System.Drawing.Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height), new System.Drawing.Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height), new System.Drawing.Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height), new System.Drawing.Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height), new System.Drawing.Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new System.Drawing.Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height), new System.Drawing.Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));
            // Pen and Graphics wrap system drawing resources, so both are disposed on every paint.
            p.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {
        }

        #endregion =======================  基本信息 结束 ==================

        #region   ======  单据浏览操作  ======
        private void OF_EmpRoomQuitBill_Load(object sender, EventArgs e)
        {
            // NoCol 1 is HSnoCol, the sequence column. The summary helper is tied to grdMain and
            // grdSum here, before timer1's first tick fills the bill.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            // Form title and caption both come from ModCaption, replacing the designer text.
            this.Text = OF_EmpRoomQuitBill.ModCaption;
            this.lblCaption.Text = OF_EmpRoomQuitBill.ModCaption;
        }

        private void Sub_First()
        {
            // Navigation sets view mode first. Sub_First and Sub_Last start from a fresh BillOld.
            // When no first bill exists, Sub_First opens a new blank bill instead, so the window
            // is not left empty.
            BillStatus = ClsPub.Enum_BillStatus.Check;
            BillOld = new ClsOF_EmpRoomQuitBill();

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
            BillStatus = ClsPub.Enum_BillStatus.Check;
            // Prev and Next search relative to the number in txtHBillNo and keep the current
            // screen when nothing is found.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Check;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Check;
            BillOld = new ClsOF_EmpRoomQuitBill();
            // Unlike Sub_First, finding no bill does not open a new one.
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_CheckBill()
        {
            // Audit, undo audit, close, reopen, void and undo void share one shape. First comes
            // the right check, then a Fun_Allow test on BillOld whose reason is shown on refusal,
            // then the DAL call by HInterID. On success Sub_ShowBill reloads the bill so labels,
            // stamp and buttons match the stored state.
            if (!ClsPub.Security_Log(ModRightNameCheck, Pub_Class.ClsPub.Security_Level.Super, true, Pub_Class.ClsPub.CurUserName))
            { return; }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld,ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许审核", "提示");
                return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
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
            // Undoing an audit uses the same right as auditing.
            if (!ClsPub.Security_Log(ModRightNameCheck, Pub_Class.ClsPub.Security_Level.Super, true, Pub_Class.ClsPub.CurUserName))
            { return; }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld,ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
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
            // Closing has its own right, shared with reopening in Sub_Cancel.
            if (!ClsPub.Security_Log(ModRightNameClose, Pub_Class.ClsPub.Security_Level.Super, true, Pub_Class.ClsPub.CurUserName))
            { return; }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld,ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许关闭", "提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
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
            if (!ClsPub.Security_Log(ModRightNameClose, Pub_Class.ClsPub.Security_Level.Super, true, Pub_Class.ClsPub.CurUserName))
            { return; }
            string sErrInfo = "";
            // Reopening a closed bill is tested by Fun_AllowCancelBill and done by CancelClose.
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld,ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许恢复", "提示");
                return;
            }
            //反关闭
            if (BillOld.CancelClose(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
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
            // Voiding and undoing a void both need ModRightNameDelete, not the edit right that the
            // physical delete in Sub_DeleteBill checks.
            if (!ClsPub.Security_Log(ModRightNameDelete, Pub_Class.ClsPub.Security_Level.Super, true, Pub_Class.ClsPub.CurUserName))
            { return; }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许作废", "提示");
                return;
            }

            //作废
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
            if (!ClsPub.Security_Log(ModRightNameDelete, Pub_Class.ClsPub.Security_Level.Super, true, Pub_Class.ClsPub.CurUserName))
            { return; }
            string sErrInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld,ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许恢复正常", "提示");
                return;
            }
            //反作废
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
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
        /// Toolbar clicks only forward to the routines above. The enabled states set by
        /// Sub_OperStatus keep each button to the modes where it applies.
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
            // Closing runs the FormClosing handler, which stores the grid layout.
            this.Close();
        }
        #endregion ============  单据浏览操作  ============

        #region=======================  单据编辑操作  =======================

        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // The whole header is enabled or disabled through gbUp. The grid is only recoloured
            // here; whether it takes input is governed by grdStatus instead.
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

            //清空原单编号，内码
            BillStatus = ClsPub.Enum_BillStatus.Add;
            // Copy keeps the header values and grid rows on screen and only changes identity: Add
            // mode, a newly generated number and cleared audit labels. Saving then creates a new
            // bill from the copied content.
            Sub_OperStatus();
            this.txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();

            this.txtHMaker.Text = ClsPub.CurUserName;
            // The copy shows its maker and make date at once, whereas Sub_AddBill leaves the make
            // date blank.
            this.txtHMakeDate.Text = ClsPub.GetServerDate(-1);
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate .Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
        }
        #endregion======================  单据编辑操作 结束 =======================

        #region ===================  复制开启定时器加载系统里的数据  =============

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is enabled in the designer and switches itself off on its first tick, so
            // this runs once, shortly after the form appears and after Load has linked the totals
            // grid. A caller that sets BillStatus to Check and BillOld's HInterID before showing
            // the form gets that bill; any other status opens a new bill.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.Check)
            {
                //显示值
                Sub_ShowBill();
            }
            else
            {
                //清空数据
                Sub_AddBill();
              
                // Refreshes the totals strip for the new empty grid; Sub_ShowBill does this itself
                // on the other branch.
                DBUtility.Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            }
        }

        #endregion ================  复制开启定时器加载系统里的数据*结束 =======================

        #region   ======  单据操作(新增/有效性检验/保存/打印预览/打印)  ======

        private void OF_EmpRoomQuitBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The grid layout is stored on every close, whatever the mode.
            BillStatus = ClsPub.Enum_BillStatus.Add;
            //保存表格
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so nothing from the previous bill carries into the
            // new one.
            BillNew = new DAL.ClsOF_EmpRoomQuitBill();
            BillOld = new DAL.ClsOF_EmpRoomQuitBill();


            BillStatus = ClsPub.Enum_BillStatus.Add;
            // The mode is set before the screen is cleared, and Sub_ClearBill rebuilds the grid.
            // The new number is then filled in and the box focused so the user can change it.
            Sub_OperStatus();
            Sub_ClearBill();

            this.txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
        }
        #endregion ================  单据操作(新增/有效性检验/保存/打印)*结束  ================

        #region  ====================  单据状态 =====================
        public void Sub_OperStatus()
        {
            // Each branch sets every toolbar button it handles. The result depends only on
            // BillStatus and, in Check, on the audit labels already on screen, so call this after
            // those labels are filled.
            switch (this.BillStatus)
            {
                case ClsPub.Enum_BillStatus.Check:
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


                    // In Check mode the stamp follows the labels. No checker gives an audit-ready
                    // bill with no stamp. A checker without a close man allows undo audit and
                    // shows Checked.jpg. A checker with a close man disables both audit buttons
                    // and shows Closed.jpg.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, null);
                    }
                    else
                        if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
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

                    // A void overrides the cases above: with a delete man present, all edit and
                    // audit buttons go off and Deleted.jpg replaces any stamp. Stamp images load
                    // from the Pic folder under AppPath, and Image.FromFile throws if one is
                    // missing.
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



                    // View mode locks the header and marks the grid read-only for the key and edit
                    // handlers.
                    Sub_LrtextStatus(false);
                    this.grdStatus = false;
                    break;

                case ClsPub.Enum_BillStatus.Add:
                    // Add and Edit set identical states. Navigation, preview, new, modify, delete
                    // and audit are off; row add, row delete, save and abandon are on. The stamp
                    // is hidden and its image dropped.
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
                    this.grdStatus = true;

                    pic1.Visible = false;
                    pic1.Image = null;
                    break;

                case ClsPub.Enum_BillStatus.Edit:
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
                    this.grdStatus = true;

                    pic1.Visible = false;
                    pic1.Image = null;
                    break;

            }
        }

        #endregion ================  单据状态 *结束 =====================

        #region   ======  单据操作(新增/有效性检验/保存/打印预览/打印)  ======
        /// <summary>
        /// 显示BillOld中的单据：表头、表体，然后设置状态
        /// </summary>
        public void Sub_ShowBill()
        {
            // One employee lookup object is reused for both header names. A failed lookup leaves
            // the box empty, but the Tag still gets the stored id, which is what saving reads.
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // The screen is cleared only after the reload succeeds, so a failed reload leaves the
            // previous bill on display.
            Sub_ClearBill();

            txtHBillNo.Text = BillOld.omodel.HBillNo;
            // HDate goes straight into the picker. The two person boxes show names while their
            // Tags hold the ids.
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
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
            DataTable oNames = new SQLHelper.ClsCN().Query("select * from h_v_OF_EmpRoomQuitBillSub where HInterID=@p0 order by HEntryID", BillOld.omodel.HInterID);
            // Row i of the view result is paired with DetailColl[i]. Since the query orders by
            // HEntryID, both lists must hold the same entries in the same order, and the view must
            // return at least as many rows. The grid only grows here; extra rows stay as initGrid
            // left them.
            if (grdMain.RowCount < BillOld.DetailColl.Count)
            {
                grdMain.RowCount = BillOld.DetailColl.Count;
            }
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                Model.ClsOF_EmpRoomQuitBillSub Item = BillOld.DetailColl[i];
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

                // Ids come from the stored detail, and codes and names from the view row.
                grdMain.Rows[i].Cells[HEmpIDCol].Value = Item.HEmpID;
                grdMain.Rows[i].Cells[HEmpNumberCol].Value = oRow["HEmpNumber"];
                grdMain.Rows[i].Cells[HEmpNameCol].Value = oRow["HEmpName"];
                grdMain.Rows[i].Cells[HDeptIDCol].Value = Item.HDeptID;
                grdMain.Rows[i].Cells[HDeptNumberCol].Value = oRow["HDeptNumber"];
                grdMain.Rows[i].Cells[HDeptNameCol].Value = oRow["HDeptName"];
                grdMain.Rows[i].Cells[HBuildingIDCol].Value = Item.HBuildingID;
                grdMain.Rows[i].Cells[HBuildingNumberCol].Value = oRow["HBuildingNumber"];
                grdMain.Rows[i].Cells[HBuildingNameCol].Value = oRow["HBuildingName"];
                grdMain.Rows[i].Cells[HHouseTypeIDCol].Value = Item.HHouseTypeID;
                grdMain.Rows[i].Cells[HHouseTypeNumberCol].Value = oRow["HHouseTypeNumber"];
                grdMain.Rows[i].Cells[HHouseTypeNameCol].Value = oRow["HHouseTypeName"];
                grdMain.Rows[i].Cells[HDormIDCol].Value = Item.HDormID;
                grdMain.Rows[i].Cells[HDormNumberCol].Value = oRow["HDormNumber"];
                grdMain.Rows[i].Cells[HDormNameCol].Value = oRow["HDormName"];
                grdMain.Rows[i].Cells[HLinkPhoneCol].Value = Item.HLinkPhone;
            }
            // The totals strip and then the button states are refreshed last, once the labels they
            // read are filled.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            Sub_OperStatus();
        }

        bool Sub_AllowSave()
        {

            // A header person counts as chosen only when its Tag converts to a non-zero number.
            // The designer starts both Tags at "0", so a field never picked fails here.
            if (Pub_Class.ClsPub.isLong(txtHManagerID.Tag) == 0)
            {
                MessageBox.Show("主管没有选择！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(txtHKeepID.Tag) == 0)
            {
                MessageBox.Show("宿管员没有选择！", "提示");
                return false;
            }
            // The uniqueness check gets the trimmed number, the current mode and BillOld's id.
            if (this.BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), this.BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            // At least one non-blank grid row is required. Blankness is judged by the building id
            // column, the same test Sub_SaveBill uses to skip rows.
            bool yesBody = false;
            for (int k = 0; k < grdMain.RowCount; k++)
            {
                if (!IsNullRow(k))
                {
                    yesBody = true;
                    break;
                }
            }

            if (yesBody == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

        private bool Sub_SaveBill()
        {
            Model.ClsOF_EmpRoomQuitBillSub oSub = new Model.ClsOF_EmpRoomQuitBillSub();
            // BillNew is rebuilt on every attempt, so no details from an earlier failed save
            // remain.
            BillNew = new DAL.ClsOF_EmpRoomQuitBill();

            // Moving focus away from grdMain ends any cell edit, so the last typed value reaches
            // its cell before the rows are read.
            this.lblCaption.Focus();//最后一个控件，使最后一个刷执行显示
            if (!Sub_AllowSave())
                return false;

            // Edit and Adjust carry over the stored id so ModifyBill updates the same record. In
            // Add mode the new object's id is left as created.
            if (this.BillStatus == ClsPub.Enum_BillStatus.Edit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            else if (this.BillStatus == ClsPub.Enum_BillStatus.Adjust)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;


            String msg = "";
            int iYear = 0;
            int iPeriod = 0;
            // The bill date must map to an allowed year and period. The helper returns both, or a
            // message when it refuses.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(this.dtpHDate.Value, ref iYear, ref iPeriod, ref msg))
            {
                MessageBox.Show(msg, "提示");
                return false;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();//用户可编辑
            this.BillNew.omodel.HDate = dtpHDate.Value;

            //从界面上获取资料
            BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();

            // The person ids are taken from the Tags, not from the names in the boxes.
            BillNew.omodel.HManagerID = ClsPub.isLong(txtHManagerID.Tag);
            BillNew.omodel.HKeepID = ClsPub.isLong(txtHKeepID.Tag);
            BillNew.omodel.HRequestNote = this.txtHRequestNote.Text.Trim();
            BillNew.DetailColl = new List<ClsOF_EmpRoomQuitBillSub>();



            
            // Rows whose building id is 0 are skipped, and HEntryID is the grid position plus one,
            // not a running count. Example: if row 0 is blank and rows 1 and 2 are filled, the
            // stored entries get HEntryID 2 and 3.
            for (int k = 0; k <= grdMain.RowCount - 1; k++)
            {
                //过滤空行
                if (ClsPub.isLong(grdMain.Rows[k].Cells[HBuildingIDCol].Value) == 0)
                {
                    continue;
                }

                ClsOF_EmpRoomQuitBillSub oTmp = new ClsOF_EmpRoomQuitBillSub();
                oTmp.HEntryID = k + 1;
                oTmp.HRemark = ClsPub.isStrNull(grdMain.Rows[k].Cells[HRemarkCol].Value);
                oTmp.HSourceInterID = ClsPub.isLong(grdMain.Rows[k].Cells[HSourceInterIDCol].Value);
                oTmp.HSourceEntryID = ClsPub.isLong(grdMain.Rows[k].Cells[HSourceEntryIDCol].Value);
                oTmp.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[k].Cells[HSourceBillTypeCol].Value);
                oTmp.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[k].Cells[HSourceBillNoCol].Value);
                oTmp.HRelationQty = ClsPub.isDoule(grdMain.Rows[k].Cells[HRelationQtyCol].Value);
                oTmp.HRelationMoney = ClsPub.isDoule(grdMain.Rows[k].Cells[HRelationMoneyCol].Value);
                oTmp.HCloseMan =ClsPub.isStrNull(grdMain.Rows[k].Cells[HCloseManCol].Value);
                oTmp.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[k].Cells[HEntryCloseDateCol].Value);
                oTmp.HCloseType = ClsPub.isBool(grdMain.Rows[k].Cells[HCloseTypeCol].Value);

                oTmp.HBuildingID = ClsPub.isLong(grdMain.Rows[k].Cells[HBuildingIDCol].Value);
                oTmp.HDormID = ClsPub.isLong(grdMain.Rows[k].Cells[HDormIDCol].Value);
                oTmp.HEmpID = ClsPub.isLong(grdMain.Rows[k].Cells[HEmpIDCol].Value);
                oTmp.HDeptID = ClsPub.isLong(grdMain.Rows[k].Cells[HDeptIDCol].Value);
                oTmp.HHouseTypeID = ClsPub.isLong(grdMain.Rows[k].Cells[HHouseTypeIDCol].Value);
                oTmp.HLinkPhone = ClsPub.isStrNull(grdMain.Rows[k].Cells[HLinkPhoneCol].Value);
                BillNew.DetailColl.Add(oTmp);
            }

            bool bReturn=false;
            // Add inserts; Edit and Adjust modify by the carried id.
            if (BillStatus == ClsPub.Enum_BillStatus.Add)
            {
                //存储单据
                bReturn = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bReturn = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (bReturn)
            { 
                this.BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                if (this.BillStatus == ClsPub.Enum_BillStatus.Add)
                {
                    // After an insert, the view is rebuilt from storage using the id AddBill left
                    // in BillNew, so the screen shows stored values and audit labels. After an
                    // edit, the typed values stay on screen and only the mode changes.
                    this.BillStatus = ClsPub.Enum_BillStatus.Check;
                    //显示单据
                    this.BillOld.omodel.HInterID = this.BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else
                    if (this.BillStatus == ClsPub.Enum_BillStatus.Edit)
                    {
                        this.BillStatus = ClsPub.Enum_BillStatus.Check; 
                    }

                //操作状态
                Sub_OperStatus();
                return true;
            }
            else
            {
                // On failure the mode is unchanged, so the user can correct the input and save
                // again.
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        #endregion ================  单据操作(新增/有效性检验/保存/打印预览/打印)*结束  ================

        #region   ======  单据表格控制  ======
        private void initGrid()
        {
            // The column count must be set before the helper runs and before any index constant is
            // used. 30 covers the highest constant, HDormIDCol at 29.
            grdMain.ColumnCount = 30;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);

            grdMain.Columns[HEmpIDCol].HeaderText = "退房人ID";
            grdMain.Columns[HEmpNumberCol].HeaderText = "退房人代码";
            grdMain.Columns[HEmpNameCol].HeaderText = "退房人";
            grdMain.Columns[HLinkPhoneCol].HeaderText = "退房人电话";

            grdMain.Columns[HDeptIDCol].HeaderText = "所属部门ID";
            grdMain.Columns[HDeptNumberCol].HeaderText = "所属部门代码";
            grdMain.Columns[HDeptNameCol].HeaderText = "所属部门";

            grdMain.Columns[HBuildingIDCol].HeaderText = "原楼号ID";
            grdMain.Columns[HBuildingNumberCol].HeaderText = "原楼号代码";
            grdMain.Columns[HBuildingNameCol].HeaderText = "原楼号";

            grdMain.Columns[HHouseTypeIDCol].HeaderText = "原房间类型ID";
            grdMain.Columns[HHouseTypeNumberCol].HeaderText = "原房间类型代码";
            grdMain.Columns[HHouseTypeNameCol].HeaderText = "原房间类型";

            grdMain.Columns[HDormIDCol].HeaderText = "原房间ID";
            grdMain.Columns[HDormNumberCol].HeaderText = "原房间代码";
            grdMain.Columns[HDormNameCol].HeaderText = "原房间";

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

            //隐藏列
            grdMain.Columns[HTagCol].Visible = false;
            // The tag, entry id and five key columns are hidden, but Sub_ShowBill and Sub_SaveBill
            // still read and write them.
            grdMain.Columns[HEntryIDCol].Visible = false;
            grdMain.Columns[HBuildingIDCol].Visible = false;
            grdMain.Columns[HDormIDCol].Visible = false;
            grdMain.Columns[HEmpIDCol].Visible = false;
            grdMain.Columns[HDeptIDCol].Visible = false;
            grdMain.Columns[HHouseTypeIDCol].Visible = false;

            if (ClsPub.Security_Log(OF_EmpRoomQuitBill.ModRightNameMoney,Pub_Class.ClsPub.Security_Level.Super,false,Pub_Class.ClsPub.CurUserName)==false)
            {
            }
            
            // Lists the phone column, the five code columns and the remark column, in that order:
            // "4,7,11,2,5,9,13". Name and id columns are left out.
            string sFieldList = Convert.ToString(HLinkPhoneCol) + "," + Convert.ToString(HBuildingNumberCol) + "," + Convert.ToString(HDormNumberCol) +
                        "," + Convert.ToString(HEmpNumberCol) + "," + Convert.ToString(HDeptNumberCol) + "," + Convert.ToString(HHouseTypeNumberCol) +
                        "," + Convert.ToString(HRemarkCol);              
            string sNoCol = "00";
            Xt_BaseBillFun.initGridLast(sFieldList, sNoCol, oSumGrid);
        }

        private void RowCount(int sRow, int sTag)
        {
            // Rows that IsNullRow judges blank are skipped.
            if (IsNullRow(sRow))
                return;
        }

        //重算所有行
        public void ReCountAllRow()
        {
            // Walks every grid row and passes the non-blank ones to RowCount.
            for (int k = 0; k < grdMain.Rows.Count; k++)
            {
                if (!IsNullRow(k))
                {
                    RowCount(k, 0);
                }
            }
        }

        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int Row = oCell.Row;
            int Col = oCell.Col;
            // The building and dorm name cells are refused. Any other cell clears the summary
            // helper's edit flag and is accepted.
            if (Col == HBuildingNameCol)
            {
                return false;
            }
            if (Col == HDormNameCol)
            {
                return false;
            }
            oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Pub_Class.Cell();
            int sCol = 0;
            return true;
        }
        #endregion ================  单据表格控制*结束  ================

        #region   ======  单据表头及表体编辑  ======
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Keys are ignored unless the grid is in Add or Edit mode. Otherwise the helper's edit
            // flag is set before any lookup.
            if (grdStatus == false)
            {
                return;
            }
            oSumGrid.EditStatus = true;

            switch (sKeyCode)
            {
                // 118 is the key value of F7. In a code column, F7 opens the matching picker,
                // which fills that row's id, code and name cells. The editor text is then set to
                // the new code, so ending the edit writes the picked code rather than what was
                // typed. Phone and remark have no picker.
                case 118://F7 部分栏位相同处理
                    switch(sCol)
                    {
                        case HBuildingNumberCol:
                            //F7
                            BLL.ClsBaseSelect.SetGridByBui(grdMain, sRow, HBuildingIDCol, HBuildingNumberCol, HBuildingNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HBuildingNumberCol].Value);
                            break;
                        case HDormNumberCol:
                            //F7
                            BLL.ClsBaseSelect.SetGridByDorm(grdMain, sRow, HDormIDCol, HDormNumberCol, HDormNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HDormNumberCol].Value);
                            break;
                        case HEmpNumberCol:
                            //F7
                            BLL.ClsBaseSelect.SetGridByEmp(grdMain, sRow, HEmpIDCol, HEmpNumberCol, HEmpNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HEmpNumberCol].Value);
                            break;
                        case HDeptNumberCol:
                            //F7
                            BLL.ClsBaseSelect.SetGridByDept(grdMain, sRow, HDeptIDCol, HDeptNumberCol, HDeptNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HDeptNumberCol].Value);
                            break; 
                        case HHouseTypeNumberCol:
                            //F7
                            BLL.ClsBaseSelect.SetGridByHouseType(grdMain, sRow, HHouseTypeIDCol, HHouseTypeNumberCol, HHouseTypeNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HHouseTypeNumberCol].Value);
                            break;
                    }
                    break;
            }
        }

        #region=================  表头  =================
        /// <summary>
        /// Opens the employee picker for the manager box. The keeper box works the same way with
        /// its own button.
        /// </summary>
        private void cmdHManagerID_Click(object sender, EventArgs e)
        {
            //F7
            BLL.ClsBaseSelect.SetTextByEmp(txtHManagerID);
        }

        private void txtHManagerID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHManagerID);
        }
        private void cmdHKeepID_Click(object sender, EventArgs e)
        {
            //F7
            BLL.ClsBaseSelect.SetTextByEmp(txtHKeepID);
        }

        private void txtHKeepID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHKeepID);
        }

        private void txtHExRate_TextChanged(object sender, EventArgs e)
        {
            ReCountAllRow();
        }

       
        #endregion================  表头  ===============

        #region==================  表体  ===================
        //是否为空行
        private bool IsNullRow(int Row)
        {
            // The building id column alone decides blankness, here, in Sub_AllowSave and in the
            // save loop.
            return Xt_BaseBillFun.IsNullRow(Row, HBuildingIDCol, this.grdMain);
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The edit is cancelled whenever Xt_BaseBillFun.AllowEdit returns true for the current
            // column, given grdStatus and the summary helper.
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // The totals strip is redrawn on scroll, column width changes and row header width
            // changes so it stays lined up under grdMain.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            // The unhook matters because the grid reuses its text editor between cells. Without
            // it, each edit would add another KeyDown handler, and F7 would then run once per
            // earlier edit.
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
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {
                return;
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);

        }

        DataGridViewTextBoxEditingControl EditingControl;
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text editors are hooked. The reference is kept so CellEndEdit can unhook the
            // same instance.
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
            // Passes the raw key value, with the current row and column, to Sub_GridKey.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }

        #endregion=================  表体  ==================
        #endregion  ================  单据表头及表体编辑*结束  ================

        #region================  打印预览、打印  ================
        private void yl_Click(object sender, EventArgs e)
        {
            // The template picker is opened for this bill. Only an OK result builds the report and
            // shows the preview, and the picker is disposed either way.
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = OF_EmpRoomQuitBill.ModName;
            frm.sBillModel = OF_EmpRoomQuitBill.ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frm.sOpenTmp);
                Report.PrintPreview(true);
            }
            frm.Dispose();
        }
        private void ReportBeforePostRecord()
        {
            try
            {
                // Header fields are filled by their names in the template. Any exception while
                // filling them is shown as a header print failure.
                Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
                Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();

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
                DataTable sDataTable = new DataTable();
                // Detail records are filled from grdMain, with HBuildingIDCol passed in, the
                // column this form uses to tell blank rows.
                BLL.Utility.FillRecordToReport(Report, grdMain, sDataTable, HBuildingIDCol);
            }
            catch (Exception e)
            {
                MessageBox.Show("打印失败!表体：" + e.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object is made for every print or preview, so each object gets the two
            // handlers only once. The template path is AppPath plus "/Report", combined with the
            // chosen name.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Opens the template picker for this bill without printing; its result is not used.
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = OF_EmpRoomQuitBill.ModName;
            frm.sBillModel = OF_EmpRoomQuitBill.ModCaption;
            frm.ShowDialog();
            frm.Dispose();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = OF_EmpRoomQuitBill.ModName;
            frm.sBillModel = OF_EmpRoomQuitBill.ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frm.sOpenTmp);
                // Same flow as the preview, ending in a direct print.
                Report.Print(true);
            }
            frm.Dispose();
        }
        #endregion================  打印预览、打印*结束  ================
    }
}
