/*
 * Header of a 通知文件. The sender here is a numeric id, while HReceiveMan is kept as text, and the
 * strings start empty.
 */
namespace Model
{
    /// <summary>The header of one OA_InformBill (通知文件).</summary>
    public class ClsOA_InformBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HSendMan { get; set; }
        public long HDeptID { get; set; }
        public string HContext { get; set; } = "";
        public string HLevel { get; set; } = "";
        public string HDescription { get; set; } = "";
        public string HReceiveMan { get; set; } = "";
    }
}
