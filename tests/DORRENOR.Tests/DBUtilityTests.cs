/*
 * Tests the bill rules in Xt_BaseBillFun on a DAL room-quit bill, then the query condition dialog
 * against bills saved in the database. The status checks run for each status from 1 to 4 through
 * the Check delegate. The query test saves three bills, checks one of them, and reads which of
 * them each condition selects.
 */
using System;
using System.Data;
using System.Linq;
using DBUtility;
using Xunit;

namespace DORRENOR.Tests
{
    public class DBUtilityTests
    {
        /// <summary>
        /// Func cannot take a ref parameter, so this delegate gives the status checks one shared
        /// type for the table of cases.
        /// </summary>
        delegate bool Check(ClsXt_BaseBill oBill, ref string sReturn);

        [Fact]
        public void EachStatusChangeIsAllowedOnlyFromItsStatus()
        {
            // HBillStatus: 1 new, 2 checked, 3 closed, 4 voided; the states each check lets through
            var oCases = new[]
            {
                Tuple.Create((Check)Xt_BaseBillFun.Fun_AllowEditBill, 1),
                Tuple.Create((Check)Xt_BaseBillFun.Fun_AllowDeleteBill, 1),
                Tuple.Create((Check)Xt_BaseBillFun.Fun_AllowCheckBill, 1),
                Tuple.Create((Check)Xt_BaseBillFun.Fun_AllowAbandonCheckBill, 2),
                Tuple.Create((Check)Xt_BaseBillFun.Fun_AllowCloseBill, 2),
                Tuple.Create((Check)Xt_BaseBillFun.Fun_AllowCancelBill, 3),
                Tuple.Create((Check)Xt_BaseBillFun.Fun_AllowCancelltionBill, 1),
                Tuple.Create((Check)Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill, 4),
            };
            // One bill object serves all cases; only its HBillStatus is changed.
            DAL.ClsOF_EmpRoomQuitBill oBill = new DAL.ClsOF_EmpRoomQuitBill();
            foreach (var oCase in oCases)
            {
                for (int iStatus = 1; iStatus <= 4; iStatus++)
                {
                    oBill.omodel.HBillStatus = iStatus;
                    // Starts as "old" so a check must set the message itself: cleared to "" when
                    // it allows, filled when it refuses.
                    string sMsg = "old";
                    bool bAllowed = oCase.Item1(oBill, ref sMsg);
                    string sName = oCase.Item1.Method.Name + " in status " + iStatus;
                    // Allowed exactly in the status paired with the check and refused in the other
                    // three; e.g. Fun_AllowCloseBill passes only status 2.
                    Assert.True(bAllowed == (iStatus == oCase.Item2), sName);
                    Assert.True(bAllowed ? sMsg == "" : sMsg != "", sName + ": " + sMsg);
                }
            }
            // s is reused, so each assert sees the message the last check wrote.
            string s = "";
            oBill.omodel.HBillStatus = 2;
            Xt_BaseBillFun.Fun_AllowCheckBill(oBill, ref s);
            Assert.Equal("单据已审核", s);
            Xt_BaseBillFun.Fun_AllowCancelBill(oBill, ref s);
            Assert.Equal("单据未关闭", s);
            oBill.omodel.HBillStatus = 1;
            Xt_BaseBillFun.Fun_AllowAbandonCheckBill(oBill, ref s);
            Assert.Equal("单据未审核", s);
        }

        [Fact]
        public void PeriodIsTheYearAndMonthOfTheBillDate()
        {
            int iYear = 0, iPeriod = 0;
            string s = "x";
            // The last minute of a year still gives that year and period 12; s starts as "x" to
            // show it is cleared.
            Assert.True(Xt_BaseBillFun.Fun_AllowYearPeriod(new DateTime(2026, 12, 31, 23, 59, 0), ref iYear, ref iPeriod, ref s));
            Assert.Equal(2026, iYear);
            Assert.Equal(12, iPeriod);
            Assert.Equal("", s);
            // DateTime.MinValue is refused, and a message is given.
            Assert.False(Xt_BaseBillFun.Fun_AllowYearPeriod(DateTime.MinValue, ref iYear, ref iPeriod, ref s));
            Assert.NotEqual("", s);
        }

