/*
 * Lets a user browse, add, edit, copy, delete and change the state of company news entries through
 * one form. Two DAL objects carry the data: BillOld holds the entry on screen, and its
 * omodel.HInterID is the target of every state change, while BillNew is rebuilt from the header
 * fields on each save. The BillStatus field (browse, add or edit) drives Sub_OperStatus, which
 * enables the matching toolbar buttons and header inputs, so each action sets BillStatus before it
 * calls Sub_OperStatus or Sub_ShowBill. Check, close, void and their reversals all follow the same
 * order: a permission check through ClsPub.Security_Log, then a rule check in Xt_BaseBillFun, then
 * a DAL call, then Sub_ShowBill on success. The first display happens on timer1's first tick after
 * Load, and preview and print fill a Grid++Report from a template picked in Gy_OpenTmp.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using DAL;
using Model;
using BLL;
namespace DORRENOR
{
    public partial class OA_New : System.Windows.Forms.Form
    {

        /// <summary>
        /// Column indexes into grdMain. initGrid uses them to set headers and hide the tag and
        /// entry-ID columns, and OA_New_Load hands HSnoCol to oSumGrid as the row-number column.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;

        /// <summary>
        /// Indexes 2 to 12 cover the entry-level columns; initGrid sets ColumnCount to 16, so
        /// indexes 13 to 15 exist but receive no header here.
        /// </summary>
        public const short HEntryIDCol = 2;
        public const short HRemarkCol = 3;
        public const short HSourceInterIDCol = 4;
        public const short HSourceEntryIDCol = 5;
        public const short HSourceBillNoCol = 6;
        public const short HSourceBillTypeCol = 7;
        public const short HRelationQtyCol = 8;
        public const short HRelationMoneyCol = 9;
        public const short HCloseManCol = 10;
        public const short HEntryCloseDateCol = 11;
        public const short HCloseTypeCol = 12;


        /// <summary>
        /// ModName and ModCaption go to Gy_OpenTmp as sBillName and sBillModel when a report
        /// template is chosen; OA_New_Load also uses ModCaption as the window title and heading.
        /// </summary>
        public const string ModName = "4514";      //模块编码
        public const string ModCaption = "企业新闻"; //模块名称
        //权限类别
        public const String ModRightName = "OA_New"; //权限类前
        /// <summary>
        /// These keys are passed to ClsPub.Security_Log. Deleting is gated by the edit key, closing
        /// and reopening share the close key, and voiding and restoring share the delete key.
        /// </summary>
        public const String ModRightNameEdit = "OA_New_Edit";  //编辑
        public const String ModRightNameCheck = "OA_New_Check";//审核
        public const String ModRightNameClose = "OA_New_Close";//关闭
        public const String ModRightNameDelete = "OA_New_Delete";//作废
        public const String ModRightNameMoney = "OA_New_Money";//看金额
        public const String ModRightNameQty = "OA_New_Qty"; //看数量


        /// <summary>
        /// Set to true after each successful save, check, uncheck, close, reopen, void or restore.
        /// </summary>
        public bool BillChange;     //单据是否改变
        /// <summary>
        /// Besides driving Sub_OperStatus, this value picks AddBill or ModifyBill in Sub_SaveBill
        /// and is passed to IsExistBillNo.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;  //单据状态(0/4：显示；1：增加；2：修改；8：查看)
        //当前单据的KeyID
        public Int64 KeyID;
        /// <summary>
        /// BillNew is replaced on every new entry and every save. BillOld's navigation methods load
        /// neighbouring entries into it, and its omodel.HInterID identifies the entry for edit,
        /// delete and state changes.
        /// </summary>
        public DAL.ClsOA_New BillNew = new DAL.ClsOA_New();
        public DAL.ClsOA_New BillOld = new DAL.ClsOA_New();
        /// <summary>
        /// True only in the add and edit states. It is passed to Xt_BaseBillFun.AllowEdit before a
        /// cell edit, and grdMain_CellLeave returns at once while it is false.
        /// </summary>
        public bool grdStatus;//表格是否可编辑
        /// <summary>
        /// Links grdMain with the grdSum totals row. OA_New_Load configures it, and row add and
        /// delete, sum refreshes and cell checks share it.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// Holds the text box of the cell being edited so grdMain_CellEndEdit can detach its
        /// KeyDown handler. DataGridView can reuse one editing control, so without detaching, each
        /// edit would stack another handler on it.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;     

        //报表
        private gregn6Lib.GridppReport Report;
        private BLL.FrmMonthCalendar oSelectDate = new BLL.FrmMonthCalendar();

        public OA_New()
        {
            InitializeComponent();
        }

        /********************功能区******************************************/
        /// <summary>
        /// 新增模块
        /// </summary>
        public void Sub_ClearBill()
        {

            //清空单头文本框
            Xt_BaseBillFun.Sub_ClearBill(gbUp);

            //对部分文本框赋值
            txtHMaker.Text = ClsPub.CurUserName;            
            // Only the maker is prefilled. The other audit labels are blanked because
            // Sub_OperStatus reads txtHChecker, txtHCloseMan and txtHDeleteMan to decide which
            // browse-state buttons to enable.
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";          
            //清空表格
            initGrid();
        }


        private void Sub_EditBill()
        {
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            // The entry is reloaded by HInterID first, so the checks below see the stored state
            // rather than what the form shows. A checked entry, or one with HBillStatus above 1
            // (for example 2), is refused before the shared edit rule runs.
            string HReturn = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref HReturn))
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
                                 

            //单据可以修改
            if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref HReturn))
            {
                MessageBox.Show(HReturn + "，不允许修改", "提示");
                return;
            }

            //允许修改
            BillStatus = ClsPub.Enum_BillStatus.Jlow_Edit;
            // Edit state enables gbUp and the save and abandon buttons, and it turns off
            // navigation until the entry is saved or abandoned. The bill number is then locked, so
            // an edit keeps the entry's number.
            Sub_OperStatus();
            //记录此次修改者
            txtHUpDater.Text = ClsPub.CurUserName;
            //单据编号不允许修改
            txtHBillNo.Enabled = false;            
        }
        private void Sub_DeleteBill()
        {
            // Deleting is gated by the edit permission key, not the delete key. After that it
            // applies the same reload, checked-entry and HBillStatus rules as editing, then asks
            // for confirmation.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            string HReturn = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref HReturn))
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

            //删除的条件判断
            if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref HReturn))
            {
                MessageBox.Show(HReturn + "，不允许删除", "提示");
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
                    //马上显示下一张单据，如果不存在，则显示上一张
                    BillOld = new DAL.ClsOA_New();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }

                    // The method ends in browse state in every outcome, so Sub_OperStatus sets the
                    // buttons from whatever audit labels are now shown.
                    BillStatus = ClsPub.Enum_BillStatus.Jbrow_Normal;
                    Sub_OperStatus();
                }
            }


        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores grdMain's column layout under the form name; mrlk_Click calls
            // Xt_BaseBillFun.DefaultGridView with the same name.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            //增行
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            //删行
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void Sub_AbandonBill()
        {
            // Acts only in add or edit state. On confirmation the typed input is discarded by
            // reloading the first entry, and Sub_First opens a blank new entry when none exists.
            if (BillStatus == ClsPub.Enum_BillStatus.Jlow_Add || BillStatus == ClsPub.Enum_BillStatus.Jlow_Edit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    //显示第一张
                    Sub_First();
                }
            }
        }
        private void OA_New_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel gray line along the bottom edge of each audit label on panel2,
            // from its left to its right side, so the labels look like underlined fields.
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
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

        private void Sub_ControlLocation()
        {
        }

        private void OA_New_Load(object sender, EventArgs e)
        {
            //*******gridview界面控制*******
            oSumGrid.NoCol = HSnoCol;
            // Only the grid helper and captions are set up here. The first entry is loaded by
            // timer1's first tick, which runs after this handler.
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            //界面描述
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;

        }
        /// <summary>
        /// 显示第一张单据
        /// </summary>
        private void Sub_First()
        {
            // A fresh BillOld is used so no key from the shown entry affects GetFirstBill. If no
            // entry exists, a blank new entry is opened instead.
            BillStatus = ClsPub.Enum_BillStatus.Jbrow_Normal;
            BillOld = new DAL.ClsOA_New();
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
        /// 显示上一张单据
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.Jbrow_Normal;
            // Prev and Next keep the current BillOld and search from the number in txtHBillNo.
            // When nothing is found, Sub_ShowBill isn't called and the current entry stays on
            // screen.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }


        /// <summary>
        /// 显示下一张单据
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Jbrow_Normal;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 显示最后一张单据
        /// </summary>
        private void Sub_Last()
        {
            // Mirrors Sub_First, except that nothing happens when there is no entry to show.
            BillStatus = ClsPub.Enum_BillStatus.Jbrow_Normal;
            BillOld = new DAL.ClsOA_New();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_CheckBill() //审核
        {
            string HReturn = "";
            // The shared rule check gets BillOld as last loaded, with no reload from storage as in
            // Sub_EditBill. DAL failures return their reason in the static ClsPub.sExeReturnInfo,
            // which is read before any other call can overwrite it.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref HReturn))
            {
                MessageBox.Show(HReturn + "，不允许审核", "提示");
                return;
            }

            if (!BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            BillChange = true;
            Sub_ShowBill();

        }
        /// <summary>
        /// 反审核
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Unchecking uses the same permission key as checking.
            string HReturn = "";
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            //反审核条件判断
            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref HReturn))
            {
                MessageBox.Show(HReturn + "，不允许反审核", "提示");
                return;
            }

            //反审核
            if (!BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            else
            {
                BillChange = true;
                Sub_ShowBill();
            }
        }

        private void Sub_CloseBill()
        {
            string HReturn = "";
            // Closing needs the close permission, and Sub_OperStatus only enables this button for
            // a checked entry that isn't closed.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref HReturn))
            {
                MessageBox.Show(HReturn + "，不允许关闭", "提示");
                return;
            }

            if (!BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            else
            {
                BillChange = true;
                Sub_ShowBill();
            }
        }
        private void Sub_Cancel()
        {
            string HReturn = "";
            // Reopens a closed entry through CancelClose under the close permission;
            // Sub_OperStatus enables hf only once both a checker and a closer are shown.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref HReturn))
            {
                MessageBox.Show(HReturn + "，不允许恢复", "提示");
                return;
            }


            if (!BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            else
            {
                BillChange = true;
                Sub_ShowBill();
            }
        }
        private void Sub_Cancelltion()
        {
            string HReturn = "";
            // Voiding needs the delete permission key. After a successful void, Sub_OperStatus
            // disables every state change except restoring.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref HReturn))
            {
                MessageBox.Show(HReturn + "，不允许作废", "提示");
                return;
            }
            if (!BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            else
            {
                BillChange = true;
                Sub_ShowBill();
            }
        }
        private void Sub_AbandonCancelltion()
        {
            string HReturn = "";
            // Restoring from a void goes through its own rule check and AbandonCancelltion, and
            // uses the same delete permission key as voiding.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref HReturn))
            {
                MessageBox.Show(HReturn + "，不允许恢复正常", "提示");
                return;
            }
            if (!BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            else
            {
                BillChange = true;
                Sub_ShowBill();
            }
        }
        /********************事件区******************************************/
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
            // Sub_OperStatus disables the navigation buttons in add and edit states, so these
            // handlers run only while browsing.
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
            // Closing the form raises OA_New_FormClosing, which stores the grid layout.
            this.Close();
        }

        private void Sub_LrtextStatus(bool TextEnabled)
        {

            // Enabling or disabling gbUp switches all header inputs at once, since they are its
            // children; the grid background colour shows which mode is active.
            if (TextEnabled)
            {
                gbUp.Enabled = true;
                //授权时不对网格背景色进行改变
                grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                //授权时不对网格背景色进行改变
                grdMain.BackColor = ClsPub.ViewColor;

            }

        }
        private void Sub_CopyBill()
        {
            // Unlike Sub_AddBill, this neither calls Sub_ClearBill nor replaces BillOld. The
            // subject, text, remark, date and publisher of the shown entry carry over, and only
            // the number, maker and audit labels are reset. Saving in add state then calls
            // AddBill, which stores the entry as a new record.
            BillStatus = ClsPub.Enum_BillStatus.Jlow_Add;
            Sub_OperStatus();
            // A newly generated number is proposed, and the box stays editable so the user can
            // change it before saving.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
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


        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled on the first tick, so this runs once. It then shows a bill if BillStatus is
            // browse, or otherwise opens a blank new entry.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.Jbrow_Normal)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }


        }

        private void OA_New_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.Jlow_Add;
            // The grid layout is stored on every close, whether through the exit button or the
            // window frame.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        /// <summary>
        /// 开新单
        /// </summary>
        private void Sub_AddBill()
        {

            // Both objects are replaced so no HInterID from the shown entry carries into the new
            // one. The status is set before Sub_OperStatus enables the inputs, and the generated
            // number is written after Sub_ClearBill has cleared the gbUp group that contains
            // txtHBillNo.
            BillNew = new DAL.ClsOA_New();
            BillOld = new DAL.ClsOA_New();
            //自动生成单据号
            BillStatus = ClsPub.Enum_BillStatus.Jlow_Add;
            //操作状态
            Sub_OperStatus();


            Sub_ClearBill();

            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }  
        /// <summary>
        /// 控制界面权限
        /// </summary>
        public void Sub_OperStatus()
        {

            // In browse state the audit labels decide the buttons. With no checker, the entry can
            // be checked, edited or deleted. Once checked but not closed, it can be unchecked or
            // closed. Once checked and closed, it can only be reopened. A deleter name then
            // overrides all of this. Example: a checked, voided entry first gets qsh and gb
            // enabled, then the void branch disables them and shows the Deleted picture.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Jbrow_Normal:
                    //常态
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
                    // The label text is read, not the model, so these labels must match the shown
                    // entry whenever this runs in browse state.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        //可以审核/修改/删除
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, null);
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        //可以反审核/关闭/不可以修改和删除
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        gb.Enabled = true;
                        hf.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        //显示图片
                        pic1.Visible = true;
                        // The picture is loaded from the Pic folder under ClsPub.AppPath;
                        // Image.FromFile throws if the file is missing.
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + @"/Pic/Checked.jpg"));
                    }
                    else
                    {
                        //不可以反审核/修改/关闭/删除
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        //显示图片
                        pic1.Visible = true;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + @"/Pic/Closed.jpg"));
                    }
                    // This void check runs after the check/close branch on purpose, so a voided
                    // entry overrides whatever that branch enabled.
                    if (txtHDeleteMan.Text.Trim() == "")
                    {
                        zf.Enabled = true;
                        zc.Enabled = false;
                    }
                    else
                    {
                        //反作废
                        zf.Enabled = false;
                        zc.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        //显示图片
                        pic1.Visible = true;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(ClsPub.AppPath + @"/Pic/Deleted.jpg"));
                    }
                    //表格不允许编辑
                    Sub_LrtextStatus(false);

                    // With grdStatus false, grdMain_CellLeave returns at once.
                    grdStatus = false;
                    break;
                case ClsPub.Enum_BillStatus.Jlow_Add:
                    // Add and edit states enable the same set of buttons: save, abandon, add row,
                    // delete row and exit. Navigation, copy, preview and all state changes stay
                    // off until the entry is saved or abandoned.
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
                    gb.Enabled = false;
                    hf.Enabled = false;
                    zf.Enabled = false;
                    zc.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    //表格可编辑
                    grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    Xt_BaseBillFun.Sub_SetStamp(pic1, null);
                    break;
                case ClsPub.Enum_BillStatus.Jlow_Edit:
                    // Identical to the add state, so both states are handled alike until save
                    // decides between AddBill and ModifyBill.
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
                    gb.Enabled = false;
                    hf.Enabled = false;
                    zf.Enabled = false;
                    zc.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    //表格可编辑
                    grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    Xt_BaseBillFun.Sub_SetStamp(pic1, null);
                    break;
            }
        }


        /// <summary>
        /// Shows BillOld's news item: the reverse of Sub_SaveBill, header controls, then the toolbar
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

        /// <summary>
        /// 保存单据时，判断是否符合保存条件
        /// </summary>
        /// <returns>如果符合则为true，不符合则为false</returns>
        private bool Sub_AllowSave()
        {

            //发布人不能为空
            if (ClsPub.isLong(txtHEmpID.Tag) == 0)
            {
                // The publisher ID comes from txtHEmpID.Tag, not from its text. The tag is "0"
                // until cmdHEmpID_Click stores a picked ID, and clearing the text resets it to
                // "0", so this check fails whenever no employee is picked.
                MessageBox.Show("发布人没有选择！", "提示");
                return false;
            }            

            //判断单据编号是否重复
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

          


            //配件 
            bool NoGood = true;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    NoGood = true;
                    break;
                }
            }



            return true;
        }
        /// <summary>
        /// 保存单据
        /// </summary>
        private bool Sub_SaveBill()
        {

            Model.ClsOA_NewSub oEntry = new Model.ClsOA_NewSub();
            // A fresh BillNew is filled entirely from the form each time, so no values from an
            // earlier failed attempt are kept.
            BillNew = new DAL.ClsOA_New();
            //把光标转移出当前单元格，以便可以触发CellEndEdit事件。
            lblCaption.Focus();

            // Validation runs after focus has moved out of the grid, so it sees committed cell
            // values.
            if (!Sub_AllowSave())
            {
                return false;
            }
            //保存单据





            if (BillStatus == ClsPub.Enum_BillStatus.Jlow_Edit)
            {
                // In edit state the new object takes the shown entry's HInterID, so ModifyBill
                // updates that entry; in add state the key is left as the fresh object has it.
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            }
            else if (BillStatus == ClsPub.Enum_BillStatus.Jrow_Modify)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            int vTmp;
            string HReturn = "";
            int vHYear = 0;
            int vHPeriod = 0;
            // Fun_AllowYearPeriod derives the year and period from the chosen date and can refuse
            // that date with a reason in HReturn. A refusal stops the save before anything is
            // written.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref vHYear, ref vHPeriod, ref HReturn))
            {
                MessageBox.Show(HReturn, "提示");
                return false;
            }
            BillNew.omodel.HYear = vHYear;
            BillNew.omodel.HPeriod = vHPeriod;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            // The tag string is converted to a number here, for example a tag of "25" stores 25 as
            // HEmpID.
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            BillNew.omodel.HContext = ClsPub.isStrNull(txtHContext.Text);
            BillNew.omodel.HDescription = ClsPub.isStrNull(txtHDescription.Text);
            BillNew.omodel.HRemark = ClsPub.isStrNull(txtHRemark.Text);


            bool Result;

            // Only the add state calls AddBill; every other state updates the entry by HInterID.
            if (BillStatus == ClsPub.Enum_BillStatus.Jlow_Add)
            {
                Result = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                Result = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }


            if (Result)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an add, BillOld takes BillNew's HInterID and the form reloads from it in
                // browse state. After an edit the status returns to browse, but the typed values
                // stay on screen without a reload.
                if (BillStatus == ClsPub.Enum_BillStatus.Jlow_Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Jbrow_Normal;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else
                {
                    if (BillStatus == ClsPub.Enum_BillStatus.Jlow_Edit)
                    {
                        BillStatus = ClsPub.Enum_BillStatus.Jbrow_Normal;
                    }
                }
                // In either case Sub_OperStatus then locks the header and enables the browse
                // buttons.
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        ///上面是常用的公用函数，包括单据的新增，修改，删除等功能。下面是编辑时不同
        private void initGrid()
        {
            //设置列号，对于带统计行的列表必须先设置此属性后加载数据
            grdMain.ColumnCount = 16;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);

            //加载列号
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


            string str, str1;
            str = (3).ToString(); str1 = (0).ToString();
            Xt_BaseBillFun.initGridLast(str, str1, oSumGrid);
        }


        private void RowCount(int sRow, int sTag)
        {
        }

        /// <summary>
        /// 行变化后数据处理
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        public bool CheckGridCell(Cell oCell)
        {
            int row = oCell.Row;
            int col = oCell.Col;

            // Only resets the edit flag on oSumGrid and always reports success.
            oSumGrid.EditStatus = false;

            return true;
        }

        /// <summary>
        /// 行离开后进行数据检测
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool CheckGridRow(int Row)
        {
            Cell iCell = new Cell();
            int iQty;

            return true;
        }
        /// <summary>
        /// 处理表格键盘事件
        /// </summary>
        /// <param name="sKeyCode"></param>
        /// <param name="sRow"></param>
        /// <param name="sCol"></param>
        /// <param name="oEdit"></param>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            switch (sKeyCode)
            {
                case 13:


                    break;
            }
        }

        /// <summary>
        /// 判断单元格的值是否为空
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool IsNullRow(int Row)
        {
            return true;
        }
        /// <summary>
        /// 表格编辑前事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            //单据编辑时根据需求修改下面的语句
            int col = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, col))
            {
                e.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// 表格滚动事件，统计内容也需要跟随变动
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {

            // Scrolling, column-width and row-header-width changes all call SetSumGrid to keep
            // grdSum aligned under grdMain; after a scroll DisplayCurRow is refreshed as well.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        /// <summary>
        /// 表格编辑完之后事件，编辑后数据处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Ending an edit refreshes the totals and detaches the KeyDown handler added in
            // grdMain_EditingControlShowing, so each edit session has exactly one handler.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }
        /// <summary>
        /// 当光标离开保存时响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // While browsing, leaving a cell does nothing. In add and edit states the totals are
            // refreshed and the row recorded in oSumGrid.OldCell is checked.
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
        /// 表格列宽改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// 表格单元格内容改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //首先要判断CurrentCell是否为空，如果不进行判断，
            //则当切换工作簿后可能会因为CurrentCell为空而引起错误
            if (grdMain.CurrentCell != null)
            {
                // Only text-box editors get the key handler, so key presses in other editor types
                // never reach Sub_GridKey.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);

                }
            }
        }
        /// <summary>
        /// 表格键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards the raw key value with the current row and column; during an edit the grid
            // always has a current cell.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);

        }
        /// <summary>
        /// 改变表格的列宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }



        private void yl_Click(object sender, EventArgs e)
        {
            //预览
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            // Preview opens the template picker and builds the report only when the picker returns
            // OKTag Y; cancelling leaves Report untouched.
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.Y)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
            oOpenTmp.Dispose();
        }



        /// <summary>
        /// 报表表头数据处理
        /// </summary>
        private void ReportBeforePostRecord()
        {
            try
            {
                // Header fields are filled by name from the bill number box and the date picker.
                // DateTime.ToString uses the current culture's format. Any exception while setting
                // them is shown as a header print failure instead of propagating.
                Report.FieldByName("单据号").AsString = txtHBillNo.Text;
                Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();

            }
            catch (Exception MyErr)
            {
                MessageBox.Show("打印失败!表头：" + MyErr.Message);
            }
        }


        /// <summary>
        /// 报表明细数据处理
        /// </summary>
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

        private void set_Click(object sender, EventArgs e)
        {
            //设置
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            // Opens the same template picker with the same module identifiers, but its result
            // isn't used here.
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            oOpenTmp.Dispose();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            //打印
            Gy_OpenTmp oOpenTmp = new Gy_OpenTmp();
            // Same flow as preview, except the built report goes to Print instead of PrintPreview.
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == ClsPub.Enum_OKTag.Y)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
                Report.Print(true);
            }
            oOpenTmp.Dispose();
        }

        private void FillSelectData(List<BillSelect> oList)
        {
        }

        private void Sub_WriteInForm(DataTable oTable, int i)
        {
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            // A successful pick shows the employee name and stores HItemID as a string in the tag,
            // for example "25", which Sub_AllowSave and Sub_SaveBill read. If no employee is
            // picked, the text is cleared, and txtHEmpID_TextChanged then resets the tag to "0".
            ClsGy_Employee_View oEmployee_View = new ClsGy_Employee_View();
            if (oEmployee_View.RefreshView())
            {
                txtHEmpID.Text = oEmployee_View.omodel.HName;
                txtHEmpID.Tag = oEmployee_View.omodel.HItemID.ToString();
            }
            else
            {
                txtHEmpID.Text = "";
            }
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            // Only empty text resets the tag; typing a name by hand leaves whatever ID was last
            // picked.
            if (txtHEmpID.Text.Trim() == "")
            {
                txtHEmpID.Tag = "0";
            }
        }

    }
}
