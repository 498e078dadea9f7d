/*
 * Bill type 7815 with header and entry tables; ClsXt_BaseBill maps columns by reflection, so a new
 * H-prefixed model property is written on the next save.
 */
namespace DAL
{
    /// <summary>临时入住申请: header OF_EmpTempRoomRequestBillMain, entries OF_EmpTempRoomRequestBillSub.</summary>
    public class ClsOF_EmpTempRoomRequestBill : DBUtility.ClsXt_BaseBill<Model.ClsOF_EmpTempRoomRequestBillMain, Model.ClsOF_EmpTempRoomRequestBillSub>
    {
        public ClsOF_EmpTempRoomRequestBill() : base("7815", "OF_EmpTempRoomRequestBillMain", "OF_EmpTempRoomRequestBillSub")
        {
        }
    }
}
