/*
 * Edits visitor reception plan bills: header fields sit in gbUp, detail rows in grdMain, and a
 * summary strip in grdSum. BillOld holds the bill being viewed; Sub_ShowBill reloads it from the
 * database by HInterID and copies its header and DetailColl into the controls, while Sub_SaveBill
 * builds a fresh BillNew from the controls and calls AddBill or ModifyBill. BillStatus (View, Add
 * or Edit) is the shared mode flag, and Sub_OperStatus turns it into toolbar button states, header
 * input and the grdStatus flag that grid editing consults. Load only links the grids to oSumGrid;
 * the first bill is shown or a new one started on the first timer1 tick. Check, close, void and
 * their reversals each run a permission check, a rule check and a database call, then reload
 * through Sub_ShowBill.
 */
using System;

using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using Model;
using DAL;
using BLL;
using gregn6Lib;
namespace DORRENOR
{
    public partial class OF_VisitorPlanBill : Form
    {
        #region  窗体级变量




        /// <summary>
        /// Column indexes into grdMain, 0 through 21, used for every cell read and write; initGrid
        /// creates exactly 22 columns, so any new constant needs a larger ColumnCount there and the
        /// largest index here must stay below it.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HBDateCol = 2;
        public const short HBTimeCol = 3;
        public const short HEDateCol = 4;
        public const short HETimeCol = 5;
        public const short HNoteCol = 6;
        public const short HEmpNameCol = 7;
        public const short HMsgUserCol = 8;
        public const short HMsgTimeCol = 9;
        public const short HMsgEndFlagCol = 10;
        public const short HRemarkCol = 11;
        public const short HSourceInterIDCol = 12;
        public const short HSourceEntryIDCol = 13;
        public const short HSourceBillNoCol = 14;
        public const short HSourceBillTypeCol = 15;
        public const short HRelationQtyCol = 16;
        public const short HRelationMoneyCol = 17;
        public const short HCloseManCol = 18;
        public const short HEntryCloseDateCol = 19;
        public const short HCloseTypeCol = 20;
        public const short HEntryIDCol = 21;

        /// <summary>
        /// 界面中文名称
        /// </summary>
        public string ModCaption = "来客接待计划单";
        /// <summary>
        /// 单据数据标志
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// 模块路径
        /// </summary>
        public const string ModName = "7807";
        /// <summary>
        /// 待操作单据
        /// </summary>
        public ClsOF_VisitorPlanBill BillNew = new ClsOF_VisitorPlanBill();//待操作单据
        /// <summary>
        /// 原有操作单据
        /// </summary>
        public ClsOF_VisitorPlanBill BillOld = new ClsOF_VisitorPlanBill();//原有操作单据
        /// <summary>
        /// 模块权限键名
        /// </summary>
        public const string ModRightName = "OF_VisitorPlanBill";
        /// <summary>
        ///修改单据权限键名
        /// </summary>
        public const string ModRightNameEdit = "OF_VisitorPlanBill_Edit";

        /// <summary>
        /// 审核单据权限键名
        /// </summary>
        public const string ModRightNameCheck = "OF_VisitorPlanBill_Check";
        /// <summary>
        /// 关闭单据权限键名
        /// </summary>
        public const string ModRightNameClose = "OF_VisitorPlanBill_Close";
        /// <summary>
        /// 删除单据权限键名
        /// </summary>
        public const string ModRightNameDelete = "OF_VisitorPlanBill_Delete";
        /// <summary>
        /// 金额显示权限键名
        /// </summary>
        public const string ModRightNameMoney = "OF_VisitorPlanBill_Money";
        /// <summary>
        /// 数量显示权限键名
        /// </summary>
        public const string ModRightNameQty = "OF_VisitorPlanBill_Qty";
        /// <summary>
        /// 单据操作状态
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        /// <summary>
        /// Shared helper linking grdMain to grdSum, wired in Load and handed to the Xt_BaseBillFun
        /// grid routines for adding and deleting rows, edit checks and summary refreshes.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
       
        public long KeyID = 0;
       
        /// <summary>
        /// True in Add and Edit mode and false in View, as set by Sub_OperStatus. CellBeginEdit
        /// passes it to the edit check and CellLeave returns at once when it is false.
        /// </summary>
        public bool grdStatus = false;

        /// <summary>
        /// Rebuilt from the chosen template on every preview or print; its two record handlers read
        /// values straight from this form's controls.
        /// </summary>
        private GridppReport Report;

        #endregion


        /// <summary>
        /// Only builds the controls; grid columns and the first bill come later, on the first
        /// timer1 tick.
        /// </summary>
        public OF_VisitorPlanBill()
        {
            InitializeComponent();

        }



        /// <summary>
        /// Blanks the screen for a new bill. The header group is cleared in one call, the audit
        /// labels are emptied by hand because they sit in panel2 outside gbUp, the maker is set to
        /// the current user, and the grid is rebuilt.
        /// </summary>
        public void Sub_ClearBill()//1.清空Bill显示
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
            // initGrid runs on every clear, so Sub_ShowBill, which calls this first, gets a
            // freshly set-up grid before it fills the detail rows.
            initGrid();
        }


