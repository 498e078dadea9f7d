/*
 * Lists the employee room-request bills from the view h_v_OF_EmpRoomRequestBillList in a grid.
 * From the list the user can query, refresh, open or add bills, check and uncheck them, export,
 * print or preview, and open attachments. Control starts at timer2, which is enabled at design
 * time: its first tick shows the query-condition dialog, or skips it when sDlgWhere is already
 * set, and then enables timer1. Each timer1 tick runs Display once, which binds the query result
 * to grdMain, draws the bill lines and refreshes the totals row in grdSum through oSumGrid. Other
 * handlers also request reloads by enabling timer1, so the reload runs on a later tick rather than
 * inside the handler.
 */
using Pub_Class;
using BLL;
using DAL;
using Model;
using DBUtility;
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using SQLHelper;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ComponentModel;
using gregn6Lib;
namespace DORRENOR
{
	public partial class OF_EmpRoomRequestBillList : Form
	{
	    /// <summary>
	    /// Query dialog whose SqlStr, txtFrozenCol and cmbHComplete are read by Display and
	    /// GraphLine, so it must exist before either runs; Load creates the first one, and cx_Click
	    /// and timer2 replace it with a fresh instance.
	    /// </summary>
	    public DBUtility.frmBillQueryCondition_New frmCondition;
	    private ClsOF_EmpRoomRequestBill oBill = new ClsOF_EmpRoomRequestBill();

	    /// <summary>
	    /// Passed to the query dialog and to RunProcReturn; the sDlgWhere branch of Display writes
	    /// the same view name into its SQL, so both must change together.
	    /// </summary>
	    private const string ViewName = "h_v_OF_EmpRoomRequestBillList";
	    private const string ModCaption = "员工入住申请表";
	    /// <summary>
	    /// Used as the bill name for the print-template picker and as the bill type for the
	    /// attachment dialog.
	    /// </summary>
	    public const string ModName = "7814";
	    /// <summary>
	    /// When non-empty, replaces the condition dialog: timer2 skips the dialog and Display
	    /// appends this text after "Where 1=1" and s1, so it must start with its own connective
	    /// such as " and ".
	    /// </summary>
	    public string sDlgWhere = "";
	    public const string ModRightName = "OF_EmpRoomRequestBill";
	    public const string ModRightNameEdit = "OF_EmpRoomRequestBill_Edit";
	    /// <summary>
	    /// Both Sub_CheckBill and Sub_AbandonCheck gate on this right, so checking and unchecking
	    /// share one permission.
	    /// </summary>
	    public const string ModRightNameCheck = "OF_EmpRoomRequestBill_Check";
	    public const string ModRightNameClose = "OF_EmpRoomRequestBill_Close";
	    public const string ModRightNameDelete = "OF_EmpRoomRequestBill_Delete";
	    public const string ModRightNameMoney = "OF_EmpRoomRequestBill_Money";
	    public const string ModRightNameQty = "OF_EmpRoomRequestBill_Qty";

	    /// <summary>
	    /// Detail form, recreated for each view or new-bill request; its BillChange flag decides
	    /// whether the list offers a reload.
	    /// </summary>
	    public OF_EmpRoomRequestBill oFrm;
	    private ClsGridListSum oSumGrid = new ClsGridListSum();
	    /// <summary>
	    /// First visible row as last reported by the vertical scroll bar; Display resets it to 0,
	    /// and GraphicsGrid highlights from this row to 50 rows below it.
	    /// </summary>
	    public int iTopRow = 0;
		private GridppReport Report;
		private Panel pPic;
		private Label lblCaption;
		private ToolStrip Tool;
		private ToolStripButton yl;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton cx;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton tc;
		public System.Windows.Forms.Timer timer1;
		private ToolStripButton sx;
		private ToolStripButton dj;
		private ToolStripButton xz;
		private ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.Timer timer2;
		private ToolStripButton mrlk;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripButton bclk;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton sh;
		private ToolStripButton qsh;
		private DataGridView grdMain;
		private Panel panel1;
		private Label lbljl;
		private Label lbldj;
		private DataGridView grdPrint;
		private DataGridView grdSum;
		private ToolStripButton dc;
		private ToolStripButton shc;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripSeparator toolStripSeparator10;
		private ToolStripButton @set;
		private ToolStripButton dy;
		private ToolStripButton xc;
		private ToolStripSeparator toolStripSeparator11;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton fj;

