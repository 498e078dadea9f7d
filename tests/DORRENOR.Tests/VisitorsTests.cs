/*
 * Drives the visitor, parcel and car-request screens through Ui on its single UI thread, then
 * checks what they wrote by querying the database directly through ClsCN. Each test opens a form
 * with Ui.Open, types into controls and grid cells with Set and Cell, presses buttons, toolbar
 * items or menu items with Click, and reads bill columns back with Main, keyed on the bill number
 * that the form shows in txtHBillNo. Bills opened as modal dialogs from a list are answered
 * through the static Ui.OnModal, which the tests that set it clear again afterwards. The assembly
 * runs its tests one at a time, so a test that switches ClsPub.CurUserName puts admin back in a
 * finally block before the next test runs.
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
    /// <summary>Visitor plans and registrations, the visitor lists, express mail and car requests, driven through their screens.</summary>
    public class VisitorsTests
    {
        static DataTable Query(string sSql, params object[] oValues)
        {
            return new ClsCN().Query(sSql, oValues);
        }

        /// <summary>A button, toolbar button or menu item of a form, clicked as the user does.</summary>
        static void Click(Form oForm, string sItem)
        {
            // Mono's ToolStrip does not search a drop-down's items by name: a menu item is reached through its field
            ToolStripMenuItem oMenu = oForm.GetType().GetField(sItem, BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(oForm) as ToolStripMenuItem;
            // A name that matches a non-public field holding a menu item is clicked through that
            // field; any other name, or a field of another type, goes to Ui.Click, which looks for
            // buttons and toolbar items by control name.
            if (oMenu != null)
            {
                Ui.Run(() => oMenu.PerformClick());
            }
            else
            {
                Ui.Click(oForm, sItem);
            }
            // The short settle lets timers and posted events started by the click run before the
            // next step reads the database or LastMessage.
            Ui.Settle(100);
        }

        /// <summary>
        /// Lookup boxes such as txtHEmpID get the chosen record's ID in Tag next to their display
        /// text; a null oTag leaves the control's existing Tag as it is.
        /// </summary>
        static void Set(Form oForm, string sControl, string sText, object oTag = null)
        {
            Ui.Run(() =>
            {
                // First throws when no control of that name exists under the form, and Ui.Run
                // rethrows that exception on the test thread.
                Control o = oForm.Controls.Find(sControl, true).First();
                o.Text = sText;
                if (oTag != null)
                {
                    o.Tag = oTag;
                }
            });
        }

        /// <summary>Types a value into an entry cell, as the user does.</summary>
        static void Cell(Form oForm, string sGrid, int iRow, int iCol, object oValue)
        {
            Ui.Run(() =>
            {
                DataGridView oGrid = oForm.Controls.Find(sGrid, true).OfType<DataGridView>().First();
                // BeginEdit only edits the current cell, so the cell is made current first.
                oGrid.CurrentCell = oGrid.Rows[iRow].Cells[iCol];
                // BeginEdit returns false for a read-only cell, so the test fails here instead of
                // silently writing nothing.
                Assert.True(oGrid.BeginEdit(true), "the cell takes no input");
                // The value goes in as typed text, so 2 becomes "2" and 0.5 becomes "0.5", and the
                // grid parses it and raises its edit events as it would for a user.
                oGrid.EditingControl.Text = oValue.ToString();
                // EndEdit commits the edited text to the cell before the next step.
                oGrid.EndEdit();
            });
        }

        /// <summary>
        /// Reads one column of a bill's header row found by bill number. It returns null when no
        /// row matches, which the deletion checks rely on, and the first row when several match.
        /// </summary>
        static object Main(string sTable, string sColumn, string sBillNo)
        {
            DataTable o = Query("select " + sColumn + " from " + sTable + " where HBillNo=@p0", sBillNo);
            return o.Rows.Count == 0 ? null : o.Rows[0][0];
        }

        /// <summary>Selects the grid row whose column holds the value, as the user clicks it.</summary>
        static void Select(DataGridView oGrid, string sColumn, object oValue)
        {
            Ui.Run(() =>
            {
                // Values are compared as strings, so a long HInterID from a query matches a cell
                // of another numeric type; First throws if no row holds the value.
                DataGridViewRow oRow = oGrid.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells[sColumn].Value?.ToString(), oValue.ToString()));
                // A current cell must be visible, so the row's first visible cell is chosen;
                // moving the current row this way picks the bill that the following clicks act on.
                oGrid.CurrentCell = oRow.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            });
        }

        /// <summary>A visitor registration saved through its form, visiting the employee.</summary>
        static string SaveVisitor(string sVisitor, long lngEmpID)
        {
            // A new registration shows its generated bill number on load, and that number later
            // finds the saved bill in the database.
            OF_VisitorBookBill oBill = Ui.Open(() => new OF_VisitorBookBill { BillStatus = ClsPub.Enum_BillStatus.BillStatus_AddNew });
            string sBillNo = Ui.Find<TextBox>(oBill, "txtHBillNo").Text;
            Set(oBill, "txtHName", sVisitor);
            Set(oBill, "txtHCompName", "访客公司");
            // The visited employee is set by ID in Tag; the text typed here is only a label, since
            // on reload employee 1 reads back as 张三.
            Set(oBill, "txtHEmpID", "emp", lngEmpID);
            Set(oBill, "txtHDeptID", "dept", 1L);
            // AddRow gives grdSub2 its first row, which the card name is then typed into.
            Click(oBill, "AddRow");
            Cell(oBill, "grdSub2", 0, OF_VisitorBookBill.HCardNameCol2, sVisitor);
            Click(oBill, "bc");
            // The form is closed so that the next step opens a fresh one; the caller uses the
            // returned bill number for its database lookups.
            Ui.Run(() => oBill.Close());
            return sBillNo;
        }

        [Fact]
        public void VisitorPlanIsSavedShownEditedCheckedVoidedAndDeleted()
        {
            OF_VisitorPlanBill oBill = Ui.Open(() => new OF_VisitorPlanBill { BillStatus = ClsPub.Enum_BillStatus.OStatus_Add });
            string sBillNo = Ui.Find<TextBox>(oBill, "txtHBillNo").Text;
            Set(oBill, "txtHCusName", "来访团");
            Set(oBill, "txtHCusQty", "3");
            Click(oBill, "AddRow");
            Cell(oBill, "grdMain", 0, OF_VisitorPlanBill.HNoteCol, "参观车间");
            Cell(oBill, "grdMain", 0, OF_VisitorPlanBill.HEmpNameCol, "张三");
            Click(oBill, "bc");
            // The unboxing cast to long only works if HInterID comes back as a 64-bit integer.
            long lngID = (long)Main("OF_VisitorPlanBillMain", "HInterID", sBillNo);
            Ui.Run(() => oBill.Close());

            // HInterID is set before Ui.Open shows the form, so its Load reads that saved bill in
            // view status.
            oBill = Ui.Open(() => { OF_VisitorPlanBill f = new OF_VisitorPlanBill { BillStatus = ClsPub.Enum_BillStatus.OStatus_View }; f.BillOld.omodel.HInterID = lngID; return f; });
            Assert.Equal("来访团", Ui.Find<TextBox>(oBill, "txtHCusName").Text);
            Assert.Equal("参观车间", Ui.Get(() => Ui.Find<DataGridView>(oBill, "grdMain").Rows[0].Cells[OF_VisitorPlanBill.HNoteCol].Value));
            // xg puts the form into editing, and bc then saves the changed header.
            Click(oBill, "xg");
            Set(oBill, "txtHCusName", "来访团二");
            Click(oBill, "bc");
            Assert.Equal("来访团二", Main("OF_VisitorPlanBillMain", "HCusName", sBillNo));
            // The detail row is read again after the header edit, to show that saving the header
            // kept the detail line.
            Assert.Equal("参观车间", Query("select HNote from OF_VisitorPlanBillSub where HInterID=@p0", lngID).Rows[0][0]);

            // sh checks the bill and stores the current user as HChecker; the Ui host set that
            // user to admin.
            Click(oBill, "sh");
            Assert.Equal("admin", Main("OF_VisitorPlanBillMain", "HChecker", sBillNo));
            // qsh undoes the check before voiding. The void and undo-void entries are menu items,
            // so Click reaches them through their fields.
            Click(oBill, "qsh");
            Click(oBill, "作废ToolStripMenuItem");
            // Assert.Equal compares boxed values here, so it passes only when HBillStatus comes
            // back as the int 4.
            Assert.Equal(4, Main("OF_VisitorPlanBillMain", "HBillStatus", sBillNo));
            Click(oBill, "撤销作废ToolStripMenuItem");
            Click(oBill, "sc");
            // After sc deletes the bill, Main returns null because no header row is left, and the
            // check below shows the detail rows went with it.
            Assert.Null(Main("OF_VisitorPlanBillMain", "HInterID", sBillNo));
            Assert.Equal(0, Query("select * from OF_VisitorPlanBillSub where HInterID=@p0", lngID).Rows.Count);
            Ui.Run(() => oBill.Close());
        }

        [Fact]
        public void VisitorRegistrationIsSavedShownEditedCheckedVoidedAndDeleted()
        {
            string sBillNo = SaveVisitor("赵六", 1);
            long lngID = (long)Main("OF_VisitorBookBillMain", "HInterID", sBillNo);
            // The card name typed into grdSub2 is stored as exactly one Sub2 row under the new
            // HInterID.
            Assert.Equal(1, Query("select * from OF_VisitorBookBillSub2 where HInterID=@p0 and HCardName='赵六'", lngID).Rows.Count);

            // BillStatus_Browse with a preset HInterID opens the saved registration for viewing.
            OF_VisitorBookBill oBill = Ui.Open(() => { OF_VisitorBookBill f = new OF_VisitorBookBill { BillStatus = ClsPub.Enum_BillStatus.BillStatus_Browse }; f.BillOld.omodel.HInterID = lngID; return f; });
            Assert.Equal("赵六", Ui.Find<TextBox>(oBill, "txtHName").Text);
            Assert.Equal("张三", Ui.Find<TextBox>(oBill, "txtHEmpID").Text);
            Assert.Equal("赵六", Ui.Get(() => Ui.Find<DataGridView>(oBill, "grdSub2").Rows[0].Cells[OF_VisitorBookBill.HCardNameCol2].Value));
            Click(oBill, "xg");
            Set(oBill, "txtHCarNo", "粤A12345");
            Click(oBill, "bc");
            Assert.Equal("粤A12345", Main("OF_VisitorBookBillMain", "HCarNo", sBillNo));
            // Re-saving after an edit still leaves one Sub2 row, so an edit does not duplicate the
            // detail lines.
            Assert.Equal(1, Query("select * from OF_VisitorBookBillSub2 where HInterID=@p0", lngID).Rows.Count);

            Click(oBill, "sh");
            Assert.Equal("admin", Main("OF_VisitorBookBillMain", "HChecker", sBillNo));
            Click(oBill, "qsh");
            Click(oBill, "作废ToolStripMenuItem");
            Assert.Equal(4, Main("OF_VisitorBookBillMain", "HBillStatus", sBillNo));
            Click(oBill, "撤销作废ToolStripMenuItem");
            Click(oBill, "sc");
            Assert.Null(Main("OF_VisitorBookBillMain", "HInterID", sBillNo));
            Assert.Equal(0, Query("select * from OF_VisitorBookBillSub2 where HInterID=@p0", lngID).Rows.Count);
            Ui.Run(() => oBill.Close());
        }

        [Fact]
        public void RegistrationIsStartedFromTheMainWindowAndShownFromVisitorsOut()
        {
            // OpenScreen returns the form for the screen named by its caption, and Ui.Open then
            // shows it just as it shows the other forms.
            Form oBill = Ui.Open(() => new FrmMain().OpenScreen("来客登记单"));
            string sBillNo = Ui.Find<TextBox>(oBill, "txtHBillNo").Text;
            // A bill number that is not empty shows that the screen started as a new bill.
            Assert.NotEqual("", sBillNo);
            Set(oBill, "txtHName", "郑十");
            Set(oBill, "txtHCompName", "访客公司");
            Set(oBill, "txtHEmpID", "张三", 1L);
            Set(oBill, "txtHDeptID", "行政部", 1L);
            Set(oBill, "txtHEmpCount", "2");
            // Two companions are named in txtHEmpName, and each gets its own card row below.
            Set(oBill, "txtHEmpName", "郑十一,郑十二");
            Click(oBill, "AddRow");
            Click(oBill, "AddRow");
            Cell(oBill, "grdSub2", 0, OF_VisitorBookBill.HCardNameCol2, "郑十一");
            Cell(oBill, "grdSub2", 1, OF_VisitorBookBill.HCardNameCol2, "郑十二");
            Click(oBill, "bc");
            // The save message ends with the bill number read at the start, so the bill that was
            // saved is the one this test made.
            Assert.Equal("单据存盘完毕!单据号:" + sBillNo, Ui.LastMessage());
            Ui.Run(() => oBill.Close());

            Form oList = Ui.Open(() => new FrmMain().OpenScreen("访客出门"));
            Set(oList, "txtHCusName", "郑十");
            // btnOK runs the list's query, filtered by the visitor name typed into txtHCusName.
            Click(oList, "btnOK");
            DataGridView oGrid = Ui.Find<DataGridView>(oList, "grdMain");
            Select(oGrid, "单据号", sBillNo);
            string[] sCompanions = null;
            string sNames = null;
            int iTicks = 0;
            // Answers the registration that the double-click opens as a modal dialog. Returning
            // true keeps it open, so a later timer tick asks again; returning false lets Ui cancel
            // it, which ends the double-click call. With iTicks kept under 20 at 50 ms a tick, the
            // answer gives up after about a second.
            Ui.OnModal = f =>
            {
                DataGridView oCards = f.Controls.Find("grdSub2", true).OfType<DataGridView>().First();
                // Names that come back as empty strings are dropped, so only filled card rows
                // count as companions.
                sCompanions = oCards.Rows.Cast<DataGridViewRow>().Select(r => ClsPub.isStrNull(r.Cells[OF_VisitorBookBill.HCardNameCol2].Value)).Where(c => c != "").ToArray();
                sNames = f.Controls.Find("txtHEmpName", true)[0].Text;
                return sCompanions.Length == 0 && ++iTicks < 20; // not shown yet: looked at again on the next tick
            };
            // OnDoubleClick is protected, so reflection raises the grid's double-click as a user
            // would. Ui.Run returns only after the dialog this opens has been closed.
            Ui.Run(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGrid, new object[] { EventArgs.Empty }));
            // OnModal is cleared so that dialogs in later tests are cancelled by default again.
            Ui.OnModal = null;
            Assert.Equal(new[] { "郑十一", "郑十二" }, sCompanions);
            Assert.Equal("郑十一,郑十二", sNames);
            Ui.Run(() => oList.Close());
        }

        /// <summary>The seeded operator 张三 is the seeded employee 张三, visited by one registration and not by another.</summary>
        [Fact]
        public void MyVisitorsListsTheOperatorsVisitorsAndSignsOne()
        {
            string sMine = SaveVisitor("孙七", 1);
            // sMine visits employee 1 and sOther employee 2; only employee 1 matches the operator
            // 张三.
            string sOther = SaveVisitor("周八", 2);
            // The operator becomes 张三 for this list and is set back to admin in finally, because
            // later tests expect admin as checker and signer.
            ClsPub.CurUserName = "张三";
            try
            {
                // Guards the seed data: exactly one operator 张三 whose name matches an employee's
                // name.
                Assert.Equal(1, Query("select 1 from gy_czygl c join Gy_Employee e on e.HName=c.czymc where c.czymc='张三'").Rows.Count);
                Form oList = Ui.Open(() => new FrmMain().OpenScreen("我的访客"));
                Click(oList, "btnOK");
                DataGridView oGrid = Ui.Find<DataGridView>(oList, "grdMain");
                // Value.ToString throws on an empty bill-number cell, so every listed row must
                // carry a number.
                string[] sBills = Ui.Get(() => oGrid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["单据号"].Value.ToString()).ToArray());
                Assert.Contains(sMine, sBills);
                Assert.DoesNotContain(sOther, sBills);

                Select(oGrid, "单据号", sMine);
                // qz signs the bill of the selected row and stores the current operator as
                // HSignMan.
                Click(oList, "qz");
                Assert.Equal("签字确认成功！", Ui.LastMessage());
                Assert.Equal("张三", Main("OF_VisitorBookBillMain", "HSignMan", sMine));
                Ui.Run(() => oList.Close());
            }
            finally
            {
                ClsPub.CurUserName = "admin";
            }
        }

        [Fact]
        public void LeavingVisitorIsMarkedOut()
        {
            string sBillNo = SaveVisitor("吴九", 1);
            // The list form is opened directly, not through FrmMain.
            OF_OutVisitorBookBillList oList = Ui.Open(() => new OF_OutVisitorBookBillList());
            Set(oList, "txtHCusName", "吴九");
            Click(oList, "btnOK");
            DataGridView oGrid = Ui.Find<DataGridView>(oList, "grdMain");
            Select(oGrid, "单据号", sBillNo);
            // cs marks the selected visitor as gone out and stores admin as HCusOutMan.
            Click(oList, "cs");
            Assert.Equal("访客出司确认成功！", Ui.LastMessage());
            Assert.Equal("admin", Main("OF_VisitorBookBillMain", "HCusOutMan", sBillNo));
            Ui.Run(() => oList.Close());
        }

        [Fact]
        public void SignatureAndGoingOutStayWhenTheRegistrationIsEditedAgain()
        {
            string sBillNo = SaveVisitor("郑十", 1);
            long lngID = (long)Main("OF_VisitorBookBillMain", "HInterID", sBillNo);
            DAL.ClsOF_VisitorBookBill oDal = new DAL.ClsOF_VisitorBookBill();
            // Signing and marking out go straight through the data layer, both as admin, before
            // the registration is edited in its form.
            oDal.SignBill(lngID, ref ClsPub.sExeReturnInfo);
            oDal.CusOutBill(lngID, ref ClsPub.sExeReturnInfo);
            OF_VisitorBookBill oBill = Ui.Open(() => { OF_VisitorBookBill f = new OF_VisitorBookBill { BillStatus = ClsPub.Enum_BillStatus.BillStatus_Browse }; f.BillOld.omodel.HInterID = lngID; return f; });
            Click(oBill, "xg");
            Set(oBill, "txtHReason", "送货");
            // Saving again after xg must leave HSignMan and HCusOutMan as they were, which the two
            // asserts below check.
            Click(oBill, "bc");
            Ui.Run(() => oBill.Close());
            Assert.Equal("admin", Main("OF_VisitorBookBillMain", "HSignMan", sBillNo));
            Assert.Equal("admin", Main("OF_VisitorBookBillMain", "HCusOutMan", sBillNo));
        }

        [Fact]
        public void ReceivedParcelIsRegisteredAndShownAgain()
        {
            OF_ReceiveExpressBill oBill = Ui.Open(() => new OF_ReceiveExpressBill { BillStatus = ClsPub.Enum_BillStatus.BillStatus_Add });
            string sBillNo = Ui.Find<TextBox>(oBill, "txtHBillNo").Text;
            // Company, department and recipient are each picked by the ID 1 in Tag.
            Set(oBill, "txtHCompID", "顺丰速运", 1L);
            Set(oBill, "txtHDeptID", "行政部", 1L);
            Set(oBill, "txtHRecerID", "张三", 1L);
            Set(oBill, "txtHSenderName", "寄件人");
            Click(oBill, "AddRow");
            Cell(oBill, "grdMain", 0, OF_ReceiveExpressBill.HItemNameCol, "合同");
            Cell(oBill, "grdMain", 0, OF_ReceiveExpressBill.HQtyCol, 2);
            // a quantity under one is a line too
            Click(oBill, "AddRow");
            Cell(oBill, "grdMain", 1, OF_ReceiveExpressBill.HItemNameCol, "样本");
            // The quantity 0.5 is typed as "0.5", and the row must still be saved as its own line
            // and show again on reload.
            Cell(oBill, "grdMain", 1, OF_ReceiveExpressBill.HQtyCol, 0.5);
            Click(oBill, "bc");
            long lngID = (long)Main("OF_ReceiveExpressBillMain", "HInterID", sBillNo);
            Ui.Run(() => oBill.Close());

            // BillStatus_Query with a preset HInterID reloads the saved parcel bill.
            oBill = Ui.Open(() => { OF_ReceiveExpressBill f = new OF_ReceiveExpressBill { BillStatus = ClsPub.Enum_BillStatus.BillStatus_Query }; f.BillOld.omodel.HInterID = lngID; return f; });
            Assert.Equal("顺丰速运", Ui.Find<TextBox>(oBill, "txtHCompID").Text);
            Assert.Equal("寄件人", Ui.Find<TextBox>(oBill, "txtHSenderName").Text);
            Assert.Equal("合同", Ui.Get(() => Ui.Find<DataGridView>(oBill, "grdMain").Rows[0].Cells[OF_ReceiveExpressBill.HItemNameCol].Value));
            Assert.Equal("样本", Ui.Get(() => Ui.Find<DataGridView>(oBill, "grdMain").Rows[1].Cells[OF_ReceiveExpressBill.HItemNameCol].Value));
            Ui.Run(() => oBill.Close());
        }

        [Fact]
        public void PickupPasswordIsSetOnlyWhenBothEntriesAgree()
        {
            OF_ReceiveExpressPassWord oForm = Ui.Open(() => new OF_ReceiveExpressPassWord());
            Set(oForm, "txtHExpressPsd", "1234");
            Set(oForm, "txtHExpressPsd2", "9999");
            Click(oForm, "button1");
            Assert.Equal("二次密码不一致，请重新输入！", Ui.LastMessage());
            // Entries that do not match save nothing, so admin has no password row yet.
            Assert.Equal(0, Query("select * from OF_ReceiveExpressPassWord where HUserName='admin'").Rows.Count);

            Set(oForm, "txtHExpressPsd", "1234");
            Set(oForm, "txtHExpressPsd2", "1234");
            // Saving 1234 and then 5678 must leave one row holding 5678: the second save replaces
            // the first instead of adding a row, which Single would reject.
            Click(oForm, "button1");
            Set(oForm, "txtHExpressPsd", "5678");
            Set(oForm, "txtHExpressPsd2", "5678");
            Click(oForm, "button1");
            Assert.Equal("保存完毕！", Ui.LastMessage());
            Assert.Equal("5678", Query("select HExpressPsd from OF_ReceiveExpressPassWord where HUserName='admin'").Rows.Cast<DataRow>().Single()[0]);
            Ui.Run(() => oForm.Close());
        }

        [Fact]
        public void SendRequestIsSavedAndChecked()
        {
            // Each bill form has its own enum member for a new bill; this form takes 新增.
            OF_SendExpressRequestBill oBill = Ui.Open(() => new OF_SendExpressRequestBill { BillStatus = ClsPub.Enum_BillStatus.新增 });
            string sBillNo = Ui.Find<TextBox>(oBill, "txtHBillNo").Text;
            Set(oBill, "txtHCompID", "中国邮政", 2L);
            Set(oBill, "txtHDeptID", "行政部", 1L);
            Set(oBill, "txtHSenderID", "张三", 1L);
            Set(oBill, "txtHRecerName", "客户");
            Click(oBill, "AddRow");
            Cell(oBill, "grdMain", 0, OF_SendExpressRequestBill.HItemNameCol, "样品");
            Cell(oBill, "grdMain", 0, OF_SendExpressRequestBill.HQtyCol, 1);
            Click(oBill, "bc");
            Assert.Equal("客户", Main("OF_SendExpressRequestBillMain", "HRecerName", sBillNo));
            Click(oBill, "sh");
            Assert.Equal("admin", Main("OF_SendExpressRequestBillMain", "HChecker", sBillNo));
            // After sh the checker is shown in txtHChecker as well as stored in the database.
            Assert.Equal("admin", Ui.Find<Control>(oBill, "txtHChecker").Text);
            Ui.Run(() => oBill.Close());
        }

        [Fact]
        public void CarRequestIsAddedFromItsListAndItsMileageRecorded()
        {
            // Employee 3 is used by no other test in this file, so the count below sees only the
            // request made here.
            long lngEmpID = 3;
            OF_UseCarQuestBillList oList = Ui.Open(() => new OF_UseCarQuestBillList());
            // Answers the bill that xz opens modally. Any other form gets false and is cancelled.
            // The request is left open until it shows a bill number, then filled once; Tag marks
            // it filled so later ticks do not fill or save it again.
            Ui.OnModal = f =>
            {
                OF_UseCarQuestBill oBill = f as OF_UseCarQuestBill;
                if (oBill == null || oBill.Tag != null || oBill.Controls.Find("txtHBillNo", true)[0].Text == "")
                {
                    return oBill != null;
                }
                oBill.Tag = "filled";
                Control oEmp = oBill.Controls.Find("txtHEmpID", true)[0];
                oEmp.Text = "王五";
                oEmp.Tag = lngEmpID;
                // saved after this answer returns, so that the saved message is answered in its turn
                oBill.BeginInvoke((MethodInvoker)(() =>
                {
                    ((ToolStrip)oBill.Controls.Find("Tool", true)[0]).Items["bc"].PerformClick();
                    // Closing ends the dialog's modal loop, so the click on xz returns.
                    oBill.Close();
                }));
                return true;
            };
            try
            {
                Click(oList, "xz");
                // The extra settle lets the list finish its events after the dialog closes.
                Ui.Settle();
            }
            finally
            {
                Ui.OnModal = null;
            }
            DataTable oBills = Query("select HInterID from OF_UseCarQuestBillMain where HEmpID=@p0", lngEmpID);
            Assert.Equal(1, oBills.Rows.Count);

            Set(oList, "txtHEmpName", "王五");
            Click(oList, "btnOK");
            DataGridView oGrid = Ui.Find<DataGridView>(oList, "grdMain");
            // hmainid holds the request's HInterID; the long from the query is matched to it as
            // text.
            Select(oGrid, "hmainid", oBills.Rows[0][0]);
            Set(oList, "txtHMark", "1200.5");
            // cm records the outgoing mileage 1200.5; the row is selected again before jm records
            // 1250, so both act on the same request.
            Click(oList, "cm");
            Select(oGrid, "hmainid", oBills.Rows[0][0]);
            Set(oList, "txtHMark", "1250");
            Click(oList, "jm");
            // The return-mileage message is the last one answered, so it is the one LastMessage
            // reads.
            Assert.Equal("修改进门里程数成功!", Ui.LastMessage());
            Click(oList, "btnOK");
            // Used mileage is 1250 − 1200.5 = 49.5.
            Assert.Equal(49.5, Ui.Get(() => Convert.ToDouble(oGrid.Rows[0].Cells["使用里程"].Value)));
            // Out and in were recorded moments apart, so the used minutes come to 0 or 1.
            Assert.InRange(Ui.Get(() => Convert.ToInt32(oGrid.Rows[0].Cells["使用分钟"].Value)), 0, 1);
            Ui.Run(() => oList.Close());
        }

        [Fact]
        public void SavingWithoutARequiredFieldShowsTheFormsMessage()
        {
            OF_VisitorBookBill oVisitor = Ui.Open(() => new OF_VisitorBookBill { BillStatus = ClsPub.Enum_BillStatus.BillStatus_AddNew });
            // Only a visitor name is given, so saving stops at the missing applicant.
            Set(oVisitor, "txtHName", "无人");
            Click(oVisitor, "bc");
            Assert.Equal("申请人没有选择！", Ui.LastMessage());
            Ui.Run(() => oVisitor.Close());

            OF_ReceiveExpressBill oReceive = Ui.Open(() => new OF_ReceiveExpressBill { BillStatus = ClsPub.Enum_BillStatus.BillStatus_Add });
            // Nothing is filled, so the parcel save stops at its first required field, the
            // company.
            Click(oReceive, "bc");
            Assert.Equal("快递公司没有选择！", Ui.LastMessage());
            Ui.Run(() => oReceive.Close());

            OF_UseCarQuestBill oCar = Ui.Open(() => new OF_UseCarQuestBill { BillStatus = ClsPub.Enum_BillStatus.bsAdd });
            Click(oCar, "bc");
            Assert.Equal("申请人没有选择！", Ui.LastMessage());
            // Confirms that the refused visitor save earlier wrote no header row.
            Assert.Equal(0, Query("select * from OF_VisitorBookBillMain where HName='无人'").Rows.Count);
            Ui.Run(() => oCar.Close());
        }
    }
}
