/*
 * One lodger asked for in a 临时入住申请, named by text fields, with the building, house type and dorm
 * given as numeric ids.
 */
namespace Model
{
    /// <summary>One entry of a OF_EmpTempRoomRequestBill (临时入住申请).</summary>
    public class ClsOF_EmpTempRoomRequestBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public string HEmpName { get; set; } = "";
        public string HCompName { get; set; } = "";
        public string HLinkPhone { get; set; } = "";
        public long HBuildingID { get; set; }
        public long HHouseTypeID { get; set; }
        public long HDormID { get; set; }
    }
}
