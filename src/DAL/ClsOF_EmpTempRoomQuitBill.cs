/*
 * Passes bill type 7823 and both tables to ClsXt_BaseBill; entry columns come from the entry
 * model's H-prefixed writable properties.
 */
namespace DAL
{
    /// <summary>临时入住退房表: header OF_EmpTempRoomQuitBillMain, entries OF_EmpTempRoomQuitBillSub.</summary>
    public class ClsOF_EmpTempRoomQuitBill : DBUtility.ClsXt_BaseBill<Model.ClsOF_EmpTempRoomQuitBillMain, Model.ClsOF_EmpTempRoomQuitBillSub>
    {
        public ClsOF_EmpTempRoomQuitBill() : base("7823", "OF_EmpTempRoomQuitBillMain", "OF_EmpTempRoomQuitBillSub")
        {
        }
    }
}
