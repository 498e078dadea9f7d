namespace Model
{
    /// <summary>One operator's parcel pickup password (收件密码), kept as a level-coded row under his name.</summary>
    public class ClsOF_ReceiveExpressPassWord_Model : ClsGy_Base_Model
    {
        public string HShortNumber { get; set; } = "";
        public long HParentID { get; set; }
        public string HUserName { get; set; } = "";
        public string HExpressPsd { get; set; } = "";
    }
}
