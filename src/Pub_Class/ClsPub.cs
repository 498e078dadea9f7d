using System;
using System.Data;
using System.Drawing;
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

        /// <summary>The states a bill form shows a bill in.</summary>
        public enum Enum_BillStatus
        {
            BillStatus_View = 0,
            BillStatus_AddNew = 1,
            BillStatus_Modify = 2,
            BillStatus_Copy = 3,
        }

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
    }
}
