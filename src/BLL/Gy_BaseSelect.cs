/*
 * Lets the user pick one row of a base-data DataTable, or several when bMulti is set, showing only
 * its HNumber and HName columns. The chosen DataRows are handed back in oRows and the dialog
 * closes with OK, after which ClsGy_Base_View reads them.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace BLL
{
    /// <summary>The picker over a base-data list: code and name of each row; OK or a double click takes the chosen row(s).</summary>
    public class Gy_BaseSelect : Form
    {
        public DataGridView grdMain = new DataGridView();
        public List<DataRow> oRows = new List<DataRow>();
        DataTable oTable;

        public Gy_BaseSelect(string sCaption, DataTable oList, bool bMulti)
        {
            oTable = oList;
            Text = sCaption;
            Width = 420;
            Height = 460;
            StartPosition = FormStartPosition.CenterParent;
            grdMain.Dock = DockStyle.Fill;
            grdMain.ReadOnly = true;
            // No blank new row is shown, so every grid row stands for a table row.
            grdMain.AllowUserToAddRows = false;
            grdMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdMain.MultiSelect = bMulti;
            grdMain.ColumnCount = 2;
            grdMain.Columns[0].HeaderText = "代码";
            grdMain.Columns[1].HeaderText = "名称";
            grdMain.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Rows are added in the table's order, so a grid row's Index is also its position in
            // oTable.Rows, which Sub_OK relies on.
            foreach (DataRow oRow in oTable.Rows)
            {
                grdMain.Rows.Add(oRow["HNumber"], oRow["HName"]);
            }
            grdMain.DoubleClick += (s, e) => Sub_OK();
            Button cmdOK = new Button { Text = "确定", Dock = DockStyle.Bottom };
            cmdOK.Click += (s, e) => Sub_OK();
            Button cmdCancel = new Button { Text = "取消", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            Controls.Add(grdMain);
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
        }

        /// <summary>Takes the selected rows, in the list's order.</summary>
        public void Sub_OK()
        {
            // Ordering by Index returns rows in list order, not in the order the user clicked
            // them; with nothing selected the dialog stays open.
            oRows = grdMain.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => oTable.Rows[r.Index]).ToList();
            if (oRows.Count == 0)
            {
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
