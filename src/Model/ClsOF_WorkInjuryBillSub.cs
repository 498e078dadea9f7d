namespace Model
{
    /// <summary>An entry of a OF_WorkInjuryBill (工伤记录单): the form makes one and saves none, so it adds no field.</summary>
    public class ClsOF_WorkInjuryBillSub : DBUtility.ClsXt_BaseBillSub
    {
    }
}
