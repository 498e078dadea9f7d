/*
 * Bill type 7810 for ClsXt_BaseBill with both tables; check, close and void only update header
 * columns and status.
 */
namespace DAL
{
    /// <summary>收件单: header OF_ReceiveExpressBillMain, entries OF_ReceiveExpressBillSub.</summary>
    public class ClsOF_ReceiveExpressBill : DBUtility.ClsXt_BaseBill<Model.ClsOF_ReceiveExpressBillMain, Model.ClsOF_ReceiveExpressBillSub>
    {
        public ClsOF_ReceiveExpressBill() : base("7810", "OF_ReceiveExpressBillMain", "OF_ReceiveExpressBillSub")
        {
        }
    }
}
