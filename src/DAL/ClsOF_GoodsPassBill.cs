/*
 * Bill type 7803, null entry table: every save, show and delete affects the header table alone.
 */
namespace DAL
{
    /// <summary>物品放行单: header OF_GoodsPassBillMain, no entries.</summary>
    public class ClsOF_GoodsPassBill : DBUtility.ClsXt_BaseBill<Model.ClsOF_GoodsPassBillMain, DBUtility.ClsXt_BaseBillSub>
    {
        public ClsOF_GoodsPassBill() : base("7803", "OF_GoodsPassBillMain", null)
        {
        }
    }
}
