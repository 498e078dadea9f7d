/*
 * One employee leaving in a 退房表, with the building, house type and dorm as ids and a contact phone
 * as text.
 */
namespace Model
{
    /// <summary>One entry of a OF_EmpRoomQuitBill (退房表).</summary>
    public class ClsOF_EmpRoomQuitBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HEmpID { get; set; }
        public long HDeptID { get; set; }
        public long HBuildingID { get; set; }
        public long HHouseTypeID { get; set; }
        public long HDormID { get; set; }
        public string HLinkPhone { get; set; } = "";
    }
}
