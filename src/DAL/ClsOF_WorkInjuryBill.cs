namespace DAL
{
    /// <summary>工伤记录单: header OF_WorkInjuryBillMain; the form saves no entries.</summary>
    public class ClsOF_WorkInjuryBill : DBUtility.ClsXt_BaseBill<Model.ClsOF_WorkInjuryBillMain, Model.ClsOF_WorkInjuryBillSub>
    {
        public ClsOF_WorkInjuryBill() : base("7801", "OF_WorkInjuryBillMain", null)
        {
        }
    }
}
