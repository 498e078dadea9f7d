namespace Model
{
    /// <summary>The header of one OA_ManagerEmail (总经理信箱).</summary>
    public class ClsOA_ManagerEmailMain : DBUtility.ClsXt_BaseBillMain
    {
        public string HPhone { get; set; } = "";
        public string HContext { get; set; } = "";
        public string HDescription { get; set; } = "";
    }
}
