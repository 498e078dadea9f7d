/*
 * Extends the shared save and delete so that meeting notice bill 4508 also writes one announcement
 * row and one receiver row per named operator, inside the same transaction as the bill itself.
 * Modifying a notice deletes and rewrites both, because the base Save calls DeleteDetail before
 * SaveDetail.
 */
using SQLHelper;

namespace DAL
{
    /// <summary>会议通知: header OA_MeetNotifyBillMain, entries OA_MeetNotifyBillSub. A saved notice is also the
    /// announcement that frmGGList1 lists and frmGGView1 shows (oa_gg1, id = HInterID), sent to its receivers (oa_gg1sub).</summary>
    public class ClsOA_MeetNotifyBill : DBUtility.ClsXt_BaseBill<Model.ClsOA_MeetNotifyBillMain, Model.ClsOA_MeetNotifyBillSub>
    {
        public ClsOA_MeetNotifyBill() : base("4508", "OA_MeetNotifyBillMain", "OA_MeetNotifyBillSub")
        {
        }

        protected override void SaveDetail(ClsCN oCn, long lngInterID)
        {
            base.SaveDetail(oCn, lngInterID);
            // Uses insert-select so the manager and note-taker ids (@p4, @p6) become employee
            // names; coalesce stores an empty string when no Gy_Employee row matches.
            oCn.Execute("insert into oa_gg1 (id,mainid,operator,maker,context,description,manager,addr,hnoteman,hsummary,remark,workdate,hedate,sdate,opdate,makedate) "
                + "select @p0,@p0,@p1,@p1,@p2,@p3,coalesce((select HName from Gy_Employee where HItemID=@p4),''),@p5,"
                + "coalesce((select HName from Gy_Employee where HItemID=@p6),''),@p7,@p8,@p9,@p10,@p11,now(),now()",
                lngInterID, omodel.HMaker, omodel.HContext, omodel.HReceiveMan.Replace("''", "'"), omodel.HManager, omodel.HAddr,
                omodel.HNoteMan, omodel.HSummary, omodel.HRemark, omodel.HBeginDate, omodel.HEndDate, omodel.HDate);
            SaveReceivers(oCn, "oa_gg1sub", lngInterID, omodel.HReceiveMan);
        }

        protected override void DeleteDetail(ClsCN oCn, long lngInterID)
        {
            base.DeleteDetail(oCn, lngInterID);
            // Receiver rows are removed before the announcement row they reference.
            oCn.Execute("delete from oa_gg1sub where mainid=@p0", lngInterID);
            oCn.Execute("delete from oa_gg1 where id=@p0", lngInterID);
        }
    }
}
