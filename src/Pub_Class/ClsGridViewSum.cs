using System.Drawing;
using System.Windows.Forms;

namespace Pub_Class
{
    /// <summary>
    /// The sum row of a bill's entry grid, with the grid's editing state: NoCol is the sequence
    /// column, EditStatus is set while a cell's text is typed, and Changelock holds the totals while
    /// rows are loaded in bulk.
    /// </summary>
    public class ClsGridViewSum : ClsGridListSum
    {
        public int NoCol;
        public bool EditStatus;
        public bool Changelock;

        /// <summary>The cell the user is on; read when it is left, it is the cell being left.</summary>
        public Cell OldCell
        {
            get
            {
                Cell oCell = new Cell();
                if (ogrdMain != null && ogrdMain.CurrentCell != null)
                {
                    oCell.Row = ogrdMain.CurrentCell.RowIndex;
                    oCell.Col = ogrdMain.CurrentCell.ColumnIndex;
                }
                return oCell;
            }
        }

        public override void Total()
        {
            if (!Changelock)
            {
                base.Total();
            }
        }

        /// <summary>Shows the number of the current row in the sum row's sequence cell.</summary>
        public void DisplayCurRow()
        {
            if (ogrdMain == null || oGridsum == null || oGridsum.Rows.Count == 0 || NoCol >= oGridsum.Columns.Count)
            {
                return;
            }
            oGridsum.Rows[0].Cells[NoCol].Value = ogrdMain.CurrentRow == null ? "" : (ogrdMain.CurrentRow.Index + 1).ToString();
        }

        /// <summary>An ordinary (blue) bill: its entries are black and can be edited.</summary>
        public void SetGridMain()
        {
            ogrdMain.DefaultCellStyle.ForeColor = Color.Black;
            ogrdMain.ReadOnly = false;
        }

        /// <summary>A red (reversing) bill: its entries are red and are edited as the form's AllowEdit rules say.</summary>
        public void SetGridRedMain()
        {
            ogrdMain.DefaultCellStyle.ForeColor = Color.Red;
            ogrdMain.ReadOnly = false;
        }
    }
}
