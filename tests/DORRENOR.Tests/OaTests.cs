/*
 * Drives each OA bill form through the whole job a user does with it, and checks both what the
 * screens show and what the database stores. The helpers use reflection to reach the forms'
 * private toolbar items and fields. They press those items and learn what each press said by
 * counting the MessageBox texts that Ui collects. BillJob is the shared script. Each fact passes
 * it a form type, the form's main table, the message expected for an empty required field, the
 * header inputs, a grid-row setter and checker, and two flags that choose browsing and the
 * close/void steps. The personal-message test instead follows one message from its sender to the
 * receiver's pop-up box. It switches the shared ClsPub.CurUserName to another user and sets it
 * back to "admin" afterwards.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace DORRENOR.Tests
{
    /// <summary>The OA document bills and personal messages, driven through their screens.</summary>
    public class OaTests
    {
        static DataTable Query(string sSql, params object[] oValues)
        {
            return new ClsCN().Query(sSql, oValues);
        }

        static object Field(Form oForm, string sName)
        {
            // Searches public and non-public instance fields, so the designer's private toolbar
            // items can be reached. A name with no matching field gives null rather than an
            // exception, and Click relies on that for its menu fallback.
            FieldInfo f = oForm.GetType().GetField(sName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            return f == null ? null : f.GetValue(oForm);
        }

        /// <summary>Presses a toolbar button (or the 其他 menu's item of the same action) and returns what its MessageBox said.</summary>
        static string Click(Form oForm, string sButton)
        {
            // The array holds pairs: a button field name, then the text of the 其他 menu item that
            // does the same action. The item's field name is that text plus "ToolStripMenuItem".
            string[] aMenu = { "gb", "关闭", "hf", "反关闭", "zf", "作废", "zc", "撤销作废" };
            int iMenu = Array.IndexOf(aMenu, sButton);
            // The fallback is evaluated only when no field carries the button's own name. For
            // example, if "zf" has no field, iMenu is 4, so the field looked up is
            // "作废ToolStripMenuItem".
            object oItem = Field(oForm, sButton) ?? Field(oForm, aMenu[iMenu + 1] + "ToolStripMenuItem");
            // Counting the messages before the click lets the method tell a new message from one
            // left over by an earlier click. When no new message appears it returns "", which
            // callers assert for silent actions such as xz.
            int iCount = Ui.Get(() => Ui.Messages.Count);
            Ui.Run(() => ((ToolStripItem)oItem).PerformClick());
            Ui.Settle(100);
            return Ui.Get(() => Ui.Messages.Count > iCount ? Ui.LastMessage() : "");
        }

        static void Saved(Form oForm)
        {
            string s = Click(oForm, "bc");
            // If the save is refused, the assertion's text lists every captured message joined by
            // " / ", which shows which check stopped it.
            Assert.True(s.StartsWith("单据存盘完毕"), string.Join(" / ", Ui.Messages));
        }

        static string Text(Form oForm, string sControl)
        {
            return Ui.Get(() => Ui.Find<Control>(oForm, sControl).Text);
        }

        /// <summary>Lets the UI thread run until a condition holds (a form's start-up timer has fired).</summary>
        static void Until(Func<bool> f)
        {
            // Polls at most 100 times with a 100 ms sleep between tries, so it waits roughly ten
            // seconds at most. If the condition never holds it returns quietly, and the next
            // assertion is left to fail.
            for (int i = 0; i < 100 && !Ui.Get(f); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        static long Id(string sTable, string sName)
        {
            // Takes HItemID from the first row with that HName. A name that is absent throws on
            // Rows[0], and the column is expected to come back as a long.
            return (long)Query("select HItemID from " + sTable + " where HName=@p0", sName).Rows[0][0];
        }

        /// <summary>A header control: its text and, for a picked item, the id the picker puts in its Tag.</summary>
        class Input
        {
            /// <summary>
            /// A null Tag marks a plain text control: Fill leaves that control's Tag alone, and
            /// after reopening BillJob expects an empty Tag, which it reads as "".
            /// </summary>
            public string Control, Text;
            public object Tag;
            public Input(string sControl, string sText, object oTag = null) { Control = sControl; Text = sText; Tag = oTag; }
        }

        static Input Emp(string sControl, string sName)
        {
            // The id is stored as a string because BillJob compares it with ClsPub.isStrNull of
            // the reopened control's Tag.
            return new Input(sControl, sName, Id("Gy_Employee", sName).ToString());
        }

        static Input Dept(string sControl, string sName)
        {
            return new Input(sControl, sName, Id("Gy_Department", sName).ToString());
        }

        /// <summary>
        /// Sets every header control's text (and its Tag when one is given) inside a single Ui.Run.
        /// Only after that does it add and fill a grid row, and only when a row action is given.
        /// </summary>
        static void Fill(Form oForm, Input[] aInputs, Action<DataGridView> oRow)
        {
            Ui.Run(() =>
            {
                foreach (Input i in aInputs)
                {
                    Control c = Ui.Find<Control>(oForm, i.Control);
                    c.Text = i.Text;
                    if (i.Tag != null)
                    {
                        c.Tag = i.Tag;
                    }
                }
            });
            if (oRow != null)
            {
                // A row has to exist before oRow writes to Rows[0], so it is added with the form's
                // own AddRow item, as a user would add it.
                Click(oForm, "AddRow");
                Ui.Run(() => oRow(Ui.Find<DataGridView>(oForm, "grdMain")));
            }
        }

        /// <summary>
        /// One bill's job as its user does it: saving with the required field empty shows the form's
        /// message; two bills are saved, the second not under the first's number; the first, opened
        /// again, shows every field and entry; it is browsed, approved and unapproved, closed and
        /// reopened, voided and restored (where the form offers it), edited and deleted.
        /// </summary>
        static void BillJob<T>(string sTable, string sRequired, Input[] aInputs, Action<DataGridView> oRow, Action<DataGridView> oRowShown,
            bool bBrowse, bool bCloseVoid) where T : Form, new()
        {
            T oForm = Ui.Open(() => new T());
            // A new form gets its bill number from its start-up timer. Waiting for txtHBillNo to
            // be non-empty keeps the first save from running before the number is there.
            Until(() => Text(oForm, "txtHBillNo") != "");
            // Saving the untouched form must produce exactly sRequired, the form's message for its
            // first required field.
            Assert.Equal(sRequired, Click(oForm, "bc"));
            Fill(oForm, aInputs, oRow);
            // The number is read before the save because the stored row is then found in sTable by
            // this number.
            string sBillNo = Text(oForm, "txtHBillNo");
            Saved(oForm);
            // lID fixes the first bill for every later status check, the reopened form and the
            // final delete.
            long lID = (long)Query("select HInterID from " + sTable + " where HBillNo=@p0", sBillNo).Rows[0][0];
            Assert.Equal("", Click(oForm, "xz"));
            Fill(oForm, aInputs, oRow);
            string sBillNo2 = Text(oForm, "txtHBillNo");
            // The first bill's number is typed into the second bill to check that it is refused as
            // a duplicate. The second bill's own number is then put back so that its save
            // succeeds.
            Ui.Run(() => Ui.Find<Control>(oForm, "txtHBillNo").Text = sBillNo);
            Assert.Equal("单据号重复！不允许保存！", Click(oForm, "bc"));
            Ui.Run(() => Ui.Find<Control>(oForm, "txtHBillNo").Text = sBillNo2);
            Saved(oForm);
            Ui.Run(() => oForm.Close());

            // HInterID and the view status are set on the new form before Ui.Open shows it. The
            // assertions that follow expect it to show the stored first bill rather than number a
            // new one.
            oForm = Ui.Open(() =>
            {
                T o = new T();
                object oOld = Field(o, "BillOld");
                object oModel = oOld.GetType().GetField("omodel").GetValue(oOld);
                oModel.GetType().GetProperty("HInterID").SetValue(oModel, lID);
                o.GetType().GetField("BillStatus").SetValue(o, ClsPub.Enum_BillStatus.BillStatus_View);
                return o;
            });
            Until(() => Text(oForm, "txtHBillNo") != "");
            Assert.Equal(sBillNo, Text(oForm, "txtHBillNo"));
            // Each header input must come back unchanged: the same text, and a Tag equal to the
            // given id, or "" when no id was given.
            foreach (Input i in aInputs)
            {
                Assert.Equal(i.Text, Text(oForm, i.Control));
                Assert.Equal(i.Tag ?? "", Ui.Get(() => ClsPub.isStrNull(Ui.Find<Control>(oForm, i.Control).Tag)));
            }
            if (oRowShown != null)
            {
                Ui.Run(() => oRowShown(Ui.Find<DataGridView>(oForm, "grdMain")));
            }
            // The four navigation items are pressed in this order and must land on the second,
            // first, second and first bill in turn.
            if (bBrowse)
            {
                Click(oForm, "xyz");
                Assert.Equal(sBillNo2, Text(oForm, "txtHBillNo"));
                Click(oForm, "sz");
                Assert.Equal(sBillNo, Text(oForm, "txtHBillNo"));
                Click(oForm, "mz");
                Assert.Equal(sBillNo2, Text(oForm, "txtHBillNo"));
                Click(oForm, "syz");
                Assert.Equal(sBillNo, Text(oForm, "txtHBillNo"));
            }

            // Re-reads HBillStatus on each call. The steps below expect 2 after sh, 3 after gb, 2
            // again after hf, 1 after qsh, 4 after zf and 1 after zc.
            Func<int> Status = () => Convert.ToInt32(Query("select HBillStatus from " + sTable + " where HInterID=@p0", lID).Rows[0][0]);
            Click(oForm, "sh");
            Assert.Equal(2, Status());
            Assert.Equal("admin", Text(oForm, "txtHChecker"));
            // While the bill is approved, xg must be refused with a message containing 不允许修改.
            Assert.Contains("不允许修改", Click(oForm, "xg"));
            // Closing and reopening are tried only while the bill is approved. When bCloseVoid is
            // false, as for the manager mailbox, they are skipped along with the void and restore
            // steps.
            if (bCloseVoid)
            {
                Click(oForm, "gb");
                Assert.Equal(3, Status());
                Click(oForm, "hf");
                Assert.Equal(2, Status());
            }
            Click(oForm, "qsh");
            Assert.Equal(1, Status());
            Assert.Equal("", Text(oForm, "txtHChecker"));
            // Voiding is tried on the unapproved bill, at status 1, and restoring must bring it
            // back to 1.
            if (bCloseVoid)
            {
                Click(oForm, "zf");
                Assert.Equal(4, Status());
                Assert.Equal("admin", Text(oForm, "txtHDeleteMan"));
                Click(oForm, "zc");
                Assert.Equal(1, Status());
            }

            // modifying needs the form's edit right, which guest lacks
            ClsPub.CurUserName = "guest";
            // The rights check reads CurUserName at the moment of the click. The name is set back
            // before the assertion, so a failing assertion cannot leave "guest" in place for later
            // tests.
            string sRefused = Click(oForm, "xg");
            ClsPub.CurUserName = "admin";
            Assert.EndsWith("_Edit】的权限！", sRefused);
            // As admin the same click enters editing. Only txtHRemark changes, and the save must
            // update the stored HRemark in place while the first header input still shows its
            // original text.
            Click(oForm, "xg");
            Ui.Run(() => Ui.Find<Control>(oForm, "txtHRemark").Text = "改过");
            Saved(oForm);
            Assert.Equal("改过", Query("select HRemark from " + sTable + " where HInterID=@p0", lID).Rows[0][0]);
            Assert.Equal(aInputs[0].Text, Text(oForm, aInputs[0].Control));

            // a list that opened the bill is told of the delete
            oForm.GetType().GetField("BillChange").SetValue(oForm, false);
            // The delete must report 删除成功, remove the row for lID and turn BillChange from false
            // to true.
            Assert.Equal("删除成功", Click(oForm, "sc"));
            Assert.Equal(0, Query("select 1 from " + sTable + " where HInterID=@p0", lID).Rows.Count);
            Assert.True((bool)Field(oForm, "BillChange"));
            Ui.Run(() => oForm.Close());
        }

        /// <summary>
        /// Writes the looked-up id of employee 李四, his name and a remark into the first grid row.
        /// Each form passes its own static column indices, so one setter serves several forms.
        /// </summary>
        static Action<DataGridView> Receiver(int iIDCol, int iNameCol, int iRemarkCol)
        {
            return g =>
            {
                g.Rows[0].Cells[iIDCol].Value = Id("Gy_Employee", "李四");
                g.Rows[0].Cells[iNameCol].Value = "李四";
                g.Rows[0].Cells[iRemarkCol].Value = "请阅";
            };
        }

        /// <summary>
        /// Checks only the name and remark cells after reopening; the id column is not compared.
        /// </summary>
        static Action<DataGridView> ReceiverShown(int iNameCol, int iRemarkCol)
        {
            return g =>
            {
                Assert.Equal("李四", g.Rows[0].Cells[iNameCol].Value);
                Assert.Equal("请阅", g.Rows[0].Cells[iRemarkCol].Value);
            };
        }

        /// <summary>
        /// The company-file form is not browsed, but it is closed, reopened, voided and restored.
        /// </summary>
        [Fact]
        public void CompanyFile()
        {
            BillJob<OA_ComFileBill>("OA_ComFileBillMain", "发送人没有选择！",
                new[] { Emp("txtHSendMan", "张三"), Dept("txtHDeptID", "行政部"), new Input("txtHContext", "年度计划"), new Input("txtHWord", "字001"),
                    new Input("txtHMark", "绝密"), new Input("cmbHLevel", "紧急"), new Input("txtHDescription", "全文"), new Input("txtHReceiveMan", "guest"),
                    new Input("txtHRemark", "备注") },
                Receiver(OA_ComFileBill.HReceiveManCol, OA_ComFileBill.HReceiveManNameCol, OA_ComFileBill.HRemarkCol),
                ReceiverShown(OA_ComFileBill.HReceiveManNameCol, OA_ComFileBill.HRemarkCol), false, true);
        }

        [Fact]
        public void ErrorFeedback()
        {
            BillJob<OA_ErrMsgBackBill>("OA_ErrMsgBackBillMain", "发送人没有选择！",
                new[] { Emp("txtHSendMan", "张三"), Dept("txtHDeptID", "生产部"), new Input("txtHReceiveMan", "guest"), new Input("txtHCopyMan", "admin"),
                    new Input("txtHReTransmitMan", "guest"), new Input("txtHHasten", "2"), new Input("cmbHLevel", "紧急"), new Input("txtHContext", "设备停机"),
                    new Input("txtHDescription", "二号线"), new Input("txtHBillTypeName", "生产"), new Input("txtHPlanBillNo", "P01"),
                    new Input("txtHMaterName", "螺丝"), new Input("txtHMaterModel", "M6"), new Input("txtHQty", "5"), new Input("cmbHSendType", "个人"),
                    new Input("txtHRemark", "备注") },
                g =>
                {
                    // The status is written as the int 1, but the reopened grid is expected to
                    // hold the long 1L.
                    g.Rows[0].Cells[OA_ErrMsgBackBill.HSendStatusCol].Value = 1;
                    g.Rows[0].Cells[OA_ErrMsgBackBill.HSendManCol].Value = "王五";
                    g.Rows[0].Cells[OA_ErrMsgBackBill.HDescriptionCol].Value = "已处理";
                },
                g =>
                {
                    Assert.Equal(1L, g.Rows[0].Cells[OA_ErrMsgBackBill.HSendStatusCol].Value);
                    Assert.Equal("王五", g.Rows[0].Cells[OA_ErrMsgBackBill.HSendManCol].Value);
                    Assert.Equal("已处理", g.Rows[0].Cells[OA_ErrMsgBackBill.HDescriptionCol].Value);
                }, true, true);
        }

        [Fact]
        public void FileChangeRequest()
        {
            BillJob<OA_FileChangeRequestBill>("OA_FileChangeRequestBillMain", "申请人没有选择！",
                new[] { Emp("txtHEmpID", "李四"), Dept("txtHDeptID", "财务部"), new Input("txtHFileInterID", "F-12"), new Input("txtHExplanation", "改版"),
                    new Input("txtHInnerBillNo", "N-3"), new Input("txtHRemark", "备注") },
                g =>
                {
                    // Only the material and unit ids are written. After reopening, the form must
                    // show their names in the name columns, and the quantity written as int 3 must
                    // read back as the double 3.0.
                    g.Rows[0].Cells[OA_FileChangeRequestBill.HMaterIDCol].Value = Id("Gy_Material", "打印纸");
                    g.Rows[0].Cells[OA_FileChangeRequestBill.HUnitIDCol].Value = Id("Gy_Unit", "箱");
                    g.Rows[0].Cells[OA_FileChangeRequestBill.HQtyCol].Value = 3;
                },
                g =>
                {
                    Assert.Equal("打印纸", g.Rows[0].Cells[OA_FileChangeRequestBill.HMaterNameCol].Value);
                    Assert.Equal("箱", g.Rows[0].Cells[OA_FileChangeRequestBill.HUnitNameCol].Value);
                    Assert.Equal(3.0, g.Rows[0].Cells[OA_FileChangeRequestBill.HQtyCol].Value);
                }, true, true);
        }

        [Fact]
        public void Notice()
        {
            BillJob<OA_InformBill>("OA_InformBillMain", "发送人没有选择！",
                new[] { Emp("txtHSendMan", "王五"), Dept("txtHDeptID", "行政部"), new Input("txtHContext", "放假通知"), new Input("cmbHLevel", "普通"),
                    new Input("txtHDescription", "五一放假"), new Input("txtHReceiveMan", "guest"), new Input("txtHRemark", "备注") },
                Receiver(OA_InformBill.HReceiveManCol, OA_InformBill.HReceiveManNameCol, OA_InformBill.HRemarkCol),
                ReceiverShown(OA_InformBill.HReceiveManNameCol, OA_InformBill.HRemarkCol), false, true);
        }

        /// <summary>
        /// This form has no grid, so both row actions are null; Fill then never presses AddRow and
        /// BillJob skips the row check.
        /// </summary>
        [Fact]
        public void HealthKnowledge()
        {
            BillJob<OA_Knowledge>("OA_KnowledgeMain", "发布人没有选择！",
                new[] { Emp("txtHEmpID", "张三"), new Input("txtHContext", "多喝水"), new Input("txtHDescription", "每天八杯"), new Input("txtHRemark", "备注") },
                null, null, true, true);
        }

        /// <summary>
        /// The required field here is the phone number, and this form is neither browsed nor closed
        /// or voided.
        /// </summary>
        [Fact]
        public void ManagerMailbox()
        {
            BillJob<OA_ManagerEmail>("OA_ManagerEmailMain", "联系电话没有填写！",
                new[] { new Input("txtHPhone", "13800000000"), new Input("txtHContext", "建议"), new Input("txtHDescription", "食堂"), new Input("txtHRemark", "备注") },
                null, null, false, false);
        }

        [Fact]
        public void MeetingNotice()
        {
            BillJob<OA_MeetNotifyBill>("OA_MeetNotifyBillMain", "发送人没有选择！",
                new[] { Emp("txtHSendMan", "张三"), Dept("txtHDeptID", "生产部"), Emp("txtHManager", "李四"), Emp("txtHNoteMan", "王五"),
                    new Input("txtHContext", "月度会议"), new Input("txtHAddr", "三楼"), new Input("txtHSummary", "总结"), new Input("txtHDescription", "议程"),
                    new Input("txtHReceiveMan", "guest"), new Input("txtHRemark", "备注") },
                Receiver(OA_MeetNotifyBill.HReceiveManCol, OA_MeetNotifyBill.HReceiveManNameCol, OA_MeetNotifyBill.HRemarkCol),
                ReceiverShown(OA_MeetNotifyBill.HReceiveManNameCol, OA_MeetNotifyBill.HRemarkCol), false, true);
        }

        [Fact]
        public void CompanyNews()
        {
            BillJob<OA_New>("OA_NewMain", "发布人没有选择！",
                new[] { Emp("txtHEmpID", "李四"), new Input("txtHContext", "新厂开工"), new Input("txtHDescription", "全文"), new Input("txtHRemark", "备注") },
                null, null, true, true);
        }

        [Fact]
        public void PersonalMessageReachesTheReceiversMessageBox()
        {
            OA_EmpMinMessage oForm = Ui.Open(() => new OA_EmpMinMessage());
            Ui.Run(() =>
            {
                Ui.Find<Control>(oForm, "txtHSendMan").Text = "admin";
                Ui.Find<Control>(oForm, "txtHReceiveMan").Text = "msg_reader";
                Ui.Find<Control>(oForm, "txtHDescription").Text = "下午三点开会";
            });
            // The save message here is the exact text, with nothing after it.
            Assert.Equal("单据存盘完毕!", Click(oForm, "bc"));
            // saved once: it cannot be saved again as a second message
            Assert.False(Ui.Get(() => ((ToolStripItem)Field(oForm, "bc")).Enabled));
            Ui.Run(() => oForm.Close());

            // not the sender's: his own box does not show it
            OA_MinMsgBox oBox = Ui.Open(() => new OA_MinMsgBox());
            // The box is opened while the user is still admin, the sender, and it must not show
            // the message.
            Assert.NotEqual("下午三点开会", Ui.Get(() => oBox.lblMessage.Text));
            Ui.Run(() => oBox.Close());
            // a receiver of its own, with nothing else unread; boxes that other tests' main windows opened are closed
            ClsPub.CurUserName = "msg_reader";
            Ui.Run(() => Application.OpenForms.OfType<OA_MinMsgBox>().ToList().ForEach(f => f.Close()));
            // The user is switched before each FrmMain is built, so the unread check runs for
            // msg_reader. The finally block restores admin even when an assertion fails.
            try
            {
                // the main window pops up the receiver's unread message, once
                FrmMain oMain = Ui.Open(() => new FrmMain());
                // Single throws when no box, or more than one box, is open, so exactly one pop-up
                // must appear.
                oBox = Ui.Get(() => Application.OpenForms.OfType<OA_MinMsgBox>().Single());
                Assert.Equal("下午三点开会", Ui.Get(() => oBox.lblMessage.Text));
                Assert.Equal("发送人：admin", Ui.Get(() => oBox.lblMan.Text));
                Ui.Run(() => { oBox.Close(); oMain.Close(); });
                // A second main window for the same user must open no box, because the message has
                // already been shown once.
                oMain = Ui.Open(() => new FrmMain());
                Assert.Empty(Ui.Get(() => Application.OpenForms.OfType<OA_MinMsgBox>().ToList()));
                Ui.Run(() => oMain.Close());
            }
            finally
            {
                ClsPub.CurUserName = "admin";
            }

            // opened again as a stored message, modified and saved in place
            long lID = (long)Query("select HInterID from OA_EmpMinMessageMain where HDescription=@p0", "下午三点开会").Rows[0][0];
            // The form is built in BillOpen status with the stored HInterID. After xg and a save,
            // the stored HDescription for that same id must change, so the message is updated in
            // place and no new one is added.
            OA_EmpMinMessage oOpen = Ui.Open(() => { OA_EmpMinMessage f = new OA_EmpMinMessage { BillStatus = ClsPub.Enum_BillStatus.BillOpen }; f.BillOld.omodel.HInterID = lID; return f; });
            Click(oOpen, "xg");
            Ui.Run(() => Ui.Find<Control>(oOpen, "txtHDescription").Text = "改到四点");
            Assert.Equal("单据存盘完毕!", Click(oOpen, "bc"));
            Assert.Equal("改到四点", Query("select HDescription from OA_EmpMinMessageMain where HInterID=@p0", lID).Rows[0][0]);
            Ui.Run(() => oOpen.Close());
        }
    }
}
