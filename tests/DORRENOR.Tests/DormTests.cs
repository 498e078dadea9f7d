/*
 * Drives the dormitory bill forms as a user would: text and grid cells are set through Ui.Run,
 * toolbar and menu items found by field name are clicked, and the saved rows are read back from
 * the database with parameterised queries. Save fills the header these bills share, saves, and
 * returns the new bill's HInterID. FromList, or a form opened with BillOld.omodel.HInterID set,
 * then shows that bill again, and the tests compare the names the form looks up for the stored
 * ids. The last two tests walk one room request through its status buttons and check a save
 * refused for a missing keeper.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Pub_Class;
using Xunit;

namespace DORRENOR.Tests
{
    /// <summary>The dormitory bills, driven through their own forms as a user does.</summary>
    public class DormTests
    {
        // Base data of db/04_basedata.sql: employees 1 张三, 2 李四; department 1 行政部; buildings 1 一号楼, 2 二号楼;
        // house types 1 四人间, 2 双人间; dorms 1 101室, 3 201室; material 1 办公椅.

        static object Item(Form f, string sName)
        {
            // Reads a form field, such as a toolbar or menu item, by name, public or not; GetField
            // gives null for a wrong name and GetValue then throws NullReferenceException.
            return f.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(f);
        }

        static void Click(Form f, string sItem)
        {
            // Each click runs through Ui.Run and is followed by Ui.Settle(100), so callers read
            // the form only after both.
            Ui.Run(() => ((ToolStripItem)Item(f, sItem)).PerformClick());
            Ui.Settle(100);
        }

        /// <summary>Types a text, and for a picked value also its id, as the picker leaves them.</summary>
        static void Type(Form f, string sName, string sText, long lngID = 0)
        {
            Ui.Run(() =>
            {
                // Controls.Find searches nested controls too; with no match the [0] throws
                // IndexOutOfRangeException.
                Control c = f.Controls.Find(sName, true)[0];
                c.Text = sText;
                // An id of 0 means plain text: Tag is left as it was.
                if (lngID != 0)
                {
                    c.Tag = lngID;
                }
            });
        }

        /// <summary>Fills one grid row: pairs of column and value.</summary>
        static void Row(Form f, int iRow, params object[] oCells)
        {
            Ui.Run(() =>
            {
                DataGridView g = (DataGridView)f.Controls.Find("grdMain", true)[0];
                // Rows are added with the form's own AddRow button until row iRow exists.
                while (g.RowCount <= iRow)
                {
                    ((ToolStripItem)Item(f, "AddRow")).PerformClick();
                }
                // oCells alternates column index and value; an odd count throws at oCells[i + 1],
                // and the column constants go through Convert.ToInt32.
                for (int i = 0; i < oCells.Length; i += 2)
                {
                    g.Rows[iRow].Cells[Convert.ToInt32(oCells[i])].Value = oCells[i + 1];
                }
            });
        }

        static object Cell(Form f, int iRow, int iCol)
        {
            return Ui.Get(() => ((DataGridView)f.Controls.Find("grdMain", true)[0]).Rows[iRow].Cells[iCol].Value);
        }

        static string Text(Form f, string sName)
        {
            return Ui.Get(() => f.Controls.Find(sName, true)[0].Text);
        }

        static DataTable Query(string sSql, params object[] oValues)
        {
            // The values are bound in order, and the queries here refer to the first one as @p0.
            return new SQLHelper.ClsCN().Query(sSql, oValues);
        }

        /// <summary>Fills the header every dorm bill has, saves, and returns the saved bill's id.</summary>
        static long Save(Form f, string sMainTable)
        {
            // Manager 张三 and keeper 李四 are set with their ids in Tag, as a pick would leave them.
            Type(f, "txtHManagerID", "张三", 1);
            Type(f, "txtHKeepID", "李四", 2);
            Type(f, "txtHRemark", "表头备注");
            // The number is read before saving because the success message and the query below
            // must match it.
            string sBillNo = Text(f, "txtHBillNo");
            Click(f, "bc");
            Assert.Equal("单据存盘完毕!单据号:" + sBillNo, Ui.LastMessage());
            // Exactly one main row with that number, holding manager id 1 and the remark, shows
            // the header was written.
            DataTable t = Query("select HInterID, HManagerID, HKeepID, HRemark from " + sMainTable + " where HBillNo=@p0", sBillNo);
            Assert.Equal(1, t.Rows.Count);
            Assert.Equal(1L, Convert.ToInt64(t.Rows[0]["HManagerID"]));
            Assert.Equal("表头备注", t.Rows[0]["HRemark"]);
            return Convert.ToInt64(t.Rows[0]["HInterID"]);
        }

        /// <summary>Opens the list on one bill, as after its query dialog, and opens the bill from it (单据);
        /// the bill form shows it, and check reads the shown form before it is closed.</summary>
        static void FromList(Func<Form> makeList, long lngID, Action<Form> check)
        {
            // An assert failing inside check is kept here and thrown only after OnModal is cleared
            // and the list closed.
            Exception oError = null;
            Form oList = Ui.Open(() =>
            {
                Form o = makeList();
                // sDlgWhere, a public field of the list form, limits the list to this bill; it is
                // set in the factory before the form is shown.
                o.GetType().GetField("sDlgWhere").SetValue(o, " and hmainid=" + lngID);
                return o;
            });
            Ui.Settle(400);
            // Each bill saved in these tests has two entry rows, so the list shows two lines for
            // it.
            Assert.True(Ui.Get(() => ((DataGridView)oList.Controls.Find("grdMain", true)[0]).RowCount) == 2, "the list shows the bill's two entries");
            Ui.OnModal = f =>
            {
                // A bill form whose number is still empty is answered without check and not
                // closed.
                if (f.Controls.Find("txtHBillNo", true)[0].Text == "")
                {
                    return true;
                }
                try { check(f); }
                catch (Exception e) { oError = e; }
                // The shown bill form is closed whether or not check threw.
                f.Close();
                return true;
            };
            try
            {
                Click(oList, "dj");
            }
            finally
            {
                Ui.OnModal = null;
                // OnModal is cleared and the list closed whatever happened, before any kept error
                // is thrown.
                Ui.Run(() => oList.Close());
            }
            if (oError != null)
            {
                throw oError;
            }
        }

        [Fact]
        public void RoomRequestIsSavedAndShownAgain()
        {
            OF_EmpRoomRequestBill f = Ui.Open(() => new OF_EmpRoomRequestBill { BillStatus = ClsPub.Enum_BillStatus.BillStatus_New });
            Type(f, "txtHRequestNote", "新员工入住");
            // Row 0 fills every id and text column; row 1 leaves department, house type, phone and
            // address empty.
            Row(f, 0, OF_EmpRoomRequestBill.HEmpIDCol, 1L, OF_EmpRoomRequestBill.HDeptIDCol, 1L, OF_EmpRoomRequestBill.HBuildingIDCol, 1L,
                OF_EmpRoomRequestBill.HHouseTypeIDCol, 1L, OF_EmpRoomRequestBill.HDormIDCol, 1L, OF_EmpRoomRequestBill.HLinkPhoneCol, "13800000001",
                OF_EmpRoomRequestBill.HOldAddrCol, "城东");
            Row(f, 1, OF_EmpRoomRequestBill.HEmpIDCol, 2L, OF_EmpRoomRequestBill.HBuildingIDCol, 2L, OF_EmpRoomRequestBill.HDormIDCol, 3L,
                OF_EmpRoomRequestBill.HRemarkCol, "靠窗");
            long lngID = Save(f, "OF_EmpRoomRequestBillMain");
            Ui.Run(() => f.Close());

            // Reopened from its list, the form shows names looked up from the stored ids: employee
            // 1 as 张三, dorm 1 as 101室, building 2 as 二号楼.
            FromList(() => new OF_EmpRoomRequestBillList(), lngID, b =>
            {
                Assert.Equal("张三", Text(b, "txtHManagerID"));
                Assert.Equal("李四", Text(b, "txtHKeepID"));
                Assert.Equal("新员工入住", Text(b, "txtHRequestNote"));
                Assert.Equal("张三", Cell(b, 0, OF_EmpRoomRequestBill.HEmpNameCol));
                Assert.Equal("101室", Cell(b, 0, OF_EmpRoomRequestBill.HDormNameCol));
                Assert.Equal("城东", Cell(b, 0, OF_EmpRoomRequestBill.HOldAddrCol));
                Assert.Equal("二号楼", Cell(b, 1, OF_EmpRoomRequestBill.HBuildingNameCol));
                Assert.Equal("靠窗", Cell(b, 1, OF_EmpRoomRequestBill.HRemarkCol));
            });
        }

        [Fact]
        public void RoomQuitIsSavedAndShownAgain()
        {
            OF_EmpRoomQuitBill f = Ui.Open(() => new OF_EmpRoomQuitBill { BillStatus = ClsPub.Enum_BillStatus.Add });
            Row(f, 0, OF_EmpRoomQuitBill.HEmpIDCol, 1L, OF_EmpRoomQuitBill.HBuildingIDCol, 1L, OF_EmpRoomQuitBill.HDormIDCol, 1L,
                OF_EmpRoomQuitBill.HLinkPhoneCol, "13800000001");
            // Row 1 sets house type 2, which is shown back by name as 双人间.
            Row(f, 1, OF_EmpRoomQuitBill.HEmpIDCol, 2L, OF_EmpRoomQuitBill.HBuildingIDCol, 2L, OF_EmpRoomQuitBill.HHouseTypeIDCol, 2L);
            long lngID = Save(f, "OF_EmpRoomQuitBillMain");
            Ui.Run(() => f.Close());

            FromList(() => new OF_EmpRoomQuitBillList(), lngID, b =>
            {
                Assert.Equal("李四", Text(b, "txtHKeepID"));
                Assert.Equal("13800000001", Cell(b, 0, OF_EmpRoomQuitBill.HLinkPhoneCol));
                Assert.Equal("101室", Cell(b, 0, OF_EmpRoomQuitBill.HDormNameCol));
                Assert.Equal("李四", Cell(b, 1, OF_EmpRoomQuitBill.HEmpNameCol));
                Assert.Equal("双人间", Cell(b, 1, OF_EmpRoomQuitBill.HHouseTypeNameCol));
            });
        }

        [Fact]
        public void ChangeRoomIsSavedAndShownAgain()
        {
            OF_EmpChangeRoomBill f = Ui.Open(() => new OF_EmpChangeRoomBill { BillStatus = ClsPub.Enum_BillStatus.BillNew });
            // Row 0 moves from building 1, dorm 1 to building 2, dorm 3; the old and new places
            // are kept in separate columns, and each is shown back by name.
            Row(f, 0, OF_EmpChangeRoomBill.HEmpIDCol, 1L, OF_EmpChangeRoomBill.HOldBuildingIDCol, 1L, OF_EmpChangeRoomBill.HOldDormIDCol, 1L,
                OF_EmpChangeRoomBill.HBuildingIDCol, 2L, OF_EmpChangeRoomBill.HDormIDCol, 3L);
            // Row 1 sets only the new building and dorm 2, which reads back as 102室.
            Row(f, 1, OF_EmpChangeRoomBill.HEmpIDCol, 2L, OF_EmpChangeRoomBill.HBuildingIDCol, 1L, OF_EmpChangeRoomBill.HDormIDCol, 2L);
            long lngID = Save(f, "OF_EmpChangeRoomBillMain");
            Ui.Run(() => f.Close());

            FromList(() => new OF_EmpChangeRoomBillList(), lngID, b =>
            {
                Assert.Equal("一号楼", Cell(b, 0, OF_EmpChangeRoomBill.HOldBuildingNameCol));
                Assert.Equal("101室", Cell(b, 0, OF_EmpChangeRoomBill.HOldDormNameCol));
                Assert.Equal("201室", Cell(b, 0, OF_EmpChangeRoomBill.HDormNameCol));
                Assert.Equal("102室", Cell(b, 1, OF_EmpChangeRoomBill.HDormNameCol));
            });
        }

        [Fact]
        public void TempRoomRequestIsSavedAndShownAgain()
        {
            OF_EmpTempRoomRequestBill f = Ui.Open(() => new OF_EmpTempRoomRequestBill { BillStatus = ClsPub.Enum_BillStatus.bsNew });
            // This header takes a department and an employee instead of the entry rows' ids: 行政部
            // with id 1 and 王五 with id 3.
            Type(f, "txtHDeptID", "行政部", 1);
            Type(f, "txtHEmpID", "王五", 3);
            // Visitors are entered by name in HEmpNameCol, not by id, and their names come back as
            // typed.
            Row(f, 0, OF_EmpTempRoomRequestBill.HEmpNameCol, "访客甲", OF_EmpTempRoomRequestBill.HCompNameCol, "供应商", OF_EmpTempRoomRequestBill.HBuildingIDCol, 1L,
                OF_EmpTempRoomRequestBill.HDormIDCol, 2L);
            Row(f, 1, OF_EmpTempRoomRequestBill.HEmpNameCol, "访客乙", OF_EmpTempRoomRequestBill.HBuildingIDCol, 2L);
            long lngID = Save(f, "OF_EmpTempRoomRequestBillMain");
            Ui.Run(() => f.Close());

            FromList(() => new OF_EmpTempRoomRequestBillList(), lngID, b =>
            {
                Assert.Equal("行政部", Text(b, "txtHDeptID"));
                Assert.Equal("王五", Text(b, "txtHEmpID"));
                Assert.Equal("供应商", Cell(b, 0, OF_EmpTempRoomRequestBill.HCompNameCol));
                Assert.Equal("102室", Cell(b, 0, OF_EmpTempRoomRequestBill.HDormNameCol));
                Assert.Equal("访客乙", Cell(b, 1, OF_EmpTempRoomRequestBill.HEmpNameCol));
            });
        }

        [Fact]
        public void TempRoomQuitIsSavedAndShownAgain()
        {
            OF_EmpTempRoomQuitBill f = Ui.Open(() => new OF_EmpTempRoomQuitBill { BillStatus = ClsPub.Enum_BillStatus.enum_Add });
            // Row 0 carries department 1 in the row itself, shown back as 行政部.
            Row(f, 0, OF_EmpTempRoomQuitBill.HEmpNameCol, "访客甲", OF_EmpTempRoomQuitBill.HDeptIDCol, 1L, OF_EmpTempRoomQuitBill.HBuildingIDCol, 1L);
            Row(f, 1, OF_EmpTempRoomQuitBill.HEmpNameCol, "访客乙", OF_EmpTempRoomQuitBill.HBuildingIDCol, 2L, OF_EmpTempRoomQuitBill.HDormIDCol, 3L);
            long lngID = Save(f, "OF_EmpTempRoomQuitBillMain");
            Ui.Run(() => f.Close());

            FromList(() => new OF_EmpTempRoomQuitBillList(), lngID, b =>
            {
                Assert.Equal("行政部", Cell(b, 0, OF_EmpTempRoomQuitBill.HDeptNameCol));
                Assert.Equal("访客乙", Cell(b, 1, OF_EmpTempRoomQuitBill.HEmpNameCol));
                Assert.Equal("201室", Cell(b, 1, OF_EmpTempRoomQuitBill.HDormNameCol));
            });
        }

        [Fact]
        public void DormCheckIsSavedAndShownAgain()
        {
            OF_DormCheckBookBill f = Ui.Open(() => new OF_DormCheckBookBill { BillStatus = ClsPub.Enum_BillStatus.BillAdd });
            Row(f, 0, OF_DormCheckBookBill.HBuildingIDCol, 1L, OF_DormCheckBookBill.HDormIDCol, 1L, OF_DormCheckBookBill.HBedNoCol, "1号床",
                OF_DormCheckBookBill.HCheckItemCol, "卫生", OF_DormCheckBookBill.HCheckResultCol, "合格");
            Row(f, 1, OF_DormCheckBookBill.HBuildingIDCol, 2L, OF_DormCheckBookBill.HCheckItemCol, "用电");
            long lngID = Save(f, "OF_DormCheckBookBillMain");
            Ui.Run(() => f.Close());

            // Reopened without a list: the id goes into BillOld.omodel.HInterID inside the
            // factory, before Ui.Open shows the form, with BillIdle as its status.
            OF_DormCheckBookBill b = Ui.Open(() =>
            {
                OF_DormCheckBookBill o = new OF_DormCheckBookBill { BillStatus = ClsPub.Enum_BillStatus.BillIdle };
                o.BillOld.omodel.HInterID = lngID;
                return o;
            });
            Assert.Equal("张三", Text(b, "txtHManagerID"));
            Assert.Equal("101室", Cell(b, 0, OF_DormCheckBookBill.HDormNameCol));
            Assert.Equal("合格", Cell(b, 0, OF_DormCheckBookBill.HCheckResultCol));
            Assert.Equal("二号楼", Cell(b, 1, OF_DormCheckBookBill.HBuildingNameCol));
            Ui.Run(() => b.Close());
        }

        [Fact]
        public void DormClaimIsSavedAndShownAgain()
        {
            OF_DormCounterclaimBill f = Ui.Open(() => new OF_DormCounterclaimBill { BillStatus = ClsPub.Enum_BillStatus.isAdd });
            // The money is given as 100 = 2 × 50 along with quantity and price; row 1 has only
            // employee, material 3 and quantity.
            Row(f, 0, OF_DormCounterclaimBill.HEmpIDCol, 1L, OF_DormCounterclaimBill.HMaterIDCol, 1L, OF_DormCounterclaimBill.HQtyCol, 2,
                OF_DormCounterclaimBill.HPriceCol, 50, OF_DormCounterclaimBill.HMoneyCol, 100, OF_DormCounterclaimBill.HReasonCol, "损坏");
            Row(f, 1, OF_DormCounterclaimBill.HEmpIDCol, 2L, OF_DormCounterclaimBill.HMaterIDCol, 3L, OF_DormCounterclaimBill.HQtyCol, 1);
            long lngID = Save(f, "OF_DormCounterclaimBillMain");
            Ui.Run(() => f.Close());

            OF_DormCounterclaimBill b = Ui.Open(() =>
            {
                OF_DormCounterclaimBill o = new OF_DormCounterclaimBill { BillStatus = ClsPub.Enum_BillStatus.isView };
                o.BillOld.omodel.HInterID = lngID;
                return o;
            });
            Assert.Equal("办公椅", Cell(b, 0, OF_DormCounterclaimBill.HMaterNameCol));
            Assert.Equal("标准", Cell(b, 0, OF_DormCounterclaimBill.HMaterModelCol));
            // The money cell is compared through ClsPub.isDoule as 100.0, so the assert does not
            // rest on the type the cell holds.
            Assert.Equal(100.0, ClsPub.isDoule(Cell(b, 0, OF_DormCounterclaimBill.HMoneyCol)));
            Assert.Equal("损坏", Cell(b, 0, OF_DormCounterclaimBill.HReasonCol));
            Assert.Equal("李四", Cell(b, 1, OF_DormCounterclaimBill.HEmpNameCol));
            Ui.Run(() => b.Close());
        }

        static string Status(long lngID)
        {
            // Joins status, checker, close man, delete man and remark with "/", empty fields
            // giving empty parts: "2/admin///改过" is status 2 checked by admin with remark 改过; a
            // missing row gives "deleted".
            DataTable t = Query("select HBillStatus, HChecker, HCloseMan, HDeleteMan, HRemark from OF_EmpRoomRequestBillMain where HInterID=@p0", lngID);
            return t.Rows.Count == 0 ? "deleted" : string.Join("/", t.Rows[0].ItemArray);
        }

        /// <summary>A bill's life through the form's buttons: edit, approve, close, void and back, browse, delete.</summary>
        [Fact]
        public void RoomRequestGoesThroughItsStatuses()
        {
            OF_EmpRoomRequestBill f = Ui.Open(() => new OF_EmpRoomRequestBill { BillStatus = ClsPub.Enum_BillStatus.BillStatus_New });
            Row(f, 0, OF_EmpRoomRequestBill.HBuildingIDCol, 1L, OF_EmpRoomRequestBill.HEmpIDCol, 1L);
            long lngID = Save(f, "OF_EmpRoomRequestBillMain");
            string sBillNo = Text(f, "txtHBillNo");

            // xg puts the saved bill into editing; saving again leaves one entry row in the sub
            // table, so the edit does not duplicate entries.
            Click(f, "xg");
            Type(f, "txtHRemark", "改过");
            Click(f, "bc");
            Assert.Equal("1////改过", Status(lngID));
            Assert.Equal(1, Query("select 1 from OF_EmpRoomRequestBillSub where HInterID=@p0", lngID).Rows.Count);

            // sh checks the bill (status 2, checker admin) and 关闭 closes it (status 3, close man
            // admin).
            Click(f, "sh");
            Assert.Equal("2/admin///改过", Status(lngID));
            Click(f, "关闭ToolStripMenuItem");
            Assert.Equal("3/admin/admin//改过", Status(lngID));
            Click(f, "作废ToolStripMenuItem");
            // Voiding a closed bill is refused with the form's message.
            Assert.Equal("单据已关闭，不允许作废", Ui.LastMessage());
            // Reopening and then unchecking bring it back to status 1 with checker and close man
            // cleared.
            Click(f, "反关闭ToolStripMenuItem");
            Click(f, "qsh");
            Assert.Equal("1////改过", Status(lngID));
            // Voiding sets status 4 and delete man admin; 撤销作废 takes it back to 1 and clears the
            // delete man.
            Click(f, "作废ToolStripMenuItem");
            Assert.Equal("4///admin/改过", Status(lngID));
            Click(f, "撤销作废ToolStripMenuItem");
            Assert.Equal("1////改过", Status(lngID));

            // xz starts a second bill with building 2 and saves it; syz then moves back to the
            // first bill, whose number the form shows again.
            Click(f, "xz");
            Row(f, 0, OF_EmpRoomRequestBill.HBuildingIDCol, 2L);
            Save(f, "OF_EmpRoomRequestBillMain");
            Click(f, "syz");
            Assert.Equal(sBillNo, Text(f, "txtHBillNo"));
            // sc deletes the first bill: its main row is gone, so Status returns "deleted".
            Click(f, "sc");
            Assert.Equal("删除成功", Ui.LastMessage());
            Assert.Equal("deleted", Status(lngID));
            Ui.Run(() => f.Close());
        }

        [Fact]
        public void SavingWithoutKeeperShowsTheFormsMessageAndSavesNothing()
        {
            OF_EmpRoomRequestBill f = Ui.Open(() => new OF_EmpRoomRequestBill { BillStatus = ClsPub.Enum_BillStatus.BillStatus_New });
            // A row and the manager are filled but the keeper is not, so the keeper check is what
            // stops the save.
            Row(f, 0, OF_EmpRoomRequestBill.HBuildingIDCol, 1L);
            Type(f, "txtHManagerID", "张三", 1);
            string sBillNo = Text(f, "txtHBillNo");
            Click(f, "bc");
            Assert.Equal("宿管员没有选择！", Ui.LastMessage());
            // No main row with the shown bill number means nothing was written.
            Assert.Equal(0, Query("select 1 from OF_EmpRoomRequestBillMain where HBillNo=@p0", sBillNo).Rows.Count);
            Ui.Run(() => f.Close());
        }
    }
}
