/*
 * One employee's move in an 员工调寝单. The HOld* ids give the building, house type and dorm that are
 * left, and the others give those moved into.
 */
namespace Model
{
    /// <summary>One entry of a OF_EmpChangeRoomBill (员工调寝单).</summary>
    public class ClsOF_EmpChangeRoomBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HEmpID { get; set; }
        public long HDeptID { get; set; }
        public long HOldBuildingID { get; set; }
        public long HOldHouseTypeID { get; set; }
        public long HOldDormID { get; set; }
        public long HBuildingID { get; set; }
        public long HHouseTypeID { get; set; }
        public long HDormID { get; set; }
    }
}
