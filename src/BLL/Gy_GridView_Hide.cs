using System;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    /// <summary>Chooses which columns of the grid oGrd show; the choice is kept for the form KeyItem and the operator
    /// (ClsPub.SaveGridView), where ClsPub.HideGridView reads it.</summary>
    public class Gy_GridView_Hide : Form
    {
        public string KeyItem = "";
        public DataGridView oGrd;
        public CheckedListBox lstCol = new CheckedListBox();

        public Gy_GridView_Hide()
        {
            Text = "隐藏列设置";
            Width = 300;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;
            lstCol.Dock = DockStyle.Fill;
            lstCol.CheckOnClick = true;
            Button cmdOK = new Button { Text = "确定", Dock = DockStyle.Bottom };
            Button cmdCancel = new Button { Text = "取消", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            Controls.Add(lstCol);
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            cmdOK.Click += cmdOK_Click;
            Load += (s, e) =>
            {
                lstCol.Items.Clear();
                foreach (DataGridViewColumn oCol in oGrd.Columns)
                {
                    lstCol.Items.Add(oCol.HeaderText, oCol.Visible);
                }
            };
        }

        /// <summary>Shows the checked columns, hides the others and keeps the choice.</summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < oGrd.Columns.Count; i++)
            {
                oGrd.Columns[i].Visible = lstCol.GetItemChecked(i);
            }
            ClsPub.SaveGridView(oGrd, KeyItem, ClsPub.AppPath);
            DialogResult = DialogResult.OK;
        }
    }
}
