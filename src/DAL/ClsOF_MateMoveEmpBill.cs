/*
 * Bill type 7805 over both tables; modifying keeps the stored maker, checker and status, as the
 * base class requires.
 */
namespace DAL
{
    /// <summary>物品移交单: header OF_MateMoveEmpBillMain, entries OF_MateMoveEmpBillSub.</summary>
    public class ClsOF_MateMoveEmpBill : DBUtility.ClsXt_BaseBill<Model.ClsOF_MateMoveEmpBillMain, Model.ClsOF_MateMoveEmpBillSub>
    {
        public ClsOF_MateMoveEmpBill() : base("7805", "OF_MateMoveEmpBillMain", "OF_MateMoveEmpBillSub")
        {
        }
    }
}
