/*
 * Header of a 物品领用单: the keeper, department, employee, manager and warehouse as ids, with an
 * explanation, an inner number and HRedBlueFlag. Strings start empty rather than null.
 */
namespace Model
{
    /// <summary>The header of one OF_MateOutEmpBill (物品领用单).</summary>
    public class ClsOF_MateOutEmpBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HKeeperID { get; set; }
        public long HDeptID { get; set; }
        public long HEmpID { get; set; }
        public long HManagerID { get; set; }
        public long HWHID { get; set; }
        public string HExplanation { get; set; } = "";
        public string HInnerBillNo { get; set; } = "";
        public bool HRedBlueFlag { get; set; }
    }
}
