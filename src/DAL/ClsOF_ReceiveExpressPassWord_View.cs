/*
 * Shared base view on OF_ReceiveExpressPassWord, typed to its own model, passing 收件密码.
 */
using Model;

namespace DAL
{
    /// <summary>The operators' parcel pickup passwords.</summary>
    public class ClsOF_ReceiveExpressPassWord_View : ClsGy_Base_View<ClsOF_ReceiveExpressPassWord_Model>
    {
        public ClsOF_ReceiveExpressPassWord_View() : base("OF_ReceiveExpressPassWord", "收件密码") { }
    }
}
