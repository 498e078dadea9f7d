/*
 * Header of a 收件单. The sender is kept as text (name, address, phones), while the receiver is an id
 * plus phones; only HCompID, HDeptID and HRecerID are ids. HBagPiece is a float, so the piece
 * count is not held to whole numbers.
 */
namespace Model
{
    /// <summary>The header of one OF_ReceiveExpressBill (收件单).</summary>
    public class ClsOF_ReceiveExpressBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HCompID { get; set; }
        public string HSenderName { get; set; } = "";
        public long HDeptID { get; set; }
        public string HSendAddr { get; set; } = "";
        public string HSenderLinkPhone { get; set; } = "";
        public string HSenderMobPhone { get; set; } = "";
        public string HRecAddr { get; set; } = "";
        public long HRecerID { get; set; }
        public string HRecerLinkPhone { get; set; } = "";
        public string HRecerMobPhone { get; set; } = "";
        public float HBagPiece { get; set; }
        public string HBagRemark { get; set; } = "";
    }
}
