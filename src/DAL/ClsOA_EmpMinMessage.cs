/*
 * Bill type 4528 with a null entry table, so the base class never touches any entries.
 */
namespace DAL
{
    /// <summary>个人微讯: header OA_EmpMinMessageMain, no entries.</summary>
    public class ClsOA_EmpMinMessage : DBUtility.ClsXt_BaseBill<Model.ClsOA_EmpMinMessageMain, DBUtility.ClsXt_BaseBillSub>
    {
        public ClsOA_EmpMinMessage() : base("4528", "OA_EmpMinMessageMain", null)
        {
        }
    }
}
