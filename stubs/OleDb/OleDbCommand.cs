// Stand-in for System.Data.OleDb.OleDbCommand (System.Data): runs Jet SQL text, or a saved query by name
// (CommandType.StoredProcedure), on the Jet stand-in (see JetDatabase, JetSql).
using System.ComponentModel;
using System.Data.Common;

namespace System.Data.OleDb
{
    /// <summary>
    /// Cancel has an empty body in this stub, so it never stops a running command, unlike OleDb,
    /// which asks the provider to cancel execution.
    /// </summary>
    public sealed class OleDbCommand : DbCommand, ICloneable
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
            CommandTimeout = 30;
            CommandType = CommandType.Text;
            UpdatedRowSource = UpdateRowSource.Both;
        }

        public OleDbCommand(string commandText, OleDbConnection connection) : this()
        {
            CommandText = commandText;
            Connection = connection;
        }

        public override string CommandText { get; set; }
        /// <summary>
        /// This stub accepts a negative CommandTimeout, unlike OleDb, which throws
        /// ArgumentException.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public new OleDbConnection Connection { get; set; }
        public new OleDbTransaction Transaction { get; set; }
        public new OleDbParameterCollection Parameters => parameters;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get => Connection;
            set => Connection = (OleDbConnection)value;
        }

        protected override DbParameterCollection DbParameterCollection => parameters;

        protected override DbTransaction DbTransaction
        {
            get => Transaction;
            set => Transaction = (OleDbTransaction)value;
        }

        public override void Cancel()
        {
        }

        /// <summary>
        /// Prepare does nothing here: it makes no checks on Connection or its state, unlike OleDb,
        /// which throws when the connection is missing or closed.
        /// </summary>
        public override void Prepare()
        {
        }

        public new OleDbParameter CreateParameter() => new OleDbParameter();
        protected override DbParameter CreateDbParameter() => CreateParameter();

        public new OleDbDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            if (Connection == null) throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized.");
            Connection.CheckOpen("ExecuteReader");
            return Connection.Jet.Execute(this, behavior);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => ExecuteReader(behavior);

        public override int ExecuteNonQuery()
        {
            using (var reader = ExecuteReader(CommandBehavior.Default)) return reader.RecordsAffected;
        }

        public override object ExecuteScalar()
        {
            using (var reader = ExecuteReader(CommandBehavior.Default))
                return reader.FieldCount > 0 && reader.Read() ? reader.GetValue(0) : null;
        }

        object ICloneable.Clone()
        {
            var clone = new OleDbCommand(CommandText, Connection) { CommandType = CommandType, CommandTimeout = CommandTimeout, Transaction = Transaction };
            foreach (OleDbParameter parameter in parameters) clone.Parameters.Add((OleDbParameter)((ICloneable)parameter).Clone());
            return clone;
        }
    }
}
