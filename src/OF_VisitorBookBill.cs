/*
 * Edits visitor registration bills: a header of visitor, host employee, department, car and
 * entry/exit times, plus two detail grids, grdSub2 for ID-card rows and grdSub for visitor-pass
 * rows. BillOld holds the bill last loaded from the data layer and is the one that navigation,
 * approval, closing, voiding and deletion act on; BillNew is rebuilt from the screen on every
 * save. BillStatus (Browse, AddNew or Modify) decides through Sub_OperStatus which toolbar buttons
 * and inputs are live, and Sub_ShowBill reloads BillOld by HInterID, repaints every field and ends
 * by calling Sub_OperStatus. The first bill is shown by a one-shot timer tick after Load, not by
 * Load itself, and each state action follows one pattern: permission check, rule helper,
 * data-layer call, then reload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace DORRENOR
{
    public partial class OF_VisitorBookBill : Form
    {
        /// <summary>
        /// Working copy filled from the screen in Sub_SaveBill; it is replaced with a fresh
        /// instance at the start of every save and by Sub_AddBill, so nothing on it outlives one
        /// save.
        /// </summary>
        public DAL.ClsOF_VisitorBookBill BillNew = new DAL.ClsOF_VisitorBookBill();

        /// <summary>
        /// The bill currently displayed; its omodel.HInterID is the key that Sub_ShowBill, the
        /// state actions and the save in Modify mode all use, and the Prev/Next lookups load their
        /// result into this same object.
        /// </summary>
        public DAL.ClsOF_VisitorBookBill BillOld = new DAL.ClsOF_VisitorBookBill();

        // 窗体定义

        public bool BillChange;  // 单据改变标志

        /// <summary>
        /// Drives Sub_OperStatus and the save path: AddNew saves through AddBill, any other status
        /// through ModifyBill, and timer1_Tick uses it to choose between showing BillOld and
        /// starting a new bill.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;

        /// <summary>
        /// Row helper bound to grdSub2 in Load; the AddRow and DelRow buttons act only through it,
        /// so they never touch grdSub.
        /// </summary>
        Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();

        public long KeyID;    //引用其他单

        #region Grid列头定义(明细一：单身)

        /// <summary>
        /// Column positions in grdSub2, the ID-card grid; initGrid sets ColumnCount to 15, which
        /// covers indexes 0 to 14 exactly, so a new column needs both a constant and a larger
        /// count.
        /// </summary>
        public const short HTagCol2 = 0;                                      //选择  

        public const short HSnoCol2 = 1;                                     //行号  

        public const short HCardNameCol2 = 2;                               //身份证姓名

        public const short HIDCardCol2 = 3;                                  //身份证

        public const short HRemarkCol2 = 4;                           //备注

        public const short HSourceInterIDCol2 = 5;                 //源单主内码

        public const short HSourceEntryIDCol2 = 6;                //源单子内码

        public const short HSourceBillNoCol2 = 7;                     //源单单号

        public const short HSourceBillTypeCol2 = 8;               //源单类型   

        public const short HRelationQtyCol2 = 9;                //关联数量

        public const short HRelationMoneyCol2 = 10;                //关联金额

        public const short HCloseManCol2 = 11;              //行关闭人

        public const short HEntryCloseDateCol2 = 12;              //行关闭日期   

        public const short HCloseTypeCol2 = 13;  //手工关闭

        public const short HEntryIDCol2 = 14;                                   //单身序号

        #endregion

        #region Grid列头定义(明细二：物资)

        /// <summary>
        /// Column positions in grdSub, the visitor-pass grid; initGrid sets ColumnCount to 18 for
        /// indexes 0 to 17, and Sub_SaveBill reads these cells by literal index, so renumbering
        /// here must be mirrored there.
        /// </summary>
        public const short HTagCol = 0;                  //选择

        public const short HSnoCol = 1;                  //行号

        public const short HBarCodeCol = 2;                  //访客证条码

        public const short HCardCodeCol = 3;                  //访客证编号

        public const short HBookTimeCol = 4;                   //登记时间

        public const short HOutTimeCol = 5;                   //出厂时间

        public const short HOutFlagCol = 6;                   //是否出厂

        public const short HRemarkCol = 7;                   //备注

        public const short HSourceInterIDCol = 8;                   //源单主内码

        public const short HSourceEntryIDCol = 9;                   //源单子内码

        public const short HSourceBillNoCol = 10;                  //源单单号

        public const short HSourceBillTypeCol = 11;                   //源单类型

        public const short HRelationQtyCol = 12;                   //关联数量

        public const short HRelationMoneyCol = 13;                   //关联金额

        public const short HCloseManCol = 14;                   //行关闭人

        public const short HEntryCloseDateCol = 15;                   //关闭时间

        public const short HCloseTypeCol = 16;                   //手工关闭

        public const short HEntryIDCol = 17;                   //单身序号

        #endregion

        //初始化窗体用的常量
        public const string ModName = "7802";
        /// <summary>
        /// Used as both the window title and the caption label text in Load.
        /// </summary>
        public const string ModCaption = "来客登记单";
        public const string ModRightName = "OF_VisitorBookBill";
        /// <summary>
        /// Right names passed to Security_Log: edit and delete both check the Edit right, approve
        /// and unapprove the Check right, close and reopen the Close right, void and unvoid the
        /// Delete right.
        /// </summary>
        public const string ModRightNameEdit = "OF_VisitorBookBill_Edit";
        public const string ModRightNameCheck = "OF_VisitorBookBill_Check";
        public const string ModRightNameClose = "OF_VisitorBookBill_Close";
        public const string ModRightNameDelete = "OF_VisitorBookBill_Delete";
        public const string ModRightNameMoney = "OF_VisitorBookBill_Money";
        public const string ModRightNameQty = "OF_VisitorBookBill_Qty";

        /// <summary>
        /// Set true by Sub_OperStatus in AddNew and Modify and false in Browse.
        /// </summary>
        public bool grdStatus;

        public OF_VisitorBookBill()
        {
            InitializeComponent();
        }

        #region 初始化窗体函数

        /// <summary>
        /// 清空窗体数据
        /// </summary>
        public void Sub_ClearBill()
        {
            // Clears every input inside gbUp, including the bill number box, which is a child of
            // gbUp; callers that need a bill number must set it after this call.
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp); //清除gbUp上面的文本数据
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
            // Rebuilds both grids' columns, headers and hidden columns.
            initGrid();
        }

        /// <summary>
        /// 修改单据
        /// </summary>
        private void Sub_EditBill()
        {
            // Gating runs in order: the Edit right, then a fresh reload of BillOld from the store
            // so the checks see its current state rather than what is on screen, then the
            // approved, status and helper checks; the first failure leaves the form in Browse.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string sReturnMsg = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnMsg))
            {
                MessageBox.Show(@"此单据有错误！", @"提示");
                return;
            }
            // An approved bill is recognised by a non-empty HChecker, and any HBillStatus above 1
            // is treated as not editable.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show(@"此单据已经被审核，不允许修改", @"提示");
                return;
            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show(@"此单据处于不可编辑状态，不允许修改", @"提示");
                return;
            }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sReturnMsg))
            {
                MessageBox.Show(sReturnMsg + @"，不允许修改", @"提示");
                return;
            }
            // Switching to Modify enables gbUp and the grid tools, and the save will call
            // ModifyBill with BillOld's HInterID.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatus_Modify;
            // 按钮可用性，编辑性
            Sub_OperStatus();
            txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
            // The bill number stays locked while modifying; Sub_AllowSave still checks it for
            // duplicates.
            txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Same right, reload and approved/status/helper checks as Sub_EditBill, followed by an
            // OK/Cancel confirmation before anything is deleted.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sReturnMsg = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturnMsg))
            {
                MessageBox.Show(@"此单据有错误！", @"提示");
                return;
            }
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show(@"此单据已经被审核，不允许删除", @"提示");
                return;

            }
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show(@"此单据处于不可删除状态，不允许删除", @"提示");
                return;
            }
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sReturnMsg))
            {
                MessageBox.Show(sReturnMsg + @"，不允许删除", @"提示");
                return;
            }
            if (MessageBox.Show(@"确定要删除当前单据？", @"提示", MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) != DialogResult.OK)
                return;
            // Failure text arrives in the shared ClsPub.sExeReturnInfo, which every data-layer
            // call on this form overwrites.
            if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(@"删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, @"提示");
                return;
            }
            BillChange = true;
            MessageBox.Show(@"删除成功", @"提示");
            // After deletion txtHBillNo still shows the deleted number, so Sub_Next searches from
            // it; the HInterID == 0 tests rely on a fresh object reporting 0 until a lookup loads
            // a bill, falling back to the previous bill and then to a blank form.
            BillOld = new DAL.ClsOF_VisitorBookBill();
            Sub_Next();
            if(BillOld.omodel.HInterID==0)
            {
                Sub_Prev();
            }
            if(BillOld.omodel.HInterID==0)
            {
            Sub_ClearBill();
            }
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatus_Browse;
            Sub_OperStatus();
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores grdSub2's column layout under this form's Name; grdSub's layout is not saved
            // by this button.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdSub2,this.Name);
        }
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Adds a row to grdSub2 via oSumGrid, which Load binds to that grid.
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }
        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }
        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores grdSub2's default column layout for this form's Name.
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdSub2,this.Name);
        }

        private void Sub_AbandonBill()
        {
            // Only acts while adding or modifying; in Browse the button is disabled by
            // Sub_OperStatus and the call does nothing.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillStatus_AddNew || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillStatus_Modify)
            {
                if (
                    MessageBox.Show(@"单据尚未保存,是否放弃？", @"提示", MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question) != DialogResult.OK)
                    return;
                // Discards screen edits by loading the first bill, or by starting a new blank bill
                // when no bill exists.
                Sub_First();
            }
        }

        #endregion

        #region 初始化窗体

        /// <summary>
        /// 同BaseSet
        /// </summary>
        private void OF_VisitorBookBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel gray underline beneath each of the ten audit labels on panel2,
            // using a Graphics created from panel2 rather than e.Graphics, and disposes both pen
            // and Graphics afterwards.
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            // The line sits on the label's bottom edge; for txtHMaker at (104,14) with size 98x15
            // it runs from (104,29) to (202,29).
            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height),
                new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height),
                new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height),
                new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height),
                new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height),
                new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height),
                new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height),
                new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height),
                new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height),
                new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height),
                new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            p.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// 加载时调用
        /// </summary>
        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// Form1_Load
        /// </summary>
        private void OF_VisitorBookBill_Load(object sender, EventArgs e)
        {
            // Column 1 is HSnoCol2, the row-number column of grdSub2; no bill is loaded here,
            // since timer1 does that on its first tick.
            oSumGrid.NoCol = 1;//手工序号列
             oSumGrid.ogrdMain = grdSub2; 

            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// 第一条记录
        /// </summary>
        private void Sub_First()
        {
            // Navigation always drops back to Browse, and a fresh BillOld discards the previous
            // key before the lookup.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatus_Browse;
            BillOld = new DAL.ClsOF_VisitorBookBill();
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
                return;
            }
            // With no stored bills at all, the form falls through to a new blank bill.
            Sub_AddBill();
        }

        /// <summary>
        /// 上一笔
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatus_Browse;
            // The search is relative to the bill number showing in txtHBillNo; when nothing
            // earlier exists the screen is left unchanged.
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 下一笔
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatus_Browse;
            // Same as Sub_Prev but forward; at the last bill nothing is reloaded.
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 最后一笔
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatus_Browse;
            BillOld = new DAL.ClsOF_VisitorBookBill();
            // Unlike Sub_First, an empty store leaves the form as it was rather than starting a
            // new bill.
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 审核单据
        /// </summary>
        private void Sub_CheckBill()
        {
            // Approval, unapproval, close, reopen, void and unvoid share one shape: right check, a
            // Fun_Allow helper that fills sReturnMsg with the reason, the data-layer action on
            // BillOld's HInterID, then on success a reload through Sub_ShowBill so the stamps and
            // buttons follow the stored state.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sReturnMsg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sReturnMsg))
            {
                MessageBox.Show(sReturnMsg + @"，不允许审核", @"提示");
                return;
            }
            // BillChange marks that stored data changed during this session; it is set only after
            // the data layer reports success.
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show(@"审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, @"提示");
        }

        /// <summary>
        /// 反审核
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Reverses approval under the same Check right; on success the reload clears
            // txtHChecker, which re-enables edit and delete in Sub_OperStatus.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sReturnMsg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sReturnMsg))
            {
                MessageBox.Show(sReturnMsg + @"，不允许反审核", @"提示");
                return;
            }
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show(@"反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, @"提示");
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void Sub_CloseBill()
        {
            // Closing fills HCloseMan; the reload then shows the Closed stamp and disables approve
            // and unapprove.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sReturnMsg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sReturnMsg))
            {
                MessageBox.Show(sReturnMsg + @"，不允许关闭", @"提示");
                return;
            }
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show(@"关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, @"提示");
        }

        /// <summary>
        /// 行反关闭
        /// </summary>
        private void Sub_Cancel()
        {
            // Reopens a closed bill under the Close right, gated by Fun_AllowCancelBill.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sReturnMsg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sReturnMsg))
            {
                MessageBox.Show(sReturnMsg + @"，不允许恢复", @"提示");
                return;
            }
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show(@"恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, @"提示");
        }

        /// <summary>
        /// 作废
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Voiding fills HDeleteMan; once reloaded, Sub_OperStatus overrides every other state
            // with the Deleted stamp.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sReturnMsg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sReturnMsg))
            {
                MessageBox.Show(sReturnMsg + @"，不允许作废", @"提示");
                return;
            }
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show(@"作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, @"提示");
        }

        /// <summary>
        /// 作废取消
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            // Undoes a void under the Delete right; the reload removes the Deleted stamp when
            // HDeleteMan comes back empty.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
                return;
            string sReturnMsg = "";
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sReturnMsg))
            {
                MessageBox.Show(sReturnMsg + @"，不允许恢复正常", @"提示");
                return;
            }
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                Sub_ShowBill();
                return;
            }
            MessageBox.Show(@"作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, @"提示");
        }

        //一行操作的按钮
        /// <summary>
        /// 新增一笔
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            Sub_AddBill();
        }

        /// <summary>
        /// 修改
        /// </summary>
        private void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();
        }

        /// <summary>
        /// 删除一笔
        /// </summary>
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();
        }

        /// <summary>
        /// 放弃
        /// </summary>
        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }

        /// <summary>
        /// 审核
        /// </summary>
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// 反审核
        /// </summary>
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        /// <summary>
        /// 行反关闭
        /// </summary>
        private void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        /// <summary>
        /// 作废
        /// </summary>
        private void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        /// <summary>
        /// 作废恢复
        /// </summary>
        private void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        //单据切换
        /// <summary>
        /// 第一笔
        /// </summary>
        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }

        /// <summary>
        /// 上一笔
        /// </summary>
        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }

        /// <summary>
        /// 下一笔
        /// </summary>
        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }

        /// <summary>
        /// 最后一笔
        /// </summary>
        private void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            // Closing runs OF_VisitorBookBill_FormClosing, which saves grdSub2's layout.
            Close();
        }

        /// <summary>
        /// 新增或编辑状态
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Only gbUp is toggled, so the header inputs lock as a group; grdSub2 just changes
            // background colour to mark edit versus view mode.
            if (TextEnabled)
            {
                gbUp.Enabled = true;
                grdSub2.BackColor = Pub_Class.ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdSub2.BackColor = Pub_Class.ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// 复制单据
        /// </summary>
        private void Sub_CopyBill()
        {
            // Keeps everything currently shown in the header and grids but switches to AddNew, so
            // the save goes through AddBill as a new record with a newly generated number.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatus_AddNew;
            Sub_OperStatus();
            // A new number is drawn from the bill type; audit labels are reset because the copy
            // has not been approved, closed or voided.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo);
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

        /// <summary>
        /// 复制
        /// </summary>
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// 加载条件
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes this a one-shot that runs about 100 ms after
            // start-up with the default Interval; the caller's BillStatus decides whether BillOld
            // is shown or a new bill begins.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillStatus_Browse)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void OF_VisitorBookBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The grdSub2 layout is saved on every close, so column widths persist even without
            // pressing the save-widths button.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatus_AddNew;
            DBUtility.Xt_BaseBillFun.SaveGrid(grdSub2, this.Name); 
        }

        /// <summary>
        /// 新增
        /// </summary>
        private void Sub_AddBill()
        {
            // Both bill objects are replaced so no key from a previously shown bill reaches the
            // save.
            BillNew = new DAL.ClsOF_VisitorBookBill();
            BillOld = new DAL.ClsOF_VisitorBookBill();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatus_AddNew;
            Sub_OperStatus();
            // Sub_ClearBill runs after Sub_OperStatus and before the number is generated, because
            // clearing gbUp also empties txtHBillNo.
            Sub_ClearBill();
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// 按钮状态
        /// </summary>
        public void Sub_OperStatus()
        {
            // Browse enables navigation, new, edit, delete and copy and disables save, abandon and
            // the row tools; the approval stamps below then narrow that set.
            switch (BillStatus) // 状态0，不是编辑状态
            {
                case Pub_Class.ClsPub.Enum_BillStatus.BillStatus_Browse:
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
                    // The branches are checked in order, so the closed branch is only reached when
                    // a checker is recorded; a bill with HCloseMan but no HChecker still shows as
                    // unapproved.
                    if (txtHChecker.Text.Trim() == "")  //未审核
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")  //审核未关闭
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // Stamp images are loaded from Pic under AppPath each time the state is
                        // shown; Image.FromFile throws if the file is missing.
                        DBUtility.Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                    else if (txtHCloseMan.Text.Trim() != "") //关闭
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        DBUtility.Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }

                    // A recorded voider overrides every earlier branch: all editing and approval
                    // buttons are disabled and the Deleted stamp replaces any other.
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
                        DBUtility.Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg"));

                    }
                    // Header inputs are locked in every Browse case, whatever the approval state.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // AddNew and Modify set identical states: navigation, new, edit, delete, approval
                // and copy are off, save, abandon and row tools on, and no stamp is shown.
                case Pub_Class.ClsPub.Enum_BillStatus.BillStatus_AddNew:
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
                case Pub_Class.ClsPub.Enum_BillStatus.BillStatus_Modify:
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
        /// 显示单据
        /// </summary>
        public void Sub_ShowBill()
        {
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            DAL.ClsGy_Department_View oDept = new DAL.ClsGy_Department_View();
            // Always reloads from the store by BillOld's HInterID; on failure the message is shown
            // and the screen is left as it was, without a status refresh.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, @"提示");
                return;
            }
            // Clearing first means header fields the loaded bill does not set keep no value from
            // the previous bill.
            Sub_ClearBill();
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHName.Text = BillOld.omodel.HName;
            txtHCompName.Text = BillOld.omodel.HCompName;
            txtHLinkPhone.Text = BillOld.omodel.HLinkPhone;
            txtHIDCard.Text = BillOld.omodel.HIDCard;
            txtHEmpCount.Text = BillOld.omodel.HEmpCount.ToString();
            txtHEmpName.Text = BillOld.omodel.HEmpName;
            txtHTakeThings.Text = BillOld.omodel.HTakeThings;
            txtHCarNo.Text = BillOld.omodel.HCarNo;
            // Department and employee boxes show the looked-up name but keep the ID in Tag, which
            // is what Sub_AllowSave and Sub_SaveBill read; Tag is set after Text, so anything the
            // TextChanged handler does runs before the ID is stored.
            txtHDeptID.Text = oDept.GetInfoByID(BillOld.omodel.HDeptID) ? oDept.omodel.HName : "";
            txtHDeptID.Tag = BillOld.omodel.HDeptID;
            txtHEmpID.Text = oEmp.GetInfoByID(BillOld.omodel.HEmpID) ? oEmp.omodel.HName : "";
            txtHEmpID.Tag = BillOld.omodel.HEmpID;
            txtHReason.Text = BillOld.omodel.HReason;
            // Each moment fills two pickers: the Short-format one shows its date and the
            // Time-format one its clock time; Sub_SaveBill joins the two halves back together.
            dtpHInComDate.Value = BillOld.omodel.HInComDate;
            dtpHInComDate1.Value = BillOld.omodel.HInComDate;
            dtpHOutComDate.Value = BillOld.omodel.HOutComDate;
            dtpHOutComDate1.Value = BillOld.omodel.HOutComDate;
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
            #region 物资
            // Rows are only added, never removed here, and detail i is written into grid row i,
            // with HEntryID kept in a hidden column.
            if (grdSub.RowCount < BillOld.DetailColl.Count)
            {
                grdSub.RowCount = BillOld.DetailColl.Count;
            }
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                Model.ClsOF_VisitorBookBillSub modelSub = BillOld.DetailColl[i];
                grdSub.Rows[i].Cells[HEntryIDCol].Value = modelSub.HEntryID;
                grdSub.Rows[i].Cells[HRemarkCol].Value = modelSub.HRemark;
                grdSub.Rows[i].Cells[HSourceInterIDCol].Value = modelSub.HSourceInterID;
                grdSub.Rows[i].Cells[HSourceEntryIDCol].Value = modelSub.HSourceEntryID;
                grdSub.Rows[i].Cells[HSourceBillTypeCol].Value = modelSub.HSourceBillType;
                grdSub.Rows[i].Cells[HSourceBillNoCol].Value = modelSub.HSourceBillNo;
                grdSub.Rows[i].Cells[HRelationQtyCol].Value = modelSub.HRelationQty;
                grdSub.Rows[i].Cells[HRelationMoneyCol].Value = modelSub.HRelationMoney;
                grdSub.Rows[i].Cells[HCloseManCol].Value = modelSub.HCloseMan;
                grdSub.Rows[i].Cells[HEntryCloseDateCol].Value = modelSub.HEntryCloseDate;
                grdSub.Rows[i].Cells[HCloseTypeCol].Value = modelSub.HCloseType;
                grdSub.Rows[i].Cells[HBarCodeCol].Value = modelSub.HBarCode;
                grdSub.Rows[i].Cells[HCardCodeCol].Value = modelSub.HCardCode;
                grdSub.Rows[i].Cells[HBookTimeCol].Value = modelSub.HBookTime;
                grdSub.Rows[i].Cells[HOutTimeCol].Value = modelSub.HOutTime;
                grdSub.Rows[i].Cells[HOutFlagCol].Value = modelSub.HOutFlag;
            }
            #endregion
            #region 身份证
            // Same fill for the ID-card grid from DetailColl2.
            if (grdSub2.RowCount < BillOld.DetailColl2.Count)
            {
                grdSub2.RowCount = BillOld.DetailColl2.Count;
            }
            for (int i = 0; i < BillOld.DetailColl2.Count; i++)
            {
                Model.ClsOF_VisitorBookBillSub2 modelSub = BillOld.DetailColl2[i];
                grdSub2.Rows[i].Cells[HEntryIDCol2].Value = modelSub.HEntryID;
                grdSub2.Rows[i].Cells[HRemarkCol2].Value = modelSub.HRemark;
                grdSub2.Rows[i].Cells[HSourceInterIDCol2].Value = modelSub.HSourceInterID;
                grdSub2.Rows[i].Cells[HSourceEntryIDCol2].Value = modelSub.HSourceEntryID;
                grdSub2.Rows[i].Cells[HSourceBillTypeCol2].Value = modelSub.HSourceBillType;
                grdSub2.Rows[i].Cells[HSourceBillNoCol2].Value = modelSub.HSourceBillNo;
                grdSub2.Rows[i].Cells[HRelationQtyCol2].Value = modelSub.HRelationQty;
                grdSub2.Rows[i].Cells[HRelationMoneyCol2].Value = modelSub.HRelationMoney;
                grdSub2.Rows[i].Cells[HCloseManCol2].Value = modelSub.HCloseMan;
                grdSub2.Rows[i].Cells[HEntryCloseDateCol2].Value = modelSub.HEntryCloseDate;
                grdSub2.Rows[i].Cells[HCloseTypeCol2].Value = modelSub.HCloseType;
                grdSub2.Rows[i].Cells[HCardNameCol2].Value = modelSub.HCardName;
                grdSub2.Rows[i].Cells[HIDCardCol2].Value = modelSub.HIDCard;
            }
            #endregion
            // Refreshing button state last lets it read the audit labels just filled.
            Sub_OperStatus();
        }

        /// <summary>
        /// 检查单据可否保存
        /// </summary>
        private bool Sub_AllowSave()
        {
            // Both lookups must have stored a nonzero ID in Tag; the designer starts each Tag at
            // "0", so an untouched box fails here.
            if(Pub_Class.ClsPub.isLong(txtHEmpID.Tag)==0)
            {
                MessageBox.Show(@"申请人没有选择！", @"提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show(@"部门没有选择！", @"提示");
                return false;
            }
            // Duplicate bill-number check, given the current BillStatus and BillOld's HInterID
            // along with the trimmed number.
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus,
                BillOld.omodel.HInterID))
            {
                MessageBox.Show(@"单据号重复！不允许保存！", @"提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        private bool Sub_SaveBill()
        {
            BillNew = new DAL.ClsOF_VisitorBookBill();
            lblCaption.Focus();
            if (!Sub_AllowSave())
                return false;
            // Only Modify (and CopyNew) carry the existing key over; in AddNew the key is left for
            // AddBill to assign.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillStatus_Modify)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillStatus_CopyNew)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            string sMsg = "";
            int iHyear = 0;
            int iHPeriod = 0;
            // Year and period are derived from the bill date by the helper; a date it rejects
            // stops the save before anything is written.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iHyear, ref iHPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, @"提示");
                return false;
            }
            BillNew.omodel.HYear = iHyear;
            BillNew.omodel.HPeriod = iHPeriod;

            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HName = Pub_Class.ClsPub.isStrNull(txtHName.Text);
            BillNew.omodel.HCompName = Pub_Class.ClsPub.isStrNull(txtHCompName.Text);
            BillNew.omodel.HLinkPhone = Pub_Class.ClsPub.isStrNull(txtHLinkPhone.Text);
            BillNew.omodel.HIDCard = Pub_Class.ClsPub.isStrNull(txtHIDCard.Text);
            // Companion count is typed as text and parsed with isLong.
            BillNew.omodel.HEmpCount = Pub_Class.ClsPub.isLong(txtHEmpCount.Text);
            BillNew.omodel.HEmpName = Pub_Class.ClsPub.isStrNull(txtHEmpName.Text);
            BillNew.omodel.HTakeThings = Pub_Class.ClsPub.isStrNull(txtHTakeThings.Text);
            BillNew.omodel.HCarNo = Pub_Class.ClsPub.isStrNull(txtHCarNo.Text);
            BillNew.omodel.HDeptID = Pub_Class.ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HEmpID = Pub_Class.ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HReason = Pub_Class.ClsPub.isStrNull(txtHReason.Text);
            // Builds one string from the date half of the first picker and the time half of the
            // second, for example a time picker at 14:30:05 supplies " 14:30:05", then parses it
            // back with isDate; both steps use the current culture's formats.
            BillNew.omodel.HInComDate = Pub_Class.ClsPub.isDate(dtpHInComDate.Value.ToShortDateString() + " " + dtpHInComDate1.Value.ToLongTimeString());
            BillNew.omodel.HOutComDate = Pub_Class.ClsPub.isDate(dtpHOutComDate.Value.ToShortDateString() + " " + dtpHOutComDate1.Value.ToLongTimeString());
            #region 物资
            BillNew.DetailColl = new List<Model.ClsOF_VisitorBookBillSub>();
            // Rebuilt from scratch each save, so the saved detail list holds exactly the non-blank
            // grid rows.
            for (int i = 0; i <= grdSub.RowCount - 1; i++)
            {
                // A row counts only when column 2, the pass bar code, is non-empty; every other
                // cell is ignored in rows where it is blank.
                if (Pub_Class.ClsPub.isStrNull(grdSub.Rows[i].Cells[2].Value) != "")
                {
                    Model.ClsOF_VisitorBookBillSub modelSub = new Model.ClsOF_VisitorBookBillSub();
                    // HEntryID is the grid position plus one, so blank rows leave gaps: rows 0 and
                    // 2 filled with row 1 blank save entries 1 and 3.
                    modelSub.HEntryID = (i + 1);
                    // These literal indexes equal the grdSub column constants (7 remark, 8 to 11
                    // source fields, 12 to 16 relation and close fields, 2 to 6 pass fields).
                    modelSub.HRemark = Pub_Class.ClsPub.isStrNull(grdSub.Rows[i].Cells[7].Value);
                    modelSub.HSourceInterID = Pub_Class.ClsPub.isLong(grdSub.Rows[i].Cells[8].Value);
                    modelSub.HSourceEntryID = Pub_Class.ClsPub.isLong(grdSub.Rows[i].Cells[9].Value);
                    modelSub.HSourceBillType = Pub_Class.ClsPub.isStrNull(grdSub.Rows[i].Cells[11].Value);
                    modelSub.HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdSub.Rows[i].Cells[10].Value);
                    modelSub.HRelationQty = Pub_Class.ClsPub.isDoule(grdSub.Rows[i].Cells[12].Value);
                    modelSub.HRelationMoney = Pub_Class.ClsPub.isDoule(grdSub.Rows[i].Cells[13].Value);
                    modelSub.HCloseMan = Pub_Class.ClsPub.isStrNull(grdSub.Rows[i].Cells[14].Value);
                    modelSub.HEntryCloseDate = Pub_Class.ClsPub.isDate(grdSub.Rows[i].Cells[15].Value);
                    modelSub.HCloseType = Pub_Class.ClsPub.isBool(grdSub.Rows[i].Cells[16].Value);
                    modelSub.HBarCode = Pub_Class.ClsPub.isStrNull(grdSub.Rows[i].Cells[2].Value);
                    modelSub.HCardCode = Pub_Class.ClsPub.isStrNull(grdSub.Rows[i].Cells[3].Value);
                    modelSub.HBookTime = Pub_Class.ClsPub.isDate(grdSub.Rows[i].Cells[4].Value);
                    modelSub.HOutTime = Pub_Class.ClsPub.isDate(grdSub.Rows[i].Cells[5].Value);
                    modelSub.HOutFlag = Pub_Class.ClsPub.isStrNull(grdSub.Rows[i].Cells[6].Value);
                    BillNew.DetailColl.Add(modelSub);
                }
            }
            #endregion

            #region 身份证
            // Same rule for the ID-card grid: a row is kept only when column 2, the card name, is
            // non-empty.
            BillNew.DetailColl2 = new List<Model.ClsOF_VisitorBookBillSub2>();
            for (int i = 0; i <= grdSub2.RowCount - 1; i++)
            {
                if (Pub_Class.ClsPub.isStrNull(grdSub2.Rows[i].Cells[2].Value) != "")
                {
                    Model.ClsOF_VisitorBookBillSub2 modelSub = new Model.ClsOF_VisitorBookBillSub2();
                    modelSub.HEntryID = (i + 1);
                    // Literal indexes again match the grdSub2 constants: 4 remark, 5 to 8 source
                    // fields, 9 to 13 relation and close fields, 2 and 3 name and ID card.
                    modelSub.HRemark = Pub_Class.ClsPub.isStrNull(grdSub2.Rows[i].Cells[4].Value);
                    modelSub.HSourceInterID = Pub_Class.ClsPub.isLong(grdSub2.Rows[i].Cells[5].Value);
                    modelSub.HSourceEntryID = Pub_Class.ClsPub.isLong(grdSub2.Rows[i].Cells[6].Value);
                    modelSub.HSourceBillType = Pub_Class.ClsPub.isStrNull(grdSub2.Rows[i].Cells[8].Value);
                    modelSub.HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdSub2.Rows[i].Cells[7].Value);
                    modelSub.HRelationQty = Pub_Class.ClsPub.isDoule(grdSub2.Rows[i].Cells[9].Value);
                    modelSub.HRelationMoney = Pub_Class.ClsPub.isDoule(grdSub2.Rows[i].Cells[10].Value);
                    modelSub.HCloseMan = Pub_Class.ClsPub.isStrNull(grdSub2.Rows[i].Cells[11].Value);
                    modelSub.HEntryCloseDate = Pub_Class.ClsPub.isDate(grdSub2.Rows[i].Cells[12].Value);
                    modelSub.HCloseType = Pub_Class.ClsPub.isBool(grdSub2.Rows[i].Cells[13].Value);
                    modelSub.HCardName = Pub_Class.ClsPub.isStrNull(grdSub2.Rows[i].Cells[2].Value);
                    modelSub.HIDCard = Pub_Class.ClsPub.isStrNull(grdSub2.Rows[i].Cells[3].Value);
                    BillNew.DetailColl2.Add(modelSub);
                }
            }
            #endregion

            bool bReturn;
            // Copy uses AddNew, so it is inserted here rather than modified.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillStatus_AddNew)
            {
                bReturn = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                bReturn = BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            if (bReturn)
            {
                BillChange = true;
                MessageBox.Show(@"单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), @"提示");
                // A new bill is reloaded from the store using the key AddBill left on BillNew,
                // replacing the screen with what was actually stored.
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillStatus_AddNew)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatus_Browse;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.BillStatus_Modify)
                {
                    // A modified bill is not reloaded; the screen keeps the entered values and is
                    // only locked by the Sub_OperStatus call below.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatus_Browse;
                }
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show(@"保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, @"提示");
                return false;
            }
        }

        /// <summary>
        /// 初始化网格标题
        /// </summary>
        private void initGrid()
        {
            #region grdSub2
            // Column count matches the grdSub2 constants (0 to 14); the helper runs before headers
            // are set and receives this form's Name.
            grdSub2.ColumnCount = 15; 
            DBUtility.Xt_BaseBillFun.initGridFst(grdSub2, this.Name);
            grdSub2.ColumnHeadersHeight = 20;
            grdSub2.Columns[HCardNameCol2].HeaderText = "身份证姓名";
            grdSub2.Columns[HIDCardCol2].HeaderText = "身份证";
            grdSub2.Columns[HRemarkCol2].HeaderText = "备注";

            grdSub2.Columns[HSnoCol2].HeaderText = "序号";
            grdSub2.Columns[HSourceInterIDCol2].HeaderText = "源单主内码";
            grdSub2.Columns[HSourceBillNoCol2].HeaderText = "源单单号";
            grdSub2.Columns[HSourceEntryIDCol2].HeaderText = "源单子内码";
            grdSub2.Columns[HSourceBillTypeCol2].HeaderText = "源单类型";
            grdSub2.Columns[HRelationQtyCol2].HeaderText = "关联数量";
            grdSub2.Columns[HRelationMoneyCol2].HeaderText = "关联金额";
            grdSub2.Columns[HCloseManCol2].HeaderText = "行关闭人";
            grdSub2.Columns[HEntryCloseDateCol2].HeaderText = "关闭时间";
            grdSub2.Columns[HCloseTypeCol2].HeaderText = "手工关闭";

            // Twelve of the fifteen columns are hidden, leaving only card name, ID card and remark
            // visible.
            grdSub2.Columns[HTagCol2].Visible = false;
            grdSub2.Columns[HSnoCol2].Visible = false;
            grdSub2.Columns[HSourceInterIDCol2].Visible = false;
            grdSub2.Columns[HSourceEntryIDCol2].Visible = false;
            grdSub2.Columns[HSourceBillNoCol2].Visible = false;
            grdSub2.Columns[HSourceBillTypeCol2].Visible = false;
            grdSub2.Columns[HRelationQtyCol2].Visible = false;
            grdSub2.Columns[HRelationMoneyCol2].Visible = false;
            grdSub2.Columns[HCloseManCol2].Visible = false;
            grdSub2.Columns[HEntryCloseDateCol2].Visible = false;
            grdSub2.Columns[HCloseTypeCol2].Visible = false;
            grdSub2.Columns[HEntryIDCol2].Visible = false;
            #endregion
            #region grdSub
            // Eighteen columns for indexes 0 to 17 of the grdSub constants.
            grdSub.ColumnCount = 18;
            DBUtility.Xt_BaseBillFun.initGridFst(grdSub, this.Name);
            grdSub.ColumnHeadersHeight = 20;
            grdSub.Columns[HBarCodeCol].HeaderText = "访客证条码";
            grdSub.Columns[HCardCodeCol].HeaderText = "访客证编号";
            grdSub.Columns[HBookTimeCol].HeaderText = "登记时间";
            grdSub.Columns[HOutTimeCol].HeaderText = "出厂时间";
            grdSub.Columns[HOutFlagCol].HeaderText = "是否出厂";
            grdSub.Columns[HRemarkCol].HeaderText = "备注";

            grdSub.Columns[HSnoCol].HeaderText = "序号";
            grdSub.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            grdSub.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdSub.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            grdSub.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdSub.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdSub.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            grdSub.Columns[HCloseManCol].HeaderText = "行关闭人";
            grdSub.Columns[HEntryCloseDateCol].HeaderText = "关闭时间";
            grdSub.Columns[HCloseTypeCol].HeaderText = "手工关闭";

            // Twelve of eighteen hidden, leaving bar code, pass number, registration time, exit
            // time, exit flag and remark visible.
            grdSub.Columns[HTagCol].Visible = false;
            grdSub.Columns[HSnoCol].Visible = false;
            grdSub.Columns[HSourceInterIDCol].Visible = false;
            grdSub.Columns[HSourceEntryIDCol].Visible = false;
            grdSub.Columns[HSourceBillNoCol].Visible = false;
            grdSub.Columns[HSourceBillTypeCol].Visible = false;
            grdSub.Columns[HRelationQtyCol].Visible = false;
            grdSub.Columns[HRelationMoneyCol].Visible = false;
            grdSub.Columns[HCloseManCol].Visible = false;
            grdSub.Columns[HEntryCloseDateCol].Visible = false;
            grdSub.Columns[HCloseTypeCol].Visible = false;
            grdSub.Columns[HEntryIDCol].Visible = false;
            #endregion
        }

        /// <summary>
        /// 选择其他单据时的返回值
        /// </summary>
        private void FillSelectData(List<DBUtility.BillSelect> oList)
        {
        }

        private void Sub_WriteInForm(DataTable oTable, int i)
        { }

        #endregion

        #region Button操作相关

        /// <summary>
        /// 被访问人带回
        /// </summary>
        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            // The picker writes the chosen employee into txtHEmpID; Sub_AllowSave later reads the
            // ID from its Tag.
            BLL.ClsBaseSelect.SetTextByEmp(txtHEmpID);
        }

        /// <summary>
        /// 被访问人改变清空
        /// </summary>
        private void cmdHEmpID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHEmpID);
        }

        /// <summary>
        /// 部门带回
        /// </summary>
        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            // Same picker pattern for the department box.
            BLL.ClsBaseSelect.SetTextByDept(txtHDeptID);
        }

        /// <summary>
        /// 部门改变清空
        /// </summary>
        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change of the department box, including those made by the picker
            // and by Sub_ShowBill.
            BLL.ClsPub_BLL.Sub_ClearText(txtHDeptID);
        }

        #endregion

        #region 菜单操作

        /// <summary>
        /// 关闭
        /// </summary>
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // These menu items reach the same actions as the toolbar buttons but are never enabled
            // or disabled by Sub_OperStatus, so only the Fun_Allow helpers and rights gate them.
            Sub_CloseBill();
        }

        /// <summary>
        /// 反关闭
        /// </summary>
        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        /// <summary>
        /// 审核
        /// </summary>
        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// 反审核
        /// </summary>
        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        /// <summary>
        /// 作废
        /// </summary>
        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        /// <summary>
        /// 作废恢复
        /// </summary>
        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        /// <summary>
        /// 隐藏列
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the modal hidden-column editor for grdSub2 keyed by this form's Name.
            BLL.Gy_GridView_Hide hi = new BLL.Gy_GridView_Hide();
            hi.KeyItem = this.Name;
            hi.oGrd = grdSub2;
            hi.ShowDialog();
            // Reapplies the stored hidden-column settings to grdSub2 after the dialog closes, then
            // disposes the dialog, which ShowDialog does not do itself.
            Pub_Class.ClsPub.HideGridView(grdSub2, this.Name, Pub_Class.ClsPub.AppPath);
            hi.Dispose();
        }

        #endregion
    }
}
