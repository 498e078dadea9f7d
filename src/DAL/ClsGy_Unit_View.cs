/*
 * Shared base view pointed at table Gy_Unit, passing along 计量单位.
 */
using Model;

namespace DAL
{
    /// <summary>The units of measure.</summary>
    public class ClsGy_Unit_View : ClsGy_Base_View<ClsGy_Base_Model>
    {
        public ClsGy_Unit_View() : base("Gy_Unit", "计量单位") { }
    }
}
