/*
 * Exercises the feedback, announcement, meeting notice, company file, forum, chat and work contact
 * screens by driving their controls as a user would, then checks both what the screens show and
 * the rows left in the database. The static helpers open forms, type into boxes, click,
 * double-click grid rows and switch the current operator, and the tests combine them in sequences
 * of sending, listing, opening, answering and deleting. Records are found again by unique subjects
 * or fixed ids. Each As block restores the operator to "admin", which every test assumes as the
 * default sender and viewer.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace DORRENOR.Tests
{
    /// <summary>Feedback, announcements, forum, chat and work contact bills, driven through their screens.</summary>
    public class FeedbackTests
    {
        static DataTable Query(string sSql, params object[] oValues)
        {
            return new ClsCN().Query(sSql, oValues);
        }

        /// <summary>
        /// Finds the control by name anywhere on the form and replaces its Text inside Ui.Run, so
        /// any TextChanged handlers of the screen fire as they would for typing.
        /// </summary>
        static void Set(Form oForm, string sControl, string sText)
        {
            Ui.Run(() => Ui.Find<Control>(oForm, sControl).Text = sText);
        }

        /// <summary>A double click on a grid's row, as the user does it.</summary>
        static void DoubleClick(DataGridView oGrid, int iRow)
        {
            // The grid's current cell must be a visible cell, because WinForms refuses to make a
            // cell of a hidden column current; the first visible one of the row is taken.
            // Control.OnDoubleClick is protected, so it is reached by reflection and raises the
            // grid's DoubleClick event as a real double click would, with the row already
            // selected.
            Ui.Run(() =>
            {
                oGrid.CurrentCell = oGrid.Rows[iRow].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGrid, new object[] { EventArgs.Empty });
            });
            // The handler usually opens another form, so the caller waits with Ui.Settle before
            // looking for it.
            Ui.Settle();
        }

        /// <summary>
        /// Relies on the newest form of type T being last in Application.OpenForms, so it returns
        /// the form that the action just before opened; it throws if no such form is open.
        /// </summary>
        static T Last<T>() where T : Form
        {
            return Ui.Get(() => Application.OpenForms.OfType<T>().Last());
        }

        /// <summary>
        /// Switches ClsPub.CurUserName for the length of the action only; the finally block puts
        /// "admin" back even when an assertion inside fails, so the next test still starts as
        /// admin.
        /// </summary>
        static void As(string sUser, Action a)
        {
            ClsPub.CurUserName = sUser;
            try { a(); }
            finally { ClsPub.CurUserName = "admin"; }
        }

        /// <summary>
        /// Compares cell text with the value's text, so a long id 42 matches a cell holding 42 of
        /// any numeric type; a null cell never matches, and First throws when no row holds the
        /// value.
        /// </summary>
        static int RowOf(DataGridView oGrid, string sColumn, object oValue)
        {
            return Ui.Get(() => oGrid.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells[sColumn].Value?.ToString(), oValue.ToString())).Index);
        }

        /// <summary>Opens a list, finds the row whose column holds the value and double-clicks it: the view it opens.</summary>
        static T OpenFromList<T>(Func<Form> fList, string sColumn, long lID) where T : Form
        {
            // The list is opened by the factory, which may build it directly or through the main
            // window's OpenScreen.
            Form oList = Ui.Open(fList);
            // Lists name their grid either grdMain or grdmain; both searches are joined and the
            // first hit is taken.
            DataGridView oGrid = Ui.Get(() => (DataGridView)oList.Controls.Find("grdMain", true).Concat(oList.Controls.Find("grdmain", true)).First());
            DoubleClick(oGrid, RowOf(oGrid, sColumn, lID));
            // The list is closed once the row has been double-clicked; the view it opened stays
            // open and is then fetched as the newest form of type T.
            Ui.Run(() => oList.Close());
            return Last<T>();
        }

        /// <summary>Adds a file with 添加, picked as a user picks it, and deletes its row at once with 删除.</summary>
        static void AttachAndDelete(Form oView, string sName)
        {
            // The file is written to the temp folder under the given name, and that name later
            // finds both its grid row and its OA_Accessories row.
            string sFile = Path.Combine(Path.GetTempPath(), sName);
            File.WriteAllText(sFile, "added");
            // While the add button runs, any modal dialog is answered by choosing the temp file
            // with the Open button; the handler is cleared straight after so later dialogs are not
            // answered with this file.
            Ui.OnModal = f => Ui.ChooseFile(f, sFile, "Open");
            Ui.Click(oView, "cmdAdd");
            Ui.OnModal = null;
            DataGridView oFJ = Ui.Find<DataGridView>(oView, "grdFJ");
            // The row is found by its first cell holding the file name and made current, since the
            // delete button works on the current row.
            Ui.Run(() => oFJ.CurrentCell = oFJ.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == sName).Cells[0]);
            Ui.Click(oView, "cmdDel");
            // No attachment row of this file name may remain in OA_Accessories for any record,
            // which is why each caller uses a name of its own.
            Assert.Empty(Query("select 1 from OA_Accessories where FFileName=@p0", sName).Rows);
        }

        [Fact]
        public void FeedbackIsSentListedReadAnsweredAndClosed()
        {
            string sFile = Path.Combine(Path.GetTempPath(), "fk_attach.txt");
            File.WriteAllText(sFile, "attached");
            // a subject too long to store is not sent, and the form stays open with the entry
            string sLong = new string('长', 501);
            frmFK oLong = Ui.Open(() => new frmFK());
            Set(oLong, "txtHContext", sLong);
            Set(oLong, "txtHReceiveMan", "guest");
            Ui.Click(oLong, "cmdSend");
            Assert.StartsWith("发送失败!原因:", Ui.LastMessage());
            // The form stays visible after the failure, so the user keeps the entry, and nothing
            // reaches oa_fksub.
            Assert.True(Ui.Get(() => oLong.Visible));
            Assert.Empty(Query("select 1 from oa_fksub where context=@p0", sLong).Rows);
            Ui.Run(() => oLong.Close());

            frmFK oFK = Ui.Open(() => new frmFK());
            Set(oFK, "txtHContext", "FK subject");
            Set(oFK, "txtHReceiveMan", "guest");
            // An attachment row holds the shown name, the full path and the uploader, in that
            // column order.
            Ui.Run(() => Ui.Find<DataGridView>(oFK, "grdMain").Rows.Add("fk_attach.txt", sFile, "admin"));
            Ui.Click(oFK, "cmdSend");
            // The id is read back by the unique subject, because the form does not return it.
            long lID = (long)Query("select id from oa_fkmain where context='FK subject'").Rows[0][0];

            As("guest", () =>
            {
                frmFKList oList = Ui.Open(() => new frmFKList());
                DataGridView oGrid = Ui.Find<DataGridView>(oList, "grdMain");
                // The receiver first sees the status 未阅; opening the record through the list must
                // then set isread to 1.
                Assert.Equal("未阅", Ui.Get(() => oGrid.Rows[RowOf(oGrid, "ID", lID)].Cells["状态"].Value));
                DoubleClick(oGrid, RowOf(oGrid, "ID", lID));
                frmFKView oView = Last<frmFKView>();
                Assert.Equal("FK subject", Ui.Find<TextBox>(oView, "txtHContext").Text);
                Assert.Equal(1, Query("select isread from oa_fkmain where id=@p0", lID).Rows[0][0]);

                // The answer is sent with cmdSend and the closing note with button3; both are
                // written into txtContext_New first.
                Set(oView, "txtContext_New", "FK answer");
                Ui.Click(oView, "cmdSend");
                Set(oView, "txtContext_New", "FK closed");
                Ui.Click(oView, "button3");
                // After the answer and the closing, both isback and isend are 1, and the view's
                // grid shows the two entries as two rows.
                DataRow oRow = Query("select isback,isend from oa_fkmain where id=@p0", lID).Rows[0];
                Assert.Equal(1, oRow["isback"]);
                Assert.Equal(1, oRow["isend"]);
                Assert.Equal(2, Ui.Find<DataGridView>(oView, "grdMain").RowCount);

                DataGridView oFJ = Ui.Find<DataGridView>(oView, "grdFJ");
                try { DoubleClick(oFJ, 0); } catch (Exception) { }
                // Double-clicking the attachment row must leave the stored file under the a folder
                // of the application path with its original content.
                Assert.Equal("attached", File.ReadAllText(Path.Combine(ClsPub.AppPath, "a", "fk_attach.txt")));
                AttachAndDelete(oView, "photo2.txt");
                // photo2.txt was added and deleted again, so only the attachment sent with the
                // feedback remains for this id.
                Assert.Single(Query("select 1 from OA_Accessories where FFileID=@p0", lID).Rows);

                Ui.Run(() => { oList.Close(); oView.Close(); });
                // A list opened again reads the status afresh, and a closed feedback shows as 结案.
                frmFKList oAgain = Ui.Open(() => new frmFKList());
                DataGridView oAgainGrid = Ui.Find<DataGridView>(oAgain, "grdMain");
                Assert.Equal("结案", Ui.Get(() => oAgainGrid.Rows[RowOf(oAgainGrid, "ID", lID)].Cells["状态"].Value));
                Ui.Run(() => oAgain.Close());
            });
        }

        [Fact]
        public void FeedbackIsHastenedForwardedAndDeletedByItsSender()
        {
            frmFK oFK = Ui.Open(() => new frmFK());
            Set(oFK, "txtHContext", "FK hasten");
            Set(oFK, "txtHReceiveMan", "guest");
            Ui.Click(oFK, "cmdSend");
            long lID = (long)Query("select id from oa_fkmain where context='FK hasten'").Rows[0][0];
            // isread is forced to 1 so that hastening can be seen to set it back to 0, marking the
            // record unread again for its receiver.
            new ClsCN().Execute("update oa_fkmain set isread=1 where id=@p0", lID);

            frmFKView oView = Ui.Open(() => new frmFKView { ID = lID });
            Ui.Click(oView, "cmdHasten");
            DataRow oRow = Query("select hasten,isread from oa_fkmain where id=@p0", lID).Rows[0];
            Assert.Equal(1, oRow["hasten"]);
            Assert.Equal(0, oRow["isread"]);
            Set(oView, "txtRtransmitMan", "admin");
            // Forwarding to admin adds a receiver row; the row for admin must carry subid 2.
            Ui.Click(oView, "button2");
            Assert.Equal(2, Query("select max(subid) from oa_fksub2 where mainid=@p0 and roperator='admin'", lID).Rows[0][0]);
            // The sender deletes with button1, which must remove both the main row and every
            // forwarding row of the id.
            Ui.Click(oView, "button1");
            Assert.Equal("删除成功！", Ui.LastMessage());
            Assert.Empty(Query("select id from oa_fkmain where id=@p0", lID).Rows);
            Assert.Empty(Query("select mainid from oa_fksub2 where mainid=@p0", lID).Rows);
        }

        [Fact]
        public void ErrorTypeIsAddedFromTheFeedbackList()
        {
            frmFKList oList = Ui.Open(() => new frmFKList());
            // The yl button of the feedback list opens the error type screen; Ui.Settle lets it
            // appear before Last looks for it.
            Ui.Click(oList, "yl");
            Ui.Settle();
            BaseSet.Gy_ErrType oTypes = Last<BaseSet.Gy_ErrType>();
            Ui.Run(() =>
            {
                ((DataTable)oTypes.grdMain.DataSource).Rows.Add(null, "09", "来料异常");
                oTypes.cmdSave.PerformClick();
            });
            // The saved type is found in Gy_ErrType by its number.
            Assert.Equal("来料异常", Query("select HName from Gy_ErrType where HNumber='09'").Rows[0][0]);
            Ui.Run(() => { oTypes.Close(); oList.Close(); });
        }

        [Fact]
        public void AnnouncementIsPublishedListedReadAndEdited()
        {
            frmGG3 oGG = Ui.Open(() => new frmGG3());
            Set(oGG, "txtTM", "GG3 subject");
            Set(oGG, "txtEmp", "guest");
            Ui.Click(oGG, "cmdSend");
            long lID = (long)Query("select id from oa_gg3 where tm='GG3 subject'").Rows[0][0];

            As("guest", () =>
            {
                frmGGView3 oView = OpenFromList<frmGGView3>(() => new frmGGList3(), "id", lID);
                // After the receiver opens the announcement once, one reader is counted, and the
                // save button stays hidden because the receiver did not publish it.
                Assert.Equal("已有 1 人阅读", Ui.Get(() => oView.lblNum.Text));
                Assert.False(Ui.Get(() => oView.cmdSave.Visible));
                // The receiver's row in oa_gg3sub is marked read by the opening itself.
                Assert.Equal(1, Query("select isread from oa_gg3sub where mainid=@p0 and roperator='guest'", lID).Rows[0][0]);
            });
            frmGGView3 oEdit = OpenFromList<frmGGView3>(() => new frmGGList3(), "id", lID);
            // When the publisher opens it too the count becomes 2, so each operator who opens it
            // is counted once.
            Assert.Equal("已有 2 人阅读", Ui.Get(() => oEdit.lblNum.Text));
            // The publisher can change the subject and save it; the new text must reach oa_gg3.
            Ui.Run(() => { oEdit.txtTM.Text = "GG3 changed"; oEdit.cmdSave.PerformClick(); });
            Assert.Equal("GG3 changed", Query("select tm from oa_gg3 where id=@p0", lID).Rows[0][0]);
        }

        /// <summary>Sets a picked item's box as its picker does: the name as text, the id in its Tag.</summary>
        static void Pick(Form oForm, string sControl, string sTable, string sName)
        {
            // Pick does not go through Ui.Run itself, so callers run it inside a Ui.Run block, as
            // SaveNotice does.
            Control c = oForm.Controls.Find(sControl, true)[0];
            c.Text = sName;
            // The id is looked up by the name in the given table and stored as text in Tag, as the
            // picker leaves it; a name missing from the table makes Rows[0] throw.
            c.Tag = Query("select HItemID from " + sTable + " where HName=@p0", sName).Rows[0][0].ToString();
        }

        /// <summary>
        /// Saves a bill opened from the main window, sent by 张三 of 行政部 to admin and guest with the fields that
        /// oFill sets, with one attachment; returns the bill form and its internal id.
        /// </summary>
        static Form SaveNotice(string sCaption, string sTable, out long lID, Action<Form> oFill)
        {
            // The bill is opened from a main window by its caption, and Ui.Settle lets it finish
            // loading before its boxes are filled.
            FrmMain oMain = Ui.Get(() => new FrmMain());
            Form oBill = Ui.Get(() => oMain.OpenScreen(sCaption));
            Ui.Settle();
            Ui.Run(() =>
            {
                // The sender, the department and the receivers admin and guest are set before
                // oFill, so oFill can overwrite any of them, as the company file test does with
                // the receivers.
                Pick(oBill, "txtHSendMan", "Gy_Employee", "张三");
                Pick(oBill, "txtHDeptID", "Gy_Department", "行政部");
                Ui.Find<Control>(oBill, "txtHReceiveMan").Text = "admin,guest";
                oFill(oBill);
            });
            // The bill number is read before saving, because the save message must end with it and
            // the internal id is then looked up by it.
            string sBillNo = Ui.Get(() => Ui.Find<Control>(oBill, "txtHBillNo").Text);
            Ui.Click(oBill, "bc");
            Assert.Equal("单据存盘完毕!单据号:" + sBillNo, Ui.LastMessage());
            lID = (long)Query("select HInterID from " + sTable + " where HBillNo=@p0", sBillNo).Rows[0][0];
            string sFile = Path.Combine(Path.GetTempPath(), "notice.txt");
            File.WriteAllText(sFile, "notice");
            // One attachment is stored for the new id straight through the file control class, not
            // through the screen.
            Assert.True(new BLL.ClsXt_FileCtrl().LoadUpFile(lID, 1, sFile, 0, "notice.txt", "admin"));
            return oBill;
        }

        /// <summary>The ids that a list shows, with the radio button of the given name chosen first.</summary>
        static long[] Listed(Form oList, string sRadio = null)
        {
            if (sRadio != null)
            {
                // The first radio button of that name is chosen, and the grid is read only after
                // Ui.Settle.
                Ui.Run(() => oList.Controls.Find(sRadio, true).OfType<RadioButton>().First().Checked = true);
                Ui.Settle();
            }
            DataGridView oGrid = Ui.Find<DataGridView>(oList, "grdMain");
            // Convert.ToInt64 takes whatever numeric type the id column holds; a null cell would
            // read as 0.
            return Ui.Get(() => oGrid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt64(r.Cells["id"].Value)).ToArray());
        }

        static Form OpenFromMain(string sCaption)
        {
            // Each call builds a new main window and returns the screen it opens for the caption.
            return Ui.Open(() => new FrmMain().OpenScreen(sCaption));
        }

        [Fact]
        public void MeetingNoticeReachesItsListsAndItsReceivers()
        {
            long lID;
            Form oBill = SaveNotice("会议通知", "OA_MeetNotifyBillMain", out lID, f =>
            {
                Pick(f, "txtHManager", "Gy_Employee", "李四");
                Pick(f, "txtHNoteMan", "Gy_Employee", "王五");
                Set(f, "txtHContext", "月度会议");
                Set(f, "txtHAddr", "三楼");
            });
            // The saved bill is edited with xg, given a summary and saved again with bc, so the
            // view later shows the summary too.
            Ui.Click(oBill, "xg");
            Set(oBill, "txtHSummary", "纪要");
            Ui.Click(oBill, "bc");
            // One receiver row is stored for each name of the receiver box, in the order typed:
            // "admin,guest" gives admin then guest by subid.
            Assert.Equal(new object[] { "admin", "guest" }, Query("select roperator from oa_gg1sub where mainid=@p0 order by subid", lID).Rows.Cast<DataRow>().Select(r => r[0]).ToArray());
            Form oAll = OpenFromMain("公告列表");
            // The meeting notice appears in the announcement list with no radio button changed.
            Assert.Contains(lID, Listed(oAll));
            Ui.Click(oAll, "tc");

            As("guest", () =>
            {
                // The receiver opens the notice from its own list; every field filled before
                // saving, the edited summary and the one attachment must be shown.
                Form oView = OpenFromList<frmGGView1>(() => OpenFromMain("会议通知列表"), "id", lID);
                Ui.Settle();
                Assert.Equal("月度会议", Ui.Find<TextBox>(oView, "txtContext").Text);
                Assert.Equal("李四", Ui.Find<TextBox>(oView, "txtManager").Text);
                Assert.Equal("王五", Ui.Find<TextBox>(oView, "txtHNoteMan").Text);
                Assert.Equal("三楼", Ui.Find<TextBox>(oView, "txtAddr").Text);
                Assert.Equal("纪要", Ui.Find<TextBox>(oView, "txtHSummary").Text);
                Assert.Equal(1, Ui.Get(() => Ui.Find<DataGridView>(oView, "grdFJ").RowCount));
                Assert.Equal(1, Query("select isread from oa_gg1sub where mainid=@p0 and roperator='guest'", lID).Rows[0][0]);
                Ui.Run(() => oView.Close());
            });

            // The sender deletes the bill with sc, after which the meeting notice list no longer
            // shows it.
            Ui.Click(oBill, "sc");
            Assert.DoesNotContain(lID, Listed(OpenFromMain("会议通知列表")));
        }

        [Fact]
        public void CompanyFileReachesItsListsAndItsReceivers()
        {
            long lID;
            Form oBill = SaveNotice("公司文件", "OA_ComFileBillMain", out lID, f =>
            {
                Set(f, "txtHContext", "年度计划");
                Set(f, "txtHWord", "行政");
                Set(f, "txtHMark", "12");
                Set(f, "txtHDescription", "全文");
                // This overwrites the receivers that SaveNotice set, since oFill runs after them.
                Set(f, "txtHReceiveMan", "guest,张三");
            });
            Form oAll = OpenFromMain("公告列表");
            // A company file is listed under OpGG2 and not under OpGG1 of the announcement list.
            Assert.DoesNotContain(lID, Listed(oAll, "OpGG1"));
            Assert.Contains(lID, Listed(oAll, "OpGG2"));
            Ui.Click(oAll, "tc");

            As("guest", () =>
            {
                Form oView = OpenFromList<frmGGView2>(() => OpenFromMain("公司文件列表"), "id", lID);
                Assert.Equal("年度计划", Ui.Find<TextBox>(oView, "txtTM").Text);
                Assert.Equal("行政", Ui.Find<TextBox>(oView, "txtZ").Text);
                Assert.Equal("12", Ui.Find<TextBox>(oView, "txtH").Text);
                Assert.Equal("全文", Ui.Find<TextBox>(oView, "txtDesc").Text);
                Assert.Equal("guest,张三", Ui.Find<TextBox>(oView, "txtEmp").Text);
                // After the first receiver opens it, the reader box names only that receiver and
                // the count is 1; the count is read from a text box, so it is compared as text.
                Assert.Equal("guest", Ui.Find<TextBox>(oView, "txtRead").Text);
                Assert.Equal("1", Ui.Find<TextBox>(oView, "txtlblNum").Text);
                Assert.Equal(1, Query("select isread from oa_gg2sub where mainid=@p0 and roperator='guest'", lID).Rows[0][0]);
                Ui.Run(() => Ui.Find<TabControl>(oView, "tabControl1").SelectedIndex = 1);
                // The receiver adds and deletes an attachment of its own name, which leaves the
                // stored one in place.
                AttachAndDelete(oView, "plan2.txt");
                Ui.Run(() => oView.Close());
            });
            // When the second receiver opens it, both names appear in reading order and the count
            // becomes 2, while the attachment grid still holds just the one file.
            As("张三", () =>
            {
                Form oView = OpenFromList<frmGGView2>(() => OpenFromMain("公司文件列表"), "id", lID);
                Assert.Equal("guest,张三", Ui.Find<TextBox>(oView, "txtRead").Text);
                Assert.Equal("2", Ui.Find<TextBox>(oView, "txtlblNum").Text);
                Assert.Equal(1, Ui.Get(() => Ui.Find<DataGridView>(oView, "grdFJ").RowCount));
                Ui.Run(() => oView.Close());
            });

            // Deleting with sc removes the company file from its list.
            Ui.Click(oBill, "sc");
            Assert.DoesNotContain(lID, Listed(OpenFromMain("公司文件列表")));
        }

        /// <summary>The sender of a meeting notice or an administrative announcement deletes it from its view.</summary>
        [Fact]
        public void MeetingNoticeIsListedReadAndDeleted()
        {
            // The main row's id and mainid differ on purpose: the list and view find the record by
            // id 9001, while its receiver rows are linked by mainid 9101.
            new ClsCN().Execute("insert into oa_gg1 (id,mainid,operator,maker,context,workdate,hedate,sdate,opdate) values (9001,9101,'admin','admin','GG1 subject',now(),now(),now(),now())");
            new ClsCN().Execute("insert into oa_gg1sub (mainid,subid,roperator) values (9101,1,'guest')");
            Form oView = OpenFromList<frmGGView1>(() => new frmGGList1(), "id", 9001);
            Assert.Equal("GG1 subject", Ui.Find<TextBox>(oView, "txtContext").Text);
            // lblNum shows 1 for the single receiver row.
            Assert.Equal("1", Ui.Find<TextBox>(oView, "lblNum").Text);
            // Command1 deletes the notice, which must remove the main row by id and the receiver
            // rows by mainid.
            Ui.Click(oView, "Command1");
            Assert.Empty(Query("select id from oa_gg1 where id=9001").Rows);
            Assert.Empty(Query("select mainid from oa_gg1sub where mainid=9101").Rows);
        }

        [Fact]
        public void AdministrativeAnnouncementIsListedReadAndDeleted()
        {
            new ClsCN().Execute("insert into oa_gg2 (id,mainid,operator,maker,tm,opdate) values (9002,9102,'admin','admin','GG2 subject',now())");
            new ClsCN().Execute("insert into oa_gg2sub (mainid,subid,roperator) values (9102,1,'guest')");
            Form oView = OpenFromList<frmGGView2>(() => new frmGGList2(), "id", 9002);
            Assert.Equal("GG2 subject", Ui.Find<TextBox>(oView, "txtTM").Text);
            // The reader box shows admin, the operator who opened the view.
            Assert.Equal("admin", Ui.Find<TextBox>(oView, "txtRead").Text);
            Ui.Click(oView, "Command1");
            Assert.Empty(Query("select id from oa_gg2 where id=9002").Rows);
            Assert.Empty(Query("select mainid from oa_gg2sub where mainid=9102").Rows);
        }

        [Fact]
        public void ForumTopicIsListedAndOpened()
        {
            new ClsCN().Execute("insert into oa_ltmain (operator,context,description,opdate) values ('guest','LT subject','LT text',now())");
            long lID = (long)Query("select id from oa_ltmain where context='LT subject'").Rows[0][0];
            // The forum list keeps the record id in a column named hid, not id.
            frmLTView oView = OpenFromList<frmLTView>(() => new frmLTList(), "hid", lID);
            Assert.Equal("LT text", Ui.Get(() => oView.txtDesc.Text));
            Ui.Run(() => oView.Close());
        }

        [Fact]
        public void OnlineOperatorsAreCountedAndAChatReachesTheOther()
        {
            // The CASE has no ELSE, so admin gets the current time and every other operator gets
            // NULL, leaving exactly one operator counted online.
            new ClsCN().Execute("update gy_czygl set logintime=case when czymc='admin' then getdate() end");
            frmQMsg oQMsg = Ui.Open(() => new frmQMsg());
            Assert.Equal("1", Ui.Find<Label>(oQMsg, "txtlblQty").Text);
            DataGridView oUsers = Ui.Find<DataGridView>(oQMsg, "grdMain");
            // The user column is found by the name frmQMsg exposes, and double-clicking guest
            // opens a chat form to guest.
            DoubleClick(oUsers, Ui.Get(() => oUsers.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[frmQMsg.czymcCol].Value == "guest").Index));
            frmSMsg oSend = Last<frmSMsg>();
            // Sending an empty message is refused with a prompt; the text is set afterwards and
            // sent again.
            Ui.Click(oSend, "button3");
            Assert.Equal("请填写回复内容！", Ui.LastMessage());
            Set(oSend, "txtMsg", "hello guest");
            Ui.Click(oSend, "button3");

            As("guest", () =>
            {
                // The receiver opens the chat from its own side, from guest to admin, and must see
                // the message in the 内容 column.
                frmSMsg oReceive = Ui.Open(() => new frmSMsg { fromoperator = "guest", tooperator = "admin" });
                Assert.Equal("hello guest", Ui.Get(() => Ui.Find<DataGridView>(oReceive, "grdmain").Rows[0].Cells["内容"].Value));
                // button1 opens the history list, whose first row names admin as the other user.
                Ui.Click(oReceive, "button1");
                Ui.Settle();
                QMsgList oHistory = Last<QMsgList>();
                Assert.Equal("admin", Ui.Get(() => Ui.Find<DataGridView>(oHistory, "grdmain").Rows[0].Cells["用户"].Value));
                Ui.Run(() => { oHistory.Close(); oReceive.Close(); });
            });
            Ui.Run(() => { oSend.Close(); oQMsg.Close(); });
        }

        [Fact]
        public void ChatMessagePopsUpAndOpensTheChatWithItsSender()
        {
            // chat_reader receives nothing from other tests, so its message is the only unread one
            // when its main window starts.
            frmSMsg oSend = Ui.Open(() => new frmSMsg { fromoperator = "admin", tooperator = "chat_reader" });
            Set(oSend, "txtMsg", "pop up");
            Ui.Click(oSend, "button3");
            Ui.Run(() => oSend.Close());

            // a receiver of its own, with nothing else unread; boxes that other tests' main windows opened are closed
            As("chat_reader", () =>
            {
                // Message boxes left open by other main windows are closed first, so Last finds
                // the box this main window opens.
                Ui.Run(() => Application.OpenForms.OfType<OA_MinMsgBox>().ToList().ForEach(f => f.Close()));
                FrmMain oMain = Ui.Open(() => new FrmMain());
                OA_MinMsgBox oBox = Last<OA_MinMsgBox>();
                Assert.Equal("pop up", Ui.Get(() => oBox.lblMessage.Text));
                Assert.Equal("发送人：admin", Ui.Get(() => oBox.lblMan.Text));
                // Showing the box marks the message as viewed in oa_msg.
                Assert.Equal(1, Query("select isview from oa_msg where tooperator='chat_reader'").Rows[0][0]);
                // A double click on the message label opens a chat back to the sender, with from
                // and to swapped, and hides the box.
                Ui.Run(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oBox.lblMessage, new object[] { EventArgs.Empty }));
                frmSMsg oChat = Last<frmSMsg>();
                Assert.Equal("admin", oChat.tooperator);
                Assert.Equal("chat_reader", oChat.fromoperator);
                Assert.False(Ui.Get(() => oBox.Visible));
                Ui.Run(() => { oChat.Close(); oMain.Close(); });
            });
        }

        [Fact]
        public void ChatFileIsReceivedAndRefused()
        {
            string sFile = Path.Combine(Path.GetTempPath(), "chat_file.txt");
            File.WriteAllText(sFile, "sent");
            // The file is stored straight through the file control class as sent by admin to
            // guest, so the receiver's chat lists it.
            Assert.True(new BLL.ClsXt_FileCtrl().LoadUpFile2(4, sFile, 0, "chat_file.txt", "admin", "guest", DateTime.Now.ToString(), 0));
            As("guest", () =>
            {
                frmSMsg oReceive = Ui.Open(() => new frmSMsg { fromoperator = "guest", tooperator = "admin" });
                DataGridView oFiles = Ui.Find<DataGridView>(oReceive, "grdJSFJ");
                // The file first shows as 未下载 in the status column named by frmSMsg.
                Assert.Equal("未下载", Ui.Get(() => oFiles.Rows[0].Cells[frmSMsg.HBillStatusJSCol].Value));
                Ui.Run(() => oFiles.CurrentCell = oFiles.Rows[0].Cells[0]);
                // With the file row current, button8 must set the stored HBillStatus of that file
                // to 2.
                Ui.Click(oReceive, "button8");
                Assert.Equal(2, Query("select HBillStatus from oa_PicBill where sFileName='chat_file.txt'").Rows[0][0]);
                // a message sent shows the chat again, with each file once
                Set(oReceive, "txtMsg", "got it");
                Ui.Click(oReceive, "button3");
                // After a message is sent the grid is filled again and must hold exactly as many
                // rows as admin has stored files for guest, so no file appears twice.
                Assert.Equal(Query("select 1 from oa_PicBill where operator='admin' and ROperator='guest'").Rows.Count, Ui.Get(() => oFiles.RowCount));
                Ui.Run(() => oReceive.Close());
            });
        }

        [Fact]
        public void FeedbackWithoutSubjectIsRefusedAndWithoutReceiverAsked()
        {
            frmFK oFK = Ui.Open(() => new frmFK());
            // Sending with no subject is refused with a prompt, and no record with an empty
            // subject is stored.
            Ui.Click(oFK, "cmdSend");
            Assert.Equal("请录入主题", Ui.LastMessage());
            Assert.Empty(Query("select id from oa_fkmain where context=''").Rows);
            Set(oFK, "txtHContext", "FK nobody");
            Ui.Click(oFK, "cmdSend");
            // With a subject but no receiver the form asks whether an empty receiver is meant; the
            // record is then stored with an empty roperator.
            Assert.Equal("接受人尽量不要为空？是否确认要使用空接受人？", Ui.LastMessage());
            Assert.Equal("", Query("select roperator from oa_fkmain where context='FK nobody'").Rows[0][0]);
        }

        [Fact]
        public void WorkBillIsSentListedViewedAndAnswered()
        {
            frmWorkBill oBill = Ui.Open(() => new frmWorkBill());
            Set(oBill, "txtContext", "WB subject");
            Set(oBill, "txtrOperator", "guest");
            Ui.Click(oBill, "cmdSend");
            long lID = (long)Query("select id from oa_workbillmain where context='WB subject'").Rows[0][0];

            As("guest", () =>
            {
                frmWorkBillList oList = Ui.Open(() => new frmWorkBillList());
                DataGridView oGrid = Ui.Find<DataGridView>(oList, "grdMain");
                // The receiver first sees the work bill as 未阅 and then opens it from the list.
                Assert.Equal("未阅", Ui.Get(() => oGrid.Rows[RowOf(oGrid, "ID", lID)].Cells["状态"].Value));
                DoubleClick(oGrid, RowOf(oGrid, "ID", lID));
                frmWorkBillView oView = Last<frmWorkBillView>();
                Assert.Equal("WB subject", Ui.Get(() => oView.txtContext.Text));
                // An answer sent from the view adds one row to the view's grid.
                Ui.Run(() => { oView.txtContext_New.Text = "WB answer"; oView.cmdSend.PerformClick(); });
                Assert.Equal(1, Ui.Get(() => oView.grdMain.RowCount));
                // Under OpGG2 the list shows the answered work bill as 已回复.
                Ui.Run(() => oList.Controls.Find("OpGG2", true).OfType<RadioButton>().First().Checked = true);
                Ui.Settle();
                Assert.Equal("已回复", Ui.Get(() => oGrid.Rows[RowOf(oGrid, "ID", lID)].Cells["状态"].Value));
                Ui.Run(() => { oList.Close(); oView.Close(); });
            });
        }

        /// <summary>Sends a feedback, an announcement or a work contact bill of the given subject with one attachment of its own name.</summary>
        static void SendWithAttachment(Form oForm, string sSubjectBox, string sReceiverBox, string sSubject)
        {
            string sFile = Path.Combine(Path.GetTempPath(), sSubject + ".txt");
            File.WriteAllText(sFile, sSubject);
            // The caller builds the form, and Ui.Open shows that same instance before its boxes
            // are filled.
            Ui.Open(() => oForm);
            Set(oForm, sSubjectBox, sSubject);
            Set(oForm, sReceiverBox, "guest");
            // The attachment row carries the subject as its file name, so each record's file is
            // told apart by name.
            Ui.Run(() => Ui.Find<DataGridView>(oForm, "grdMain").Rows.Add(sSubject + ".txt", sFile, "admin"));
            Ui.Click(oForm, "cmdSend");
        }

        [Fact]
        public void EachRecordListsItsOwnAttachmentOnly()
        {
            SendWithAttachment(new frmFK(), "txtHContext", "txtHReceiveMan", "FK_own");
            SendWithAttachment(new frmGG3(), "txtTM", "txtEmp", "GG_own");
            SendWithAttachment(new frmWorkBill(), "txtContext", "txtrOperator", "WB_own");
            long lFK = (long)Query("select id from oa_fkmain where context='FK_own'").Rows[0][0];
            long lGG = (long)Query("select id from oa_gg3 where tm='GG_own'").Rows[0][0];
            long lWB = (long)Query("select id from oa_workbillmain where context='WB_own'").Rows[0][0];
            // The three records have distinct ids, so a view that listed another record's file
            // would show up as a wrong name.
            Assert.Equal(3, new[] { lFK, lGG, lWB }.Distinct().Count());

            frmFKView oFK = Ui.Open(() => new frmFKView { ID = lFK });
            frmGGView3 oGG = Ui.Open(() => new frmGGView3 { ID = lGG });
            frmWorkBillView oWB = Ui.Open(() => new frmWorkBillView { ID = lWB });
            // The announcement and work bill views are filled by calling Display explicitly after
            // opening.
            Ui.Run(() => { oGG.Display(); oWB.Display(); });
            // Each grid row is read through its first visible cell, which holds the file name.
            Func<DataGridView, string[]> Files = g => Ui.Get(() => g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().First(c => c.Visible).Value.ToString()).ToArray());
            Assert.Equal(new[] { "FK_own.txt" }, Files(Ui.Find<DataGridView>(oFK, "grdFJ")));
            Assert.Equal(new[] { "GG_own.txt" }, Files(oGG.grdFJ));
            Assert.Equal(new[] { "WB_own.txt" }, Files(oWB.grdFJ));
            Ui.Run(() => { oFK.Close(); oGG.Close(); oWB.Close(); });
        }

        [Fact]
        public void WorkBillIsFinishedByItsReceiverOnly()
        {
            frmWorkBill oBill = Ui.Open(() => new frmWorkBill());
            Set(oBill, "txtContext", "WB finish");
            Set(oBill, "txtrOperator", "guest");
            Ui.Click(oBill, "cmdSend");
            long lID = (long)Query("select id from oa_workbillmain where context='WB finish'").Rows[0][0];
            frmWorkBillView oOwn = Ui.Open(() => new frmWorkBillView { ID = lID });
            // The sender tries to finish its own work bill and is refused with a message.
            Ui.Run(() => { oOwn.Display(); oOwn.cmdEnd.PerformClick(); oOwn.Close(); });
            Assert.Equal("对不起，你不能结案！", Ui.LastMessage());

            As("guest", () =>
            {
                frmWorkBillList oList = Ui.Open(() => new frmWorkBillList());
                DataGridView oGrid = Ui.Find<DataGridView>(oList, "grdMain");
                DoubleClick(oGrid, RowOf(oGrid, "ID", lID));
                frmWorkBillView oView = Last<frmWorkBillView>();
                // The receiver finishes it from the view opened through the list, and a list
                // opened again shows 结案.
                Ui.Run(() => { oView.cmdEnd.PerformClick(); oView.Close(); oList.Close(); });
                frmWorkBillList oAgain = Ui.Open(() => new frmWorkBillList());
                DataGridView oAgainGrid = Ui.Find<DataGridView>(oAgain, "grdMain");
                Assert.Equal("结案", Ui.Get(() => oAgainGrid.Rows[RowOf(oAgainGrid, "ID", lID)].Cells["状态"].Value));
                Ui.Run(() => oAgain.Close());
            });
        }

        [Fact]
        public void WorkBillWithoutSubjectIsRefused()
        {
            frmWorkBill oBill = Ui.Open(() => new frmWorkBill());
            // A work bill with no subject is refused with the same prompt as a feedback.
            Ui.Click(oBill, "cmdSend");
            Assert.Equal("请录入主题", Ui.LastMessage());
            Ui.Run(() => oBill.Close());
        }

        [Fact]
        public void AnnouncementSettingIsSaved()
        {
            frmsysGG oSet = Ui.Open(() => new frmsysGG());
            Set(oSet, "txtsdesc", "system notice");
            Ui.Click(oSet, "cmdOK");
            // The setting is kept in the oa_sysGG row with id 1.
            Assert.Equal("system notice", Query("select sdesc from oa_sysGG where id=1").Rows[0][0]);
            frmsysGG oAgain = Ui.Open(() => new frmsysGG());
            // A setting form opened again loads the saved text into its box.
            Assert.Equal("system notice", Ui.Find<TextBox>(oAgain, "txtsdesc").Text);
            Ui.Run(() => oAgain.Close());
        }
    }
}
