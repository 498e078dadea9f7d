using System;
using System.Data;
using Model;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>Sets an operator's parcel pickup password: oModel holds it, AddNew stores it in place of his old one.</summary>
    public class ClsOF_ReceiveExpressPassWord_Ctl
    {
        public ClsOF_ReceiveExpressPassWord_Model oModel = new ClsOF_ReceiveExpressPassWord_Model();
        public string HOldNumber = "";

        /// <summary>Whether another row holds the parent code sParent; its id is then in oModel.HItemID.</summary>
        public bool HavParentCode(string sParent, long lngItemID)
        {
            DataTable oTable = new ClsCN().Query("select HItemID from OF_ReceiveExpressPassWord where HNumber=@p0 and HItemID<>@p1", sParent, lngItemID);
            if (oTable.Rows.Count == 0)
            {
                return false;
            }
            oModel.HItemID = ClsPub.isLong(oTable.Rows[0][0]);
            return true;
        }

        public bool AddNew()
        {
            try
            {
                new ClsCN().Execute("delete from OF_ReceiveExpressPassWord where HUserName=@p0;"
                    + "insert into OF_ReceiveExpressPassWord (HNumber, HName, HShortNumber, HParentID, HUserName, HExpressPsd) values (@p0, @p0, @p1, @p2, @p0, @p3)",
                    oModel.HUserName, oModel.HShortNumber, oModel.HParentID, oModel.HExpressPsd);
                return true;
            }
            catch (Exception e)
            {
                ClsPub.sExeReturnInfo = e.Message;
                return false;
            }
        }
    }
}
