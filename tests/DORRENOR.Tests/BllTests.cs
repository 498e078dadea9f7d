/*
 * Tests picking base data and the bill helpers of BLL, DAL and Pub_Class by answering the
 * program's modal dialogs from code. Pick and ShowAndAccept put a handler in Ui.OnModal, run the
 * step that opens the dialog through Ui.Run, and clear the handler afterwards even when the step
 * throws. The handler selects or fills in the dialog and presses its OK. The tests then check what
 * the dialogs leave behind: the text and Tag of a box, grid cells, a column-visibility setting
 * kept under a key, and an attachment stored for a bill and read back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DORRENOR.Tests
{
    public class BllTests
    {
        /// <summary>Answers the picker: chooses its rows whose name is in sNames, and reads what it listed.</summary>
        static string[] Pick(Action a, params string[] sNames)
        {
            // Stays null when no picker is shown, so a caller reading the listed names then gets
            // null.
            string[] sListed = null;
            // Any form other than a Gy_BaseSelect is answered false; for the picker, column 1 of
            // each row is read as the shown name.
            Ui.OnModal = f =>
            {
                BLL.Gy_BaseSelect oSelect = f as BLL.Gy_BaseSelect;
                if (oSelect == null)
                {
                    return false;
                }
                sListed = oSelect.grdMain.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
                oSelect.grdMain.ClearSelection();
                foreach (DataGridViewRow r in oSelect.grdMain.Rows)
                {
                    // A row is selected only when its name is one of sNames, so with no names
                    // nothing is selected.
                    r.Selected = sNames.Contains((string)r.Cells[1].Value);
                }
                // The handler reports success only if Sub_OK left the picker's DialogResult as OK.
                oSelect.Sub_OK();
                return oSelect.DialogResult == DialogResult.OK;
            };
            try
            {
                Ui.Run(a);
            }
            finally
            {
                // Cleared in finally so a failing step does not leave this handler to answer the
                // dialogs of later tests.
                Ui.OnModal = null;
            }
            return sListed;
        }

        [Fact]
        public void PickerPutsNameIntoTextAndIdIntoTag()
        {
            TextBox oText = new TextBox();
            // Tag gets the picked employee's id as a string, which is why it is compared with "2"
            // and not with a number.
            string[] sListed = Pick(() => BLL.ClsBaseSelect.SetTextByEmp(oText), "李四");
            Assert.Equal(new[] { "张三", "李四", "王五" }, sListed);
            Assert.Equal("李四", oText.Text);
            Assert.Equal("2", oText.Tag);
            // Once the text is emptied, Sub_ClearText resets Tag to "0".
            Ui.Run(() => { oText.Text = ""; BLL.ClsPub_BLL.Sub_ClearText(oText); });
            Assert.Equal("0", oText.Tag);
        }

        [Fact]
        public void LookupByIdAndByFilter()
        {
            DAL.ClsGy_Material_View oMaterial = new DAL.ClsGy_Material_View();
            Assert.True(oMaterial.GetInfoByID(2));
            Assert.Equal("打印纸", oMaterial.omodel.HName);
            Assert.Equal(2, oMaterial.omodel.HUnitID);
            // An unknown id returns false instead of throwing.
            Assert.False(oMaterial.GetInfoByID(999));

            // WherePart M00 lists three materials; choosing two of them fills omodelList with
            // their ids in row order, 1 then 3.
            oMaterial.WherePart = "M00";
            bool bOK = false;
            Assert.Equal(3, Pick(() => bOK = oMaterial.RefreshViewMul(), "办公椅", "工作服").Length);
            Assert.True(bOK);
            Assert.Equal(new long[] { 1, 3 }, oMaterial.omodelList.Select(m => m.HItemID));
            oMaterial.WherePart = "打印";
            // Pick with no names still returns what the picker listed: with the part 打印 only 打印纸
            // is shown.
            Assert.Equal(new[] { "打印纸" }, Pick(() => oMaterial.RefreshView()));
        }

        [Fact]
        public void MaterialPickFillsItsUnitAndHeaderWarehouseFillsRowsWithAMaterial()
        {
            DataGridView oGrd = new DataGridView { ColumnCount = 10 };
            oGrd.Rows.Add(2);
            // Every number after the grid is a row or column index: row 0 and columns 0 to 6 take
            // the picked material's fields, stored as strings (its id 3 as "3").
            Pick(() => BLL.ClsBaseSelect.SetGridByMater(oGrd, 0, 0, 1, 2, 3, 4, 5, 6), "工作服");
            Assert.Equal(new object[] { "3", "M003", "工作服", "L", "3", "03", "件" }, Enumerable.Range(0, 7).Select(i => oGrd.Rows[0].Cells[i].Value));
            // Warehouse 2 goes into columns 7 to 9 only of rows that already hold a material; row
            // 1 was left empty, so its cell 7 stays null.
            BLL.ClsPub_BLL.SetGridWarehouse(2, oGrd, 0, 7, 8, 9);
            Assert.Equal(new object[] { "2", "行政仓", "02" }, Enumerable.Range(7, 3).Select(i => oGrd.Rows[0].Cells[i].Value));
            Assert.Null(oGrd.Rows[1].Cells[7].Value);
        }

        [Fact]
        public void RowAmountFollowsQuantityAndPrice()
        {
            DataGridView oGrd = new DataGridView { ColumnCount = 3 };
            oGrd.Rows.Add("4", "2.5", "");
            // With quantity 4 and price 2.5 the amount becomes 4 × 2.5 = 10, written back as the
            // string "10".
            BLL.ClsPub_BLL.Sub_RowCount(oGrd, 0, 0, 0, 1, 2);
            Assert.Equal("10", oGrd.Rows[0].Cells[2].Value);
            oGrd.Rows[0].Cells[2].Value = "6";
            // With the amount column (2) given as the edited one, the price is worked back
            // instead: 6 / 4 = 1.5.
            BLL.ClsPub_BLL.Sub_RowCount(oGrd, 0, 2, 0, 1, 2);
            Assert.Equal("1.5", oGrd.Rows[0].Cells[1].Value);
        }

        /// <summary>Opens a dialog of the program on the UI thread; fill sets its controls before OK is pressed.</summary>
        static void ShowAndAccept<T>(T oFrm, Action<T> fill) where T : Form
        {
            Ui.OnModal = f =>
            {
                // Only the dialog under test is answered; fill runs before its AcceptButton is
                // clicked, and that button must be a Button or the cast throws.
                if (f != oFrm)
                {
                    return false;
                }
                fill(oFrm);
                ((Button)oFrm.AcceptButton).PerformClick();
                return true;
            };
            try
            {
                Ui.Run(() => oFrm.ShowDialog());
            }
            finally
            {
                Ui.OnModal = null;
            }
        }

        [Fact]
        public void TemplateChooserListsTheTemplatesOfItsBillType()
        {
            // sBillName and sBillModel choose which templates are listed; only 7804_物品领用单 belongs
            // to this bill type.
            BLL.Gy_OpenTmp oTemp = new BLL.Gy_OpenTmp { sBillName = "7804", sBillModel = "物品领用单" };
            string[] sListed = null;
            ShowAndAccept(oTemp, f => sListed = f.lstTmp.Items.Cast<string>().ToArray());
            Assert.Equal(new[] { "7804_物品领用单" }, sListed);
            // Accepting sets OKTag to OK and sOpenTmp to the path of a template file that exists
            // on disk.
            Assert.Equal(Pub_Class.ClsPub.Enum_OKTag.OK, oTemp.OKTag);
            Assert.True(File.Exists(oTemp.sOpenTmp));
        }

        [Fact]
        public void HiddenColumnIsKeptForTheForm()
        {
            // Two grids are built alike under the key BllTests, so the second shows whether the
            // first one's setting was stored.
            Func<DataGridView> grid = () =>
            {
                DataGridView o = new DataGridView { ColumnCount = 3 };
                DBUtility.Xt_BaseBillFun.initGridFst(o, "BllTests");
                return o;
            };
            DataGridView oGrd = grid();
            // Item 1 of the column list is unchecked before OK; a fresh grid given the same key
            // then has column 1 hidden and the others visible.
            ShowAndAccept(new BLL.Gy_GridView_Hide { KeyItem = "BllTests", oGrd = oGrd }, f => f.lstCol.SetItemChecked(1, false));
            DataGridView oOther = grid();
            Pub_Class.ClsPub.HideGridView(oOther, "BllTests", Pub_Class.ClsPub.AppPath);
            Assert.Equal(new[] { true, false, true }, oOther.Columns.Cast<DataGridViewColumn>().Select(c => c.Visible));
        }

        [Fact]
        public void AttachmentComesBackUnchangedAndIsListedWithItsBill()
        {
            string sFile = Path.GetTempFileName();
            // 3000 bytes of a repeating pattern (i * 7 cut to a byte), so a truncated or altered
            // copy fails the compare.
            byte[] bData = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(sFile, bData);
            BLL.ClsXt_FileCtrl oCtrl = new BLL.ClsXt_FileCtrl();
            // Stores the file for bill type 7813 and bill number JC0001 under the name 检查.bin; the
            // row counts below assume no other file is stored for that bill.
            Assert.True(oCtrl.LoadUpFile(0, 7813, sFile, 0, "检查.bin", "admin", "JC0001"));

            BLL.Xt_File oFrm = new BLL.Xt_File { HBillType = "7813", HBillNo = "JC0001" };
            oFrm.DisplayFile();
            Assert.Equal(1, oFrm.grdMain.Rows.Count);
            Assert.Equal("检查.bin", oFrm.grdMain.Rows[0].Cells[BLL.Xt_File.HFileNameCol].Value);
            // The stored file's id is read from the list grid and used for the write and the
            // delete below.
            long lngID = Pub_Class.ClsPub.isLong(oFrm.grdMain.Rows[0].Cells[BLL.Xt_File.HItemIDCol].Value);

            string sOut = Path.Combine(Path.GetTempPath(), "bll", "检查.bin");
            Assert.True(oCtrl.WriteFile("FFile", sOut, lngID, new SQLHelper.ClsCN()));
            Assert.Equal(bData, File.ReadAllBytes(sOut));

            string sMsg = "";
            Assert.True(oCtrl.DeleteFile(lngID, ref sMsg, new SQLHelper.ClsCN()));
            oFrm.DisplayFile();
            Assert.Equal(0, oFrm.grdMain.Rows.Count);
            // After deletion the list is empty and writing that id's content returns false rather
            // than throwing.
            Assert.False(oCtrl.WriteFile("FFile", sOut, lngID, new SQLHelper.ClsCN()));
        }
    }
}
