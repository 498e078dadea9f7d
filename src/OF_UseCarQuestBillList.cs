/*
 * Lists car-use request bills from the h_v_OF_UseCarQuestBillList view and acts on the selected
 * row. On load the form creates a condition dialog and sets up the grid. The designer-enabled
 * timer2 then fires once and shows the query dialog; on OK it arms timer1, whose tick rebuilds the
 * grid and calls Display. Display runs either the dialog's SQL or a quick-filter WHERE passed
 * through sDlgWhere, binds the result, then draws row banding, the bill and record counts and the
 * sum row. Toolbar and menu actions read the hmainid of the current row, call the DAL bill class
 * and report through ClsPub.sExeReturnInfo, while the out and back buttons write mileage straight
 * to OF_UseCarQuestBillMain.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BLL;
using Pub_Class;
using Model;
using DBUtility;
using SQLHelper;
using DAL;
using gregn6Lib;


namespace DORRENOR
{
    public partial class OF_UseCarQuestBillList : Form
    {
        /// <summary>
        /// View queried by Display for quick filters, and handed to the condition dialog in
        /// cx_Click and timer2_Tick.
        /// </summary>
        public string ViewName = "h_v_OF_UseCarQuestBillList";
        //模块代码
        public const string ModName = "7806";
        //权限模块名
        public const string ModRightName = "OF_UseCarQuestBill";
        /// <summary>
        /// Right checked before deleting a bill.
        /// </summary>
        public const string ModRightNameEdit = "OF_UseCarQuestBill_Edit";
        /// <summary>
        /// Right checked by both check and uncheck.
        /// </summary>
        public const string ModRightNameCheck = "OF_UseCarQuestBill_Check";
        /// <summary>
        /// Right checked by both close and reopen.
        /// </summary>
        public const string ModRightNameClose = "OF_UseCarQuestBill_Close";
        /// <summary>
        /// Right checked by void and un-void; Sub_DeleteBill checks the edit right instead.
        /// </summary>
        public const string ModRightNameDelete = "OF_UseCarQuestBill_Delete";


        //模块标题
        public string ModCaption = "用车申请单列表";
        /// <summary>
        /// Condition dialog, replaced by a new instance each time the query dialog opens. Display
        /// and GraphLine read its SqlStr, frozen-column text and completion text, so it must exist
        /// before either runs; Load creates the first one.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// Bill editor last opened from this list, shown modally by Sub_ShowBill and xz_Click.
        /// </summary>
        public OF_UseCarQuestBill oFrm;
        DAL.ClsOF_UseCarQuestBill oBill = new DAL.ClsOF_UseCarQuestBill();
        /// <summary>
        /// Report built anew by Sub_SetReport for each preview; its FetchRecord handler fills rows
        /// from grdMain.
        /// </summary>
        GridppReport Report;
        /// <summary>
        /// Sum-row helper bound to grdMain and grdSum in Load; Display sets its total columns and
        /// Total refreshes it.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// Set by the caller before the form loads; Load uses it to choose which mileage controls
        /// show.
        /// </summary>
        public string sStatus = "";//出司，回司，列表 
        /// <summary>
        /// Extra WHERE text whose clauses each start with " and "; it is non-empty only during a
        /// quick-filter Display, after which Sub_FastQuery resets it.
        /// </summary>
        public string sDlgWhere = "";

        public OF_UseCarQuestBillList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化列表数据源
        /// </summary>
        private void initGrid()
        {
            // The column layout is keyed by the form's Name, the same key that SaveGrid and
            // DefaultGridView receive.
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        /// <summary>
        /// 显示查询条件数据
        /// </summary>
        private void Display()
        {
            ClsCN oCN = new ClsCN();
            DataSet Ds;
            string StrSql = "";
            string StrSql2 = "";
            // A non-empty sDlgWhere means a quick filter, so the dialog's SQL is ignored and the
            // view is queried directly. Otherwise an empty dialog SQL, meaning no query has been
            // confirmed yet, returns without touching the grid.
            if (sDlgWhere == "")
            {
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                StrSql = frmCondition.SqlStr + StrSql2 + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // Where 1=1 lets every appended clause begin with " and ". For example sDlgWhere "
                // and 审核人<>'' " gives Select * from h_v_OF_UseCarQuestBillList Where 1=1  and
                // 审核人<>''  order by 单据号 desc,hsubid. That order puts the newest bill number first
                // and keeps its lines together by hsubid.
                StrSql = "Select * from " + ViewName + " Where 1=1 " + StrSql2 + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            Ds = oCN.RunProcReturn(StrSql, ViewName, ref ClsPub.sExeReturnInfo);

            // A null DataSet leaves the previous rows in the grid; the message carries the reason
            // from sExeReturnInfo.
            if (Ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            // Frozen columns are cleared before rebinding, and DisplayGrid sets them again from
            // the dialog's frozen-column count.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = Ds.Tables[0].DefaultView;
            string strTotalCols = "";
            //取得需要合计的相关列
            strTotalCols = Gy_BaseFun.GetTotalCols(Ds);
            string[] str;
            // The comma-separated list from GetTotalCols is split into column names for the sum
            // grid.
            str = strTotalCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(str);
            // isInt turns the dialog's frozen-column text into a count; the completion choice is
            // passed on to DisplayGrid.
            int iFrozen = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string sComplete = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sComplete, iFrozen);
            //设置表格的斑马线
            GraphLine();
            // Totals come last, after the grid has its final columns.
            Total();
        }
        
        /// <summary>
        /// timer1 works as a one-shot: it disables itself, so each Enabled = true causes one reload
        /// on the next tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            this.initGrid();
            this.Display();
        }
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Refresh re-runs the last dialog query. Quick filters are not kept, because sDlgWhere is
        /// cleared after use.
        /// </summary>
        private void sx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void Sub_ShowBill()
        {
            long lngID = 0;
            // No current row, or an hmainid that isLong turns into 0, ends the action with no
            // message.
            if (grdMain.CurrentRow == null) return;
            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;

            DAL.ClsOF_UseCarQuestBill oBill = new DAL.ClsOF_UseCarQuestBill();
            // ShowBill loads the bill into oBill; the editor then receives it as BillOld in show
            // mode.
            if (oBill.ShowBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new OF_UseCarQuestBill();
                oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsShow;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                // If the editor reports a change and the user confirms, timer1 reloads the list on
                // its next tick.
                if (oFrm.BillChange)
                {
                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        timer1.Enabled = true;
                    }
                }
                oFrm.Dispose();
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oBill = null;
        }


        /// <summary>
        /// Returns the index of the named column in grdMain; the bill actions use it to find
        /// hmainid.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        /// <summary>
        /// Prepares the form without querying; the first query comes from timer2, which the
        /// designer leaves enabled.
        /// </summary>
        private void OF_UseCarQuestBillList_Load(object sender, EventArgs e)
        {
            //设置查询条件窗口
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
            // The sum helper needs both grids before Display calls BuildTotalCols and Total.
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            // 出司 shows the mileage box and hides the 进门 button. 回司 shows the box and hides the 出门
            // button. 列表 hides both buttons and the box. Any other value keeps all of them visible
            // as designed.
            if (sStatus == "出司")
            {
                label1.Visible = true;
                txtHMark.Visible = true;
                jm.Visible = false;
            }
            else if (sStatus == "回司")
            {
                label1.Visible = true;
                txtHMark.Visible = true;
                cm.Visible = false;
            }
            else if (sStatus == "列表")
            {
                label1.Visible = false;
                txtHMark.Visible = false;
                jm.Visible = false;
                cm.Visible = false;
            }
      
            //初始化数据
            this.initGrid();

        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            //查询
            if (frmCondition != null) frmCondition.Dispose();
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            // The dialog marks confirmation by setting Tag to "OK"; SetCondition clears Tag first,
            // so only a value set during this showing counts.
            if (frmCondition.Tag.ToString() == "OK")
            {
                this.Display();
            }
        }
        /// <summary>
        /// Hands the view and the form name to the dialog, and clears the Tag that callers then
        /// compare with "OK".
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        private void xz_Click(object sender, EventArgs e)
        {

            // Opens an empty bill editor; the list is not reloaded afterwards.
            oFrm = new OF_UseCarQuestBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void Sub_DeleteBill()
        {
            //权限控制
            if (!ClsPub.Security_Log(ModRightNameEdit, ClsPub.Security_Operation.Read, true, ClsPub.CurUserName))//'操作权限与编辑权限一致
                return;
            long lngID = 0;
            if (grdMain.CurrentRow == null) return;
            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;

            DAL.ClsOF_UseCarQuestBill oBill = new DAL.ClsOF_UseCarQuestBill();
            // The bill is loaded first so its checker can be inspected; a non-empty HChecker
            // blocks deletion.
            if (oBill.ShowBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (((Model.OF_UseCarQuestBillMain)oBill.omodel).HChecker != "")
                    {
                        MessageBox.Show("单据已经审核,不能删除！", "提示");
                        return;
                    }
                    // Deletion uses the loaded HInterID; on success the list reloads with the
                    // current dialog query.
                    if (!oBill.DeleteBill(((Model.OF_UseCarQuestBillMain)oBill.omodel).HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                    this.Display();
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }

        }

        /// <summary>
        /// Runs once after the form opens, since it disables itself. It shows a fresh condition
        /// dialog and, on OK, leaves the actual query to timer1.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            //查询
            if (frmCondition != null) frmCondition.Dispose();
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                timer1.Enabled = true;
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Passes grdMain and the form Name to SaveGrid; mrlk's DefaultGridView receives the
            // same key.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void GraphLine()
        {
            int iMain, iSub;
            string sComplete = frmCondition.cmbHComplete.Text;
            long liInterID = 0;

            iMain = Fun_GetCol("hmainid");
            iSub = Fun_GetCol("hsubid");
            // GraphLine draws banding by hmainid and hsubid and writes a count back through
            // liInterID, which is shown as the number of bills. lbljl shows the raw row count, so
            // one bill with three lines shows 1 bill and 3 records.
            Xt_BaseBillFun.GraphLine(grdMain, iMain, iSub, sComplete, ref liInterID);

            //显示状态栏
            this.lbldj.Text = "查询出 " + liInterID.ToString() + " 张单据";
            this.lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        private void Sub_CheckBill()
        {
            //权限控制
            if (!ClsPub.Security_Log(ModRightNameCheck, ClsPub.Security_Operation.Read, true, ClsPub.CurUserName))
                return;
            long lngID = 0;
            if (grdMain.CurrentRow == null) return;
            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;

            DAL.ClsOF_UseCarQuestBill oBill = new DAL.ClsOF_UseCarQuestBill();
            // The loaded bill's trimmed HChecker must be empty. If loading fails, the reason from
            // sExeReturnInfo is shown and nothing is checked.
            if (oBill.ShowBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                if (((Model.OF_UseCarQuestBillMain)oBill.omodel).HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // The list is not reloaded after checking, so its status columns stay as last queried
            // until a refresh.
            if (oBill.CheckBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Mirror of Sub_CheckBill under the same check right: the bill must already have a checker
        /// before AbandonCheck runs.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            //权限控制
            if (!ClsPub.Security_Log(ModRightNameCheck, ClsPub.Security_Operation.Read, true, ClsPub.CurUserName))
                return;
            long lngID = 0;
            if (grdMain.CurrentRow == null) return;
            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;

            DAL.ClsOF_UseCarQuestBill oBill = new DAL.ClsOF_UseCarQuestBill();
            if (oBill.ShowBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                if (((Model.OF_UseCarQuestBillMain)oBill.omodel).HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (oBill.AbandonCheck(lngID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        
        }

        private void yl_Click(object sender, EventArgs e)
        {
            // Gy_OpenTmp picks a template for bill name ModName. Only the 发送 result builds the
            // report and opens the preview, and the picker is disposed either way.
            BLL.Gy_OpenTmp frmTmp = new Gy_OpenTmp();
            frmTmp.sBillName = ModName;
            frmTmp.sBillModel = ModCaption;
            frmTmp.ShowDialog();
            if (frmTmp.OKTag == ClsPub.Enum_OKTag.发送)
            {
                Sub_SetReport(frmTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
            frmTmp.Dispose();
        }
       
        /// <summary>
        /// FetchRecord handler that copies rows from grdMain through grdPrint into the report,
        /// passing the HMaterID column index. Any exception is caught and shown as a message.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            try
            {
                //调用自定义方法FillRecordToReport, 将grdMain, grdPrint传给该方法
                BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, Fun_GetCol("HMaterID"));
            }
            catch (Exception e)
            {
                MessageBox.Show("打印失败!：" + e.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            // The template path is AppPath plus "/Report", combined with the chosen file name.
            // Because a new Report is made for each preview, the handler is attached to that
            // instance only.
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void Sub_CloseBill()
        {
            //权限控制
            if (!ClsPub.Security_Log(ModRightNameClose, ClsPub.Security_Operation.Read, true, ClsPub.CurUserName))
                return;
            long lngID = 0;
            if (grdMain.CurrentRow == null) return;
            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;

            DAL.ClsOF_UseCarQuestBill oBill = new DAL.ClsOF_UseCarQuestBill();
            // No bill is loaded first here: success, or the reason for failure, comes only from
            // CloseBill and sExeReturnInfo, and the list is not reloaded.
            if (oBill.CloseBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }

        /// <summary>
        /// Reopening uses the same close right as Sub_CloseBill and likewise does not reload the
        /// list.
        /// </summary>
        private void Sub_Cancel()
        {
            //权限控制
            if (!ClsPub.Security_Log(ModRightNameClose, ClsPub.Security_Operation.Read, true, ClsPub.CurUserName))
                return;
            long lngID = 0;
            if (grdMain.CurrentRow == null) return;
            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;

            DAL.ClsOF_UseCarQuestBill oBill = new DAL.ClsOF_UseCarQuestBill();
            if (oBill.CancelClose(lngID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_Cancelltion()
        {
            //权限控制
            if (!ClsPub.Security_Log(ModRightNameDelete, ClsPub.Security_Operation.Read, true, ClsPub.CurUserName))
                return;
            long lngID = 0;
            if (grdMain.CurrentRow == null) return;
            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;

            DAL.ClsOF_UseCarQuestBill oBill = new DAL.ClsOF_UseCarQuestBill();
            if (oBill.Cancelltion(lngID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_AbandonCancelltion()
        {//权限控制
            if (!ClsPub.Security_Log(ModRightNameDelete, ClsPub.Security_Operation.Read, true, ClsPub.CurUserName))
                return;
            long lngID = 0;
            if (grdMain.CurrentRow == null) return;
            lngID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0) return;

            DAL.ClsOF_UseCarQuestBill oBill = new DAL.ClsOF_UseCarQuestBill();
            if (oBill.AbandonCancelltion(lngID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }        
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint of grdMain.
            GraphicsGrid();
        }
        private void Total()
        {
            // The guard skips the sum row when the grid has no rows or no columns, as after an
            // empty query.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Re-running Total here rebuilds grdSum whenever a column is resized.
            this.Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Also refreshes the sums after each mouse release on a cell.
            this.Total();
        }

        private void dc_Click(object sender, EventArgs e)
        {
            // Exports grdMain, using the window title as the name passed to DataToExcel.
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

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



        private void cm_Click(object sender, EventArgs e)
        {
            ClsCN oCn = new ClsCN();
            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("请选择一条记录!");
                return;
            }
            // The row comes from CurrentCell rather than CurrentRow, and the id is read from the
            // HMainID column.
            long HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Fun_GetCol("HMainID")].Value);
           
            double dblMark  = ClsPub.isDoule(txtHMark.Text);
            // A mileage of 0 is refused, so txtHMark must hold a non-zero value before the out
            // time is stored.
            if (dblMark == 0)
            {
                MessageBox.Show("请输入里程数!");
                return;
            }

            try
            {
                oCn.BeginTran();
                // Stores the out mileage and the database server's current time as the out time;
                // jm_Click later subtracts both.
                oCn.RunProc("update OF_UseCarQuestBillMain set HOutMark=" + dblMark.ToString() + ",HOutTime=getdate()   where HInterID=" + HMainID.ToString());
                oCn.Commit();
                MessageBox.Show("修改出门里程数成功!");
                this.Display();
            }
            catch (Exception)
            {
                // Any failure rolls back with no message and leaves the list as it was.
                oCn.RollBack();
            }
        }

        private void jm_Click(object sender, EventArgs e)
        {
            ClsCN oCn = new ClsCN();
            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("请选择一条记录!");
                return;
            }
            long HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Fun_GetCol("HMainID")].Value);

            double dblMark = ClsPub.isDoule(txtHMark.Text);
            if (dblMark == 0)
            {
                MessageBox.Show("请输入里程数!");
                return;
            }

            try
            {
                oCn.BeginTran();
                // The two updates must run in this order inside one transaction, because the
                // second reads the HBackMark and HBackTime just written. For example, out 12000
                // and back 12085 give HUseMark 85, and leaving at 08:30 and returning at 10:15
                // gives HUseTimes 105 minutes.
                oCn.RunProc("update OF_UseCarQuestBillMain set HBackMark=" + dblMark.ToString() + ",HBackTime=getdate()  where HInterID=" + HMainID.ToString());
                oCn.RunProc("update OF_UseCarQuestBillMain set HUseMark=HBackMark-HOutMark,HUseTimes=datediff(mi,HOutTime,HBackTime)    where HInterID=" + HMainID.ToString());
                oCn.Commit();
                MessageBox.Show("修改进门里程数成功!");
                this.Display();
            }
            catch (Exception)
            {
                // As in cm_Click, a failure rolls back both updates with no message.
                oCn.RollBack();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();
        }

        private void Sub_FastQuery()
        {
            string sCondition = "";

            // Only one status option applies at a time, and empty or 全部 adds no clause. An empty
            // checker or closer name stands for not checked or not closed.
            if (cmbHStatus.Text != "全部" && cmbHStatus.Text!="")
            {
                if (cmbHStatus.Text == "未审核")
                {
                    sCondition += " and 审核人='' ";
                }
                if (cmbHStatus.Text == "已审核")
                {
                    sCondition += " and 审核人<>'' ";
                }
                if (cmbHStatus.Text == "未关闭")
                {
                    sCondition += " and 关闭人='' ";
                }
                if (cmbHStatus.Text == "已关闭")
                {
                    sCondition += " and 关闭人<>'' ";
                }
            }
            
            // Unticked pickers add nothing. Both bounds are inclusive, and the date text uses the
            // current culture's short date format.
            if (dtpHBDate.Checked)
            {
                sCondition = sCondition + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (dtpHEDate.Checked)
            {
                sCondition = sCondition + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }
            if (txtHEmpID.Text.Trim() != "")
            {
                // Quotes are doubled and the text is matched as a substring. For example, 10 adds
                // " and 申请人代码 like '%10%'", which matches both 010 and 102.
                sCondition = sCondition + " and 申请人代码 like '%" + txtHEmpID.Text.Replace("'", "''") + "%'";
            }
            if (txtHEmpName.Text.Trim() != "")
            {
                sCondition = sCondition + " and 申请人 like '%" + txtHEmpName.Text.Replace("'", "''") + "%'";
            }

            // With no condition at all, the user is told and nothing is queried.
            if (sCondition.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }
            // sDlgWhere is set only for this Display call and cleared right after, so later
            // refreshes go back to the dialog's query.
            sDlgWhere = sCondition;
            this.Display();
            sDlgWhere = "";
        }
    }
}
