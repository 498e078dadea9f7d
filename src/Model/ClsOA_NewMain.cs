namespace Model
{
    /// <summary>The header of one OA_New (企业新闻).</summary>
    public class ClsOA_NewMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HEmpID { get; set; }
        public string HContext { get; set; } = "";
        public string HDescription { get; set; } = "";
    }
}
