/*
 * Extends the shared bill with a second entry list, DetailColl2, kept in OF_VisitorBookBillSub2
 * and handled beside the normal entries by overriding SaveDetail, ShowDetail and DeleteDetail.
 * Because of this, both lists share the base transaction and its delete-then-reinsert save.
 * ModifyBill carries the sign and out columns over from the stored bill, and SignBill and
 * CusOutBill set them directly with the current user and time through Mark.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// 来客登记单: header OF_VisitorBookBillMain, visitor cards OF_VisitorBookBillSub (DetailColl) and
    /// identity cards OF_VisitorBookBillSub2 (DetailColl2); the visitor lists sign it and let the visitor out.
    /// </summary>
    public class ClsOF_VisitorBookBill : DBUtility.ClsXt_BaseBill<Model.ClsOF_VisitorBookBillMain, Model.ClsOF_VisitorBookBillSub>
    {
        /// <summary>
        /// Filled by ShowDetail and written by SaveDetail; callers fill it before AddBill or
        /// ModifyBill.
        /// </summary>
        public List<Model.ClsOF_VisitorBookBillSub2> DetailColl2 = new List<Model.ClsOF_VisitorBookBillSub2>();

        public ClsOF_VisitorBookBill() : base("7802", "OF_VisitorBookBillMain", "OF_VisitorBookBillSub")
        {
        }

        protected override void SaveDetail(ClsCN oCn, long lngInterID)
        {
            base.SaveDetail(oCn, lngInterID);
            long lngEntryID = 0;
            foreach (Model.ClsOF_VisitorBookBillSub2 oSub in DetailColl2)
            {
                oSub.HInterID = lngInterID;
                // Numbering restarts per bill: three cards get HEntryID 1, 2 and 3 on every save.
                oSub.HEntryID = ++lngEntryID;
                Insert(oCn, "OF_VisitorBookBillSub2", oSub);
            }
        }

        protected override void ShowDetail(ClsCN oCn, long lngInterID)
        {
            base.ShowDetail(oCn, lngInterID);
            // A fresh list, so cards from a previously shown bill never linger.
            DetailColl2 = new List<Model.ClsOF_VisitorBookBillSub2>();
            foreach (DataRow oRow in oCn.Query("select * from OF_VisitorBookBillSub2 where HInterID=@p0 order by HEntryID", lngInterID).Rows)
            {
                DetailColl2.Add(FromRow<Model.ClsOF_VisitorBookBillSub2>(oRow));
            }
        }

        protected override void DeleteDetail(ClsCN oCn, long lngInterID)
        {
            base.DeleteDetail(oCn, lngInterID);
            // Save calls this before SaveDetail on modify, so identity cards are replaced, not
            // duplicated.
            oCn.Execute("delete from OF_VisitorBookBillSub2 where HInterID=@p0", lngInterID);
        }

        /// <summary>Keeps the signature and the going out, which the lists record, when the form saves the bill again.</summary>
        public new bool ModifyBill(long lngInterID, ref string sReturn)
        {
            // The base Save keeps only the status, maker, checker, close and delete columns from
            // the stored row; without these copies the form's values would overwrite the signature
            // and the going out. If the stored bill can't be read, the form's values are saved as
            // they are.
            ClsOF_VisitorBookBill oOld = new ClsOF_VisitorBookBill();
            if (oOld.ShowBill(lngInterID, ref sReturn))
            {
                omodel.HSignMan = oOld.omodel.HSignMan;
                omodel.HSignDate = oOld.omodel.HSignDate;
                omodel.HCusOutMan = oOld.omodel.HCusOutMan;
                omodel.HCusOutDate = oOld.omodel.HCusOutDate;
            }
            return base.ModifyBill(lngInterID, ref sReturn);
        }

        /// <summary>The visited employee signs the visit (我的访客: 签字).</summary>
        public bool SignBill(long lngInterID, ref string sReturn)
        {
            return Mark(lngInterID, "update OF_VisitorBookBillMain set HSignMan=@p0,HSignDate=@p1 where HInterID=@p2", ref sReturn);
        }

        /// <summary>The visitor goes out (访客出门: 出司).</summary>
        public bool CusOutBill(long lngInterID, ref string sReturn)
        {
            return Mark(lngInterID, "update OF_VisitorBookBillMain set HCusOutMan=@p0,HCusOutDate=@p1 where HInterID=@p2", ref sReturn);
        }

        bool Mark(long lngInterID, string sSql, ref string sReturn)
        {
            try
            {
                new ClsCN().Execute(sSql, ClsPub.CurUserName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), lngInterID);
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }
    }
}