        /// <summary>
        /// Switches the shown bill into Edit mode after a permission check on the edit key and a
        /// set of state rules. On success only the mode, the updater label and the bill number box
        /// change; the field values on screen are not reloaded.
        /// </summary>
        private void Sub_EditBill()//修改单据
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, (int)ClsPub.Enum_FunPara.FunPara_Edit, true, ClsPub.CurUserName))
            {
                return;
            }
            /// <summary>
            ///判断是否允许修改单据
            /// </summary>
            string sErrorInfo = "";
            // The bill is reread from the database so the following checks see its current state.
            // Editing is then refused when HChecker is non-empty, when HBillStatus is above 1 (1
            // passes, 2 is refused), or when Fun_AllowEditBill reports a reason, which is shown
            // with the message.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrorInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            //审核过的不可修改
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            //关闭过的不可修改
            if (BillOld.omodel.HBillStatus > 1)
            {
               // 关闭也不允许修改
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
           
            else if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sErrorInfo))
            {
                MessageBox.Show(sErrorInfo + "，不允许修改", "提示");
                return;
            }
            BillStatus = ClsPub.Enum_BillStatus.OStatus_Edit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number stays locked while editing, so a save in Edit mode keeps the
            // original number.
            txtHBillNo.Enabled = false;
        }





        /// <summary>
        /// Deletes the shown bill after the same reload and rules as editing: the edit permission
        /// key, no checker, HBillStatus not above 1, Fun_AllowDeleteBill, then a user confirmation.
        /// </summary>
        private void Sub_DeleteBill()//删除单据
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, (int)ClsPub.Enum_FunPara.FunPara_Edit, true, ClsPub.CurUserName))
            {
                return;
            }
            /// <summary>
            ///判断是否允许删除单据
            /// </summary> 
            string sErrorInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrorInfo))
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
            else if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sErrorInfo))
            {
                MessageBox.Show(sErrorInfo + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // On failure the database reason is shown and the screen keeps the bill as it was.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // A fresh BillOld is created, so from here an HInterID of 0 is what the code
                // treats as "no bill found".
                BillOld = new ClsOF_VisitorPlanBill();//待操作单据
                // Navigation is relative to txtHBillNo, which still holds the deleted bill's
                // number: the following bill is tried first, then the preceding one, and if
                // neither exists the screen is cleared.
                Sub_Next();
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();
                }
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }
                // The screen ends in View mode whichever of the three outcomes happened above.
                BillStatus = ClsPub.Enum_BillStatus.OStatus_View;
                Sub_OperStatus();                

            }
        }


        /// <summary>
        /// Stores the current grdMain column widths under this form's name.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Row insertion and removal go through oSumGrid so the summary strip follows the change.
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }



        /// <summary>
        /// Restores grdMain's column layout to its default under this form's name.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }



        /// <summary>
        /// Runs only in Add or Edit mode and only after the user confirms. It then jumps to the
        /// first bill rather than back to the one being edited, and Sub_First starts a new bill
        /// when no bill exists.
        /// </summary>
        private void Sub_AbandonBill()//放弃
        {
            
                if ((BillStatus == ClsPub.Enum_BillStatus.OStatus_Add) || (BillStatus == ClsPub.Enum_BillStatus.OStatus_Edit))
                {
                    if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        Sub_First();
                    }
                }
              
        }

        /// <summary>
        /// Underlines each audit value label in panel2 with a gray one-pixel line along its bottom
        /// edge. For txtHMaker at (71,13) with size 98 by 15, the line runs from (71,28) to
        /// (169,28).
        /// </summary>
        private void OF_VisitorPlanBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = panel2.CreateGraphics();////创建 Graphics 
            Pen myPen = new Pen(Color.Gray);//创建 Pen 对象
            myPen.Width = 1;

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
            // The pen and the Graphics from CreateGraphics are disposed on every paint.
            myPen.Dispose();
            g.Dispose();
        }


        /// <summary>
        /// Called once, from timer1_Tick, before the first bill is shown; its body is empty.
        /// </summary>
        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Links oSumGrid to both grids and sets the captions. NoCol = 1 matches HSnoCol, the
        /// hidden sequence column. No bill is loaded here; that waits for timer1.
        /// </summary>
        private void OF_VisitorPlanBill_Load(object sender, EventArgs e)
        {

            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;



        }



        /// <summary>
        /// Starts from a fresh BillOld and loads the first bill. If none exists it falls through to
        /// Sub_AddBill, so an empty table opens a new bill instead of a blank view.
        /// </summary>
        private void Sub_First()//首张
        {
            BillStatus = ClsPub.Enum_BillStatus.OStatus_View;
            BillOld = new ClsOF_VisitorPlanBill();//生成类
            //显示单据信息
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
        /// Keeps the current BillOld and asks for the bill before the number shown in txtHBillNo.
        /// When there is none, BillStatus is still set to View but the screen and buttons are left
        /// as they were.
        /// </summary>
        private void Sub_Prev()//上一张
        {
            BillStatus = ClsPub.Enum_BillStatus.OStatus_View;            
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo,txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// Mirror of Sub_Prev, keyed on the number in txtHBillNo and stepping forward.
        /// </summary>
        private void Sub_Next()//下一张
        {
            BillStatus = ClsPub.Enum_BillStatus.OStatus_View;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// Like Sub_First but it loads the last bill, and when none exists nothing further happens:
        /// there is no fallback to a new bill.
        /// </summary>
        private void Sub_Last()//末张
        {
            BillStatus = ClsPub.Enum_BillStatus.OStatus_View;
            BillOld = new ClsOF_VisitorPlanBill();//生成类
            //显示单据信息
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Checks the bill on the database. The check permission key and Fun_AllowCheckBill must
        /// both pass first. On success Sub_ShowBill reloads it, so the checker label fills in and
        /// Sub_OperStatus shows the checked stamp.
        /// </summary>
        private void Sub_CheckBill()//审核
        {
           
            if (!ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.Enum_FunPara.FunPara_Edit, true, ClsPub.CurUserName))
            {
                return;
            }
            //判断单据是否允许审核
            string sErrorInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sErrorInfo))
            {
                MessageBox.Show(sErrorInfo + "，不允许审核", "提示");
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
        /// Reverses a check. It uses the same permission key as checking, with its own rule
        /// function, and then reloads the bill on success.
        /// </summary>
        private void Sub_AbandonCheck()//反审核
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.Enum_FunPara.FunPara_Edit, true, ClsPub.CurUserName))
            {
                return;
            }
            //判断单据是否允许反审核
            string sErrorInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sErrorInfo))
            {
                MessageBox.Show(sErrorInfo + "，不允许反审核", "提示");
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
        /// Closes the bill under the close permission key. After the reload a non-empty close man,
        /// together with a checker, makes Sub_OperStatus disable every state button and show the
        /// closed stamp.
        /// </summary>
        private void Sub_CloseBill()//关闭
        {
            if (!ClsPub.Security_Log(ModRightNameClose, (int)ClsPub.Enum_FunPara.FunPara_Edit, true, ClsPub.CurUserName))
            {
                return;
            }      
            //判断单据是否允许关闭
            string sErrorInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErrorInfo))
            {
                MessageBox.Show(sErrorInfo + "，不允许关闭", "提示");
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
        /// <summary>
        /// Undoes a close through CancelClose under the same close permission key; its messages
        /// call this "restore".
        /// </summary>
        private void Sub_Cancel()//恢复
        {
            if (!ClsPub.Security_Log(ModRightNameClose, (int)ClsPub.Enum_FunPara.FunPara_Edit, true, ClsPub.CurUserName))
            {
                return;
            }
            //判断单据是否允许反关闭
            string sErrorInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErrorInfo))
            {
                MessageBox.Show(sErrorInfo + "，不允许恢复", "提示");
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
        /// Voids the bill under the delete permission key. After the reload the delete-man label is
        /// filled, and Sub_OperStatus then disables editing, deleting, saving and checking.
        /// </summary>
        private void Sub_Cancelltion()//作废
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, (int)ClsPub.Enum_FunPara.FunPara_Edit, true, ClsPub.CurUserName))
            {
                return;
            }
            //判断单据是否允许作废
            string sErrorInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErrorInfo))
            {
                MessageBox.Show(sErrorInfo + "，不允许作废", "提示");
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
        /// <summary>
        /// Reverses a void, using the delete permission key and Fun_AllowAbandonCancelltionBill,
        /// then reloads the bill.
        /// </summary>
        private void Sub_AbandonCancelltion()//撤销作废
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, (int)ClsPub.Enum_FunPara.FunPara_Edit, true, ClsPub.CurUserName))
            {
                return;
            }
            //判断单据是否允许撤销作废
            string sErrorInfo = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErrorInfo))
            {
                MessageBox.Show(sErrorInfo + "，不允许恢复正常", "提示");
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
        /// Each toolbar handler below forwards to one Sub_ routine, so changes in behaviour belong
        /// in those routines.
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

        /// <summary>
        /// Enables or disables the whole header group at once and sets the grid background colour.
        /// Grid cell editing itself is governed by grdStatus in CellBeginEdit, not here.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)//控件是否可以录入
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


        /// <summary>
        /// Turns the bill on screen into a new one. It switches to Add mode, keeps every header
        /// field and grid row, issues a fresh bill number and blanks the audit labels. Because the
        /// status is Add, the next save calls AddBill and creates a separate record.
        /// </summary>
        private void Sub_CopyBill()//复制单据
        {
            BillStatus = ClsPub.Enum_BillStatus.OStatus_Add;
            Sub_OperStatus();
            //生成新单号。
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            //制单人赋值为当前操作员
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
        /// The designer enables timer1 without setting an interval, so the WinForms default of 100
        /// ms applies. The timer is switched off first so this runs only once: View mode shows
        /// BillOld's bill, and any other mode starts a new bill and refreshes the summary grid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
           
                timer1.Enabled = false;
                Sub_ControlLocation();
                if (BillStatus == ClsPub.Enum_BillStatus.OStatus_View)
                {
                    Sub_ShowBill();
                }
                else
                {
                    Sub_AddBill();
                    Xt_BaseBillFun.SetSumGrid(oSumGrid);
                }
            
        }


        /// <summary>
        /// Column widths are saved on every close, whatever mode the bill is in.
        /// </summary>
        private void OF_VisitorPlanBill_FormClosing(object sender, FormClosingEventArgs e)
        {

            BillStatus = ClsPub.Enum_BillStatus.OStatus_Add;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);

        }



        /// <summary>
        /// Replaces both bill objects, so BillOld's HInterID is back to its default, then enters
        /// Add mode and clears the screen. A new bill number is then generated for BillNew's bill
        /// type and left editable with focus.
        /// </summary>
        private void Sub_AddBill()//新增
        {
           
            
                BillNew = new ClsOF_VisitorPlanBill();//待操作单据
                BillOld = new ClsOF_VisitorPlanBill();//原有操作单据
                BillStatus = ClsPub.Enum_BillStatus.OStatus_Add;
                Sub_OperStatus();
                Sub_ClearBill();
                //生成新单号。
                txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
                txtHBillNo.Enabled = true;
                txtHBillNo.Focus();               
        }

        /// <summary>
        /// Maps BillStatus to toolbar and input states. In View mode the outcome is read from the
        /// audit label texts, so the labels must already be filled; Sub_ShowBill calls this last
        /// for that reason.
        /// </summary>
        public void Sub_OperStatus()//单据状态
        {
            switch (BillStatus)
            {
                // The navigation, add, copy and exit buttons are enabled; editing, deleting and
                // checking are settled by the audit labels just below.
                case ClsPub.Enum_BillStatus.OStatus_View: //浏览状态:控制工具条上那些按钮可以用，哪些不可以用，还有文本框是否可以输入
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
                    //审核
                    if (txtHChecker.Text.Trim() == "")
                    {
                        // No checker: check, edit and delete are allowed and no stamp is shown.
                        // This branch is also taken when a close man is present but the checker is
                        // empty.
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else   //已审核
                        if ((txtHCloseMan.Text.Trim() == "") && (txtHChecker.Text.Trim() != ""))
                        {
                            // Checked but not closed, for example checker "A" with an empty close
                            // man: only un-check stays on, and the checked stamp image is loaded
                            // from AppPath/Pic.
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                        }
                        else
                        {
                            // Checked and closed: every state button is off and the closed stamp
                            // is shown.
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                        }
                    //禁止删除
                    if (txtHDeleteMan.Text.Trim() == "")
                    {
                    }
                    else
                    {
                        // A non-empty delete man overrides the branches above. Editing and saving
                        // are locked and the void stamp replaces any checked or closed stamp.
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
                    // View mode disables the header inputs, and grdStatus = false stops grid edits
                    // through CellBeginEdit.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Add and Edit set the same states: save, abandon and row editing on; navigation,
                // checking, copy and preview off; any stamp hidden.
                case ClsPub.Enum_BillStatus.OStatus_Add:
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

                case ClsPub.Enum_BillStatus.OStatus_Edit:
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
        /// Reloads BillOld from the database by its HInterID and repaints the whole form from it.
        /// On a failed load only the reason is shown and the screen is left unchanged.
        /// </summary>
        public void Sub_ShowBill()
        {
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Clearing first rebuilds the grid and blanks every field, so values from the previous
            // bill cannot remain where the loaded bill has none.
            Sub_ClearBill();
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            txtHCusName.Text = BillOld.omodel.HCusName;
            // The count is stored as a number and shown as text; Sub_SaveBill reads it back with
            // ClsPub.isLong.
            txtHCusQty.Text = BillOld.omodel.HCusQty.ToString();
            dtpHVisitorBDate.Text = BillOld.omodel.HVisitorBDate;
            dtpHVisitorEDate.Text = BillOld.omodel.HVisitorEDate;
            txtHVisitorName1.Text = BillOld.omodel.HVisitorName1;
            txtHVisitorName2.Text = BillOld.omodel.HVisitorName2;
            txtHVisitorName3.Text = BillOld.omodel.HVisitorName3;
            txtHVisitorName4.Text = BillOld.omodel.HVisitorName4;
            txtHVisitorName5.Text = BillOld.omodel.HVisitorName5;
            txtHVisitorName6.Text = BillOld.omodel.HVisitorName6;
            txtHLinkPhone1.Text = BillOld.omodel.HLinkPhone1;
            txtHLinkPhone2.Text = BillOld.omodel.HLinkPhone2;
            txtHLinkPhone3.Text = BillOld.omodel.HLinkPhone3;
            txtHLinkPhone4.Text = BillOld.omodel.HLinkPhone4;
            txtHLinkPhone5.Text = BillOld.omodel.HLinkPhone5;
            txtHLinkPhone6.Text = BillOld.omodel.HLinkPhone6;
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
            // Rows are only ever added here, never removed: with 5 details and 3 grid rows,
            // RowCount becomes 5; with 2 details and 3 rows, it stays 3.
            if (grdMain.RowCount < BillOld.DetailColl.Count)
            {
                grdMain.RowCount = BillOld.DetailColl.Count;
            }
            // Detail i goes to grid row i. The tag and sequence columns are not written.
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                ClsOF_VisitorPlanBillSub oSub = BillOld.DetailColl[i];
                grdMain.Rows[i].Cells[HEntryIDCol].Value = oSub.HEntryID;
                grdMain.Rows[i].Cells[HRemarkCol].Value = oSub.HRemark;
                grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oSub.HSourceInterID;
                grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oSub.HSourceEntryID;
                grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                grdMain.Rows[i].Cells[HRelationQtyCol].Value = oSub.HRelationQty;
                grdMain.Rows[i].Cells[HRelationMoneyCol].Value = oSub.HRelationMoney;
                grdMain.Rows[i].Cells[HCloseManCol].Value = oSub.HCloseMan;
                grdMain.Rows[i].Cells[HEntryCloseDateCol].Value = oSub.HEntryCloseDate;
                grdMain.Rows[i].Cells[HCloseTypeCol].Value = oSub.HCloseType;
                grdMain.Rows[i].Cells[HBDateCol].Value = oSub.HBDate;
                grdMain.Rows[i].Cells[HBTimeCol].Value = oSub.HBTime;
                grdMain.Rows[i].Cells[HEDateCol].Value = oSub.HEDate;
                grdMain.Rows[i].Cells[HETimeCol].Value = oSub.HETime;
                grdMain.Rows[i].Cells[HNoteCol].Value = oSub.HNote;
                grdMain.Rows[i].Cells[HEmpNameCol].Value = oSub.HEmpName;
                grdMain.Rows[i].Cells[HMsgUserCol].Value = oSub.HMsgUser;
                grdMain.Rows[i].Cells[HMsgTimeCol].Value = oSub.HMsgTime;
                grdMain.Rows[i].Cells[HMsgEndFlagCol].Value = oSub.HMsgEndFlag;
            }
            // The summary grid is refreshed after the rows are filled, and the button states are
            // set last, once the audit labels hold the loaded values.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        /// <summary>
        /// Pre-save rules. The trimmed bill number is checked for duplicates together with the
        /// current status and BillOld's HInterID. Then at least one grid row must have a non-blank
        /// 负责人 cell: with three rows where only the second has one, the check passes.
        /// </summary>
        private bool Sub_AllowSave()//保存前验证
        {
          

            //单据唯一性检验
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            bool bRet = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    bRet = true;
                    break;
                }
            }
            if (!bRet)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a brand-new BillNew from the screen on each save, so nothing from an earlier save
        /// attempt carries over.
        /// </summary>
        private bool Sub_SaveBill()
        {
            ClsOF_VisitorPlanBillSub oSub = new ClsOF_VisitorPlanBillSub();
            BillNew = new ClsOF_VisitorPlanBill();            
            lblCaption.Focus();
            if (!Sub_AllowSave()) return false;
            // In Edit mode the existing HInterID is carried over so ModifyBill updates that
            // record. In Add mode it keeps BillNew's default.
            if (BillStatus == ClsPub.Enum_BillStatus.OStatus_Edit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;                    
            else if (BillStatus == ClsPub.Enum_BillStatus.OStatus_Modify)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            int i;
            //单据记录年月

            bool bRet;

            string sErrorInfo = "";
            int iYear = 0;
            int iPeriod = 0;
            // Year and period are derived from the bill date, and the save stops with the helper's
            // message if that date is not allowed.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref sErrorInfo))
            {
                MessageBox.Show(sErrorInfo, "提示");
                return false;
            }
            else
            {
                BillNew.omodel.HYear = iYear;
                BillNew.omodel.HPeriod = iPeriod;
            }
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
          
           
            
           
            // Header text is copied through ClsPub.isStrNull, and the visitor count is converted
            // with ClsPub.isLong.
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HCusName = ClsPub.isStrNull(txtHCusName.Text);
            BillNew.omodel.HCusQty = ClsPub.isLong(txtHCusQty.Text);
            BillNew.omodel.HVisitorBDate = ClsPub.isStrNull(dtpHVisitorBDate.Text);
            BillNew.omodel.HVisitorEDate = ClsPub.isStrNull(dtpHVisitorEDate.Text);
            BillNew.omodel.HVisitorName1 = ClsPub.isStrNull(txtHVisitorName1.Text);
            BillNew.omodel.HVisitorName2 = ClsPub.isStrNull(txtHVisitorName2.Text);
            BillNew.omodel.HVisitorName3 = ClsPub.isStrNull(txtHVisitorName3.Text);
            BillNew.omodel.HVisitorName4 = ClsPub.isStrNull(txtHVisitorName4.Text);
            BillNew.omodel.HVisitorName5 = ClsPub.isStrNull(txtHVisitorName5.Text);
            BillNew.omodel.HVisitorName6 = ClsPub.isStrNull(txtHVisitorName6.Text);
            BillNew.omodel.HLinkPhone1 = ClsPub.isStrNull(txtHLinkPhone1.Text);
            BillNew.omodel.HLinkPhone2 = ClsPub.isStrNull(txtHLinkPhone2.Text);
            BillNew.omodel.HLinkPhone3 = ClsPub.isStrNull(txtHLinkPhone3.Text);
            BillNew.omodel.HLinkPhone4 = ClsPub.isStrNull(txtHLinkPhone4.Text);
            BillNew.omodel.HLinkPhone5 = ClsPub.isStrNull(txtHLinkPhone5.Text);
            BillNew.omodel.HLinkPhone6 = ClsPub.isStrNull(txtHLinkPhone6.Text);
            //单据表身             
            BillNew.DetailColl = new List<ClsOF_VisitorPlanBillSub>();
            // Only rows whose 负责人 cell is non-blank are saved, the same test IsNullRow uses for
            // validation.
            for (i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isStrNull(grdMain.Rows[i].Cells[HEmpNameCol].Value) != "")
                {
                    ClsOF_VisitorPlanBillSub oSub1 = new ClsOF_VisitorPlanBillSub();
                    // The entry ID is the grid row position plus one, not the stored HEntryID
                    // cell. If rows 0 and 2 are filled and row 1 is blank, the saved IDs are 1 and
                    // 3.
                    oSub1.HEntryID = i + 1;
                    oSub1.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oSub1.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oSub1.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oSub1.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oSub1.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oSub1.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oSub1.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    oSub1.HCloseMan = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCloseManCol].Value);
                    oSub1.HEntryCloseDate = ClsPub.isDate(grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    oSub1.HCloseType = ClsPub.isBool(grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    oSub1.HBDate = ClsPub.isStrNull(grdMain.Rows[i].Cells[HBDateCol].Value);
                    oSub1.HBTime = ClsPub.isStrNull(grdMain.Rows[i].Cells[HBTimeCol].Value);
                    oSub1.HEDate = ClsPub.isStrNull(grdMain.Rows[i].Cells[HEDateCol].Value);
                    oSub1.HETime = ClsPub.isStrNull(grdMain.Rows[i].Cells[HETimeCol].Value);
                    oSub1.HNote = ClsPub.isStrNull(grdMain.Rows[i].Cells[HNoteCol].Value);
                    oSub1.HEmpName = ClsPub.isStrNull(grdMain.Rows[i].Cells[HEmpNameCol].Value);
                    oSub1.HMsgUser = ClsPub.isStrNull(grdMain.Rows[i].Cells[HMsgUserCol].Value);
                    oSub1.HMsgTime = ClsPub.isStrNull(grdMain.Rows[i].Cells[HMsgTimeCol].Value);
                    oSub1.HMsgEndFlag = ClsPub.isStrNull(grdMain.Rows[i].Cells[HMsgEndFlagCol].Value);
                    BillNew.DetailColl.Add(oSub1);
                }
            }

            //上传到服务器数据库

            if (BillStatus == ClsPub.Enum_BillStatus.OStatus_Add)
            {
                // Add mode inserts the bill, and every other mode updates the record with
                // BillNew's HInterID.
                bRet = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bRet = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (bRet)
            {
                BillChange = true;                
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                if (BillStatus == ClsPub.Enum_BillStatus.OStatus_Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.OStatus_View;
                    // After an insert, BillNew's HInterID is copied into BillOld and the bill is
                    // reloaded from the database, so the screen shows the stored record and its
                    // audit fields.
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if(BillStatus == ClsPub.Enum_BillStatus.OStatus_Edit)
                {
                    // After an edit the mode returns to View without a reload, so the screen keeps
                    // the values as they were typed.
                    BillStatus = ClsPub.Enum_BillStatus.OStatus_View;
                }
                // Called on both success paths so the buttons match the new mode.
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }

        }
        
        #region 表格初始化
        /// <summary>
        /// Rebuilds grdMain with one column per index constant, then sets headers and hides the
        /// bookkeeping columns. Callers reach it through Sub_ClearBill.
        /// </summary>
        private void initGrid()//表格初始化
        {
            // Must stay at least one more than the largest column constant; HEntryIDCol is 21.
            grdMain.ColumnCount = 22;
            // The shared first-stage setup is keyed by this form's name, the same key SaveGrid and
            // DefaultGridView use for column widths.
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HBDateCol].HeaderText = "开始日期";
            grdMain.Columns[HBTimeCol].HeaderText = "开始时间";
            grdMain.Columns[HEDateCol].HeaderText = "结束日期";
            grdMain.Columns[HETimeCol].HeaderText = "结束时间";
            grdMain.Columns[HNoteCol].HeaderText = "接待内容";
            grdMain.Columns[HEmpNameCol].HeaderText = "负责人";
            grdMain.Columns[HMsgUserCol].HeaderText = "被提醒人";
            grdMain.Columns[HMsgTimeCol].HeaderText = "预计提醒时间";
            grdMain.Columns[HMsgEndFlagCol].HeaderText = "提醒完毕";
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

            // Tag, sequence, remark, source, relation, close and entry-ID columns are hidden. The
            // cells still hold data and are read on save.
            grdMain.Columns[HSnoCol].Visible = false;
            grdMain.Columns[HRemarkCol].Visible = false;
            grdMain.Columns[HSourceInterIDCol].Visible = false;
            grdMain.Columns[HSourceBillNoCol].Visible = false;
            grdMain.Columns[HSourceEntryIDCol].Visible = false;
            grdMain.Columns[HSourceBillTypeCol].Visible = false;
            grdMain.Columns[HRelationQtyCol].Visible = false;
            grdMain.Columns[HRelationMoneyCol].Visible = false;
            grdMain.Columns[HEntryCloseDateCol].Visible = false;
            grdMain.Columns[HCloseTypeCol].Visible = false;
            grdMain.Columns[HCloseManCol].Visible = false;
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HEntryIDCol].Visible = false;



            // Joins the visible detail column indexes with commas. With the constants above,
            // ColWid becomes "2,3,4,5,6,7,8,9,10,11", and RowHei below becomes "16".
            string[] ColIdx = new string[] {HBDateCol.ToString(),"," ,HBTimeCol.ToString(),
                    "," ,HEDateCol.ToString(),"," ,HETimeCol.ToString(),
                    "," ,HNoteCol.ToString(),"," ,HEmpNameCol.ToString(),
                    "," ,HMsgUserCol.ToString(),"," ,HMsgTimeCol.ToString(),
                    "," ,HMsgEndFlagCol.ToString(),"," ,HRemarkCol.ToString()};
            string ColWid = string.Concat(ColIdx);
            string RowHei = HRelationQtyCol.ToString();
            Xt_BaseBillFun.initGridLast(ColWid, RowHei, oSumGrid);
        }


        #endregion

        #region 表格方法

        private void RowCount(int sRow, int sTag)
        {
        }

        /// <summary>
        /// Returns false for the 负责人 column without touching oSumGrid. Any other column clears
        /// oSumGrid.EditStatus and returns true.
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            int sRow = oCell.Row;
            int sCol = oCell.Col;
            if (sCol == HEmpNameCol)
            {
                return false;
            }
            oSumGrid.EditStatus = false;
            return true;
        }


        /// <summary>
        /// 验证表格本行记录是否正确
        /// </summary>
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();

            int irecCnt = 0;//recordCnt记录数列
            // Returns true for every row, so the branch that tests it in grdMain_CellLeave does
            // nothing.
            return true;
        }

        /// <summary>
        /// 判断本行是否全部录入完毕。
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>

        private bool IsNullRow(int Row)
        {
            // A row counts as empty only when its 负责人 cell is blank; text in any other cell does
            // not count.
            if (ClsPub.isStrNull(grdMain.Rows[Row].Cells[HEmpNameCol].Value) == "")
            {
                return true;
            }
            return false;
        }


        #endregion

        #region 表格事件

        /// <summary>
        /// Cancels the edit when Xt_BaseBillFun.AllowEdit returns true for the current column, so a
        /// true result from that helper means the cell stays read-only.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int sCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, sCol))
            {
                
                e.Cancel = true;
            }            
        }

        /// <summary>
        /// Keeps the summary strip aligned with grdMain as it scrolls, then shows the current row.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }       

        /// <summary>
        /// The text-box editor that DataGridView hands out in EditingControlShowing has its KeyDown
        /// handler removed here. Without this, each new edit would add one more copy of the
        /// handler.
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
            // Nothing is checked in View mode.
            if (!grdStatus) return;

            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
                
            }
        }

        /// <summary>
        /// Refreshes grdSum after a column width change in grdMain.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        #endregion
        /// <summary>
        /// Holds the active text-box editor from EditingControlShowing until CellEndEdit, so the
        /// KeyDown handler can be detached from that same object.
        /// </summary>
        DataGridViewTextBoxEditingControl EditingControl;

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                // Only text-box editors are tracked; other editor types get no KeyDown hook.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = e.Control as DataGridViewTextBoxEditingControl;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }


        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// A change in row-header width also refreshes the summary grid.
        /// </summary>
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Lets the user pick a template. Only when the dialog returns OK is the report built and
        /// previewed. The dialog is disposed either way.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp f = new Gy_OpenTmp();
            f.sBillName = ModName;
            f.sBillModel = this.ModCaption;
            f.ShowDialog();
            if (f.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(f.sOpenTmp);
                Report.PrintPreview(true);
            }
            f.Dispose();
        }



        /// <summary>
        /// Fills the report's header fields by name from the screen. The "部门" field takes
        /// txtHVisitorName2's text. A field missing from the template raises an exception, which is
        /// shown as a header print error instead of being passed on.
        /// </summary>
        void ReportBeforePostRecord()
        {
            try
            {
                //表头验证和主表赋值 
                Report.FieldByName("单据号").AsString = txtHBillNo.Text;
                Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
                Report.FieldByName("部门").AsString = txtHVisitorName2.Text;
                Report.FieldByName("表头备注").AsString = txtHRemark.Text;
               
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败!表头：" + ex.Message);
            }
        }

        /// <summary>
        /// Hands grdMain, the hidden grdPrint and HEmpNameCol to Utility.FillRecordToReport for the
        /// detail records. Failures are reported as detail print errors.
        /// </summary>
        private void ReportFetchRecordByDataTable()//从表格取值
        {
            try
            {
                Utility.FillRecordToReport(Report, grdMain, grdPrint, HEmpNameCol);
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败!表体：" + ex.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object is built per print or preview, so its handlers attach to that
            // object only. The template is read from the Report folder under AppPath.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        /// <summary>
        /// Opens the template dialog on its own for template settings; its result is not used here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp f = new Gy_OpenTmp();
            f.sBillName = ModName;
            f.sBillModel = this.ModCaption;
            f.ShowDialog();
            f.Dispose();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            
            // Same flow as yl_Click but prints instead of previewing.
            BLL.Gy_OpenTmp f = new Gy_OpenTmp();
            f.sBillName = ModName;
            f.sBillModel = this.ModCaption;
            f.ShowDialog();
            if (f.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(f.sOpenTmp);
                Report.Print(true);
            }
            f.Dispose();
        }

        private void FillSelectData(List<BillSelect> oList)
        {
           
        }

        /// <summary>
        /// Copies values from the first row of oTable, whatever i is, into grid row i. Cell 0
        /// (HTagCol) gets "*", and cells 2 to 10 line up with HBDateCol through HMsgEndFlagCol. It
        /// also sets txtHVisitorName2's Tag and Text from the department columns.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)
        {
            //部门
            txtHVisitorName2.Tag = oTable.Rows[0]["HDeptID"].ToString();
            txtHVisitorName2.Text = oTable.Rows[0]["部门名称"].ToString();           
            grdMain.Rows[i].Cells[0].Value = "*";
            grdMain.Rows[i].Cells[2].Value = oTable.Rows[0]["开始日期"].ToString();
            grdMain.Rows[i].Cells[3].Value = oTable.Rows[0]["开始时间"].ToString();
            grdMain.Rows[i].Cells[4].Value = oTable.Rows[0]["结束日期"].ToString();
            grdMain.Rows[i].Cells[5].Value = oTable.Rows[0]["结束时间"].ToString();
            grdMain.Rows[i].Cells[6].Value = oTable.Rows[0]["接待内容"].ToString();
            grdMain.Rows[i].Cells[7].Value = oTable.Rows[0]["负责人"].ToString();
            grdMain.Rows[i].Cells[8].Value = oTable.Rows[0]["被提醒人"].ToString();
            grdMain.Rows[i].Cells[9].Value = oTable.Rows[0]["预计提醒时间"].ToString();
            grdMain.Rows[i].Cells[10].Value = oTable.Rows[0]["提醒完毕"].ToString();
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // On a successful pick the department name goes into txtHVisitorName2 and its item ID
            // into the Tag. Otherwise only the text is cleared.
            ClsGy_Department_View omodel = new ClsGy_Department_View();
            if (omodel.RefreshView())
            {
                txtHVisitorName2.Text = omodel.omodel.HName;
                txtHVisitorName2.Tag = omodel.omodel.HItemID.ToString();
            }
            else
            {
                txtHVisitorName2.Text = "";
            }
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            // A blank txtHVisitorName2 resets its Tag to "0".
            if (txtHVisitorName2.Text.Trim() == "")
            {
                txtHVisitorName2.Tag = "0";
            }
        }

        /// <summary>
        /// The 其他 drop-down items call the same routines as the toolbar buttons, so both paths
        /// share one set of permission and rule checks.
        /// </summary>
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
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
            Gy_GridView_Hide f = new Gy_GridView_Hide();
            f.KeyItem = this.Name;
            f.oGrd = grdMain;
            f.ShowDialog();
            // Runs after the dialog closes, so the hidden-column settings saved for this form are
            // applied to grdMain right away.
            Pub_Class.ClsPub.HideGridView(this.grdMain, this.Name, Pub_Class.ClsPub.AppPath);
            f.Dispose();
        }

       
    }
}
