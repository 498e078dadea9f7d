/*
 * A filter dialog for bill lists. The constructor lays out six label and input pairs 30 pixels
 * apart and resets them to their defaults, and the caller reads the fields after the dialog
 * closes. Pressing query builds SqlStr from the caller's ViewName and the chosen conditions, then
 * sets Tag to "OK". Cancelling or closing leaves Tag empty and SqlStr unchanged. The display mode
 * and the frozen column count never enter the query; the list reads those controls itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DBUtility
{
    /// <summary>
    /// 列表的过滤框：按日期、单据号、单据状态组成查询语句 SqlStr(对 ViewName 视图)，
    /// 点【查询】后 Tag 为 "OK"；列表另读显示方式 cmbHComplete 与冻结列数 txtFrozenCol。
    /// </summary>
    public class frmBillQueryCondition_New : Form
    {
        public string ModName = "";
        public string ViewName = "";
        public string SqlStr = "";

        public DateTimePicker dtpHBDate = new DateTimePicker();
        public DateTimePicker dtpHEDate = new DateTimePicker();
        public TextBox txtHBillNo = new TextBox();
        public ComboBox cmbHStatus = new ComboBox();
        public ComboBox cmbHComplete = new ComboBox();
        public TextBox txtFrozenCol = new TextBox();
        public Button cmdOK = new Button();
        public Button cmdRestore = new Button();
        public Button cmdCancel = new Button();

        public frmBillQueryCondition_New()
        {
            this.Text = "过滤";
            this.ClientSize = new Size(330, 250);
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Tag = "";
            string[] sLabels = { "开始日期", "结束日期", "单据号", "单据状态", "显示方式", "冻结列数" };
            Control[] oInputs = { dtpHBDate, dtpHEDate, txtHBillNo, cmbHStatus, cmbHComplete, txtFrozenCol };
            for (int i = 0; i < sLabels.Length; i++)
            {
                Label oLabel = new Label();
                oLabel.Text = sLabels[i];
                oLabel.SetBounds(15, 19 + i * 30, 70, 20);
                oInputs[i].SetBounds(95, 15 + i * 30, 215, 21);
                this.Controls.Add(oLabel);
                this.Controls.Add(oInputs[i]);
            }
            // ShowCheckBox lets the user switch a date bound off. An unchecked picker adds no
            // condition.
            dtpHBDate.ShowCheckBox = true;
            dtpHEDate.ShowCheckBox = true;
            cmbHStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbHStatus.Items.AddRange(new object[] { "全部", "未审核", "已审核", "未关闭", "已关闭", "未作废", "已作废" });
            cmbHComplete.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbHComplete.Items.AddRange(new object[] { Xt_BaseBillFun.CompleteAll, Xt_BaseBillFun.CompleteFirst });
            cmdOK.Text = "查询";
            cmdRestore.Text = "恢复";
            cmdCancel.Text = "取消";
            cmdOK.SetBounds(75, 210, 75, 25);
            cmdRestore.SetBounds(155, 210, 75, 25);
            cmdCancel.SetBounds(235, 210, 75, 25);
            cmdOK.Click += cmdOK_Click;
            cmdRestore.Click += (s, e) => Sub_Restore();
            cmdCancel.Click += (s, e) => this.Close();
            this.Controls.AddRange(new Control[] { cmdOK, cmdRestore, cmdCancel });
            this.AcceptButton = cmdOK;
            this.CancelButton = cmdCancel;
            Sub_Restore();
        }

        /// <summary>恢复默认条件：不限日期、单据号与状态，完整显示，不冻结</summary>
        public void Sub_Restore()
        {
            dtpHBDate.Value = DateTime.Today;
            dtpHEDate.Value = DateTime.Today;
            dtpHBDate.Checked = false;
            dtpHEDate.Checked = false;
            txtHBillNo.Text = "";
            // Index 0 of each list is its all-inclusive entry: every status, and complete display.
            cmbHStatus.SelectedIndex = 0;
            cmbHComplete.SelectedIndex = 0;
            txtFrozenCol.Text = "0";
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            string sWhere = "";
            if (dtpHBDate.Checked)
            {
                sWhere += " and 日期>='" + dtpHBDate.Value.ToString("yyyy-MM-dd") + "'";
            }
            if (dtpHEDate.Checked)
            {
                // Adding a day and using < makes the whole end day count, including bills with a
                // time on it. For example, an end on day 10 becomes 日期 before day 11.
                sWhere += " and 日期<'" + dtpHEDate.Value.AddDays(1).ToString("yyyy-MM-dd") + "'";
            }
            if (txtHBillNo.Text.Trim() != "")
            {
                // Single quotes are doubled so the typed text stays inside the SQL string literal.
                sWhere += " and 单据号 like '%" + txtHBillNo.Text.Trim().Replace("'", "''") + "%'";
            }
            // Each status tests whether the checker, closer or voider column is empty, with null
            // treated as empty. "全部" and any other text add nothing.
            switch (cmbHStatus.Text)
            {
                case "未审核": sWhere += " and coalesce(审核人,'')=''"; break;
                case "已审核": sWhere += " and coalesce(审核人,'')<>''"; break;
                case "未关闭": sWhere += " and coalesce(关闭人,'')=''"; break;
                case "已关闭": sWhere += " and coalesce(关闭人,'')<>''"; break;
                case "未作废": sWhere += " and coalesce(作废人,'')=''"; break;
                case "已作废": sWhere += " and coalesce(作废人,'')<>''"; break;
            }
            // "Where 1=1" lets every condition start with " and", so SqlStr is still valid when no
            // condition is chosen.
            SqlStr = "Select * from " + ViewName + " Where 1=1 " + sWhere;
            this.Tag = "OK";
            this.Close();
        }
    }
}
