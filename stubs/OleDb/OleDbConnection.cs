// Stand-in for System.Data.OleDb.OleDbConnection (System.Data): a connection to a Jet database, which here is a
// SQLite file at the connection string's Data Source (see JetDatabase).
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection, ICloneable
    {
        private string connectionString;
        private ConnectionState state = ConnectionState.Closed;
        internal JetDatabase Jet;
        internal OleDbTransaction Transaction;
        internal long? LastIdentity;

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public override string ConnectionString
        {
            get => connectionString ?? string.Empty;
            set
            {
                if (state != ConnectionState.Closed) throw new InvalidOperationException("Not allowed to change the 'ConnectionString' property. The connection's current state is open.");
                connectionString = value;
            }
        }

        public override ConnectionState State => state;
        public override string Database => string.Empty;
        public override string DataSource => new DbConnectionStringBuilder { ConnectionString = ConnectionString }.TryGetValue("Data Source", out object source) ? source.ToString() : string.Empty;
        /// <summary>
        /// ServerVersion is a fixed string in this stub and is returned even on a closed
        /// connection, unlike OleDb, which asks the provider and throws InvalidOperationException
        /// when the connection is closed.
        /// </summary>
        public override string ServerVersion => "04.00.0000";

        public override void Open()
        {
            if (state != ConnectionState.Closed) throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            Jet = JetDatabase.Acquire(ConnectionString);
            LastIdentity = null;
            state = ConnectionState.Open;
        }

        public override void Close()
        {
            if (state == ConnectionState.Closed) return;
            if (Transaction != null && !Transaction.Done) Transaction.Rollback();
            Transaction = null;
            state = ConnectionState.Closed;
            Jet.Release();
            Jet = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public new OleDbTransaction BeginTransaction() => BeginTransaction(IsolationLevel.ReadCommitted);

        public new OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            CheckOpen("BeginTransaction");
            if (Transaction != null && Transaction.Done) Transaction = null;
            return Jet.BeginTransaction(this, isolationLevel);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => BeginTransaction(isolationLevel);

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public new OleDbCommand CreateCommand() => new OleDbCommand { Connection = this };
        protected override DbCommand CreateDbCommand() => CreateCommand();

        public override DataTable GetSchema(string collectionName) => GetSchema(collectionName, null);

        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            CheckOpen("GetSchema");
            return Jet.GetSchema(collectionName, restrictionValues);
        }

        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            CheckOpen("GetOleDbSchemaTable");
            // Only OleDbSchemaGuid.Tables is accepted here. Any other schema Guid throws, unlike
            // OleDb, which also serves Columns, Indexes and other provider schema rowsets.
            if (schema != OleDbSchemaGuid.Tables) throw new ArgumentException("The schema is not supported by this provider.");
            string[] values = restrictions == null ? null : Array.ConvertAll(restrictions, r => r as string);
            return Jet.GetSchema("Tables", values);
        }

        internal void CheckOpen(string method)
        {
            if (state != ConnectionState.Open) throw new InvalidOperationException(method + " requires an open and available Connection. The connection's current state is closed.");
        }

        object ICloneable.Clone() => new OleDbConnection(connectionString);
    }
}
