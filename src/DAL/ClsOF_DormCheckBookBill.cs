/*
 * Bill type 7813 with both tables; the base class deletes and reinserts header and entries
 * together when it saves.
 */
namespace DAL
{
    /// <summary>检查记录登记: header OF_DormCheckBookBillMain, entries OF_DormCheckBookBillSub.</summary>
    public class ClsOF_DormCheckBookBill : DBUtility.ClsXt_BaseBill<Model.ClsOF_DormCheckBookBillMain, Model.ClsOF_DormCheckBookBillSub>
    {
        public ClsOF_DormCheckBookBill() : base("7813", "OF_DormCheckBookBillMain", "OF_DormCheckBookBillSub")
        {
        }
    }
}
