/*
 * Lists visitor booking bill rows from a database view in a grid and runs bill actions on the
 * selected row. Loading is timer-driven: timer2 fires after the form opens and shows the
 * query-condition dialog, and on OK it arms timer1. The timer1 tick sets up the grid and calls
 * Display; refresh and a changed bill window re-arm timer1 the same way. Display takes its SQL
 * from the condition dialog, or from sDlgWhere against the view during a quick filter, and then
 * restores scroll position and selection, totals and count labels. Row actions read the hmainid of
 * the current row, and most first pass a right-name check through Pub_Class.ClsPub.Security_Log.
 * They report errors through the shared Pub_Class.ClsPub.sExeReturnInfo string. Print and preview
 * load a report template picked in a dialog and fill it from the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data; 
 namespace DORRENOR
{
	public partial class OF_OutVisitorBookBillList : Form
	{
		/// <summary>
		/// 过滤器窗口
		/// </summary>
		public DBUtility.frmBillQueryCondition_New frmCondition;
		/// <summary>
		/// View read by the quick filter and handed to the condition dialog, which builds its own
		/// SQL against it.
		/// </summary>
		private const string ViewName = "h_v_OF_VisitorBookBillList";
		private const string ModCaption = "访客出门";
		/// <summary>
		/// Passed as the bill name to the template dialog used by settings, print and preview.
		/// </summary>
		public const string ModName = "7802";
		public const string ModRightName = "OF_VisitorBookBill";
		/// <summary>
		/// Right name that Sub_DeleteBill checks before it deletes.
		/// </summary>
		public const string ModRightNameEdit = "OF_VisitorBookBill_Edit";

		/// <summary>
		/// 审核
		/// </summary>
		public const string ModRightNameCheck = "OF_VisitorBookBill_Check";

		/// <summary>
		/// Right name checked by both close and reopen.
		/// </summary>
		public const string ModRightNameClose = "OF_VisitorBookBill_Close";
		/// <summary>
		/// Right name checked by both cancel and its undo.
		/// </summary>
		public const string ModRightNameDelete = "OF_VisitorBookBill_Delete";
		public const string ModRightNameMoney = "OF_VisitorBookBill_Money";
		public const string ModRightNameQty = "OF_VisitorBookBill_Qty";
		/// <summary>
		/// Holds the bill window most recently opened from this list.
		/// </summary>
		public OF_VisitorBookBill oFrm;
		private DAL.ClsOF_VisitorBookBill oBill = new DAL.ClsOF_VisitorBookBill();
		/// <summary>
		/// Empty except while Sub_FastQuery runs; when non-empty, Display queries the view with
		/// this text appended instead of using the dialog's SQL.
		/// </summary>
		public string sDlgWhere = "";
        /// <summary>
        /// Keeps the one-row sum grid in step with grdMain; both grids are attached to it in the
        /// Load handler.
        /// </summary>
        private Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();
        private Panel pPic;
        private Panel panel1;
        private Label lbljl;
        private Label lbldj;
        private gregn6Lib.GridppReport Report;
        private DataGridView grdPrint;
        private Label lblCaption;
        private ToolStrip Tool;
        private ToolStripButton yl;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton cx;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tc;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Each tick triggers one reload. It is enabled, not called directly, so a reload can be
        /// requested from inside a dialog result and still run after that handler returns.
        /// </summary>
        public Timer timer1;
        private ToolStripButton sx;
        private ToolStripButton dj;
        private ToolStripButton xz;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator8;
        private DataGridView grdMain;
        /// <summary>
        /// First visible row index from the last vertical scroll, used by GraphicsGrid as the start
        /// of the range it redraws.
        /// </summary>
        public int iTopRow = 0;
        /// <summary>
        /// Vertical scroll position saved by grdMain_Scroll and put back by Display after
        /// rebinding.
        /// </summary>
        private int _ScrollValue = 0;
        private DataGridView grdSum;
        private ToolStripButton dc;
        private ToolStripButton shc;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton set;
        private ToolStripButton dy;
        private ToolStripButton xc;
        private ToolStripSeparator toolStripSeparator11;
        /// <summary>
        /// Enabled at design time, so it ticks once after the form opens and starts the first
        /// query.
        /// </summary>
        public Timer timer2;
        private GroupBox groupBox1;
        private TextBox txtHBarCode;
        private Label label7;
        private TextBox txtHEmpName;
        private Label label6;
        private ComboBox cmbHStatus;
        private Label label5;
        private DateTimePicker dtpHBDate;
        private Label label2;
        private TextBox txtHComName;
        private DateTimePicker dtpHEDate;
        private Label label4;
        private Label label1;
        private Button btnOK;
        private TextBox txtHCusName;
        private Label label3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton cs;
        private System.ComponentModel.IContainer components = null;
		public OF_OutVisitorBookBillList()
		{
			InitializeComponent();
            
		}
		/// <summary>
		/// Applies the stored column layout for this form to grdMain, keyed by the form's Name.
		/// </summary>
		private void initGrid()
		{
			DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);
		}
		/// <summary>
		/// Builds the query, binds the result to grdMain, then redraws counts and totals.
		/// frmCondition must already exist, because its frozen-column and verify fields are read
		/// even on the quick-filter path.
		/// </summary>
		private void Display()
		{
            SQLHelper.ClsCN obj = new SQLHelper.ClsCN();

            DataSet dsMain = null;

			string sExecSql ="";
            string strExtWhere = "";
            // Extra WHERE text from the shared helper is filled in by reference and appended in
            // both query forms.
            DBUtility.Xt_BaseBillFun.Sub_SQLWhere(ref strExtWhere);
            if (this.sDlgWhere == "")
            {
                // Returns without a message when the dialog has no SQL, so a refresh with no prior
                // query does nothing.
                if (this.frmCondition.SqlStr.Trim().Length ==0)
                    return;
                // Sorting by bill number descending and then hsubid keeps each bill's rows
                // together, which GraphLine and GraphicsGrid depend on.
                sExecSql = this.frmCondition.SqlStr + strExtWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // "1=1" lets both the extra WHERE text and sDlgWhere start with " and ".
                sExecSql = "Select * from " + OF_OutVisitorBookBillList.ViewName + " Where 1=1 " + strExtWhere + this.sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            dsMain = obj.RunProcReturn(sExecSql, OF_OutVisitorBookBillList.ViewName, ref Pub_Class.ClsPub.sExeReturnInfo);

            // A null DataSet means the query failed; the helper's reason text is added to the
            // message.
            if (dsMain == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }
            // Frozen columns are cleared before the new DataSource is bound, and DisplayGrid sets
            // them again from the dialog's count.
            DBUtility.Xt_BaseBillFun.CancelFrozenCol(grdMain);
            // Keeps the selected row index. Example: row 12 was current, and the new result has 30
            // rows, so row 12 is selected again; with 8 rows nothing is selected.
            int currCol = 0;
            if (grdMain.CurrentRow != null)
            {
                currCol = Pub_Class.ClsPub.isInt(grdMain.CurrentRow.Index);
            }
            this.grdMain.DataSource = dsMain.Tables[0].DefaultView;
            // The scroll position is restored only when the new result still has more rows than
            // the saved index.
            if (this.grdMain.Rows.Count > _ScrollValue)
            {
                grdMain.FirstDisplayedScrollingRowIndex = _ScrollValue;
            }
            if (this.grdMain.Rows.Count > 0 && grdMain.Rows.Count > currCol)
            {
                grdMain.Rows[currCol].Selected = true;
            }
            string sTotalCols = "";
            sTotalCols = DBUtility.Gy_BaseFun.GetTotalCols(dsMain);
            // The total-column names come back as one comma-separated string and are split into
            // single names for the sum grid.
            string[] sTotalAllCols = sTotalCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(sTotalAllCols);
            int iCount = Pub_Class.ClsPub.isInt(this.frmCondition.txtFrozenCol.Text);
            string sVerifyItem = this.frmCondition.cmbHComplete.Text;
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sVerifyItem, iCount);

            GraphLine();
            Total();
		}
		/// <summary>
		/// Turns itself off first, so one request gives exactly one reload.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			this.timer1.Enabled = false;
			this.initGrid();
			this.Display();
		}
		private void tc_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		private void sx_Click(object sender, EventArgs e)
		{
			// Refresh goes through timer1, which also sets up the grid again before Display.
			this.timer1.Enabled = true;
		}
		private void dj_Click(object sender, EventArgs e)
		{
			Sub_ShowBill();
		}
		/// <summary>
		/// Opens the selected bill read-only in a modal bill window and reloads the list only if
		/// that window reports a change.
		/// </summary>
		private void Sub_ShowBill()
		{
			long HInterID = 0;
			if (this.grdMain.CurrentRow == null)
			{
				return;
			}
			// The bill key comes from the hmainid column of the current row. A value of zero or
			// one that cannot be read stops the method.
			HInterID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
			if (HInterID == 0L)
			{
				return;
			}
			DAL.ClsOF_VisitorBookBill obj = new DAL.ClsOF_VisitorBookBill();
			// The DAL object loads the bill first and is then handed to the window as its current
			// data.
			if (obj.ShowBill((long)HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
			{
                this.oFrm = new OF_VisitorBookBill();                
				this.oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Browse;
				this.oFrm.BillOld = obj;
				this.oFrm.ShowDialog();
				if (this.oFrm.BillChange)
				{
					// Reload is requested through timer1 so that it runs after this handler
					// returns.
					this.timer1.Enabled = true;
				}
				this.oFrm.Dispose();
			}
			else
			{
				MessageBox.Show("单据未找到", "提示");
			}
			obj = null;
		}
		/// <summary>
		/// Turns a column name into its index in grdMain through the shared helper; every row
		/// action uses it for hmainid.
		/// </summary>
		private int Fun_GetCol(string sCol)
		{
			return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
		}
		/// <summary>
		/// Creates the condition dialog before anything reads it. The quick-filter dates are set to
		/// the last 30 days but left unchecked, so they have no effect unless the user ticks them.
		/// </summary>
		private void OF_OutVisitorBookBillList_Load(object sender, EventArgs e)
		{
			this.frmCondition = new DBUtility.frmBillQueryCondition_New();
			this.Text = OF_OutVisitorBookBillList.ModCaption;
			this.lblCaption.Text = this.Text;
			this.oSumGrid.ogrdMain = this.grdMain;
			this.oSumGrid.oGridsum = this.grdSum;
			this.dtpHBDate.Value = System.DateTime.Today.AddDays(-30.0);
			this.dtpHEDate.Value = System.DateTime.Today;
			this.dtpHBDate.Checked = false;
			this.dtpHEDate.Checked = false;
			// "全部" is the value Sub_FastQuery treats as no status filter.
			this.cmbHStatus.Text = "全部";
			this.initGrid();
		}
		private void grdMain_DblClick(object sender, EventArgs e)
		{
			Sub_ShowBill();
		}
		/// <summary>
		/// Discards the previous condition dialog, opens a new one and runs Display right away only
		/// when it comes back marked OK.
		/// </summary>
		private void cx_Click(object sender, EventArgs e)
		{
			if (this.frmCondition != null) this.frmCondition.Dispose();
			this.frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.SetCondition(this.frmCondition, OF_OutVisitorBookBillList.ViewName, this.Name);
			this.frmCondition.ShowDialog();
			if (this.frmCondition.Tag.ToString() == "OK")
			{
				this.Display();
			}
		}
		/// <summary>
		/// Clears Tag first, so only an explicit OK from the dialog sets it to "OK". Closing the
		/// dialog any other way leaves it empty and the callers skip the query.
		/// </summary>
		public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
		{
			this.frmCondition.Tag = "";
			this.frmCondition.ViewName = ViewName;
			this.frmCondition.ModName = Name;
		}
		private void xz_Click(object sender, EventArgs e)
		{
			this.oFrm = new OF_VisitorBookBill();
			this.oFrm.ShowDialog();
		}
		private void sc_Click(object sender, EventArgs e)
		{
			Sub_DeleteBill();
		}
		/// <summary>
		/// Deletes the selected bill only if its status value is at most 1 and it has no checker,
		/// and only after the user confirms. The list reloads only when the delete succeeds.
		/// </summary>
		private void Sub_DeleteBill()
		{
			if (!Pub_Class.ClsPub.Security_Log(OF_OutVisitorBookBillList.ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName))
			{
				return;
			}
			long HInterID = 0;
			if (this.grdMain.CurrentRow == null)
			{
				return;
			}
			HInterID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
			if (HInterID == 0L)
			{
				return;
			}
			DAL.ClsOF_VisitorBookBill obj = new DAL.ClsOF_VisitorBookBill();
			if (obj.ShowBill((long)HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				// Checked before the checker test, so a bill that fails both shows the status
				// message.
				if (((DBUtility.ClsXt_BaseBillMain)obj.omodel).HBillStatus > 1)
				{
					
					MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
					return;
				}
				if (((DBUtility.ClsXt_BaseBillMain)obj.omodel).HChecker != "")
				{
					MessageBox.Show("单据已经审核,不能删除！", "提示");
					return;
				}

				if (MessageBox.Show("确定要删除当前单据？", "提示",MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					// The key passed is the one read back from the loaded model, not the grid
					// cell.
					if (!obj.DeleteBill(((DBUtility.ClsXt_BaseBillMain)obj.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
					{
						MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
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
		/// Runs once at startup because it disables itself. When no quick-filter text is pending it
		/// asks for conditions and reloads only on OK; otherwise it reloads at once.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e)
		{
			this.timer2.Enabled = false;
			if (this.sDlgWhere == "")
			{
				if (this.frmCondition != null) this.frmCondition.Dispose();
				this.frmCondition = new DBUtility.frmBillQueryCondition_New();
                this.SetCondition(this.frmCondition, OF_OutVisitorBookBillList.ViewName, this.Name);
				this.frmCondition.ShowDialog();
				if (this.frmCondition.Tag.ToString() == "OK")
				{
					this.timer1.Enabled = true;
				}
			}
			else
			{
				this.timer1.Enabled = true;
			}
		}
		/// <summary>
		/// Saves the current column layout of grdMain under this form's Name; the handler below
		/// restores the default layout for the same key.
		/// </summary>
		private void bclk_Click(object sender, EventArgs e)
		{
			DBUtility.Xt_BaseBillFun.SaveGrid(grdMain,this.Name);
		}
		private void mrlk_Click(object sender, EventArgs e)
		{
			DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
		}
		/// <summary>
		/// Passes the hmainid and hsubid column indexes to the shared helper, which fills iCount.
		/// That count is shown as the number of bills, next to the total row count.
		/// </summary>
		private void GraphLine()
		{
            int iCol1 = this.Fun_GetCol("hmainid");
            int iCol2 = this.Fun_GetCol("hsubid");
            string sVerifyItem = this.frmCondition.cmbHComplete.Text;
            long iCount = 0;
            DBUtility.Xt_BaseBillFun.GraphLine(grdMain, iCol1, iCol2, sVerifyItem, ref iCount);
            this.lbldj.Text = "查询出 " + iCount.ToString() + " 张单据";
            this.lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
		}
		private void sh_Click(object sender, EventArgs e)
		{
		    Sub_CheckBill();
		}
		/// <summary>
		/// Checks the selected bill. The tests run in order (already checked, closed, cancelled)
		/// and the first one that holds stops the method with its message. The grid is not reloaded
		/// afterwards.
		/// </summary>
		private void Sub_CheckBill()
		{
			if (!Pub_Class.ClsPub.Security_Log(OF_OutVisitorBookBillList.ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
			{
				return;
			}
			long HInterID = 0;
			if (grdMain.CurrentRow == null)
			{
				return;
			}
			HInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (HInterID == 0)
			{
				return;
			}
			DAL.ClsOF_VisitorBookBill obj = new DAL.ClsOF_VisitorBookBill();
			if (obj.ShowBill(HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				if (((DBUtility.ClsXt_BaseBillMain)obj.omodel).HChecker.Trim() != "")
				{
					MessageBox.Show("单据已审核!不能再次审核", "提示");
					return;
				}
				if (((DBUtility.ClsXt_BaseBillMain)obj.omodel).HCloseMan.Trim() != "")
				{
					MessageBox.Show("单据已关闭!不能再次审核", "提示");
					return;
				}
				if (((DBUtility.ClsXt_BaseBillMain)obj.omodel).HDeleteMan.Trim() != "")
				{
					MessageBox.Show("单据已作废!不能再次审核", "提示");
					return;
				}
			}
			else
			{
				// ShowBill failing ends the method here, so CheckBill only runs for a bill that
				// loaded.
				MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
				return;
			}
			if (obj.CheckBill(HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				MessageBox.Show("审核成功!", "提示");
			}
			else
			{
				MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
			}
		}
		/// <summary>
		/// Reverses a check. It needs a checker to be present and no close or cancel mark, and it
		/// uses the same right name as checking.
		/// </summary>
		private void Sub_AbandonCheck()
		{
			if (!Pub_Class.ClsPub.Security_Log(OF_OutVisitorBookBillList.ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
			{
				return;
			}
			long HInterID = 0;
			if (this.grdMain.CurrentRow == null)
			{
				return;
			}
			HInterID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
			if (HInterID == 0)
			{
				return;
			}
			DAL.ClsOF_VisitorBookBill obj = new DAL.ClsOF_VisitorBookBill();
			if (obj.ShowBill((long)HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				if (((DBUtility.ClsXt_BaseBillMain)obj.omodel).HChecker.Trim() == "")
				{
					MessageBox.Show("单据未审核!不需要反审核!", "提示");
					return;
				}
				if (((DBUtility.ClsXt_BaseBillMain)obj.omodel).HCloseMan.Trim() != "")
				{
					MessageBox.Show("单据已关闭!不能再次审核", "提示");
					return;
				}
				if (((DBUtility.ClsXt_BaseBillMain)obj.omodel).HDeleteMan.Trim() != "")
				{
					MessageBox.Show("单据已作废!不能再次审核", "提示");
					return;
				}
			}
			else
			{
				MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
				return;
			}
			if (obj.AbandonCheck((long)HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
			{
				MessageBox.Show("反审核成功!", "提示");
			}
			else
			{
				MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
			}
		}
		private void qsh_Click(object sender, EventArgs e)
		{
            Sub_AbandonCheck();
		}
		
		/// <summary>
		/// Called on every Paint. Only about 50 rows from iTopRow are passed for row drawing; for
		/// example, iTopRow 120 covers rows 120 to 170.
		/// </summary>
		private void GraphicsGrid()
		{
			DBUtility.Xt_BaseBillFun.GraphicsGrid(this.grdMain);
			DBUtility.Xt_BaseBillFun.GraphicsRowGrid(this.grdMain, this.iTopRow, this.iTopRow + 50, this.Fun_GetCol("hmainid"));
		}
		private void grdMain_Paint(object sender, PaintEventArgs e)
		{
			GraphicsGrid();
		}

		
		/// <summary>
		/// Rebuilds the sum grid only when grdMain has both rows and columns. SetGridsum runs
		/// before Total so the sum columns match grdMain's current columns.
		/// </summary>
		private void Total()
		{
			if (this.grdMain.Rows.Count > 0 && this.grdMain.ColumnCount > 0)
			{
				this.oSumGrid.SetGridsum();
				this.oSumGrid.Total();
			}
		}
		/// <summary>
		/// Totals are redone when a column width changes so the sum row stays lined up with
		/// grdMain.
		/// </summary>
		private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			Total();
		}
		private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
		{
			Total();
		}
		/// <summary>
		/// Exports grdMain to Excel, using the form title as the name.
		/// </summary>
		private void dc_Click(object sender, EventArgs e)
		{

            DBUtility.Gy_BaseFun.DataToExcel(this.Text, this.grdMain);
		}
		/// <summary>
		/// Opens the template dialog for this module and does nothing with its result.
		/// </summary>
		private void set_Click(object sender, EventArgs e)
		{
			BLL.Gy_OpenTmp obj = new BLL.Gy_OpenTmp();
			obj.sBillName = OF_OutVisitorBookBillList.ModName;
			obj.sBillModel = OF_OutVisitorBookBillList.ModCaption;
			obj.ShowDialog();
			obj.Dispose();
		}
		/// <summary>
		/// After the user confirms a template, builds a fresh report from it and prints.
		/// </summary>
		private void dy_Click(object sender, EventArgs e)
		{
			BLL.Gy_OpenTmp obj = new BLL.Gy_OpenTmp();
			obj.sBillName = OF_OutVisitorBookBillList.ModName;
			obj.sBillModel = OF_OutVisitorBookBillList.ModCaption;
			obj.ShowDialog();
			if (obj.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
			{
                Sub_SetReport(obj.sOpenTmp);
				Report.Print(true);
			}
			obj.Dispose();
		}
		/// <summary>
		/// Same as printing, but opens a preview instead.
		/// </summary>
		private void yl_Click(object sender, EventArgs e)
		{
			BLL.Gy_OpenTmp obj = new BLL.Gy_OpenTmp();
			obj.sBillName = OF_OutVisitorBookBillList.ModName;
			obj.sBillModel = OF_OutVisitorBookBillList.ModCaption;
			obj.ShowDialog();
			if (obj.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
			{
                Sub_SetReport(obj.sOpenTmp);
				Report.PrintPreview(true);
			}
			obj.Dispose();
		}
		/// <summary>
		/// Handler for the report's FetchRecord event. It copies grdMain rows into the report
		/// through the hidden grdPrint grid and shows any exception instead of letting it escape
		/// the report.
		/// </summary>
		private void ReportFetchRecordByDataTable()
		{
			try
			{
				BLL.Utility.FillRecordToReport(this.Report, this.grdMain, this.grdPrint, 0);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show("打印失败!：" + ex.Message);
			}
		}

		/// <summary>Makes Report from the chosen template and hooks this form's report handlers.</summary>
		private void Sub_SetReport(string sOpenTmp)
		{
			Report = new gregn6Lib.GridppReport();
			// The template file name is joined to the Report folder under the application path.
			Report.LoadFromFile(System.IO.Path.Combine(Pub_Class.ClsPub.AppPath + "/Report", sOpenTmp));
			Report.FetchRecord += ReportFetchRecordByDataTable;
		}



        /// <summary>
        /// Closes the selected bill. No state is checked here; the DAL call decides, and its reason
        /// is shown on failure.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1,  true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            long HInterID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            HInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HInterID == 0)
            {
                return;
            }
            DAL.ClsOF_VisitorBookBill obj = new DAL.ClsOF_VisitorBookBill();
            if (obj.CloseBill(HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }



        /// <summary>
        /// Reopens a closed bill. It is guarded by the same right name as closing, and the DAL call
        /// decides whether it is allowed.
        /// </summary>
        private void Sub_Cancel()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1,  true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            long HInterID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            HInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HInterID == 0)
            {
                return;
            }
            DAL.ClsOF_VisitorBookBill obj = new DAL.ClsOF_VisitorBookBill();
            if (obj.CancelClose(HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }



        /// <summary>
        /// Cancels the selected bill through the DAL and shows the returned reason on failure.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            long HInterID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            HInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HInterID == 0)
            {
                return;
            }
            DAL.ClsOF_VisitorBookBill obj = new DAL.ClsOF_VisitorBookBill();
            if (obj.Cancelltion(HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }



        /// <summary>
        /// Undoes a cancel and uses the same right name as cancelling.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            long HInterID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }
            HInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HInterID == 0)
            {
                return;
            }
            DAL.ClsOF_VisitorBookBill obj = new DAL.ClsOF_VisitorBookBill();
            if (obj.AbandonCancelltion(HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void shc_Click(object sender, EventArgs e)
        {

        }

        private void xc_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// For a checked bill, runs Daoc_Add once for each grid row of that bill whose hmaterid is
        /// non-zero. Example: bill 15 has rows with hmaterid 7, 0 and 9, so two calls are made,
        /// with 7 and 9.
        /// </summary>
        private void daoc_Click(object sender, EventArgs e)
        { 
            long HInterID = 0;
            if (grdMain.CurrentRow == null)
            {
                return;
            }

            // The check status is read from the grid's 审核人 column, not reloaded from the database,
            // so it reflects the last query.
            if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("审核人")].Value) == "")
            {
                MessageBox.Show("所选单据未审核！", "提示");
                return;
            }
            HInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HInterID == 0)
            {
                return;
            }
            long HMaterID = 0;

            // All rows are scanned because one bill's rows can be anywhere in the bound result,
            // not only next to the current row.
            for (int i = 0; i <= grdMain.Rows.Count - 1; i++)
            {
                if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[Fun_GetCol("hmainid")].Value) == HInterID)
                {
                    if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[Fun_GetCol("hmaterid")].Value) != 0)
                    {
                        HMaterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[Fun_GetCol("hmaterid")].Value);
                        Daoc_Add(HMaterID);
                    }
                }

            }

            return;

        }

        /// <summary>
        /// Takes a new bill ID and bill code from the shared generators for each call, then runs
        /// the stored procedure with the material ID, the new ID, the code and the current user.
        /// </summary>
        private void Daoc_Add(long HMaterID)
        {
            SQLHelper.ClsCN obj = new SQLHelper.ClsCN();
            long HInterID = 0; string sBillCode = "";
            HInterID = Pub_Class.ClsPub.CreateBillID("1204", ref Pub_Class.ClsPub.sExeReturnInfo);
            sBillCode = Pub_Class.ClsPub.CreateBillCode("1204", ref Pub_Class.ClsPub.sExeReturnInfo, true);

            // Single quotes in the code and user name are doubled, so a value such as ab'c goes in
            // as 'ab''c'.
            obj.RunProc("exec h_p_Kf_MateOutBill_DC " + HMaterID.ToString() + "," + HInterID.ToString() + ",'" + (sBillCode ?? "").Replace("'", "''") + "','" + (Pub_Class.ClsPub.CurUserName ?? "").Replace("'", "''") + "'");

        }

        /// <summary>
        /// Lets the user pick hidden columns, then applies the saved column visibility for this
        /// form's Name to grdMain.
        /// </summary>
        private void yc_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide obj = new BLL.Gy_GridView_Hide();
            obj.KeyItem = this.Name;
            obj.oGrd = this.grdMain;
            obj.ShowDialog();
            Pub_Class.ClsPub.HideGridView(this.grdMain, this.Name, Pub_Class.ClsPub.AppPath);
            obj.Dispose();
        }

        /// <summary>
        /// The menu handlers below each forward to the matching Sub_ routine, which does its own
        /// right check and row lookup.
        /// </summary>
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
        /// <summary>
        /// Only vertical scrolling is recorded, and the same value goes to both painting and scroll
        /// restore.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                iTopRow = e.NewValue;
                this._ScrollValue = e.NewValue;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
           
            Sub_FastQuery();
        }

        /// <summary>
        /// Builds an " and ..." filter from the quick-filter controls and runs Display with it
        /// once. sDlgWhere is cleared afterwards, so a later refresh goes back to the dialog's SQL.
        /// </summary>
        private void Sub_FastQuery()
        {
            string where = "";
            // The status combo is hidden and set to "全部" at load, so this branch only adds a
            // filter if the combo's value is changed in code.
            if (cmbHStatus.Text != "全部" && cmbHStatus.Text != "")
            {
                if (cmbHStatus.Text == "未审核")
                {
                    where += " and 审核人='' ";
                }
                if (cmbHStatus.Text == "已审核")
                {
                    where += " and 审核人<>'' ";
                }
                if (cmbHStatus.Text == "未关闭")
                {
                    where += " and 关闭人='' ";
                }
                if (cmbHStatus.Text == "已关闭")
                {
                    where += " and 关闭人<>'' ";
                }
            }
            // A date is added only when its checkbox is ticked. ToShortDateString uses the current
            // culture's date format, and that text goes into the SQL as is.
            if (dtpHBDate.Checked == true)
            {
                where += " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
           
            if (dtpHEDate.Checked == true)
            {
                where += " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }
            // Trim decides whether the box counts as empty, but the untrimmed text is used in the
            // LIKE pattern, with single quotes doubled.
            if (txtHCusName.Text.Trim() != "")
            {
                where += " and 来客姓名 like '%" + txtHCusName.Text.Replace("'", "''") + "%'";

            }
            if (txtHComName.Text.Trim() != "")
            {
                where += " and 来客单位 like '%" + txtHComName.Text.Replace("'", "''") + "%'";
            }
            if (txtHEmpName.Text.Trim() != "")
            {
                where += " and 被拜访人 like '%" + txtHEmpName.Text.Replace("'", "''") + "%'";
            }
            // Without any condition nothing is queried and the grid keeps its current rows.
            if (where.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
            }
            else
            {
                sDlgWhere = where;
                Display();
                sDlgWhere = "";
            }
        }

        /// <summary>
        /// Loads the selected bill and then records the visitor's exit through CusOutBill. Both
        /// outcomes show a message and return; the failure message does not include the returned
        /// reason text.
        /// </summary>
        private void qz_Click(object sender, EventArgs e)
        {
            long HInterID = 0;
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }
            HInterID = Pub_Class.ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[this.Fun_GetCol("hmainid")].Value);
            if (HInterID == 0L)
            {
                return;
            }
            DAL.ClsOF_VisitorBookBill obj = new DAL.ClsOF_VisitorBookBill();
            if (obj.ShowBill((long)HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                if (!obj.CusOutBill(HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("访客出司确认失败！", "提示");
                    return;
                }
                else
                {
                    MessageBox.Show("访客出司确认成功！", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            obj = null;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OF_OutVisitorBookBillList));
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
            this.cx = new System.Windows.Forms.ToolStripButton();
            this.sx = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.shc = new System.Windows.Forms.ToolStripButton();
            this.xc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.xz = new System.Windows.Forms.ToolStripButton();
            this.dj = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.cs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdPrint = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtHBarCode = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtHEmpName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbHStatus = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpHBDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHComName = new System.Windows.Forms.TextBox();
            this.dtpHEDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtHCusName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pPic.SuspendLayout();
            this.panel1.SuspendLayout();
            this.Tool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            this.groupBox1.SuspendLayout();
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
            this.pPic.Size = new System.Drawing.Size(1130, 53);
            this.pPic.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbljl);
            this.panel1.Controls.Add(this.lbldj);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(916, 0);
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
            this.cx,
            this.sx,
            this.toolStripSeparator1,
            this.shc,
            this.xc,
            this.toolStripSeparator6,
            this.xz,
            this.dj,
            this.toolStripSeparator4,
            this.cs,
            this.toolStripSeparator11,
            this.tc,
            this.toolStripSeparator3,
            this.toolStripSeparator9,
            this.mrlk,
            this.toolStripSeparator7,
            this.bclk,
            this.toolStripSeparator8});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(1130, 50);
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
            this.shc.Visible = false;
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
            this.xc.Visible = false;
            this.xc.Click += new System.EventHandler(this.xc_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator6.Visible = false;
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
            this.xz.Visible = false;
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
            this.dj.Text = "单据";
            this.dj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.dj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.dj.Visible = false;
            this.dj.Click += new System.EventHandler(this.dj_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
            this.toolStripSeparator4.Visible = false;
            // 
            // cs
            // 
            this.cs.AutoSize = false;
            this.cs.Image = ((System.Drawing.Image)(resources.GetObject("cs.Image")));
            this.cs.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cs.Name = "cs";
            this.cs.Size = new System.Drawing.Size(36, 47);
            this.cs.Text = "出司";
            this.cs.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cs.Click += new System.EventHandler(this.qz_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 50);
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
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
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
            this.grdMain.Location = new System.Drawing.Point(0, 181);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(1130, 331);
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
            this.grdSum.Size = new System.Drawing.Size(1130, 19);
            this.grdSum.TabIndex = 47;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Lavender;
            this.groupBox1.Controls.Add(this.txtHBarCode);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtHEmpName);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cmbHStatus);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.dtpHBDate);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtHComName);
            this.groupBox1.Controls.Add(this.dtpHEDate);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnOK);
            this.groupBox1.Controls.Add(this.txtHCusName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 103);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1130, 78);
            this.groupBox1.TabIndex = 50;
            this.groupBox1.TabStop = false;
            // 
            // txtHBarCode
            // 
            this.txtHBarCode.Location = new System.Drawing.Point(79, 14);
            this.txtHBarCode.Name = "txtHBarCode";
            this.txtHBarCode.Size = new System.Drawing.Size(290, 21);
            this.txtHBarCode.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "访客证扫描：";
            // 
            // txtHEmpName
            // 
            this.txtHEmpName.Location = new System.Drawing.Point(590, 44);
            this.txtHEmpName.Name = "txtHEmpName";
            this.txtHEmpName.Size = new System.Drawing.Size(200, 21);
            this.txtHEmpName.TabIndex = 12;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(524, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "被 访 人：";
            // 
            // cmbHStatus
            // 
            this.cmbHStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHStatus.FormattingEnabled = true;
            this.cmbHStatus.Items.AddRange(new object[] {
            "全部",
            "未审核",
            "已审核",
            "未关闭",
            "已关闭"});
            this.cmbHStatus.Location = new System.Drawing.Point(893, 52);
            this.cmbHStatus.Name = "cmbHStatus";
            this.cmbHStatus.Size = new System.Drawing.Size(81, 20);
            this.cmbHStatus.TabIndex = 10;
            this.cmbHStatus.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(858, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "状态：";
            this.label5.Visible = false;
            // 
            // dtpHBDate
            // 
            this.dtpHBDate.Checked = false;
            this.dtpHBDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHBDate.Location = new System.Drawing.Point(467, 15);
            this.dtpHBDate.Name = "dtpHBDate";
            this.dtpHBDate.ShowCheckBox = true;
            this.dtpHBDate.Size = new System.Drawing.Size(122, 21);
            this.dtpHBDate.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(396, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "开始日期：";
            // 
            // txtHComName
            // 
            this.txtHComName.Location = new System.Drawing.Point(313, 47);
            this.txtHComName.Name = "txtHComName";
            this.txtHComName.Size = new System.Drawing.Size(200, 21);
            this.txtHComName.TabIndex = 8;
            // 
            // dtpHEDate
            // 
            this.dtpHEDate.Checked = false;
            this.dtpHEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHEDate.Location = new System.Drawing.Point(667, 14);
            this.dtpHEDate.Name = "dtpHEDate";
            this.dtpHEDate.ShowCheckBox = true;
            this.dtpHEDate.Size = new System.Drawing.Size(122, 21);
            this.dtpHEDate.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(247, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "来客单位：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "来客姓名：";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(814, 15);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(73, 24);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "快速过滤";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtHCusName
            // 
            this.txtHCusName.Location = new System.Drawing.Point(79, 47);
            this.txtHCusName.Name = "txtHCusName";
            this.txtHCusName.Size = new System.Drawing.Size(162, 21);
            this.txtHCusName.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(595, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "结束日期：";
            // 
            // OF_OutVisitorBookBillList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1130, 531);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grdPrint);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.pPic);
            this.Controls.Add(this.Tool);
            this.Name = "OF_OutVisitorBookBillList";
            this.Text = OF_OutVisitorBookBillList.ModCaption;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.OF_OutVisitorBookBillList_Load);
            this.pPic.ResumeLayout(false);
            this.pPic.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
