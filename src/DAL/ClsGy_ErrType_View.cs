/*
 * Shared base view over table Gy_ErrType, with 异常类型 passed alongside it.
 */
using Model;

namespace DAL
{
    /// <summary>The error (feedback) types.</summary>
    public class ClsGy_ErrType_View : ClsGy_Base_View<ClsGy_Base_Model>
    {
        public ClsGy_ErrType_View() : base("Gy_ErrType", "异常类型") { }
    }
}
