/*
 * Shared base view over table Gy_StockPlaceGroup, with 仓位组 passed to the constructor.
 */
using Model;

namespace DAL
{
    /// <summary>The stock place groups.</summary>
    public class ClsGy_StockPlaceGroup_View : ClsGy_Base_View<ClsGy_Base_Model>
    {
        public ClsGy_StockPlaceGroup_View() : base("Gy_StockPlaceGroup", "仓位组") { }
    }
}
