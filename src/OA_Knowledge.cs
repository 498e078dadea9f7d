/*
 * Runs a single-record editing screen for health-tip notices. It loads one stored record at a time
 * into BillOld through first, previous, next and last lookups, lets the user create, copy or edit
 * it, and writes it back through a freshly built BillNew on save. BillStatus is the shared state
 * that every action sets; Sub_OperStatus reads it, together with the checker, closer and voider
 * labels, to enable toolbar buttons and show a status stamp. Approve, undo approval, close,
 * restore, void and restore normal all run the same chain: a permission check, an Xt_BaseBillFun
 * rule check, a database call keyed by BillOld's HInterID, then Sub_ShowBill. A one-shot timer
 * finishes start-up after Load, and a template dialog picks the Grid++Report layout for preview
 * and print.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

using Pub_Class;
using BLL;
using DBUtility;
using Model;
using DAL;
using gregn6Lib;

namespace DORRENOR
{
    public partial class OA_Knowledge :Form
    {
        #region Variable-Mod
        /// <summary>
        /// Fixed column positions in grdMain. initGrid titles and hides columns by these indices
        /// and passes HRemarkCol and HTagCol to initGridLast, so changing a value moves that column
        /// for every user of the constant.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;//序号

        //记录单据子内码
        public const short HEntryIDCol = 2;
        //存储备注
        public const short HRemarkCol = 3;

        //##################源单类型与源单内码相关参数####################################

        //源单主内码
        public const short HSourceInterIDCol = 4;
        //源单子内码
        public const short HSourceEntryIDCol = 5;
        //源单单号
        public const short HSourceBillNoCol = 6;
        //源单类型
        public const short HSourceBillTypeCol = 7;

        //用于统计关联数量--这个数量由生单产生
        public const short HRelationQtyCol = 8;
        //用于统计关联金额--这个金额由生单产生
        public const short HRelationMoneyCol = 9;
        //行关闭--如果关联交易关闭则该行由系统自动关闭
        public const short HCloseManCol = 10;
        /// <summary>
        /// Row close date column, titled "关闭时间" in initGrid.
        /// </summary>
        public const short HEntryCloseDateCol = 11;
        //行关闭方式--如果启用手工关闭则启用该项
        public const short HCloseTypeCol = 12;
        //#####################################################################
        #endregion
        //===============================================================
        #region Variable-Private

        private DataGridViewTextBoxEditingControl EditingControl;

        //==============================================
        //报表变量定义
        private GridppReport Report;


        #endregion
        //===============================================================
        #region Variable-Public
        public ClsOA_Knowledge BillNew = new ClsOA_Knowledge();
        /// <summary>
        /// BillOld holds the record currently loaded; navigation, edit, delete and the lifecycle
        /// actions all take its HInterID. BillNew is rebuilt from scratch on every save, so it
        /// never carries values from an earlier attempt.
        /// </summary>
        public ClsOA_Knowledge BillOld = new ClsOA_Knowledge();

        /// <summary>
        /// Passed as sBillName to the template dialog in preview, print and setup, with ModCaption
        /// as sBillModel.
        /// </summary>
        public const string ModName = "4515";
        public const string ModCaption = "健康小知识";
        /// <summary>
        /// Set to true by saves, by the lifecycle actions and on the delete path.
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// Current screen mode. Sub_OperStatus switches on it and has a case only for Exe_Status,
        /// Exe_New and Exe_Editting.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus = new ClsPub.Enum_BillStatus();
        //记录主键
        public Int64 KeyID;
        public const String ModRightName = "OA_Knowledge";
        /// <summary>
        /// Permission names checked through ClsPub.Security_Log. The delete path checks the Edit
        /// name, approve and undo approval check the Check name, close and restore check the Close
        /// name, and void and restore normal check the Delete name.
        /// </summary>
        public const String ModRightNameEdit = "OA_Knowledge_Edit";
        public const String ModRightNameCheck = "OA_Knowledge_Check";
        public const String ModRightNameClose = "OA_Knowledge_Close";
        public const String ModRightNameDelete = "OA_Knowledge_Delete";
        public const String ModRightNameMoney = "OA_Knowledge_Money";
        public const String ModRightNameQty = "OA_Knowledge_Qty";

        //控制单元格的只读状态
        //false表示只读
        public Boolean grdStatus;

        /// <summary>
        /// Binds grdMain and grdSum together once Load has wired it. The grid events pass it to
        /// Xt_BaseBillFun.SetSumGrid so the summary row follows column widths and scrolling.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();


        private FrmMonthCalendar oSelectDate = new FrmMonthCalendar();
        #endregion
        //===============================================================
        #region Procedure-public
        public OA_Knowledge()
        {
            // The designer setup enables timer1, whose first tick finishes start-up after Load has
            // wired the grids.
            InitializeComponent();
        }

        //清空单据
        public void Sub_ClearBill()
        {
            // Clears the input controls inside gbUp, then resets the audit labels in panel2 by
            // hand, with the maker preset to the current user. initGrid rebuilds grdMain's columns
            // last.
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
        /// Reloads BillOld from the database by its key before testing anything, so the approval
        /// and status tests see the stored state rather than what was loaded earlier. Each failed
        /// test shows a message and leaves the mode unchanged.
        /// </summary>
        private void Sub_EditBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sReturn = "";

            //检查是否有错误
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturn))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            // HBillStatus values above 1 block editing. For example, a stored status of 2 stops
            // here even when no checker is set.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }

            //如果单据已被使用则控制不能编辑
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许修改", "提示");
                return;
            }



           
            // The mode must be set before Sub_OperStatus runs, because it reads the mode to enable
            // save and abandon and to unlock gbUp.
            BillStatus = ClsPub.Enum_BillStatus.Exe_Editting;

           
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number stays locked during an edit; only new and copied records leave
            // txtHBillNo enabled.
            txtHBillNo.Enabled = false;

        }

        /// <summary>
        /// Checks the Edit permission first. It then runs the same fresh reload and guards as
        /// Sub_EditBill, plus Fun_AllowDeleteBill and a confirmation, before anything is removed.
        /// </summary>
        private void Sub_DeleteBill()
        {
            //检查是否具备相应的权限
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
                return;

            string sReturn = "";

            //检查是否有错误
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturn))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            //如果单据已经审核则不允许删除
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }

            //如果单据处于不可删除状态则不允许删除
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                return;
            }

            //如果单据已被使用则控制不能删除
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // After deletion BillOld is replaced by an empty object, while txtHBillNo
                    // still shows the deleted number. Sub_Next then looks for the record after
                    // that number and Sub_Prev for the one before it. The screen is cleared only
                    // if both leave BillOld's HInterID at 0.
                    BillOld = new DAL.ClsOA_Knowledge();
                    Sub_Next();
                    if(BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if(BillOld.omodel.HInterID == 0)
                    {
                        //如果没有单据则清空
                        Sub_ClearBill();
                    }
                    // Returns to view mode whether a neighbouring record was found or the screen
                    // was cleared, so the toolbar matches what is now shown.
                    BillStatus = ClsPub.Enum_BillStatus.Exe_Status;
                    Sub_OperStatus();
                }
            }
        }
        //保存GRID布局
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current column layout under this form's Name; mrlk restores the default
            // layout.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        //对主体打表增行
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row add and delete go through oSumGrid so the summary grid stays in step with
            // grdMain.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }
        //对主体打表删行
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        //默认GRID布局
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name   );
        }

        private void Sub_AbandonBill()
        {
            // Only a new or edited record can be abandoned. After confirmation Sub_First reloads
            // the first stored record from the database, discarding the unsaved input, or starts a
            // blank new record when none exists.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Exe_New:
                case ClsPub.Enum_BillStatus.Exe_Editting:
                    if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        Sub_First();
                    }
                    break;
                default:
                    break;
            }
        }

        private void OA_Knowledge_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel gray underline beneath each audit label on panel2. Label
            // coordinates are relative to panel2, so the line for txtHMaker at (104, 14) with size
            // 98×15 runs from (104, 29) to (202, 29).
            Graphics G = panel2.CreateGraphics();

            Pen P = new Pen(Color.Gray);
            P.Width = 1;

            G.DrawLine(P, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            G.DrawLine(P, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            G.DrawLine(P, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            G.DrawLine(P, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            G.DrawLine(P, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            G.DrawLine(P, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            G.DrawLine(P, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            G.DrawLine(P, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            G.DrawLine(P, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            G.DrawLine(P, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            P.Dispose();
            G.Dispose();
        }

        private void Sub_ControlLocation()
        {
        }

        private void OA_Knowledge_Load(object sender, EventArgs e)
        {
            // NoCol tells oSumGrid which grdMain column holds the row number (HSnoCol, 1). The
            // record itself is not loaded here but on timer1's first tick.
            oSumGrid.NoCol = HSnoCol;

            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = OA_Knowledge.ModCaption;
            this.lblCaption.Text = OA_Knowledge.ModCaption;

        }


        /// <summary>
        /// 按分页SQL语言先取到当前用户的首张单据
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.Exe_Status;

            // A fresh BillOld is created so nothing from the previous record feeds the lookup.
            // With no stored record at all, Sub_First falls through to a blank new record.
            BillOld = new DAL.ClsOA_Knowledge();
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
        /// 按分页SQL语言先取到当前用户的上张单据
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.Exe_Status;

            // The lookup is anchored on the number shown in txtHBillNo, not on BillOld's key. If
            // nothing earlier exists, Sub_ShowBill is not called and the current record stays on
            // screen.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 按分页SQL语言取到当前用户的下张单据
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Exe_Status;

            // Same anchoring as Sub_Prev, searching forward from the shown bill number.
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 按分页SQL语言到当前用户的末张单据
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Exe_Status;

            // Like Sub_First, this replaces BillOld before the lookup. When the lookup fails it
            // shows nothing and does not start a new record.
            BillOld = new DAL.ClsOA_Knowledge();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }

        }

        /// <summary>
        /// Approval checks the Check permission and applies Fun_AllowCheckBill to BillOld as
        /// currently held in memory. On success Sub_ShowBill runs so the labels and toolbar reflect
        /// the change; on failure the reason returned through ClsPub.sExeReturnInfo is shown.
        /// </summary>
        private void Sub_CheckBill()
        {
            ////检查是否具备相应的权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
                return;

            string sReturn = "";
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许审核", "提示");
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
        /// Undo approval shares the Check permission with approval. Fun_AllowAbandonCheckBill
        /// decides whether the record may go back, and success takes the same Sub_ShowBill path.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            ////检查是否具备相应的权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
                return;

            string sReturn = "";
            //如果单据已被关闭则控制不能反审
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许反审核", "提示");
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
        /// Closing and its reverse, Sub_Cancel, both require the Close permission.
        /// </summary>
        private void Sub_CloseBill()
        {
            ////检查是否具备相应的权限
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
                return;

            string sReturn = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许关闭", "提示");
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
        /// Reverses a close. The reason from Fun_AllowCancelBill is shown ahead of the refusal text
        /// when the rule says no.
        /// </summary>
        private void Sub_Cancel()
        {
            ////检查是否具备相应的权限
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
                return;

            string sReturn = "";

            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许恢复", "提示");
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
        /// Voiding and restoring to normal both require the Delete permission. Once a record is
        /// voided, Sub_OperStatus turns off every editing and lifecycle button except zc.
        /// </summary>
        private void Sub_Cancelltion()
        {
            //检查是否具备相应的权限
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
                return;

            string sReturn = "";

            //如果单据已被关闭则控制不能作废
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许作废", "提示");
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
        /// Restores a voided record; success is followed by the same Sub_ShowBill refresh.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            ////检查是否具备相应的权限
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
                return;

            string sReturn = "";

            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sReturn))
            {
                MessageBox.Show(sReturn + "，不允许恢复正常", "提示");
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
        #endregion
        //===============================================================
        #region 工具栏按钮
        private void xz_Click(object sender, EventArgs e)
        {
            // Each toolbar handler below only forwards to its Sub_ routine. Which buttons are
            // clickable at any moment is decided by Sub_OperStatus.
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
            // Closing runs OA_Knowledge_FormClosing, which also saves the grid layout.
            this.Close();
        }
        #endregion

        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Locks or unlocks every header input at once through gbUp. It also switches grdMain
            // between ClsPub.EditColor and ClsPub.ViewColor as the visible cue.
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

        void Sub_CopyBill()
        {
            // Copying keeps the subject, details, remark, date and publisher already on screen and
            // only switches to new mode. Saving then inserts them as a new record under the
            // freshly generated number, while BillOld still holds the source record.
            BillStatus = ClsPub.Enum_BillStatus.Exe_New;
            Sub_OperStatus();

            //编号是可以被编辑。 
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);


            //其他属性完全清空。
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            // The maker is preset to the current user. The checker, close, void and update labels
            // are blanked because the copy has not gone through those steps.
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = "";

            txtHChecker.Text ="";
            
            txtHCheckDate.Text = "";

            txtHCloseMan.Text ="";
            
            
            txtHCloseDate.Text ="";

            txtHDeleteMan.Text="";
            
            txtHDeleteDate.Text="";
            
            txtHUpDater.Text = "";
            
            txtHUpDateDate.Text="";
            
        }

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is switched off first so this start-up step runs only once. With the
            // Windows Forms default interval of 100 ms, it fires shortly after the form is shown.
            this.timer1.Enabled = false;
            Sub_ControlLocation();
            // BillStatus is public, so a caller that sets it to Exe_Status before showing the form
            // gets Sub_ShowBill instead of a blank new record.
            if (BillStatus == ClsPub.Enum_BillStatus.Exe_Status)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        private void OA_Knowledge_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves grdMain's column layout under the form's Name on every close, including closes
            // from tc.
            BillStatus = ClsPub.Enum_BillStatus.Exe_New;
            {
                Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
            }
        }

        private void Sub_AddBill()
        {
            // Both bill objects are replaced so neither the last saved key nor the loaded record
            // carries into the new one.
            BillNew = new DAL.ClsOA_Knowledge();
            BillOld = new DAL.ClsOA_Knowledge();

            BillStatus = ClsPub.Enum_BillStatus.Exe_New;


            Sub_OperStatus();
            Sub_ClearBill();

            // Sub_ClearBill empties gbUp, which contains txtHBillNo, so the new number must be
            // generated after it or it would be wiped.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);


            // The number field is unlocked so the generated number can be overwritten.
            // Sub_AllowSave later rejects a duplicate.
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        public void Sub_OperStatus()
        {
            // Sets every toolbar button for the current mode. In view mode it also reads the
            // checker, closer and voider labels, so it must run after those labels show the
            // current record.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Exe_Status:
                    this.yl.Enabled = true;
                    this.xz.Enabled = true;
                    {
                            this.xg.Enabled = true;
                            this.sc.Enabled = true;
                    }
                    this.AddRow.Enabled = false;
                    this.DelRow.Enabled = false;
                    this.bc.Enabled = false;
                    this.fq.Enabled = false;
                    sz.Enabled = true;
                    syz.Enabled = true;
                    xyz.Enabled = true;
                    mz.Enabled = true;
                    {
                        this.tc.Enabled = true;
                    }
                    fz.Enabled = true;

                    // There are three exclusive approval states. No checker allows approve, edit
                    // and delete; checked but not closed allows undo approval and close; otherwise
                    // only restore is enabled. For example, checker "A" with an empty closer lands
                    // in the middle branch and shows the Checked stamp.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;

                        qsh.Enabled = false;

                        gb.Enabled = false;

                        hf.Enabled = false;

                        {
                            xg.Enabled = true;

                            sc.Enabled = true;
                        }


                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;

                        qsh.Enabled = true;

                        gb.Enabled = true;

                        hf.Enabled = false;

                        {
                            xg.Enabled = false;

                            sc.Enabled = false;
                        }


                        pic1.Visible = true;
                        // Image.FromFile throws FileNotFoundException when the stamp file is
                        // missing from the Pic folder under ClsPub.AppPath.
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + "/Pic/" + "Checked.jpg"));
                    }
                    else
                    {
                        sh.Enabled = false;

                        qsh.Enabled = false;

                        gb.Enabled = false;

                        hf.Enabled = true;

                        {
                            xg.Enabled = false;

                            sc.Enabled = false;
                        }

                        pic1.Visible = true;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + "/Pic/" + "Closed.jpg"));
                    }

                    // The void test runs after the approval branches and overrides them. A voided
                    // record has approve, undo, close, restore, edit, delete and row editing all
                    // turned off and shows the Deleted stamp, whatever its approval state.
                    if (txtHDeleteMan.Text.Trim() == "")
                    {
                        zf.Enabled = true;
                        zc.Enabled = false;
                    }
                    else
                    {
                        zf.Enabled = false;
                        zc.Enabled = true;
                        {
                            xg.Enabled = false;

                            sc.Enabled = false;
                        }
                     
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;

                        pic1.Visible = true;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + "/Pic/" + "Deleted.jpg"));

                    }
                    // View mode always ends with gbUp locked and grdStatus false.
                    // grdMain_CellLeave then returns early, and AllowEdit receives false.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // New and edit modes set the same buttons: only save, abandon, row add and delete,
                // and exit stay usable. Navigation is off, so unsaved input cannot be replaced by
                // moving to another record.
                case ClsPub.Enum_BillStatus.Exe_New:
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    this.gb.Enabled = false;
                    this.hf.Enabled = false;
                    this.zf.Enabled = false;
                    this.zc.Enabled = false;
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;


                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    this.fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                case ClsPub.Enum_BillStatus.Exe_Editting:
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;
                    this.DelRow.Enabled = true;
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    this.gb.Enabled = false;
                    this.hf.Enabled = false;
                    this.zf.Enabled = false;
                    this.zc.Enabled = false;
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;

               
                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    this.fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
            }
        }

        /// <summary>
        /// Shows BillOld's article: the reverse of Sub_SaveBill, header controls, then the toolbar
        /// state.
        /// </summary>
        public void Sub_ShowBill()
        {
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHEmpID.Text = oEmp.GetInfoByID(BillOld.omodel.HEmpID) ? oEmp.omodel.HName : "";
            txtHEmpID.Tag = BillOld.omodel.HEmpID.ToString();
            txtHContext.Text = BillOld.omodel.HContext;
            txtHDescription.Text = BillOld.omodel.HDescription;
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
            Sub_OperStatus();
        }

        private Boolean Sub_AllowSave()
        {
            // The publisher is judged by txtHEmpID.Tag, not by its text. The tag becomes "0"
            // whenever the box is blank, so a blank publisher is refused, while typing over a
            // picked name leaves the earlier tag in place.
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                MessageBox.Show("发布人没有选择！", "提示");
                return false;
            }

  
           
            //检查保存时是否存在重复单据号
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                // The duplicate test gets the trimmed number plus the current mode and BillOld's
                // key. A hit stops the save before anything is written.
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            Boolean bGridRow = true;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    bGridRow = true;
                    break;
                }
            }



            return true;
        }

        /// <summary>
        /// /存盘有两步操作:
        /// 1.调用SaveBill存储单据数据到ClsOA_Knowledge类对象
        /// 2.调用ClsOA_Knowledge类对象存储数据到数据库


        /// </summary>
        /// <returns></returns>
        private Boolean Sub_SaveBill()
        {
            //----------------
            ClsOA_KnowledgeSub mSubModel = new ClsOA_KnowledgeSub();
            // A new BillNew is built for each attempt, so a refused or failed save leaves no
            // filled model behind for the next one.
            BillNew = new DAL.ClsOA_Knowledge();
            //--------------------------

            //结束正在编辑控件
            lblCaption.Focus();
            // All validation runs before the key is carried over or any field is copied, so a
            // refused save changes nothing but the fresh BillNew.
            if (!Sub_AllowSave())
                return false;
            // Edits and copies reuse BillOld's key so ModifyBill updates that stored record. A new
            // record leaves the key for AddBill, whose result is read back after the insert.
            if (BillStatus == ClsPub.Enum_BillStatus.Exe_Editting)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == ClsPub.Enum_BillStatus.Exe_Copy)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            Boolean bResult;
            String strError = "";
            int iYear = 0;
            int iPeriod = 0;
            // The document date must fall into an allowed year and period. Fun_AllowYearPeriod
            // returns both numbers, and its message is shown unchanged when it refuses.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref strError))
            {
                MessageBox.Show(strError, "提示");
                return false;
            }

            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;

            // The publisher key comes from the tag set by the picker; the text fields pass through
            // ClsPub.isStrNull.
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HContext = ClsPub.isStrNull( txtHContext.Text);
            BillNew.omodel.HDescription = ClsPub.isStrNull( txtHDescription.Text);

            BillNew.omodel.HRemark = ClsPub.isStrNull(txtHRemark.Text);

            // Only Exe_New inserts; every other mode goes to ModifyBill with the carried-over key.
            if (BillStatus == ClsPub.Enum_BillStatus.Exe_New)
            {
                bResult = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bResult = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (bResult)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                if (BillStatus == ClsPub.Enum_BillStatus.Exe_New)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Exe_Status;
                    // BillOld takes the key that AddBill left on BillNew, so Sub_ShowBill and
                    // later navigation work on the saved record.
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Exe_Editting)
                {
                    // An edit just returns to view mode; the screen already holds the saved
                    // values, so nothing is reloaded.
                    BillStatus = ClsPub.Enum_BillStatus.Exe_Status;
                }
               
                // Runs in both cases so the toolbar leaves save and abandon and shows the buttons
                // for the saved record.
                Sub_OperStatus();
               
                return true;
            }

            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

            return false;
        }
        #region 下部功能模块
        #region 对Grid单元格中的内容的进行检查及处理
        /// <summary>
        /// Rebuilds grdMain's columns on every clear. It sets 16 columns, titles the positions
        /// named by the H…Col constants and hides the tag and entry-key columns. initGridLast
        /// receives column indices as strings; for example, HRemarkCol 3 becomes "3" and HTagCol 0
        /// becomes "0".
        /// </summary>
        private void initGrid()
        {
            //----------------
            grdMain.ColumnCount = 16;
            //--------------------------
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);

            //tag,snocol
            grdMain.Columns[OA_Knowledge.HSnoCol].HeaderText = "序号";
            

            grdMain.Columns[OA_Knowledge.HRemarkCol].HeaderText = "备注";

            grdMain.Columns[OA_Knowledge.HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[OA_Knowledge.HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[OA_Knowledge.HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[OA_Knowledge.HSourceBillTypeCol].HeaderText = "源单类型";

            grdMain.Columns[OA_Knowledge.HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[OA_Knowledge.HRelationMoneyCol].HeaderText = "关联金额";
            grdMain.Columns[OA_Knowledge.HCloseManCol].HeaderText = "行关闭人";
            grdMain.Columns[OA_Knowledge.HEntryCloseDateCol].HeaderText = "关闭时间";
            grdMain.Columns[OA_Knowledge.HCloseTypeCol].HeaderText = "手工关闭";

            grdMain.Columns[OA_Knowledge.HTagCol].Visible = false;
            grdMain.Columns[OA_Knowledge.HEntryIDCol].Visible = false;

            Xt_BaseBillFun.initGridLast("" + OA_Knowledge.HRemarkCol, "" + OA_Knowledge.HTagCol, oSumGrid);
            
        }

        //行统计
        private void RowCount(int sRow, int sTag)
        {
            
        }




        /// <summary>
        /// 对Grid的单元格的内容进行检查
        /// </summary>
        /// <param name="oCell">一个grid单元格</param>
        /// <returns>正确返回true;错误返回false</returns>
        public Boolean CheckGridCell(Cell oCell)
        {
            // Resets oSumGrid.EditStatus to mark the pending cell edit as handled, and accepts
            // every cell.
            int iRow = oCell.Row;
            int iCol = oCell.Col;

            //设置单据表身单元格正常状态，表示编辑处理已执行
            oSumGrid.EditStatus = false;

            return true;
        }


        /// <summary>
        /// 对Grid的单元格的内容进行整体检查
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private Boolean CheckGridRow(int Row)
        {

            Cell oCell = new Cell();
          
            int iCol = 0;
            return true;
        }


        #endregion
        #region 事件响应代码，如单元格的点击编辑，增行，删行等
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl
 oEdit)
        {
        }

        //判断一行是否为空白行
        //传入参数为GRID的行号

        private Boolean IsNullRow(int Row)
        {
            Boolean result = true;

           
            return result;
        }
        #endregion

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The edit is cancelled when Xt_BaseBillFun.AllowEdit returns true. It receives
            // grdStatus, which is true only in new and edit modes, and the column index.
            int iCol = grdMain.CurrentCell.ColumnIndex;

            //设置单据取消编辑状态
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            }

        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Realigns grdSum with grdMain and refreshes the current-row display after scrolling.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            
            RowCount(e.RowIndex, 0);
            // DataGridView reuses its editing control across cells, so the KeyDown handler added
            // in grdMain_EditingControlShowing is removed here. Otherwise one more handler would
            // be stacked per edit and each key would be forwarded several times.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }


        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // In view mode leaving a cell does nothing. Otherwise the summary is realigned and the
            // row just left, taken from oSumGrid.OldCell, is checked.
            if (!grdStatus)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
                return;
            }



        }

        /// <summary>
        /// 当用户重新调整单张行宽度时，重置汇总Grid的宽度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The editing control can appear with no current cell; nothing is hooked in that case.
            if (grdMain.CurrentCell == null)
            {
                return;
            }

            if (e.Control is DataGridViewTextBoxEditingControl)
            {

                // Only text-box cells are hooked. The stored reference lets grdMain_CellEndEdit
                // detach the same handler later.
                EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                EditingControl.KeyDown += new KeyEventHandler(this.EditingControl_KeyDown);
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {

            // Forwards the key with the current row and column indices to Sub_GridKey.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);

        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion
        //==================================================================
        #region 报表相关代码
        private void yl_Click(object sender, EventArgs e)
        {
            // The template dialog opens with this module's number and caption. Only an OK result
            // loads the chosen template through Sub_SetReport and opens the preview, so Report
            // must be ready once that call returns.
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.iOK)
            {
                Sub_SetReport(frm.sOpenTmp);
                Report.PrintPreview(true);
            }

            frm.Dispose();
        }

        #region 报表设计事件代码

    


        #region 报表事件
        private void ReportBeforePostRecord()
        {
            try
            {
                // Fills the template's header fields by name. If either field cannot be set, the
                // exception is caught and its message is shown after the header prefix.
                Report.FieldByName("单据号").AsString = txtHBillNo.Text;
                // The date goes out through DateTime.ToString(), so its text follows the current
                // culture's default date and time format.
                Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            }
            catch (Exception e)
            {
                MessageBox.Show("打印失败!表头：" + e.Message);
            }
        }

        private void ReportFetchRecordByDataTable()
        {
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }
        #endregion
        #endregion
        #endregion

        private void set_Click(object sender, EventArgs e)
        {
            // Opens the same template dialog as preview and print but ignores its result; nothing
            // is loaded or printed.
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            frm.Dispose();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            // Same flow as preview, ending in Report.Print instead of PrintPreview.
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.iOK)
            {
                Sub_SetReport(frm.sOpenTmp);
                Report.Print(true);
            }

            frm.Dispose();
        }

        private void FillSelectData(List<BillSelect> oList)
        {
            
        }

        private void Sub_WriteInForm(DataTable oTable, int i)
        {
           
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            // On a successful pick the name goes into Text first and the key into Tag second.
            // Setting Text fires txtHEmpID_TextChanged, so the key must be written afterwards or a
            // blank name would reset it to "0".
            DAL.ClsGy_Employee_View view = new ClsGy_Employee_View();
            if (view.RefreshView())
            {
                this.txtHEmpID.Text = view.omodel.HName;
                this.txtHEmpID.Tag = view.omodel.HItemID.ToString();
            }
            else
            {
                // Clearing the text after a cancelled pick fires TextChanged, which sets Tag to
                // "0", so the publisher counts as unset.
                this.txtHEmpID.Text = "";
            }

        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text also trims to empty and resets Tag to "0". Typing a non-empty
            // name leaves any earlier tag unchanged.
            if (txtHEmpID.Text.Trim() == "")
            {
                this.txtHEmpID.Tag = "0";
            }
        }

    }
}
