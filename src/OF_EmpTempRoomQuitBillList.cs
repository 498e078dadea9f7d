/*
 * Lists temporary check-in room-quit bills from a database view and lets the user query, open,
 * add, check, un-check, export, print and attach files to them. After load, timer2 (enabled in the
 * designer) fires once: it shows the condition dialog unless sDlgWhere is set, and then enables
 * timer1, whose single tick runs Display. Display binds the query result to grdMain, sets up the
 * oSumGrid totals shown in grdSum, and updates the counters through GraphLine. Refresh, adding a
 * bill, and a changed bill after editing all reload the same way, by re-enabling timer1.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using DBUtility;
using gregn6Lib;
namespace DORRENOR
{
    public partial class OF_EmpTempRoomQuitBillList : Form
    {
        /// <summary>
        /// Display and GraphLine read SqlStr, txtFrozenCol and cmbHComplete from this dialog, so it
        /// must exist before either runs; Load creates one, and cx_Click and timer2_Tick replace it
        /// with a fresh instance.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;

        /// <summary>
        /// Used both in the query Display builds from sDlgWhere and as the view given to the
        /// condition dialog.
        /// </summary>
        private const string ViewName = "h_v_OF_EmpTempRoomQuitBillList";
        private const string ModCaption = "临时入住退房表";

        /// <summary>
        /// Passed as the bill name to the print template dialog and as the bill type to the
        /// attachment dialog.
        /// </summary>
        public const string ModName = "7823";

        public const string ModRightName = "OF_EmpTempRoomQuitBill";
        public const string ModRightNameEdit = "OF_EmpTempRoomQuitBill_Edit";
        /// <summary>
        /// Guards both checking and un-checking; no separate right is used for un-checking.
        /// </summary>
        public const string ModRightNameCheck = "OF_EmpTempRoomQuitBill_Check";
        public const string ModRightNameClose = "OF_EmpTempRoomQuitBill_Close";
        public const string ModRightNameDelete = "OF_EmpTempRoomQuitBill_Delete";
        public const string ModRightNameMoney = "OF_EmpTempRoomQuitBill_Money";
        public const string ModRightNameQty = "OF_EmpTempRoomQuitBill_Qty";

        public OF_EmpTempRoomQuitBill oFrm;
        private DAL.ClsOF_EmpTempRoomQuitBill oBill = new DAL.ClsOF_EmpTempRoomQuitBill();
        /// <summary>
        /// When non-empty, Display appends it directly after oWhere in its own query on ViewName,
        /// and timer2 skips the condition dialog. Because it is concatenated as is, it must begin
        /// with its own connector such as " and ".
        /// </summary>
        public string sDlgWhere = "";//全局变量， 弹出窗口读取

        /// <summary>
        /// Holds grdMain and grdSum, wired in Load; Display sets its total columns, and Total
        /// recomputes it.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();

        /// <summary>
        /// First visible row of grdMain. It is set from vertical scroll events and reset to 0 by
        /// Display, and GraphicsGrid uses it to limit row painting.
        /// </summary>
        public int iTopRow = 0;

        public OF_EmpTempRoomQuitBillList()
        {
            InitializeComponent();
        }        
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        /// <summary>
        /// Styles the whole grid, then applies row styling only to a 50-row window keyed by the
        /// hmainid column; for example, after scrolling to row 120, rows 120 to 170 are painted.
        /// </summary>
        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);

            Xt_BaseBillFun.GraphicsRowGrid(grdMain, iTopRow, (iTopRow + 50), Fun_GetCol("hmainid"));
        }
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        /// <summary>
        /// Skips an empty grid, where there would be nothing to sum; otherwise it rebuilds the
        /// grdSum layout before recomputing, so column resizes keep the totals under their columns.
        /// </summary>
        void Total()
        {
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }

        }
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }
        private void dc_Click(object sender, EventArgs e)
        {
            // Exports what grdMain currently shows, with the form caption as the title.
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        #region 表格部分
        /// <summary>
        /// 设置表格属性
        /// </summary>
        void initGrid()
        {

            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        /// <summary>
        /// 表格显示
        /// </summary>
        private void Display()
        {
            // Without sDlgWhere, the SQL comes from the condition dialog; with it, the query is
            // built directly on ViewName. Either way, oWhere is appended and rows are ordered by
            // bill number descending and then hsubid, so each bill's detail rows sit together.
            ClsCN cnO = new ClsCN();
            DataSet dsO;
            string sSQL = "";

            //----条件是可以相与的
            string oWhere = "";
            // Fills oWhere with extra conditions that are ANDed into both query forms.
            Xt_BaseBillFun.Sub_SQLWhere(ref oWhere);
            //

            if (sDlgWhere == "")
            {
                // An empty condition means nothing was chosen, so no query is run and the grid is
                // left as it was.
                if (frmCondition.SqlStr.Trim().Length == 0) return;

                sSQL = frmCondition.SqlStr + oWhere + " order by 单据号 desc,hsubid ";

            }
            else//传进来Where,那就是进入时选定的单据名称
            {
                sSQL = "Select * from " + ViewName + " Where 1=1 " + oWhere + sDlgWhere + " order by 单据号 desc,hsubid " ;
            }
            //---另加
            dsO = cnO.RunProcReturn(sSQL , ViewName, ref ClsPub.sExeReturnInfo);
           
            // A null result leaves the grid unchanged and shows the reason text returned in
            // ClsPub.sExeReturnInfo.
            if (dsO == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
            }
            else
            {
                // Frozen columns are cleared before the data source is swapped; DisplayGrid is
                // then given the frozen count from the dialog.
                Xt_BaseBillFun.CancelFrozenCol(grdMain);

                grdMain.DataSource = dsO.Tables[0].DefaultView;
                string sCols = "";

                //===合计部分
                sCols = Gy_BaseFun.GetTotalCols(dsO);

                // GetTotalCols returns comma-separated column names, which become the columns
                // summed in grdSum.
                string[] sCol = sCols.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(sCol);

                // New data is shown from the top, so the paint window starts again at row 0.
                iTopRow = 0;

                // ---------另加
                //获取查询时冻结列数。
                int iFrozen = ClsPub.isInt(frmCondition.txtFrozenCol.Text);  //txtFrozenCol

                //获取当日进展情况 合计 包含的字段
                string sHCompleteStatus = frmCondition.cmbHComplete.Text;//cmbHComplete
                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sHCompleteStatus, iFrozen);

                // GraphLine and Total run last because they read the newly bound rows.
                GraphLine();
                Total();
            }
        }

        /// <summary>
        /// 即判断是否要生效过滤框中的查询内容、
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first makes each enabling of timer1 cause exactly one reload.
            timer1.Enabled = false;
            Display();
        }
        #endregion
        private void tc_Click(object sender, EventArgs e)
        {

            Close();
        }
        private void sx_Click(object sender, EventArgs e)
        {
            // Refresh only re-enables timer1; the reload happens on its next tick, not inside this
            // handler.
            timer1.Enabled = true;
        }

        #region 显示单据
        /// <summary>
        /// 双击单据编号,显示单据
        /// </summary>
        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Reads hmainid from the current row and stops when there is no current row or the id is
        /// 0. It loads the bill, shows it modally in history status, and offers a reload if the
        /// dialog reports BillChange.
        /// </summary>
        private void Sub_ShowBill()
        {

            long lMainID = 0;

            if (grdMain.CurrentRow == null) return;

            lMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (lMainID == 0) return;

            DAL.ClsOF_EmpTempRoomQuitBill oBill = new DAL.ClsOF_EmpTempRoomQuitBill();

            if (oBill.ShowBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
                //以历史单据状态显示
                oFrm = new OF_EmpTempRoomQuitBill();
                // Status and BillOld are set before ShowDialog so the bill form opens on the
                // loaded bill in history mode.
                oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.History;

                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                if (oFrm.BillChange == true)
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
        /// Column index of sCol in grdMain, used for hmainid, hsubid and 单据号.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {

            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }


        private void OF_EmpTempRoomQuitBillList_Load(object sender, EventArgs e)
        {
            // A default dialog is created here so Display and GraphLine can read it even when
            // sDlgWhere makes timer2 skip the dialog.
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            initGrid();

        }
        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        #endregion

        #region 查询 复位
        private void cx_Click(object sender, EventArgs e)
        {
            // Each query disposes the old dialog and opens a new one, so no earlier condition
            // state carries over.
            if (frmCondition != null) frmCondition.Dispose();
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(frmCondition, OF_EmpTempRoomQuitBillList.ViewName, this.Name);
            frmCondition.ShowDialog();

            // SetCondition clears Tag, so anything other than "OK" from the dialog means no
            // reload.
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }

        /// <summary>
        /// 自己生成条件，覆盖掉弹出框的条件
        /// </summary>
        /// <param name="frmCondition"></param>
        /// <param name="ViewName"></param>
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            // Cleared so that a stale "OK" cannot trigger a query after the user cancels.
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }
        #endregion       

        #region 新增
        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new OF_EmpTempRoomQuitBill();
            // Opens an empty bill in add mode and reloads the list only if something was saved.
            oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.enum_Add;
            oFrm.ShowDialog();
            if (oFrm.BillChange) timer1.Enabled = true;
        }
        #endregion

        #region 首次进入界面时,弹出查询窗体

        private void timer2_Tick(object sender, EventArgs e)
        {
            // One-shot: disabled at once so the dialog appears only on first entry.
            timer2.Enabled = false;
            if (sDlgWhere == "")
            {
                if (frmCondition != null) frmCondition.Dispose();
                frmCondition = new DBUtility.frmBillQueryCondition_New();
                SetCondition(frmCondition, OF_EmpTempRoomQuitBillList.ViewName, this.Name);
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
        #endregion

        #region 保存列宽/恢复列宽
        private void bclk_Click(object sender, EventArgs e)
        {
            // Column widths are stored and restored under this form's Name.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        #endregion

        #region 划线、计数
        private void GraphLine()
        {
            // Counts distinct bills through GraphLine into lv_lDJ and shows that count beside the
            // row count; for example, 3 bills with 10 detail rows show "查询出 3 张单据" and "共有 10
            // 条记录".
            int Fun_GetCol_Main;
            int Fun_GetCol_Sub;
            string sHComplete;
            long lv_lDJ = 0;
            Fun_GetCol_Main = Fun_GetCol("hmainid");
            Fun_GetCol_Sub = Fun_GetCol("hsubid");
            sHComplete = frmCondition.cmbHComplete.Text;

            Xt_BaseBillFun.GraphLine(grdMain, Fun_GetCol_Main, Fun_GetCol_Sub, sHComplete, ref lv_lDJ);
            lbldj.Text = "查询出 " + lv_lDJ + " 张单据";

            lbljl.Text = "共有 " + grdMain.RowCount + " 条记录";
        }
        /// <summary>
        /// 审核
        /// </summary>
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// The user's right is checked before anything else. The bill is then reloaded from the
        /// database, not the grid, and refused if it already has a checker, a closer or a deleter.
        /// The grid is not reloaded after checking.
        /// </summary>
        private void Sub_CheckBill()
        {

            long lMainID = 0;

            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;

            if (grdMain.CurrentRow == null) return;

            lMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (lMainID == 0) return;

            DAL.ClsOF_EmpTempRoomQuitBill oBill = new DAL.ClsOF_EmpTempRoomQuitBill();
            //---是否已审核,已关闭,已作废
            if (oBill.ShowBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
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

            //---------------------
            if (oBill.CheckBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 反审核
        /// </summary>
        private void Sub_AbandonCheck()
        {

            // Mirrors Sub_CheckBill, but requires a checker to be present and calls AbandonCheck;
            // it is guarded by the same check right.
            long lMainID = 0;

            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;

            if (grdMain.CurrentRow == null) return;

            lMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (lMainID == 0) return;

            DAL.ClsOF_EmpTempRoomQuitBill oBill = new DAL.ClsOF_EmpTempRoomQuitBill();
            //---是否已审核,已关闭,已作废
            if (oBill.ShowBill(lMainID, ref ClsPub.sExeReturnInfo))
            {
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

            //---------------------
            if (oBill.AbandonCheck(lMainID, ref ClsPub.sExeReturnInfo))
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
            // alone.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                iTopRow = e.NewValue;
            }
        }
        #endregion
        #region 打印
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the template dialog for this bill name without printing anything.
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
            frmOpenTmp.Dispose();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            // Prints only when the template dialog returns OK, using a report built from the
            // chosen template.
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
            if (frmOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frmOpenTmp.sOpenTmp);
                Report.Print(true);
            }
            frmOpenTmp.Dispose();
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
            if (frmOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frmOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
            frmOpenTmp.Dispose();
        }


        private void ReportFetchRecordByDataTable()
        {
            // Called through the report's FetchRecord event to copy rows from grdMain, using
            // grdPrint, into the report; any exception is shown instead of being thrown.
            try
            {
                BLL.Utility.FillRecordToReport(this.Report, this.grdMain, this.grdPrint, 0);
            }
            catch (Exception sErr)
            {
                MessageBox.Show("打印失败!：" + sErr.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report is created on every call, so FetchRecord is attached only once per
            // instance. The template path is the Report folder under AppPath combined with the
            // chosen file name.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        #region "附加单据"
        /// <summary>
        /// 附加单据
        /// </summary>
        private void fj_Click(object sender, EventArgs e)
        {
            // Attachments are keyed by ModName and the current row's bill number; a blank bill
            // number opens nothing.
            if (grdMain.CurrentRow == null) return;
            String v_BillNo;
            v_BillNo = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("单据号")].Value);
            if (v_BillNo.Trim() != "")
            {
                BLL.Xt_File frmFile = new BLL.Xt_File();
                frmFile.HBillType = ModName;
                frmFile.HBillNo = v_BillNo;
                frmFile.ShowDialog();
            }
        }

        private void shc_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #endregion

        private void xc_Click(object sender, EventArgs e)
        {

        }

        private void toolStripSeparator10_Click(object sender, EventArgs e)
        {

        }
    }
}
