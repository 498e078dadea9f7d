/*
 * Keeps a one-row total grid in line with a main grid. SetGridsum copies the main grid's column
 * count and layout and makes sure there is one row. It must run before Total, which does nothing
 * while the sum grid has no rows. BuildTotalCols chooses which columns Total adds up, each named
 * either by an index or by a column name.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pub_Class
{
    /// <summary>
    /// The sum row under a grid: oGridsum is a one-row grid laid out like ogrdMain, holding the
    /// totals of the columns that BuildTotalCols named.
    /// </summary>
    public class ClsGridListSum
    {
        public DataGridView ogrdMain;
        public DataGridView oGridsum;
        /// <summary>
        /// Holds trimmed, non-empty column keys. It is empty until BuildTotalCols runs, so Total
        /// writes nothing before that.
        /// </summary>
        protected List<string> TotalCols = new List<string>();

        /// <summary>Names the columns to total, by name or by index.</summary>
        public void BuildTotalCols(string[] sCols)
        {
            // The list is replaced, not appended to, on each call.
            TotalCols = new List<string>();
            foreach (string sCol in sCols)
            {
                // Blank entries, including those of spaces only, are dropped.
                if (sCol.Trim() != "")
                {
                    TotalCols.Add(sCol.Trim());
                }
            }
        }

        /// <summary>Gives oGridsum the columns, widths, order and scroll position of ogrdMain and one row.</summary>
        public void SetGridsum()
        {
            if (ogrdMain == null || oGridsum == null)
            {
                return;
            }
            oGridsum.AllowUserToAddRows = false;
            oGridsum.ColumnHeadersVisible = false;
            oGridsum.RowHeadersVisible = ogrdMain.RowHeadersVisible;
            oGridsum.RowHeadersWidth = ogrdMain.RowHeadersWidth;
            oGridsum.ReadOnly = true;
            // Extra columns are removed from the end and missing ones are added, so both grids end
            // with the same count and column i of one matches column i of the other.
            while (oGridsum.Columns.Count > ogrdMain.Columns.Count)
            {
                oGridsum.Columns.RemoveAt(oGridsum.Columns.Count - 1);
            }
            while (oGridsum.Columns.Count < ogrdMain.Columns.Count)
            {
                oGridsum.Columns.Add(new DataGridViewTextBoxColumn());
            }
            for (int i = 0; i < ogrdMain.Columns.Count; i++)
            {
                DataGridViewColumn oMain = ogrdMain.Columns[i];
                DataGridViewColumn oSum = oGridsum.Columns[i];
                oSum.Name = oMain.Name;
                oSum.Width = oMain.Width;
                oSum.Visible = oMain.Visible;
                oSum.Frozen = false;
                // DisplayIndex follows the main grid so reordered columns still line up.
                oSum.DisplayIndex = oMain.DisplayIndex;
                oSum.DefaultCellStyle.Alignment = oMain.DefaultCellStyle.Alignment;
            }
            // A row is added only when none exists and there are columns to hold it, so repeated
            // calls keep a single row.
            if (oGridsum.Rows.Count == 0 && oGridsum.Columns.Count > 0)
            {
                oGridsum.Rows.Add();
            }
            // The horizontal offset is copied so the totals sit under their columns when the main
            // grid is scrolled sideways.
            oGridsum.HorizontalScrollingOffset = ogrdMain.HorizontalScrollingOffset;
        }

        /// <summary>Writes the totals of the named columns of ogrdMain into the sum row.</summary>
        public virtual void Total()
        {
            if (ogrdMain == null || oGridsum == null || oGridsum.Rows.Count == 0)
            {
                return;
            }
            foreach (string sCol in TotalCols)
            {
                int iCol = ColumnIndex(sCol);
                // An unknown name gives -1, and that or any index beyond the sum grid's columns is
                // skipped without error.
                if (iCol < 0 || iCol >= oGridsum.Columns.Count)
                {
                    continue;
                }
                double dSum = 0;
                // The new-row placeholder is skipped, and every other row's cell is read through
                // ClsPub.isDoule. Example: rows holding 2 and 3.5 give 5.5.
                foreach (DataGridViewRow oRow in ogrdMain.Rows)
                {
                    if (!oRow.IsNewRow)
                    {
                        dSum += ClsPub.isDoule(oRow.Cells[iCol].Value);
                    }
                }
                // The total goes into row 0 at the same column index.
                oGridsum.Rows[0].Cells[iCol].Value = dSum;
            }
        }

        private int ColumnIndex(string sCol)
        {
            int iCol;
            // A key that parses as a number is always taken as an index, so a column literally
            // named "3" is found at index 3, not by its name.
            if (int.TryParse(sCol, out iCol))
            {
                return iCol;
            }
            // Names are looked up in ogrdMain, and a missing name gives -1.
            return ogrdMain.Columns.Contains(sCol) ? ogrdMain.Columns[sCol].Index : -1;
        }
    }
}
