/*
 * One item to send. Its fields match the 收件单 item one for one: name, description, and float
 * quantity, price and money.
 */
namespace Model
{
    /// <summary>One item of an OF_SendExpressRequestBill.</summary>
    public class ClsOF_SendExpressRequestBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public string HItemName { get; set; } = "";
        public string HItemDesc { get; set; } = "";
        public float HQty { get; set; }
        public float HPrice { get; set; }
        public float HMoney { get; set; }
    }
}
