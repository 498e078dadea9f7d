/*
 * Static helpers shared by bill entry screens and bill lists. On an entry screen, header controls
 * are reset recursively. initGridFst prepares the grid before its columns are filled in.
 * initGridLast then stores the editable column numbers for each ClsGridViewSum in a weak table,
 * which AllowEdit reads; until that has run, every cell stays locked. Adding or deleting a row
 * re-syncs and re-totals the sum row. The Fun_Allow checks turn HBillStatus into a yes or no, with
 * a message in sReturn. For lists, the code hides the id columns, applies the saved layout,
 * colours and counts bills, and draws separators.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Pub_Class;

namespace DBUtility
{
    /// <summary>
    /// What every bill screen and bill list does alike: clearing the header, the entry grid and its
    /// sum row, the list grid's layout and lines, and the checks before each status change of a bill.
    /// </summary>
    public class Xt_BaseBillFun
    {
        //列表的显示方式(过滤框的 cmbHComplete)：完整显示 shows every entry row, 首行显示 one row a bill
        public const string CompleteAll = "完整显示";
        public const string CompleteFirst = "首行显示";

        //可录入列：initGridLast 记下，AllowEdit 读
        static ConditionalWeakTable<ClsGridViewSum, string> oAllowCols = new ConditionalWeakTable<ClsGridViewSum, string>();

        #region 表头

        /// <summary>清空表头控件：文本框、下拉框清空，日期取今天，勾选框取消；控件的 Tag(内码)一并清掉</summary>
        public static void Sub_ClearBill(Control oContainer)
        {
            // Only containers that are not inputs themselves are recursed into, so panels and
            // group boxes are cleared to any depth. Labels, buttons and other controls are left
            // untouched.
            foreach (Control oCtl in oContainer.Controls)
            {
                if (oCtl is TextBoxBase || oCtl is ComboBox)
                {
                    oCtl.Text = "";
                    oCtl.Tag = null;
                }
                else if (oCtl is DateTimePicker)
                {
                    ((DateTimePicker)oCtl).Value = DateTime.Today;
                }
                else if (oCtl is CheckBox)
                {
                    ((CheckBox)oCtl).Checked = false;
                }
                else if (oCtl.HasChildren)
                {
                    Sub_ClearBill(oCtl);
                }
            }
        }

        /// <summary>单据状态图章(审核、关闭、作废)：显示新的图片(null 即不显示)，释放原来那张</summary>
        public static void Sub_SetStamp(PictureBox oPic, Image oImage)
        {
            // The old image is taken before it is replaced so it can be disposed once the box no
            // longer shows it. Passing the image already shown does not dispose it, since the box
            // would then be drawing a disposed image.
            Image oOld = oPic.Image;
            oPic.Image = oImage;
            if (oOld != null && oOld != oImage)
            {
                oOld.Dispose();
            }
        }

        /// <summary>当前操作员的数据范围条件：库里没有数据范围权限，每个操作员看到全部单据，条件不变</summary>
        public static void Sub_SQLWhere(ref string sWhere)
        {
            // Only turns null into an empty string, so a caller can append " and ..." conditions
            // to the result without checking for null.
            sWhere = sWhere ?? "";
        }

        /// <summary>单据日期所在的会计年度与期间(自然月)</summary>
        public static bool Fun_AllowYearPeriod(DateTime dDate, ref int iYear, ref int iPeriod, ref string sReturn)
        {
            // Dates before the year 1900 are refused. Any later date is accepted with its calendar
            // month as the period, so a date in July gives iPeriod 7 and its own year as iYear.
            if (dDate.Year < 1900)
            {
                sReturn = "单据日期不正确";
                return false;
            }
            iYear = dDate.Year;
            iPeriod = dDate.Month;
            sReturn = "";
            return true;
        }

        #endregion

        #region 单据状态检查：HBillStatus 1 新增 2 审核 3 关闭 4 作废

        /// <summary>
        /// The shared tail of every check. When bRefuse is true, the refusal text goes to sReturn
        /// and false is returned. Otherwise sReturn is cleared and true is returned, so a caller
        /// can show sReturn whenever the result is false.
        /// </summary>
        static bool Allow(bool bRefuse, string sRefuse, ref string sReturn)
        {
            sReturn = bRefuse ? sRefuse : "";
            return !bRefuse;
        }

        /// <summary>
        /// Status 1, status 0 and any other value outside 2 to 4 all read as unchecked.
        /// </summary>
        static string StatusText(ClsXt_BaseBill oBill)
        {
            switch (oBill.MainModel.HBillStatus)
            {
                case 2: return "单据已审核";
                case 3: return "单据已关闭";
                case 4: return "单据已作废";
                default: return "单据未审核";
            }
        }

        /// <summary>修改：只有未审核的单据可以修改</summary>
        public static bool Fun_AllowEditBill(ClsXt_BaseBill oBill, ref string sReturn)
        {
            // Any status above 1 is refused, so status 0 passes the same way as 1.
            return Allow(oBill.MainModel.HBillStatus > 1, StatusText(oBill), ref sReturn);
        }

        /// <summary>删除：只有未审核的单据可以删除</summary>
        public static bool Fun_AllowDeleteBill(ClsXt_BaseBill oBill, ref string sReturn)
        {
            return Allow(oBill.MainModel.HBillStatus > 1, StatusText(oBill), ref sReturn);
        }

        /// <summary>审核：已审核、已关闭、已作废的不能审核</summary>
        public static bool Fun_AllowCheckBill(ClsXt_BaseBill oBill, ref string sReturn)
        {
            return Allow(oBill.MainModel.HBillStatus > 1, StatusText(oBill), ref sReturn);
        }

        /// <summary>反审核：只有已审核(未关闭、未作废)的可以反审核</summary>
        public static bool Fun_AllowAbandonCheckBill(ClsXt_BaseBill oBill, ref string sReturn)
        {
            // Every status except 2 is refused. For example, status 3 gives "单据已关闭" and status 1
            // gives "单据未审核".
            return Allow(oBill.MainModel.HBillStatus != 2, StatusText(oBill), ref sReturn);
        }

        /// <summary>关闭：只有已审核且未关闭的可以关闭</summary>
        public static bool Fun_AllowCloseBill(ClsXt_BaseBill oBill, ref string sReturn)
        {
            return Allow(oBill.MainModel.HBillStatus != 2, StatusText(oBill), ref sReturn);
        }

        /// <summary>反关闭(恢复)：只有已关闭的可以恢复</summary>
        public static bool Fun_AllowCancelBill(ClsXt_BaseBill oBill, ref string sReturn)
        {
            // Status 2 gets its own message because StatusText would say "checked", which does not
            // explain why restoring fails. Statuses 1 and 4 use the usual status text.
            return Allow(oBill.MainModel.HBillStatus != 3, oBill.MainModel.HBillStatus == 2 ? "单据未关闭" : StatusText(oBill), ref sReturn);
        }

        /// <summary>作废：只有未审核且未作废的可以作废</summary>
        public static bool Fun_AllowCancelltionBill(ClsXt_BaseBill oBill, ref string sReturn)
        {
            // Same rule as edit, delete and check: statuses 2, 3 and 4 are refused, so a checked
            // bill must first be unchecked before it can be voided.
            return Allow(oBill.MainModel.HBillStatus > 1, StatusText(oBill), ref sReturn);
        }

        /// <summary>反作废(恢复正常)：只有已作废的可以恢复</summary>
        public static bool Fun_AllowAbandonCancelltionBill(ClsXt_BaseBill oBill, ref string sReturn)
        {
            // Status 1 gets "单据未作废" because its usual text, "unchecked", would not explain the
            // refusal. Statuses 0, 2 and 3 fall back to StatusText.
            return Allow(oBill.MainModel.HBillStatus != 4, oBill.MainModel.HBillStatus == 1 ? "单据未作废" : StatusText(oBill), ref sReturn);
        }

        #endregion

        #region 单据表体

        /// <summary>表体初始化前：清空上一张单据的行，可录入(哪格锁定由表单的 CellBeginEdit 经 AllowEdit 判断)，列不排序，不自动加行，列按序号命名(表格布局按列名保存)</summary>
        public static void initGridFst(DataGridView oGrd, string sKey)
        {
            // Rows are cleared first, so a bill loaded after another never shows the previous
            // bill's entries.
            oGrd.Rows.Clear();
            oGrd.ReadOnly = false;
            oGrd.AllowUserToAddRows = false;
            oGrd.AllowUserToDeleteRows = false;
            oGrd.SelectionMode = DataGridViewSelectionMode.CellSelect;
            for (int i = 0; i < oGrd.Columns.Count; i++)
            {
                // An unnamed column gets "Col" plus its index, so the third column becomes Col2.
                // The saved layout is keyed by column name, and unnamed columns could not be told
                // apart.
                if (oGrd.Columns[i].Name == "")
                {
                    oGrd.Columns[i].Name = "Col" + i.ToString();
                }
                // Sorting is turned off so rows stay in the order they hold in the grid.
                oGrd.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>表体初始化后：记下可录入列与合计列(逗号分隔的列序号)，套用保存的布局，排好合计行</summary>
        public static void initGridLast(string sAllowCols, string sSumCols, ClsGridViewSum oSumGrid)
        {
            // Remove and then Add replaces any earlier entry for the same sum grid.
            // ConditionalWeakTable.Add alone throws when the key is already present, for example
            // when a second bill is loaded into the same screen.
            oAllowCols.Remove(oSumGrid);
            // Spaces are dropped and commas are added at both ends so AllowEdit can look for ",3,"
            // without matching column 13. For example, "1, 3,5" is stored as ",1,3,5,".
            oAllowCols.Add(oSumGrid, "," + (sAllowCols ?? "").Replace(" ", "") + ",");
            // A null sSumCols becomes an empty string, which splits into a single empty entry.
            oSumGrid.BuildTotalCols((sSumCols ?? "").Split(','));
            if (oSumGrid.ogrdMain != null)
            {
                // The layout key is the name of the form that owns the grid, or an empty string
                // while the grid is not yet on a form.
                ClsPub.GetGridView(oSumGrid.ogrdMain, oSumGrid.ogrdMain.FindForm() == null ? "" : oSumGrid.ogrdMain.FindForm().Name, ClsPub.AppPath);
            }
            // This runs after the layout is applied, so the sum row follows the restored widths
            // and column order.
            SetSumGrid(oSumGrid);
        }

        /// <summary>单元格是否锁定：不在编辑状态，或该列不是可录入列，返回 true(取消编辑)</summary>
        public static bool AllowEdit(bool grdStatus, ClsGridViewSum oSumGrid, int iCol)
        {
            string sCols;
            // The table holds the sum grid weakly, so its entry goes away with the grid. With no
            // entry, as before initGridLast has run, every cell is locked.
            if (!grdStatus || !oAllowCols.TryGetValue(oSumGrid, out sCols))
            {
                return true;
            }
            // With ",1,3," stored, column 3 returns false (editable) and column 13 returns true
            // (locked).
            return !sCols.Contains("," + iCol.ToString() + ",");
        }

        /// <summary>合计行跟随表体(列宽、顺序、滚动)并重算合计</summary>
        public static void SetSumGrid(ClsGridViewSum oSumGrid)
        {
            oSumGrid.SetGridsum();
            oSumGrid.Total();
        }

        /// <summary>
        /// Appends one blank entry row and then re-syncs and re-totals the sum row.
        /// </summary>
        public static void AddRow(ClsGridViewSum oSumGrid)
        {
            // a header-only bill's grid has no columns: it takes no row
            if (oSumGrid.ogrdMain.Columns.Count == 0)
            {
                return;
            }
            // The sum row is refreshed after the row count changes so it stays aligned with the
            // grid and its totals include the new row.
            oSumGrid.ogrdMain.Rows.Add();
            SetSumGrid(oSumGrid);
        }

        /// <summary>删除当前行</summary>
        public static void DelRow(ClsGridViewSum oSumGrid)
        {
            DataGridView oGrd = oSumGrid.ogrdMain;
            // Nothing happens without a current row. The grid's placeholder new row cannot be
            // removed by RemoveAt, so it is skipped.
            if (oGrd.CurrentRow == null || oGrd.CurrentRow.IsNewRow)
            {
                return;
            }
            oGrd.Rows.RemoveAt(oGrd.CurrentRow.Index);
            SetSumGrid(oSumGrid);
        }

        /// <summary>关键列为空(或为 0)的行是空行</summary>
        public static bool IsNullRow(int iRow, int iCol, DataGridView oGrd)
        {
            // A row index out of range counts as empty, so a caller that checks rows past the last
            // one gets true instead of an exception.
            if (iRow < 0 || iRow >= oGrd.Rows.Count)
            {
                return true;
            }
            string sValue = ClsPub.isStrNull(oGrd.Rows[iRow].Cells[iCol].Value).Trim();
            double dValue;
            // A cell is empty when its trimmed text is blank or parses as zero. So "0.00" and " 0
            // " count as empty, while "abc" does not.
            return sValue == "" || (double.TryParse(sValue, out dValue) && dValue == 0);
        }

        #endregion

        #region 表格布局与列表

        /// <summary>列名(不分大小写)对应的列序号，没有为 -1</summary>
        public static int Fun_GetCol(string sCol, DataGridView oGrd)
        {
            foreach (DataGridViewColumn oCol in oGrd.Columns)
            {
                // Matches either the column Name or its DataPropertyName, so a bound column can be
                // found by its data field. The first match in index order wins.
                if (string.Equals(oCol.Name, sCol, StringComparison.OrdinalIgnoreCase) || string.Equals(oCol.DataPropertyName, sCol, StringComparison.OrdinalIgnoreCase))
                {
                    return oCol.Index;
                }
            }
            return -1;
        }

        public static void SaveGrid(DataGridView oGrd, string sKey)
        {
            ClsPub.SaveGridView(oGrd, sKey, ClsPub.AppPath);
        }

        /// <summary>默认列宽与列序，并存为本窗体的布局</summary>
        public static void DefaultGridView(DataGridView oGrd, string sKey)
        {
            foreach (DataGridViewColumn oCol in oGrd.Columns)
            {
                // Every column gets width 100 and a DisplayIndex equal to its index, which undoes
                // any user reordering. The result is saved at once so the next load restores it.
                oCol.Width = 100;
                oCol.DisplayIndex = oCol.Index;
            }
            SaveGrid(oGrd, sKey);
        }

        /// <summary>列表初始化：只读、整行选择、不加行</summary>
        public static void initGridList(DataGridView oGrd, string sKey)
        {
            oGrd.ReadOnly = true;
            oGrd.AllowUserToAddRows = false;
            oGrd.AllowUserToDeleteRows = false;
            oGrd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            oGrd.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
        }

        /// <summary>取消冻结列(重新绑定数据前)</summary>
        public static void CancelFrozenCol(DataGridView oGrd)
        {
            foreach (DataGridViewColumn oCol in oGrd.Columns)
            {
                oCol.Frozen = false;
            }
        }

        /// <summary>列表显示：内码列隐藏，套用保存的布局，冻结前 iFrozenCol 列</summary>
        public static void DisplayGrid(DataGridView oGrd, string sKey, string sComplete, int iFrozenCol = 0)
        {
            foreach (DataGridViewColumn oCol in oGrd.Columns)
            {
                // Only hmainid and hsubid are hidden, in any case. Every other column is made
                // visible again before the saved layout is applied.
                oCol.Visible = !(oCol.Name.Equals("hmainid", StringComparison.OrdinalIgnoreCase) || oCol.Name.Equals("hsubid", StringComparison.OrdinalIgnoreCase));
            }
            ClsPub.GetGridView(oGrd, sKey, ClsPub.AppPath);
            // Only visible columns are counted, in display order. With hmainid hidden and
            // iFrozenCol 2, the walk starts at the first visible column and freezes the second
            // one. Freezing a column also freezes every column displayed before it.
            if (iFrozenCol > 0 && iFrozenCol <= oGrd.Columns.Count)
            {
                DataGridViewColumn oCol = oGrd.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                for (int i = 1; i < iFrozenCol && oCol != null; i++)
                {
                    oCol = oGrd.Columns.GetNextColumn(oCol, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                }
                if (oCol != null)
                {
                    oCol.Frozen = true;
                }
            }
        }

        /// <summary>
        /// 按单据分色(同一张单据的行同色，相邻单据交替)，数出单据张数；首行显示时每张单据只显示第一行
        /// </summary>
        public static void GraphLine(DataGridView oGrd, int iMainCol, int iSubCol, string sComplete, ref long lBillQty)
        {
            // The count starts at 0 and stays 0 when iMainCol is negative.
            lBillQty = 0;
            if (iMainCol < 0)
            {
                return;
            }
            bool bFirstOnly = sComplete == CompleteFirst;
            // Clearing CurrentCell and suspending binding lets bound rows be hidden. The
            // CurrencyManager throws if the row at its current position is made invisible.
            oGrd.CurrentCell = null;
            CurrencyManager oManager = oGrd.DataSource == null ? null : (CurrencyManager)oGrd.BindingContext[oGrd.DataSource];
            if (oManager != null)
            {
                oManager.SuspendBinding();
            }
            string sLast = null;
            foreach (DataGridViewRow oRow in oGrd.Rows)
            {
                if (oRow.IsNewRow)
                {
                    continue;
                }
                string sMain = ClsPub.isStrNull(oRow.Cells[iMainCol].Value);
                // Rows of one bill must be next to each other, because a bill is counted each time
                // the key differs from the row before. Rows A, A, B, A therefore count as 3 bills.
                bool bNewBill = sMain != sLast;
                if (bNewBill)
                {
                    lBillQty++;
                    sLast = sMain;
                }
                // Odd-numbered bills are white and even-numbered bills are tinted, so neighbouring
                // bills alternate. In first-row mode, only the first row of each bill stays
                // visible.
                oRow.DefaultCellStyle.BackColor = lBillQty % 2 == 1 ? Color.White : Color.FromArgb(235, 245, 255);
                oRow.Visible = bNewBill || !bFirstOnly;
            }
            if (oManager != null)
            {
                oManager.ResumeBinding();
            }
        }

        /// <summary>表格画线：可见行之间、单据之间各画一条线</summary>
        public static void GraphicsGrid(DataGridView oGrd)
        {
            // Passes -1 as iMainCol, so a light line is drawn under each displayed row. The range
            // is the first displayed row plus the number of displayed rows, counting a partly
            // shown row.
            GraphicsRowGrid(oGrd, oGrd.FirstDisplayedScrollingRowIndex, oGrd.FirstDisplayedScrollingRowIndex + oGrd.DisplayedRowCount(true), -1);
        }

        /// <summary>在 iTopRow 到 iEndRow 的行中，单据内码(iMainCol)变化处画一条深色分隔线</summary>
        public static void GraphicsRowGrid(DataGridView oGrd, int iTopRow, int iEndRow, int iMainCol)
        {
            // -1 means no row is displayed, so nothing is drawn.
            if (iTopRow < 0)
            {
                return;
            }
            // Lines drawn through CreateGraphics are not kept: the grid's next repaint erases
            // them, so this must run again after painting or scrolling.
            using (Graphics oGraphics = oGrd.CreateGraphics())
            {
                // Each row is compared with the next, so the loop stops one row short of the last.
                // The last row never gets a line under it.
                for (int i = iTopRow; i < Math.Min(iEndRow, oGrd.Rows.Count - 1); i++)
                {
                    // When a key column is given, rows of the same bill are skipped, which leaves
                    // a SteelBlue line only where the bill changes.
                    if (iMainCol >= 0 && Equals(oGrd.Rows[i].Cells[iMainCol].Value, oGrd.Rows[i + 1].Cells[iMainCol].Value))
                    {
                        continue;
                    }
                    // A height of 0 means the row is not on screen, so no line is drawn for it.
                    Rectangle oRect = oGrd.GetRowDisplayRectangle(i, true);
                    if (oRect.Height > 0)
                    {
                        oGraphics.DrawLine(iMainCol >= 0 ? Pens.SteelBlue : Pens.Gainsboro, oRect.Left, oRect.Bottom - 1, oRect.Right, oRect.Bottom - 1);
                    }
                }
            }
        }

        #endregion
    }
}
