namespace Model
{
    /// <summary>The header of one OF_EmpRoomRequestBill (员工入住申请表).</summary>
    public class ClsOF_EmpRoomRequestBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HManagerID { get; set; }
        public long HKeepID { get; set; }
        public string HRequestNote { get; set; } = "";
    }
}
