namespace Model
{
    /// <summary>The entry of one OA_ComFileBill (公司文件): a receiver.</summary>
    public class ClsOA_ComFileBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HReceiveMan { get; set; }
        public bool HReadFlag { get; set; }
    }
}
