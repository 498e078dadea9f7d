/*
 * One material issued in an 物品领用单. Besides quantities, price and money, each line has its own
 * HWHID and HSPID next to the header's HWHID.
 */
namespace Model
{
    /// <summary>One entry of a OF_MateOutEmpBill (物品领用单).</summary>
    public class ClsOF_MateOutEmpBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HMaterID { get; set; }
        public long HUnitID { get; set; }
        public double HQtyMust { get; set; }
        public double HQty { get; set; }
        public double HPrice { get; set; }
        public double HMoney { get; set; }
        public long HWHID { get; set; }
        public long HSPID { get; set; }
    }
}
