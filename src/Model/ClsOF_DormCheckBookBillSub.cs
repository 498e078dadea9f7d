/*
 * One checked place in a 检查记录登记: the building and dorm as ids, the bed number as text, and the
 * item, standard and result of the check.
 */
namespace Model
{
    /// <summary>One entry of a OF_DormCheckBookBill (检查记录登记).</summary>
    public class ClsOF_DormCheckBookBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HBuildingID { get; set; }
        public long HDormID { get; set; }
        public string HBedNo { get; set; } = "";
        public string HCheckItem { get; set; } = "";
        public string HCheckStd { get; set; } = "";
        public string HCheckResult { get; set; } = "";
    }
}
