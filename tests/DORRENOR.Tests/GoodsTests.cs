/*
 * Drives four bill screens of the main window through their toolbars and pickers. Each outcome is
 * checked twice: in the message the form last showed and in the rows the database holds. The
 * helpers reach controls by field name through reflection, answer base-data pickers by selecting a
 * name in their grid, and send F7 to grid cells. OpenLast reopens a screen on its newest bill so
 * that saved values can be read back. StatusCycle then walks that bill through its status changes
 * until it is deleted. The tests depend on fixed base-data rows, such as the names picked and the
 * IDs that the stored rows are compared with.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SQLHelper;
using Xunit;

namespace DORRENOR.Tests
{
    /// <summary>Goods pass, material hand-over, material issue and work-injury bills, driven through their screens.</summary>
    public class GoodsTests
    {
        static DataTable Query(string sSql, params object[] oValues)
        {
            return new ClsCN().Query(sSql, oValues);
        }

        /// <summary>
        /// Reads a field by its exact name, public or not, on the form's runtime type. GetField
        /// returns null for an unknown name, so a misspelt name ends in a NullReferenceException at
        /// GetValue.
        /// </summary>
        static object Field(Form oForm, string sName)
        {
            return oForm.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(oForm);
        }

        /// <summary>A toolbar button, menu item or button of the form, clicked as the user does it: only when it is enabled.</summary>
        static void Press(Form oForm, string sName)
        {
            object o = Field(oForm, sName);
            // PerformClick does nothing on a disabled item. Without this assertion, a press the
            // form refuses would pass unnoticed; with it, the failure carries the button's name.
            Assert.True(Ui.Get(() => o is ToolStripItem ? ((ToolStripItem)o).Enabled : ((Button)o).Enabled), sName + " is enabled");
            Ui.Run(() =>
            {
                // Anything that is not a ToolStripItem is cast to Button, so a field of any other
                // control type throws InvalidCastException.
                if (o is ToolStripItem)
                {
                    ((ToolStripItem)o).PerformClick();
                }
                else
                {
                    ((Button)o).PerformClick();
                }
            });
        }

        static void Set(Form oForm, string sControl, string sText)
        {
            // Assigning Text lets one helper serve every named control, including comHSex and
            // cmbHInjuryLev in the work-injury test.
            Ui.Run(() => Ui.Find<Control>(oForm, sControl).Text = sText);
        }

        static string Text(Form oForm, string sControl)
        {
            // Returns what the control shows. After a bill is reopened, the tests compare this
            // with the values they saved.
            return Ui.Get(() => Ui.Find<Control>(oForm, sControl).Text);
        }

        /// <summary>Runs an action that opens a base-data picker, and chooses the row of a name in it.</summary>
        static void Pick(string sName, Action a)
        {
            // The handler is set before the action runs because the picker opens from inside that
            // action. It returns false for any form that is not a Gy_BaseSelect.
            Ui.OnModal = f =>
            {
                BLL.Gy_BaseSelect oSelect = f as BLL.Gy_BaseSelect;
                if (oSelect == null)
                {
                    return false;
                }
                // Clearing first keeps a row that was already selected from staying selected
                // beside the chosen one.
                oSelect.grdMain.ClearSelection();
                // Cell 1 is compared with sName. First throws InvalidOperationException when no
                // row carries that name, so a missing base-data row fails the test here.
                oSelect.grdMain.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == sName).Selected = true;
                // Sub_OK is called directly to confirm the selected row.
                oSelect.Sub_OK();
                return true;
            };
            try
            {
                a();
            }
            finally
            {
                // The handler is cleared in finally so that it does not outlive this call, even
                // when the action throws.
                Ui.OnModal = null;
            }
        }

        /// <summary>F7 in a grid cell, choosing a name in the picker it opens.</summary>
        static void F7(Form oForm, int iRow, int iCol, string sName)
        {
            // Every form this is used on must name its grid grdMain.
            DataGridView oGrid = Ui.Find<DataGridView>(oForm, "grdMain");
            Pick(sName, () => Ui.Run(() =>
            {
                // The cell is made current and put into edit mode so that an editing control
                // exists. If the cell is read-only, EditingControl stays null and the Invoke below
                // throws.
                oGrid.CurrentCell = oGrid.Rows[iRow].Cells[iCol];
                oGrid.BeginEdit(true);
                // OnKeyDown is protected, so it is reached through reflection. That raises KeyDown
                // on the editing control just as a real F7 key would.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGrid.EditingControl, new object[] { new KeyEventArgs(Keys.F7) });
                // Edit mode is left before the next step reads or sets cells.
                oGrid.EndEdit();
            }));
        }

        static void SetCell(Form oForm, int iRow, int iCol, object oValue)
        {
            // Unlike F7, this sets Value without entering edit mode or raising key events. Values
            // go in as boxed ints, such as 5, and amounts come back from storage as doubles, such
            // as 5.0.
            Ui.Run(() => Ui.Find<DataGridView>(oForm, "grdMain").Rows[iRow].Cells[iCol].Value = oValue);
        }

        static object Cell(Form oForm, int iRow, int iCol)
        {
            // Returns the raw value, so comparisons must match its type: strings for names, units
            // and codes, and double for amounts such as 100.0.
            return Ui.Get(() => Ui.Find<DataGridView>(oForm, "grdMain").Rows[iRow].Cells[iCol].Value);
        }

        /// <summary>Opens a bill form from the main window: it starts a new bill.</summary>
        static Form OpenNew(string sCaption)
        {
            FrmMain oMain = Ui.Get(() => new FrmMain());
            // Each call builds its own FrmMain. The form under test is whatever OpenScreen returns
            // for the caption.
            Form oForm = Ui.Get(() => oMain.OpenScreen(sCaption));
            Ui.Settle();
            return oForm;
        }

        /// <summary>Opens a bill form from the main window and gives up its new bill, which shows the first bill; then the last one.</summary>
        static Form OpenLast(string sCaption)
        {
            Form oForm = OpenNew(sCaption);
            Press(oForm, "fq");
            // The expected prompt is the form's question about an unsaved bill. It confirms that
            // the screen opened on a new bill before mz is pressed. The tests then expect to see
            // the newest saved bill, such as sSecond in the goods-pass test.
            Assert.Equal("单据尚未保存,是否放弃？", Ui.LastMessage());
            Press(oForm, "mz");
            return oForm;
        }

        static object Status(string sTable, string sBillNo)
        {
            // The table name is concatenated into the SQL and the bill number is bound. Rows[0]
            // throws once the bill is gone. The callers compare the result with int literals,
            // which only match when the column comes back as Int32.
            return Query("select HBillStatus from " + sTable + " where HBillNo=@p0", sBillNo).Rows[0][0];
        }

        /// <summary>Approves, closes, reopens, unapproves, voids, restores and deletes the bill the form shows.</summary>
        static void StatusCycle(Form oForm, string sTable, string sBillNo)
        {
            // Each press asserts that its button is enabled, so every step must leave the bill in
            // a state where the form allows the next press. Read from storage, the status goes 2,
            // 3, 2, 1, 4 and then 1 before deletion.
            Press(oForm, "sh");
            Assert.Equal(2, Status(sTable, sBillNo));
            // The checker field must show admin once the bill is approved; the goods-pass test
            // expects the same name in txtHUpDater after an edit.
            Assert.Equal("admin", Text(oForm, "txtHChecker"));
            Press(oForm, "关闭ToolStripMenuItem");
            Assert.Equal(3, Status(sTable, sBillNo));
            Press(oForm, "反关闭ToolStripMenuItem");
            Assert.Equal(2, Status(sTable, sBillNo));
            Press(oForm, "qsh");
            Assert.Equal(1, Status(sTable, sBillNo));
            Press(oForm, "作废ToolStripMenuItem");
            Assert.Equal(4, Status(sTable, sBillNo));
            Press(oForm, "撤销作废ToolStripMenuItem");
            Assert.Equal(1, Status(sTable, sBillNo));
            // Deletion is checked through both the message and the absence of any row with this
            // bill number, so StatusCycle has to be the last use of the bill in a test.
            Press(oForm, "sc");
            Assert.Equal("删除成功", Ui.LastMessage());
            Assert.Equal(0, Query("select 1 from " + sTable + " where HBillNo=@p0", sBillNo).Rows.Count);
        }

        [Fact]
        public void GoodsPassIsSavedShownEditedAndWalkedThroughItsStatuses()
        {
            Form oForm = OpenNew("物品放行单");
            // The number is read from the new bill before saving because the save message and
            // every later query are keyed on it.
            string sBillNo = Text(oForm, "txtHBillNo");
            Pick("张三", () => Press(oForm, "cmdHEmpID"));
            Pick("行政部", () => Press(oForm, "cmdHDeptID"));
            Set(oForm, "txtHMaterName", "笔记本电脑");
            Set(oForm, "txtHMaterModel", "T14");
            Set(oForm, "txtHQty", "2");
            Set(oForm, "txtHWeight", "3.5");
            Set(oForm, "txtHReason", "维修");
            Press(oForm, "bc");
            Assert.Equal("单据存盘完毕!单据号:" + sBillNo, Ui.LastMessage());
            DataRow oRow = Query("select * from OF_GoodsPassBillMain where HBillNo=@p0", sBillNo).Rows[0];
            // The picked rows are stored as their IDs. 张三 and 行政部 both resolve to 1 in the test
            // data, and the IDs come back as long.
            Assert.Equal(1L, oRow["HEmpID"]);
            Assert.Equal(1L, oRow["HDeptID"]);
            Assert.Equal(3.5, oRow["HWeight"]);
            // A second bill is saved so that, on reopening, sSecond is the newest bill and syz
            // must step back to reach sBillNo.
            Press(oForm, "xz");
            string sSecond = Text(oForm, "txtHBillNo");
            Pick("李四", () => Press(oForm, "cmdHEmpID"));
            Pick("生产部", () => Press(oForm, "cmdHDeptID"));
            Press(oForm, "bc");

            // A separate main window and form reopen the bills, so the checks below read reloaded
            // values rather than the first form's controls.
            Form oAgain = OpenLast("物品放行单");
            Assert.Equal(sSecond, Text(oAgain, "txtHBillNo"));
            Press(oAgain, "syz");
            Assert.Equal(sBillNo, Text(oAgain, "txtHBillNo"));
            Assert.Equal("张三", Text(oAgain, "txtHEmpID"));
            Assert.Equal("行政部", Text(oAgain, "txtHDeptID"));
            Assert.Equal("笔记本电脑", Text(oAgain, "txtHMaterName"));
            // A quantity typed as 2 must be shown back exactly as "2".
            Assert.Equal("2", Text(oAgain, "txtHQty"));
            Press(oAgain, "xg");
            Set(oAgain, "txtHReason", "外借");
            Press(oAgain, "bc");
            // After xg and a second save, the same bill number must carry the new reason, and the
            // updater must be admin.
            Assert.Equal("外借", Query("select HReason from OF_GoodsPassBillMain where HBillNo=@p0", sBillNo).Rows[0][0]);
            Assert.Equal("admin", Text(oAgain, "txtHUpDater"));
            StatusCycle(oAgain, "OF_GoodsPassBillMain", sBillNo);
        }

        [Fact]
        public void WorkInjuryIsSavedShownAndEdited()
        {
            Form oForm = OpenNew("工伤记录单");
            string sBillNo = Text(oForm, "txtHBillNo");
            Pick("李四", () => Press(oForm, "cmdHEmpID"));
            // The second pick goes through cmdHDeptID, yet this screen stores the result as
            // HWorkTypeID and shows it in txtHWorkTypeID. 电工 resolves to 2.
            Pick("电工", () => Press(oForm, "cmdHDeptID"));
            Set(oForm, "comHSex", "男");
            Set(oForm, "txtHIDCard", "330100199001011234");
            Set(oForm, "cmbHInjuryLev", "二级");
            Set(oForm, "txtHDiagnose", "左手骨折");
            Press(oForm, "bc");
            Assert.Equal("单据存盘完毕!单据号:" + sBillNo, Ui.LastMessage());
            Assert.Equal(2L, Query("select HWorkTypeID from OF_WorkInjuryBillMain where HBillNo=@p0", sBillNo).Rows[0][0]);

            // Nothing steps back here: the assertions expect the newest bill to show the values
            // just saved.
            Form oAgain = OpenLast("工伤记录单");
            Assert.Equal("李四", Text(oAgain, "txtHEmpID"));
            Assert.Equal("电工", Text(oAgain, "txtHWorkTypeID"));
            Assert.Equal("二级", Text(oAgain, "cmbHInjuryLev"));
            Assert.Equal("左手骨折", Text(oAgain, "txtHDiagnose"));
            Press(oAgain, "xg");
            Set(oAgain, "txtHConclusion", "工伤");
            Press(oAgain, "bc");
            Assert.Equal("工伤", Query("select HConclusion from OF_WorkInjuryBillMain where HBillNo=@p0", sBillNo).Rows[0][0]);
            StatusCycle(oAgain, "OF_WorkInjuryBillMain", sBillNo);
        }

        [Fact]
        public void MaterialHandOverIsSavedWithItsEntriesShownEditedAndPreviewed()
        {
            Form oForm = OpenNew("物品移交单");
            string sBillNo = Text(oForm, "txtHBillNo");
            Pick("生产部", () => Press(oForm, "cmdHOldDeptID"));
            Pick("行政部", () => Press(oForm, "cmdHDeptID"));
            Pick("王五", () => Press(oForm, "cmdHKeeperID"));
            Pick("张三", () => Press(oForm, "cmdHEmpID"));
            // Row 0 must exist before F7 can target it. Column indices come from the form's public
            // constants.
            Press(oForm, "AddRow");
            F7(oForm, 0, OF_MateMoveEmpBill.HMaterNumberCol, "打印纸");
            // Choosing the material fills its unit from base data: 打印纸 brings 箱.
            Assert.Equal("箱", Cell(oForm, 0, OF_MateMoveEmpBill.HUnitNameCol));
            // Quantity, price and amount are all typed and kept consistent (5 × 20 = 100), so the
            // test does not depend on the grid computing the amount.
            SetCell(oForm, 0, OF_MateMoveEmpBill.HQtyCol, 5);
            SetCell(oForm, 0, OF_MateMoveEmpBill.HPriceCol, 20);
            SetCell(oForm, 0, OF_MateMoveEmpBill.HMoneyCol, 100);
            Press(oForm, "bc");
            Assert.Equal("单据存盘完毕!单据号:" + sBillNo, Ui.LastMessage());
            // The entry is reached through the header's HInterID, which joins the sub table to the
            // bill.
            DataRow oSub = Query("select s.* from OF_MateMoveEmpBillSub s join OF_MateMoveEmpBillMain m on m.HInterID=s.HInterID where m.HBillNo=@p0", sBillNo).Rows[0];
            // 打印纸 is stored as material ID 2, and HQty comes back as 5.0.
            Assert.Equal(2L, oSub["HMaterID"]);
            Assert.Equal(5.0, oSub["HQty"]);

            Form oAgain = OpenLast("物品移交单");
            Assert.Equal("生产部", Text(oAgain, "txtHOldDeptID"));
            Assert.Equal("王五", Text(oAgain, "txtHKeeperID"));
            // After reload, the number column shows the material's code, M002, not the name that
            // was picked.
            Assert.Equal("M002", Cell(oAgain, 0, OF_MateMoveEmpBill.HMaterNumberCol));
            Assert.Equal(100.0, Cell(oAgain, 0, OF_MateMoveEmpBill.HMoneyCol));
            Press(oAgain, "xg");
            SetCell(oAgain, 0, OF_MateMoveEmpBill.HQtyCol, 6);
            Press(oAgain, "bc");
            Assert.Equal(6.0, Query("select s.HQty from OF_MateMoveEmpBillSub s join OF_MateMoveEmpBillMain m on m.HInterID=s.HInterID where m.HBillNo=@p0", sBillNo).Rows[0][0]);
            // The previewed text must start with the caption and carry the bill number after "单据号:
            // " with a space; the save message has no space.
            string sShown = ReportTests.PrintWithFirstTemplate(oAgain, "yl");
            Assert.StartsWith("物品移交单", sShown);
            Assert.Contains("单据号: " + sBillNo, sShown);
            Assert.Contains("打印纸", sShown);
            StatusCycle(oAgain, "OF_MateMoveEmpBillMain", sBillNo);
        }

        [Fact]
        public void MaterialIssueIsSavedWithItsEntriesShownAndEdited()
        {
            Form oForm = OpenNew("物品领用单");
            string sBillNo = Text(oForm, "txtHBillNo");
            Pick("张三", () => Press(oForm, "cmdHEmpID"));
            Pick("行政部", () => Press(oForm, "cmdHDeptID"));
            // The header warehouse is the one the entry's warehouse cell must show once a material
            // is chosen.
            Pick("行政仓", () => Press(oForm, "cmdHWHID"));
            Press(oForm, "AddRow");
            F7(oForm, 0, OF_MateOutEmpBill.HMaterNumberCol, "工作服");
            Assert.Equal("行政仓", Cell(oForm, 0, OF_MateOutEmpBill.HWHNameCol));
            // A second F7 in the same row chooses the storage place. The stored IDs are 3 for 工作服,
            // 2 for 行政仓 and 2 for B区.
            F7(oForm, 0, OF_MateOutEmpBill.HSPNumberCol, "B区");
            SetCell(oForm, 0, OF_MateOutEmpBill.HQtyCol, 2);
            Press(oForm, "bc");
            Assert.Equal("单据存盘完毕!单据号:" + sBillNo, Ui.LastMessage());
            DataRow oSub = Query("select s.* from OF_MateOutEmpBillSub s join OF_MateOutEmpBillMain m on m.HInterID=s.HInterID where m.HBillNo=@p0", sBillNo).Rows[0];
            Assert.Equal(3L, oSub["HMaterID"]);
            Assert.Equal(2L, oSub["HWHID"]);
            Assert.Equal(2L, oSub["HSPID"]);

            Form oAgain = OpenLast("物品领用单");
            Assert.Equal("行政仓", Text(oAgain, "txtHWHID"));
            Assert.Equal("工作服", Cell(oAgain, 0, OF_MateOutEmpBill.HMaterNameCol));
            Assert.Equal("B区", Cell(oAgain, 0, OF_MateOutEmpBill.HSPNameCol));
            Press(oAgain, "xg");
            Set(oAgain, "txtHExplanation", "补领");
            Press(oAgain, "bc");
            Assert.Equal("补领", Query("select HExplanation from OF_MateOutEmpBillMain where HBillNo=@p0", sBillNo).Rows[0][0]);
            StatusCycle(oAgain, "OF_MateOutEmpBillMain", sBillNo);
        }
    
        /// <summary>
        /// Each case gives the caption, its header table, the picker to press first (empty for
        /// none) and the refusal message the form must show. With the employee picked, the expected
        /// message names the next required field.
        /// </summary>
        [Theory]
        [InlineData("物品放行单", "OF_GoodsPassBillMain", "", "申请人没有选择！")]
        [InlineData("物品放行单", "OF_GoodsPassBillMain", "cmdHEmpID", "部门没有选择！")]
        [InlineData("工伤记录单", "OF_WorkInjuryBillMain", "", "职员没有选择！")]
        [InlineData("工伤记录单", "OF_WorkInjuryBillMain", "cmdHEmpID", "工种没有选择！")]
        [InlineData("物品移交单", "OF_MateMoveEmpBillMain", "", "原部门没有选择！")]
        [InlineData("物品领用单", "OF_MateOutEmpBillMain", "", "领用人没有选择！")]
        [InlineData("物品领用单", "OF_MateOutEmpBillMain", "cmdHEmpID", "仓库没有选择！")]
        public void BillWithoutItsRequiredFieldsIsRefusedWithTheFormsMessage(string sCaption, string sTable, string sPicked, string sMessage)
        {
            // The count is taken before the form opens so the test can show that a refused save
            // added no row. count(*) comes back as long, hence the cast and the long comparison at
            // the end.
            long lCount = (long)Query("select count(*) from " + sTable).Rows[0][0];
            Form oForm = OpenNew(sCaption);
            if (sPicked != "")
            {
                // The same name answers whichever picker is pressed.
                Pick("张三", () => Press(oForm, sPicked));
            }
            Press(oForm, "bc");
            Assert.Equal(sMessage, Ui.LastMessage());
            Assert.Equal(lCount, Query("select count(*) from " + sTable).Rows[0][0]);
        }

        /// <summary>A red material issue takes its entries typed by hand and saves them negative; it is shown again as red.</summary>
        [Fact]
        public void RedMaterialIssueSavesItsTypedEntriesNegative()
        {
            Form oForm = OpenNew("物品领用单");
            // The expected text is the form's question about switching red and blue on a bill not
            // yet saved.
            Press(oForm, "redblue");
            Assert.Equal("单据尚未保存,确定要更换红蓝字?", Ui.LastMessage());
            string sBillNo = Text(oForm, "txtHBillNo");
            Pick("张三", () => Press(oForm, "cmdHEmpID"));
            Pick("行政部", () => Press(oForm, "cmdHDeptID"));
            Pick("行政仓", () => Press(oForm, "cmdHWHID"));
            Press(oForm, "AddRow");
            Press(oForm, "AddRow");
            F7(oForm, 0, OF_MateOutEmpBill.HMaterNumberCol, "工作服");
            F7(oForm, 1, OF_MateOutEmpBill.HMaterNumberCol, "打印纸");
            SetCell(oForm, 0, OF_MateOutEmpBill.HQtyCol, 2);
            SetCell(oForm, 1, OF_MateOutEmpBill.HQtyCol, 3);
            Press(oForm, "bc");
            Assert.Equal("单据存盘完毕!单据号:" + sBillNo, Ui.LastMessage());
            DataTable oSubs = Query("select s.HQty from OF_MateOutEmpBillSub s join OF_MateOutEmpBillMain m on m.HInterID=s.HInterID where m.HBillNo=@p0 order by s.HEntryID", sBillNo);
            // Quantities typed as 2 and 3 are stored as -2.0 and -3.0. Reading in HEntryID order
            // maps grid row 0 to the first entry.
            Assert.Equal(new object[] { -2.0, -3.0 }, oSubs.Rows.Cast<DataRow>().Select(r => r[0]).ToArray());

            // OpenLast must land on this red bill as the screen's newest.
            Form oAgain = OpenLast("物品领用单");
            Assert.Equal(sBillNo, Text(oAgain, "txtHBillNo"));
            // The reloaded bill is shown as red through the checked redblue button, while the grid
            // shows the quantity positive again: 3.0 in row 1.
            Assert.True(Ui.Get(() => ((ToolStripButton)Field(oAgain, "redblue")).Checked));
            Assert.Equal(3.0, Cell(oAgain, 1, OF_MateOutEmpBill.HQtyCol));
        }

        /// <summary>增行 on a bill without entries adds nothing and the bill still saves.</summary>
        [Theory]
        [InlineData("物品放行单", "OF_GoodsPassBillMain", "张三", "行政部")]
        [InlineData("工伤记录单", "OF_WorkInjuryBillMain", "李四", "电工")]
        public void AddRowOnAHeaderOnlyBillAddsNothingAndTheBillSaves(string sCaption, string sTable, string sEmp, string sDept)
        {
            Form oForm = OpenNew(sCaption);
            string sBillNo = Text(oForm, "txtHBillNo");
            Press(oForm, "AddRow");
            // These header-only screens still have a grdMain, and it must stay empty after AddRow.
            Assert.Equal(0, Ui.Get(() => Ui.Find<DataGridView>(oForm, "grdMain").RowCount));
            Pick(sEmp, () => Press(oForm, "cmdHEmpID"));
            Pick(sDept, () => Press(oForm, "cmdHDeptID"));
            Press(oForm, "bc");
            Assert.Equal("单据存盘完毕!单据号:" + sBillNo, Ui.LastMessage());
            // The bill must still save, leaving exactly one row with its number.
            Assert.Equal(1, Query("select 1 from " + sTable + " where HBillNo=@p0", sBillNo).Rows.Count);
        }
    }
}
