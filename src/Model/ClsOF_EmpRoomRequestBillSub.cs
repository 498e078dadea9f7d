/*
 * One employee's line in an 员工入住申请表: the building, house type and dorm asked for as ids, with the
 * phone and HOldAddr as text.
 */
namespace Model
{
    /// <summary>One entry of a OF_EmpRoomRequestBill (员工入住申请表).</summary>
    public class ClsOF_EmpRoomRequestBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HEmpID { get; set; }
        public long HDeptID { get; set; }
        public long HBuildingID { get; set; }
        public long HHouseTypeID { get; set; }
        public long HDormID { get; set; }
        public string HLinkPhone { get; set; } = "";
        public string HOldAddr { get; set; } = "";
    }
}
