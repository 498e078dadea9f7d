using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SQLHelper;

namespace Pub_Class
{
    /// <summary>The program's shared values, conversions and enums.</summary>
    public class ClsPub
    {
        public static string sExeReturnInfo = "";
        public static string CurUserName = "";
        public static string AppPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
        public static Color EditColor = Color.White;
        public static Color ViewColor = Color.FromArgb(236, 233, 216);

        /// <summary>
        /// The states a bill form shows a bill in. Each form spells the four states its own way; its
        /// names are aliases of the four values below. A list form sets the name that its bill form's
        /// timer reads as "show BillOld". 0, the status of a form that no caller set one on (the
        /// main window's), is none of them, so such a form starts a new bill.
        /// </summary>
        public enum Enum_BillStatus
        {
            BillStatus_View = 1,
            BillStatus_AddNew = 2,
            BillStatus_Modify = 3,
            BillStatus_Copy = 4,

            // Viewing a saved bill. View: OF_EmpRoomRequestBill(List); bsNormal: OA_ComFileBill;
            // BillOpen: OA_EmpMinMessage; Browser: OA_ErrMsgBackBill; Browse: OA_FileChangeRequestBill,
            // OF_OutVisitorBookBillList; ShowTag: OA_InformBill; Exe_Status: OA_Knowledge;
            // Init: OA_ManagerEmail; Bill_View: OA_MeetNotifyBill; Jbrow_Normal: OA_New;
            // BillIdle: OF_DormCheckBookBill; isView: OF_DormCounterclaimBill;
            // BillDone, BillStatus_Mod: OF_EmpChangeRoomBill(List); Check, ModifyLooking: OF_EmpRoomQuitBill(List);
            // enum_Browse, History: OF_EmpTempRoomQuitBill(List); bsView, UPDATE: OF_EmpTempRoomRequestBill(List);
            // BillRead: OF_GoodsPassBill; enmScan: OF_MateMoveEmpBill; BillStatus_Query: OF_ReceiveExpressBill;
            // 浏览: OF_SendExpressRequestBill; BillStatus_Browse, Exist: OF_VisitorBookBill, OF_MyVisitorBookBillList;
            // OStatus_View: OF_VisitorPlanBill; bsClose: OF_WorkInjuryBill; bsShow: OF_UseCarQuestBillList;
            // billView, IsLoad, Bill_UnLoad: frmGG3, frmGGView1, frmGGView2 (set on closing).
            View = BillStatus_View, bsNormal = BillStatus_View, BillOpen = BillStatus_View, Browser = BillStatus_View,
            Browse = BillStatus_View, ShowTag = BillStatus_View, Exe_Status = BillStatus_View, Init = BillStatus_View,
            Bill_View = BillStatus_View, Jbrow_Normal = BillStatus_View, BillIdle = BillStatus_View, isView = BillStatus_View,
            BillDone = BillStatus_View, BillStatus_Mod = BillStatus_View, Check = BillStatus_View, ModifyLooking = BillStatus_View,
            enum_Browse = BillStatus_View, History = BillStatus_View, bsView = BillStatus_View, UPDATE = BillStatus_View,
            BillRead = BillStatus_View, enmScan = BillStatus_View, BillStatus_Query = BillStatus_View, 浏览 = BillStatus_View,
            BillStatus_Browse = BillStatus_View, Exist = BillStatus_View, OStatus_View = BillStatus_View, bsClose = BillStatus_View,
            bsShow = BillStatus_View, billView = BillStatus_View, IsLoad = BillStatus_View, Bill_UnLoad = BillStatus_View,

            // A new bill. bsNew: OA_ComFileBill, OF_EmpTempRoomRequestBill; Add: OA_EmpMinMessage, OA_ErrMsgBackBill,
            // OA_FileChangeRequestBill, OA_InformBill, OA_ManagerEmail, OF_EmpRoomQuitBill; Exe_New: OA_Knowledge;
            // Bill_Add: OA_MeetNotifyBill; Jlow_Add: OA_New; BillAdd: OF_DormCheckBookBill; isAdd: OF_DormCounterclaimBill;
            // BillNew: OF_EmpChangeRoomBill, OF_GoodsPassBill; BillStatus_New: OF_EmpRoomRequestBill;
            // enum_Add: OF_EmpTempRoomQuitBill; enmAdd: OF_MateMoveEmpBill; BillNews: OF_MateOutEmpBill;
            // BillStatus_Add: OF_ReceiveExpressBill; 新增: OF_SendExpressRequestBill; OStatus_Add: OF_VisitorPlanBill;
            // bsAdd: OF_WorkInjuryBill.
            bsNew = BillStatus_AddNew, Add = BillStatus_AddNew, Exe_New = BillStatus_AddNew, Bill_Add = BillStatus_AddNew,
            Jlow_Add = BillStatus_AddNew, BillAdd = BillStatus_AddNew, isAdd = BillStatus_AddNew, BillNew = BillStatus_AddNew,
            BillStatus_New = BillStatus_AddNew, enum_Add = BillStatus_AddNew, enmAdd = BillStatus_AddNew, BillNews = BillStatus_AddNew,
            BillStatus_Add = BillStatus_AddNew, 新增 = BillStatus_AddNew, OStatus_Add = BillStatus_AddNew, bsAdd = BillStatus_AddNew,

