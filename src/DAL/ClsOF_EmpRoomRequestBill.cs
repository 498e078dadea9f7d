/*
 * Bill type 7814 handed to ClsXt_BaseBill with both tables; the base supplies saving, showing,
 * navigation and status changes.
 */
namespace DAL
{
    /// <summary>员工入住申请表: header OF_EmpRoomRequestBillMain, entries OF_EmpRoomRequestBillSub.</summary>
    public class ClsOF_EmpRoomRequestBill : DBUtility.ClsXt_BaseBill<Model.ClsOF_EmpRoomRequestBillMain, Model.ClsOF_EmpRoomRequestBillSub>
    {
        public ClsOF_EmpRoomRequestBill() : base("7814", "OF_EmpRoomRequestBillMain", "OF_EmpRoomRequestBillSub")
        {
        }
    }
}
