/*
 * Bill type 4516; with a null entry table, saves and deletes touch only the header row.
 */
namespace DAL
{
    /// <summary>总经理信箱: header OA_ManagerEmailMain, no entries.</summary>
    public class ClsOA_ManagerEmail : DBUtility.ClsXt_BaseBill<Model.ClsOA_ManagerEmailMain, Model.ClsOA_ManagerEmailSub>
    {
        public ClsOA_ManagerEmail() : base("4516", "OA_ManagerEmailMain", null)
        {
        }
    }
}
