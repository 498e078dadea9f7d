/*
 * Gives ClsXt_BaseBill bill type 7816 and both tables; nothing is overridden, so every operation
 * follows the shared base behaviour.
 */
namespace DAL
{
    /// <summary>索赔单: header OF_DormCounterclaimBillMain, entries OF_DormCounterclaimBillSub.</summary>
    public class ClsOF_DormCounterclaimBill : DBUtility.ClsXt_BaseBill<Model.ClsOF_DormCounterclaimBillMain, Model.ClsOF_DormCounterclaimBillSub>
    {
        public ClsOF_DormCounterclaimBill() : base("7816", "OF_DormCounterclaimBillMain", "OF_DormCounterclaimBillSub")
        {
        }
    }
}
