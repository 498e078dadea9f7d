/*
 * Bill type 7804 with both tables; the shared base gives new bills status 1 and a generated
 * HInterID.
 */
namespace DAL
{
    /// <summary>物品领用单: header OF_MateOutEmpBillMain, entries OF_MateOutEmpBillSub.</summary>
    public class ClsOF_MateOutEmpBill : DBUtility.ClsXt_BaseBill<Model.ClsOF_MateOutEmpBillMain, Model.ClsOF_MateOutEmpBillSub>
    {
        public ClsOF_MateOutEmpBill() : base("7804", "OF_MateOutEmpBillMain", "OF_MateOutEmpBillSub")
        {
        }
    }
}
