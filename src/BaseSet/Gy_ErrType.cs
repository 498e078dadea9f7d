/*
 * Edits the Gy_ErrType table directly in a grid bound to a DataTable and writes the changes back
 * row by row on save. Each row's RowState decides whether it is inserted, updated or deleted.
 * After saving, Display reloads the table, so all rows start out unchanged again.
 */
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace BaseSet
{
    /// <summary>The error types that feedback is filed under (Gy_ErrType): code and name of each, added, changed or deleted in the grid and saved.</summary>
    public class Gy_ErrType : Form
    {
        public DataGridView grdMain = new DataGridView();
        public Button cmdSave = new Button();
        DataTable oTable;

        public Gy_ErrType()
        {
            Text = "异常类型";
            Width = 420;
            Height = 460;
            grdMain.Dock = DockStyle.Fill;
            cmdSave.Text = "保存";
            cmdSave.Dock = DockStyle.Bottom;
            cmdSave.Click += (s, e) => Sub_Save();
            Controls.Add(grdMain);
            Controls.Add(cmdSave);
            Load += (s, e) => Display();
        }

        void Display()
        {
            oTable = new ClsCN().Query("select HItemID,HNumber,HName from Gy_ErrType order by HNumber");
            grdMain.DataSource = oTable;
            grdMain.Columns["hitemid"].Visible = false;
            grdMain.Columns["hnumber"].HeaderText = "代码";
            grdMain.Columns["hname"].HeaderText = "名称";
        }

        void Sub_Save()
        {
            // Commits the cell being edited so that its value is in oTable before the row states
            // are read.
            grdMain.EndEdit();
            ClsCN oCn = new ClsCN();
            // Deleted rows stay in oTable.Rows until changes are accepted, so this loop still
            // visits them, while unchanged rows are skipped.
            foreach (DataRow oRow in oTable.Rows)
            {
                if (oRow.RowState == DataRowState.Added)
                {
                    oCn.Execute("insert into Gy_ErrType (HNumber,HName) values (@p0,@p1)", ClsPub.isStrNull(oRow["HNumber"]), ClsPub.isStrNull(oRow["HName"]));
                }
                else if (oRow.RowState == DataRowState.Modified)
                {
                    oCn.Execute("update Gy_ErrType set HNumber=@p0,HName=@p1 where HItemID=@p2", ClsPub.isStrNull(oRow["HNumber"]), ClsPub.isStrNull(oRow["HName"]), oRow["HItemID"]);
                }
                else if (oRow.RowState == DataRowState.Deleted)
                {
                    // A deleted row's current values can't be read, so its id comes from the
                    // original version.
                    oCn.Execute("delete from Gy_ErrType where HItemID=@p0", oRow["HItemID", DataRowVersion.Original]);
                }
            }
            MessageBox.Show("保存成功");
            Display();
        }
    }
}
