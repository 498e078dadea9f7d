using SQLHelper;

namespace DAL
{
    /// <summary>公司文件: header OA_ComFileBillMain, entries OA_ComFileBillSub. A saved file is also the
    /// announcement that frmGGList2 lists and frmGGView2 shows (oa_gg2, id = HInterID), sent to its receivers (oa_gg2sub).</summary>
    public class ClsOA_ComFileBill : DBUtility.ClsXt_BaseBill<Model.ClsOA_ComFileBillMain, Model.ClsOA_ComFileBillSub>
    {
        public ClsOA_ComFileBill() : base("4507", "OA_ComFileBillMain", "OA_ComFileBillSub")
        {
        }

        protected override void SaveDetail(ClsCN oCn, long lngInterID)
        {
            base.SaveDetail(oCn, lngInterID);
            oCn.Execute("insert into oa_gg2 (id,mainid,operator,maker,tm,description,z,h,emp,opdate,makedate) values (@p0,@p0,@p1,@p1,@p2,@p3,@p4,@p5,@p6,now(),now())",
                lngInterID, omodel.HMaker, omodel.HContext, omodel.HDescription, omodel.HWord, omodel.HMark, omodel.HReceiveMan.Replace("''", "'"));
            SaveReceivers(oCn, "oa_gg2sub", lngInterID, omodel.HReceiveMan);
        }

        protected override void DeleteDetail(ClsCN oCn, long lngInterID)
        {
            base.DeleteDetail(oCn, lngInterID);
            oCn.Execute("delete from oa_gg2sub where mainid=@p0", lngInterID);
            oCn.Execute("delete from oa_gg2 where id=@p0", lngInterID);
        }
    }
}
