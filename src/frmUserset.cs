/*
 * Shows the name of the operator held in UserName and that operator's login time from gy_czygl,
 * read when the form loads; cmdOK is the dialog's OK button and closes it with DialogResult.OK.
 */
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace DORRENOR
{
    /// <summary>An operator's card (gy_czygl): name and last login; cmdOK closes it.</summary>
    public class frmUserset : Form
    {
        /// <summary>
        /// Must be set before the form is shown, because the Load handler reads it for both the
        /// query and the caption.
        /// </summary>
        public string UserName = "";
        public Button cmdOK = new Button();
        public Label lblUserName = new Label();
        public Label lblLoginTime = new Label();

        public frmUserset()
        {
            Text = "用户";
            ClientSize = new System.Drawing.Size(280, 110);
            StartPosition = FormStartPosition.CenterParent;
            lblUserName.SetBounds(20, 15, 240, 20);
            lblLoginTime.SetBounds(20, 45, 240, 20);
            cmdOK.Text = "确定";
            cmdOK.SetBounds(185, 75, 75, 25);
            cmdOK.DialogResult = DialogResult.OK;
            Controls.AddRange(new Control[] { lblUserName, lblLoginTime, cmdOK });
            Load += (s, e) => Display();
        }

        void Display()
        {
            DataTable oTable = new ClsCN().Query("select logintime from gy_czygl where czymc=@p0", UserName);
            lblUserName.Text = "用户：" + UserName;
            // With no matching gy_czygl row the time is left blank rather than failing on Rows[0].
            lblLoginTime.Text = "登录时间：" + (oTable.Rows.Count == 0 ? "" : ClsPub.isStrNull(oTable.Rows[0]["logintime"]));
        }
    }
}
