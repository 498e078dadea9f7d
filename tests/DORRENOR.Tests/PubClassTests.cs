/*
 * Checks the ClsPub helpers on small inputs: value conversions and their fallbacks on bad input,
 * dotted level codes, bill-number generation, rights checks, running grid totals with
 * ClsGridViewSum, and grid layouts kept per form in a folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Pub_Class;
using Xunit;

namespace DORRENOR.Tests
{
    public class PubClassTests
    {
        [Fact]
        public void ConversionsReadGoodInputAndFallBackOnBad()
        {
            Assert.Equal("", ClsPub.isStrNull(DBNull.Value));
            Assert.Equal(12L, ClsPub.isLong(" 12 "));
            // Text with a fraction, "3.0", still reads as the long 3. Text that is not a number,
            // as in the next line, gives 0.
            Assert.Equal(3L, ClsPub.isLong("3.0"));
            Assert.Equal(0, ClsPub.isInt("abc"));
            Assert.Equal(1.5, ClsPub.isDoule("1.5"));
            Assert.Equal(0, ClsPub.isDoule(null));
            Assert.Equal(new DateTime(2020, 1, 2), ClsPub.isDate("2020-01-02"));
            // A date that cannot be parsed falls back to today's date.
            Assert.Equal(DateTime.Today, ClsPub.isDate("not a date"));
            Assert.True(ClsPub.isBool("1"));
            Assert.False(ClsPub.isBool("no"));
        }

        [Fact]
        public void LevelCodesSplitIntoParentAndShortNumber()
        {
            // The parent is everything before the last dot. A code with no dot has the parent "".
            Assert.Equal("01.02", ClsPub.GetParentCode("01.02.003"));
            Assert.Equal("", ClsPub.GetParentCode("01"));
            Assert.Equal("003", ClsPub.GetShortNumber("01.02.003"));
            Assert.True(ClsPub.AllowNumber("01.02"));
            // A code is rejected when it has an empty segment or starts with a dot.
            Assert.False(ClsPub.AllowNumber("01..02"));
            Assert.False(ClsPub.AllowNumber(".01"));
        }

        [Fact]
        public void BillNumberFollowsTheLastOneOfItsType()
        {
            string s = "";
            string sFirst = ClsPub.CreateBillCode("PubClassTest", ref s, true);
            string sOther = ClsPub.CreateBillCode("PubClassOther", ref s, true);
            // s is passed by ref and is still "" after both calls.
            Assert.Equal("", s);
            // A second number of the same type is the first plus one when both are read as
            // numbers.
            Assert.Equal(long.Parse(sFirst) + 1, long.Parse(ClsPub.CreateBillCode("PubClassTest", ref s, true)));
            // A type never numbered before gets the same first number as the other new type,
            // PubClassOther.
            Assert.Equal(sOther, ClsPub.CreateBillCode("PubClassTest2", ref s));
        }

        [Fact]
        public void RightsCheckGrantsAdminAndGuestOnlyWhatHeWasGiven()
        {
            // For a right that guest does not hold, admin passes and guest fails. After a row
            // pairing guest with PubClassTest_Right is inserted into xt_czyqx, guest passes that
            // right even at level Super.
            Assert.True(ClsPub.Security_Log("OF_GoodsPassBill_Check", 1, false, "admin"));
            Assert.False(ClsPub.Security_Log("OF_GoodsPassBill_Check", 1, false, "guest"));
            new SQLHelper.ClsCN().Execute("insert into xt_czyqx(czymc, hrightname) values (@p0, @p1)", "guest", "PubClassTest_Right");
            Assert.True(ClsPub.Security_Log("PubClassTest_Right", ClsPub.Security_Level.Super, false, "guest"));
        }

        [Fact]
        public void SumRowFollowsAnEditedCell()
        {
            DataGridView grdMain = new DataGridView();
            grdMain.Columns.Add("HSno", "序号");
            grdMain.Columns.Add("HQty", "数量");
            grdMain.Rows.Add("1", "2");
            grdMain.Rows.Add("2", "3.5");
            // NoCol names column 0, and BuildTotalCols is given "1" as the column to total. The
            // first total is 2 + 3.5 = 5.5.
            ClsGridViewSum oSum = new ClsGridViewSum { NoCol = 0, ogrdMain = grdMain, oGridsum = new DataGridView() };
            oSum.BuildTotalCols(new[] { "1" });
            oSum.SetGridsum();
            oSum.Total();
            Assert.Equal(5.5, oSum.oGridsum.Rows[0].Cells[1].Value);
            grdMain.Rows[0].Cells["HQty"].Value = "10";
            // While Changelock is true, Total keeps the old 5.5 even though the cell now holds 10.
            // Once it is false, the total becomes 10 + 3.5 = 13.5.
            oSum.Changelock = true;
            oSum.Total();
            Assert.Equal(5.5, oSum.oGridsum.Rows[0].Cells[1].Value);
            oSum.Changelock = false;
            oSum.Total();
            Assert.Equal(13.5, oSum.oGridsum.Rows[0].Cells[1].Value);
        }

        [Fact]
        public void GridLayoutIsKeptPerForm()
        {
            // A fresh folder under the temp path keeps this run's layout files apart from any
            // others, and it is deleted at the end.
            string sPath = Path.Combine(Path.GetTempPath(), "PubClassTests" + Guid.NewGuid().ToString("N"));
            DataGridView grdMain = new DataGridView();
            grdMain.Columns.Add("HName", "名称");
            grdMain.Columns.Add("HQty", "数量");
            grdMain.Columns["HName"].Width = 150;
            grdMain.Columns["HQty"].Visible = false;
            // The layout is saved under frmTest. Loading it for frmOther finds nothing and leaves
            // HQty visible.
            ClsPub.SaveGridView(grdMain, "frmTest", sPath);
            grdMain.Columns["HName"].Width = 60;
            grdMain.Columns["HQty"].Visible = true;
            ClsPub.GetGridView(grdMain, "frmOther", sPath);
            Assert.True(grdMain.Columns["HQty"].Visible);
            // HideGridView takes only visibility from the saved layout: HQty is hidden but the
            // width stays 60. GetGridView then brings back the saved width of 150.
            ClsPub.HideGridView(grdMain, "frmTest", sPath);
            Assert.False(grdMain.Columns["HQty"].Visible);
            Assert.Equal(60, grdMain.Columns["HName"].Width);
            ClsPub.GetGridView(grdMain, "frmTest", sPath);
            Assert.Equal(150, grdMain.Columns["HName"].Width);
            Directory.Delete(sPath, true);
        }
    }
}
