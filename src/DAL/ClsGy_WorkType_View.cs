/*
 * Shared base view pointed at table Gy_WorkType, passing along 工种.
 */
using Model;

namespace DAL
{
    /// <summary>The work types.</summary>
    public class ClsGy_WorkType_View : ClsGy_Base_View<ClsGy_Base_Model>
    {
        public ClsGy_WorkType_View() : base("Gy_WorkType", "工种") { }
    }
}
