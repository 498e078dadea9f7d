/*
 * Holds the header fields that every bill shares, and a bill's own header model, such as
 * ClsOA_ComFileBillMain, inherits them. Every string field starts empty and HDate starts at today,
 * so a new header holds no null text.
 */
using System;

namespace DBUtility
{
    /// <summary>The header fields every bill has; a bill's own header model adds its fields.</summary>
    public class ClsXt_BaseBillMain
    {
        public long HInterID { get; set; }
        public string HBillNo { get; set; } = "";
        public DateTime HDate { get; set; } = DateTime.Today;
        public int HYear { get; set; }
        public int HPeriod { get; set; }
        public string HBillType { get; set; } = "";
        /// <summary>
        /// Xt_BaseBillFun's checks read this as 1 new, 2 checked, 3 closed and 4 void. The default
        /// 0 and any other value show as unchecked in their messages.
        /// </summary>
        public int HBillStatus { get; set; }
        public string HRemark { get; set; } = "";
        public string HMaker { get; set; } = "";
        public string HMakeDate { get; set; } = "";
        public string HChecker { get; set; } = "";
        public string HCheckDate { get; set; } = "";
        public string HCloseMan { get; set; } = "";
        public string HCloseDate { get; set; } = "";
        public string HDeleteMan { get; set; } = "";
        public string HDeleteDate { get; set; } = "";
        public string HUpDater { get; set; } = "";
        public string HUpDateDate { get; set; } = "";
    }
}
