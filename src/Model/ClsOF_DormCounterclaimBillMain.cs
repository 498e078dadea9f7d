namespace Model
{
    /// <summary>The header of one OF_DormCounterclaimBill (索赔单).</summary>
    public class ClsOF_DormCounterclaimBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HManagerID { get; set; }
        public long HKeepID { get; set; }
    }
}
