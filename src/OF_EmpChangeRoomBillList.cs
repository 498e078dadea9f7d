/*
 * Lists employee dormitory-change bills from a database view in grdMain, with a footer sum row in
 * grdSum, and runs toolbar actions on the selected row: open, add, check, uncheck, attachments,
 * export, print and preview. Loading goes through two timers. timer2 starts enabled and fires once
 * after the form opens, shows the query dialog (unless sDlgWhere is preset), and then enables
 * timer1. timer1 calls Display, which builds the SQL, binds the grid, rebuilds the sum columns,
 * draws the bill separators and totals. Every refresh request works by enabling timer1, and
 * Display reads its filter settings from the shared frmCondition dialog.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SQLHelper;
using DAL;
using BLL;
using DBUtility;
using Pub_Class;

namespace DORRENOR
{
    public partial class OF_EmpChangeRoomBillList : Form
    {
        private ClsOF_EmpChangeRoomBill oBill = new ClsOF_EmpChangeRoomBill();		//单据
        /// <summary>
        /// Display reads SqlStr, txtFrozenCol and cmbHComplete from this dialog, so it must exist
        /// before Display runs; Load creates it, and cx and timer2 replace it with a fresh
        /// instance.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;

        /// <summary>
        /// Used as the FROM target when sDlgWhere is set, as the table name passed to
        /// RunProcReturn, and as the view the query dialog builds its SQL against.
        /// </summary>
        private const string ViewName = "h_v_OF_EmpChangeRoomBillList";     //单据列表视图
        private const string ModCaption = "员工调寝单";
        /// <summary>
        /// Passed as the bill type to the print-template dialog and to the attachment dialog.
        /// </summary>
        public const string ModName = "7818";  //单据类型
        public const string ModRightName = "OF_EmpChangeRoomBill";  //权限
        /// <summary>
        /// Each right name is the base name plus a suffix, e.g. "OF_EmpChangeRoomBill" + "_Check"
        /// gives "OF_EmpChangeRoomBill_Check", which both check and uncheck pass to Security_Log.
        /// </summary>
        public const string ModRightNameEdit = ModRightName + "_Edit";   //增加或修改权限
        public const string ModRightNameCheck = ModRightName + "_Check";   //审核权限
        public const string ModRightNameClose = ModRightName + "_Close";   //关闭权限
        public const string ModRightNameDelete = ModRightName + "_Delete";   //删除权限
        public const string ModRightNameMoney = ModRightName + "_Money";   //显示金额权限
        public const string ModRightNameQty = ModRightName + "_Qty";   //显示数量权限
        /// <summary>
        /// When non-empty, Display skips the dialog's SQL and appends this text right after the
        /// common filter, so it must carry its own leading connector, e.g. " and ...".
        /// </summary>
        public string sDlgWhere = "";
        public OF_EmpChangeRoomBill oFrm;
        /// <summary>
        /// Rebuilt by Sub_SetReport for each print or preview, so it is only valid after a template
        /// has been chosen.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        /// <summary>
        /// Bound to grdMain and grdSum in Load; Total relies on that wiring.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();				//统计类
        /// <summary>
        /// Set by vertical scrolling and reset to 0 by Display; GraphicsGrid uses it as the start
        /// of the row window it repaints.
        /// </summary>
        public int iTopRow = 0;						//表格滚动条位置

        public OF_EmpChangeRoomBillList()
        {
            InitializeComponent();
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        #region 网格的其它操作
        //画带标记的行
        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
            // Repaints only a 50-row window from the first visible row, e.g. scrolled to row 120
            // gives rows 120 to 170, keyed on the hmainid column index.
            Xt_BaseBillFun.GraphicsRowGrid(grdMain, iTopRow, iTopRow + 50,Fun_GetCol("hmainid"));

        }

        //表格产生的时候触发
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint, so the row marking follows scrolling and rebinding.
            GraphicsGrid();
        }

        #endregion
        #region 统计
        //对当前的列进行统计
        private void Total()
        {
            // Skips the footer when nothing is bound yet, e.g. before the first query or when it
            // returns no rows.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                // The footer layout is rebuilt before summing so its cells line up with grdMain's
                // current column widths.
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        /// <summary>
        /// A resized column shifts the footer cells, so the sums are redrawn to stay aligned.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }
        #endregion

        private void dc_Click(object sender, EventArgs e)
        {
            // The form caption is passed as the export title.
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        //初始化表格
        private void initGrid()
        {
            // The form's Name is the key under which the grid layout is loaded, saved (bclk) and
            // reset (mrlk).
            Xt_BaseBillFun.initGridList(grdMain, Name);

        }

        /// <summary>
        /// 开始显示列表==
        /// </summary>
        private void Display()
        {
            // Builds the query, binds the result and refreshes the separators and footer; it
            // returns silently if the dialog produced no SQL.
            ClsCN oCn = new ClsCN();
            DataSet odata;
            string sqlstr="";
            string sWhere = "";
            // Fills sWhere with a shared extra filter that is appended in both query paths.
            Xt_BaseBillFun.Sub_SQLWhere(ref sWhere);

            if (sDlgWhere == "")
            {
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                // Sorting by bill number descending, then hsubid, keeps each bill's lines together
                // in line order.
                sqlstr = frmCondition.SqlStr + sWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                sqlstr = "Select * from " + ViewName +" Where 1=1 "+sWhere+ sDlgWhere + " order by 单据号 desc,hsubid ";
            }
                // A null result shows the message with the reason placed in sExeReturnInfo and
                // leaves the previous grid contents in place.
                odata = oCn.RunProcReturn(sqlstr, ViewName, ref ClsPub.sExeReturnInfo);
                if (odata == null)
                {
                    MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                }
                else
                {
                    // Frozen columns are released before rebinding; DisplayGrid then refreezes the
                    // number typed in the dialog.
                    Xt_BaseBillFun.CancelFrozenCol(grdMain);
                    grdMain.DataSource = odata.Tables[0].DefaultView;
                    string sGRow = "";
                    // GetTotalCols gives a comma-separated list of columns to sum, e.g. "a,b"
                    // becomes two sum columns.
                    sGRow = Gy_BaseFun.GetTotalCols(odata);
                    string[] saGRow = sGRow.Split(Convert.ToChar(","));
                    oSumGrid.BuildTotalCols(saGRow);
                    // New data starts at the top, so the paint window is reset to row 0.
                    iTopRow = 0;
                    int iFrozenQty = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
                    string sComplete = frmCondition.cmbHComplete.Text;
                    Xt_BaseBillFun.DisplayGrid(grdMain, Name, sComplete, iFrozenQty);
                    GraphLine();
                    Total();
                }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first makes each enable trigger exactly one Display, and the query waits
            // until the current handler or modal dialog has returned.
            timer1.Enabled = false;
            Display();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void sx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        //显示单据
        private void Sub_ShowBill()
        {
            long lBillID = 0;

            // Without a selected row, or when hmainid is not a non-zero number, nothing opens.
            if (grdMain.CurrentRow == null) return;

            lBillID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0) return;

            ClsOF_EmpChangeRoomBill oBill;
            oBill = new ClsOF_EmpChangeRoomBill();
            // The bill is loaded first; the editor opens in modify mode only if loading succeeds.
            if (oBill.ShowBill(lBillID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new OF_EmpChangeRoomBill();
                oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatus_Mod;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                // A refresh is offered only when the editor reports the bill changed.
                if (oFrm.BillChange)
                {
                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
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

        //返回列名
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void OF_EmpChangeRoomBillList_Load(object sender, EventArgs e)
        {
            // Created here so Display can read its fields even when sDlgWhere bypasses the dialog.
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            // 设置标题
            lblCaption.Text = ModCaption;
            //统计类初始化
            oSumGrid.ogrdMain = grdMain;
            // Must be wired before Total is first called.
            oSumGrid.oGridsum = grdSum;
            initGrid();
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            // A fresh dialog per query, with the old one disposed first.
            if (frmCondition != null) frmCondition.Dispose();
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            // SetCondition clears Tag, so only an explicit "OK" from the dialog runs the query.
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }
        /// <summary>
        /// //设置――单据列表过滤条件
        /// </summary>
        /// <param name="frmCondition">查询窗体</param>
        /// <param name="ViewName">单据列表视图名称</param>
        /// <param name="Name">模块名称</param>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            // Clearing Tag makes a cancelled dialog read as not OK.
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        private void xz_Click(object sender, EventArgs e)
        {
            // Opens the editor in new-bill mode and reloads the list only when it reports a
            // change.
            oFrm = new OF_EmpChangeRoomBill();
            oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillNew;
            oFrm.ShowDialog();
            if (oFrm.BillChange) timer1.Enabled = true;
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // One-shot startup step driven by the timer; it is disabled on first tick.
            timer2.Enabled = false;
            if (sDlgWhere == "")
            {
                if (frmCondition != null) frmCondition.Dispose();
                frmCondition = new frmBillQueryCondition_New();
                SetCondition(frmCondition, ViewName, this.Name);
                frmCondition.ShowDialog();
                if (frmCondition.Tag.ToString() == "OK")
                {
                    timer1.Enabled = true;
                }
            }
            else
            {
                timer1.Enabled = true;
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, Name);
        }
        #region 分割线
        private void GraphLine()
        {
            int hmainidarr = Fun_GetCol("hmainid");
            int hsubidarr = Fun_GetCol("hsubid");
            string sComplete = frmCondition.cmbHComplete.Text;
            long lBillQty = 0;
            // GraphLine fills lBillQty, shown as the bill count, while RowCount counts line
            // records, e.g. 3 bills with 8 lines read 3 and 8.
            Xt_BaseBillFun.GraphLine(grdMain, hmainidarr, hsubidarr, sComplete, ref lBillQty);

            lbldj.Text = "查询出 " + lBillQty.ToString() + " 张单据";

            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }
        #endregion

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        //审核单据
        private void Sub_CheckBill()
        {

            // Without the check right, Security_Log returns false and nothing happens.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {

                return;
            }

            long lBillID = 0;

            if (grdMain.CurrentRow == null) return;
            lBillID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0) return;

            ClsOF_EmpChangeRoomBill oBill;
            oBill = new ClsOF_EmpChangeRoomBill();
            if (oBill.ShowBill(lBillID, ref ClsPub.sExeReturnInfo))
            {
                // A non-blank checker, closer or voider name refuses the check, tested in that
                // order.
                if (oBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            // Only a bill that passed all three tests reaches the check call; its result is
            // reported with the stored reason.
            if (oBill.CheckBill(lBillID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        //反审核单据
        private void Sub_AbandonCheck()
        {

            // Uncheck is guarded by the same check right as check.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {

                return;
            }

            long lBillID = 0;

            if (grdMain.CurrentRow == null) return;
            lBillID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0) return;

            ClsOF_EmpChangeRoomBill oBill;
            oBill = new ClsOF_EmpChangeRoomBill();
            if (oBill.ShowBill(lBillID, ref ClsPub.sExeReturnInfo))
            {
                // Here the rule is reversed: the bill must already have a checker; closed or
                // voided bills are still refused.
                if (oBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (oBill.AbandonCheck(lBillID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Only vertical scrolling moves the paint window; horizontal scrolling leaves iTopRow
            // as is.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                iTopRow = e.NewValue;
            }
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Opens the template dialog for this bill type only to manage templates; nothing is
            // printed.
            Gy_OpenTmp sOpenTmp = new Gy_OpenTmp();
            sOpenTmp.sBillName = ModName;
            sOpenTmp.sBillModel = ModCaption;
            sOpenTmp.ShowDialog();
            sOpenTmp.Dispose();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp sOpenTmp = new Gy_OpenTmp();
            sOpenTmp.sBillName = ModName;
            sOpenTmp.sBillModel = ModCaption;
            sOpenTmp.ShowDialog();

            // Prints only when a template was confirmed; the report is rebuilt from that template
            // first.
            if (sOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(sOpenTmp.sOpenTmp);
                Report.Print(true);
            }
            sOpenTmp.Dispose();
        }

        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp sOpenTmp = new Gy_OpenTmp();
            sOpenTmp.sBillName = ModName;
            sOpenTmp.sBillModel = ModCaption;
            sOpenTmp.ShowDialog();

            // Same flow as printing, ending in a preview instead.
            if (sOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(sOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
            sOpenTmp.Dispose();
        }

        //grdPrint 是供打印的
        private void ReportFetchRecordByDataTable()
        {
            try
            {
                // Called by the report engine for records; it copies grdMain's data, via the
                // hidden grdPrint, into the report, and any exception becomes a message instead of
                // escaping into the engine.
                Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);

            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败!：" + ex.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            // The template name is resolved under the Report folder of the application path.
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            // The handler is attached to each newly created Report, so the new one is hooked once.
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void fj_Click(object sender, EventArgs e)
        {
            if (grdMain.CurrentRow == null) return;
            // Attachments are keyed by bill type and the 单据号 column; a blank bill number opens
            // nothing.
            string sHBillNo = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("单据号")].Value);
            if (sHBillNo.Trim() != "")
            {
                Xt_File file = new Xt_File();
                file.HBillType = ModName;
                file.HBillNo = sHBillNo;
                file.ShowDialog();
            }
        }

        private void shc_Click(object sender, EventArgs e)
        {

        }

        private void xc_Click(object sender, EventArgs e)
        {

        }

        private void toolStripSeparator10_Click(object sender, EventArgs e)
        {

        }

    }
}
