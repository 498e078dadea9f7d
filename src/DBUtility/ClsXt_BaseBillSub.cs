using System;

namespace DBUtility
{
    /// <summary>The entry fields every bill entry has; a bill's own entry model adds its fields.</summary>
    public class ClsXt_BaseBillSub
    {
        public long HInterID { get; set; }
        public long HEntryID { get; set; }
        public long HSourceInterID { get; set; }
        public long HSourceEntryID { get; set; }
        public string HSourceBillNo { get; set; } = "";
        public string HSourceBillType { get; set; } = "";
        public double HRelationQty { get; set; }
        public double HRelationMoney { get; set; }
        public string HCloseMan { get; set; } = "";
        public DateTime HEntryCloseDate { get; set; } = DateTime.Today;
        public bool HCloseType { get; set; }
        public string HRemark { get; set; } = "";
    }
}
