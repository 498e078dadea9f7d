using System;

namespace Model
{
    /// <summary>The header of one OF_UseCarQuestBill (用车申请单); the marks and times of going out and coming back are set from its list.</summary>
    public class OF_UseCarQuestBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HEmpID { get; set; }
        public string HReason { get; set; } = "";
        public double HOutMark { get; set; }
        public DateTime HOutTime { get; set; }
        public double HBackMark { get; set; }
        public DateTime HBackTime { get; set; }
        public double HUseMark { get; set; }
        public int HUseTimes { get; set; }
    }
}
