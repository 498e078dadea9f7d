/*
 * One material line of a 文件变更申请单, with a fractional quantity, a date starting at midnight of the
 * day it is built, and the sales-order link kept as two ids plus a bill number.
 */
using System;

namespace Model
{
    /// <summary>The entry of one OA_FileChangeRequestBill (文件变更申请单): a material.</summary>
    public class ClsOA_FileChangeRequestBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HMaterID { get; set; }
        public long HUnitID { get; set; }
        public double HQty { get; set; }
        public DateTime HDate { get; set; } = DateTime.Today;
        public long HSeOrderInterID { get; set; }
        public long HSeOrderEntryID { get; set; }
        public string HSeOrderBillNo { get; set; } = "";
    }
}