	    public OF_EmpRoomRequestBillList()
		{
			InitializeComponent();
		}

	    //反审核
	    private void qsh_Click(object sender, System.EventArgs e)
	    {
	        Sub_AbandonCheck();
	    }

	    /// <summary>
	    /// 绘制行列相交表格  
	    /// </summary>
	    private void GraphicsGrid()
	    {
	        //画纵横相交线
	        Xt_BaseBillFun.GraphicsGrid(this.grdMain);
	        //选择行
	        Xt_BaseBillFun.GraphicsRowGrid(this.grdMain, this.iTopRow, this.iTopRow + 50, this.Fun_GetCol("hmainid"));
	    }

	    /// <summary>
	    /// Grid lines are drawn by hand on every paint, so they survive scrolling and resizing.
	    /// </summary>
	    private void grdMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	    {
	        GraphicsGrid();
	    }

	    /// <summary>
	    /// Skips the totals row when grdMain has no rows or columns; otherwise SetGridsum runs
	    /// before Total on each call, so grdSum follows grdMain after a resize or click as well as
	    /// after Display.
	    /// </summary>
	    private void Total()
	    {
	        if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
	        {
	            oSumGrid.SetGridsum();
	            oSumGrid.Total();
	        }
	    }

	    private void grdMain_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
	    {
	        Total();
	    }

	    private void grdMain_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
	    {
	        Total();
	    }
	    //引出
	    private void dc_Click(object sender, System.EventArgs e)
	    {
	        // Exports the rows currently shown in grdMain, using the form title as the export
	        // name.
	        Gy_BaseFun.DataToExcel(this.Text, this.grdMain);
	    }

		private void initGrid()
		{
	        // The form Name is the key for the stored grid layout, shared with DisplayGrid,
	        // SaveGrid and DefaultGridView; renaming the form switches to a different stored
	        // layout.
	        DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);
		}