            // Editing a saved bill. bsEdit: OA_ComFileBill, OF_EmpTempRoomRequestBill, OF_WorkInjuryBill; Edit: OA_EmpMinMessage,
            // OA_ErrMsgBackBill, OA_FileChangeRequestBill, OA_InformBill, OF_EmpRoomQuitBill; Update: OA_ManagerEmail
            // (which also compares HBillStatus, 2 = checked, with it); Exe_Editting: OA_Knowledge; Bill_Edit: OA_MeetNotifyBill;
            // Jlow_Edit: OA_New; BillModify: OF_DormCheckBookBill; isModify: OF_DormCounterclaimBill;
            // BillEdit: OF_EmpChangeRoomBill, OF_GoodsPassBill; enum_Edit: OF_EmpTempRoomQuitBill; enmModify: OF_MateMoveEmpBill;
            // BillStatus_Change: OF_ReceiveExpressBill; 修改: OF_SendExpressRequestBill; OStatus_Edit: OF_VisitorPlanBill.
            bsEdit = BillStatus_Modify, Edit = BillStatus_Modify, Update = BillStatus_Modify, Exe_Editting = BillStatus_Modify,
            Bill_Edit = BillStatus_Modify, Jlow_Edit = BillStatus_Modify, BillModify = BillStatus_Modify, isModify = BillStatus_Modify,
            BillEdit = BillStatus_Modify, enum_Edit = BillStatus_Modify, enmModify = BillStatus_Modify, BillStatus_Change = BillStatus_Modify,
            修改 = BillStatus_Modify, OStatus_Edit = BillStatus_Modify,

            // The fourth state, which the forms test only beside their edit state when they save. BillStatus_CopyNew:
            // OF_VisitorBookBill; bsCopyNew: OF_EmpTempRoomRequestBill; BillCopy: OF_GoodsPassBill; enmCopy: OF_MateMoveEmpBill;
            // Exe_Copy: OA_Knowledge; Bill_Fz: OA_MeetNotifyBill; bsRedHandWork: OA_ComFileBill; UpdateTag: OA_InformBill;
            // AbandonAdd: OA_ManagerEmail; Jrow_Modify: OA_New; isGetNew: OF_DormCounterclaimBill; BillVerify: OF_EmpChangeRoomBill;
            // Adjust: OF_EmpRoomQuitBill; BillStatus_Cancelltion: OF_EmpRoomRequestBill; enum_Lock: OF_EmpTempRoomQuitBill;
            // Cancelltion: OF_MateOutEmpBill; 修改期初: OF_SendExpressRequestBill; OStatus_Modify: OF_VisitorPlanBill;
            // bsDelete: OF_WorkInjuryBill; FromRelation: OA_ErrMsgBackBill (no case of its own). OF_MateOutEmpBill views a bill in BillEdit (the edit value above) and
            // edits it in Modified, so Modified takes this value to stay apart from BillEdit and BillNews.
            BillStatus_CopyNew = BillStatus_Copy, bsCopyNew = BillStatus_Copy, BillCopy = BillStatus_Copy, enmCopy = BillStatus_Copy,
            Exe_Copy = BillStatus_Copy, Bill_Fz = BillStatus_Copy, bsRedHandWork = BillStatus_Copy, UpdateTag = BillStatus_Copy,
            AbandonAdd = BillStatus_Copy, Jrow_Modify = BillStatus_Copy, isGetNew = BillStatus_Copy, BillVerify = BillStatus_Copy,
            Adjust = BillStatus_Copy, BillStatus_Cancelltion = BillStatus_Copy, enum_Lock = BillStatus_Copy, Cancelltion = BillStatus_Copy,
            修改期初 = BillStatus_Copy, OStatus_Modify = BillStatus_Copy, bsDelete = BillStatus_Copy, FromRelation = BillStatus_Copy,
            Modified = BillStatus_Copy,
        }

