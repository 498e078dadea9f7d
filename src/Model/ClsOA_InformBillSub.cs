namespace Model
{
    /// <summary>The entry of one OA_InformBill (通知文件): a receiver.</summary>
    public class ClsOA_InformBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HReceiveMan { get; set; }
        public bool HReadFlag { get; set; }
    }
}
