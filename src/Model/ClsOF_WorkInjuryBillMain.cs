/*
 * Header of a 工伤记录单 about one employee: personal details and insurance status as text, the work
 * type as an id, and the injury's date, type, level, reason, diagnosis and conclusion. HInjuryDate
 * starts at today's midnight, and every string starts empty.
 */
using System;

namespace Model
{
    /// <summary>The header of one OF_WorkInjuryBill (工伤记录单).</summary>
    public class ClsOF_WorkInjuryBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HEmpID { get; set; }
        public string HSex { get; set; } = "";
        public string HIDCard { get; set; } = "";
        public string HNation { get; set; } = "";
        public string HInsuranceStatus { get; set; } = "";
        public long HWorkTypeID { get; set; }
        public string HBookNo { get; set; } = "";
        public DateTime HInjuryDate { get; set; } = DateTime.Today;
        public string HInjuryType { get; set; } = "";
        public string HInjuryLev { get; set; } = "";
        public string HInjuryReason { get; set; } = "";
        public string HDiagnose { get; set; } = "";
        public string HConclusion { get; set; } = "";
    }
}
