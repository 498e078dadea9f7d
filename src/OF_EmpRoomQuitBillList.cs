/*
 * Shows bills from a database view in the read-only grdMain, with a totals row in grdSum, and lets
 * the user open, add, check, uncheck, print, preview, export and attach files to the selected
 * bill. Load creates the filter dialog and links oSumGrid to both grids. timer2, enabled in the
 * designer, fires once and either shows the filter dialog or, when sDlgWhere is preset, skips it;
 * either path then enables timer1, whose tick calls Display. Display builds the SQL, binds the
 * result, then runs GraphLine and Total. Most reload requests set timer1.Enabled instead of
 * calling Display directly.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;

namespace DORRENOR
{
    public partial class OF_EmpRoomQuitBillList : Form
    {
        /// <summary>
        /// Only builds the controls; data loading waits for Load and the timers.
        /// </summary>
        public OF_EmpRoomQuitBillList()
        {
            InitializeComponent();
        }

        #region -------------  变 量 ------------

        /// <summary>
        /// Replaced each time the filter dialog opens; Display and GraphLine read its SqlStr,
        /// txtFrozenCol and cmbHComplete, so it must exist before Display runs, which Load ensures.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;                               //过滤条件
        DAL.ClsOF_EmpRoomQuitBill oBill = new DAL.ClsOF_EmpRoomQuitBill();
        /// <summary>
        /// Queried directly when sDlgWhere is set, and passed to the filter dialog as its view.
        /// </summary>
        private const string ViewName = "h_v_OF_EmpRoomQuitBillList";
        private const string ModCaption = "退房表";

        /// <summary>
        /// Passed as the bill name to the template dialog and as the bill type to the attachment
        /// form.
        /// </summary>
        public const string ModName = "7817";
        public const string ModRightName = "OF_EmpRoomQuitBill";
        public const string ModRightNameEdit = "OF_EmpRoomQuitBill_Edit";
        /// <summary>
        /// Used as the permission for both checking and unchecking.
        /// </summary>
        public const string ModRightNameCheck = "OF_EmpRoomQuitBill_Check";
        public const string ModRightNameClose = "OF_EmpRoomQuitBill_Close";
        public const string ModRightNameDelete = "OF_EmpRoomQuitBill_Delete";
        public const string ModRightNameMoney = "OF_EmpRoomQuitBill_Money";
        public const string ModRightNameQty = "OF_EmpRoomQuitBill_Qty";

        public OF_EmpRoomQuitBill oFrm;
        /// <summary>
        /// Appended after "Where 1=1 " and the user restriction, so a non-empty value must start
        /// with a connector such as " and ..."; non-empty also makes timer2 skip the filter dialog.
        /// </summary>
        public string sDlgWhere = "";       //外部过滤条件
        /// <summary>
        /// Given grdMain and grdSum in Load; Total depends on that wiring.
        /// </summary>
        private Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();		//合计行控制类
        /// <summary>
        /// Null until Sub_SetReport runs; a new instance is made for every print or preview.
        /// </summary>
        private gregn6Lib.GridppReport Report;

        /// <summary>
        /// First visible row, updated on vertical scroll and reset to 0 by each Display.
        /// </summary>
        public int iTopRow = 0;

        #endregion

        #region -------------  主 程 序 ------------

        //反审核功能
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        //备注列画线
        private void GraphicsGrid()
        {
            // Runs on every Paint, drawing only the 50 rows after iTopRow; after scrolling to row
            // 120, rows 120 to 170 are drawn, located by the hmainid column.
            Xt_BaseBillFun.GraphicsGrid(grdMain);
            Xt_BaseBillFun.GraphicsRowGrid(grdMain, iTopRow, iTopRow + 50, Fun_GetCol("hmainid"));
        }

        //显示时刷新画线
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }

        //合计行统计
        private void Total()
        {
            // Skips totals before the first query or when the result has no rows or columns.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                //首先设置合计行是否支持小计
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        //列宽改变时自动调整合计栏
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Recomputed on width change so the totals row stays aligned under its columns.
            Total();
        }

        //列宽变化统计
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        //转换成EXCEL数据表
        private void dc_Click(object sender, EventArgs e)
        {
            // The export is named after the window text, which Load sets to ModCaption.
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        //初始化列表
        private void initGrid()
        {
            // The form Name is the key shared with SaveGrid, DefaultGridView and DisplayGrid.
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        //显示数据
        private void Display()
        {
            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            System.Data.DataSet showDs;
            string SQLStr = "";
            string sSQLUser = "";
            // The user restriction in sSQLUser is appended to both query forms below.
            Xt_BaseBillFun.Sub_SQLWhere(ref sSQLUser);
            //满足条件则使用过滤窗口设定的过滤条件
            if (sDlgWhere == "")
            {
                // With no external filter and empty dialog SQL, nothing is queried and the grid
                // keeps its old data.
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                // The dialog SQL must end where the restriction and ORDER BY can follow directly;
                // rows with the same bill number stay together, newest number first, lines ordered
                // by hsubid.
                SQLStr = frmCondition.SqlStr + sSQLUser + " order by 单据号 desc,hsubid ";   //在这个地方需要特别注意附加过滤权限
            }
            else
            {
                //如果外部传来SQL查询语句,则使用外部过滤条件
                SQLStr = "Select * from " + ViewName + " Where 1=1 " + sSQLUser + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // A null result means failure, and the text placed in sExeReturnInfo is shown with the
            // message.
            showDs = oCN.RunProcReturn(SQLStr, ViewName, ref Pub_Class.ClsPub.sExeReturnInfo);
            if (showDs == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                // Frozen columns are cleared before rebinding; DisplayGrid below applies the
                // frozen count from the dialog to the new columns.
                Xt_BaseBillFun.CancelFrozenCol(grdMain);
                grdMain.DataSource = showDs.Tables[0].DefaultView;
                string vCol = "";
                // Total columns come back as one comma-separated string; a value of "A,B" gives
                // two names for oSumGrid.
                vCol = Gy_BaseFun.GetTotalCols(showDs);
                string[] vCols = vCol.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(vCols);
                // New data starts at the top, so the painted row range restarts at 0.
                iTopRow = 0;

                //设置网格形态并且刷新
                int iFrozen = Pub_Class.ClsPub.isInt(frmCondition.txtFrozenCol.Text);
                string vState = frmCondition.cmbHComplete.Text;
                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, vState, iFrozen);
                // Updates the count labels before totals are computed.
                GraphLine();
                Total();
            }
        }

        //定时刷新
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so each enable yields one Display, which runs after the handler or
            // dialog that asked for it has returned.
            timer1.Enabled = false;
            Display();
        }

        //退出
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //刷新
        private void sx_Click(object sender, EventArgs e)
        {
            // Refresh only requests a reload through timer1.
            timer1.Enabled = true;
        }

        //单据修改
        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        //调出单据
        private void Sub_ShowBill()
        {
            long ID = 0;
            // No selected row, or an hmainid of 0, means there is nothing to open.
            if (grdMain.CurrentRow == null) return;
            ID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0) return;

            //调用单据类实例化
            DAL.ClsOF_EmpRoomQuitBill Bill = new DAL.ClsOF_EmpRoomQuitBill();
            // ShowBill loads the bill into Bill; on success it is handed to the edit form in the
            // ModifyLooking state.
            if (Bill.ShowBill(ID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                oFrm = new OF_EmpRoomQuitBill();
                oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.ModifyLooking;
                oFrm.BillOld = Bill;
                oFrm.ShowDialog();
                // BillChange is read after the modal form closes and before it is disposed; the
                // reload happens only if the user confirms.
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
            Bill = null;
        }

        //取代码列号
        private int Fun_GetCol(string sCol)
        {
            // Finds the index of a grdMain column by its name.
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void OF_EmpRoomQuitBillList_Load(object sender, EventArgs e)
        {
            // Created here so Display and GraphLine can read its controls even when sDlgWhere
            // makes timer2 skip the dialog.
            frmCondition = new DBUtility.frmBillQueryCondition_New();    //单据列表过滤条件
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;

            //为列表求合计准备
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            initGrid();						//初始化列表
        }

        //单据修改
        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        //单据查询
        private void cx_Click(object sender, EventArgs e)
        {
            //创建单据查询条件对象
            if (frmCondition != null) frmCondition.Dispose();
            // A fresh dialog each time; only a Tag of "OK" after it closes triggers Display,
            // called directly here.
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK") Display();
        }

        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            // Resetting Tag to "" means a dialog that never sets it reads as not OK instead of
            // keeping an older value.
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        //新增单据
        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new OF_EmpRoomQuitBill();
            // A new bill reloads the list without asking when BillChange is true.
            oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
            oFrm.ShowDialog();
            if (oFrm.BillChange) timer1.Enabled = true;
        }

        //第一次加载窗体
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Disabled before ShowDialog, whose message loop would otherwise let this tick fire
            // again while the dialog is open.
            timer2.Enabled = false;
            if (sDlgWhere == "")
            {
                if (frmCondition != null) frmCondition.Dispose();
                frmCondition = new DBUtility.frmBillQueryCondition_New();
                SetCondition(frmCondition, ViewName, this.Name);
                frmCondition.ShowDialog();
                if (frmCondition.Tag.ToString() == "OK") timer1.Enabled = true;
            }
            else
            {
                //如果外部已经设置了过滤条件,则过滤窗口被略过
                timer1.Enabled = true;
            }

        }

        //保存默认列宽
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current widths under the form Name; mrlk restores the stored defaults.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        //默认列宽
        private void mrlk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);

        }

        //设置记录集划线
        private void GraphLine()
        {
            long ID = 0;
            int iHID = Fun_GetCol("hmainid");
            int iHSubID = Fun_GetCol("hsubid");
            string vState = frmCondition.cmbHComplete.Text;
            // GraphLine fills ID by reference; the label shows it as the number of bills, while
            // RowCount gives the number of rows.
            Xt_BaseBillFun.GraphLine(grdMain, iHID, iHSubID, vState, ref ID);
            //显示当前记录数
            lbldj.Text = "查询出 " + ID.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        //审核功能
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void Sub_CheckBill()
        {
            //检查审核权限
            if (!Pub_Class.ClsPub.Security_Log(OF_EmpRoomQuitBillList.ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName)) return;

            long ID = 0;
            if (grdMain.CurrentRow == null) return;
            ID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0) return;

            //调用单据类实例化
            DAL.ClsOF_EmpRoomQuitBill Bill = new DAL.ClsOF_EmpRoomQuitBill();
            if (Bill.ShowBill(ID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                // A bill can be checked only if it has no checker, close man or delete man; each
                // filled field stops with its own message.
                if (Bill.omodel.HChecker.Trim() != "") { MessageBox.Show("单据已审核!不能再次审核", "提示"); return; }
                if (Bill.omodel.HCloseMan.Trim() != "") { MessageBox.Show("单据已关闭!不能再次审核", "提示"); return; }
                if (Bill.omodel.HDeleteMan.Trim() != "") { MessageBox.Show("单据已作废!不能再次审核", "提示"); return; }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // The list is not reloaded here, so the new status appears after 刷新.
            if (Bill.CheckBill(ID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        //反审核
        private void Sub_AbandonCheck()
        {
            //检查审核权限
            if (!Pub_Class.ClsPub.Security_Log(OF_EmpRoomQuitBillList.ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName)) return;

            long ID = 0;
            if (grdMain.CurrentRow == null) return;
            ID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (ID == 0) return;

            //调用单据类实例化
            DAL.ClsOF_EmpRoomQuitBill Bill = new DAL.ClsOF_EmpRoomQuitBill();
            if (Bill.ShowBill(ID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                // Unchecking needs a checker; a closed or voided bill still blocks it.
                if (Bill.omodel.HChecker.Trim() == "") { MessageBox.Show("单据未审核!不需要反审核!", "提示"); return; }
                if (Bill.omodel.HCloseMan.Trim() != "") { MessageBox.Show("单据已关闭!不能再次审核", "提示"); return; }
                if (Bill.omodel.HDeleteMan.Trim() != "") { MessageBox.Show("单据已作废!不能再次审核", "提示"); return; }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (Bill.AbandonCheck(ID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        //网格滚动
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Only vertical scroll updates iTopRow, since GraphicsGrid treats it as a row index.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                iTopRow = e.NewValue;
            }
        }

        //单据打印设置
        private void set_Click(object sender, EventArgs e)
        {
            // Opens the template dialog for managing templates; its result is not used.
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            oFrm.Dispose();
        }



        //单据打印
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            // Only an OK result continues; sOpenTmp is the chosen template file name.
            if (oFrm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                //设置打印模板
                Sub_SetReport(oFrm.sOpenTmp);
                //进行报表打印
                Report.Print(true);
            }
            oFrm.Dispose();
        }

        //单据预览
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                //设置打印模板
                Sub_SetReport(oFrm.sOpenTmp);
                //进行报表预览

                //在预览窗口中打开报表文件 
                Report.PrintPreview(true);
            }
            oFrm.Dispose();
        }


        //在浏览界面中填充数据--源
        private void ReportFetchRecordByDataTable()
        {
            try
            {
                // Copies rows from grdMain into Report, with the hidden grdPrint as the second
                // grid; errors are shown instead of escaping the report callback.
                BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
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
            // The template is looked up under the Report folder of AppPath; AppPath "C:\App" with
            // "a.grf" gives "C:\App/Report\a.grf".
            Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
            // Attached to the new Report, so each print or preview has exactly one FetchRecord
            // handler.
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        //附件管理
        private void fj_Click(object sender, EventArgs e)
        {
            if (grdMain.CurrentRow == null) return;
            // The attachment form opens only when the selected row has a non-blank 单据号.
            string sBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("单据号")].Value);
            if (sBillNo.Trim() != "")
            {
                BLL.Xt_File frmFile = new BLL.Xt_File();
                frmFile.HBillType = ModName;
                frmFile.HBillNo = sBillNo;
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

        #endregion








    }
}
