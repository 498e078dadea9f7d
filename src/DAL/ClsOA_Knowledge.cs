/*
 * Bill type 4515; the null entry table makes the base skip entries, so DetailColl is empty after
 * showing.
 */
namespace DAL
{
    /// <summary>健康小知识: header OA_KnowledgeMain, no entries.</summary>
    public class ClsOA_Knowledge : DBUtility.ClsXt_BaseBill<Model.ClsOA_KnowledgeMain, Model.ClsOA_KnowledgeSub>
    {
        public ClsOA_Knowledge() : base("4515", "OA_KnowledgeMain", null)
        {
        }
    }
}
