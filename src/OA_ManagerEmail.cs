/*
 * A Windows Forms editor for one mailbox letter at a time: the header fields are in gbUp, and the
 * people and dates that acted on the letter are shown as labels in panel2. BillOld holds the
 * letter loaded from the server, and its omodel.HInterID is the key for every server action.
 * BillNew is rebuilt from the form on each save. BillStatus (Init, Add or Update) decides which
 * toolbar buttons Sub_OperStatus enables and whether Sub_SaveBill adds or modifies. After the form
 * loads, timer1 fires once to show a letter or start a new one. Preview and print first pass
 * through a template chooser.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BLL;
using DAL;
using Model;
using Pub_Class;
using DBUtility;

namespace DORRENOR
{
    public partial class OA_ManagerEmail : Form
    {
        #region  每次修改行号发生变化时，需要修改的部分

        //变量定义
        public const short HTagCol = 0;
        /// <summary>
        /// Column indexes into grdMain. initGrid uses them to title and hide columns, and Load
        /// gives HSnoCol to oSumGrid as the sequence column, so renumbering them must stay in step
        /// with the 16 columns that initGrid creates.
        /// </summary>
        public const short HSnoCol = 1;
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
 
        

        #endregion
        #region  每次修改时，需要修改的部分
        /// <summary>
        /// ModName and ModCaption go to the template dialog (Gy_OpenTmp) as sBillName and
        /// sBillModel. ModCaption also becomes the window title and the caption label in Load.
        /// </summary>
        public const string ModName = "4516";
        public const string ModCaption = "总经理信箱";
        public const string ModRightName = "OA_ManagerEmail";
        /// <summary>
        /// Permission names passed to ClsPub.Security_Log. The Edit name gates Sub_DeleteBill, the
        /// Check name gates both check and uncheck, the Close name gates close and restore, and the
        /// Delete name gates void and unvoid.
        /// </summary>
        public const string ModRightNameEdit = "OA_ManagerEmail_Edit";
        public const string ModRightNameCheck = "OA_ManagerEmail_Check";
        public const string ModRightNameClose = "OA_ManagerEmail_Close";
        public const string ModRightNameDelete = "OA_ManagerEmail_Delete";
        public const string ModRightNameMoney = "OA_ManagerEmail_Money";
        public const string ModRightNameQty = "OA_ManagerEmail_Qty";
        #endregion
        #region 公用变量定义
        /// <summary>
        /// Set to true after a successful save, check, uncheck, close, restore, void or unvoid, and
        /// also after a failed delete. Nothing in this form resets it to false.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Init means a saved letter is being browsed, and Add or Update means the header is open
        /// for input. Sub_OperStatus, Sub_AbandonBill, timer1_Tick and Sub_SaveBill all branch on
        /// this value.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
        public Int64 KeyID=0;
        /// <summary>
        /// BillNew is replaced by a new object at the start of each save and by Sub_AddBill.
        /// BillOld is replaced by Sub_First, Sub_Last, Sub_AddBill and a successful delete. The
        /// navigation, check, close and void calls all act on BillOld.omodel.HInterID.
        /// </summary>
        public ClsOA_ManagerEmail BillNew = new ClsOA_ManagerEmail();
        public ClsOA_ManagerEmail BillOld = new ClsOA_ManagerEmail();        
        /// <summary>
        /// Links grdMain to the summary grid grdSum. Load wires it up, and the row, scroll and
        /// width handlers all go through it.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        private FrmMonthCalendar oSelectDate = new FrmMonthCalendar();
        /// <summary>
        /// True only in the Add and Update states. CellLeave returns at once while it is false, and
        /// CellBeginEdit passes it to Xt_BaseBillFun.AllowEdit.
        /// </summary>
        public bool grdStatus = false;
        /// <summary>
        /// The Grid++Report object that yl_Click and dy_Click preview or print, after Sub_SetReport
        /// has been given the chosen template.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        #endregion

        public OA_ManagerEmail()
        {
            InitializeComponent();
        }

        #region 窗体内存放常用的方法过程


        /// <summary>
        /// Resets the form to a blank letter. Xt_BaseBillFun.Sub_ClearBill runs over the gbUp
        /// header group, then every audit label is emptied except the maker, which gets the current
        /// user. The grid is then rebuilt through initGrid. Sub_AddBill calls this, and so does a
        /// delete that leaves no letter to show.
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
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
            initGrid();   
        }

        /// <summary>
        /// Reloads BillOld from the server by HInterID before judging it, so the checks use the
        /// stored state rather than what the form happens to show. Editing is refused if the reload
        /// fails, if the letter has a checker, if HBillStatus is at or above Update, or if
        /// Fun_AllowEditBill objects. Only when all four pass does the form enter Update.
        /// </summary>
        private void Sub_EditBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, (int)Pub_Class.ClsPub.EnumSecurityLog.sePower, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string sRetunMessage = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sRetunMessage))
            {
                
                MessageBox.Show("此单据有错误！", "提示");
            }

            else if (BillOld.omodel.HChecker != "")
          
            
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
            }
            else if (BillOld.omodel.HBillStatus >= (int)Pub_Class.ClsPub.Enum_BillStatus.Update)
            {
                MessageBox.Show("此单据处于不可编辑状态，不允许修改", "提示");
            }
            else if (!Xt_BaseBillFun.Fun_AllowEditBill(BillOld, ref sRetunMessage))
            {
                MessageBox.Show(sRetunMessage + "，不允许修改", "提示");
            }
            else
            {
                // BillStatus must be set before Sub_OperStatus, because that method reads it to
                // pick the button set.
                BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Update;
                Sub_OperStatus();
                txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;
                // The letter number stays locked while editing, so ModifyBill saves under the
                // number already shown. Sub_AllowSave still runs its duplicate check.
                txtHBillNo.Enabled = false;
            }
        }

        /// <summary>
        /// Deletes the letter in BillOld, behind the Edit permission, the same reload and guards as
        /// Sub_EditBill, and a confirmation box. Afterwards it moves to a neighbouring letter, or
        /// clears the form if none remain.
        /// </summary>
        private void Sub_DeleteBill()
        {


            {
                // A false result from Security_Log ends the delete with no further message from
                // this method.
                if (!Pub_Class.ClsPub.Security_Log(ModRightNameEdit, (int)Pub_Class.ClsPub.EnumSecurityLog.sePower, true, Pub_Class.ClsPub.CurUserName))
                {
                    return;
                }
                string sRetunMessage = "";
                if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sRetunMessage))
                {
                
                    MessageBox.Show("此单据有错误！", "提示");
                }
                else if (BillOld.omodel.HChecker != "")
                {
                    MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                }
                else if (BillOld.omodel.HBillStatus >= (int)Pub_Class.ClsPub.Enum_BillStatus.Update)
                {
                    MessageBox.Show("此单据处于不可删除状态，不允许删除", "提示");
                }
                else if (!Xt_BaseBillFun.Fun_AllowDeleteBill(BillOld, ref sRetunMessage))
                {
                    MessageBox.Show(sRetunMessage + "，不允许删除", "提示");
                }
                else
                {
                    
                    if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // DeleteBill, like the other server calls here, writes its error text into
                        // the shared static ClsPub.sExeReturnInfo. That text is read only on the
                        // failure branch.
                        if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                        {
                            BillChange = true;
                            MessageBox.Show("删除成功", "提示");
                            // BillOld is replaced here, but txtHBillNo still shows the deleted
                            // number, so Sub_Next searches from that number. If nothing is found,
                            // HInterID stays 0 and Sub_Prev tries backwards. For example, deleting
                            // C from A, B, C finds no next letter, so B is shown.
                            BillOld = new ClsOA_ManagerEmail();
                            Sub_Next();
                            if (BillOld.omodel.HInterID == 0)
                            {
                                Sub_Prev();
                            }
                            // Still 0 after both searches means no letter is left, so the form is
                            // blanked.
                            if (BillOld.omodel.HInterID == 0)
                            {
                                Sub_ClearBill();
                            }
                           
                            // Sub_OperStatus redraws the toolbar for whatever is now shown,
                            // including the cleared form.
                            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Init;
                            Sub_OperStatus();
                        }
                        else
                        {
                            MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                            return;
                        }
                    }
                }



            }
        }
        /// <summary>
        /// Saves grdMain's column layout under this form's Name. mrlk_Click restores the default
        /// layout for the same name.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain,this.Name);
        }

        /// <summary>
        /// Row add and delete are delegated to oSumGrid. The Designer hides both buttons, and
        /// Sub_OperStatus only enables them in Add and Update.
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
            Xt_BaseBillFun.DefaultGridView(grdMain,this.Name);
        }
    

        /// <summary>
        /// Does nothing unless a letter is being added or edited. After confirmation, Sub_First
        /// throws the typed values away by loading the first letter, or by starting a fresh one
        /// when none exist.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Update)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        #endregion

        #region 窗体事件

        /// <summary>
        /// Draws a one-pixel gray underline beneath each audit label in panel2, along the label's
        /// bottom edge from Left to Left + Width. For example, txtHMaker at (104,14), sized 98×15,
        /// gets a line from (104,29) to (202,29).
        /// </summary>
        private void OA_ManagerEmail_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            //绘制边框线
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            //制单人
            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            //审核人
            g.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            //终止人
            g.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            //作废人
            g.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            //修改人
            g.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            p.Dispose();
            g.Dispose();
        }


        /// <summary>
        /// 初始化界面
        /// </summary>
        private void Sub_ControlLocation()
        {
        }
        /// <summary>
        /// 初始页面
        /// </summary>
        private void OA_ManagerEmail_Load(object sender, EventArgs e)
        {
            // These assignments must come before any call to initGrid, which passes oSumGrid to
            // initGridLast.
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            // The module caption replaces the Designer's placeholder texts for both the window
            // title and the big caption label.
            this.Text=ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Starts from a fresh BillOld and loads the first letter. When none exists, it falls
        /// through to Sub_AddBill, so the form is never left empty in the Init state.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Init;
            BillOld = new ClsOA_ManagerEmail();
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
        /// Searches from the number currently in txtHBillNo, using the existing BillOld. BillStatus
        /// becomes Init even when no earlier letter exists, and in that case nothing else on the
        /// form changes.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Init;

            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// The same as Sub_Prev but searching forward. Sub_DeleteBill relies on HInterID staying 0
        /// when this finds nothing.
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Init;
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Uses a fresh BillOld, so if GetLastBill finds nothing, BillOld is left as an empty
        /// object while the form still shows its old contents.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Init;
            BillOld = new ClsOA_ManagerEmail();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Checks the loaded letter after the Check permission and Fun_AllowCheckBill pass. Unlike
        /// edit and delete, there is no reload first, so the rule sees BillOld as it was last
        /// loaded. On success, Sub_ShowBill redisplays the letter so the checker labels and the
        /// stamp update.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, (int)Pub_Class.ClsPub.EnumSecurityLog.sePower, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string sRetunMessage = "";


            if (!Xt_BaseBillFun.Fun_AllowCheckBill(BillOld, ref sRetunMessage))
            {
                MessageBox.Show(sRetunMessage + "，不允许审核", "提示");
            }
            else
            {
                if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
               }
            }
        }

        /// <summary>
        /// Reverses a check, under the same Check permission and the same pattern: rule test,
        /// server call by HInterID, then redisplay on success or the sExeReturnInfo message on
        /// failure.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, (int)Pub_Class.ClsPub.EnumSecurityLog.sePower, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sRetunMessage = "";

            if (!Xt_BaseBillFun.Fun_AllowAbandonCheckBill(BillOld, ref sRetunMessage))
            {
                MessageBox.Show(sRetunMessage + "，不允许反审核", "提示");
            }
            else
            {
                if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        /// <summary>
        /// Closes a checked letter under the Close permission. In the Init state, Sub_OperStatus
        /// only enables this button when a checker is set and no closer is.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, (int)Pub_Class.ClsPub.EnumSecurityLog.sePower, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sRetunMessage = "";
            if (!Xt_BaseBillFun.Fun_AllowCloseBill(BillOld, ref sRetunMessage))
            {
                MessageBox.Show(sRetunMessage + "，不允许关闭", "提示");
            }
            else
            {
                if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        /// <summary>
        /// Reopens a closed letter through CancelClose. It uses the same Close permission as
        /// closing, so one right covers both directions.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, (int)Pub_Class.ClsPub.EnumSecurityLog.sePower, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            string sRetunMessage = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelBill(BillOld, ref sRetunMessage))
            {
                MessageBox.Show(sRetunMessage + "，不允许恢复", "提示");
            }
            else
            {
                if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        /// <summary>
        /// Voids the letter under the Delete permission. Once a void person is shown,
        /// Sub_OperStatus disables every action except restore and navigation.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, (int)Pub_Class.ClsPub.EnumSecurityLog.sePower, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sRetunMessage = "";
            if (!Xt_BaseBillFun.Fun_AllowCancelltionBill(BillOld, ref sRetunMessage))
            {
                MessageBox.Show(sRetunMessage + "，不允许作废", "提示");
            }
            else
            {
                if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                }
            }
        }

        /// <summary>
        /// Restores a voided letter through AbandonCancelltion, under the same Delete permission
        /// that voiding needs.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, (int)Pub_Class.ClsPub.EnumSecurityLog.sePower, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }

            string sRetunMessage = "";
            if (!Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(BillOld, ref sRetunMessage))
            {
                MessageBox.Show(sRetunMessage + "，不允许恢复正常", "提示");
            }
            else
            {
                if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    BillChange = true;
                    Sub_ShowBill();
                }
                else
                {
                    MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                }
            }
        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// The toolbar click handlers only forward to the Sub_ methods. Which buttons are usable at
        /// any moment is set by Sub_OperStatus, and several are hidden in the Designer.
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

        /// <summary>
        /// Closing raises FormClosing, which saves the grid layout.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        /// <summary>
        /// Turns input on or off for the whole gbUp group at once, including the letter number,
        /// date and text boxes. It also tints grdMain with ClsPub's edit or view color.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                gbUp.Enabled=true;
                grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor = ClsPub.ViewColor;
            }
        }

        /// <summary>
        /// Starts a new letter that keeps the current header values. It assigns a new number and
        /// clears the audit labels, but does not call Sub_ClearBill. BillOld still holds the source
        /// letter, but because the status is Add, Sub_SaveBill calls AddBill and creates a separate
        /// record.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;

            Sub_OperStatus();
            // ClsPub.CreateBillCode generates the number from BillNew.BillType. Any error text
            // goes into sExeReturnInfo.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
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
        
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }
        /// <summary>
        /// Acts as a one-shot start-up step: it disables itself first so it runs only once. Because
        /// BillStatus and BillOld are public, whatever they hold at the first tick decides whether
        /// an existing letter is shown or a new one is begun.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Init)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        #region 窗体关闭
        /// <summary>
        /// BillStatus is set to Add, and then the grid's column layout is saved under the form's
        /// Name on every close.
        /// </summary>
        private void OA_ManagerEmail_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
            Xt_BaseBillFun.SaveGrid(grdMain,this.Name);
        }
        #endregion

        /// <summary>
        /// Replaces both bill objects, enters Add, sets the buttons, then blanks the form. The new
        /// number is written after Sub_ClearBill has run over gbUp, the group that holds
        /// txtHBillNo. The number box is left enabled so a different number can be typed, and
        /// duplicates are caught at save.
        /// </summary>
        private void Sub_AddBill()
        {
            BillNew = new ClsOA_ManagerEmail();
            BillOld = new ClsOA_ManagerEmail();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        /// <summary>
        /// Sets the enabled state of every toolbar button and the status stamp from BillStatus. In
        /// Init, it reads the audit labels, not omodel, so Sub_ShowBill must fill them first. No
        /// checker means the letter can be checked. A checker without a closer means checked, and
        /// both set means closed. A void person then overrides both states. For example, with
        /// checker "A", no closer and void person "B", only restore and navigation stay enabled,
        /// and Deleted.jpg is shown.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.Init:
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
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, null);
                    }
                        //判定是否已审核   --已审核 
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        gb.Enabled = true;
                        hf.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // The stamp image is loaded from the Pic folder under ClsPub.AppPath on
                        // every call. Image.FromFile throws if that file is missing.
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg"));
                    }
                        //判定是否已经被关闭  --关闭   
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg"));
                    }
                    // This test runs after the check and close branch on purpose, so a voided
                    // letter loses every action the branch above may have enabled.
                    if (txtHDeleteMan.Text.Trim() == "")
                    {
                        zf.Enabled = true;
                        zc.Enabled = false;
                    }
                    else
                    {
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
                        pic1.Visible = true;
                        Xt_BaseBillFun.Sub_SetStamp(pic1, Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg"));
                    }
                        
                    // Browsing locks the header inputs and marks the grid read-only through
                    // grdStatus.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Adding opens input and save or abandon, and shuts off editing of other letters,
                // navigation, check, close, void and copy. Only exit stays usable.
                case Pub_Class.ClsPub.Enum_BillStatus.Add:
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
                    grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    
                    break;
                // Update uses exactly the same button set as Add, so a change to one usually
                // belongs in both.
                case Pub_Class.ClsPub.Enum_BillStatus.Update:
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
                    grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
            }
        }

        /// <summary>
        /// Shows BillOld's letter: the reverse of Sub_SaveBill, header controls, then the toolbar
        /// state.
        /// </summary>
        public void Sub_ShowBill()
        {
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHPhone.Text = BillOld.omodel.HPhone;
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
        /// The contact phone is the only required text field. IsExistBillNo then gets the trimmed
        /// number together with BillStatus and BillOld.omodel.HInterID, and a true result blocks
        /// the save. The subject, details and remark may be empty.
        /// </summary>
        private bool Sub_AllowSave()
        {
            if (Pub_Class.ClsPub.isStrNull(txtHPhone.Text) == "")
            {
                MessageBox.Show("联系电话没有填写！", "提示");
                return false;
            }
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！不允许保存！", "提示");
                return false;
            }

            Boolean bFindNullRow = true;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                { bFindNullRow = true; break; }
            }

            return true;

        }

        /// <summary>
        /// Builds a fresh BillNew from the form and either adds it or modifies the loaded letter.
        /// Validation and the accounting-period lookup both run before any write, and either can
        /// stop the save with a message.
        /// </summary>
        private bool Sub_SaveBill()
        {
            ClsOA_ManagerEmailSub oBillSub = new ClsOA_ManagerEmailSub();
            BillNew = new ClsOA_ManagerEmail();
            lblCaption.Focus();
            int iRowCount = 0;
            if (!Sub_AllowSave())
            {
                return false;
            }
            // In Update, the loaded key is copied so that ModifyBill overwrites the same record
            // instead of creating one.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Update)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            //应对单据二次保存的发生变动，避免此时的修改会生成新单据
            else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.AbandonAdd)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            bool bSaveOk;
            string sType = "";
            int iYear = 0;
            int iPeriod = 0;
            // Maps the chosen date to an accounting year and period. When the date is refused,
            // sType carries the message and nothing is saved.
            if (!Xt_BaseBillFun.Fun_AllowYearPeriod(dtpHDate.Value, ref iYear, ref iPeriod, ref sType))
            {
                MessageBox.Show(sType, "提示");
                return false;
            }
            BillNew.omodel.HYear = iYear;
            BillNew.omodel.HPeriod = iPeriod;
                             
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
                        
            // Each text field passes through ClsPub.isStrNull before being stored, the same helper
            // Sub_AllowSave uses to test the phone.
            BillNew.omodel.HPhone = Pub_Class.ClsPub.isStrNull(txtHPhone.Text);
            BillNew.omodel.HContext = Pub_Class.ClsPub.isStrNull(txtHContext.Text);
            BillNew.omodel.HDescription = Pub_Class.ClsPub.isStrNull(txtHDescription.Text);
            BillNew.omodel.HRemark = Pub_Class.ClsPub.isStrNull(txtHRemark.Text);
            
            // Only the Add state inserts. Update and AbandonAdd both go to ModifyBill with the
            // HInterID copied above.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add)
            {
                bSaveOk = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                bSaveOk = BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }            
            
            if (bSaveOk)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                //单据状态
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add)
                {
                    // After an insert, BillNew's HInterID is copied into BillOld so that
                    // Sub_ShowBill displays the record just added, with its server-filled fields.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Init;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Update)
                {
                    // After an update, only the status is reset. The form keeps the typed values
                    // and is not reloaded.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Init;                
                }
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        #region GridView事件
        /// <summary>
        /// Rebuilds grdMain with 16 columns. Xt_BaseBillFun.initGridFst receives the form's Name,
        /// then the columns named above get titles, and the tag and entry ID columns are hidden.
        /// initGridLast receives the remark and tag indexes as strings. Columns 13 to 15 are left
        /// untitled here. The Designer keeps grdMain and grdSum invisible.
        /// </summary>
        private void initGrid()
        {
            //设置Grid的格式                     定义列数
            grdMain.ColumnCount = 16;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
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

            Xt_BaseBillFun.initGridLast(HRemarkCol.ToString(), HTagCol.ToString(), oSumGrid);

        }

        private void RowCount(int sRow, int sTag)
        {
           
        }

        /// <summary>
        /// Clears oSumGrid.EditStatus and always accepts the cell.
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            int iRow = oCell.Row;
            int iCol = oCell.Col;
            
            oSumGrid.EditStatus = false;
            return true;
        }

        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            int iRecID = 0;


            return true;
        }


        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
        }

        private bool IsNullRow(int Row)
        {
            return true;
        }


        /// <summary>
        /// Asks Xt_BaseBillFun.AllowEdit about the current column with grdStatus. A true answer
        /// cancels the edit that is about to begin.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Keeps grdSum aligned with grdMain and refreshes the current-row display after scrolling.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// EditingControlShowing adds a KeyDown handler every time editing starts, and the grid
        /// reuses its editing control. Removing the handler here stops handlers from piling up and
        /// firing several times per key.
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
            if (!grdStatus)
                return;

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
                return;

        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// The text box editor currently hooked for key handling. It is null between edits.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;

        /// <summary>
        /// Only text box editors are hooked, so other cell editor types never reach Sub_GridKey.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                   
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        /// <summary>
        /// Forwards the key with the current row and column indexes. CurrentRow and CurrentCell are
        /// read directly, so this assumes a cell is active while its editor is open.
        /// </summary>
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }


        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        #endregion


        #region 打印相关函数

        /// <summary>
        /// Opens the template chooser for this module and previews only when the dialog returns OK.
        /// Cancelling leaves Report untouched.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oOpenTmp = new BLL.Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
            oOpenTmp.Dispose();
        }

        /// <summary>
        /// Fills the template's header fields by their Chinese field names: the letter number and
        /// the date, the date formatted by DateTime.ToString in the current culture. Any failure,
        /// such as a template that lacks one of these fields, is caught and shown as a print error.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            try 
            {
                Report.FieldByName("单据号").AsString = txtHBillNo.Text;
                Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败!表头：" + ex.Message);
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

        /// <summary>
        /// Opens the same template dialog as preview and print, but does nothing with the result
        /// afterwards.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oOpenTmp = new BLL.Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();

            oOpenTmp.Dispose();
        }
        /// <summary>
        /// Identical to yl_Click except that the report is sent to the printer through Report.Print
        /// instead of being previewed.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oOpenTmp = new BLL.Gy_OpenTmp();
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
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
       
        #endregion

       
    }
}
