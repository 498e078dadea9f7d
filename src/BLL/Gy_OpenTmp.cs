/*
 * Lists the .grf print templates whose file names start with sBillName in the Report folder under
 * the application path, and lets the user pick one. Sub_ListTmp runs on each Load and resets the
 * result, so a cancelled dialog leaves OKTag at 0 and sOpenTmp empty. The OK button or a double
 * click records the full path of the selected file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    /// <summary>
    /// The print template chooser: lists the templates of bill type sBillName, the files
    /// AppPath + "/Report/" + sBillName + "*.grf" (e.g. Report/7804_物品领用单.grf); choosing one sets OKTag to OK
    /// and sOpenTmp to its full path.
    /// </summary>
    public class Gy_OpenTmp : Form
    {
        public string sBillName = "";
        public string sBillModel = "";
        public string sOpenTmp = "";
        public ClsPub.Enum_OKTag OKTag;
        public ListBox lstTmp = new ListBox();
        /// <summary>
        /// Full paths, kept in the same order as lstTmp's items so that a list index picks its
        /// path.
        /// </summary>
        string[] sFiles = new string[0];

        public Gy_OpenTmp()
        {
            Width = 360;
            Height = 300;
            StartPosition = FormStartPosition.CenterParent;
            lstTmp.Dock = DockStyle.Fill;
            Button cmdOK = new Button { Text = "确定", Dock = DockStyle.Bottom };
            Button cmdCancel = new Button { Text = "取消", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            Controls.Add(lstTmp);
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            cmdOK.Click += cmdOK_Click;
            lstTmp.DoubleClick += cmdOK_Click;
            Load += (s, e) => Sub_ListTmp();
        }

        /// <summary>Lists the templates of the bill type, the first one chosen.</summary>
        public void Sub_ListTmp()
        {
            Text = "打印模板 - " + sBillModel;
            OKTag = 0;
            sOpenTmp = "";
            string sDir = Path.Combine(ClsPub.AppPath, "Report");
            // A missing Report folder gives an empty list instead of an exception, and an empty
            // sBillName matches every .grf file.
            sFiles = Directory.Exists(sDir) ? Directory.GetFiles(sDir, sBillName + "*.grf").OrderBy(f => f).ToArray() : new string[0];
            lstTmp.Items.Clear();
            lstTmp.Items.AddRange(sFiles.Select(f => (object)Path.GetFileNameWithoutExtension(f)).ToArray());
            if (sFiles.Length > 0)
            {
                lstTmp.SelectedIndex = 0;
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // The index is -1 only when no template is listed, since Sub_ListTmp selects the first
            // one whenever any exists.
            if (lstTmp.SelectedIndex < 0)
            {
                MessageBox.Show("没有可用的打印模板！", "提示");
                return;
            }
            sOpenTmp = sFiles[lstTmp.SelectedIndex];
            OKTag = ClsPub.Enum_OKTag.OK;
            DialogResult = DialogResult.OK;
        }
    }
}
