using System;
using System.Data.OleDb;
using System.Data;
using System.IO;

namespace EnterpriseApplications.Tests.OleDb
{
    /// <summary>A new, empty database file for one test (a SQLite file behind the OleDb stand-in), with the tables
    /// that the statements under test read, created with the code's own Jet DDL.</summary>
    internal sealed class JetFile : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "jet-" + Guid.NewGuid().ToString("N") + ".mdb");
        public readonly string ConnectionString;

        public JetFile(params string[] statements)
        {
            File.WriteAllBytes(Path, new byte[0]);
            ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path;
            using (var connection = Open())
                foreach (var sql in statements) Execute(connection, sql);
        }

        public OleDbConnection Open()
        {
            var connection = new OleDbConnection(ConnectionString);
            connection.Open();
            return connection;
        }

        public static int Execute(OleDbConnection connection, string sql, params object[] values)
        {
            using (var command = Command(connection, sql, CommandType.Text, values)) return command.ExecuteNonQuery();
        }

        public static object Scalar(OleDbConnection connection, string sql, params object[] values)
        {
            using (var command = Command(connection, sql, CommandType.Text, values)) return command.ExecuteScalar();
        }

        public static OleDbCommand Command(OleDbConnection connection, string sql, CommandType type, params object[] values)
        {
            var command = new OleDbCommand { Connection = connection, CommandText = sql, CommandType = type };
            foreach (var value in values) command.Parameters.Add(new OleDbParameter { ParameterName = "@p", Value = value });
            return command;
        }

        public void Dispose() => File.Delete(Path);
    }
}
