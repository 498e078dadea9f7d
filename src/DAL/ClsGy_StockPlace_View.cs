/*
 * Shared base view over table Gy_StockPlace, with 仓位 passed to the constructor.
 */
using Model;

namespace DAL
{
    /// <summary>The stock places.</summary>
    public class ClsGy_StockPlace_View : ClsGy_Base_View<ClsGy_Base_Model>
    {
        public ClsGy_StockPlace_View() : base("Gy_StockPlace", "仓位") { }
    }
}
