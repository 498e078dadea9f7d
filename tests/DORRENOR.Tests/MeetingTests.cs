/*
 * Exercises the meeting-item list, meeting bills, feedback import and the address book by pressing
 * their buttons. The handlers assigned to OnModal fill each dialog's text boxes and click its OK
 * button. Results are checked in the database through ClsCN and in the last message shown. Grid
 * rows are made current by value with Select, and tree nodes are chosen by invoking the form's
 * private click handler. Tests rely on fixed names such as M01 and 行政部, and on values built from
 * DateTime.Now.Ticks.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SQLHelper;
using Xunit;

namespace DORRENOR.Tests
{
    public class MeetingTests
    {
        static DataTable Query(string sSql, params object[] oValues)
        {
            return new ClsCN().Query(sSql, oValues);
        }

        static void Select(DataGridView oGrid, string sColumn, object oValue)
        {
            Ui.Run(() =>
            {
                // Comparing through ToString lets a long ID match however the cell boxes it. A
                // null cell value throws, and First throws when no row matches.
                DataGridViewRow oRow = oGrid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[sColumn].Value.ToString() == oValue.ToString());
                // Moving CurrentCell makes this the current row, which the following press is
                // expected to act on.
                oGrid.CurrentCell = oRow.Cells[sColumn];
            });
        }

        static void Fill(Form f, string sName, string sText)
        {
            // Only TextBox matches count. Find searches all child controls, and First throws when
            // no text box has the name.
            f.Controls.Find(sName, true).OfType<TextBox>().First().Text = sText;
        }

        [Fact]
        public void MeetingItemIsAddedAndEditedAndNeedsItsName()
        {
            frm_MeetingItemList oList = Ui.Open(() => new frm_MeetingItemList());
            // Inside one dialog, the handler first confirms with an empty name to get the refusal,
            // then fills the name and confirms again.
            Ui.OnModal = f =>
            {
                Fill(f, "txtHMeetNumber", "M01");
                Fill(f, "txtHMeet", "");
                ((Button)f.Controls.Find("cmdOK", true)[0]).PerformClick();
                Assert.Equal("没有录入项目名称", Ui.LastMessage());
                Fill(f, "txtHMeet", "周会");
                ((Button)f.Controls.Find("cmdOK", true)[0]).PerformClick();
                return true;
            };
            Ui.Click(oList, "xz");
            Assert.Equal("新增成功！", Ui.LastMessage());
            Assert.Equal("周会", Query("select HName from oa_meetingitem where HNumber='M01'").Rows[0][0]);

            // Select takes the grid's column names, such as 项目代码 for the code column.
            Select(Ui.Find<DataGridView>(oList, "grdmain"), "项目代码", "M01");
            Ui.OnModal = f =>
            {
                Fill(f, "txtHMeet", "周例会");
                ((Button)f.Controls.Find("cmdOK", true)[0]).PerformClick();
                return true;
            };
            Ui.Click(oList, "dj");
            Ui.OnModal = null;
            Assert.Equal("周例会", Query("select HName from oa_meetingitem where HNumber='M01'").Rows[0][0]);

            DataGridView oGrid = Ui.Find<DataGridView>(oList, "grdmain");
            // The file checked sits under the application path in GridView and ends in _admin.
            string sLayout = Path.Combine(Pub_Class.ClsPub.AppPath, "GridView", "frm_MeetingItemList_admin.txt");
            Ui.Run(() => oGrid.Columns["项目名称"].Width = 150);
            Ui.Click(oList, "bclk");
            // Each column is written as its name and width separated by tabs, as 项目名称\t150\t
            // shows.
            Assert.Contains("项目名称\t150\t", File.ReadAllText(sLayout));
            Ui.Click(oList, "mrlk");
            // After mrlk, the width is back to 100 both in the grid and in the rewritten file.
            Assert.Equal(100, Ui.Get(() => oGrid.Columns["项目名称"].Width));
            Assert.Contains("项目名称\t100\t", File.ReadAllText(sLayout));
            Ui.Run(() => oList.Close());
        }

        [Fact]
        public void MeetingIsAddedApprovedUnapprovedAndDeletedFromTheMainWindow()
        {
            // Appending the ticks gives this bill a context that no earlier run shares, so
            // Assert.Single can require exactly one match.
            string sContext = "讨论样品延期" + System.DateTime.Now.Ticks;
            FrmMain oMain = Ui.Open(() => new FrmMain());
            Form oList = Ui.Get(() => oMain.OpenScreen("会议"));
            Ui.Settle();
            Ui.OnModal = f =>
            {
                frm_MeetingBill b = (frm_MeetingBill)f;
                if (b.cmbHMeetID.Items.Count == 0)
                {
                    return true; // not filled yet: looked at again on the next tick
                }
                // The first meeting item is taken, and the other fields are set directly on the
                // bill's public controls.
                b.cmbHMeetID.SelectedIndex = 0;
                b.txtHItemModel.Text = "XK-20";
                b.txtHContext.Text = sContext;
                b.cmdOK.PerformClick();
                return true;
            };
            Ui.Click(oList, "xz");
            Ui.OnModal = null;
            DataTable oBill = Query("select HInterID from oa_meetingbill where HContext=@p0", sContext);
            Assert.Single(oBill.Rows);
            long lngID = (long)oBill.Rows[0][0];

            DataGridView oGrid = Ui.Find<DataGridView>(oList, "grdMain");
            // The bill is made current again before each press.
            Select(oGrid, "HInterID", lngID);
            Ui.Click(oList, "sh");
            Assert.Equal("admin", Query("select HChecker from oa_meetingbill where HInterID=@p0", lngID).Rows[0][0]);
            Select(oGrid, "HInterID", lngID);
            Ui.Click(oList, "qsh");
            // Unapproving leaves HChecker as an empty string, not NULL.
            Assert.Equal("", Query("select HChecker from oa_meetingbill where HInterID=@p0", lngID).Rows[0][0]);
            string sFile = Path.Combine(Path.GetTempPath(), "meetings.xls");
            // The old file is removed first so the content check cannot pass on an earlier export.
            File.Delete(sFile);
            Ui.OnModal = f => Ui.ChooseFile(f, sFile, "Save");
            Ui.Click(oList, "dc");
            Ui.OnModal = null;
            Assert.Equal("导出完毕！", Ui.LastMessage());
            Assert.Contains(sContext, File.ReadAllText(sFile));
            Select(oGrid, "HInterID", lngID);
            Ui.Click(oList, "sc");
            Assert.Empty(Query("select 1 from oa_meetingbill where HInterID=@p0", lngID).Rows);
            Ui.Run(() => { oList.Close(); oMain.Close(); });
        }

        [Fact]
        public void OpenFeedbackIsBroughtIntoTodaysMeeting()
        {
            // The ticks are reduced modulo 10^9 so the feedback ID stays below one billion and
            // still differs between runs.
            long lngFK = System.DateTime.Now.Ticks % 1000000000;
            // The row is inserted directly and dated now(), so it counts for today, which the
            // query through HDate=current_date checks.
            new ClsCN().Execute("insert into oa_fkmain (id, operator, context, itemmodel, opdate) values (@p0, 'guest', '样品破损', 'XK-21', now())", lngFK);
            frm_MeetingBilllist oList = Ui.Open(() => new frm_MeetingBilllist());
            Ui.Click(oList, "dy");
            Assert.Equal("导入成功！", Ui.LastMessage());
            DataTable oRows = Query("select HType, HItemModel, HContext from oa_meetingbill where HFKID=@p0 and HDate=current_date", lngFK);
            Assert.Single(oRows.Rows);
            // HType comes back as the string "1". The item model is carried over from the
            // feedback.
            Assert.Equal("1", oRows.Rows[0]["HType"]);
            Assert.Equal("XK-21", oRows.Rows[0]["HItemModel"]);
            Ui.Run(() => oList.Close());
        }

        [Fact]
        public void DepartmentAndAddressBookEntryAreAddedEditedFilteredAndDeleted()
        {
            frm_txl1 oBook = Ui.Open(() => new frm_txl1());
            Ui.OnModal = f =>
            {
                Fill(f, "txtFnumber", "09");
                Fill(f, "txtFname", "");
                ((Button)f.Controls.Find("cmdOk", true)[0]).PerformClick();
                Assert.Equal("部门名称不能为空！", Ui.LastMessage());
                Fill(f, "txtFname", "行政部");
                ((Button)f.Controls.Find("cmdOk", true)[0]).PerformClick();
                return true;
            };
            Ui.Click(oBook, "jz");
            // The department's ID is read back by name, so 行政部 must be unique in deptlist.
            long lngDept = (long)Query("select fitemid from deptlist where Fname='行政部'").Rows[0][0];

            TreeView oTree = Ui.Find<TreeView>(oBook, "TreeView");
            Ui.Run(() =>
            {
                // Department nodes sit under the first root node, keyed "T" plus the ID; fitemid 5
                // would give T5. The handler is invoked as a left click on that node.
                TreeNode oNode = oTree.Nodes[0].Nodes["T" + lngDept];
                typeof(frm_txl1).GetMethod("TreeView_NodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(oBook, new object[] { oTree, new TreeNodeMouseClickEventArgs(oNode, MouseButtons.Left, 1, 0, 0) });
            });
            Ui.OnModal = f =>
            {
                Fill(f, "txtFnumber", "0901");
                Fill(f, "txtFname", "张三");
                Fill(f, "txtMobile", "13800000000");
                ((Button)f.Controls.Find("cmdOK", true)[0]).PerformClick();
                return true;
            };
            Ui.Click(oBook, "xz");
            DataGridView oGrid = Ui.Find<DataGridView>(oBook, "grdMain");
            // One row is expected, which assumes the department held no other entries.
            Assert.Equal(1, Ui.Get(() => oGrid.Rows.Count));
            Assert.Equal("张三", Ui.Get(() => oGrid.Rows[0].Cells["姓名"].Value));

            Ui.OnModal = f =>
            {
                Assert.Equal("13800000000", f.Controls.Find("txtMobile", true)[0].Text);
                Fill(f, "txtMobile", "13900000000");
                ((Button)f.Controls.Find("cmdOK", true)[0]).PerformClick();
                return true;
            };
            Ui.Click(oBook, "xg");
            Ui.OnModal = null;
            // The mobile is looked up through the department's ID, which ties the entry to the
            // clicked department.
            Assert.Equal("13900000000", Query("select Mobile from EmployeeCon where Deptid=@p0", lngDept).Rows[0][0]);

            Ui.Click(oBook, "sc");
            Assert.Equal("职员信息已删除", Ui.LastMessage());
            // Only the entry is removed here; the department row stays.
            Assert.Empty(Query("select 1 from EmployeeCon where Deptid=@p0", lngDept).Rows);
            Ui.Run(() => oBook.Close());
        }

        [Fact]
        public void DepartmentIsDeletedAndTheRootIsNot()
        {
            frm_txl1 oBook = Ui.Open(() => new frm_txl1());
            Ui.OnModal = f =>
            {
                Fill(f, "txtFnumber", "08");
                Fill(f, "txtFname", "后勤部");
                ((Button)f.Controls.Find("cmdOk", true)[0]).PerformClick();
                return true;
            };
            Ui.Click(oBook, "jz");
            Ui.OnModal = null;
            long lngDept = (long)Query("select fitemid from deptlist where Fname='后勤部'").Rows[0][0];
            TreeView oTree = Ui.Find<TreeView>(oBook, "TreeView");
            MethodInfo oClick = typeof(frm_txl1).GetMethod("TreeView_NodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // The root node is clicked first so that the refusal message can be checked before any
            // real deletion.
            Ui.Run(() => oClick.Invoke(oBook, new object[] { oTree, new TreeNodeMouseClickEventArgs(oTree.Nodes[0], MouseButtons.Left, 1, 0, 0) }));
            Ui.Click(oBook, "sz");
            Assert.Equal("此节点不可删除！", Ui.LastMessage());

            Ui.Run(() => oClick.Invoke(oBook, new object[] { oTree, new TreeNodeMouseClickEventArgs(oTree.Nodes[0].Nodes["T" + lngDept], MouseButtons.Left, 1, 0, 0) }));
            Ui.Click(oBook, "sz");
            Assert.Empty(Query("select 1 from deptlist where fitemid=@p0", lngDept).Rows);
            // The department's node must also be gone from the tree, while deptlist still holds
            // rows.
            Assert.False(Ui.Get(() => oTree.Nodes[0].Nodes.ContainsKey("T" + lngDept)));
            Assert.NotEmpty(Query("select 1 from deptlist").Rows);
            Ui.Run(() => oBook.Close());
        }
    }
}
