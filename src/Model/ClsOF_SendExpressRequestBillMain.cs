/*
 * Header of a 发件申请单. Here the sender is an id (HSenderID) and the receiver is text (HRecerName),
 * the reverse of the 收件单 header. The bag weight, count and pieces are floats, and every string
 * field starts as empty text.
 */
namespace Model
{
    /// <summary>The header of one OF_SendExpressRequestBill (发件申请单).</summary>
    public class ClsOF_SendExpressRequestBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HCompID { get; set; }
        public long HSenderID { get; set; }
        public long HDeptID { get; set; }
        public long HReceiveTypeID { get; set; }
        public string HSendAddr { get; set; } = "";
        public string HSenderLinkPhone { get; set; } = "";
        public string HSenderMobPhone { get; set; } = "";
        public string HSendRemark { get; set; } = "";
        public string HRecAddr { get; set; } = "";
        public string HRecerName { get; set; } = "";
        public string HRecerLinkPhone { get; set; } = "";
        public string HRecerMobPhone { get; set; } = "";
        public float HBagWeight { get; set; }
        public float HBag { get; set; }
        public float HBagPiece { get; set; }
        public string HBagRemark { get; set; } = "";
    }
}
