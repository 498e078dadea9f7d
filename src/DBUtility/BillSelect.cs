/*
 * Plain data holder; fields start as empty text and zero ids.
 */
namespace DBUtility
{
    /// <summary>一条选中的源单记录：单据类型、主内码、子内码</summary>
    public class BillSelect
    {
        public string BillType = "";
        public long BillMainID;
        public long BillSubID;
    }
}
