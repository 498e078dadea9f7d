/*
 * Bill type 7807 with both tables; previous and next navigate by HBillNo through the shared base
 * methods.
 */
namespace DAL
{
    /// <summary>来客接待计划单: header OF_VisitorPlanBillMain, entries OF_VisitorPlanBillSub.</summary>
    public class ClsOF_VisitorPlanBill : DBUtility.ClsXt_BaseBill<Model.ClsOF_VisitorPlanBillMain, Model.ClsOF_VisitorPlanBillSub>
    {
        public ClsOF_VisitorPlanBill() : base("7807", "OF_VisitorPlanBillMain", "OF_VisitorPlanBillSub")
        {
        }
    }
}
