/*
 * Header of a 临时入住申请. Unlike the other dormitory headers, it also carries the applying department
 * and employee as ids.
 */
namespace Model
{
    /// <summary>The header of one OF_EmpTempRoomRequestBill (临时入住申请).</summary>
    public class ClsOF_EmpTempRoomRequestBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HManagerID { get; set; }
        public long HKeepID { get; set; }
        public long HDeptID { get; set; }
        public long HEmpID { get; set; }
        public string HRequestNote { get; set; } = "";
    }
}
