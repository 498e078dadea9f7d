/*
 * Lists request bills and drives the actions on them. On load the form creates a default query
 * dialog and binds the totals grid to grdMain. timer2 is enabled in the designer, so once loading
 * is done it opens the query dialog, or goes straight on when sDlgWhere is set. It then enables
 * timer1, whose tick calls Display to run the query, bind the grid, rebuild the totals and update
 * the counters. Edit, check, uncheck and attachment actions all start from the hmainid or bill
 * number in the current row; print and preview load a report template that pulls its records from
 * the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using BLL;
using DBUtility;
using SQLHelper;
using Model;
//声明:这是标准化的单据列表程序模板

namespace DORRENOR
{
    public partial class OF_EmpTempRoomRequestBillList : Form
    {
        /// <summary>
        /// The query dialog used by the most recent query. Display and GraphLine read its SqlStr,
        /// txtFrozenCol and cmbHComplete, so it must never be null when they run; Load creates one
        /// for that reason.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;
        DAL.ClsOF_EmpTempRoomRequestBill oBill = new DAL.ClsOF_EmpTempRoomRequestBill();
        /// <summary>
        /// When non-empty, the query dialog is skipped at startup and Display builds its own select
        /// on the view. This value is appended after "Where 1=1" and the shared fragment, so it
        /// must continue the WHERE clause.
        /// </summary>
        public string sDlgWhere = "";
        const string ViewName = "h_v_OF_EmpTempRoomRequestBillList";//视图名称
        const string ModCaption = "临时入住申请";//模块库存名称
        /// <summary>
        /// Passed as the bill name to the template dialog and as the bill type for attachments.
        /// </summary>
        public const string ModName = "7815";//模块名称
        public const string ModRightName = "OF_EmpTempRoomRequestBill";
        public const string ModRightNameEdit = "OF_EmpTempRoomRequestBill_Edit";
        /// <summary>
        /// The one right checked by both Sub_CheckBill and Sub_AbandonCheck.
        /// </summary>
        public const string ModRightNameCheck = "OF_EmpTempRoomRequestBill_Check";
        public const string ModRightNameClose = "OF_EmpTempRoomRequestBill_Close";
        public const string ModRightNameDelete = "OF_EmpTempRoomRequestBill_Delete";
        public const string ModRightNameMoney = "OF_EmpTempRoomRequestBill_Money";
        public const string ModRightNameQty = "OF_EmpTempRoomRequestBill_Qty";
        public OF_EmpTempRoomRequestBill oFrm;
        /// <summary>
        /// Created again by Sub_SetReport on every print or preview.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        private ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// Index of the first visible row, kept up to date by grdMain_Scroll and reset to 0 by
        /// Display; GraphicsGrid redraws rows from here.
        /// </summary>
        public int iTopRow = 0;


        public OF_EmpTempRoomRequestBillList()
        {
            InitializeComponent();
        }
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        #region 自定义过程区
        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(this.grdMain);//将DataGridView变为斑马线并设置凸点
            // Only a 50-row window from the top visible row is drawn, e.g. if the grid is scrolled
            // to row 120, rows 120 to 170 are drawn, keyed on the hmainid column.
            Xt_BaseBillFun.GraphicsRowGrid(this.grdMain, iTopRow, iTopRow + 50, Fun_GetCol("hmainid"));
        }
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint, so the striping is drawn again after each scroll, resize or
            // rebind.
            GraphicsGrid();
        }

         /// <summary>
        /// 计算合计行
        /// </summary>
        private void Total()
        { 
            // An empty grid or one with no columns leaves the totals grid as it is.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Totals are recalculated after every column resize.
            Total();
        }

       

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

       

        private void dc_Click(object sender, EventArgs e)
        {
            // The form caption, which Load sets to ModCaption, is passed as the export title.
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void initGrid()//初始化Grid
        {
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        /// <summary>
        /// Builds the SQL, queries the view, binds the grid, then rebuilds totals, layout and
        /// counters in that order.
        /// </summary>
        private void Display()//调用查询相关方法显示数据
        {
            ClsCN oBLL = new ClsCN();
            DataSet ds;
            string sSql = "";
            string sSql1 = "";
            // The shared helper appends an extra condition to sSql1, which is added in both
            // branches below.
            Xt_BaseBillFun.Sub_SQLWhere(ref sSql1);
            if (sDlgWhere == "")
            {
                // If the dialog produced no SQL, nothing is queried and the grid keeps its old
                // data.
                if (frmCondition.SqlStr.Trim().Length == 0)
                    return;
                // Rows are ordered newest bill number first, with detail rows kept in hsubid order
                // inside each bill.
                sSql = frmCondition.SqlStr + sSql1 + " order by 单据号 desc,hsubid ";
            }
            else
            {
                sSql = "Select * from " + ViewName + " Where 1=1 " + sSql1 + sDlgWhere + " order by 单据号 desc,hsubid ";
            }

            ds = oBLL.RunProcReturn(sSql, ViewName, ref ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                // The return info from the failed call is appended to the message.
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            // Frozen columns are released before rebinding; DisplayGrid freezes again using the
            // count typed in the dialog.
            Xt_BaseBillFun.CancelFrozenCol(this.grdMain);
            //填充数据;
            this.grdMain.DataSource = ds.Tables[0].DefaultView;

            string sTotalCol = "";
            #region 合计行设置
            // The total columns come back as one comma-separated string, e.g. "数量,金额" gives two
            // columns to sum.
            sTotalCol = Gy_BaseFun.GetTotalCols(ds);
            string[] sGetTotalCols = sTotalCol.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(sGetTotalCols);
            #endregion

            // New data starts at the top, so striping must start from row 0 again.
            iTopRow = 0;
            int iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string HComplete = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, HComplete, iFrozenCol);
            GraphLine();
            Total();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so each enabling runs Display only once; refresh, new bill and edit
            // all re-query by enabling this timer.
            timer1.Enabled = false;
            Display();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sx_Click(object sender, EventArgs e)
        {
            // Re-runs the last query, since frmCondition still holds its SQL.
            this.timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        /// <summary>
        /// Reloads the selected bill by hmainid, opens it for editing in a modal form, and offers a
        /// refresh if the form reports a change.
        /// </summary>
        private void Sub_ShowBill()//显示当前选择的那张单据
        {
            Int64 iHmainid = 0;
            if (grdMain.CurrentRow == null)
                return;
            iHmainid = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[(Fun_GetCol("hmainid"))].Value);
            // Rows whose hmainid reads as 0 are ignored.
            if (iHmainid == 0)
                return;

            DAL.ClsOF_EmpTempRoomRequestBill bill = new DAL.ClsOF_EmpTempRoomRequestBill();
            if (bill.ShowBill(iHmainid, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                oFrm = new OF_EmpTempRoomRequestBill();//oFrm在窗体的第一行声明
                // The bill loaded above is handed to the edit form as its starting data.
                oFrm.BillStatus = ClsPub.Enum_BillStatus.UPDATE;
                oFrm.BillOld = bill;
                oFrm.ShowDialog();
                if (oFrm.BillChange)//如果单据发生变化,让用户选择是否刷新
                {
                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示",
                   MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        timer1.Enabled = true;//自动重新查询
                    }
                }
                // The edit form is disposed only after its BillChange flag has been read.
                oFrm.Dispose();
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            bill = null;
        }
        private int Fun_GetCol(string sCol)//获取grdMail的列号
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        #endregion
        /// <summary>
        /// Gives frmCondition a default instance so code that reads it works before any query, and
        /// binds the totals helper to both grids before the grid layout is loaded.
        /// </summary>
        private void OF_EmpTempRoomRequestBillList_Load(object sender, EventArgs e)//载入
        {
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            initGrid();//初始化DataGrid		
        }
        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            // A new dialog is made for each query and the old one is disposed.
            if (frmCondition != null) frmCondition.Dispose();
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            // SetCondition clears Tag first, so closing the dialog any other way leaves it not
            // "OK" and nothing is queried.
            if (frmCondition.Tag.ToString() == "OK")//只有点击过滤框的【查询】按钮Tag才会是OK
            {
                // Called directly here, unlike refresh, which goes through timer1.
                Display();
            }
        }
        /// <summary>
        /// The parameters hide the fields of the same names, so only the dialog passed in is set
        /// up.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)//传参数
        {
            frmCondition.Tag = "";//默认取消状态
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }
        private void xz_Click(object sender, EventArgs e)//新增
        {
            oFrm = new OF_EmpTempRoomRequestBill();
            oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsNew;
            oFrm.ShowDialog();
            // The list is re-queried only if the new-bill form reports a change.
            if (oFrm.BillChange) timer1.Enabled = true;
        }
        private void timer2_Tick(object sender, EventArgs e)
        {
            // A one-shot timer: it switches itself off so the startup query runs only once.
            timer2.Enabled = false;
            if (sDlgWhere == "")
            {
                if (frmCondition != null) frmCondition.Dispose();
                frmCondition = new frmBillQueryCondition_New();
                SetCondition(frmCondition, ViewName, this.Name);
                frmCondition.ShowDialog();
                if (frmCondition.Tag.ToString() == "OK")//只有点击过滤框的【查询】按钮Tag才会是OK
                {
                    this.timer1.Enabled = true;
                }
            }
            else
            {
                this.timer1.Enabled = true;
            }

        }
        private void bclk_Click(object sender, EventArgs e)//保存列宽 为了在下次载入时依然保持
        {
           Xt_BaseBillFun.SaveGrid( this. grdMain,this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)//默认列宽
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }
        private void GraphLine()
        {
            // Gets both column indexes from the bound grid and counts bills through the helper,
            // which fills iNum by reference.
            int iHmainid;//H_MainID列的序号
            int iHsubid;//hsubid列
            string HComplete;//过滤框中单据类型
            Int64 iNum = 0;//查询单据总条数
            iHmainid = Fun_GetCol("hmainid");
            iHsubid = Fun_GetCol("hsubid");
            HComplete = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.GraphLine(grdMain, iHmainid, iHsubid, HComplete, ref iNum);
            lbldj.Text = "查询出 " + iNum.ToString() + " 张单据";
            // AllowUserToAddRows is false, so RowCount counts only data rows.
            lbljl.Text = "共有 " + this.grdMain.RowCount.ToString() + " 条记录";
        }
        private void sh_Click(object sender, EventArgs e)//审核
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// Only a bill that is unchecked, not closed and not voided can be checked; each of these
        /// is tested against the freshly loaded bill, not the grid row.
        /// </summary>
        private void Sub_CheckBill()//审核指定单据
        {
            //检查模块工具栏【审核权限】
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
                return;
            #region 第一步：获取用户所选择的单据
            //为了加快语句的执行速度,先获取单据的hmainid
            Int64 iHmainid = 0;
            if (grdMain.CurrentRow == null)
                return;
            iHmainid = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[(Fun_GetCol("hmainid"))].Value);
            if (iHmainid == 0)
                return;
            DAL.ClsOF_EmpTempRoomRequestBill bill = new DAL.ClsOF_EmpTempRoomRequestBill();
            if (bill.ShowBill(iHmainid, ref ClsPub.sExeReturnInfo))
            {
                if (bill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }

                if (bill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (bill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                // If loading fails, the reason from the return info is shown and nothing is
                // checked.
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            #endregion

            if (bill.CheckBill(iHmainid , ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// Mirrors Sub_CheckBill, but requires the bill to be already checked; closed or voided
        /// bills are refused the same way.
        /// </summary>
        private void Sub_AbandonCheck()//反审核指定单据
        {//检查模块工具栏【审核权限】
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
                return;
            #region 第一步：获取用户所选择的单据
            //为了加快语句的执行速度,先获取单据的hmainid
            Int64 iHmainid = 0;
            if (grdMain.CurrentRow == null)
                return;
            iHmainid = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[(Fun_GetCol("hmainid"))].Value);
            if (iHmainid == 0)
                return;
            DAL.ClsOF_EmpTempRoomRequestBill bill = new DAL.ClsOF_EmpTempRoomRequestBill();
            if (bill.ShowBill(iHmainid, ref ClsPub.sExeReturnInfo))
            {
                if (bill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }

                if (bill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (bill.omodel.HDeleteMan.Trim() != "")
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
            #endregion

            // The uncheck works on hmainid and reports any failure reason through the shared
            // return info.
            if (bill.AbandonCheck(iHmainid, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
       }
        private void grdMain_Scroll(object sender, ScrollEventArgs e)//记录滚动过程中的事件:鼠标,键盘
        {
            // Only vertical scrolling changes the top row; horizontal scrolling is ignored.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                iTopRow = e.NewValue;
            }
        }

        private void set_Click(object sender, EventArgs e)
        {

            // Opens the template dialog only for managing templates; the chosen template is not
            // used here.
            Gy_OpenTmp oDlg = new Gy_OpenTmp();
            oDlg.sBillName = ModName;
            oDlg.sBillModel =ModCaption;
            oDlg.ShowDialog();
            oDlg.Dispose();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oDlg = new Gy_OpenTmp();
            oDlg.sBillName = ModName;
            oDlg.sBillModel =ModCaption;
            oDlg.ShowDialog();
            // The report is built and printed only when the dialog returns OK.
            if (oDlg.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oDlg.sOpenTmp);
                Report.Print(true);
            }
            oDlg.Dispose();
        }

        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oDlg = new Gy_OpenTmp();
            oDlg.sBillName = ModName;
            oDlg.sBillModel =ModCaption;
            oDlg.ShowDialog();
            if (oDlg.OKTag == ClsPub.Enum_OKTag.OK)
            {
                // Uses the same template setup as printing, but shows a preview.
                Sub_SetReport(oDlg.sOpenTmp);
                Report.PrintPreview(true);
            }
            oDlg.Dispose();
        }
        //*************************************************
        //从Datatable中获取数据
        //*************************************************
        private void ReportFetchRecordByDataTable()
        {
            try
            {
                // Called by the report when it asks for records; rows are copied from grdMain
                // through the hidden grdPrint, and any error is shown instead of being thrown.
                Utility.FillRecordToReport(Report, grdMain, grdPrint,0 );

            }
            catch (Exception err)
            {
                MessageBox.Show("打印失败!：" + err.Message);
            }
        }

        /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            // Templates are looked up in the Report folder under the application path.
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            // The handler is attached to a new Report object each time, so a template's records
            // are never fetched twice.
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void fj_Click(object sender, EventArgs e)
        {
            if (grdMain.CurrentRow == null)
                return;
            // The attachment form is keyed on the bill number column, not hmainid; a blank bill
            // number opens nothing.
            string sBillno = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[(Fun_GetCol("单据号"))].Value);
            if (sBillno.Trim() != "")
            {
                Xt_File frmFile = new Xt_File();
                frmFile.HBillType = ModName;
                frmFile.HBillNo = sBillno;
                frmFile.ShowDialog();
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
