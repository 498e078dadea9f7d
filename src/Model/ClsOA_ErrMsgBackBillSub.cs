using System;

namespace Model
{
    /// <summary>The entry of one OA_ErrMsgBackBill (异常反馈单): a reply.</summary>
    public class ClsOA_ErrMsgBackBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public long HSendStatus { get; set; }
        public string HSendMan { get; set; } = "";
        public string HDescription { get; set; } = "";
        public DateTime HDate { get; set; } = DateTime.Today;
    }
}
