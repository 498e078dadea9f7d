namespace Model
{
    /// <summary>The entry of one OA_Knowledge (健康小知识), which keeps no entries.</summary>
    public class ClsOA_KnowledgeSub : DBUtility.ClsXt_BaseBillSub
    {
    }
}
