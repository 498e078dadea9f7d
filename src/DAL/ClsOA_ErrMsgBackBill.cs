/*
 * Binds bill type 4502 and its two tables to ClsXt_BaseBill, whose shared save, show and status
 * logic runs unchanged.
 */
namespace DAL
{
    /// <summary>异常反馈单: header OA_ErrMsgBackBillMain, entries OA_ErrMsgBackBillSub.</summary>
    public class ClsOA_ErrMsgBackBill : DBUtility.ClsXt_BaseBill<Model.ClsOA_ErrMsgBackBillMain, Model.ClsOA_ErrMsgBackBillSub>
    {
        public ClsOA_ErrMsgBackBill() : base("4502", "OA_ErrMsgBackBillMain", "OA_ErrMsgBackBillSub")
        {
        }
    }
}
