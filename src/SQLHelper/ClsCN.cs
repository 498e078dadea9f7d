/*
 * Opens a PostgreSQL connection from the config entry that ConnectionName names, runs
 * parameterised statements on it and can hold one transaction. Outside a transaction, Command
 * opens the connection for each Query or Execute and CloseIfFree closes it again. Between
 * BeginTran and Commit or RollBack, every call on the instance shares that connection and
 * transaction. The Run* wrappers catch errors and pass the message back through a ref string, by
 * default the shared ClsPub.sExeReturnInfo.
 */
using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace SQLHelper
{
    /// <summary>
    /// The program's connection class: opens the connection named in the program's config file
    /// and runs statements, fills DataSets and holds transactions.
    /// </summary>
    public class ClsCN
    {
        /// <summary>
        /// Null whenever no call is running and no transaction is open; Command creates it when
        /// needed.
        /// </summary>
        NpgsqlConnection oCn;
        NpgsqlTransaction oTran;

        /// <summary>
        /// ClsCNK3 overrides this to read the "DORRENORK3" entry instead.
        /// </summary>
        protected virtual string ConnectionName { get { return "DORRENOR"; } }

        string ConnectionString()
        {
            NpgsqlConnectionStringBuilder oBuilder = new NpgsqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings[ConnectionName].ConnectionString);
            // A non-empty DORRENOR_DB environment variable replaces only the database name; the
            // other settings of the configured string stay.
            string sDataBase = Environment.GetEnvironmentVariable("DORRENOR_DB");
            if (!string.IsNullOrEmpty(sDataBase))
            {
                oBuilder.Database = sDataBase;
            }
            return oBuilder.ConnectionString;
        }

        NpgsqlCommand Command(string sSql, object[] oValues)
        {
            if (oCn == null)
            {
                oCn = new NpgsqlConnection(ConnectionString());
                oCn.Open();
            }
            NpgsqlCommand oCmd = new NpgsqlCommand(SqlServer.TSqlRewrite.ToPostgres(sSql), oCn, oTran);
            // Values bind by position: the first becomes p0 and the second p1, so the SQL writes
            // @p0, @p1 in that order. A null value is sent as DBNull.
            for (int i = 0; oValues != null && i < oValues.Length; i++)
            {
                oCmd.Parameters.AddWithValue("p" + i, oValues[i] ?? DBNull.Value);
            }
            return oCmd;
        }

        void CloseIfFree()
        {
            if (oTran == null && oCn != null)
            {
                oCn.Dispose();
                oCn = null;
            }
        }

        /// <summary>Runs a query; its values are bound to @p0, @p1, ...</summary>
        public DataTable Query(string sSql, params object[] oValues)
        {
            try
            {
                DataTable oTable = new DataTable();
                using (NpgsqlDataAdapter oAdapter = new NpgsqlDataAdapter(Command(sSql, oValues)))
                {
                    oAdapter.Fill(oTable);
                }
                return oTable;
            }
            finally
            {
                // Runs even when the query throws, so no connection stays open between calls
                // unless a transaction holds it; the exception still reaches the caller.
                CloseIfFree();
            }
        }

        /// <summary>Runs a statement; its values are bound to @p0, @p1, ...</summary>
        public int Execute(string sSql, params object[] oValues)
        {
            try
            {
                return Command(sSql, oValues).ExecuteNonQuery();
            }
            finally
            {
                CloseIfFree();
            }
        }

        public DataSet RunProcReturn(string sSql, string sTableName)
        {
            return RunProcReturn(sSql, sTableName, ref Pub_Class.ClsPub.sExeReturnInfo);
        }

        public DataSet RunProcReturn(string sSql, string sTableName, ref string sReturn)
        {
            try
            {
                DataSet oDs = new DataSet();
                // Query throws on error, so a failed statement lands in the catch and the caller
                // gets null and the message instead of an exception.
                DataTable oTable = Query(sSql);
                oTable.TableName = sTableName;
                oDs.Tables.Add(oTable);
                return oDs;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return null;
            }
        }

        public bool RunProc(string sSql)
        {
            return RunProc(sSql, ref Pub_Class.ClsPub.sExeReturnInfo);
        }

        public bool RunProc(string sSql, ref string sReturn)
        {
            try
            {
                Execute(sSql);
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }

        public void BeginTran()
        {
            // Command is called only to open oCn if it is null; the command itself is thrown away.
            Command("select 1", null).Dispose();
            oTran = oCn.BeginTransaction();
        }

        public void Commit()
        {
            // Must follow BeginTran, because oTran is used without a null check; the connection is
            // closed afterwards.
            oTran.Commit();
            oTran = null;
            CloseIfFree();
        }

        public void RollBack()
        {
            // Unlike Commit, this works with no transaction open, so it can sit in a catch block
            // whatever state the instance is in.
            if (oTran != null)
            {
                oTran.Rollback();
                oTran = null;
            }
            CloseIfFree();
        }
    }
}
