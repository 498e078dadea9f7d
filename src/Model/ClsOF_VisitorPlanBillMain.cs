/*
 * Header of a 来客接待计划单. The visit dates are strings, not DateTime, and up to six visitors are held
 * in fixed numbered pairs, HVisitorNameN with HLinkPhoneN for N from 1 to 6.
 */
namespace Model
{
    /// <summary>The header of one OF_VisitorPlanBill (来客接待计划单).</summary>
    public class ClsOF_VisitorPlanBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public string HCusName { get; set; } = "";
        public long HCusQty { get; set; }
        public string HVisitorBDate { get; set; } = "";
        public string HVisitorEDate { get; set; } = "";
        /// <summary>
        /// A seventh visitor has no field, and unused pairs stay as empty text.
        /// </summary>
        public string HVisitorName1 { get; set; } = "";
        public string HVisitorName2 { get; set; } = "";
        public string HVisitorName3 { get; set; } = "";
        public string HVisitorName4 { get; set; } = "";
        public string HVisitorName5 { get; set; } = "";
        public string HVisitorName6 { get; set; } = "";
        public string HLinkPhone1 { get; set; } = "";
        public string HLinkPhone2 { get; set; } = "";
        public string HLinkPhone3 { get; set; } = "";
        public string HLinkPhone4 { get; set; } = "";
        public string HLinkPhone5 { get; set; } = "";
        public string HLinkPhone6 { get; set; } = "";
    }
}
