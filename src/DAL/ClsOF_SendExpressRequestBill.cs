/*
 * Bill type 7808 and its two tables go to ClsXt_BaseBill; saves run in one transaction and roll
 * back entirely on error.
 */
namespace DAL
{
    /// <summary>发件申请单: header OF_SendExpressRequestBillMain, entries OF_SendExpressRequestBillSub.</summary>
    public class ClsOF_SendExpressRequestBill : DBUtility.ClsXt_BaseBill<Model.ClsOF_SendExpressRequestBillMain, Model.ClsOF_SendExpressRequestBillSub>
    {
        public ClsOF_SendExpressRequestBill() : base("7808", "OF_SendExpressRequestBillMain", "OF_SendExpressRequestBillSub")
        {
        }
    }
}
