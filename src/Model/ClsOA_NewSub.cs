namespace Model
{
    /// <summary>The entry of one OA_New (企业新闻), which keeps no entries.</summary>
    public class ClsOA_NewSub : DBUtility.ClsXt_BaseBillSub
    {
    }
}
