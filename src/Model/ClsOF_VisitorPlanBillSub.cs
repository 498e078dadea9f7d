/*
 * One reception item. Begin and end are each split into a date string and a time string, and the
 * message user, time and HMsgEndFlag are text too, so no field here is held as a date or bool.
 */
namespace Model
{
    /// <summary>One entry of an OF_VisitorPlanBill: a reception item.</summary>
    public class ClsOF_VisitorPlanBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public string HBDate { get; set; } = "";
        public string HBTime { get; set; } = "";
        public string HEDate { get; set; } = "";
        public string HETime { get; set; } = "";
        public string HNote { get; set; } = "";
        public string HEmpName { get; set; } = "";
        public string HMsgUser { get; set; } = "";
        public string HMsgTime { get; set; } = "";
        public string HMsgEndFlag { get; set; } = "";
    }
}
