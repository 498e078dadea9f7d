using System;
using System.Data;
using System.IO;
using Pub_Class;
using SQLHelper;

namespace BLL
{
    /// <summary>
    /// Files kept in the database: LoadUpFile stores a file's bytes as an attachment (OA_Accessories), LoadUpFile2 as a file
    /// sent in a chat (oa_PicBill); WriteFile/WriteFile2 write them back out to a local file; DeleteFile removes an attachment.
    /// </summary>
    public class ClsXt_FileCtrl
    {
        static string LocalPath(string sPath)
        {
            return sPath.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>Attaches the file at sPath to the record lngFileID of kind iType (or to the bill sBillNo of bill type iType); iFlag is kept with it.</summary>
        public bool LoadUpFile(long lngFileID, int iType, string sPath, int iFlag, string sFileName, string sUpMan, string sBillNo = "")
        {
            try
            {
                new ClsCN().Execute("insert into OA_Accessories (FFileID,FType,FFlag,FBillNo,FPath,FFileName,FUpMan,FFile) values (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)",
                    lngFileID, iType, iFlag, sBillNo, sPath, sFileName, sUpMan, File.ReadAllBytes(LocalPath(sPath)));
                return true;
            }
            catch (Exception e)
            {
                ClsPub.sExeReturnInfo = e.Message;
                return false;
            }
        }

        /// <summary>Sends the file at sPath from sOperator to sROperator (chat); iFlag is not kept.</summary>
        public bool LoadUpFile2(int iMainID, string sPath, int iFlag, string sFileName, string sOperator, string sROperator, string sLoadDate, int iBillStatus)
        {
            try
            {
                new ClsCN().Execute("insert into oa_PicBill (MainID,sPath,sFileName,operator,ROperator,LoadDate,HBillStatus,Pic) values (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)",
                    iMainID, sPath, sFileName, sOperator, sROperator, sLoadDate, iBillStatus, File.ReadAllBytes(LocalPath(sPath)));
                return true;
            }
            catch (Exception e)
            {
                ClsPub.sExeReturnInfo = e.Message;
                return false;
            }
        }

        static bool Write(string sSql, string sLocalFile, long lngItemID, ClsCN oCn)
        {
            try
            {
                DataTable oTable = oCn.Query(sSql, lngItemID);
                if (oTable.Rows.Count == 0 || oTable.Rows[0][0] == DBNull.Value)
                {
                    ClsPub.sExeReturnInfo = "文件不存在";
                    return false;
                }
                string sFile = LocalPath(sLocalFile);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(sFile)));
                File.WriteAllBytes(sFile, (byte[])oTable.Rows[0][0]);
                return true;
            }
            catch (Exception e)
            {
                ClsPub.sExeReturnInfo = e.Message;
                return false;
            }
        }

        /// <summary>Writes the bytes held in column sField of attachment lngItemID to sLocalFile.</summary>
        public bool WriteFile(string sField, string sLocalFile, long lngItemID, ClsCN oCn)
        {
            return Write("select " + sField + " from OA_Accessories where FItemID=@p0", sLocalFile, lngItemID, oCn);
        }

        /// <summary>Writes the bytes held in column sField of the chat file lngID to sLocalFile.</summary>
        public bool WriteFile2(string sField, string sLocalFile, long lngID, ClsCN oCn)
        {
            return Write("select " + sField + " from oa_PicBill where ID=@p0", sLocalFile, lngID, oCn);
        }

        public bool DeleteFile(long lngItemID, ref string sReturn, ClsCN oCn)
        {
            try
            {
                oCn.Execute("delete from OA_Accessories where FItemID=@p0", lngItemID);
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }
    }
}
