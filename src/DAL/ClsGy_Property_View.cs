/*
 * Shared base view over table Gy_Property, with 物料属性 passed alongside it.
 */
using Model;

namespace DAL
{
    /// <summary>The material properties.</summary>
    public class ClsGy_Property_View : ClsGy_Base_View<ClsGy_Base_Model>
    {
        public ClsGy_Property_View() : base("Gy_Property", "物料属性") { }
    }
}
