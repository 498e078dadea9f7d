/*
 * Header fields of an 异常反馈单 added to the base bill header. The sender, receivers, copy and
 * retransmit people are kept as text, while the department is a numeric id, and every string
 * starts empty rather than null.
 */
namespace Model
{
    /// <summary>The header of one OA_ErrMsgBackBill (异常反馈单).</summary>
    public class ClsOA_ErrMsgBackBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public string HSendMan { get; set; } = "";
        public long HDeptID { get; set; }
        public string HReceiveMan { get; set; } = "";
        public string HCopyMan { get; set; } = "";
        public string HReTransmitMan { get; set; } = "";
        public long HHasten { get; set; }
        public string HLevel { get; set; } = "";
        public string HContext { get; set; } = "";
        public string HDescription { get; set; } = "";
        public string HBillTypeName { get; set; } = "";
        public string HPlanBillNo { get; set; } = "";
        public string HMaterName { get; set; } = "";
        public string HMaterModel { get; set; } = "";
        /// <summary>
        /// A whole-number quantity, so a fraction cannot be stored here.
        /// </summary>
        public long HQty { get; set; }
        public string HSendType { get; set; } = "";
    }
}