        /// <summary>How a base-data form holds its inputs. AddNew, Modfiy: frm_txl1; Pub_AddSaveMode, Pub_BrowseMode: OF_ReceiveExpressPassWord.</summary>
        public enum Enum_InputMode
        {
            Pub_BrowseMode = 0,
            AddNew = 1,
            Pub_AddSaveMode = AddNew,
            Modfiy = 2,
        }

        /// <summary>
        /// What a chooser dialog answers when the user confirms it; each form tests its own name.
        /// OK: most forms; OKTag_OK: OF_VisitorPlanBill; OKTag_Yes: OF_EmpTempRoomQuitBill, OF_ReceiveExpressBill; OK_Bill: OA_MeetNotifyBill;
        /// Ok: OF_EmpChangeRoomBill; Y: OA_New, OF_EmpRoomRequestBill; Y2: OA_ComFileBill; iOK: OA_Knowledge;
        /// isOk: OF_DormCounterclaimBill; ok: OF_SendExpressRequestBill; tagok: OF_EmpTempRoomRequestBill; 发送: OF_UseCarQuestBillList.
        /// A dialog left without confirming keeps the default, 0.
        /// </summary>
        public enum Enum_OKTag
        {
            OK = 1,
            OKTag_OK = OK, OKTag_Yes = OK, OK_Bill = OK, Ok = OK, Y = OK, Y2 = OK, iOK = OK, isOk = OK, ok = OK, tagok = OK, 发送 = OK,
        }

        /// <summary>The kind of operation a rights check is for (OF_VisitorPlanBill).</summary>
        public enum Enum_FunPara
        {
            FunPara_Edit = 1,
        }

        // The operation kinds that the forms pass to Security_Log under their own names.
        public enum EnumSecurityLog { sePower = 1 }
        public enum Enum_Security_Log { Security_Log_Modify = 1 }
        public enum SecurityLog { SeLog_Check = 1 }
        public enum Security_Level { Super = 1 }
        public enum Security_Operation { Read = 1 }

        public static string isStrNull(object o)
        {
            return o == null || o == DBNull.Value ? "" : o.ToString();
        }

        public static long isLong(object o)
        {
            long l;
            return long.TryParse(isStrNull(o).Trim(), out l) ? l : (long)isDoule(o);
        }

        public static int isInt(object o)
        {
            return (int)isLong(o);
        }

        public static double isDoule(object o)
        {
            double d;
            return double.TryParse(isStrNull(o).Trim(), out d) ? d : 0;
        }

        /// <summary>The number rounded to the digits given (OF_DormCounterclaimBill's money).</summary>
        public static double isDoule(object o, int iDigits)
        {
            return Math.Round(isDoule(o), iDigits);
        }

        public static float isSingle(object o)
        {
            return (float)isDoule(o);
        }

        public static DateTime isDate(object o)
        {
            if (o is DateTime)
            {
                return (DateTime)o;
            }
            DateTime d;
            return DateTime.TryParse(isStrNull(o).Trim(), out d) ? d : DateTime.Today;
        }

        public static bool isBool(object o)
        {
            if (o is bool)
            {
                return (bool)o;
            }
            string s = isStrNull(o).Trim().ToLower();
            return s == "true" || s == "1" || s == "y" || s == "yes" || s == "是";
        }

        /// <summary>The next internal id of a bill type, from the database.</summary>
        public static long CreateBillID(string sBillType, ref string sReturn)
        {
            try
            {
                DataTable oTable = new ClsCN().Query("select h_p_CreateBillID(@p0)", sBillType);
                return Convert.ToInt64(oTable.Rows[0][0]);
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return 0;
            }
        }

        /// <summary>The next bill number of a bill type, following the last one given for that type.</summary>
        /// <param name="bNew">The callers pass true (or leave it out): the number is taken for a new bill.</param>
        public static string CreateBillCode(string sBillType, ref string sReturn, bool bNew = true)
        {
            try
            {
                DataTable oTable = new ClsCN().Query("select h_p_CreateBillCode(@p0)", sBillType);
                return isStrNull(oTable.Rows[0][0]);
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return "";
            }
        }

        /// <summary>The database server's date as text (yyyy-MM-dd); the callers pass -1.</summary>
        public static string GetServerDate(int iStyle)
        {
            return isDate(new ClsCN().Query("select current_date").Rows[0][0]).ToString("yyyy-MM-dd");
        }

        /// <summary>Whether a level code such as 01.02.003 is well formed: no '.' first, last or twice in a row.</summary>
        public static bool AllowNumber(string sNumber)
        {
            return !sNumber.StartsWith(".") && !sNumber.EndsWith(".") && !sNumber.Contains("..");
        }

