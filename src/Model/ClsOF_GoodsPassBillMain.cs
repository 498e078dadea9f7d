/*
 * Header of a 物品放行单, which holds the goods itself because the bill has no entries. Name and model
 * are text, quantity, volume and weight are doubles, and the out date starts today.
 */
using System;

namespace Model
{
    /// <summary>The header of one OF_GoodsPassBill (物品放行单); the bill has no entries.</summary>
    public class ClsOF_GoodsPassBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HEmpID { get; set; }
        public long HDeptID { get; set; }
        public string HMaterName { get; set; } = "";
        public string HMaterModel { get; set; } = "";
        public double HQty { get; set; }
        public double HVolume { get; set; }
        public double HWeight { get; set; }
        public DateTime HOutComDate { get; set; } = DateTime.Today;
        public string HReason { get; set; } = "";
    }
}
