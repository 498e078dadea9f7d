namespace DAL
{
    /// <summary>公司文件: header OA_ComFileBillMain, entries OA_ComFileBillSub.</summary>
    public class ClsOA_ComFileBill : DBUtility.ClsXt_BaseBill<Model.ClsOA_ComFileBillMain, Model.ClsOA_ComFileBillSub>
    {
        public ClsOA_ComFileBill() : base("4507", "OA_ComFileBillMain", "OA_ComFileBillSub")
        {
        }
    }
}
