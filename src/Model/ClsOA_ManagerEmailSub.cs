namespace Model
{
    /// <summary>The entry of one OA_ManagerEmail (总经理信箱), which keeps no entries.</summary>
    public class ClsOA_ManagerEmailSub : DBUtility.ClsXt_BaseBillSub
    {
    }
}
