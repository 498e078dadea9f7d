/*
 * Bill type 4506 wired into ClsXt_BaseBill; all persistence and status changes come from the base
 * class.
 */
namespace DAL
{
    /// <summary>通知文件: header OA_InformBillMain, entries OA_InformBillSub.</summary>
    public class ClsOA_InformBill : DBUtility.ClsXt_BaseBill<Model.ClsOA_InformBillMain, Model.ClsOA_InformBillSub>
    {
        public ClsOA_InformBill() : base("4506", "OA_InformBillMain", "OA_InformBillSub")
        {
        }
    }
}
