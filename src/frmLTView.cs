/*
 * Read-only view of one forum topic. The caller sets ID and then calls Display, which loads the
 * row's operator, date, subject and text from oa_ltmain into four locked text boxes.
 */
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace DORRENOR
{
    /// <summary>A forum topic (oa_ltmain): who opened it, when, its subject and its text.</summary>
    public class frmLTView : Form
    {
        public long ID;
        public TextBox txtOperator = new TextBox { ReadOnly = true };
        public TextBox txtOpDate = new TextBox { ReadOnly = true };
        public TextBox txtContext = new TextBox { ReadOnly = true };
        public TextBox txtDesc = new TextBox { ReadOnly = true, Multiline = true, ScrollBars = ScrollBars.Vertical };
        public Button cmdCancel = new Button { Text = "取    消" };

        public frmLTView()
        {
            Text = "论坛信息";
            ClientSize = new System.Drawing.Size(600, 420);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = "楼    主", Left = 20, Top = 18, Width = 60 });
            txtOperator.SetBounds(90, 15, 150, 21);
            Controls.Add(new Label { Text = "发表日期", Left = 260, Top = 18, Width = 60 });
            txtOpDate.SetBounds(330, 15, 150, 21);
            Controls.Add(new Label { Text = "主    题", Left = 20, Top = 48, Width = 60 });
            txtContext.SetBounds(90, 45, 490, 21);
            txtDesc.SetBounds(20, 75, 560, 300);
            cmdCancel.SetBounds(500, 385, 80, 25);
            // Cancel only closes the form; nothing on this form is saved.
            cmdCancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { txtOperator, txtOpDate, txtContext, txtDesc, cmdCancel });
        }

        public void Display()
        {
            // Only the four shown columns are fetched, with ID bound as @p0.
            DataTable oMain = new ClsCN().Query("select operator,opdate,context,description from oa_ltmain where id=@p0", ID);
            if (oMain.Rows.Count == 0)
            {
                MessageBox.Show("显示失败！");
                return;
            }
            txtOperator.Text = ClsPub.isStrNull(oMain.Rows[0]["operator"]);
            // isStrNull uses ToString, so if opdate holds a date it shows in the current culture's
            // format.
            txtOpDate.Text = ClsPub.isStrNull(oMain.Rows[0]["opdate"]);
            txtContext.Text = ClsPub.isStrNull(oMain.Rows[0]["context"]);
            txtDesc.Text = ClsPub.isStrNull(oMain.Rows[0]["description"]);
        }
    }
}
