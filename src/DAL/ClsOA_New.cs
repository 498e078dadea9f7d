namespace DAL
{
    /// <summary>企业新闻: header OA_NewMain, no entries.</summary>
    public class ClsOA_New : DBUtility.ClsXt_BaseBill<Model.ClsOA_NewMain, Model.ClsOA_NewSub>
    {
        public ClsOA_New() : base("4514", "OA_NewMain", null)
        {
        }
    }
}
