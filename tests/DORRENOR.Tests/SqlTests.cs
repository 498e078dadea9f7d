/*
 * Runs SQL Server-style statements, using getdate, convert, isnull, datediff, top and exec,
 * through ClsCN and ClsCNK3. It checks what they return or change. Most tests start a transaction
 * with InTransaction, create temporary tables that are dropped on commit, run the statements and
 * roll back in finally, so nothing is left behind. The seeded-operator test and the
 * failing-statement test run without a transaction.
 */
using System;
using System.Data;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace DORRENOR.Tests
{
    /// <summary>The first commit's T-SQL run through ClsCN on the SQL Server stand-in, in a transaction
    /// that is rolled back; temporary tables stand for the tables the statements need.</summary>
    public class SqlTests
    {
        /// <summary>
        /// The transaction begins before the setup statements, so the temporary tables and their
        /// rows belong to it. Each setup statement must succeed, and when one fails the assertion
        /// shows ClsPub.sExeReturnInfo.
        /// </summary>
        static void InTransaction(ClsCN oCn, params string[] aSetup)
        {
            oCn.BeginTran();
            foreach (string sSql in aSetup)
            {
                Assert.True(oCn.RunProc(sSql), ClsPub.sExeReturnInfo);
            }
        }

        [Fact]
        public void OperatorListShowsTheSeededOperatorsWithTheServerTime()
        {
            DataSet ds = new ClsCN().RunProcReturn("select czymc 职员,logintime,getdate() logintime2 from  gy_czygl order by czymc", "gy_czygl");
            // Ordering by czymc puts admin before guest. The server time must fall within a minute
            // either side of the local clock.
            Assert.Equal(new[] { "admin", "guest" }, new[] { ds.Tables[0].Rows[0]["职员"], ds.Tables[0].Rows[1]["职员"] });
            Assert.InRange(ClsPub.isDate(ds.Tables[0].Rows[0]["logintime2"]), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void FeedbackRepliesJoinConvertedDatesAndTextAndReplaceNulls()
        {
            ClsCN oCn = new ClsCN();
            try
            {
                InTransaction(oCn, "create temp table oa_fksub (mainid bigint, id bigint, operator varchar(50), context varchar(200), opdate timestamp, sisend integer, sislast integer) on commit drop",
                    "insert into oa_fksub values (7, 1, 'admin', 'done', '2026-03-04 09:05:07', 1, null), (7, 2, 'guest', 'why', '2026-03-04 08:00:00', null, null)");
                // Rows come newest first by opdate. Style 110 cut to 5 characters gives "03-04",
                // and style 108 cut to 5 gives "09:05", so the date reads "03-04 09:05". The first
                // row has sisend 1, so it is prefixed 结案:. The second has both flags null, which
                // isnull turns into 0, so it is prefixed 回复:.
                DataSet ds1 = oCn.RunProcReturn("Select Operator 发送人,convert(varchar(5),opdate,110)+' '+convert(varchar(5),opdate,108) 发送日期,"
                    + "case when isnull(sisend,0)<>0 then '结案:'+Context else "
                    + " case when isnull(sislast,0)<>0 then '验证:'+Context else '回复:'+Context end "
                    + "end 内容 from oa_fksub "
                    + " where mainid=" + 7.ToString() + " and id>=0 order by opdate desc", "oa_fksub", ref ClsPub.sExeReturnInfo);
                Assert.Equal("03-04 09:05", ds1.Tables[0].Rows[0]["发送日期"]);
                Assert.Equal("结案:done", ds1.Tables[0].Rows[0]["内容"]);
                Assert.Equal("回复:why", ds1.Tables[0].Rows[1]["内容"]);
            }
            finally
            {
                oCn.RollBack();
            }
        }

        [Fact]
        public void CarUseCountsTheMinutesBetweenOutAndBack()
        {
            ClsCN oCn = new ClsCN();
            try
            {
                InTransaction(oCn, "create temp table OF_UseCarQuestBillMain (HInterID bigint, HOutMark float8, HBackMark float8, HUseMark float8, HOutTime timestamp, HBackTime timestamp, HUseTimes integer) on commit drop",
                    "insert into OF_UseCarQuestBillMain (HInterID) values (1)");
                double dblMark = 100;
                long HMainID = 1;
                Assert.True(oCn.RunProc("update OF_UseCarQuestBillMain set HOutMark=" + dblMark.ToString() + ",HOutTime=getdate()   where HInterID=" + HMainID.ToString()));
                // This overwrites the HOutTime set just above. Out at 09:05:59 and back at
                // 10:06:00 gives 61, because datediff(mi) counts minute boundaries crossed, not
                // whole minutes elapsed. The marks give 130 − 100 = 30.
                oCn.Execute("update OF_UseCarQuestBillMain set HOutTime=@p0, HBackTime=@p1, HBackMark=130", new DateTime(2026, 3, 4, 9, 5, 59), new DateTime(2026, 3, 4, 10, 6, 0));
                oCn.RunProc("update OF_UseCarQuestBillMain set HUseMark=HBackMark-HOutMark,HUseTimes=datediff(mi,HOutTime,HBackTime)    where HInterID=" + HMainID.ToString());
                DataRow oRow = oCn.RunProcReturn("select * from OF_UseCarQuestBillMain", "t").Tables[0].Rows[0];
                Assert.Equal(30.0, oRow["HUseMark"]);
                Assert.Equal(61, oRow["HUseTimes"]);
            }
            finally
            {
                oCn.RollBack();
            }
        }

        [Fact]
        public void MeetingImportReplacesTodaysUncheckedRowsByTheProcedure()
        {
            ClsCN cn = new ClsCN();
            try
            {
                // The function takes the place of the procedure. It inserts row 4 with the given
                // meeting id, the given user and type '2'.
                InTransaction(cn, "create temp table oa_meetingbill (HInterID bigint, HMeetID bigint, hchecker varchar(50), HType varchar(10), HDate timestamp) on commit drop",
                    "insert into oa_meetingbill values (1, 5, null, '1', current_date), (2, 5, 'admin', '1', current_date), (3, 5, '', '1', current_date - 1)",
                    "drop function if exists h_p_OA_FKInfoToMeeting",
                    "create function h_p_OA_FKInfoToMeeting(p_meetid bigint, p_user varchar) returns void as "
                    + "'insert into oa_meetingbill values (4, p_meetid, p_user, ''2'', current_date)' language sql");
                long HItemID = 5;
                // The delete removes only today's type-1 rows for meeting 5 with a null or empty
                // checker. Row 1 goes. Row 2 stays because it has a checker, and row 3 stays
                // because it is dated yesterday. The call then adds row 4 with checker admin, so
                // 2, 3, 4 and admin remain.
                Assert.True(cn.RunProc("delete from oa_meetingbill where HMeetID=" + HItemID.ToString() + " and isnull(hchecker,'')='' and HType='1' and HDate=convert(varchar(10),getdate(),120) "));
                Assert.True(cn.RunProc("exec h_p_OA_FKInfoToMeeting " + HItemID.ToString() + ",'" + "admin" + "'"));
                DataTable oTable = cn.RunProcReturn("select HInterID, hchecker from oa_meetingbill order by HInterID", "t").Tables[0];
                Assert.Equal(new object[] { 2L, 3L, 4L, "admin" }, new[] { oTable.Rows[0][0], oTable.Rows[1][0], oTable.Rows[2][0], oTable.Rows[2][1] });
            }
            finally
            {
                cn.RollBack();
            }
        }

        [Fact]
        public void TopTakesTheFirstRowsOnTheSecondConnection()
        {
            ClsCNK3 cn = new ClsCNK3();
            try
            {
                // Seven matching rows are inserted, so top 5 must cut the result to five.
                InTransaction(cn, "create temp table oa_PicBill (ID bigint, MainID bigint, sPath varchar(200), sFileName varchar(200), operator varchar(50), ROperator varchar(50), LoadDate timestamp, HBillStatus integer) on commit drop",
                    "insert into oa_PicBill select i, i, 'p', 'f', 'admin', 'guest', getdate(), 1 from generate_series(1, 7) i");
                string fromoperator = "admin", tooperator = "guest";
                DataSet ds = cn.RunProcReturn("Select top 5 MainID,sPath,sFileName,operator,ROperator,LoadDate,HBillStatus from oa_PicBill where operator='" +
                    fromoperator + "' and ROperator='" + tooperator + "'", "oa_PicBill");
                Assert.Equal(5, ds.Tables[0].Rows.Count);
            }
            finally
            {
                cn.RollBack();
            }
        }

        [Fact]
        public void FailingStatementsLeaveTheirMessageAndReturnNothing()
        {
            ClsCN cn = new ClsCN();
            // sExeReturnInfo is cleared first, so an older message cannot satisfy the Contains
            // check.
            ClsPub.sExeReturnInfo = "";
            // A failing query returns null and leaves a message naming the table. The ref overload
            // of RunProc returns false and hands back the message through sMsg.
            Assert.Null(cn.RunProcReturn("select * from no_such_table", "t"));
            Assert.Contains("no_such_table", ClsPub.sExeReturnInfo);
            string sMsg = "";
            Assert.False(cn.RunProc("update no_such_table set a=1", ref sMsg));
            Assert.Contains("no_such_table", sMsg);
        }
    }
}
