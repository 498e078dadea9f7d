namespace Model
{
    /// <summary>The header of one OA_Knowledge (健康小知识).</summary>
    public class ClsOA_KnowledgeMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HEmpID { get; set; }
        public string HContext { get; set; } = "";
        public string HDescription { get; set; } = "";
    }
}
