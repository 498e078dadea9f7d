/*
 * One temporary lodger leaving in a 临时入住退房表. The person is named by text (name, company, phone)
 * rather than by an employee id.
 */
namespace Model
{
    /// <summary>One entry of a OF_EmpTempRoomQuitBill (临时入住退房表).</summary>
    public class ClsOF_EmpTempRoomQuitBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public string HEmpName { get; set; } = "";
        public string HCompName { get; set; } = "";
        public string HLinkPhone { get; set; } = "";
        public long HDeptID { get; set; }
        public long HBuildingID { get; set; }
        public long HHouseTypeID { get; set; }
        public long HDormID { get; set; }
    }
}
