/*
 * Header of a 文件变更申请单: the applicant and department as numeric ids, plus free-text use and
 * explanation, with all strings starting empty.
 */
namespace Model
{
    /// <summary>The header of one OA_FileChangeRequestBill (文件变更申请单).</summary>
    public class ClsOA_FileChangeRequestBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HEmpID { get; set; }
        public long HDeptID { get; set; }
        public string HUse { get; set; } = "";
        public string HExplanation { get; set; } = "";
        public string HInnerBillNo { get; set; } = "";
    }
}
