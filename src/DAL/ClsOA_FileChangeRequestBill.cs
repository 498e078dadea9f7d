/*
 * Supplies bill type 4520 and both table names to ClsXt_BaseBill; the base renumbers entries from
 * 1 on every save.
 */
namespace DAL
{
    /// <summary>文件变更申请单: header OA_FileChangeRequestBillMain, entries OA_FileChangeRequestBillSub.</summary>
    public class ClsOA_FileChangeRequestBill : DBUtility.ClsXt_BaseBill<Model.ClsOA_FileChangeRequestBillMain, Model.ClsOA_FileChangeRequestBillSub>
    {
        public ClsOA_FileChangeRequestBill() : base("4520", "OA_FileChangeRequestBillMain", "OA_FileChangeRequestBillSub")
        {
        }
    }
}
