/*
 * Bill type 7817 for ClsXt_BaseBill; deleting the bill removes its entry rows first, then the
 * header, in one transaction.
 */
namespace DAL
{
    /// <summary>退房表: header OF_EmpRoomQuitBillMain, entries OF_EmpRoomQuitBillSub.</summary>
    public class ClsOF_EmpRoomQuitBill : DBUtility.ClsXt_BaseBill<Model.ClsOF_EmpRoomQuitBillMain, Model.ClsOF_EmpRoomQuitBillSub>
    {
        public ClsOF_EmpRoomQuitBill() : base("7817", "OF_EmpRoomQuitBillMain", "OF_EmpRoomQuitBillSub")
        {
        }
    }
}
