/*
 * Header fields of a 个人微讯 added to the base bill header; its string fields start as empty text,
 * never null.
 */
namespace Model
{
    /// <summary>The header of one OA_EmpMinMessage (个人微讯).</summary>
    public class ClsOA_EmpMinMessageMain : DBUtility.ClsXt_BaseBillMain
    {
        public string HSendMan { get; set; } = "";
        public string HReceiveMan { get; set; } = "";
        public string HDescription { get; set; } = "";
        public bool HReadFlag { get; set; }
        public bool HSystemFlag { get; set; }
    }
}
