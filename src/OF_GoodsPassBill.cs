/*
 * Runs the goods pass bill window. It loads one bill at a time into the header controls, switches
 * the toolbar and fields between read, new and edit modes, and sends save, delete and status
 * changes through ClsOF_GoodsPassBill and the shared Xt_BaseBillFun checks. BillOld holds the bill
 * loaded from the database, keyed by omodel.HInterID; every status action, navigation step and
 * reload works through it, while BillNew is rebuilt from the controls on each save. BillStatus is
 * the mode flag: each action sets it, then calls Sub_OperStatus, which reads the audit labels that
 * Sub_ShowBill fills, so the labels must be filled before the toolbar is refreshed.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using Model;
using Pub_Class;
using BLL;
using DAL;

namespace DORRENOR
{
    public partial class OF_GoodsPassBill : Form
    {

        //*************************************************
        //*窗体名称：物品放行单
        //*功能说明：提供修改、删除、新增 、审核、反审核、关闭、反关闭 、
        //*            作废、反作废
        //****************************************************

        //单据列号
        public const short HTagCol = 0;//图标
        public const short HSnoCol = 1;//
        public const short HSourceInterIDCol = 2;//
        public const short HSourceEntryIDCol = 3;//
        public const short HSourceBillNoCol = 4;//
        public const short HSourceBillTypeCol = 5;//
        public const short HRelationQtyCol = 6;//
        public const short HRelationMoneyCol = 7;//
        public const short HCloseManCol = 8;//
        public const short HEntryCloseDateCol = 9;//
        public const short HCloseTypeCol = 10;//
        public const short HEntryIDCol = 11;//

      

        //业务对象定义
        public ClsOF_GoodsPassBill BillNew = new ClsOF_GoodsPassBill();//单据业务对象-新的
        /// <summary>
        /// The bill currently shown. Edit, delete, check, close and void all act on its
        /// omodel.HInterID, and Sub_ShowBill reloads it from the database by that id before filling
        /// the screen.
        /// </summary>
        public ClsOF_GoodsPassBill BillOld = new ClsOF_GoodsPassBill();//单据业务对象-旧的

        //模块常规变量定义
        public const string ModName = "7803";//模块代码
        public const string ModCaption = "物品放行单";//模块名称
        //****************************************************************

        //单据权限名称定义
        public const string ModRightName = "OF_GoodsPassBill";//单据-显示权限
        public const string ModRightNameEdit = "OF_GoodsPassBill_Edit";//单据-修改权限
        public const string ModRightNameCheck = "OF_GoodsPassBill_Check";//单据-审核权限
        public const string ModRightNameClose = "OF_GoodsPassBill_Close";//单据-关闭权限
        public const string ModRightNameDelete = "OF_GoodsPassBill_Delete";//单据-作废权限
        public const string ModRightNameMoney = "OF_GoodsPassBill_Money";//单据-查看金额权限
        public const string ModRightNameQty = "OF_GoodsPassBill_Qty";//单据-查看数量权限

        //*********************************************************************

        public bool BillChange = false;//单据是否修改,true=修改，false=没有修改
        /// <summary>
        /// Drives Sub_OperStatus and Sub_SaveBill. The first timer tick also reads it to choose
        /// between showing BillOld and starting a new bill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;//单据状态
        public Int64 KeyID; //单运行状态主键

        /// <summary>
        /// Load hands it grdMain and grdSum, and the row add and delete buttons pass it to
        /// Xt_BaseBillFun, so those buttons rely on Load having run first.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();//物流计算总計

        /// <summary>
        /// Sub_OperStatus sets it to true in the new and edit modes and to false in read mode;
        /// nothing else in this class reads or writes it.
        /// </summary>
        public bool grdStatus;//grdMain事件处理状态true=启用，false停用

        public OF_GoodsPassBill()
        {
            
            InitializeComponent();
        }

        /// <summary>
        /// Resets the header group and the audit labels. It stamps the current user as maker,
        /// because a cleared bill is about to be entered or refilled.
        /// </summary>
        public void Sub_ClearBill()//清空单据信息
        {
            // Clears every control inside gbUp in one call, so a header field added to that group
            // box is cleared along with the rest.
            Xt_BaseBillFun.Sub_ClearBill(gbUp);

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

            initGrid();
        }
        /// <summary>
        /// Switches to edit mode only after every gate passes. The gates run in order: the edit
        /// right, a fresh reload of the bill, the not-checked test, the status limit, then the
        /// shared edit rule. Any failure returns with the mode unchanged.
        /// </summary>
        private void Sub_EditBill()//编辑单据
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1))
            {
                return;
            }

            string strMsg = "";

            // Reloads from the database so that the checker and status tests see the current
            // stored values rather than what the screen showed earlier.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref strMsg))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Status values above 1 block editing even when the bill has no checker.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref strMsg))
            {
                MessageBox.Show(strMsg + "，不允许修改", "提示");
                return;
            }

            this.BillStatus = ClsPub.Enum_BillStatus.BillEdit;//单据状态=修改状态

            Sub_OperStatus();//操作权限状态

            this.txtHUpDater.Text = ClsPub.CurUserName;//修改人=当前用户名
            // The bill number is locked during edit, so the saved row keeps its number.
            this.txtHBillNo.Enabled = false;//单据号不允许修改
        }

        /// <summary>
        /// Deletion is gated by ModRightNameEdit and the same reload, checker and status tests as
        /// editing, followed by a confirmation prompt. After deleting, it moves to a neighbouring
        /// bill or clears the screen.
        /// </summary>
        private void Sub_DeleteBill()//删除单据
        {

            if (!ClsPub.Security_Log(ModRightNameEdit, 1))
            {
                return;
            }

            string strMsg = "";

            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref strMsg))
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
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref strMsg))
            {
                MessageBox.Show(strMsg + "，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            // ClsPub.sExeReturnInfo is a shared static message buffer that the bill object fills
            // on failure, and its text is shown to the user.
            if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {

                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            BillChange = true;
            MessageBox.Show("删除成功", "提示");

            // txtHBillNo still shows the deleted bill's number, so Sub_Next and then Sub_Prev
            // search relative to it. An HInterID of 0 after both calls is treated as no remaining
            // bill, and the screen is cleared.
            BillOld = new ClsOF_GoodsPassBill();
            Sub_Next();

            if (BillOld.omodel.HInterID == 0)
            {
                Sub_Prev();
            }

            if (BillOld.omodel.HInterID == 0)
            {
                Sub_ClearBill();//清空单据信息
            }

            this.BillStatus = ClsPub.Enum_BillStatus.BillRead;

            Sub_OperStatus();
        }

        /// <summary>
        /// 保存自定义表头布局列宽信息
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves grdMain's column layout under the form's Name key; FormClosing makes the same
            // call on every close.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name); 
        }

        /// <summary>
        /// 增行
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid); 
        }

        /// <summary>
        /// 删行
        /// </summary>
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        /// <summary>
        /// 默认列宽
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// Only acts in new or edit mode; in read mode the button does nothing. Confirming discards
        /// the typed values by jumping to the first bill, which opens a blank new bill if none
        /// exist.
        /// </summary>
        private void Sub_AbandonBill()//放弃单据
        {
            if ((BillStatus == ClsPub.Enum_BillStatus.BillNew) || (BillStatus == ClsPub.Enum_BillStatus.BillEdit))
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        /// <summary>
        /// 绘制底部信息栏下划线
        /// </summary>
        private void OF_GoodsPassBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g;
            // Uses a Graphics created for panel2 rather than e.Graphics, because the labels sit
            // inside panel2 and their coordinates are relative to it; the pen and the Graphics are
            // disposed at the end.
            g = panel2.CreateGraphics();
            Pen p;
            p = new Pen(Color.Gray);
            p.Width = 1;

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
        /// 控件位置
        /// </summary>
        private void Sub_ControlLocation()//窗体自适应
        {

        }


        /// <summary>
        ///加载界面
        /// </summary>
        private void OF_GoodsPassBill_Load(object sender, EventArgs e)
        {
            // Wires the summing helper to the detail grid and the total grid before any row button
            // can be clicked.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;//窗体caption
            lblCaption.Text = ModCaption;
        }
        /// <summary>
        /// Starts from a fresh BillOld. If no first bill exists it falls through to Sub_AddBill, so
        /// an empty table opens in new-bill mode.
        /// </summary>
        private void Sub_First()//首张
        {
            this.BillStatus = ClsPub.Enum_BillStatus.BillRead;
            BillOld = new ClsOF_GoodsPassBill();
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
        /// Reuses the current BillOld and searches from the number in txtHBillNo. When nothing is
        /// found, the screen is left as it was.
        /// </summary>
        private void Sub_Prev() //上张
        {
            this.BillStatus = ClsPub.Enum_BillStatus.BillRead;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()//下张
        {
            this.BillStatus = ClsPub.Enum_BillStatus.BillRead;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Unlike Sub_First, finding no bill here does not start a new one.
        /// </summary>
        private void Sub_Last()//最张
        {
            this.BillStatus = ClsPub.Enum_BillStatus.BillRead;
            BillOld = new ClsOF_GoodsPassBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Each status action follows the same pattern: it checks the right with Security_Log, runs
        /// the matching Xt_BaseBillFun pre-check (which fills strMsg with the reason for a
        /// refusal), calls the action with BillOld's HInterID, then reloads through Sub_ShowBill.
        /// The reload refreshes the audit labels, the stamp image and the toolbar.
        /// </summary>
        private void Sub_CheckBill()//审核单据
        {

            if (!ClsPub.Security_Log(ModRightNameCheck, 1))
            {
                return;
            }

            string strMsg = "";

            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref strMsg))//审核前检查
            {
                MessageBox.Show(strMsg + "，不允许审核", "提示");
                return;
            }
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))//审核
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
        /// Reverses a check under the same right as checking, ModRightNameCheck.
        /// </summary>
        private void Sub_AbandonCheck()//反审核单据
        {
            if (!ClsPub.Security_Log(ModRightNameCheck, 1))
            {
                return;
            }

            string strMsg = "";


            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref strMsg))//反审核前检查
            {
                MessageBox.Show(strMsg + "，不允许反审核", "提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))//反审核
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
        /// Closing and reopening both use ModRightNameClose.
        /// </summary>
        private void Sub_CloseBill()//关闭单据
        {

            if (!ClsPub.Security_Log(ModRightNameClose, 1))
            {
                return;
            }

            string strMsg = "";

            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref strMsg))//关闭前检查
            {
                MessageBox.Show(strMsg + "，不允许关闭", "提示");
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

        private void Sub_Cancel()//反关闭单据
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1))
            {
                return;
            }

            string strMsg = "";

            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref strMsg))//反关闭前检查
            {
                MessageBox.Show(strMsg + "，不允许恢复", "提示");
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
        /// Voiding and restoring a voided bill both use ModRightNameDelete, which is a different
        /// right from the one that gates Sub_DeleteBill.
        /// </summary>
        private void Sub_Cancelltion()//作废单据
        {


            if (!ClsPub.Security_Log(ModRightNameDelete, 1))
            {
                return;
            }

            string strMsg = "";

            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref strMsg))//作废前检查
            {
                MessageBox.Show(strMsg + "，不允许作废", "提示");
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
        /// Restores a voided bill. The pre-check, the action and the failure message follow the
        /// same order as Sub_Cancelltion.
        /// </summary>
        private void Sub_AbandonCancelltion()//反作废单据
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1))
            {
                return;
            }

            string strMsg = "";

            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref strMsg))//反作废前检查
            {
                MessageBox.Show(strMsg + "，不允许恢复正常", "提示");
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
        /// Enabling or disabling gbUp switches every header field at once, and the grid's
        /// background colour marks whether the bill is editable.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)//文本框可编辑状态
        {
            if (TextEnabled)
            {
                this.gbUp.Enabled = true;
                grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                this.gbUp.Enabled = false;
                grdMain.BackColor = ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// Keeps the header values already on screen but takes a fresh bill number and blanks the
        /// audit labels. Because the mode is BillNew, saving calls AddBill and creates a separate
        /// record; BillOld still points at the source bill.
        /// </summary>
        private void Sub_CopyBill() //复制
        {
            BillStatus = ClsPub.Enum_BillStatus.BillNew;
            Sub_OperStatus();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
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
        }

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }


        /// <summary>
        /// A one-shot start-up step: the designer enables the timer, and the first tick disables
        /// it. A caller that sets BillStatus to BillRead before showing the form sees the bill
        /// BillOld points at; any other status opens a blank new bill.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (this.BillStatus == ClsPub.Enum_BillStatus.BillRead)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }

        }

        /// <summary>
        /// Stores the grid column layout every time the form closes, whether or not a bill was
        /// saved.
        /// </summary>
        private void OF_GoodsPassBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.BillNew;
            //保存表头列宽度
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name); 
        }

        /// <summary>
        /// Replaces both bill objects, so no earlier HInterID survives into the new bill. It sets
        /// the mode before clearing, then fills in a generated bill number that the user can still
        /// edit.
        /// </summary>
        private void Sub_AddBill()//新建
        {
            BillNew = new ClsOF_GoodsPassBill();
            BillOld = new ClsOF_GoodsPassBill();
            BillStatus = ClsPub.Enum_BillStatus.BillNew;
            Sub_OperStatus();
            Sub_ClearBill();//清空单据信息
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }


        /// <summary>
        /// Sets which toolbar buttons are enabled for the current BillStatus. In read mode it also
        /// picks the stamp image from the audit labels, so those labels must already hold the
        /// loaded bill's values.
        /// </summary>
        public void Sub_OperStatus()
        //操作状态:新增、修改、删除、浏览
        //            显示取消 、 隐藏
        //交互功能菜单   显示  有效     取消  无效
        {
            switch (BillStatus)
            {
                case (ClsPub.Enum_BillStatus.BillRead):
                    {
                        yl.Enabled = true;
                        xz.Enabled = true;
                        xg.Enabled = true;
                        sc.Enabled = true;

                        bc.Enabled = false;
                        fq.Enabled = false;

                        AddRow.Enabled = false;
                        DelRow.Enabled = false;

                        sz.Enabled = true;
                        syz.Enabled = true;
                        xyz.Enabled = true;
                        mz.Enabled = true;
                        tc.Enabled = true;

                        fz.Enabled = true;

                        // Three cases follow. With no checker, check is allowed and the bill can
                        // be edited. With a checker but no closer, only uncheck is allowed and the
                        // Checked stamp shows. With both a checker and a closer, neither is
                        // allowed and the Closed stamp shows.
                        if (txtHChecker.Text.Trim() == "")//------------------显示审核状态标签
                        {
                            sh.Enabled = true;
                            qsh.Enabled = false;

                            xg.Enabled = true;
                            sc.Enabled = true;
                            pic1.Visible = false;
                            pic1.Image = null;

                        }

                        else if ((txtHCloseMan.Text.Trim() == "") && (txtHChecker.Text.Trim() != ""))//--------关闭标签
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;

                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            // Image.FromFile throws if the file is missing, so Checked.jpg,
                            // Closed.jpg and Deleted.jpg must exist under the Pic folder in
                            // ClsPub.AppPath.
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


                        // A voider name overrides the earlier choices: every edit, row, save and
                        // check button is disabled and the Deleted stamp replaces the others.
                        if (txtHDeleteMan.Text.Trim() == "")
                        {
                        }
                        else//作废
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


                        Sub_LrtextStatus(false);//文本框控制为禁用
                        grdStatus = false;
                        break;
                    }
                // New and edit modes enable the same set of buttons: entry, rows, save and abandon
                // are on; navigation, check, copy, edit and delete are off; the stamp is hidden.
                case (ClsPub.Enum_BillStatus.BillNew):
                    {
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
                        Sub_LrtextStatus(true);//文本框控制为可用

                        grdStatus = true;
                        fz.Enabled = false;
                        pic1.Visible = false;
                        pic1.Image = null;
                        break;
                    }
                case (ClsPub.Enum_BillStatus.BillEdit):
                    {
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
        }


        /// <summary>
        /// Reloads BillOld from the database by its HInterID. On failure it shows the message and
        /// leaves the screen untouched; on success it clears the screen, fills it, then refreshes
        /// the toolbar.
        /// </summary>
        public void Sub_ShowBill()
        //显示单据
        {
            ClsGy_Department_View oGyDepart = new ClsGy_Department_View();
            ClsGy_Employee_View oGyEmployee = new ClsGy_Employee_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();//清空单据信息

            // The employee and department are stored as IDs. Each lookup puts the name in Text and
            // the ID in Tag. When a lookup fails, only Text is blanked, and Tag keeps whatever
            // Sub_ClearBill left.
            if (oGyEmployee.GetInfoByID(BillOld.omodel.HEmpID))
            {
                txtHEmpID.Text = oGyEmployee.omodel.HName;
                txtHEmpID.Tag = oGyEmployee.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHEmpID.Text ="";
            }
            if (oGyDepart.GetInfoByID(BillOld.omodel.HDeptID))
            {
                txtHDeptID.Text = oGyDepart.omodel.HName;
                txtHDeptID.Tag = oGyDepart.omodel.HItemID.ToString().Trim();
            }
            else
            {
                txtHDeptID.Text = "";
            }


            this.dtpHDate.Value = BillOld.omodel.HDate;


            txtHBillNo.Text = BillOld.omodel.HBillNo;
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

            txtHMaterName.Text = BillOld.omodel.HMaterName;
            txtHMaterModel.Text = BillOld.omodel.HMaterModel;
            // The numeric fields are shown with ToString, and Sub_SaveBill parses them back with
            // ClsPub.isDoule.
            txtHQty.Text = BillOld.omodel.HQty.ToString();
            txtHVolume.Text = BillOld.omodel.HVolume.ToString();
            txtHWeight.Text = BillOld.omodel.HWeight.ToString();
            dtpHOutComDate.Value = BillOld.omodel.HOutComDate;
            txtHReason.Text = BillOld.omodel.HReason;
            
            // Must come after the audit labels are filled, because the read-mode button and stamp
            // choices are based on their text.
            Sub_OperStatus();
        }



        /// <summary>
        /// 保存前检查
        /// </summary>
        /// <returns></returns>
        private bool Sub_AllowSave()
        {

            // The picker stores the chosen ID in Tag, and the designer seeds both Tags with "0".
            // The bill is rejected here while isLong reads the Tag as 0.
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("申请人没有选择！", "提示");
                return false;
            }

            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("部门没有选择！", "提示");
                return false;
            }


            // The duplicate-number test receives the mode and BillOld's HInterID as well as the
            // number, so one check serves both new and edited bills.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), this.BillStatus, BillOld.omodel.HInterID))//单据号是否重复
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }
            return true;
        }


        /// <summary>
        /// Builds BillNew from the controls, then calls AddBill in new mode and ModifyBill
        /// otherwise. Returns true only when the write succeeds.
        /// </summary>
        private bool Sub_SaveBill()//保存
        {

            BillNew = new ClsOF_GoodsPassBill();

            // Moves focus off the entry controls before any of their values are read.
            this.lblCaption.Focus();

            if (!Sub_AllowSave())
            {
                return false;
            }


            //***********************************主表
            if (this.BillStatus == ClsPub.Enum_BillStatus.BillEdit)
            {
                // Edits keep the stored bill's id so that ModifyBill updates that row; in new
                // mode, HInterID is left as the fresh object set it.
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            else if (this.BillStatus == ClsPub.Enum_BillStatus.BillCopy)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }

            int YearOut = 0;
            int PeriodOut = 0;
            string strMsg = "";
            // Derives the accounting year and period from the bill date. A date the helper rejects
            // stops the save, and its message is shown.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref YearOut, ref PeriodOut, ref strMsg))
            {
                MessageBox.Show(strMsg, "提示");
                return false;
            }

            BillNew.omodel.HYear = YearOut;
            BillNew.omodel.HPeriod = PeriodOut;

            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();

            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);

            BillNew.omodel.HMaterName = ClsPub.isStrNull(txtHMaterName.Text);
            BillNew.omodel.HMaterModel = ClsPub.isStrNull(txtHMaterModel.Text);
            BillNew.omodel.HQty = ClsPub.isDoule(txtHQty.Text);
            BillNew.omodel.HVolume = ClsPub.isDoule(txtHVolume.Text);
            BillNew.omodel.HWeight = ClsPub.isDoule(txtHWeight.Text);
            BillNew.omodel.HOutComDate = ClsPub.isDate(dtpHOutComDate.Value);
            BillNew.omodel.HReason = ClsPub.isStrNull(txtHReason.Text);


          
            bool mark;//单据保存标志
            if (this.BillStatus == ClsPub.Enum_BillStatus.BillNew)
            {
                mark = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                mark = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }


            if (mark)
            {
                BillChange = true;
                //将状态设置为浏览状态，并显示此单
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // A new bill takes its id from BillNew after AddBill and is reloaded, so the
                // screen shows the stored values and the audit labels. An edited bill only returns
                // to read mode without a reload.
                if (this.BillStatus == ClsPub.Enum_BillStatus.BillNew)
                {
                    this.BillStatus = ClsPub.Enum_BillStatus.BillRead;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (this.BillStatus == ClsPub.Enum_BillStatus.BillEdit)
                {
                    this.BillStatus = ClsPub.Enum_BillStatus.BillRead;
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






        
        private void initGrid()
        {
           
        }

        #region 单据选择Form中返回选择信息
        private void FillSelectData(List<BillSelect> oList)
        {


        }

        private void Sub_WriteInForm(DataTable oTable, int i)//数据已经取出，填写表体数据
        {
            


        }

        #endregion

        #region 基础项目选择事件
       
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            // Opens the employee picker for txtHEmpID; Sub_AllowSave depends on the Tag this
            // leaves on the text box.
            BLL.ClsBaseSelect.SetTextByEmp(this.txtHEmpID);
        }
        private void cmdHEmpID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHEmpID);
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByDept(this.txtHDeptID);
        }

       /// <summary>
       /// Any change to the department text calls Sub_ClearText on the box, including changes made
       /// in code by Sub_ShowBill.
       /// </summary>
       private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(this.txtHDeptID);
        }


       
      


       
        #endregion

        #region 右键菜单

        /// <summary>
        /// The drop-down menu items call the same routines as the toolbar buttons, so they pass
        /// through the same rights checks and pre-checks.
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

        /// <summary>
        /// Opens the column-hiding dialog for grdMain under this form's Name key. After the modal
        /// dialog closes, the saved setting is applied to the grid, then the dialog is disposed.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide oHide = new BLL.Gy_GridView_Hide();
            oHide.KeyItem = this.Name;
            oHide.oGrd = grdMain;
            oHide.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
            oHide.Dispose();
        }
        #endregion



    }
}
