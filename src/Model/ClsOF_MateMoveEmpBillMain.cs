/*
 * Header of a 物品移交单: the old department and keeper, the new department and employee, and a
 * manager, all as ids, plus an explanation, an inner number and HRedBlueFlag.
 */
namespace Model
{
    /// <summary>The header of one OF_MateMoveEmpBill (物品移交单).</summary>
    public class ClsOF_MateMoveEmpBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HOldDeptID { get; set; }
        public long HKeeperID { get; set; }
        public long HDeptID { get; set; }
        public long HEmpID { get; set; }
        public long HManagerID { get; set; }
        public string HExplanation { get; set; } = "";
        public string HInnerBillNo { get; set; } = "";
        public bool HRedBlueFlag { get; set; }
    }
}
