/*
 * Header of a 会议通知: a meeting window, the people involved as numeric ids, and text fields for the
 * content, place, summary and receivers.
 */
using System;

namespace Model
{
    /// <summary>The header of one OA_MeetNotifyBill (会议通知).</summary>
    public class ClsOA_MeetNotifyBillMain : DBUtility.ClsXt_BaseBillMain
    {
        /// <summary>
        /// Both dates start at midnight of the day the object is built, so a new header has its
        /// begin equal to its end until they are set.
        /// </summary>
        public DateTime HBeginDate { get; set; } = DateTime.Today;
        public DateTime HEndDate { get; set; } = DateTime.Today;
        public long HSendMan { get; set; }
        public long HDeptID { get; set; }
        public long HManager { get; set; }
        public long HNoteMan { get; set; }
        public string HContext { get; set; } = "";
        public string HAddr { get; set; } = "";
        public string HSummary { get; set; } = "";
        public string HDescription { get; set; } = "";
        public string HReceiveMan { get; set; } = "";
    }
}
