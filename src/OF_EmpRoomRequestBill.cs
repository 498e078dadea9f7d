/*
 * Runs the edit form for one employee room request bill. The form has a header (manager, dorm
 * keeper, date, request reason, remark), a grid of request rows (employee, department, building,
 * room type, room) and a panel of audit names and dates. BillOld holds the bill loaded from the
 * database, and its HInterID drives navigation and every status action; BillNew is rebuilt from
 * the controls on each save. BillStatus (View, New or Modify) decides, through Sub_OperStatus,
 * which toolbar buttons work and whether the header and grid accept input. After any successful
 * database change the bill is reloaded with Sub_ShowBill, so screen, stamp and buttons follow the
 * stored state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;

namespace DORRENOR
{
    public partial class OF_EmpRoomRequestBill : Form
    {

        /// <summary>
        /// Column indexes of grdMain. initGrid sets ColumnCount to 31, so the indexes run 0 to 30,
        /// and a new column needs both a constant here and a higher count there. Each of the five
        /// lookups (employee, department, building, room type, room) has a visible code column, a
        /// visible name column and a hidden ID column. Only the ID is saved; the code and name are
        /// read back from a view when the bill is shown.
        /// </summary>
        public const short HTagCol = 0; //前台隐藏
        public const short HSnoCol = 1;
        public const short HEmpNumberCol = 2;
        public const short HEmpNameCol = 3;
        public const short HLinkPhoneCol = 4;
        public const short HOldAddrCol = 5;
        public const short HDeptNumberCol = 6;
        public const short HDeptNameCol = 7;
        public const short HBuildingNumberCol = 8;
        public const short HBuildingNameCol = 9;
        public const short HHouseTypeNumberCol = 10;
        public const short HHouseTypeNameCol = 11;
        public const short HDormNumberCol = 12;
        public const short HDormNameCol = 13;
        public const short HRemarkCol = 14;
        public const short HSourceInterIDCol = 15;
        public const short HSourceEntryIDCol = 16;
        public const short HSourceBillNoCol = 17;
        public const short HSourceBillTypeCol = 18;
        public const short HRelationQtyCol = 19;
        public const short HRelationMoneyCol = 20;
        public const short HCloseManCol = 21;
        public const short HEntryCloseDateCol = 22;
        public const short HCloseTypeCol = 23;
        public const short HEntryIDCol = 24; //前台隐藏
        public const short HSourceQtyCol = 25;
        /// <summary>
        /// HBuildingIDCol is also the row key. IsNullRow tests it, Sub_SaveBill keeps only rows
        /// where it is nonzero, and the print routine hands it to FillRecordToReport. A row with an
        /// employee but no building therefore counts as empty and is not stored.
        /// </summary>
        public const short HBuildingIDCol = 26; //隐藏列
        public const short HDormIDCol = 27; //隐藏列
        public const short HEmpIDCol = 28; //隐藏列
        public const short HDeptIDCol = 29; //隐藏列
        public const short HHouseTypeIDCol = 30; //隐藏列

        /*
*****************************************************************
再用联检通用菜单模块、报表模块及单据打印模块时，此段不可随意更改
*****************************************************************
*/
        public const string ModName = "7814";                                                                                                                                                    //当前窗体对应Xt_Log表中的功能编号
        public const string ModCaption = "员工入住申请表";                                                                                                                                          //当前窗体对应Xt_Log表中的功能名称
        public const string ModRightName = "OF_EmpRoomRequestBill";                                                                                                                              //当前窗体对应菜单中的权限点
        /// <summary>
        /// The ModRightName strings are permission points passed to ClsPub.Security_Log. Edit gates
        /// both modify and delete, Check gates check and uncheck, Close gates close and reopen,
        /// Delete gates void and unvoid, and Money is queried in initGrid. ModName is also the bill
        /// type for attachments and the key for print templates.
        /// </summary>
        public const string ModRightNameEdit = "OF_EmpRoomRequestBill_Edit";
        public const string ModRightNameCheck = "OF_EmpRoomRequestBill_Check";                                                                                                       //审核/反审核按钮对应的审核权限点
        public const string ModRightNameClose = "OF_EmpRoomRequestBill_Close";                                                                                                        //关闭/反关闭按钮对应的关闭权限点
        public const string ModRightNameDelete = "OF_EmpRoomRequestBill_Delete";                                                                                                  //作废/撤销作废按钮对应的作废权限点
        public const string ModRightNameMoney = "OF_EmpRoomRequestBill_Money";
        public const string ModRightNameQty = "OF_EmpRoomRequestBill_Qty";

        /// <summary>
        /// Set to true after every successful save, delete, check, uncheck, close, reopen, void or
        /// unvoid, and never reset inside this form. It therefore records whether stored data
        /// changed while the form was open.
        /// </summary>
        public bool BillChange;                                                                                                                                                                  //判断单据对象是否存贮发生变化标志
        public ClsPub.Enum_BillStatus BillStatus;                                                                                                                                                 //单据状态
        /// <summary>
        /// BillNew is replaced in Sub_AddBill and at the start of each Sub_SaveBill, so nothing in
        /// it survives between saves. BillOld is replaced on first, last, add and delete, while
        /// Sub_Prev and Sub_Next load into the existing object.
        /// </summary>
        public DAL.ClsOF_EmpRoomRequestBill BillNew = new DAL.ClsOF_EmpRoomRequestBill();                                                                                                         //表示当前新单据对象
        public DAL.ClsOF_EmpRoomRequestBill BillOld = new DAL.ClsOF_EmpRoomRequestBill();                                                                                                         //表示当前原单据对象
        public long KeyID;                                                                                                                                                                        //查询关键
        /// <summary>
        /// Sub_OperStatus sets this true in New and Modify and false in View. Sub_GridKey and
        /// grdMain_CellLeave return early when it is false, and grdMain_CellBeginEdit passes it to
        /// AllowEdit.
        /// </summary>
        public bool grdStatus;                                                                                                                                                                   //grdMain单元格状态可修改性标志
        /// <summary>
        /// Ties grdMain to the totals grid grdSum and names the serial column. Its fields are set
        /// in the Load handler, and AddRow, DelRow and every SetSumGrid call work through it.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();                                                                                                                                   //单据模块统一用的表格类

        /// <summary>
        /// Only builds the controls. The bill is loaded or started later by timer1_Tick; the
        /// designer leaves timer1 enabled at the default 100 ms interval, and the tick handler
        /// switches it off so it runs once.
        /// </summary>
        public OF_EmpRoomRequestBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each item under the 其他 drop-down only forwards to a status routine. The permission
        /// check, the rule check and the reload all happen in that routine, so the menu items and
        /// the matching toolbar buttons behave the same.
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
            // Opens the hidden-column dialog on grdMain, keyed by the form Name. ShowDialog blocks
            // until the dialog closes, and only then does HideGridView apply the stored choices
            // from under AppPath, so a change shows without reopening the form.
            BLL.Gy_GridView_Hide frm = new BLL.Gy_GridView_Hide();
            frm.KeyItem = this.Name;
            frm.oGrd = this.grdMain;
            frm.ShowDialog();

            ClsPub.HideGridView(this.grdMain, this.Name, ClsPub.AppPath);
            frm.Dispose();
        }

        private void fj_Click(object sender, EventArgs e)
        {
            //附件上载下载模块
            BLL.Xt_File frm = new BLL.Xt_File();
            // Attachments are filed under ModName and the bill number as currently typed in
            // txtHBillNo. On a new, unsaved bill they are therefore keyed to the generated number
            // before that number is stored.
            frm.HBillType = ModName;
            frm.HBillNo = this.txtHBillNo.Text;
            frm.ShowDialog();
        }

        private void 复制单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }


        #region 基本操作

        /// <summary>
        /// 名称:Sub_ClearBill
        /// 功能:根据指定原则对数据对象赋值(清空数据对象)。此函数用于单据对象定义为全局变量时。
        /// 说明:此函数不能清空主键和编码类型等不会根据业务变化的属性值。
        /// </summary>
        public void Sub_ClearBill()
        {
            // Xt_BaseBillFun.Sub_ClearBill handles the controls inside gbUp. The audit labels sit
            // in panel2, outside that group, so they are blanked one by one here. The maker label
            // takes the current user name.
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);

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

            // initGrid rebuilds the grid's column setup, headers and hidden columns each time the
            // bill is cleared. That happens before every Sub_ShowBill fill and every new bill.
            initGrid();

        }
        /// <summary>
        /// 名称:Sub_EditBill
        /// 功能:修改单据
        /// 说明:完成对原单据状态要求的检查。
        /// </summary>
        private void Sub_EditBill()
        {
            // Modify needs the Edit permission. When Security_Log returns false the method ends
            // with no further message from this form.
            if (!ClsPub.Security_Log(DORRENOR.OF_EmpRoomRequestBill.ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sInfo = "";

            // Reloads BillOld from the database by its HInterID, so the checks below see the
            // stored state rather than what the screen showed. A failed load stops the edit with a
            // generic message.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }


            // The checks run in a fixed order. A checked bill is refused first. Next, any
            // HBillStatus above 1 is refused (2 is rejected, 1 passes). Last comes the shared rule
            // in Fun_AllowEditBill, whose reason text is put in front of the message.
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

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许修改", "提示");
                return;
            }

            // Only after all checks pass does the form switch to Modify, which opens the header
            // and grid through Sub_OperStatus. The updater label shows the current user, and the
            // bill number box is locked so saving keeps the stored number.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_Modify;
            this.Sub_OperStatus();
            this.txtHUpDater.Text = ClsPub.CurUserName;

            this.txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// 名称:Sub_DeleteBill
        /// 功能:删除单据
        /// 说明:完成对原单据状态要求的检查。
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Delete uses the same Edit permission, reload and status checks as Sub_EditBill. Its
            // own rule check is Fun_AllowDeleteBill, and the user must confirm before the database
            // is touched.
            if (!ClsPub.Security_Log(DORRENOR.OF_EmpRoomRequestBill.ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sInfo = "";

            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sInfo))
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

            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            // ClsPub.sExeReturnInfo is a shared static string passed by ref. The text shown on
            // failure is whatever the DAL call leaves in it.
            if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            BillChange = true;
            MessageBox.Show("删除成功", "提示");
            // BillOld becomes an empty object, but txtHBillNo still holds the deleted number, and
            // Sub_Next and Sub_Prev search from that text. Deleting a middle bill shows the next
            // one, and deleting the newest shows the previous one. When neither lookup finds a
            // bill, both 0 tests hold and the form is cleared.
            BillOld = new DAL.ClsOF_EmpRoomRequestBill();
            Sub_Next();
            if (BillOld.omodel.HInterID == 0)
            {
                Sub_Prev();
            }
            if (BillOld.omodel.HInterID == 0)
            {
                Sub_ClearBill();
            }
            // The form always ends in View. Sub_Next or Sub_Prev already set View when they found
            // a bill; this line covers the cleared case, and Sub_OperStatus then locks the header
            // and grid.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;
            this.Sub_OperStatus();
        }



        private void bclk_Click(object sender, EventArgs e)
        {
            // Column widths are stored per form Name, the same key used by the default-width reset
            // and the hidden-column settings.
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            // Rows are added and removed through oSumGrid so the serial column and totals grid
            // stay in step with grdMain. Sub_OperStatus enables these buttons only in New and
            // Modify.
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }
        /// <summary>
        /// 名称:Sub_AbandonBill
        /// 功能:放弃当前单据
        /// 说明:单据状态为新增和修改时才有效。
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Does nothing in View. On OK it calls Sub_First, which reloads the first stored bill,
            // or starts a fresh one when none exists. After abandoning an edit the form therefore
            // shows the first bill, not the one that was being edited.
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_New
                || BillStatus == ClsPub.Enum_BillStatus.BillStatus_Modify)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                    == DialogResult.OK)
                {
                    this.Sub_First();
                }
            }
        }

        private void OF_EmpRoomRequestBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a gray one-pixel underline along the bottom edge of each of the ten audit
            // labels in panel2, from the label's left edge to its right edge. It draws through
            // panel2.CreateGraphics on every form Paint, and disposes the pen and graphics at the
            // end.
            Graphics g = this.panel2.CreateGraphics();
            Pen p = new Pen(System.Drawing.Color.Gray);
            p.Width = 1;
            g.DrawLine(p, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height)
                , new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));
            g.DrawLine(p, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height)
                , new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));
            g.DrawLine(p, new Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height)
                , new Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));
            g.DrawLine(p, new Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height)
                , new Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));
            g.DrawLine(p, new Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height)
                , new Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));
            g.DrawLine(p, new Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height)
                , new Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));
            g.DrawLine(p, new Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height)
                , new Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));
            g.DrawLine(p, new Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height)
                , new Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));
            g.DrawLine(p, new Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height)
                , new Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height));
            g.DrawLine(p, new Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height)
                , new Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));
            p.Dispose();
            g.Dispose();
        }
        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// oSumGrid must know grdMain, grdSum and the serial column before any SetSumGrid, AddRow
        /// or DelRow call. The window title and caption label both take ModCaption.
        /// </summary>
        private void OF_EmpRoomRequestBill_Load(object sender, EventArgs e)
        {
            //“单据模块”的表格类赋初始值
            oSumGrid.NoCol = HSnoCol;               //序号
            oSumGrid.ogrdMain = grdMain;            //要统计的表格对象
            oSumGrid.oGridsum = grdSum;             //统计表格对象

            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// 名称:Sub_First
        /// 功能:单据相关操作状态定位，显示第一条数据
        /// 说明:主要在按下定位按钮时使用。
        /// </summary>
        private void Sub_First()
        {
            // Starts from a new BillOld so the lookup does not depend on the bill shown. If
            // GetFirstBill fails, for example when no bill exists, a blank new bill is opened
            // instead.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;
            BillOld = new DAL.ClsOF_EmpRoomRequestBill();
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
        /// 名称:Sub_Prev
        /// 功能:单据相关操作状态定位，显示前一条数据
        /// 说明:主要在按下定位按钮时使用。
        /// </summary>
        private void Sub_Prev()
        {
            // Keeps the current BillOld and searches from the bill number on screen. The status
            // becomes View even when no earlier bill is found; the screen is then left as it was.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 名称:Sub_Next
        /// 功能:单据相关操作状态定位，显示后一条数据
        /// 说明:主要在按下定位按钮时使用。
        /// </summary>
        private void Sub_Next()
        {
            // Mirrors Sub_Prev in the other direction, searching from txtHBillNo.Text.
            // Sub_DeleteBill relies on that text still holding the deleted number.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 名称:Sub_Last
        /// 功能:单据相关操作状态定位，显示最后一条数据
        /// 说明:主要在按下定位按钮时使用。
        /// </summary>
        private void Sub_Last()
        {
            // Unlike Sub_First, there is no fallback to a new bill when GetLastBill finds nothing.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;
            BillOld = new DAL.ClsOF_EmpRoomRequestBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 名称:Sub_CheckBill
        /// 功能:单据审核
        /// 说明:
        /// </summary>
        private void Sub_CheckBill()
        {
            // Every status action below follows the same pattern. First comes the permission via
            // Security_Log, then a rule check in Xt_BaseBillFun whose reason is shown with a
            // suffix, then the DAL call on BillOld.omodel.HInterID. On success it sets BillChange
            // and calls Sub_ShowBill, which reloads the audit fields and resets buttons and stamp.
            if (!ClsPub.Security_Log(DORRENOR.OF_EmpRoomRequestBill.ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许审核", "提示");
                return;
            }

            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 名称:Sub_AbandonCheck
        /// 功能:反审核单据
        /// 说明:
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(DORRENOR.OF_EmpRoomRequestBill.ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许反审核", "提示");
                return;
            }


            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 名称:Sub_CloseBill
        /// 功能:关闭单据
        /// 说明:
        /// </summary>
        private void Sub_CloseBill()
        {
            // Close and reopen share ModRightNameClose. Once the reloaded bill has a close man,
            // Sub_OperStatus shows the Closed stamp and disables check, uncheck, edit and delete.
            if (!ClsPub.Security_Log(DORRENOR.OF_EmpRoomRequestBill.ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许关闭", "提示");
                return;
            }

            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 名称:Sub_Cancel
        /// 功能:单据反关闭
        /// 说明:
        /// </summary>
        private void Sub_Cancel()
        {
            // Reopens a closed bill through CancelClose under the close permission. Its messages
            // call the action 恢复.
            if (!ClsPub.Security_Log(DORRENOR.OF_EmpRoomRequestBill.ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许恢复", "提示");
                return;
            }

            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 名称:Sub_Cancelltion
        /// 功能:作废单据
        /// 说明:
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Void and unvoid share ModRightNameDelete. When the reloaded bill carries an
            // HDeleteMan value, Sub_OperStatus shows the Deleted stamp and switches off all
            // editing and check buttons.
            if (!ClsPub.Security_Log(DORRENOR.OF_EmpRoomRequestBill.ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许作废", "提示");
                return;
            }

            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 名称:Sub_AbandonCancelltion
        /// 功能:单据撤销作废
        /// 说明:
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(DORRENOR.OF_EmpRoomRequestBill.ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sInfo = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sInfo))
            {
                MessageBox.Show(sInfo + "，不允许恢复正常", "提示");
                return;
            }

            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                this.Sub_ShowBill();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Toolbar clicks only forward to the bill routines. The Enabled states set by
        /// Sub_OperStatus decide which of them can be pressed.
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
        /// true opens the header group and gives the grid the edit color; false locks the header
        /// and uses the view color. Grid cell editing is not switched here but through grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                this.gbUp.Enabled = true;
                this.grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                this.gbUp.Enabled = false;
                this.grdMain.BackColor = ClsPub.ViewColor;
            }
        }
        private void Sub_CopyBill()
        {
            // Turns the header and rows already on screen into a new bill. The status becomes New,
            // a new number is generated, and the audit labels are reset, with maker and make date
            // set to the current user and server date. BillOld still refers to the source, and
            // saving in New status stores the copy with AddBill.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_New;
            this.Sub_OperStatus();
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
        {
            Sub_CopyBill();
        }


        private void timer1_Tick(object sender, EventArgs e)
        {
            // Switching the timer off first makes this a one-time start-up step. If BillStatus is
            // View when it fires, the bill identified by BillOld.omodel.HInterID is shown. For any
            // other status a new bill is started and the totals grid is aligned.
            timer1.Enabled = false;
           
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_View)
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
        /// 名称:OF_EmpRoomRequestBill_FormClosing
        /// 功能:关闭窗体时保存列宽
        /// 说明:
        /// </summary>
        private void OF_EmpRoomRequestBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Sets BillStatus to New, then stores the grid column widths under the form Name, so
            // widths persist without pressing 保存列宽.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_New;
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }
        #endregion

        #region "内部函数"
        /// <summary>
        /// 名称:Sub_AddBill
        /// 功能:根据指定原则对数据对象赋值(清空数据对象)。此函数用于单据对象定义为局部变量时。
        /// 说明:此函数不清空业务对象的主键等属性值。
        /// </summary>
        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so a later save goes through AddBill with no tie to
            // the bill shown before. In New, Sub_OperStatus reads no labels, so calling it before
            // Sub_ClearBill is harmless. The generated number stays editable and focused, and
            // Sub_AllowSave rejects a duplicate.
            BillNew = new DAL.ClsOF_EmpRoomRequestBill();
            BillOld = new DAL.ClsOF_EmpRoomRequestBill();
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_New;
            this.Sub_OperStatus();
            this.Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();

        }

        /// <summary>
        /// 名称:Sub_OperStatus
        /// 功能:状态操作
        /// 说明:菜单栏和工具栏各控件的可用性设置，根据实际引用进行调整
        /// </summary>
        public void Sub_OperStatus()
        {
            // In View the buttons depend on the audit labels, so this must run after they are
            // filled; Sub_ShowBill calls it last.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.BillStatus_View:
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
                    // Three cases by checker and closer. Not checked allows check, edit and
                    // delete, with no stamp. Checked but not closed allows only uncheck and shows
                    // the Checked stamp. The else branch, reached only when both checker and
                    // closer are filled, blocks all four and shows Closed. Stamp images are read
                    // from the Pic folder under AppPath each time, and Image.FromFile throws if a
                    // file is missing.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        this.pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        DBUtility.Xt_BaseBillFun.Sub_SetStamp(pic1, System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        DBUtility.Xt_BaseBillFun.Sub_SetStamp(pic1, System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }

                    // A void overrides the cases above: edit, delete, row buttons, save, abandon,
                    // check and uncheck are all switched off, and the Deleted stamp replaces any
                    // Checked or Closed one. A checked, closed and voided bill therefore shows
                    // Deleted.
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
                        DBUtility.Xt_BaseBillFun.Sub_SetStamp(pic1, System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }

                    // View always locks the header and sets grdStatus false, whatever the audit
                    // state.
                    Sub_LrtextStatus(false);
                    grdStatus = false;

                    break;
                case ClsPub.Enum_BillStatus.BillStatus_New:
                    // New and Modify set identical states. Preview, add, edit, delete, check,
                    // uncheck and navigation are off; row, save, abandon and exit are on. The
                    // header opens, grdStatus becomes true and the stamp is hidden.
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
                case ClsPub.Enum_BillStatus.BillStatus_Modify:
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
        /// 名称:Sub_ShowBill
        /// 功能:显示BillOld中的单据：表头、表体，然后设置状态
        /// 说明:
        /// </summary>
        public void Sub_ShowBill()
        {
            // oEmp is reused for both name lookups below; each GetInfoByID call refills
            // oEmp.omodel. When a lookup fails the box shows an empty name, but its Tag still
            // receives the stored ID.
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            // Loads by the HInterID already in BillOld. On failure the message comes from
            // sExeReturnInfo and the screen is left untouched, because Sub_ClearBill runs only
            // after a successful load.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();

            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // The box shows the employee's name while its Tag holds the ID. Sub_AllowSave and
            // Sub_SaveBill read only the Tag.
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
            DataTable oNames = new SQLHelper.ClsCN().Query("select * from h_v_OF_EmpRoomRequestBillSub where HInterID=@p0 order by HEntryID", BillOld.omodel.HInterID);
            // The view query is ordered by HEntryID, and its row i is read alongside
            // DetailColl[i]. The view must therefore return one row per detail line, in the same
            // order as DetailColl. The grid is only grown to fit here, never shrunk.
            if (grdMain.RowCount < BillOld.DetailColl.Count)
            {
                grdMain.RowCount = BillOld.DetailColl.Count;
            }
            // Stored values and IDs come from DetailColl; code and name cells come from the view
            // row. A line with HBuildingID 5 puts 5 in the hidden building ID column, and the
            // view's HBuildingNumber and HBuildingName in the two visible columns.
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                Model.ClsOF_EmpRoomRequestBillSub Item = BillOld.DetailColl[i];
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

                grdMain.Rows[i].Cells[HBuildingIDCol].Value = Item.HBuildingID;
                grdMain.Rows[i].Cells[HBuildingNumberCol].Value = oRow["HBuildingNumber"];
                grdMain.Rows[i].Cells[HBuildingNameCol].Value = oRow["HBuildingName"];
                grdMain.Rows[i].Cells[HDormIDCol].Value = Item.HDormID;
                grdMain.Rows[i].Cells[HDormNumberCol].Value = oRow["HDormNumber"];
                grdMain.Rows[i].Cells[HDormNameCol].Value = oRow["HDormName"];
                grdMain.Rows[i].Cells[HEmpIDCol].Value = Item.HEmpID;
                grdMain.Rows[i].Cells[HEmpNumberCol].Value = oRow["HEmpNumber"];
                grdMain.Rows[i].Cells[HEmpNameCol].Value = oRow["HEmpName"];
                grdMain.Rows[i].Cells[HDeptIDCol].Value = Item.HDeptID;
                grdMain.Rows[i].Cells[HDeptNumberCol].Value = oRow["HDeptNumber"];
                grdMain.Rows[i].Cells[HDeptNameCol].Value = oRow["HDeptName"];
                grdMain.Rows[i].Cells[HHouseTypeIDCol].Value = Item.HHouseTypeID;
                grdMain.Rows[i].Cells[HHouseTypeNumberCol].Value = oRow["HHouseTypeNumber"];
                grdMain.Rows[i].Cells[HHouseTypeNameCol].Value = oRow["HHouseTypeName"];
                grdMain.Rows[i].Cells[HLinkPhoneCol].Value = Item.HLinkPhone;
                grdMain.Rows[i].Cells[HOldAddrCol].Value = Item.HOldAddr;
            }
            // Totals are refreshed after all rows are filled. Sub_OperStatus then sets buttons and
            // stamp from the labels just filled.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);

            Sub_OperStatus();
        }

        /// <summary>
        /// 名称:Sub_AllowSave
        /// 功能:检查单据是否符合保存条件。
        /// 说明:
        /// </summary>
        private bool Sub_AllowSave()
        {
            // The checks stop at the first failure: manager chosen, keeper chosen, bill number
            // unique, at least one row. A Tag of "0", as the designer sets it, counts as not
            // chosen.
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
            // The duplicate test gets the trimmed number, the current status and BillOld's
            // HInterID. The result is decided inside IsExistBillNo.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
  

            //检查表体是否录入
            bool boolHasDetail = false;
            // One non-empty row is enough. Emptiness is judged by the hidden building ID column
            // through IsNullRow.
            for (int i = 0; i <= this.grdMain.RowCount - 1; i++)
            {
                if (IsNullRow(i) == false)
                {
                    boolHasDetail = true;
                    break;
                }
            }
            if (boolHasDetail == false)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }

            return true;
        }
        /// <summary>
        /// 名称:Sub_SaveBill
        /// 功能:单据保存
        /// 说明:
        /// </summary>
        private bool Sub_SaveBill()
        {
            // BillNew is rebuilt on every save, so nothing from an earlier attempt carries over
            // into the stored bill.
            Model.ClsOF_EmpRoomRequestBillSub ItemNew = new Model.ClsOF_EmpRoomRequestBillSub();
            BillNew = new DAL.ClsOF_EmpRoomRequestBill();
            this.lblCaption.Focus();
            // Validation comes before any object is filled. A false return leaves the status
            // unchanged, so the user can correct the bill and save again.
            if (!Sub_AllowSave())
            {
                return false;
            }

            // For Modify, and for the Cancelltion status, the new object takes BillOld's HInterID
            // so ModifyBill updates that record. For New the ID keeps its default and AddBill is
            // used.
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_Modify)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_Cancelltion)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            //给表外属性框赋值
            int iYear = 0;
            int iPeriod = 0;

            string sEreturnInfo = "";
            // Year and period are derived from the header date by Fun_AllowYearPeriod. If it
            // refuses the date, the save stops with its message and nothing is written.
            if(!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref sEreturnInfo))
            {
                MessageBox.Show(sEreturnInfo, "提示");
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

            BillNew.DetailColl = new List<Model.ClsOF_EmpRoomRequestBillSub>();
            // Only rows whose hidden building ID is nonzero are stored, in grid order. HEntryID is
            // the grid position plus one, not a running count: with rows 0 and 2 filled and row 1
            // empty, the entries get 1 and 3.
            for (int i = 0; i <= (grdMain.RowCount - 1); i++)
            {
                if (ClsPub.isLong(this.grdMain.Rows[i].Cells[HBuildingIDCol].Value) != 0)
                {
                    Model.ClsOF_EmpRoomRequestBillSub Item = new Model.ClsOF_EmpRoomRequestBillSub();

                    Item.HEntryID = (i + 1); //原来为0，跟srouceentryid冲突了，导致再不能得到此数据。
                    Item.HRemark = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HRemarkCol].Value);
                    Item.HSourceInterID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    Item.HSourceEntryID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    Item.HSourceBillType = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    Item.HSourceBillNo = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    Item.HRelationQty = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    Item.HRelationMoney = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    Item.HCloseMan = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HCloseManCol].Value);
                    Item.HEntryCloseDate = ClsPub.isDate( this.grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    Item.HCloseType = ClsPub.isBool(this.grdMain.Rows[i].Cells[HCloseTypeCol].Value);

                    Item.HBuildingID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HBuildingIDCol].Value);
                    Item.HDormID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HDormIDCol].Value);
                    Item.HEmpID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HEmpIDCol].Value);
                    Item.HDeptID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HDeptIDCol].Value);
                    Item.HHouseTypeID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HHouseTypeIDCol].Value);
                    Item.HLinkPhone = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HLinkPhoneCol].Value);
                    Item.HOldAddr = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HOldAddrCol].Value);

                    BillNew.DetailColl.Add(Item);
                }
            }
            //'交给DAL类处理BillNew中的数据，同时写数据库
            bool bSaved;
            // New adds a record. Every other status goes to ModifyBill with the HInterID set
            // above.
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_New)
            {
                bSaved = BillNew.AddBill(ref ClsPub.sExeReturnInfo);

            }
            else
            {
                bSaved = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);

            }

            if (bSaved)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After a new bill is stored, BillOld takes the HInterID that BillNew holds after
                // AddBill, and Sub_ShowBill reloads it, so names and audit fields come from the
                // database. A modified bill only switches to View and keeps what was typed on
                // screen.
                if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_New)
                {
                    BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;

                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_Modify)
                {
                    BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;

                }
                //此处更新状态同时也更新了单据的状态菜单及工具栏
                this.Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        #endregion

        #region 表格操作
        /// <summary>
        /// 名称:initGrid
        /// 功能:初始化表体的对象属性
        /// 说明:
        /// </summary>
        private void initGrid()
        {
            // 31 columns cover the indexes 0 to 30 declared at the top. initGridFst runs first
            // with the form Name; then headers are set, and the tag, entry ID and the five ID
            // columns are hidden.
            this.grdMain.ColumnCount = 31;

            DBUtility.Xt_BaseBillFun.initGridFst(this.grdMain, this.Name);

            this.grdMain.Columns[HEmpIDCol].HeaderText = "申请人ID";
            this.grdMain.Columns[HEmpNumberCol].HeaderText = "申请人代码";
            this.grdMain.Columns[HEmpNameCol].HeaderText = "申请人";
            this.grdMain.Columns[HLinkPhoneCol].HeaderText = "申请人电话";
            this.grdMain.Columns[HOldAddrCol].HeaderText = "现住地";
            this.grdMain.Columns[HDeptIDCol].HeaderText = "所属部门ID";
            this.grdMain.Columns[HDeptNumberCol].HeaderText = "所属部门代码";
            this.grdMain.Columns[HDeptNameCol].HeaderText = "所属部门";
            this.grdMain.Columns[HBuildingIDCol].HeaderText = "所属楼号ID";
            this.grdMain.Columns[HBuildingNumberCol].HeaderText = "所属楼号代码";
            this.grdMain.Columns[HBuildingNameCol].HeaderText = "所属楼号";
            this.grdMain.Columns[HHouseTypeIDCol].HeaderText = "申请房间类型ID";
            this.grdMain.Columns[HHouseTypeNumberCol].HeaderText = "申请房间类型代码";
            this.grdMain.Columns[HHouseTypeNameCol].HeaderText = "申请房间类型";
            this.grdMain.Columns[HDormIDCol].HeaderText = "申请房间ID";
            this.grdMain.Columns[HDormNumberCol].HeaderText = "申请房间代码";
            this.grdMain.Columns[HDormNameCol].HeaderText = "申请房间";

            this.grdMain.Columns[HSnoCol].HeaderText = "序号";
            this.grdMain.Columns[HRemarkCol].HeaderText = "备注";
            this.grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            this.grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            this.grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            this.grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            this.grdMain.Columns[HSourceQtyCol].HeaderText = "源单数量";
            this.grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            this.grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            this.grdMain.Columns[HCloseManCol].HeaderText = "行关闭人";
            this.grdMain.Columns[HEntryCloseDateCol].HeaderText = "关闭时间";
            this.grdMain.Columns[HCloseTypeCol].HeaderText = "手工关闭";


            this.grdMain.Columns[HTagCol].Visible = false;
            //隐藏列
            this.grdMain.Columns[HEntryIDCol].Visible = false;
            this.grdMain.Columns[HBuildingIDCol].Visible = false;
            this.grdMain.Columns[HDormIDCol].Visible = false;
            this.grdMain.Columns[HEmpIDCol].Visible = false;
            this.grdMain.Columns[HDeptIDCol].Visible = false;
            this.grdMain.Columns[HHouseTypeIDCol].Visible = false;
            if (!ClsPub.Security_Log(DORRENOR.OF_EmpRoomRequestBill.ModRightNameMoney, 1, false, ClsPub.CurUserName))
            {

            }
            else
            {

            }
            // The column list goes in as one comma-separated string. With the constants above it
            // is "5,8,12,2,6,10,4,14": address, building code, room code, employee code,
            // department code, room type code, phone, remark. It is passed together with "00" and
            // oSumGrid.
            DBUtility.Xt_BaseBillFun.initGridLast(HOldAddrCol + "," + HBuildingNumberCol + "," + HDormNumberCol + "," + HEmpNumberCol + "," + HDeptNumberCol + "," +
                HHouseTypeNumberCol + "," + HLinkPhoneCol + "," + HRemarkCol
            , "00", oSumGrid);
        }

        /// <summary>
        /// 名称:RowCount
        /// 功能:重算指定行
        /// 说明:
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            //sTag 为0表示检查Row行的金额 ,为1表示单价的时候
            if (this.IsNullRow(sRow))
            {
                // An empty row, judged by the hidden building ID column, ends the call here.
                return;
            }

        }
        /// <summary>
        /// 名称:ReCountAllRow
        /// 功能:检查所有的Grid行是否录入符合要求
        /// 说明:
        /// </summary>
        public void ReCountAllRow()
        {
            // Visits every grid row and passes each non-empty one to RowCount with tag 0.
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                if (this.IsNullRow(i) == false)
                {
                    RowCount(i, 0);
                }
            }
        }

        /// <summary>
        /// 名称:CheckGridCell
        /// 功能:检查指定单元格录入是否正常
        /// 说明:返回布尔值表示是否允许向下继续执行
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            int Row = oCell.Row;
            int Col = oCell.Col;
            // The building name and room name columns return false. For any other column the edit
            // flag on oSumGrid is cleared and true is returned.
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

        /// <summary>
        /// 名称:CheckGridRow
        /// 功能:检查指定行是否录入正常
        /// 说明:如果是空行或录入正确则返回true，录入不正确返回false
        /// </summary>
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            int Col = 0;

            return true;
        }
        /// <summary>
        /// 名称:Sub_GridKey
        /// 功能:接受Grid元素按键信息时发生的动作
        /// 说明:
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {

            // Keys are ignored unless grdStatus is true, which holds only in New and Modify.
            // Otherwise the edit flag on oSumGrid is raised before the key is handled.
            if (grdStatus == false)
            {
                return;
            }

            oSumGrid.EditStatus = true; //表格内容是否可更改状态，即可编辑状态

            switch (sKeyCode)
            {
                //Chr(118)按键值为F7
                case 118:
                    // Key code 118 is F7 (Keys.F7). On one of the five code columns it runs the
                    // matching lookup, which fills the row's hidden ID, code and name cells. The
                    // code is then copied into the open editor, because when editing ends
                    // DataGridView writes the editor's text back into the cell. Without the copy,
                    // the looked-up code would be replaced by whatever had been typed.
                    switch (sCol)
                    {
                        case HBuildingNumberCol:
                            BLL.ClsBaseSelect.SetGridByBui(grdMain, sRow, HBuildingIDCol, HBuildingNumberCol, HBuildingNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HBuildingNumberCol].Value);
                            break;
                        case HDormNumberCol:
                            BLL.ClsBaseSelect.SetGridByDorm(grdMain, sRow, HDormIDCol, HDormNumberCol, HDormNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HDormNumberCol].Value);
                            break;
                        case HEmpNumberCol:
                            BLL.ClsBaseSelect.SetGridByEmp(grdMain, sRow, HEmpIDCol, HEmpNumberCol, HEmpNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HEmpNumberCol].Value);
                            break;
                        case HDeptNumberCol:
                            BLL.ClsBaseSelect.SetGridByDept(grdMain, sRow, HDeptIDCol, HDeptNumberCol, HDeptNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HDeptNumberCol].Value);
                            break;
                        case HHouseTypeNumberCol:
                            BLL.ClsBaseSelect.SetGridByHouseType(grdMain, sRow, HHouseTypeIDCol, HHouseTypeNumberCol, HHouseTypeNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HHouseTypeNumberCol].Value);
                            break;
                    }
                    break;
                case 117:
                    int Cell;
                    int Col1 = sCol;
                    Cell = Col1;
                    break;

            }

        }

 



        #endregion

        /// <summary>
        /// Hands txtHManagerID to SetTextByEmp. The box's Tag, not its text, is what Sub_AllowSave
        /// checks and Sub_SaveBill stores as HManagerID.
        /// </summary>
        private void cmdHManagerID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByEmp(this.txtHManagerID);
        }

        private void txtHManagerID_TextChanged(object sender, EventArgs e)
        {
            // Typing in the box calls Sub_ClearText on it. The dorm keeper box has the same pair
            // of handlers.
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHManagerID);
        }

        private void cmdHKeepID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByEmp(this.txtHKeepID);
        }

        private void txtHKeepID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHKeepID);
        }

        /// <summary>
        /// 名称:txtHExRate_TextChanged
        /// 功能:汇率改变时重算所有行
        /// 说明:
        /// </summary>
        private void txtHExRate_TextChanged(object sender, EventArgs e)
        {
            ReCountAllRow();
        }


        /// <summary>
        /// Emptiness is decided by the hidden building ID column alone, the same column
        /// Sub_SaveBill uses to pick rows to store.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, HBuildingIDCol, grdMain);
        }
        /// <summary>
        /// 名称:grdMain_CellBeginEdit
        /// 功能:开始进入gridmain的前的检验
        /// 说明:
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {

            // Reads the column from CurrentCell rather than the event arguments. When AllowEdit
            // returns true for that column, grdStatus and oSumGrid, the edit is cancelled before
            // the editor opens.
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, this.oSumGrid, iCol))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 名称:grdMain_Scroll
        /// 功能:垂直或水平滚动时显示或重置合计行
        /// 说明:
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps grdSum lined up with grdMain while it scrolls, then lets oSumGrid show the
            // current row.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }




        /// <summary>
        /// 名称:grdMain_CellEndEdit
        /// 功能:编辑最后一个单元格后发生的动作
        /// 说明:
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            // DataGridView can reuse one editing control for many cells. The KeyDown handler
            // attached in grdMain_EditingControlShowing is therefore removed here; otherwise each
            // edit would add another handler, and one key press would run Sub_GridKey several
            // times.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        /// <summary>
        /// 名称:grdMain_CellLeave
        /// 功能:离开单元格前进行检查
        /// 说明:
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Skipped in View. Otherwise the totals are realigned and the row held in
            // oSumGrid.OldCell is passed to CheckGridRow.
            if (!grdStatus) return;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);

            //检查上一行
            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {
            }
        }

        /// <summary>
        /// 名称:grdMain_ColumnWidthChanged
        /// 功能:当第一列或第二列改变是合计行不相应的改变
        /// 说明:保持合计行的与各列统一
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Any column width change re-runs SetSumGrid so each total stays under its column.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// 名称:grdMain_EditingControlShowing
        /// 功能:单元格文本框的键盘事件
        /// 说明:捕获按键事件
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            if (this.grdMain.CurrentCell != null)
            {
                // Only text-box editors get the handler. The reference is kept in EditingControl
                // so the same instance can be detached at CellEndEdit and passed to Sub_GridKey.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = e.Control as DataGridViewTextBoxEditingControl;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        /// <summary>
        /// 名称:EditingControl_KeyDown
        /// 功能:相应具体表格键盘事件
        /// 说明:
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the raw key value with the current row and column. The handler is attached
            // only while a cell is being edited, so these are the edited cell's coordinates.
            Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        /// <summary>
        /// 名称:grdMain_RowHeadersWidthChanged
        /// 功能:当改变第一列的宽度是合计表也一起改变
        /// 说明:
        /// </summary>
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }



        private void yl_Click(object sender, EventArgs e)
        {
            // Preview and print share one flow. The template dialog is keyed by ModName and
            // ModCaption, and a report is built only when the dialog returns OKTag Y. The dialog
            // is disposed either way.
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = OF_EmpRoomRequestBill.ModName;
            frm.sBillModel = OF_EmpRoomRequestBill.ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.Y)
            {
                //创建连接
                Sub_SetReport(frm.sOpenTmp);
                Report.PrintPreview(true);
            }
            frm.Dispose();
        }

        private void ReportBeforePostRecord()
        {
            try
            {
                // Header fields are written by name, so the template must define 单据号, 日期 and 表头备注.
                // Any exception, such as a missing field, is caught and reported as a header
                // failure. The date uses DateTime.ToString, so its format follows the current
                // culture.
                Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
                Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
                Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;

            }
            catch (Exception err)
            {
                MessageBox.Show("打印失败!表头：" + err.Message);
            }
        }

        private void ReportFetchRecordByDataTable()
        {
            try
            {

                System.Data.DataTable DT = new DataTable();
                // Body rows come from grdMain through FillRecordToReport, with the building ID
                // column as the row key; DT starts empty.
                BLL.Utility.FillRecordToReport(Report, grdMain, DT, HBuildingIDCol);
            }
            catch (Exception err)
            {
                MessageBox.Show("打印失败!表体：" + err.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object is made for every print or preview, so each object gets the two
            // handlers once. The template file named by the dialog is loaded from the Report
            // folder under AppPath.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog as print and preview, but builds no report, whatever
            // the dialog returns.
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = OF_EmpRoomRequestBill.ModName;
            frm.sBillModel = OF_EmpRoomRequestBill.ModCaption;
            frm.ShowDialog();
            frm.Dispose();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = OF_EmpRoomRequestBill.ModName;
            frm.sBillModel = OF_EmpRoomRequestBill.ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.Y)
            {
                //创建连接
                Sub_SetReport(frm.sOpenTmp);
                Report.Print(true);
            }
            frm.Dispose();
        }

        
    }
}
