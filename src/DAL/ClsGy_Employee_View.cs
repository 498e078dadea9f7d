/*
 * Shared base view pointed at table Gy_Employee, passing along 职员.
 */
using Model;

namespace DAL
{
    /// <summary>The employees.</summary>
    public class ClsGy_Employee_View : ClsGy_Base_View<ClsGy_Base_Model>
    {
        public ClsGy_Employee_View() : base("Gy_Employee", "职员") { }
    }
}
