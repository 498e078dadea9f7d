/*
 * A picker over the operator table gy_czygl. The caller sets bSingle after construction, and the
 * Load handler then applies it as the grid's multi-selection and fills the grid. Each change to
 * the find box queries the names again. Confirming by button, Enter or double-click writes the
 * selected names to sReturn and sets IsOk to 1. Cancelling or closing leaves IsOk at 0 and sReturn
 * as it was.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace DBUtility
{
    /// <summary>选择操作员(gy_czygl)：bSingle 单选，否则可多选；确定后 IsOk=1，sReturn 为所选名字(多个以逗号分隔)</summary>
    public class Gy_UserSelect : Form
    {
        public bool bSingle = true;
        public int IsOk = 0;
        public string sReturn = "";

        public DataGridView grdMain = new DataGridView();
        public TextBox txtFind = new TextBox();
        public Button cmdOK = new Button();
        public Button cmdCancel = new Button();

        public Gy_UserSelect()
        {
            this.Text = "选择用户";
            this.ClientSize = new Size(360, 420);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            Label lblFind = new Label();
            lblFind.Text = "查找";
            lblFind.SetBounds(10, 14, 40, 20);
            txtFind.SetBounds(55, 10, 200, 21);
            txtFind.TextChanged += (s, e) => Display();
            grdMain.SetBounds(10, 40, 340, 330);
            grdMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdMain.ReadOnly = true;
            grdMain.AllowUserToAddRows = false;
            grdMain.RowHeadersVisible = false;
            grdMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdMain.CellDoubleClick += (s, e) => cmdOK_Click(s, e);
            cmdOK.Text = "确定";
            cmdOK.SetBounds(190, 382, 75, 25);
            cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdOK.Click += cmdOK_Click;
            cmdCancel.Text = "取消";
            cmdCancel.SetBounds(275, 382, 75, 25);
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdCancel.Click += (s, e) => this.Close();
            this.Controls.AddRange(new Control[] { lblFind, txtFind, grdMain, cmdOK, cmdCancel });
            this.AcceptButton = cmdOK;
            this.CancelButton = cmdCancel;
            // bSingle is read at Load rather than in the constructor because the caller can set it
            // only after construction. Changing it after Load has no effect.
            this.Load += (s, e) => { grdMain.MultiSelect = !bSingle; Display(); };
        }

        private void Display()
        {
            try
            {
                // The find text goes in as parameter @p0 with % on both sides, so an empty box
                // lists every operator sorted by name.
                grdMain.DataSource = new ClsCN().Query("select czymc as 用户名 from gy_czygl where czymc like @p0 order by czymc", "%" + txtFind.Text.Trim() + "%");
            }
            catch (Exception e)
            {
                MessageBox.Show("显示失败！原因：" + e.Message, "提示");
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (grdMain.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择用户！", "提示");
                return;
            }
            // Names are joined in grid order, not click order: picking the row at index 3 and then
            // the row at index 1 gives the name at index 1 first.
            sReturn = string.Join(",", grdMain.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index)
                .Select(r => ClsPub.isStrNull(r.Cells[0].Value).Trim()).ToArray());
            IsOk = 1;
            this.Close();
        }
    }
}
