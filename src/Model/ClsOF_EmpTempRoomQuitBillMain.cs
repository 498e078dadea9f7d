namespace Model
{
    /// <summary>The header of one OF_EmpTempRoomQuitBill (临时入住退房表).</summary>
    public class ClsOF_EmpTempRoomQuitBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HManagerID { get; set; }
        public long HKeepID { get; set; }
        public string HRequestNote { get; set; } = "";
    }
}
