/*
 * Prints a saved bill and previews its list, then checks the text the report produces. The bill's
 * print writes a text file in ClsPub.AppPath's Report folder. That file has the title, "label:
 * value" header lines, a blank line, a tab-separated caption row and one line per entry. The list
 * preview's text is taken from its modal window through Ui.OnModal. PrintWithFirstTemplate is
 * internal so that other test classes can use it too.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pub_Class;
using Xunit;

namespace DORRENOR.Tests
{
    /// <summary>Preview and print through the Grid++Report stand-in, from a bill form and from its list.</summary>
    public class ReportTests
    {
        static void Click(Form f, string sItem)
        {
            // Only non-public instance fields are searched, so the name must be a private designer
            // field.
            Ui.Run(() => ((ToolStripItem)f.GetType().GetField(sItem, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick());
            Ui.Settle(100);
        }

        /// <summary>Clicks a print button, takes the first template in the template chooser, and returns what the
        /// preview window showed (or "" when no preview opened).</summary>
        internal static string PrintWithFirstTemplate(Form f, string sItem)
        {
            string sShown = "";
            // The handler answers the template chooser by pressing its AcceptButton. For any other
            // modal window, taken to be the preview, it keeps the text of its single TextBox and
            // then closes it.
            Ui.OnModal = m =>
            {
                if (m is BLL.Gy_OpenTmp)
                {
                    ((Button)m.AcceptButton).PerformClick();
                    return true;
                }
                // Single throws when the preview has anything other than exactly one TextBox.
                sShown = m.Controls.OfType<TextBox>().Single().Text;
                m.Close();
                return true;
            };
            // OnModal is cleared in finally, so later modal windows are not answered by this
            // handler.
            try { Click(f, sItem); }
            finally { Ui.OnModal = null; }
            return sShown;
        }

        [Fact]
        public void BillPrintsItsNumberHeaderAndEntriesAndItsListPreviewsTheListedRows()
        {
            // The file is deleted first, so reading it later proves that this print wrote it.
            string sFile = Path.Combine(ClsPub.AppPath, "Report", "7817_退房表.txt");
            File.Delete(sFile);
            OF_EmpRoomQuitBill f = Ui.Open(() => new OF_EmpRoomQuitBill { BillStatus = ClsPub.Enum_BillStatus.BillStatus_AddNew });
            string sBillNo = Ui.Get(() => f.Controls.Find("txtHBillNo", true)[0].Text);
            Click(f, "AddRow");
            // A second blank row is added on purpose, to check that empty entry rows are left out
            // of the print.
            Click(f, "AddRow");         // a blank entry row stays beside the filled one
            Ui.Run(() =>
            {
                Control c = f.Controls.Find("txtHManagerID", true)[0];
                c.Text = "张三";
                // The ids go straight into the Tags as longs, in place of what a picker would set.
                c.Tag = 1L;
                c = f.Controls.Find("txtHKeepID", true)[0];
                c.Text = "李四";
                c.Tag = 2L;
                f.Controls.Find("txtHRemark", true)[0].Text = "打印备注";
                DataGridView g = (DataGridView)f.Controls.Find("grdMain", true)[0];
                g.Rows[0].Cells[OF_EmpRoomQuitBill.HEmpIDCol].Value = 1L;
                g.Rows[0].Cells[OF_EmpRoomQuitBill.HEmpNameCol].Value = "张三";
                g.Rows[0].Cells[OF_EmpRoomQuitBill.HBuildingIDCol].Value = 1L;
                g.Rows[0].Cells[OF_EmpRoomQuitBill.HBuildingNameCol].Value = "一号楼";
                g.Rows[0].Cells[OF_EmpRoomQuitBill.HRemarkCol].Value = "钥匙已还";
            });
            Click(f, "bc");
            // This form's save message ends with the bill number.
            Assert.Equal("单据存盘完毕!单据号:" + sBillNo, Ui.LastMessage());
            PrintWithFirstTemplate(f, "dy");
            Ui.Run(() => f.Close());

            string[] sLines = File.ReadAllLines(sFile);
            Assert.Equal("退房表", sLines[0]);
            Assert.Contains("单据号: " + sBillNo, sLines);
            Assert.Contains("表头备注: 打印备注", sLines);
            // Skips to the first blank line. The line after it holds the column captions, and
            // every later line is an entry. Looking up each caption's index finds the matching
            // cell in the entry, so the checks do not depend on column order.
            string[] sColumns = sLines.SkipWhile(l => l != "").ElementAt(1).Split('\t');
            string[] sEntries = sLines.SkipWhile(l => l != "").Skip(2).ToArray();
            Assert.Single(sEntries);    // the blank entry rows are left out
            string[] sEntry = sEntries[0].Split('\t');
            Assert.Equal("张三", sEntry[Array.IndexOf(sColumns, "退房人")]);
            Assert.Equal("钥匙已还", sEntry[Array.IndexOf(sColumns, "备注")]);

            long lngID = Convert.ToInt64(new SQLHelper.ClsCN().Query("select HInterID from OF_EmpRoomQuitBillMain where HBillNo=@p0", sBillNo).Rows[0][0]);
            // sDlgWhere limits the list to this bill's hmainid.
            OF_EmpRoomQuitBillList oList = Ui.Open(() => new OF_EmpRoomQuitBillList { sDlgWhere = " and hmainid=" + lngID });
            Ui.Settle(400);
            string sShown = PrintWithFirstTemplate(oList, "yl");
            Ui.Run(() => oList.Close());
            Assert.StartsWith("退房表", sShown);
            Assert.DoesNotContain("单据号: ", sShown);   // a list sets no header fields
            // The preview text is split on CRLF and skipped up to the caption row that contains
            // the 单据号 column. The row after it is the listed bill.
            string[] sRows = sShown.Split(new[] { "\r\n" }, StringSplitOptions.None).SkipWhile(s => !s.Contains("单据号\t")).ToArray();
            string[] sListColumns = sRows[0].Split('\t');
            Assert.Equal(sBillNo, sRows[1].Split('\t')[Array.IndexOf(sListColumns, "单据号")]);
            Assert.Equal("一号楼", sRows[1].Split('\t')[Array.IndexOf(sListColumns, "原楼号")]);
        }

        [Fact]
        public void OaBillPrintsItsReceiversAsEntryRows()
        {
            string sFile = Path.Combine(ClsPub.AppPath, "Report", "4507_公司文件.txt");
            File.Delete(sFile);
            OA_ComFileBill f = Ui.Open(() => new OA_ComFileBill());
            // Waits up to 50 times 100 ms for the bill number.
            for (int i = 0; i < 50 && Ui.Get(() => f.Controls.Find("txtHBillNo", true)[0].Text) == ""; i++)
            {
                Ui.Settle(100);     // the form numbers a new bill from its start-up timer
            }
            Click(f, "AddRow");
            Ui.Run(() =>
            {
                Control c = f.Controls.Find("txtHSendMan", true)[0];
                c.Text = "张三";
                // This form's Tags are set as strings, unlike the long Tags used on the other
                // form.
                c.Tag = "1";
                c = f.Controls.Find("txtHDeptID", true)[0];
                c.Text = "行政部";
                c.Tag = "1";
                DataGridView g = (DataGridView)f.Controls.Find("grdMain", true)[0];
                g.Rows[0].Cells[OA_ComFileBill.HReceiveManCol].Value = 2L;
                g.Rows[0].Cells[OA_ComFileBill.HReceiveManNameCol].Value = "李四";
            });
            string sBillNo = Ui.Get(() => f.Controls.Find("txtHBillNo", true)[0].Text);
            Click(f, "bc");
            PrintWithFirstTemplate(f, "dy");
            Ui.Run(() => f.Close());

            string[] sLines = File.ReadAllLines(sFile);
            Assert.Contains("单据号: " + sBillNo, sLines);
            Assert.Contains("申请部门: 行政部", sLines);
            // Exactly one entry line must follow the caption row: the single receiver.
            Assert.Single(sLines.SkipWhile(l => l != "").Skip(2));
            // Padding the last line with tabs lets 李四 be matched as a whole cell in any position,
            // the first and last included.
            Assert.Contains("\t李四\t", "\t" + sLines.Last() + "\t");
        }
    }
}
