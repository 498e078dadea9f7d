using System;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    /// <summary>Helpers the forms share for printing.</summary>
    public class Utility
    {
        /// <summary>
        /// Puts the grid's rows into the report's detail records, one field a visible column under its header
        /// text. A row that is empty in column iKeyCol (Xt_BaseBillFun.IsNullRow) is a blank entry row and is
        /// left out (every row counts when the grid has no such column). The rows are taken straight from the
        /// grid, so the print grid or table that the caller passes stays as it is.
        /// </summary>
        public static void FillRecordToReport(gregn6Lib.GridppReport Report, DataGridView grdMain, object oPrint, int iKeyCol)
        {
            bool bKey = iKeyCol >= 0 && iKeyCol < grdMain.ColumnCount;
            foreach (DataGridViewRow oRow in grdMain.Rows)
            {
                if (oRow.IsNewRow || (bKey && DBUtility.Xt_BaseBillFun.IsNullRow(oRow.Index, iKeyCol, grdMain)))
                    continue;
                Report.DetailGrid.Recordset.Append();
                foreach (DataGridViewColumn oCol in grdMain.Columns)
                {
                    if (oCol.Visible)
                        Report.FieldByName(oCol.HeaderText).AsString = ClsPub.isStrNull(oRow.Cells[oCol.Index].Value);
                }
                Report.DetailGrid.Recordset.Post();
            }
        }
    }
}
