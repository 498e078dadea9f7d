namespace Model
{
    /// <summary>The header of one OF_EmpChangeRoomBill (员工调寝单).</summary>
    public class ClsOF_EmpChangeRoomBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HManagerID { get; set; }
        public long HKeepID { get; set; }
        public string HRequestNote { get; set; } = "";
    }
}
