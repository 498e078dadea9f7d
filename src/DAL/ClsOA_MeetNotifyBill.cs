namespace DAL
{
    /// <summary>会议通知: header OA_MeetNotifyBillMain, entries OA_MeetNotifyBillSub.</summary>
    public class ClsOA_MeetNotifyBill : DBUtility.ClsXt_BaseBill<Model.ClsOA_MeetNotifyBillMain, Model.ClsOA_MeetNotifyBillSub>
    {
        public ClsOA_MeetNotifyBill() : base("4508", "OA_MeetNotifyBillMain", "OA_MeetNotifyBillSub")
        {
        }
    }
}
