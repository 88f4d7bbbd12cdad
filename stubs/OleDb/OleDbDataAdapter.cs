// Stand-in for System.Data.OleDb.OleDbDataAdapter (System.Data): fills DataTables/DataSets from a Jet stand-in command.
using System.Data.Common;

namespace System.Data.OleDb
{
    /// <summary>
    /// Unlike the library's OleDbDataAdapter, this stub has no RowUpdating or RowUpdated events and
    /// no Fill overloads that take an ADO recordset.
    /// </summary>
    public sealed class OleDbDataAdapter : DbDataAdapter, IDbDataAdapter
    {
        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
            : this(new OleDbCommand(selectCommandText, selectConnection))
        {
        }

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
            : this(new OleDbCommand(selectCommandText, new OleDbConnection(selectConnectionString)))
        {
        }

        public new OleDbCommand SelectCommand { get; set; }
        public new OleDbCommand InsertCommand { get; set; }
        public new OleDbCommand UpdateCommand { get; set; }
        public new OleDbCommand DeleteCommand { get; set; }

        IDbCommand IDbDataAdapter.SelectCommand { get => SelectCommand; set => SelectCommand = (OleDbCommand)value; }
        IDbCommand IDbDataAdapter.InsertCommand { get => InsertCommand; set => InsertCommand = (OleDbCommand)value; }
        IDbCommand IDbDataAdapter.UpdateCommand { get => UpdateCommand; set => UpdateCommand = (OleDbCommand)value; }
        IDbCommand IDbDataAdapter.DeleteCommand { get => DeleteCommand; set => DeleteCommand = (OleDbCommand)value; }
    }
}
