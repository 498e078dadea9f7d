/*
 * One claim line of a 索赔单 for an employee and a material. Quantity, price and money are
 * single-precision floats, and HMoney is stored as given, not computed here.
 */
namespace Model
{
    /// <summary>One entry of a OF_DormCounterclaimBill (索赔单).</summary>
    public class ClsOF_DormCounterclaimBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HEmpID { get; set; }
        public long HDeptID { get; set; }
        public long HMaterID { get; set; }
        public float HQty { get; set; }
        public float HPrice { get; set; }
        public float HMoney { get; set; }
        public string HReason { get; set; } = "";
    }
}
