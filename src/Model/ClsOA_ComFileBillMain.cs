/*
 * Adds the company file's own fields to the shared bill header it inherits. The sender and
 * department are held as long ids, while the receivers are held as a string.
 */
namespace Model
{
    /// <summary>The header of one OA_ComFileBill (公司文件).</summary>
    public class ClsOA_ComFileBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HSendMan { get; set; }
        public long HDeptID { get; set; }
        public string HContext { get; set; } = "";
        public string HWord { get; set; } = "";
        public string HMark { get; set; } = "";
        public string HLevel { get; set; } = "";
        public string HDescription { get; set; } = "";
        public string HReceiveMan { get; set; } = "";
    }
}
