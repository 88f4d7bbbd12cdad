/*
 * Runs text queries and stored procedures over one OLE DB connection per instance, returning a
 * reader, a DataTable, a DataSet, a scalar, or an affected-row count. Each public execute overload
 * passes to a private executor, which builds its command through CreateCommand. CreateCommand
 * opens the shared connection when it is closed and attaches the current transaction when one is
 * active. Between BeginTransaction and CommitTransaction or RollbackTransaction, every command
 * runs inside that transaction. Static helpers create parameters with set defaults and keep a
 * process-wide cache of parameter arrays keyed by command text, which hands out clones.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace LantaLor.DataAccessLayer.OleDb
{
    /// <summary>
    /// Owns its connection and any transaction, so callers should release it through Dispose, for
    /// example with a using block.
    /// </summary>
    public class Repository : IDisposable
    {
        /// <summary>
        /// Offline change flags written by the lookup-list classes: A = added, M = modified.
        /// </summary>
        public enum ChangeFlag
        {
            A = 0,
            M = 1
        }

        /// <summary>
        /// Shared by all instances. The Synchronized wrapper makes each single read or write
        /// thread-safe. Keys are command texts and values are the arrays given to CacheParameters.
        /// </summary>
        private static readonly Hashtable ParamCache = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Lets Dispose run its cleanup once; later calls return at once.
        /// </summary>
        private bool Disposed { get; set; }

        /// <summary>
        /// Set by BeginTransaction and cleared by Commit or Rollback. It decides whether commands
        /// get Transaction attached and whether a reader closes the connection when it is closed.
        /// </summary>
        private bool InTransaction { get; set; }

        /// <summary>
        /// One connection reused by every command of this instance. CreateCommand or
        /// BeginTransaction opens it on first use.
        /// </summary>
        private OleDbConnection Connection { get; set; }

        private OleDbTransaction Transaction { get; set; }

        private string ConnectionString { get; set; }

        /// <summary>
        /// Seconds copied into each command's CommandTimeout when the command is built. A change
        /// affects only commands created afterwards.
        /// </summary>
        public int Timeout { get; set; }

        public Repository(string connectionString)
        {
            Disposed = false;
            InTransaction = false;
            Timeout = 30;

            ConnectionString = connectionString;
            // The connection is only constructed here; no database round trip happens until the
            // first command or transaction.
            Connection = new OleDbConnection(ConnectionString);
        }

        #region Helpper Methods

        /// <summary>
        /// Cloning through ICloneable gives new parameter objects with the same name, type, size,
        /// direction and value. An OleDbParameter can sit in only one command's parameter
        /// collection at a time, so each command needs its own copies. A null array throws at
        /// Length.
        /// </summary>
        private static OleDbParameter[] CloneParameters(params OleDbParameter[] dbParams)
        {
            var dbParamsCopy = new OleDbParameter[dbParams.Length];

            for (int i = 0; i < dbParams.Length; i++)
            {
                dbParamsCopy[i] = (OleDbParameter)((ICloneable)dbParams[i]).Clone();
            }

            return dbParamsCopy;
        }

        /// <summary>
        /// Stores the caller's array itself, not copies, so later changes to those parameter
        /// objects show up in later clones. A second call with the same text replaces the earlier
        /// entry, and a null cmdText throws. Returns the stored array, so a caller can write
        /// GetCachedParameters(key) ?? CacheParameters(key, ...).
        /// </summary>
        public static OleDbParameter[] CacheParameters(string cmdText, params OleDbParameter[] dbParams)
        {
            ParamCache[cmdText] = dbParams;
            return dbParams;
        }

        public static OleDbParameter[] GetCachedParameters(string cmdText)
        {
            // Returns null when the text was never cached. Otherwise each call builds a fresh
            // array of distinct clones, so two calls never share parameter objects. A null cmdText
            // throws because Hashtable rejects null keys.
            return ParamCache[cmdText] != null ? CloneParameters(ParamCache[cmdText] as OleDbParameter[]) : null;
        }

        /// <summary>
        /// Defaults are an unnamed VarChar input whose value is an empty string. Size 0 lets the
        /// provider take the size from the value.
        /// </summary>
        public static OleDbParameter CreateParameter()
        {
            var param = new OleDbParameter();

            param.ParameterName = string.Empty;
            param.Direction = ParameterDirection.Input;
            param.OleDbType = OleDbType.VarChar;
            param.Size = 0;
            param.Value = string.Empty;

            return param;
        }

        public static OleDbParameter CreateParameter(string paramName)
        {
            var param = new OleDbParameter();

            param.ParameterName = paramName;
            param.Direction = ParameterDirection.Input;
            param.OleDbType = OleDbType.VarChar;
            param.Size = 0;
            param.Value = string.Empty;

            return param;
        }

        /// <summary>
        /// Value is null here, which is not DBNull.Value; to send SQL NULL, set Value to
        /// DBNull.Value.
        /// </summary>
        public static OleDbParameter CreateParameter(string paramName, OleDbType dbType)
        {
            var param = new OleDbParameter();

            param.ParameterName = paramName;
            param.Direction = ParameterDirection.Input;
            param.OleDbType = dbType;
            param.Size = 0;
            param.Value = null;

            return param;
        }

        public static OleDbParameter CreateParameter(string paramName, OleDbType dbType, object value)
        {
            var param = new OleDbParameter();

            param.ParameterName = paramName;
            param.Direction = ParameterDirection.Input;
            param.OleDbType = dbType;
            param.Size = 0;
            param.Value = value;

            return param;
        }

        /// <summary>
        /// Value is not set, so it stays at the constructor default of null.
        /// </summary>
        public static OleDbParameter CreateParameter(string paramName, OleDbType dbType, int size)
        {
            var param = new OleDbParameter();

            param.ParameterName = paramName;
            param.Direction = ParameterDirection.Input;
            param.OleDbType = dbType;
            param.Size = size;

            return param;
        }

        public static OleDbParameter CreateParameter(string paramName, OleDbType dbType, int size, object value)
        {
            var param = new OleDbParameter();

            param.ParameterName = paramName;
            param.Direction = ParameterDirection.Input;
            param.OleDbType = dbType;
            param.Size = size;
            param.Value = value;

            return param;
        }

        /// <summary>
        /// Same defaults as the name-only overload, except that the caller chooses the direction.
        /// </summary>
        public static OleDbParameter CreateParameter(string paramName, ParameterDirection direction)
        {
            var param = new OleDbParameter();

            param.ParameterName = paramName;
            param.Direction = direction;
            param.OleDbType = OleDbType.VarChar;
            param.Size = 0;
            param.Value = string.Empty;

            return param;
        }

        public static OleDbParameter CreateParameter(string paramName, ParameterDirection direction, OleDbType dbType)
        {
            var param = new OleDbParameter();

            param.ParameterName = paramName;
            param.Direction = direction;
            param.OleDbType = dbType;
            param.Size = 0;
            param.Value = null;

            return param;
        }

        public static OleDbParameter CreateParameter(string paramName, ParameterDirection direction, OleDbType dbType, object value)
        {
            var param = new OleDbParameter();

            param.ParameterName = paramName;
            param.Direction = direction;
            param.OleDbType = dbType;
            param.Size = 0;
            param.Value = value;

            return param;
        }

        public static OleDbParameter CreateParameter(string paramName, ParameterDirection direction, OleDbType dbType, int size)
        {
            var param = new OleDbParameter();

            param.ParameterName = paramName;
            param.Direction = direction;
            param.OleDbType = dbType;
            param.Size = size;

            return param;
        }

        public static OleDbParameter CreateParameter(string paramName, ParameterDirection direction, OleDbType dbType, int size, object value)
        {
            var param = new OleDbParameter();

            param.ParameterName = paramName;
            param.Direction = direction;
            param.OleDbType = dbType;
            param.Size = size;
            param.Value = value;

            return param;
        }

        /// <summary>
        /// Parameters are added as given, not cloned, so pass the clones from GetCachedParameters
        /// rather than the cached array itself. A null array adds nothing.
        /// </summary>
        private OleDbCommand CreateCommand(string cmdText, CommandType cmdType, params OleDbParameter[] dbParams)
        {
            var cmd = new OleDbCommand();

            cmd.CommandText = cmdText;
            cmd.CommandType = cmdType;
            cmd.CommandTimeout = Timeout;

            if (dbParams != null)
            {
                foreach (OleDbParameter param in dbParams)
                {
                    cmd.Parameters.Add(param);
                }
            }

            // Only a Closed connection is opened here. The connection string is assigned again
            // first; OleDbConnection allows that only while the connection is closed.
            if (Connection.State == ConnectionState.Closed)
            {
                Connection.ConnectionString = ConnectionString;
                Connection.Open();
            }

            cmd.Connection = Connection;
            // While a local transaction is pending on the connection, OLE DB refuses to run a
            // command that lacks that transaction, so every command built in that window must
            // carry it.
            if (InTransaction)
            {
                cmd.Transaction = Transaction;
            }

            return cmd;
        }

        #endregion

        #region DataSet / DataTable

        /// <summary>
        /// The overloads without parameters pass null, which CreateCommand treats as no parameters.
        /// </summary>
        public OleDbDataReader ExecuteSPReturnDR(string spName)
        {
            return ExecuteDataReader(spName, CommandType.StoredProcedure, null);
        }

        public OleDbDataReader ExecuteSPReturnDR(string spName, params OleDbParameter[] dbParams)
        {
            return ExecuteDataReader(spName, CommandType.StoredProcedure, dbParams);
        }

        public OleDbDataReader ExecuteQueryReturnDR(string query)
        {
            return ExecuteDataReader(query, CommandType.Text, null);
        }

        public OleDbDataReader ExecuteQueryReturnDR(string query, params OleDbParameter[] dbParams)
        {
            return ExecuteDataReader(query, CommandType.Text, dbParams);
        }

        private OleDbDataReader ExecuteDataReader(string cmdText, CommandType cmdType, params OleDbParameter[] dbParams)
        {
            // Disposing the command leaves the returned reader open. The caller must close the
            // reader, and outside a transaction closing it also closes the shared connection; the
            // next command reopens it.
            using (OleDbCommand cmd = CreateCommand(cmdText, cmdType, dbParams))
            {
                // Inside a transaction the connection must stay open after the reader closes,
                // because later commands and the commit still need it.
                return cmd.ExecuteReader(InTransaction ? CommandBehavior.Default : CommandBehavior.CloseConnection);
            }
        }

        public DataTable ExecuteSPReturnDT(string tableName, string spName)
        {
            return ExecuteDataTable(tableName, spName, CommandType.StoredProcedure, null);
        }

        public DataTable ExecuteSPReturnDT(string tableName, string spName, params OleDbParameter[] dbParams)
        {
            return ExecuteDataTable(tableName, spName, CommandType.StoredProcedure, dbParams);
        }

        public DataTable ExecuteQueryReturnDT(string tableName, string query)
        {
            return ExecuteDataTable(tableName, query, CommandType.Text, null);
        }

        public DataTable ExecuteQueryReturnDT(string tableName, string query, params OleDbParameter[] dbParams)
        {
            return ExecuteDataTable(tableName, query, CommandType.Text, dbParams);
        }

        /// <summary>
        /// The caller's tableName becomes the DataTable's name, and the adapter fills it from the
        /// first result set.
        /// </summary>
        private DataTable ExecuteDataTable(string tableName, string cmdText, CommandType cmdType, params OleDbParameter[] dbParams)
        {
            DataTable dt;

            using (var table = new DataTable(tableName))
            {
                // Makes sorting, Select filters and string comparisons on the table use the
                // invariant culture instead of the current thread's culture.
                table.Locale = CultureInfo.InvariantCulture;
                using (OleDbCommand cmd = CreateCommand(cmdText, cmdType, dbParams))
                {
                    using (var adapter = new OleDbDataAdapter(cmd))
                    {
                        // Fill leaves the connection in the state it found it. CreateCommand has
                        // already opened it, so the connection stays open after the fill until
                        // Dispose or a reader closes it.
                        adapter.Fill(table);
                    }
                }

                dt = table;
            }

            return dt;
        }

        public DataSet ExecuteSPReturnDS(string dsName, string spName)
        {
            return ExecuteDataSet(dsName, spName, CommandType.StoredProcedure, null);
        }

        public DataSet ExecuteSPReturnDS(string dsName, string spName, params OleDbParameter[] dbParams)
        {
            return ExecuteDataSet(dsName, spName, CommandType.StoredProcedure, dbParams);
        }

        public DataSet ExecuteQueryReturnDS(string dsName, string query)
        {
            return ExecuteDataSet(dsName, query, CommandType.Text, null);
        }

        public DataSet ExecuteQueryReturnDS(string dsName, string query, params OleDbParameter[] dbParams)
        {
            return ExecuteDataSet(dsName, query, CommandType.Text, dbParams);
        }

        private DataSet ExecuteDataSet(string dsName, string cmdText, CommandType cmdType, params OleDbParameter[] dbParams)
        {
            DataSet ds;

            using (ds = new DataSet(dsName))
            {
                ds.Locale = CultureInfo.InvariantCulture;
                using (OleDbCommand cmd = CreateCommand(cmdText, cmdType, dbParams))
                {
                    using (var adapter = new OleDbDataAdapter(cmd))
                    {
                        // Result sets land in tables the adapter names "Table", "Table1" and so
                        // on, in order.
                        adapter.Fill(ds);
                    }
                }
            }

            return ds;
        }

        #endregion

        #region Execute Methods

        public object ExecuteSPReturnScalar(string spName)
        {
            return ExecuteScalar(spName, CommandType.StoredProcedure, null);
        }

        public object ExecuteSPReturnScalar(string spName, params OleDbParameter[] dbParams)
        {
            return ExecuteScalar(spName, CommandType.StoredProcedure, dbParams);
        }

        public object ExecuteQueryReturnScalar(string query)
        {
            return ExecuteScalar(query, CommandType.Text, null);
        }

        public object ExecuteQueryReturnScalar(string query, params OleDbParameter[] dbParams)
        {
            return ExecuteScalar(query, CommandType.Text, dbParams);
        }

        private object ExecuteScalar(string cmdText, CommandType cmdType, params OleDbParameter[] dbParams)
        {
            object res;

            using (OleDbCommand cmd = CreateCommand(cmdText, cmdType, dbParams))
            {
                // Yields the first column of the first row; null when there are no rows,
                // DBNull.Value when that cell is NULL.
                res = cmd.ExecuteScalar();
            }

            return res;
        }

        public int ExecuteQuery(string cmdText)
        {
            // Only this overload swaps the two tokens for braces, so "x |^^|1|~~|" is sent as "x
            // {1}". The parameterized overload sends the text unchanged, and a null text throws
            // here.
            cmdText = cmdText.Replace("|^^|", "{").Replace("|~~|", "}");
            return Execute(cmdText, CommandType.Text, null);
        }

        public int ExecuteQuery(string cmdText, params OleDbParameter[] dbParams)
        {
            return Execute(cmdText, CommandType.Text, dbParams);
        }

        public int ExecuteSP(string spName)
        {
            return Execute(spName, CommandType.StoredProcedure, null);
        }

        public int ExecuteSP(string spName, params OleDbParameter[] dbParams)
        {
            return Execute(spName, CommandType.StoredProcedure, dbParams);
        }

        /// <summary>
        /// Same as ExecuteSP, but returns the row count as text, for example 3 becomes "3". It
        /// gives "-1" when the provider reports no count.
        /// </summary>
        public string ExecuteSPV1(string spName, params OleDbParameter[] dbParams)
        {
            return ExecuteV1(spName, CommandType.StoredProcedure, dbParams);
        }

        private int Execute(string cmdText, CommandType cmdType, params OleDbParameter[] dbParams)
        {
            using (OleDbCommand cmd = CreateCommand(cmdText, cmdType, dbParams))
            {
                // Returns the number of rows affected, or -1 when the statement does not report
                // one.
                return cmd.ExecuteNonQuery();
            }
        }

        private string ExecuteV1(string cmdText, CommandType cmdType, params OleDbParameter[] dbParams)
        {
            using (OleDbCommand cmd = CreateCommand(cmdText, cmdType, dbParams))
            {
                int temp = cmd.ExecuteNonQuery();
                return temp.ToString();
            }
        }

        #endregion

        #region Transaction

        /// <summary>
        /// Opens the connection the same way CreateCommand does. The transaction keeps that
        /// connection, and every later command is attached to it until it is committed or rolled
        /// back.
        /// </summary>
        public void BeginTransaction(IsolationLevel isolationLevel)
        {
            if (Connection.State == ConnectionState.Closed)
            {
                Connection.ConnectionString = ConnectionString;
                Connection.Open();
            }

            Transaction = Connection.BeginTransaction(isolationLevel);
            InTransaction = true;
        }

        public void CommitTransaction()
        {
            // Throws a NullReferenceException if BeginTransaction was never called. If Commit
            // throws, InTransaction stays true. The transaction object stays in the field until
            // Dispose or the next BeginTransaction, and the connection stays open.
            Transaction.Commit();
            InTransaction = false;
        }

        public void RollbackTransaction()
        {
            // Same rules as CommitTransaction. Afterwards commands run without a transaction
            // again, and readers go back to closing the connection.
            Transaction.Rollback();
            InTransaction = false;
        }

        #endregion

        #region IDisposable Methods

        /// <summary>
        /// The transaction is disposed before the connection is closed. Both fields are then
        /// nulled, so any later execute call on this instance throws.
        /// </summary>
        public void Dispose()
        {
            if(Disposed) return;

            if (Transaction != null)
            {
                Transaction.Dispose();
            }

            if (Connection != null && Connection.State == ConnectionState.Open)
            {
                Connection.Close();
            }
            if (Connection != null) Connection.Dispose();

            Transaction = null;
            Connection = null;

            Disposed = true;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~Repository()
        {
            Dispose();
        }

        #endregion
    }
}
