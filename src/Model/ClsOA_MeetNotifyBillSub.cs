namespace Model
{
    /// <summary>The entry of one OA_MeetNotifyBill (会议通知): an attendee.</summary>
    public class ClsOA_MeetNotifyBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HReceiveMan { get; set; }
        public bool HReadFlag { get; set; }
    }
}
