/*
 * Edits and browses one temporary check-in room-quit bill at a time: header fields sit in gbUp,
 * detail rows in grdMain with a totals row in grdSum, and audit names and dates in panel2. BillOld
 * holds the stored bill being shown, and Sub_ShowBill copies it into the controls. Sub_SaveBill
 * builds BillNew from the controls and either adds it or modifies it by id. BillStatus (Browse,
 * Add or Edit) is the shared state that Sub_OperStatus turns into enabled buttons and grid
 * editability. The first timer tick decides whether a bill is shown or a new one is started, and
 * printing fills a chosen report template through event handlers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using gregn6Lib;
using DBUtility;//Please add references
using Pub_Class;
using BLL;
using Model;
using DAL;

namespace DORRENOR
{
    public partial class OF_EmpTempRoomQuitBill : Form
    {
        /// <summary>
        /// InitializeComponent also enables timer1, so BillStatus and BillOld are read only on its
        /// first tick. Anything assigned to them between construction and that tick decides whether
        /// a stored bill is shown or a new bill begins.
        /// </summary>
        public OF_EmpTempRoomQuitBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The drop-down menu items call the same Sub_ methods as the toolbar buttons, so
        /// permission and status checks apply whichever entry point is used.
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
        /// The dialog is keyed by this form's Name and given grdMain. After it closes, HideGridView
        /// reapplies the hide settings for the same key, so the change shows at once. The dialog is
        /// disposed only after that step.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Gy_GridView_Hide oFrm = new Gy_GridView_Hide();
            oFrm.KeyItem = this.Name;
            oFrm.oGrd = grdMain;
            oFrm.ShowDialog();
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
            oFrm.Dispose();
        }

        /// <summary>
        /// Attachments are looked up by ModName as bill type plus whatever bill number is in
        /// txtHBillNo, including a number generated for a bill that has not been saved yet.
        /// </summary>
        private void fj_Click(object sender, EventArgs e)
        {
            Xt_File frm = new Xt_File();
            frm.HBillType = ModName;
            frm.HBillNo = txtHBillNo.Text;
            frm.ShowDialog();
        }
        private void 复制单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }
        /// <summary>
        /// 清除单据
        /// </summary>
        public void Sub_ClearBill()
        {
            // The shared helper clears the header controls inside gbUp, and txtHBillNo is one of
            // them. Sub_AddBill therefore generates the bill number only after this call.
            Xt_BaseBillFun.Sub_ClearBill(gbUp);

            // A new bill defaults the maker to the current user. Sub_ShowBill overwrites this for
            // stored bills.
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
            // The grid is rebuilt before any rows are filled, and Sub_ShowBill depends on that
            // order.
            initGrid();
        }
        /// <summary>
        ///  编辑单据
        /// </summary>
        private void Sub_EditBill()
        {
            // Editing needs the edit right. A false result ends the method with no further message
            // from here.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            // BillOld is reloaded from storage by its id, so the checks below use the bill's
            // current stored state rather than the copy loaded when it was first displayed.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID,ref sErrInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A non-empty HChecker means the bill has been checked.
            if (BillOld.omodel.HChecker != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Only HBillStatus values of 0 or 1 let editing go on. For example, a stored status of
            // 2 stops here.
            if (BillOld.omodel.HBillStatus > 1)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
                return;
            }
            // After the local checks, the shared rules get the last say, and their reason is shown
            // with the refusal.
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许修改", "提示");
                return;
            }
            // In Edit, Sub_OperStatus enables gbUp and the grid. The values already on screen
            // become the starting point for the edit.
            BillStatus = ClsPub.Enum_BillStatus.enum_Edit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number stays locked while an existing bill is edited.
            txtHBillNo.Enabled = false;
        }
        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Deleting is guarded by ModRightNameEdit. ModRightNameDelete is what the void and
            // restore actions check.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID,ref sErrInfo))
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
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许删除", "提示"); return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {

                // The failure reason comes back through the shared static ClsPub.sExeReturnInfo,
                // which every DAL call on this form also writes.
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // The later HInterID == 0 tests treat the fresh object as "nothing loaded".
                    // Sub_Next and Sub_Prev step from the deleted bill's number, which is still in
                    // txtHBillNo. For example, deleting the last bill finds no next bill, so the
                    // id stays 0 and the previous bill is loaded. If no bills remain at all, the
                    // form is cleared.
                    BillOld = new ClsOF_EmpTempRoomQuitBill();//主对象
             
                    //转下一单
                    Sub_Next();
                    //如果为最后一单
                    if (BillOld.omodel.HInterID == 0)
                    {
                        //转上一单
                        Sub_Prev();
                    }
                    //如果还是为空
                    if (BillOld.omodel.HInterID == 0)
                    {
                        //清除单据
                        Sub_ClearBill();
                    }
                    // The form ends in Browse whether or not a bill was found, so Sub_OperStatus
                    // sets the buttons for browsing.
                    BillStatus = ClsPub.Enum_BillStatus.enum_Browse;
                    Sub_OperStatus();
                }
            }
        }
        /// <summary>
        /// Column widths are stored under this form's Name, which is the same key initGrid and mrlk
        /// use.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Rows are added and removed through oSumGrid, which Load linked to grdMain and grdSum.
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
        /// <summary>
        /// 放弃单据申请
        /// </summary>
        private void Sub_AbandonBill()
        {
            // This has an effect only while adding or editing. After the user confirms, Sub_First
            // reloads the first stored bill and drops the unsaved input. When no bill exists, it
            // starts a new one instead.
            if (BillStatus == ClsPub.Enum_BillStatus.enum_Add || BillStatus == ClsPub.Enum_BillStatus.enum_Edit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    Sub_First();
            }
        }      
        /// <summary>
        /// Each audit label gets a grey underline, drawn on panel2's surface with the label's own
        /// panel-relative position. For example, txtHMaker at (71,13), 98 wide and 15 high, gets a
        /// line from (71,28) to (169,28).
        /// </summary>
        private void OF_EmpTempRoomQuitBill_Paint(object sender, PaintEventArgs e)
        {          
            Graphics g = panel2.CreateGraphics();
            Pen v_Pen = new Pen(Color.Gray);
            v_Pen.Width = 1;

            g.DrawLine(v_Pen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height),
                                    new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(v_Pen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height),
                     new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(v_Pen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height),
                   new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(v_Pen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height),
                  new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(v_Pen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height),
                  new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(v_Pen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height),
                 new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(v_Pen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height),
                new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(v_Pen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height),
                new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(v_Pen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height),
                new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(v_Pen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height),
                new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            // The pen and the graphics object are created on every paint, so both are disposed
            // here before the handler returns.
            v_Pen.Dispose();
            g.Dispose();


        }
        private void Sub_ControlLocation()
        {
 
        }
        private void OF_EmpTempRoomQuitBill_Load(object sender, EventArgs e)
        {
            // NoCol is 1, the same index as HSnoCol. Every later grid helper call works through
            // oSumGrid, so grdMain and grdSum must be linked here before rows are shown or edited.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;

        } 
        /// <summary>
        /// 首单
        /// </summary>
        private void Sub_First()
        {
            // Browse is set before loading so that Sub_ShowBill, through Sub_OperStatus, applies
            // the browsing layout.
            BillStatus = ClsPub.Enum_BillStatus.enum_Browse;
            // A fresh object is used so the search does not depend on the bill shown before. If no
            // bill exists, the form goes straight to adding one.
            BillOld = new ClsOF_EmpTempRoomQuitBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
                Sub_ShowBill();
            else
                Sub_AddBill();
        }
        /// <summary>
        /// 上一单
        /// </summary>
        private void Sub_Prev()
        {
            // The bill number on screen is the starting point. If there is no previous bill,
            // nothing is reloaded and the current bill stays on screen.
            BillStatus = ClsPub.Enum_BillStatus.enum_Browse;
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
                Sub_ShowBill();
        }
        /// <summary>
        /// 下一单
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.enum_Browse;
            // The same rule applies in the other direction: the current number is the starting
            // point, and the display is unchanged when no later bill exists.
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
                Sub_ShowBill();
        }
        /// <summary>
        /// 末单
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.enum_Browse;
            BillOld = new ClsOF_EmpTempRoomQuitBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
                Sub_ShowBill();
        }
        /// <summary>
        /// 审核单据
        /// </summary>
        private void Sub_CheckBill()
        {
            // Checking, unchecking, closing, reopening, voiding and restoring all follow the same
            // steps: right check, shared rule check with its reason, a DAL call by HInterID, then
            // Sub_ShowBill on success so the audit labels and the stamp match the stored bill.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = ""; ;
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许审核", "提示"); return;
            }
            // BillChange records that stored data changed, and every successful state change or
            // save sets it.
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
        /// 反审核单据
        /// </summary>
        private void Sub_AbandonCheck()
        {

            // Unchecking uses the same right as checking.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = ""; ;
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许反审核", "提示"); return;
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
        /// 关闭单据
        /// </summary>
        private void Sub_CloseBill()
        {
            // Closing and reopening share ModRightNameClose.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = ""; ;
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许关闭", "提示"); return;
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
        /// 反关闭
        /// </summary>
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = ""; ;
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许恢复", "提示"); return;
            }
            // Reopening a closed bill goes through CancelClose. The displayed text calls this
            // restoring.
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
        /// 作废单据
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Voiding and undoing a void share ModRightNameDelete.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = ""; ;
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo + "，不允许作废", "提示"); return;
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
        /// 作废返回
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            string sErrInfo = ""; 
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo+"，不允许恢复正常", "提示"); return;
            }
            // After a successful restore, Sub_ShowBill reloads the bill. The now empty HDeleteMan
            // removes the void stamp and re-enables the buttons that fit its check state.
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
        ///  新增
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
        /// 删除
        /// </summary>
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        /// <summary>
        /// 存盘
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
        /// 恢复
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
        /// 作废转回
        /// </summary>
        private void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }
        /// <summary>
        ///  首张
        /// </summary>
        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }
        /// <summary>
        /// 上张
        /// </summary>
        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }
        /// <summary>
        /// 下张
        /// </summary>
        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }
        /// <summary>
        /// 末张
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
            Close();
        }
        /// <summary>
        /// Only the header group's Enabled flag and the grid's colour change here. Whether grid
        /// cells can be edited depends on grdStatus, which CellBeginEdit checks.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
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
        private void Sub_CopyBill()
        {
            // Copying keeps every header value and grid row on screen and switches to Add. Saving
            // then creates a new bill from them.
            BillStatus = ClsPub.Enum_BillStatus.enum_Add;
            Sub_OperStatus();
            // A new bill number is issued for the copy, and the box is unlocked so the user can
            // change it.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType,ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = ClsPub.CurUserName;
            // The audit trail restarts with the current user as maker and the date from the
            // server, and every other audit label is blanked so the copy carries no check, close
            // or void marks.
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
            // The timer turns itself off first, so this start-up logic runs only once.
            timer1.Enabled = false;
            Sub_ControlLocation();
            //如果是浏览新单据
            if (BillStatus == ClsPub.Enum_BillStatus.enum_Browse)
            {
                // Browse shows the bill whose id is already in BillOld. Any other status starts a
                // new bill.
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                // The new-bill path lays out the totals row here, because only Sub_ShowBill does
                // it for itself.
                Xt_BaseBillFun.SetSumGrid(oSumGrid);
            }
        }

        private void OF_EmpTempRoomQuitBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The column layout is saved on every close, whatever state the bill is in. No
            // unsaved-change prompt is shown here.
            BillStatus = ClsPub.Enum_BillStatus.enum_Add;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        /// <summary>
        /// 增加单据
        /// </summary>
        private void Sub_AddBill()
        {
            // Both objects are replaced, so BillOld no longer points at the bill shown before. The
            // duplicate bill number check and the save both read BillOld's id.
            BillNew = new ClsOF_EmpTempRoomQuitBill();
            BillOld = new ClsOF_EmpTempRoomQuitBill();

            //------------------
            BillStatus = ClsPub.Enum_BillStatus.enum_Add;
            // Add is applied before clearing so the header group and grid are already editable
            // when the empty bill appears.
            Sub_OperStatus();
            //-------------------
            Sub_ClearBill();
            // The number is generated after Sub_ClearBill, since clearing gbUp would otherwise
            // erase it.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType,ref ClsPub.sExeReturnInfo, true);

            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        /// <summary>
        /// 操作按钮状态设置
        /// </summary>
        public void Sub_OperStatus()
        {
            // Browse derives its button and stamp choices from the audit label texts, so those
            // labels must be filled before this is called, as Sub_ShowBill does.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.enum_Browse:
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

                    // A bill with no checker can be checked, edited and deleted, and shows no
                    // stamp. Close state is not looked at in this case.
                    if (txtHChecker.Text.Trim() == "")//未审核
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else
                    {
                        // A bill that is checked but not closed can only be unchecked, and it gets
                        // the Checked stamp.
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
                            // A bill that is both checked and closed gets the Closed stamp, and
                            // check, uncheck, edit and delete are all off.
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                        }
                    }
                    // A void mark overrides both cases above: editing and state actions are turned
                    // off, and the Deleted stamp replaces any stamp set earlier. Image.FromFile
                    // throws if a stamp file is missing from the Pic folder under AppPath.
                    if (txtHDeleteMan.Text.Trim() == "")
                    {
                        ;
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

                    // In Browse the header is disabled and grdStatus is false, so grid edits and
                    // F7 lookups are refused.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Add and Edit set the same buttons. Navigation, preview, check and delete are
                // off, while row editing, save and abandon are on.
                case ClsPub.Enum_BillStatus.enum_Add:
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
                case ClsPub.Enum_BillStatus.enum_Edit:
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
        /// 显示BillOld中的单据：表头、表体，然后设置状态
        /// </summary>
        public void Sub_ShowBill()
        {
            // BillOld is reloaded by id before anything is shown. On failure only the message
            // appears and the controls keep their previous content.
            DAL.ClsGy_Employee_View oEmp = new DAL.ClsGy_Employee_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Clearing comes first, so the fields below overwrite defaults rather than values left
            // from the last bill.
            Sub_ClearBill();

            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHRemark.Text = BillOld.omodel.HRemark;
            // Names are looked up by employee id, and an unknown id shows an empty box. Tag is set
            // after Text, so the TextChanged handler's work on the box finishes before the id that
            // Sub_AllowSave reads is stored.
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
            DataTable oNames = new SQLHelper.ClsCN().Query("select * from h_v_OF_EmpTempRoomQuitBillSub where HInterID=@p0 order by HEntryID", BillOld.omodel.HInterID);
            // The grid only grows here to fit the details and is never shrunk.
            if (grdMain.RowCount < BillOld.DetailColl.Count)
            {
                grdMain.RowCount = BillOld.DetailColl.Count;
            }
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                Model.ClsOF_EmpTempRoomQuitBillSub Item = BillOld.DetailColl[i];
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
                grdMain.Rows[i].Cells[HEmpNameCol].Value = Item.HEmpName;
                grdMain.Rows[i].Cells[HCompNameCol].Value = Item.HCompName;
                grdMain.Rows[i].Cells[HLinkPhoneCol].Value = Item.HLinkPhone;
            }
            // Totals are recalculated after all rows are filled. Then Sub_OperStatus reads the
            // audit labels that were just set.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            Sub_OperStatus();
        }

        /// <summary>
        /// 单据判断是否允许保存
        /// </summary>
        private bool Sub_AllowSave()
        {
            // ClsPub.isLong turns Tag into an id, and 0 means no employee was chosen. The designer
            // starts both Tags as "0".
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
    
            // The duplicate check gets the status and BillOld's id along with the trimmed number.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(),  BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示"); return false;
            }
                                  
            bool b = false;
            // At least one row must pass IsNullRow, which is decided by the building id column. A
            // row with only a name or remark typed in does not count.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    b = true;
                    break;
                }
            }
            if (!b)
            {
                MessageBox.Show("表体明细行不存在！请录入！", "提示"); return false;
            }
            return true;
        }
        /// <summary>
        /// 单据保存
        /// </summary>
        private Boolean Sub_SaveBill()
        {
            ClsOF_EmpTempRoomQuitBillSub oMsub = new ClsOF_EmpTempRoomQuitBillSub();
            BillNew = new ClsOF_EmpTempRoomQuitBill();

            lblCaption.Focus();
            if (!Sub_AllowSave()) return false;

            //---------修改时读取InterID准备修改数据
            if (BillStatus == ClsPub.Enum_BillStatus.enum_Edit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            else if (this.BillStatus == ClsPub.Enum_BillStatus.enum_Lock)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            //---------取年，月
            string sErrInfo = "";
            int iYear = 0, iPeriod = 0;
            // The year and period come from the bill date, and the helper can refuse the date with
            // its own reason.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(this.dtpHDate.Value, ref iYear, ref iPeriod, ref sErrInfo))
            {
                MessageBox.Show(sErrInfo, "提示"); return false;
            }
            //---------单据主表
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HManagerID = ClsPub.isLong(this.txtHManagerID.Tag); 
            BillNew.omodel.HKeepID = ClsPub.isLong(this.txtHKeepID.Tag); 
            BillNew.omodel.HRequestNote = txtHRequestNote.Text.Trim(); 
            //---------单据附表
            BillNew.DetailColl = new List<ClsOF_EmpTempRoomQuitBillSub>();
            // Only rows with a non-zero building id are saved. HEntryID is the grid position plus
            // one, so gaps stay: if rows 0 and 2 are filled, they are saved as entries 1 and 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HBuildingIDCol].Value) != 0)
                {
                    ClsOF_EmpTempRoomQuitBillSub oM = new ClsOF_EmpTempRoomQuitBillSub();
                    oM.HEntryID = (i + 1);
                    oM.HRemark = ClsPub.isStrNull( grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oM.HSourceInterID = ClsPub.isLong( grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oM.HSourceEntryID = ClsPub.isLong( grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oM.HSourceBillType = ClsPub.isStrNull( grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oM.HSourceBillNo = ClsPub.isStrNull( grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oM.HRelationQty = ClsPub.isDoule( grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oM.HRelationMoney = ClsPub.isDoule( grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    oM.HCloseMan = ClsPub.isStrNull( grdMain.Rows[i].Cells[HCloseManCol].Value);
                    oM.HEntryCloseDate = ClsPub.isDate( grdMain.Rows[i].Cells[HEntryCloseDateCol].Value);
                    oM.HCloseType = ClsPub.isBool( grdMain.Rows[i].Cells[HCloseTypeCol].Value);
                    oM.HBuildingID = ClsPub.isLong(grdMain.Rows[i].Cells[HBuildingIDCol].Value);
                    oM.HDormID = ClsPub.isLong(grdMain.Rows[i].Cells[HDormIDCol].Value);
                    oM.HDeptID = ClsPub.isLong(grdMain.Rows[i].Cells[HDeptIDCol].Value);                   
                    oM.HHouseTypeID = ClsPub.isLong(grdMain.Rows[i].Cells[HHouseTypeIDCol].Value);                    
                    oM.HEmpName = ClsPub.isStrNull(grdMain.Rows[i].Cells[HEmpNameCol].Value);
                    oM.HCompName = ClsPub.isStrNull(grdMain.Rows[i].Cells[HCompNameCol].Value);
                    oM.HLinkPhone = ClsPub.isStrNull(grdMain.Rows[i].Cells[HLinkPhoneCol].Value); 
                    BillNew.DetailColl.Add(oM);
                }
            }
            Boolean b;
            // The mode chooses between inserting a new bill and updating the existing one by id.
            if (BillStatus == ClsPub.Enum_BillStatus.enum_Add)
            {
                b = (BillNew.AddBill(ref ClsPub.sExeReturnInfo));
            }
            else
            {
                b = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (b)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After adding, BillOld takes the new id and the bill is reloaded, which fills the
                // maker and date from storage. After editing, the form simply returns to Browse
                // with the values already on screen.
                if (this.BillStatus == ClsPub.Enum_BillStatus.enum_Add)
                {
                    this.BillStatus = ClsPub.Enum_BillStatus.enum_Browse;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill(); 
                }
                else if (this.BillStatus == ClsPub.Enum_BillStatus.enum_Edit)
                {
                    this.BillStatus = ClsPub.Enum_BillStatus.enum_Browse;
                }
                Sub_OperStatus();
                return true;
            }
            else
            {
                // The save failure reason is read from the shared ClsPub.sExeReturnInfo.
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        /// <summary>
        /// 获得默认卡片的表格的列名和列数
        /// </summary>
        private void initGrid()
        {            
            // The 29 columns match indexes 0 to 28 of the H*Col constants. Headers and visibility
            // below use literal indexes, so changing a constant requires changing the matching
            // literal here.
            grdMain.ColumnCount = 29;

            Xt_BaseBillFun.initGridFst(grdMain, this.Name);


            grdMain.Columns[25].HeaderText = "原楼号ID";
            grdMain.Columns[7].HeaderText = "原楼号代码";
            grdMain.Columns[8].HeaderText = "原楼号";
            grdMain.Columns[26].HeaderText = "原房间ID";
            grdMain.Columns[11].HeaderText = "原房间代码";
            grdMain.Columns[12].HeaderText = "原房间";            
            grdMain.Columns[27].HeaderText ="所属部门ID";
            grdMain.Columns[5].HeaderText = "所属部门代码";
            grdMain.Columns[6].HeaderText = "所属部门";
            grdMain.Columns[28].HeaderText ="原房间类型ID";
            grdMain.Columns[9].HeaderText = "原房间类型代码";
            grdMain.Columns[10].HeaderText = "原房间类型";
            grdMain.Columns[2].HeaderText = "退房人";
            grdMain.Columns[3].HeaderText = "所属单位";
            grdMain.Columns[4].HeaderText = "申请人电话";

            grdMain.Columns[1].HeaderText = "序号";
            grdMain.Columns[13].HeaderText = "备注";
            grdMain.Columns[14].HeaderText = "源单主内码";
            grdMain.Columns[16].HeaderText = "源单单号";
            grdMain.Columns[15].HeaderText = "源单子内码";
            grdMain.Columns[17].HeaderText = "源单类型";
            grdMain.Columns[24].HeaderText = "源单数量";
            grdMain.Columns[18].HeaderText = "关联数量";
            grdMain.Columns[19].HeaderText = "关联金额";
            grdMain.Columns[20].HeaderText = "行关闭人";
            grdMain.Columns[21].HeaderText = "关闭时间";
            grdMain.Columns[22].HeaderText = "手工关闭";

            // The tag column, entry id and the four ID columns (25 to 28) stay hidden. The visible
            // code columns are filled from them through F7 lookups.
            grdMain.Columns[0].Visible = false;
            grdMain.Columns[23].Visible = false;
            grdMain.Columns[25].Visible = false;
            grdMain.Columns[26].Visible = false;
            grdMain.Columns[27].Visible = false;
            grdMain.Columns[28].Visible = false;

            if (!ClsPub.Security_Log(OF_EmpTempRoomQuitBill.ModRightNameMoney,
                1, false, ClsPub.CurUserName))//金额权限
            {

            }
            else
            {

            }
            
            // The char '2' plus "," makes the string "2,", so the list becomes
            // "2,7,11,5,9,3,4,13". These are the name, code, company, phone and remark columns
            // passed to initGridLast.
            string ColIndexs = ('2' + ","
                                +  HBuildingNumberCol.ToString() + ","
                                + HDormNumberCol.ToString() + ","
                                + HDeptNumberCol.ToString() + ","
                                + HHouseTypeNumberCol.ToString() + ","
                                + HCompNameCol.ToString() + ","
                                + HLinkPhoneCol.ToString() + ","
                                + HRemarkCol.ToString());
            string KeyboardTag = "00";

            Xt_BaseBillFun.initGridLast(ColIndexs, KeyboardTag, oSumGrid);
        }
      
        //计算当前行
        private void RowCount(int sRow, int sTag)//因为不存在增行问题，如果发现存在增行，请注意编写代码
        {
            // Empty rows, judged by building id, end the recalculation at once.
            if (IsNullRow(sRow))
                return;//如果是空行不会进行Count
        }
        //计算所有行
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
        public bool CheckGridCell( Cell oCell)
        {
            int vRow = oCell.Row;
            int vCol = oCell.Col;
            // Column 8 (HBuildingNameCol) and column 12 (HDormNameCol) always report an error. For
            // any other column the cell is accepted and oSumGrid.EditStatus is cleared.
            if (vCol == 8)
            {
                return false;//false表示有错
            }
            if (vCol == 12)
            {
                return false;//false表示有错
            }
            oSumGrid.EditStatus = false;
            return true;
        }
        private bool CheckGridRow(int Row)
        {
            Cell vCell = new Cell();
            int  iRow = 0;
            return true;
        }
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Keys are ignored while browsing. Otherwise EditStatus is set before any lookup
            // changes the row.
            if (grdStatus == false)
                return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:
                    // 简易查询
                    switch (sCol)
                    {
                        // Each F7 lookup fills the id, code and name cells of the current row. The
                        // chosen code is then copied into the open editor so that ending the edit
                        // does not overwrite it with the old typed text.
                        case HBuildingNumberCol://源单原楼号选择
                            ClsBaseSelect.SetGridByBui(grdMain, sRow, HBuildingIDCol, HBuildingNumberCol, HBuildingNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HBuildingNumberCol].Value);
                            break;
                        case HDormNumberCol://源单原房间选择
                            ClsBaseSelect.SetGridByDorm(grdMain, sRow, HDormIDCol, HDormNumberCol, HDormNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HDormNumberCol].Value);
                            break;
                        case HDeptNumberCol://源单原所属部门选择
                            ClsBaseSelect.SetGridByDept(grdMain, sRow, HDeptIDCol, HDeptNumberCol, HDeptNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HDeptNumberCol].Value);
                            break;
                        case HHouseTypeNumberCol://源单原房间类型选择
                            ClsBaseSelect.SetGridByHouseType(grdMain, sRow, HHouseTypeIDCol, HHouseTypeNumberCol, HHouseTypeNameCol);
                            oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HHouseTypeNumberCol].Value);
                            break;
                    }
                    break;
                case (int)Keys.F6:
                    // 插入
                    int iEntryID;
                    iEntryID = sCol;
                    break;
            }
        }
        /// <summary>
        /// The employee picker fills the text box, and Sub_AllowSave later reads its Tag as the id.
        /// </summary>
        private void cmdHManagerID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect.SetTextByEmp(txtHManagerID);
        }

        private void txtHManagerID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHManagerID);
        }

        private void cmdHKeepID_Click(object sender, EventArgs e)
        {
            ClsBaseSelect.SetTextByEmp(txtHKeepID);
        }

        private void txtHKeepID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHKeepID);
        }

        private void txtHExRate_TextChanged(object sender, EventArgs e)
        {
            ReCountAllRow();
        }

        /// <summary>
        /// Rows are judged by the building id column, the same column Sub_SaveBill uses to pick
        /// rows to save.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HBuildingIDCol, grdMain);
        }
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The column comes from CurrentCell, not from the event arguments. When the helper
            // returns true, the edit is cancelled.
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
                return;
            }          
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // After scrolling, the totals row is realigned with grdMain and the current-row
            // display is refreshed.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            // The KeyDown handler added in EditingControlShowing is removed here. Since
            // DataGridView reuses its editing control, skipping this would stack handlers and run
            // Sub_GridKey more than once per key.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (grdStatus == false)
                return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
                return;
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // A handler is attached only for text-box editors, and each one is paired with the
            // removal in CellEndEdit.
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
            // The key and the current cell go to Sub_GridKey along with the live editor, so
            // lookups can update its text.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);

        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        private void yl_Click(object sender, EventArgs e)
        {
            // The template picker is keyed by ModName and ModCaption. The report is built and
            // previewed only when the user confirms a template.
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OKTag_Yes)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.PrintPreview(true);
            }
            oFrm.Dispose();
        }
        /// <summary>
        /// 表头打印
        /// </summary>
        private void ReportBeforePostRecord()
        {

            // The header fields are filled by name from the controls on screen. Any exception is
            // shown as a header print failure and is not rethrown.
            try
            {
                Report.FieldByName("单据号").AsString = txtHBillNo.Text;
                Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
                Report.FieldByName("表头备注").AsString = txtHRemark.Text;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("打印失败!表头：" + ex.Message);
            }
        }
        /// <summary> 
        /// 表体打印
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            try
            {
                // The body rows are copied from grdMain into the report through a new DataTable,
                // and errors are shown as a body print failure.
                DataTable dt = new DataTable();
                Utility.FillRecordToReport(Report, grdMain, dt, 25);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("打印失败!表体：" + ex.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object is created on every call, and both handlers are attached to that
            // instance. The template is loaded from the Report folder under AppPath.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }
        private void set_Click(object sender, EventArgs e)
        {

            // Here the picker is opened only so templates can be managed, and its result is not
            // used.
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            oFrm.Dispose();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            // This is the same as preview, except the filled report is sent to the printer.
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OKTag_Yes)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.Print(true);
            }
            oFrm.Dispose();
        }
    }
}
