namespace DBUtility
{
    /// <summary>基础资料列表的过滤框：与单据列表的过滤框相同</summary>
    public class frm_B_BillQueryCondition_New : frmBillQueryCondition_New
    {
    }
}
