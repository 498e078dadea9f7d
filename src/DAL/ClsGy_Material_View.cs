/*
 * Shared base view on table Gy_Material, typed to ClsGy_Material_Model rather than the base model.
 */
using Model;

namespace DAL
{
    /// <summary>The materials (goods).</summary>
    public class ClsGy_Material_View : ClsGy_Base_View<ClsGy_Material_Model>
    {
        public ClsGy_Material_View() : base("Gy_Material", "物料") { }
    }
}