	    //显示
	    private void Display()
	    {
	        ClsCN myCN = new ClsCN();
	        DataSet ds;
	        string strSql2 = "";
	        string s1 = "";
	        // s1 is an extra filter filled by the shared helper and appended in both branches,
	        // always ahead of the order by clause.
	        Xt_BaseBillFun.Sub_SQLWhere(ref s1);
	        if (sDlgWhere == "")
	        {
	            // With no condition SQL, the method returns and leaves the grid as it was.
	            if (frmCondition.SqlStr.Trim().Length == 0) return;
	            //where 原来查询
	            strSql2 = frmCondition.SqlStr + s1 + " order by 单据号 desc,hsubid ";
	        }
	        else
	        {
	            // 单独窗口查询
	            strSql2 = "Select * from h_v_OF_EmpRoomRequestBillList Where 1=1 " + s1 + sDlgWhere + " order by 单据号 desc,hsubid ";
	        }
	        //调用存储过程，返回DataSet
	        ds = myCN.RunProcReturn(strSql2, ViewName, ref ClsPub.sExeReturnInfo);
	        // A null DataSet leaves the previous rows in place; the message adds whatever text the
	        // call put in sExeReturnInfo.
	        if (ds == null)
	        {
	            MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
	        }
	        else
	        {
	            // Frozen columns are cleared before the new source is bound; DisplayGrid freezes
	            // them again from the dialog's frozen-column count.
	            Xt_BaseBillFun.CancelFrozenCol(grdMain);
	            grdMain.DataSource = ds.Tables[0].DefaultView;
	            string sCols = "";
	            sCols = Gy_BaseFun.GetTotalCols(ds);
	            string[] arrCols;
	            // GetTotalCols yields a comma-separated list of column names, e.g. "a,b" becomes
	            // ["a","b"], and these are the columns the totals row sums.
	            arrCols = sCols.Split(Convert.ToChar(","));
	            oSumGrid.BuildTotalCols(arrCols);

	            this.iTopRow = 0;
	            int iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
	            string sHComplete = frmCondition.cmbHComplete.Text;
	            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sHComplete, iFrozenCol);

	            // Runs after DisplayGrid has laid out the columns, because GraphLine looks columns
	            // up by name; Total then rebuilds the sums for the new rows.
	            GraphLine();
	            Total();
	        }
	    }

	    private void timer1_Tick(object sender, System.EventArgs e)
	    {
	        // The timer is switched off before loading, so one enable gives exactly one Display.
	        timer1.Enabled = false;
	        Display();
	    }

	    private void tc_Click(object sender, System.EventArgs e)
	    {
	        this.Close();
	    }

	    private void sx_Click(object sender, System.EventArgs e)
	    {
	        // Reloads on the next tick using the current condition dialog, without showing it
	        // again.
	        timer1.Enabled = true;
	    }

	    private void dj_Click(object sender, System.EventArgs e)
	    {
	        Sub_ShowBill();
	    }

	    /// <summary>
	    /// 打开单据
	    /// </summary>
	    private void Sub_ShowBill()
	    {
	        long lhMainID = 0;
	        // The bill id comes from the hidden hmainid column of the current row; no row, or an
	        // id of 0, does nothing.
	        if (grdMain.CurrentRow == null) return;
	        lhMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
	        if (lhMainID == 0) return;

            ClsOF_EmpRoomRequestBill oESalesBill = new ClsOF_EmpRoomRequestBill();
	        // ShowBill loads the bill into the object and returns false when it cannot, in which
	        // case a not-found message is shown.
	        if (oESalesBill.ShowBill(lhMainID, ref ClsPub.sExeReturnInfo))
	        {
	            oFrm = new OF_EmpRoomRequestBill();
	            // Opened read-only in View status and shown modally; if the detail form reports
	            // changes, the user is asked whether to reload.
	            oFrm.BillStatus = ClsPub.Enum_BillStatus.View;
	            oFrm.BillOld = oESalesBill;
	            oFrm.ShowDialog();
	            if (oFrm.BillChange)
	            {
	                if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.OK)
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
	        oESalesBill = null;
	    }

	    //返回 sCol 的列位置
	    private int Fun_GetCol(string sCol)
	    {
	        // Returns the index of the column with this name; used for hmainid, hsubid and 单据号.
	        return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
	    }

	    private void h_v_OF_EmpRoomRequestBillList_Load(object sender, System.EventArgs e)
	    {
	        // Created here so Display can read it even when timer2 skips the dialog because
	        // sDlgWhere is set.
	        frmCondition = new DBUtility.frmBillQueryCondition_New();
	        this.Text = ModCaption;
	        this.lblCaption.Text = ModCaption;
	        // The totals helper must be given both grids before the first Display calls
	        // BuildTotalCols and Total.
	        oSumGrid.ogrdMain = this.grdMain;
	        oSumGrid.oGridsum = this.grdSum;
	        this.initGrid();
	    }

	    private void grdMain_DblClick(object sender, System.EventArgs e)
	    {
	        Sub_ShowBill();
	    }

	    private void cx_Click(object sender, System.EventArgs e)
	    {
	        // A new dialog on every query; SetCondition clears Tag, so only a dialog that sets Tag
	        // to "OK" leads to a reload.
	        if (frmCondition != null) frmCondition.Dispose();
	        frmCondition = new DBUtility.frmBillQueryCondition_New();
	        SetCondition(frmCondition, ViewName, this.Name);
	        frmCondition.ShowDialog();
	        if (frmCondition.Tag.ToString() == "OK")
	        {
	            Display();
	        }
	    }

	    /// <summary>
	    /// The parameters hide the fields of the same names, so these assignments act on the dialog
	    /// that is passed in.
	    /// </summary>
	    public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
	    {
	        frmCondition.Tag = "";
	        frmCondition.ViewName = ViewName;
	        frmCondition.ModName = Name;
	    }

	    private void xz_Click(object sender, System.EventArgs e)
	    {
	        // Opens an empty detail form in new-bill status and reloads the list only if a bill
	        // was saved or changed.
	        oFrm = new OF_EmpRoomRequestBill();
	        oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.BillStatus_New;
	        oFrm.ShowDialog();
	        if (oFrm.BillChange) timer1.Enabled = true;
	    }

	    private void timer2_Tick(object sender, System.EventArgs e)
	    {
	        // One-shot start-up step: disabled on its first tick so the dialog is shown once.
	        timer2.Enabled = false;
	        if (sDlgWhere == "")
	        {
	            if (frmCondition != null) frmCondition.Dispose();
	            frmCondition = new DBUtility.frmBillQueryCondition_New();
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

	    //保存列宽
	    private void bclk_Click(object sender, System.EventArgs e)
	    {
	        Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
	    }

	    //恢复默认列宽及顺序
	    private void mrlk_Click(object sender, System.EventArgs e)
	    {
	        Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
	    }

	    private void GraphLine()
	    {
	        // Both ids are needed by the shared line-drawing helper; the bill count it returns
	        // through the ref parameter goes into lbldj, and lbljl shows the grid's raw row count.
	        int iGridCol = this.Fun_GetCol("hmainid");
	        int iSubGridCol = this.Fun_GetCol("hsubid");
	        string FilterStr = frmCondition.cmbHComplete.Text;
	        long lTotalRecordsNumberOfBill = 0;
	        Xt_BaseBillFun.GraphLine(this.grdMain, iGridCol, iSubGridCol, FilterStr, ref lTotalRecordsNumberOfBill);
	        this.lbldj.Text = "查询出 " + lTotalRecordsNumberOfBill.ToString() + " 张单据";
	        this.lbljl.Text = "共有 " + this.grdMain.RowCount.ToString() + " 条记录";
	    }
	    //审核
	    private void sh_Click(object sender, System.EventArgs e)
	    {
	        Sub_CheckBill();
	    }

	    private void Sub_CheckBill()
	    {
	        // A failed right check returns without any further message from this method.
	        if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
	        {
	            return;
	        }
	        long lhMainID = 0;
	        if (grdMain.CurrentRow == null) return;
	        lhMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
	        if (lhMainID == 0) return;
	        //首先检查单据是否已经审核
	        ClsOF_EmpRoomRequestBill oESalesBill = new ClsOF_EmpRoomRequestBill();
	        // The bill is reloaded from storage so the status checks use its current state rather
	        // than the grid's possibly stale row.
	        if (oESalesBill.ShowBill(lhMainID, ref ClsPub.sExeReturnInfo))
	        {
	            // Statuses are tested in order (already checked, closed, voided), and the first
	            // non-blank field stops the check with its own message.
	            if (((DBUtility.ClsXt_BaseBillMain)oESalesBill.omodel).HChecker.Trim() != "")
	            {
	                MessageBox.Show("单据已审核!不能再次审核", "提示");
	                return;
	            }
	            else
	                if (((DBUtility.ClsXt_BaseBillMain)oESalesBill.omodel).HCloseMan.Trim() != "")
	                {
	                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
	                    return;
	                }
	                else
	                    if (((DBUtility.ClsXt_BaseBillMain)oESalesBill.omodel).HDeleteMan.Trim() != "")
	                    {
	                        MessageBox.Show("单据已作废!不能再次审核", "提示");
	                        return;
	                    }
	        }
	        else
	        {
	            MessageBox.Show("单据不存在!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
	            return;
	        }
	        // The grid is not reloaded here; the new status shows after a refresh.
	        if (oESalesBill.CheckBill(lhMainID, ref ClsPub.sExeReturnInfo))
	        {
	            MessageBox.Show("审核成功!", "提示");
	        }
	        else
	        {
	            MessageBox.Show("审核失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
	        }
	    }

	    private void Sub_AbandonCheck()
	    {
	        if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
	        {
	            return;
	        }
	        long lhMainID = 0;
	        if (grdMain.CurrentRow == null) return;
	        lhMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
	        if (lhMainID == 0) return;
	        //首先检查单据是否已经审核
	        ClsOF_EmpRoomRequestBill oESalesBill = new ClsOF_EmpRoomRequestBill();
	        if (oESalesBill.ShowBill(lhMainID, ref ClsPub.sExeReturnInfo))
	        {
	            // The reverse of Sub_CheckBill: the bill must already be checked, and closed or
	            // voided bills are refused.
	            if (((DBUtility.ClsXt_BaseBillMain)oESalesBill.omodel).HChecker.Trim() == "")
	            {
	                MessageBox.Show("单据未审核!不需要反审核!", "提示");
	                return;
	            }
	            else
	                if (((DBUtility.ClsXt_BaseBillMain)oESalesBill.omodel).HCloseMan.Trim() != "")
	                {
	                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
	                    return;
	                }
	                else
	                    if (((DBUtility.ClsXt_BaseBillMain)oESalesBill.omodel).HDeleteMan.Trim() != "")
	                    {
	                        MessageBox.Show("单据已作废!不能再次审核", "提示");
	                        return;
	                    }
	        }
	        else
	        {
	            MessageBox.Show("单据不存在!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
	            return;
	        }
	        if (oESalesBill.AbandonCheck(lhMainID, ref ClsPub.sExeReturnInfo))
	        {
	            MessageBox.Show("反审核成功!", "提示");
	        }
	        else
	        {
	            MessageBox.Show("反审核失败!" + "原因:" + ClsPub.sExeReturnInfo, "提示");
	        }
	    }

	    private void grdMain_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
	    {
	        // Only vertical scrolling updates iTopRow; horizontal scrolling leaves it unchanged.
	        if (e.ScrollOrientation == System.Windows.Forms.ScrollOrientation.VerticalScroll)
	        {
	            this.iTopRow = e.NewValue;
	        }
	    }

	    private void set_Click(object sender, System.EventArgs e)
	    {
	        // Lets the user pick or manage templates for this module; the picker's result is not
	        // used here.
	        BLL.Gy_OpenTmp oFrm=new BLL.Gy_OpenTmp();
	        oFrm.sBillName = ModName;
	        oFrm.sBillModel = ModCaption;
	        oFrm.ShowDialog();	
	        oFrm.Dispose();
	    }

	    private void dy_Click(object sender, System.EventArgs e)
	    {
	        BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
	        oFrm.sBillName = ModName;
	        oFrm.sBillModel = ModCaption;
	        oFrm.ShowDialog();
	        // The report is built and printed only when the picker returns OK; cancelling prints
	        // nothing.
	        if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
	        {
	            Sub_SetReport(oFrm.sOpenTmp);
	            this.Report.Print(true);
	        }
	        oFrm.Dispose();
	    }

	    private void yl_Click(object sender, System.EventArgs e)
	    {
	        BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
	        oFrm.sBillName = ModName;
	        oFrm.sBillModel = ModCaption;
	        oFrm.ShowDialog();
	        if (oFrm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
	        {
	            Sub_SetReport(oFrm.sOpenTmp);
	            this.Report.PrintPreview(true);
	        }
	        oFrm.Dispose();
	    }

	    /// <summary>
	    /// Fills report records from grdMain through the hidden grdPrint grid; any exception
	    /// becomes a print-failure message instead of propagating.
	    /// </summary>
	    private void ReportFetchRecordByDataTable() //数据源为datatable时，装载数据的标准代码
	    {
	        try
	        {
	            BLL.Utility.FillRecordToReport(this.Report, this.grdMain, this.grdPrint, 0);

	        }
	        catch (Exception ex)
	        {
	            MessageBox.Show("打印失败!：" + ex.Message);
	        }
	    }

	    /// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
	    private void Sub_SetReport(string sOpenTmp)
	    {
	        // A new report object is made for each print or preview, so the FetchRecord handler is
	        // attached to that instance only; e.g. template "a.grf" loads from AppPath + "/Report"
	        // combined with "a.grf".
	        Report = new gregn6Lib.GridppReport();
	        Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
	        Report.FetchRecord += ReportFetchRecordByDataTable;
	    }

	    private void fj_Click(object sender, System.EventArgs e)
	    {
	        // Attachments are keyed by this module's ModName and the row's 单据号; a blank bill
	        // number opens nothing.
	        if (grdMain.CurrentRow == null) return;
	        string sBillNo = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("单据号")].Value);
	        if (sBillNo.Trim() != "")
	        {
	            BLL.Xt_File oFile = new BLL.Xt_File();
	            oFile.HBillType = ModName;
	            oFile.HBillNo = sBillNo;
	            oFile.ShowDialog();
	        }
	    }

	    private void shc_Click(object sender, System.EventArgs e)
	    {
            
	    }

	    private void xc_Click(object sender, System.EventArgs e)
	    {
            
	    }

	    private void toolStripSeparator10_Click(object sender, System.EventArgs e)
	    {
            
	    }
        
        #region Windows 窗体设计器生成的代码
		/// <summary>
		/// Holds the two timers, so they are disposed along with the form.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        //内存注销时执行清理操作

		protected override void Dispose( bool disposing )
		{
            // Components are released only on an explicit dispose, not when called from the
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OF_EmpRoomRequestBillList));
			this.pPic = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lbljl = new System.Windows.Forms.Label();
			this.lbldj = new System.Windows.Forms.Label();
			this.lblCaption = new System.Windows.Forms.Label();
			this.Tool = new System.Windows.Forms.ToolStrip();
			this.dc = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.set = new System.Windows.Forms.ToolStripButton();
			this.dy = new System.Windows.Forms.ToolStripButton();
			this.yl = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.xz = new System.Windows.Forms.ToolStripButton();
			this.dj = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.sh = new System.Windows.Forms.ToolStripButton();
			this.qsh = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.cx = new System.Windows.Forms.ToolStripButton();
			this.sx = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.shc = new System.Windows.Forms.ToolStripButton();
			this.xc = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.fj = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.tc = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.mrlk = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.bclk = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.grdMain = new System.Windows.Forms.DataGridView();
			this.grdPrint = new System.Windows.Forms.DataGridView();
			this.grdSum = new System.Windows.Forms.DataGridView();
			this.pPic.SuspendLayout();
			this.panel1.SuspendLayout();
			this.Tool.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
			this.SuspendLayout();
			// 
			// pPic
			// 
			this.pPic.BackColor = System.Drawing.Color.White;
			this.pPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pPic.BackgroundImage")));
			this.pPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pPic.Controls.Add(this.panel1);
			this.pPic.Controls.Add(this.lblCaption);
			this.pPic.Dock = System.Windows.Forms.DockStyle.Top;
			this.pPic.Location = new System.Drawing.Point(0, 50);
			this.pPic.Name = "pPic";
			this.pPic.Size = new System.Drawing.Size(906, 53);
			this.pPic.TabIndex = 15;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lbljl);
			this.panel1.Controls.Add(this.lbldj);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(692, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(214, 53);
			this.panel1.TabIndex = 7;
			// 
			// lbljl
			// 
			this.lbljl.AutoSize = true;
			this.lbljl.Location = new System.Drawing.Point(24, 30);
			this.lbljl.Name = "lbljl";
			this.lbljl.Size = new System.Drawing.Size(11, 12);
			this.lbljl.TabIndex = 1;
			this.lbljl.Text = " ";
			// 
			// lbldj
			// 
			this.lbldj.AutoSize = true;
			this.lbldj.Location = new System.Drawing.Point(24, 12);
			this.lbldj.Name = "lbldj";
			this.lbldj.Size = new System.Drawing.Size(0, 12);
			this.lbldj.TabIndex = 0;
			// 
			// lblCaption
			// 
			this.lblCaption.AutoSize = true;
			this.lblCaption.BackColor = System.Drawing.Color.Transparent;
			this.lblCaption.Cursor = System.Windows.Forms.Cursors.No;
			this.lblCaption.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblCaption.ForeColor = System.Drawing.Color.Black;
			this.lblCaption.Location = new System.Drawing.Point(12, 15);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(98, 21);
			this.lblCaption.TabIndex = 4;
			this.lblCaption.Text = "单据列表";
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Tool
			// 
			this.Tool.AutoSize = false;
			this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
			this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
			this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dc,
            this.toolStripSeparator10,
            this.set,
            this.dy,
            this.yl,
            this.toolStripSeparator2,
            this.xz,
            this.dj,
            this.toolStripSeparator5,
            this.sh,
            this.qsh,
            this.toolStripSeparator4,
            this.cx,
            this.sx,
            this.toolStripSeparator1,
            this.shc,
            this.xc,
            this.toolStripSeparator3,
            this.fj,
            this.toolStripSeparator6,
            this.tc,
            this.toolStripSeparator11,
            this.mrlk,
            this.toolStripSeparator7,
            this.bclk,
            this.toolStripSeparator8});
			this.Tool.Location = new System.Drawing.Point(0, 0);
			this.Tool.Name = "Tool";
			this.Tool.Padding = new System.Windows.Forms.Padding(0);
			this.Tool.Size = new System.Drawing.Size(906, 50);
			this.Tool.Stretch = true;
			this.Tool.TabIndex = 16;
			this.Tool.Text = "toolStrip1";
			// 
			// dc
			// 
			this.dc.AutoSize = false;
			this.dc.Image = ((System.Drawing.Image)(resources.GetObject("dc.Image")));
			this.dc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.dc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.dc.ImageTransparentColor = System.Drawing.Color.White;
			this.dc.Name = "dc";
			this.dc.Size = new System.Drawing.Size(36, 47);
			this.dc.Text = "引出";
			this.dc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.dc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.dc.Click += new System.EventHandler(this.dc_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(6, 50);
			this.toolStripSeparator10.Click += new System.EventHandler(this.toolStripSeparator10_Click);
			// 
			// set
			// 
			this.set.AutoSize = false;
			this.set.Image = ((System.Drawing.Image)(resources.GetObject("set.Image")));
			this.set.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.set.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.set.ImageTransparentColor = System.Drawing.Color.White;
			this.set.Name = "set";
			this.set.Size = new System.Drawing.Size(36, 47);
			this.set.Text = "设置";
			this.set.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.set.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.set.Click += new System.EventHandler(this.set_Click);
			// 
			// dy
			// 
			this.dy.AutoSize = false;
			this.dy.Image = ((System.Drawing.Image)(resources.GetObject("dy.Image")));
			this.dy.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.dy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.dy.ImageTransparentColor = System.Drawing.Color.White;
			this.dy.Name = "dy";
			this.dy.Size = new System.Drawing.Size(36, 47);
			this.dy.Text = "打印";
			this.dy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.dy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.dy.Click += new System.EventHandler(this.dy_Click);
			// 
			// yl
			// 
			this.yl.AutoSize = false;
			this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
			this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.yl.Name = "yl";
			this.yl.Size = new System.Drawing.Size(36, 47);
			this.yl.Text = "预览";
			this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.yl.Click += new System.EventHandler(this.yl_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
			// 
			// xz
			// 
			this.xz.AutoSize = false;
			this.xz.Image = ((System.Drawing.Image)(resources.GetObject("xz.Image")));
			this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.xz.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.xz.Name = "xz";
			this.xz.Size = new System.Drawing.Size(36, 47);
			this.xz.Text = "新增";
			this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.xz.Click += new System.EventHandler(this.xz_Click);
			// 
			// dj
			// 
			this.dj.AutoSize = false;
			this.dj.Image = ((System.Drawing.Image)(resources.GetObject("dj.Image")));
			this.dj.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.dj.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.dj.ImageTransparentColor = System.Drawing.Color.White;
			this.dj.Name = "dj";
			this.dj.Size = new System.Drawing.Size(36, 47);
			this.dj.Text = "修改";
			this.dj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.dj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.dj.Click += new System.EventHandler(this.dj_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
			// 
			// sh
			// 
			this.sh.AutoSize = false;
			this.sh.Image = ((System.Drawing.Image)(resources.GetObject("sh.Image")));
			this.sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.sh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sh.Name = "sh";
			this.sh.Size = new System.Drawing.Size(36, 47);
			this.sh.Text = "审核";
			this.sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.sh.Click += new System.EventHandler(this.sh_Click);
			// 
			// qsh
			// 
			this.qsh.AutoSize = false;
			this.qsh.Image = ((System.Drawing.Image)(resources.GetObject("qsh.Image")));
			this.qsh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.qsh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.qsh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.qsh.Name = "qsh";
			this.qsh.Size = new System.Drawing.Size(36, 47);
			this.qsh.Text = "反审";
			this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.qsh.Click += new System.EventHandler(this.qsh_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
			// 
			// cx
			// 
			this.cx.AutoSize = false;
			this.cx.Image = ((System.Drawing.Image)(resources.GetObject("cx.Image")));
			this.cx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cx.ImageTransparentColor = System.Drawing.Color.White;
			this.cx.Name = "cx";
			this.cx.Size = new System.Drawing.Size(36, 47);
			this.cx.Text = "查询";
			this.cx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.cx.Click += new System.EventHandler(this.cx_Click);
			// 
			// sx
			// 
			this.sx.AutoSize = false;
			this.sx.Image = ((System.Drawing.Image)(resources.GetObject("sx.Image")));
			this.sx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.sx.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sx.Name = "sx";
			this.sx.Size = new System.Drawing.Size(36, 47);
			this.sx.Text = "刷新";
			this.sx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.sx.Click += new System.EventHandler(this.sx_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
			// 
			// shc
			// 
			this.shc.AutoSize = false;
			this.shc.Image = ((System.Drawing.Image)(resources.GetObject("shc.Image")));
			this.shc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.shc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.shc.ImageTransparentColor = System.Drawing.Color.White;
			this.shc.Name = "shc";
			this.shc.Size = new System.Drawing.Size(36, 47);
			this.shc.Text = "上查";
			this.shc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.shc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.shc.Click += new System.EventHandler(this.shc_Click);
			// 
			// xc
			// 
			this.xc.AutoSize = false;
			this.xc.Image = ((System.Drawing.Image)(resources.GetObject("xc.Image")));
			this.xc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.xc.ImageTransparentColor = System.Drawing.Color.White;
			this.xc.Name = "xc";
			this.xc.Size = new System.Drawing.Size(36, 47);
			this.xc.Text = "下查";
			this.xc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.xc.ToolTipText = "下查";
			this.xc.Click += new System.EventHandler(this.xc_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
			// 
			// fj
			// 
			this.fj.AutoSize = false;
			this.fj.Image = ((System.Drawing.Image)(resources.GetObject("fj.Image")));
			this.fj.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.fj.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.fj.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.fj.Name = "fj";
			this.fj.Size = new System.Drawing.Size(36, 47);
			this.fj.Text = "附件";
			this.fj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.fj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.fj.Click += new System.EventHandler(this.fj_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
			// 
			// tc
			// 
			this.tc.AutoSize = false;
			this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
			this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tc.ImageTransparentColor = System.Drawing.Color.White;
			this.tc.Name = "tc";
			this.tc.Size = new System.Drawing.Size(36, 47);
			this.tc.Text = "退出";
			this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tc.Click += new System.EventHandler(this.tc_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(6, 50);
			// 
			// mrlk
			// 
			this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
			this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
			this.mrlk.Name = "mrlk";
			this.mrlk.Size = new System.Drawing.Size(60, 47);
			this.mrlk.Text = "默认列宽";
			this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 50);
			// 
			// bclk
			// 
			this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
			this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.bclk.ImageTransparentColor = System.Drawing.Color.White;
			this.bclk.Name = "bclk";
			this.bclk.Size = new System.Drawing.Size(60, 47);
			this.bclk.Text = "保存列宽";
			this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.bclk.Click += new System.EventHandler(this.bclk_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// timer2
			// 
			this.timer2.Enabled = true;
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// grdMain
			// 
			this.grdMain.AllowUserToAddRows = false;
			this.grdMain.AllowUserToDeleteRows = false;
			this.grdMain.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
			this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdMain.Location = new System.Drawing.Point(0, 103);
			this.grdMain.Name = "grdMain";
			this.grdMain.ReadOnly = true;
			this.grdMain.RowTemplate.Height = 23;
			this.grdMain.Size = new System.Drawing.Size(906, 409);
			this.grdMain.TabIndex = 19;
			this.grdMain.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdMain_CellMouseUp);
			this.grdMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grdMain_Scroll);
			this.grdMain.DoubleClick += new System.EventHandler(this.grdMain_DblClick);
			this.grdMain.Paint += new System.Windows.Forms.PaintEventHandler(this.grdMain_Paint);
			this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
			// 
			// grdPrint
			// 
			this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdPrint.Location = new System.Drawing.Point(772, 146);
			this.grdPrint.Name = "grdPrint";
			this.grdPrint.RowTemplate.Height = 23;
			this.grdPrint.Size = new System.Drawing.Size(25, 24);
			this.grdPrint.TabIndex = 8;
			this.grdPrint.Visible = false;
			// 
			// grdSum
			// 
			this.grdSum.AllowUserToAddRows = false;
			this.grdSum.AllowUserToDeleteRows = false;
			this.grdSum.BackgroundColor = System.Drawing.SystemColors.Control;
			this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grdSum.Location = new System.Drawing.Point(0, 512);
			this.grdSum.Name = "grdSum";
			this.grdSum.ReadOnly = true;
			this.grdSum.RowTemplate.Height = 23;
			this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.grdSum.Size = new System.Drawing.Size(906, 19);
			this.grdSum.TabIndex = 47;
			// 
			// OF_EmpRoomRequestBillList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(906, 531);
			this.Controls.Add(this.grdPrint);
			this.Controls.Add(this.grdMain);
			this.Controls.Add(this.grdSum);
			this.Controls.Add(this.pPic);
			this.Controls.Add(this.Tool);
			this.Name = "OF_EmpRoomRequestBillList";
			this.Text = "单据列表";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.h_v_OF_EmpRoomRequestBillList_Load);
			this.pPic.ResumeLayout(false);
			this.pPic.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.Tool.ResumeLayout(false);
			this.Tool.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
			this.ResumeLayout(false);

		}
	    #endregion
	}
}
