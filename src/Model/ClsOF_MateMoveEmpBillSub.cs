/*
 * One material moved in an 物品移交单, with both HQtyMust and HQty as doubles and a price and money
 * that are stored as given.
 */
namespace Model
{
    /// <summary>One entry of a OF_MateMoveEmpBill (物品移交单).</summary>
    public class ClsOF_MateMoveEmpBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HMaterID { get; set; }
        public long HUnitID { get; set; }
        public double HQtyMust { get; set; }
        public double HQty { get; set; }
        public double HPrice { get; set; }
        public double HMoney { get; set; }
    }
}
