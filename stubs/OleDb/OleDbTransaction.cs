// Stand-in for System.Data.OleDb.OleDbTransaction (System.Data): a transaction of the Jet stand-in (see JetDatabase).
using System.Data.Common;

namespace System.Data.OleDb
{
    /// <summary>
    /// Unlike the library's OleDbTransaction, this stub has no Begin method for starting a nested
    /// transaction under this one.
    /// </summary>
    public sealed class OleDbTransaction : DbTransaction
    {
        private readonly OleDbConnection connection;
        private readonly IsolationLevel isolationLevel;
        internal readonly string Savepoint;
        internal bool Done;

        internal OleDbTransaction(OleDbConnection connection, IsolationLevel isolationLevel, string savepoint)
        {
            this.connection = connection;
            this.isolationLevel = isolationLevel;
            Savepoint = savepoint;
        }

        public new OleDbConnection Connection => Done ? null : connection;
        protected override DbConnection DbConnection => Connection;
        public override IsolationLevel IsolationLevel => isolationLevel;

        public override void Commit() => End(true);
        public override void Rollback() => End(false);

        private void End(bool commit)
        {
            if (Done) throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
            connection.Jet.EndTransaction(this, commit);
            connection.Transaction = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !Done && connection.Transaction == this && connection.State == ConnectionState.Open) Rollback();
            base.Dispose(disposing);
        }
    }
}
