namespace DAL
{
    /// <summary>用车申请单: header OF_UseCarQuestBillMain, no entries.</summary>
    public class ClsOF_UseCarQuestBill : DBUtility.ClsXt_BaseBill<Model.OF_UseCarQuestBillMain, DBUtility.ClsXt_BaseBillSub>
    {
        public ClsOF_UseCarQuestBill() : base("7806", "OF_UseCarQuestBillMain", null)
        {
        }

        /// <summary>Keeps the marks and times that the list records out of the form when the form saves the bill again.</summary>
        public new bool ModifyBill(long lngInterID, ref string sReturn)
        {
            ClsOF_UseCarQuestBill oOld = new ClsOF_UseCarQuestBill();
            if (oOld.ShowBill(lngInterID, ref sReturn))
            {
                omodel.HOutMark = oOld.omodel.HOutMark;
                omodel.HOutTime = oOld.omodel.HOutTime;
                omodel.HBackMark = oOld.omodel.HBackMark;
                omodel.HBackTime = oOld.omodel.HBackTime;
                omodel.HUseMark = oOld.omodel.HUseMark;
                omodel.HUseTimes = oOld.omodel.HUseTimes;
            }
            return base.ModifyBill(lngInterID, ref sReturn);
        }
    }
}
