using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Model;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// A base-data list (table with HItemID, HNumber, HName ...): the picker over it (RefreshView, RefreshViewMul)
    /// filtered by WherePart (text the code or name holds), and the lookup of one row by its id (GetInfoByID).
    /// The chosen or found row is in omodel (several in omodelList).
    /// </summary>
    public class ClsGy_Base_View<T> where T : ClsGy_Base_Model, new()
    {
        public string WherePart = "";
        public T omodel = new T();
        public List<T> omodelList = new List<T>();
        readonly string TableName;
        readonly string Caption;

        public ClsGy_Base_View(string sTableName, string sCaption)
        {
            TableName = sTableName;
            Caption = sCaption;
        }

        PropertyInfo[] Columns()
        {
            return typeof(T).GetProperties().Where(p => p.Name.StartsWith("H")).ToArray();
        }

        T FromRow(DataRow oRow)
        {
            T oModel = new T();
            foreach (PropertyInfo p in Columns())
            {
                if (oRow[p.Name] != DBNull.Value)
                {
                    p.SetValue(oModel, Convert.ChangeType(oRow[p.Name], p.PropertyType));
                }
            }
            return oModel;
        }

        DataTable Select(string sWhere, object oValue)
        {
            return new ClsCN().Query("select " + string.Join(",", Columns().Select(p => p.Name)) + " from " + TableName
                + " where " + sWhere + " order by HNumber", oValue);
        }

        /// <summary>The rows whose code or name holds WherePart (all rows when it is empty).</summary>
        public DataTable GetList()
        {
            return Select("HNumber || HName like @p0", "%" + (WherePart ?? "").Trim() + "%");
        }

        public bool GetInfoByID(long lngItemID)
        {
            DataTable oTable = Select("HItemID=@p0", lngItemID);
            if (oTable.Rows.Count == 0)
            {
                return false;
            }
            omodel = FromRow(oTable.Rows[0]);
            return true;
        }

        bool ShowSelect(bool bMulti)
        {
            DataTable oTable = GetList();
            using (BLL.Gy_BaseSelect oFrm = new BLL.Gy_BaseSelect(Caption, oTable, bMulti))
            {
                if (oFrm.ShowDialog() != DialogResult.OK || oFrm.oRows.Count == 0)
                {
                    return false;
                }
                omodelList = oFrm.oRows.Select(FromRow).ToList();
                omodel = omodelList[0];
                return true;
            }
        }

        /// <summary>Shows the list; true when the user chose a row (in omodel).</summary>
        public bool RefreshView()
        {
            return ShowSelect(false);
        }

        /// <summary>Shows the list for choosing several rows (in omodelList).</summary>
        public bool RefreshViewMul()
        {
            return ShowSelect(true);
        }
    }
}