        [Fact]
        public void EntryCellIsLockedOutsideEditingAndOutsideTheInputColumns()
        {
            Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
            Xt_BaseBillFun.initGridLast("2,13", "3", oSumGrid);
            // The first list holds columns 2 and 13, the second column 3; with the first argument
            // true, column 13 is refused while 3 and 1 are allowed, and with false column 2 is
            // allowed.
            Assert.False(Xt_BaseBillFun.AllowEdit(true, oSumGrid, 13));
            Assert.True(Xt_BaseBillFun.AllowEdit(true, oSumGrid, 3));
            Assert.True(Xt_BaseBillFun.AllowEdit(true, oSumGrid, 1));
            Assert.True(Xt_BaseBillFun.AllowEdit(false, oSumGrid, 2));
        }

        /// <summary>
        /// Adds a bill with only a number and a date; AddBill's message is shown if it fails, and
        /// HInterID is read after the save.
        /// </summary>
        static long SaveBill(string sBillNo, DateTime dDate)
        {
            DAL.ClsOF_EmpRoomQuitBill oBill = new DAL.ClsOF_EmpRoomQuitBill();
            oBill.omodel.HBillNo = sBillNo;
            oBill.omodel.HDate = dDate;
            string s = "";
            Assert.True(oBill.AddBill(ref s), s);
            return oBill.omodel.HInterID;
        }

        [Fact]
        public void QueryDialogConditionSelectsOnlyTheMatchingBills()
        {
            Ui.Run(() => { }); // the operator (admin) who checks the bill
            // Dated 1 March, 31 March and 1 April 2025; only QD-02 is checked below.
            SaveBill("QD-01", new DateTime(2025, 3, 1));
            long lChecked = SaveBill("QD-02", new DateTime(2025, 3, 31));
            SaveBill("QD-03", new DateTime(2025, 4, 1));
            string s = "";
            Assert.True(new DAL.ClsOF_EmpRoomQuitBill().CheckBill(lChecked, ref s), s);

            Func<Action<frmBillQueryCondition_New>, string[]> Query = oSet =>
            {
                // A new condition form for each query, so no setting from an earlier query carries
                // over.
                frmBillQueryCondition_New frmCondition = Ui.Get(() => new frmBillQueryCondition_New());
                Ui.OnModal = f =>
                {
                    // Every modal form is taken as this dialog: oSet fills it and OK is clicked.
                    oSet((frmBillQueryCondition_New)f);
                    ((frmBillQueryCondition_New)f).cmdOK.PerformClick();
                    return true;
                };
                try
                {
                    Ui.Run(() =>
                    {
                        // Tag is cleared before showing, so the OK assert below passes only if
                        // this run's OK set it.
                        frmCondition.Tag = "";
                        frmCondition.ViewName = "h_v_OF_EmpRoomQuitBillList";
                        frmCondition.ShowDialog();
                    });
                }
                finally
                {
                    Ui.OnModal = null;
                }
                Assert.Equal("OK", frmCondition.Tag.ToString());
                // The dialog's condition is narrowed to this test's QD- bills and ordered by
                // number, so other bills in the database and row order don't change the result.
                DataSet oDs = new SQLHelper.ClsCN().RunProcReturn(frmCondition.SqlStr + " and 单据号 like 'QD-%' order by 单据号", "h_v_OF_EmpRoomQuitBillList");
                Assert.NotNull(oDs);
                return oDs.Tables[0].Rows.Cast<DataRow>().Select(r => r["单据号"].ToString()).ToArray();
            };

            // Both ends of the range are included: 1 March to 31 March takes QD-01 and QD-02, but
            // not QD-03 of 1 April.
            Assert.Equal(new[] { "QD-01", "QD-02" }, Query(f => { f.dtpHBDate.Checked = true; f.dtpHBDate.Value = new DateTime(2025, 3, 1); f.dtpHEDate.Checked = true; f.dtpHEDate.Value = new DateTime(2025, 3, 31); }));
            Assert.Equal(new[] { "QD-02" }, Query(f => f.cmbHStatus.Text = "已审核"));
            Assert.Equal(new[] { "QD-01", "QD-03" }, Query(f => f.cmbHStatus.Text = "未审核"));
            // The bill number condition matches part of the number: D-03 finds QD-03.
            Assert.Equal(new[] { "QD-03" }, Query(f => f.txtHBillNo.Text = "D-03"));
            // The quote is taken as part of the number text, so the condition finds no bill rather
            // than every one.
            Assert.Equal(new string[0], Query(f => f.txtHBillNo.Text = "QD-0' or 'a'='a"));
        }
    }
}
