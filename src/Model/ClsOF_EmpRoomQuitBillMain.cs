namespace Model
{
    /// <summary>The header of one OF_EmpRoomQuitBill (退房表).</summary>
    public class ClsOF_EmpRoomQuitBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HManagerID { get; set; }
        public long HKeepID { get; set; }
        public string HRequestNote { get; set; } = "";
    }
}
