/*
 * Implements bill persistence once for every bill kind by reflection: a model's public writable
 * properties whose names start with H are its columns, so Insert and FromRow build SQL and models
 * with no per-bill mapping. The non-generic class runs show, save, delete, status changes and
 * HBillNo navigation against MainTable. For the bill-specific parts it calls the abstract SetMain,
 * SaveDetail and ShowDetail and the virtual DeleteDetail. The generic subclass supplies these from
 * omodel and DetailColl. Saving deletes and reinserts header and entries in one transaction, while
 * status changes are single updates outside any transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Pub_Class;
using SQLHelper;

namespace DBUtility
{
    /// <summary>
    /// What every bill's business object does once: show, add, modify, delete, check and uncheck,
    /// close and reopen, void and unvoid, first/previous/next/last, bill number exists.
    /// A bill's own class names its bill type and tables; the columns are its models' members.
    /// </summary>
    public abstract class ClsXt_BaseBill
    {
        /// <summary>
        /// Passed to ClsPub.CreateBillID and stored as HBillType when a bill is added.
        /// </summary>
        public string BillType;
        protected string MainTable;
        /// <summary>
        /// Null means the bill has no entry table; DeleteDetail, SaveDetail and ShowDetail then
        /// skip entries.
        /// </summary>
        protected string SubTable;

        /// <summary>
        /// Lets the non-generic Save read and set header fields without knowing the concrete header
        /// type.
        /// </summary>
        public abstract ClsXt_BaseBillMain MainModel { get; }

        protected ClsXt_BaseBill(string sBillType, string sMainTable, string sSubTable)
        {
            BillType = sBillType;
            MainTable = sMainTable;
            SubTable = sSubTable;
        }

        /// <summary>
        /// Only public, writable instance properties whose names start with H count; a Remark
        /// property beside HBillNo would be neither saved nor read.
        /// </summary>
        protected static PropertyInfo[] Columns(Type oType)
        {
            return oType.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite && p.Name.StartsWith("H")).ToArray();
        }

        protected static T FromRow<T>(DataRow oRow) where T : new()
        {
            T oModel = new T();
            foreach (PropertyInfo p in Columns(typeof(T)))
            {
                // A model property with no matching column, or a null column, keeps the value the
                // new model starts with.
                if (!oRow.Table.Columns.Contains(p.Name) || oRow[p.Name] == DBNull.Value)
                {
                    continue;
                }
                // Converts the column value to the property type, for example a long column into
                // an int property.
                p.SetValue(oModel, Convert.ChangeType(oRow[p.Name], p.PropertyType));
            }
            return oModel;
        }

        protected static void Insert(ClsCN oCn, string sTable, object oModel)
        {
            PropertyInfo[] oCols = Columns(oModel.GetType());
            // For a model with HInterID and HBillNo this builds insert into T(HInterID,HBillNo)
            // values (@p0,@p1); names and values come from the same array, so they line up.
            string sSql = "insert into " + sTable + "(" + string.Join(",", oCols.Select(p => p.Name)) + ") values ("
                + string.Join(",", oCols.Select((p, i) => "@p" + i)) + ")";
            oCn.Execute(sSql, oCols.Select(p => p.GetValue(oModel)).ToArray());
        }

        /// <summary>Saves what the bill holds besides its header (entries); called inside the save's transaction.</summary>
        protected abstract void SaveDetail(ClsCN oCn, long lngInterID);

        /// <summary>Reads what the bill holds besides its header (entries).</summary>
        protected abstract void ShowDetail(ClsCN oCn, long lngInterID);

        /// <summary>Removes the bill's entries; called before they are saved again and on delete.</summary>
        protected virtual void DeleteDetail(ClsCN oCn, long lngInterID)
        {
            // Entries are keyed on HInterID; bills without an entry table have nothing to remove
            // here.
            if (SubTable != null)
            {
                oCn.Execute("delete from " + SubTable + " where HInterID=@p0", lngInterID);
            }
        }

        protected abstract void SetMain(DataRow oRow);

        /// <summary>Gives an announcement (row lngID of sSubTable's header) to the operators named in sReceivers
        /// (comma separated, quotes doubled as the bill form keeps them): one unread row of sSubTable each.</summary>
        protected static void SaveReceivers(ClsCN oCn, string sSubTable, long lngID, string sReceivers)
        {
            int iSubID = 0;
            // Quotes doubled by the form are undoubled first; x''y,,z gives receivers x'y and z
            // with subid 1 and 2, because blank names are skipped without using a number.
            foreach (string sReceiver in sReceivers.Replace("''", "'").Split(','))
            {
                if (sReceiver.Trim() != "")
                {
                    oCn.Execute("insert into " + sSubTable + " (mainid,subid,roperator,isread) values (@p0,@p1,@p2,0)", lngID, ++iSubID, sReceiver.Trim());
                }
            }
        }

        public bool ShowBill(long lngInterID, ref string sReturn)
        {
            try
            {
                ClsCN oCn = new ClsCN();
                DataTable oTable = oCn.Query("select * from " + MainTable + " where HInterID=@p0", lngInterID);
                if (oTable.Rows.Count == 0)
                {
                    sReturn = "单据不存在";
                    return false;
                }
                // SetMain replaces the header model before ShowDetail reads entries on the same
                // connection; a missing bill returns earlier and leaves the previously shown one
                // untouched.
                SetMain(oTable.Rows[0]);
                ShowDetail(oCn, lngInterID);
                sReturn = "";
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Shared by AddBill and ModifyBill; header and entries are written on one connection
        /// inside one transaction, so a failure rolls back to the stored rows.
        /// </summary>
        bool Save(bool bAdd, ref string sReturn)
        {
            ClsCN oCn = new ClsCN();
            try
            {
                ClsXt_BaseBillMain oMain = MainModel;
                string sNow = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                oCn.BeginTran();
                if (bAdd)
                {
                    // New bills get a generated id, status 1, and the current user and time as
                    // maker.
                    oMain.HInterID = ClsPub.CreateBillID(BillType, ref sReturn);
                    oMain.HBillType = BillType;
                    oMain.HBillStatus = 1;
                    oMain.HMaker = ClsPub.CurUserName;
                    oMain.HMakeDate = sNow;
                }
                else
                {
                    DataTable oOld = oCn.Query("select * from " + MainTable + " where HInterID=@p0", oMain.HInterID);
                    if (oOld.Rows.Count == 0)
                    {
                        throw new Exception("单据不存在");
                    }
                    // These columns come from the stored row, so a resave from the form cannot
                    // change the bill type, status, maker, checker, HCloseMan or HDeleteMan, or
                    // their dates.
                    foreach (string sKeep in new[] { "HBillType", "HBillStatus", "HMaker", "HMakeDate", "HChecker", "HCheckDate", "HCloseMan", "HCloseDate", "HDeleteMan", "HDeleteDate" })
                    {
                        PropertyInfo p = oMain.GetType().GetProperty(sKeep);
                        p.SetValue(oMain, Convert.ChangeType(oOld.Rows[0][sKeep], p.PropertyType));
                    }
                    oMain.HUpDater = ClsPub.CurUserName;
                    oMain.HUpDateDate = sNow;
                    // Header and entries are deleted and then inserted again under the same
                    // HInterID rather than updated, so entries are renumbered from 1.
                    oCn.Execute("delete from " + MainTable + " where HInterID=@p0", oMain.HInterID);
                    DeleteDetail(oCn, oMain.HInterID);
                }
                Insert(oCn, MainTable, oMain);
                // Entries go after the header; overrides of SaveDetail write their extra rows here
                // within the same transaction.
                SaveDetail(oCn, oMain.HInterID);
                oCn.Commit();
                sReturn = "";
                return true;
            }
            catch (Exception e)
            {
                // Rolls back any deletes already made for a modify, leaving the stored bill as it
                // was.
                oCn.RollBack();
                sReturn = e.Message;
                return false;
            }
        }

        public bool AddBill(ref string sReturn)
        {
            return Save(true, ref sReturn);
        }

        public bool ModifyBill(long lngInterID, ref string sReturn)
        {
            // The id argument wins over any HInterID already in the header model.
            MainModel.HInterID = lngInterID;
            return Save(false, ref sReturn);
        }

        public bool DeleteBill(long lngInterID, ref string sReturn)
        {
            ClsCN oCn = new ClsCN();
            try
            {
                oCn.BeginTran();
                // Entries and any rows an override adds are removed before the header, in one
                // transaction; sReturn is left as it was on success.
                DeleteDetail(oCn, lngInterID);
                oCn.Execute("delete from " + MainTable + " where HInterID=@p0", lngInterID);
                oCn.Commit();
                return true;
            }
            catch (Exception e)
            {
                oCn.RollBack();
                sReturn = e.Message;
                return false;
            }
        }

        /// <summary>Sets the operator and time of one status change, and the bill's status.</summary>
        protected bool SetStatus(long lngInterID, string sManCol, string sDateCol, bool bSet, string sStatus, ref string sReturn)
        {
            try
            {
                // Runs outside a transaction and whatever the current status is; clearing writes
                // empty strings to both columns. CheckBill(7) sends update T set
                // HChecker=@p0,HCheckDate=@p1,HBillStatus=2 where HInterID=@p2 with the user and
                // now.
                new ClsCN().Execute("update " + MainTable + " set " + sManCol + "=@p0," + sDateCol + "=@p1,HBillStatus=" + sStatus + " where HInterID=@p2",
                    bSet ? ClsPub.CurUserName : "", bSet ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : "", lngInterID);
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Status codes set here: CheckBill 2, CloseBill 3, Cancelltion 4; AbandonCheck and
        /// AbandonCancelltion return to 1, CancelClose to 2.
        /// </summary>
        public bool CheckBill(long lngInterID, ref string sReturn)
        {
            return SetStatus(lngInterID, "HChecker", "HCheckDate", true, "2", ref sReturn);
        }

        public bool AbandonCheck(long lngInterID, ref string sReturn)
        {
            return SetStatus(lngInterID, "HChecker", "HCheckDate", false, "1", ref sReturn);
        }

        public bool CloseBill(long lngInterID, ref string sReturn)
        {
            return SetStatus(lngInterID, "HCloseMan", "HCloseDate", true, "3", ref sReturn);
        }

        public bool CancelClose(long lngInterID, ref string sReturn)
        {
            return SetStatus(lngInterID, "HCloseMan", "HCloseDate", false, "2", ref sReturn);
        }

        public bool Cancelltion(long lngInterID, ref string sReturn)
        {
            return SetStatus(lngInterID, "HDeleteMan", "HDeleteDate", true, "4", ref sReturn);
        }

        public bool AbandonCancelltion(long lngInterID, ref string sReturn)
        {
            return SetStatus(lngInterID, "HDeleteMan", "HDeleteDate", false, "1", ref sReturn);
        }

        bool ShowFirst(string sWhere, string sOrder, ref string sReturn, params object[] oValues)
        {
            try
            {
                // With sWhere and sOrder this becomes, e.g., select HInterID from T where
                // HBillNo<@p0 order by HBillNo desc limit 1, which is the nearest bill on that
                // side.
                DataTable oTable = new ClsCN().Query("select HInterID from " + MainTable + sWhere + " order by HBillNo " + sOrder + " limit 1", oValues);
                if (oTable.Rows.Count == 0)
                {
                    sReturn = "没有单据了";
                    return false;
                }
                return ShowBill(Convert.ToInt64(oTable.Rows[0][0]), ref sReturn);
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }

        public bool GetFirstBill(ref string sReturn)
        {
            return ShowFirst("", "", ref sReturn);
        }

        public bool GetLastBill(ref string sReturn)
        {
            return ShowFirst("", "desc", ref sReturn);
        }

        /// <summary>
        /// With bill numbers A001, A002 and A003 and sBillNo A002, previous shows A001 and next
        /// shows A003, in the database's HBillNo order.
        /// </summary>
        public bool GetPrevousBill(ref string sReturn, string sBillNo)
        {
            return ShowFirst(" where HBillNo<@p0", "desc", ref sReturn, sBillNo);
        }

        public bool GetNextBill(ref string sReturn, string sBillNo)
        {
            return ShowFirst(" where HBillNo>@p0", "", ref sReturn, sBillNo);
        }

        /// <summary>Whether another bill of this kind holds the bill number.</summary>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oStatus, long lngInterID)
        {
            try
            {
                // Excluding lngInterID lets a modified bill keep its own number without counting
                // as a duplicate.
                return new ClsCN().Query("select 1 from " + MainTable + " where HBillNo=@p0 and HInterID<>@p1", sBillNo, lngInterID).Rows.Count > 0;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                // A failed query reports the number as taken, with the error in sReturn.
                return true;
            }
        }
    }

    /// <summary>A bill with a header model and one list of entries.</summary>
    public abstract class ClsXt_BaseBill<TMain, TSub> : ClsXt_BaseBill
        where TMain : ClsXt_BaseBillMain, new()
        where TSub : ClsXt_BaseBillSub, new()
    {
        /// <summary>
        /// Replaced by SetMain on every ShowBill; AddBill and ModifyBill save whatever it holds.
        /// </summary>
        public TMain omodel = new TMain();
        /// <summary>
        /// The entries the caller fills before saving; ShowDetail replaces it with a new list.
        /// </summary>
        public List<TSub> DetailColl = new List<TSub>();

        protected ClsXt_BaseBill(string sBillType, string sMainTable, string sSubTable) : base(sBillType, sMainTable, sSubTable)
        {
        }

        public override ClsXt_BaseBillMain MainModel { get { return omodel; } }

        protected override void SetMain(DataRow oRow)
        {
            omodel = FromRow<TMain>(oRow);
        }

        protected override void SaveDetail(ClsCN oCn, long lngInterID)
        {
            if (SubTable == null)
            {
                return;
            }
            // Each entry is given this bill's HInterID and an HEntryID counting from 1 in list
            // order, which changes the caller's entry objects.
            long lngEntryID = 0;
            foreach (TSub oSub in DetailColl)
            {
                oSub.HInterID = lngInterID;
                oSub.HEntryID = ++lngEntryID;
                Insert(oCn, SubTable, oSub);
            }
        }

        protected override void ShowDetail(ClsCN oCn, long lngInterID)
        {
            // Reset before the SubTable check, so a bill with no entry table still shows an empty
            // list.
            DetailColl = new List<TSub>();
            if (SubTable == null)
            {
                return;
            }
            foreach (DataRow oRow in oCn.Query("select * from " + SubTable + " where HInterID=@p0 order by HEntryID", lngInterID).Rows)
            {
                DetailColl.Add(FromRow<TSub>(oRow));
            }
        }
    }
}
