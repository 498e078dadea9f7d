namespace Model
{
    /// <summary>The header of one OF_DormCheckBookBill (检查记录登记).</summary>
    public class ClsOF_DormCheckBookBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HManagerID { get; set; }
        public long HKeepID { get; set; }
    }
}
