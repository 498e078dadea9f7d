/*
 * One visitor card of the bill: the bar and card codes, booking and out times that both start
 * today, and HOutFlag held as text, not bool.
 */
using System;

namespace Model
{
    /// <summary>One visitor card of an OF_VisitorBookBill.</summary>
    public class ClsOF_VisitorBookBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public string HBarCode { get; set; } = "";
        public string HCardCode { get; set; } = "";
        public DateTime HBookTime { get; set; } = DateTime.Today;
        public DateTime HOutTime { get; set; } = DateTime.Today;
        public string HOutFlag { get; set; } = "";
    }
}
