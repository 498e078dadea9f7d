/*
 * Opens the base-data list on table Gy_Department, captioned 部门 in the picker.
 */
using Model;

namespace DAL
{
    /// <summary>The departments.</summary>
    public class ClsGy_Department_View : ClsGy_Base_View<ClsGy_Base_Model>
    {
        public ClsGy_Department_View() : base("Gy_Department", "部门") { }
    }
}