        /// <summary>The parent of a level code: 01.02.003 gives 01.02, a top-level code gives "".</summary>
        public static string GetParentCode(string sNumber)
        {
            int i = sNumber.LastIndexOf('.');
            return i < 0 ? "" : sNumber.Substring(0, i);
        }

        /// <summary>The last level of a level code: 01.02.003 gives 003.</summary>
        public static string GetShortNumber(string sNumber)
        {
            return sNumber.Substring(sNumber.LastIndexOf('.') + 1);
        }

        /// <summary>
        /// The rights check: whether operator sUser holds the right sRightName, either as the operator
        /// with every right (gy_czygl.hsuper = 1) or by a row of xt_czyqx. Without it he is told so
        /// when bShowMsg is set. iOperation is the kind of operation the caller names; a right is
        /// held or not whatever the kind.
        /// </summary>
        public static bool Security_Log(string sRightName, int iOperation, bool bShowMsg, string sUser)
        {
            bool bRight;
            try
            {
                bRight = new ClsCN().Query("select 1 from gy_czygl where czymc=@p0 and hsuper=1 union all "
                    + "select 1 from xt_czyqx where czymc=@p0 and hrightname=@p1", sUser, sRightName).Rows.Count > 0;
            }
            catch (Exception e)
            {
                sExeReturnInfo = e.Message;
                bRight = false;
            }
            if (!bRight && bShowMsg)
            {
                MessageBox.Show("您没有【" + sRightName + "】的权限！", "提示");
            }
            return bRight;
        }

        public static bool Security_Log(string sRightName, int iOperation)
        {
            return Security_Log(sRightName, iOperation, true, CurUserName);
        }

        public static bool Security_Log(string sRightName, Security_Level oLevel, bool bShowMsg, string sUser)
        {
            return Security_Log(sRightName, (int)oLevel, bShowMsg, sUser);
        }

        public static bool Security_Log(string sRightName, Security_Operation oOperation, bool bShowMsg, string sUser)
        {
            return Security_Log(sRightName, (int)oOperation, bShowMsg, sUser);
        }

        // A grid's layout (each column's width, place and visibility) is kept per form and operator
        // in a small file under the program's folder: GridView/<key>_<operator>.txt.
        private static string GridViewFile(string sKey, string sAppPath)
        {
            return Path.Combine(Path.Combine(sAppPath, "GridView"), sKey + "_" + CurUserName + ".txt");
        }

        /// <summary>Keeps the grid's column widths, order and hidden columns for this form and operator.</summary>
        public static void SaveGridView(DataGridView oGrid, string sKey, string sAppPath)
        {
            try
            {
                string sFile = GridViewFile(sKey, sAppPath);
                Directory.CreateDirectory(Path.GetDirectoryName(sFile));
                File.WriteAllLines(sFile, oGrid.Columns.Cast<DataGridViewColumn>()
                    .Select(c => c.Name + "\t" + c.Width + "\t" + c.DisplayIndex + "\t" + c.Visible).ToArray());
            }
            catch (Exception e)
            {
                sExeReturnInfo = e.Message;
            }
        }

        /// <summary>Gives the grid the column widths, order and hidden columns kept for this form and operator.</summary>
        public static void GetGridView(DataGridView oGrid, string sKey, string sAppPath)
        {
            ApplyGridView(oGrid, sKey, sAppPath, true);
        }

        /// <summary>Hides the columns kept as hidden for this form and operator, and shows the others.</summary>
        public static void HideGridView(DataGridView oGrid, string sKey, string sAppPath)
        {
            ApplyGridView(oGrid, sKey, sAppPath, false);
        }

        private static void ApplyGridView(DataGridView oGrid, string sKey, string sAppPath, bool bLayout)
        {
            string sFile = GridViewFile(sKey, sAppPath);
            if (!File.Exists(sFile))
            {
                return;
            }
            foreach (string sLine in File.ReadAllLines(sFile))
            {
                string[] sPart = sLine.Split('\t');
                if (sPart.Length < 4 || !oGrid.Columns.Contains(sPart[0]))
                {
                    continue;
                }
                DataGridViewColumn oCol = oGrid.Columns[sPart[0]];
                oCol.Visible = isBool(sPart[3]);
                if (bLayout)
                {
                    oCol.Width = Math.Max(isInt(sPart[1]), oCol.MinimumWidth);
                    oCol.DisplayIndex = Math.Min(isInt(sPart[2]), oGrid.Columns.Count - 1);
                }
            }
        }
    }
}
