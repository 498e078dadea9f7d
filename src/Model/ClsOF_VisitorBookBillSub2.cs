namespace Model
{
    /// <summary>One identity card of an OF_VisitorBookBill (its second list of entries).</summary>
    public class ClsOF_VisitorBookBillSub2 : DBUtility.ClsXt_BaseBillSub
    {
        public string HCardName { get; set; } = "";
        public string HIDCard { get; set; } = "";
    }
}
