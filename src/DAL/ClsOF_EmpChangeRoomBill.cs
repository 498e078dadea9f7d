/*
 * Bill type 7818 over two tables; entries are read back in HEntryID order and rewritten whole on
 * each save.
 */
namespace DAL
{
    /// <summary>员工调寝单: header OF_EmpChangeRoomBillMain, entries OF_EmpChangeRoomBillSub.</summary>
    public class ClsOF_EmpChangeRoomBill : DBUtility.ClsXt_BaseBill<Model.ClsOF_EmpChangeRoomBillMain, Model.ClsOF_EmpChangeRoomBillSub>
    {
        public ClsOF_EmpChangeRoomBill() : base("7818", "OF_EmpChangeRoomBillMain", "OF_EmpChangeRoomBillSub")
        {
        }
    }
}
