// Part of the stand-in for System.Data.OleDb and the Jet engine: one database file (a SQLite file here, at the
// connection string's Data Source), shared by every OleDbConnection of this process that opens it. Sharing one
// SQLite connection lets a second OleDbConnection write while another holds a transaction, as Jet allows (its
// transaction then nests as a savepoint). Saved queries ("Create proc … as …") are kept in the file's catalogue
// table MSysJetQueries; a saved select without parameters is also a SQLite view, so it can be read in FROM.
// (Excel/CSV connection strings, with Extended Properties, are meant to open here as well: a workbook or CSV folder
// loaded into an in-memory SQLite database, sheets as tables, and written back on commit/close.)
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Every open, command, transaction and schema call for one file goes through the same
    /// reference-counted instance and runs under its lock, so commands from different
    /// OleDbConnections run one at a time on a single SQLite connection. Jet gives each connection
    /// its own session instead. Statement text is translated once and cached per instance, and the
    /// cache is cleared when a saved query is created or dropped.
    /// </summary>
    internal sealed class JetDatabase
    {
        private const string Catalogue = "MSysJetQueries";
        private const string DuplicateText = "The changes you requested to the table were not successful because they would create duplicate values in the index, primary key, or relationship.  Change the data in the field or fields that contain duplicate data, remove the index, or redefine the index to permit duplicate entries and try again.";
        private static readonly Dictionary<string, JetDatabase> Open = new Dictionary<string, JetDatabase>(StringComparer.Ordinal);

        private readonly string path;
        private readonly SqliteConnection sqlite;
        private readonly JetIsam isam;
        private readonly Dictionary<string, JetStatement> translations = new Dictionary<string, JetStatement>(StringComparer.Ordinal);
        private readonly List<OleDbTransaction> transactions = new List<OleDbTransaction>();
        private int references;
        private int savepoints;

        private JetDatabase(string path, JetIsam isam)
        {
            this.path = path;
            this.isam = isam;
            sqlite = new SqliteConnection("Data Source=" + (isam == null ? path : ":memory:"));
            sqlite.Open();
            Exec("PRAGMA busy_timeout = 5000");
            isam?.Load(sqlite);
        }

        #region Opening

        internal static JetDatabase Acquire(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString ?? string.Empty };
            builder.TryGetValue("Data Source", out object source);
            string file = Convert.ToString(source, CultureInfo.InvariantCulture);
            if (string.IsNullOrWhiteSpace(file)) throw new OleDbException("Could not find installable ISAM.");
            if (Path.DirectorySeparatorChar == '/') file = file.Replace('\\', '/');
            builder.TryGetValue("Extended Properties", out object properties);
            var isam = JetIsam.For(Convert.ToString(properties, CultureInfo.InvariantCulture), file);
            if (isam == null && !File.Exists(file)) throw new OleDbException("Could not find file '" + file + "'.");
            string key = isam?.Key ?? Path.GetFullPath(file);
            lock (Open)
            {
                JetFunctions.Register();
                if (!Open.TryGetValue(key, out JetDatabase database))
                {
                    try
                    {
                        database = new JetDatabase(key, isam);
                    }
                    catch (Exception e) when (!(e is OleDbException))
                    {
                        throw new OleDbException("Unrecognized database format '" + file + "'.", e);
                    }
                    Open[key] = database;
                }
                database.references++;
                return database;
            }
        }

        internal void Release()
        {
            lock (Open)
            {
                if (--references > 0) return;
                Open.Remove(path);
                lock (this)
                {
                    try
                    {
                        if (transactions.Count == 0) isam?.Save(sqlite);
                    }
                    finally
                    {
                        sqlite.Dispose();
                    }
                }
            }
        }

        #endregion

        #region Transactions

        internal OleDbTransaction BeginTransaction(OleDbConnection connection, IsolationLevel isolationLevel)
        {
            lock (this)
            {
                if (connection.Transaction != null) throw new InvalidOperationException("OleDbConnection does not support parallel transactions.");
                // A transaction begun while any other is open, even on another OleDbConnection,
                // becomes a savepoint inside it. Rolling back the outer one therefore also undoes
                // the inner one's committed work, whereas in Jet the two connections' transactions
                // are independent.
                string savepoint = transactions.Count == 0 ? null : "jet_sp" + (++savepoints);
                Exec(savepoint == null ? "BEGIN" : "SAVEPOINT " + savepoint);
                var transaction = new OleDbTransaction(connection, isolationLevel, savepoint);
                transactions.Add(transaction);
                connection.Transaction = transaction;
                return transaction;
            }
        }

        internal void EndTransaction(OleDbTransaction transaction, bool commit)
        {
            lock (this)
            {
                int index = transactions.IndexOf(transaction);
                transaction.Done = true;
                if (index < 0) return;
                try
                {
                    if (transaction.Savepoint == null) Exec(commit ? "COMMIT" : "ROLLBACK");
                    if (transaction.Savepoint == null) isam?.Save(sqlite);
                    else if (commit) Exec("RELEASE " + transaction.Savepoint);
                    else
                    {
                        Exec("ROLLBACK TO " + transaction.Savepoint);
                        Exec("RELEASE " + transaction.Savepoint);
                    }
                }
                catch (SqliteException e)
                {
                    throw Translate(e);
                }
                finally
                {
                    // Ending a transaction also ends every transaction begun after it, including
                    // those of other connections, which then become savepoints that no longer
                    // exist.
                    foreach (var ended in transactions.Skip(index)) ended.Done = true;
                    transactions.RemoveRange(index, transactions.Count - index);
                }
            }
        }

        #endregion

        #region Commands

        private JetStatement Translate(string sql)
        {
            if (!translations.TryGetValue(sql, out JetStatement statement))
            {
                statement = JetSql.Translate(sql, isam == null ? ParameterQueryText : (Func<string, string>)null, isam);
                translations[sql] = statement;
            }
            return statement;
        }

        /// <summary>The text of a saved query that is not a view (it has parameters), for reading it in FROM.</summary>
        private string ParameterQueryText(string name)
        {
            if (!HasTable(Catalogue)) return null;
            return Scalar("SELECT Body FROM " + Catalogue + " WHERE Name = @p AND IsView = 0", name) as string;
        }

        /// <summary>Runs a command: its text, or the saved query it names; gives the rows of the last statement.</summary>
        internal OleDbDataReader Execute(OleDbCommand command, CommandBehavior behavior)
        {
            lock (this)
            {
                string text = command.CommandText ?? string.Empty;
                if (command.CommandType == CommandType.StoredProcedure)
                {
                    text = QueryText(text.Trim());
                    if (text == null)
                        throw new OleDbException("The Microsoft Jet database engine cannot find the input table or query '" + command.CommandText.Trim() + "'.  Make sure it exists and that its name is spelled correctly.");
                }
                var statement = Translate(text);
                try
                {
                    switch (statement.Kind)
                    {
                        case JetStatementKind.CreateQuery:
                            CreateQuery(statement);
                            return OleDbDataReader.Empty(command, behavior);
                        case JetStatementKind.DropQuery:
                            DropQuery(statement.Name);
                            return OleDbDataReader.Empty(command, behavior);
                        case JetStatementKind.AlterColumn:
                            AlterColumn(statement);
                            return OleDbDataReader.Empty(command, behavior);
                    }
                    var values = Bind(statement, command);
                    OleDbDataReader reader = null;
                    for (int i = 0; i < statement.Sql.Count; i++)
                    {
                        using (var sqliteCommand = new SqliteCommand(statement.Sql[i], sqlite))
                        {
                            foreach (var value in values) sqliteCommand.Parameters.Add(new SqliteParameter(value.Key, value.Value));
                            if (i < statement.Sql.Count - 1) sqliteCommand.ExecuteNonQuery();
                            else
                                using (var sqliteReader = sqliteCommand.ExecuteReader())
                                    reader = new OleDbDataReader(command, behavior, sqliteReader, statement.AliasTypes);
                        }
                    }
                    if (isam != null && !statement.IsSelect && statement.Target != null)
                    {
                        isam.Changed.Add(isam.TableName(statement.Target));
                        if (transactions.Count == 0) isam.Save(sqlite);
                    }
                    if (statement.IsInsert && reader.RecordsAffected > 0)
                        command.Connection.LastIdentity = Convert.ToInt64(Scalar("SELECT last_insert_rowid()"), CultureInfo.InvariantCulture);
                    return reader;
                }
                catch (SqliteException e)
                {
                    throw Translate(e);
                }
            }
        }

        /// <summary>The values for the statement's parameters, taken from the command's parameters by position.</summary>
        private static List<KeyValuePair<string, object>> Bind(JetStatement statement, OleDbCommand command)
        {
            var values = new List<KeyValuePair<string, object>>();
            if (statement.ParamNames.Count > command.Parameters.Count)
                throw new OleDbException("No value given for one or more required parameters.");
            for (int i = 0; i < statement.ParamNames.Count; i++)
            {
                var parameter = command.Parameters[i];
                if (parameter.Value == null) throw new OleDbException("Parameter " + parameter.ParameterName + " has no default value.");
                values.Add(new KeyValuePair<string, object>("@jp" + i, Value(parameter.Value, statement.ParamTypes[i])));
            }
            if (statement.UsesIdentity) values.Add(new KeyValuePair<string, object>("@jid", command.Connection.LastIdentity ?? 0L));
            return values;
        }

        /// <summary>A parameter value as SQLite keeps Jet's values: Yes/No as -1/0, dates as text, money as a number; a
        /// PARAMETERS declaration converts it to the declared type.</summary>
        private static object Value(object value, string declaredType)
        {
            if (value is DBNull) return value;
            try
            {
                Type type = JetSql.ClrType(JetSql.SqliteType(declaredType ?? string.Empty, null, ref Unused));
                if (type == typeof(bool)) value = value is string s && bool.TryParse(s, out bool b) ? b : Convert.ToDouble(value, CultureInfo.CurrentCulture) != 0;
                else if (type == typeof(int) || type == typeof(short) || type == typeof(byte) || type == typeof(long))
                    value = Convert.ToInt64(value is string ? decimal.Parse((string)value, CultureInfo.CurrentCulture) : Convert.ToDecimal(value, CultureInfo.InvariantCulture));
                else if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
                    value = Convert.ToDouble(value, CultureInfo.CurrentCulture);
                else if (type == typeof(string)) value = JetFunctions.Text(value);
                else if (type == typeof(DateTime)) value = Convert.ToDateTime(value, CultureInfo.CurrentCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                throw new OleDbException("Data type mismatch in criteria expression.", e);
            }
            switch (value)
            {
                case bool b: return b ? -1L : 0L;
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                // Currency and decimal values reach SQLite as doubles, so they take on binary
                // rounding, unlike Jet's Currency, which is exact to four decimal places.
                case decimal m: return (double)m;
                case Enum e: return Convert.ToInt64(e, CultureInfo.InvariantCulture);
                // A GUID is kept as braced text here, where Jet stores a GUID column as 16 bytes.
                case Guid g: return g.ToString("B");
                default: return value;
            }
        }

        private static bool Unused;

        #endregion

        #region Saved queries

        private string QueryText(string name)
        {
            if (!HasTable(Catalogue)) return null;
            using (var command = new SqliteCommand("SELECT Body FROM " + Catalogue + " WHERE Name = @name", sqlite))
            {
                command.Parameters.Add(new SqliteParameter("@name", name));
                return command.ExecuteScalar() as string;
            }
        }

        private bool HasTable(string name) =>
            Convert.ToInt64(Scalar("SELECT COUNT(*) FROM sqlite_master WHERE name = @p COLLATE NOCASE AND type IN ('table','view')", name)) > 0;

        private void CreateQuery(JetStatement statement)
        {
            if (QueryText(statement.Name) != null || HasTable(statement.Name))
                throw new OleDbException("Object '" + statement.Name + "' already exists.");
            translations.Clear();
            var body = JetSql.Translate(statement.Body, ParameterQueryText); // Jet checks the text when the query is saved
            if (body.Kind != JetStatementKind.Sql) throw new OleDbException("Syntax error in CREATE PROCEDURE statement.");
            bool view = body.IsSelect && body.ParamNames.Count == 0;
            Exec("CREATE TABLE IF NOT EXISTS " + Catalogue + " (Name VARCHAR(64) COLLATE NOCASE PRIMARY KEY, Body LONGTEXT, IsView BIT)");
            if (view && !body.UsesIdentity) Exec("CREATE VIEW " + JetSql.Quote(statement.Name) + " AS " + body.Sql[0]);
            Exec("INSERT INTO " + Catalogue + " (Name, Body, IsView) VALUES (@p, @q, @r)", statement.Name, statement.Body, view ? -1 : 0);
        }

        private void DropQuery(string name)
        {
            if (QueryText(name) == null) throw new OleDbException("Cannot find table or constraint.");
            translations.Clear();
            Exec("DELETE FROM " + Catalogue + " WHERE Name = @p", name);
            Exec("DROP VIEW IF EXISTS " + JetSql.Quote(name));
        }

        #endregion

        /// <summary>ALTER TABLE … ALTER COLUMN: SQLite cannot change a column, so the table is built again.</summary>
        private void AlterColumn(JetStatement statement)
        {
            string table = statement.Name;
            string sql = Scalar("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @p COLLATE NOCASE", table) as string;
            if (sql == null) throw new OleDbException("Cannot find table or constraint.");
            var columns = new List<string>();
            var names = new List<string>();
            bool found = false;
            using (var command = new SqliteCommand("PRAGMA table_info(" + JetSql.Quote(table) + ")", sqlite))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    string name = reader.GetString(1);
                    names.Add(JetSql.Quote(name));
                    string type = Convert.ToString(reader.GetValue(2), CultureInfo.InvariantCulture);
                    if (string.Equals(name, statement.Column, StringComparison.OrdinalIgnoreCase)) { type = statement.ColumnType; found = true; }
                    else if (Convert.ToInt64(reader.GetValue(5)) == 1 && sql.IndexOf("AUTOINCREMENT", StringComparison.OrdinalIgnoreCase) >= 0) type = "INTEGER PRIMARY KEY AUTOINCREMENT";
                    else if (JetSql.ClrType(type) == typeof(string)) type += " COLLATE NOCASE";
                    if (Convert.ToInt64(reader.GetValue(3)) == 1) type += " NOT NULL";
                    if (!(reader.GetValue(4) is DBNull)) type += " DEFAULT " + reader.GetValue(4);
                    columns.Add(JetSql.Quote(name) + " " + type);
                }
            }
            if (!found) throw new OleDbException("Cannot find table or constraint.");
            var indexes = new List<string>();
            using (var command = new SqliteCommand("SELECT sql FROM sqlite_master WHERE type = 'index' AND tbl_name = @p COLLATE NOCASE AND sql IS NOT NULL", sqlite))
            {
                command.Parameters.Add(new SqliteParameter("@p", table));
                using (var reader = command.ExecuteReader()) while (reader.Read()) indexes.Add(reader.GetString(0));
            }
            string temporary = JetSql.Quote(table + "_jet_alter");
            Exec("PRAGMA legacy_alter_table = ON");
            Exec("SAVEPOINT jet_alter");
            try
            {
                Exec("CREATE TABLE " + temporary + " (" + string.Join(", ", columns) + ")");
                Exec("INSERT INTO " + temporary + " SELECT " + string.Join(", ", names) + " FROM " + JetSql.Quote(table));
                Exec("DROP TABLE " + JetSql.Quote(table));
                Exec("ALTER TABLE " + temporary + " RENAME TO " + JetSql.Quote(table));
                foreach (var index in indexes) Exec(index);
                Exec("RELEASE jet_alter");
            }
            catch
            {
                Exec("ROLLBACK TO jet_alter");
                Exec("RELEASE jet_alter");
                throw;
            }
            finally
            {
                Exec("PRAGMA legacy_alter_table = OFF");
            }
        }

        #region Schema

        /// <summary>GetSchema("Tables"|"Views"|"Procedures"|"Indexes", {catalog, schema, name …}) answered from the file.</summary>
        internal DataTable GetSchema(string collection, string[] restrictions)
        {
            string name = restrictions != null && restrictions.Length > 2 ? restrictions[2] : null;
            var table = new DataTable(collection) { Locale = CultureInfo.InvariantCulture };
            lock (this)
            {
                switch ((collection ?? string.Empty).ToUpperInvariant())
                {
                    case "TABLES":
                        // Jet's Tables collection has more columns, such as TABLE_GUID,
                        // DATE_CREATED and DATE_MODIFIED, and lists system tables as well. This
                        // stub gives five columns, with catalogue and schema always null, and
                        // leaves out SQLite's own tables and the saved-query catalogue.
                        AddColumns(table, "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE", "DESCRIPTION");
                        foreach (var row in Rows("SELECT name, 'TABLE' FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite\\_%' ESCAPE '\\' AND name <> '" + Catalogue + "'"
                                                 + (HasTable(Catalogue) ? " UNION ALL SELECT Name, 'VIEW' FROM " + Catalogue + " WHERE IsView <> 0" : "") + " ORDER BY 1"))
                            if (Matches(row[0], name) && (restrictions == null || restrictions.Length < 4 || Matches(row[1], restrictions[3])))
                                table.Rows.Add(null, null, row[0], row[1], null);
                        break;
                    case "VIEWS":
                        AddColumns(table, "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "VIEW_DEFINITION", "DESCRIPTION");
                        if (HasTable(Catalogue))
                            foreach (var row in Rows("SELECT Name, Body FROM " + Catalogue + " WHERE IsView <> 0 ORDER BY Name"))
                                if (Matches(row[0], name)) table.Rows.Add(null, null, row[0], row[1], null);
                        break;
                    case "PROCEDURES":
                        AddColumns(table, "PROCEDURE_CATALOG", "PROCEDURE_SCHEMA", "PROCEDURE_NAME", "PROCEDURE_TYPE", "PROCEDURE_DEFINITION", "DESCRIPTION");
                        if (HasTable(Catalogue))
                            foreach (var row in Rows("SELECT Name, Body FROM " + Catalogue + " WHERE IsView = 0 ORDER BY Name"))
                                if (Matches(row[0], name)) table.Rows.Add(null, null, row[0], (short)2, row[1], null);
                        break;
                    case "INDEXES":
                        // Jet's Indexes collection also has columns such as PRIMARY_KEY and
                        // ORDINAL_POSITION, which this stub leaves out; here there is one row for
                        // each column of each index.
                        AddColumns(table, "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "INDEX_CATALOG", "INDEX_SCHEMA", "INDEX_NAME", "UNIQUE", "COLUMN_NAME");
                        table.Columns["UNIQUE"].DataType = typeof(bool);
                        string tableName = restrictions != null && restrictions.Length > 4 ? restrictions[4] : null;
                        foreach (var row in Rows("SELECT m.tbl_name, m.name, l.\"unique\", i.name FROM sqlite_master m, pragma_index_list(m.tbl_name) l, pragma_index_info(m.name) i WHERE m.type = 'index' AND l.name = m.name AND m.tbl_name <> '" + Catalogue + "'"))
                            if (Matches(row[1], name) && Matches(row[0], tableName))
                                table.Rows.Add(null, null, row[0], null, null, row[1], Convert.ToInt64(row[2]) != 0, row[3]);
                        break;
                    // Only these four collections are answered. Others that OleDbConnection
                    // provides, such as Columns or MetaDataCollections, throw here.
                    default:
                        throw new ArgumentException("The requested collection (" + collection + ") is not defined.");
                }
            }
            return table;
        }

        private static bool Matches(object value, string restriction) =>
            restriction == null || string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), restriction, StringComparison.OrdinalIgnoreCase);

        private static void AddColumns(DataTable table, params string[] names)
        {
            foreach (var name in names) table.Columns.Add(name, typeof(string));
        }

        private List<object[]> Rows(string sql)
        {
            var rows = new List<object[]>();
            using (var command = new SqliteCommand(sql, sqlite))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            }
            return rows;
        }

        #endregion

        private void Exec(string sql, params object[] values)
        {
            using (var command = new SqliteCommand(sql, sqlite))
            {
                AddValues(command, values);
                command.ExecuteNonQuery();
            }
        }

        private object Scalar(string sql, params object[] values)
        {
            using (var command = new SqliteCommand(sql, sqlite))
            {
                AddValues(command, values);
                return command.ExecuteScalar();
            }
        }

        private static void AddValues(SqliteCommand command, object[] values)
        {
            for (int i = 0; i < values.Length; i++) command.Parameters.Add(new SqliteParameter("@" + (char)('p' + i), values[i]));
        }

        /// <summary>SQLite's error as the OleDbException with Jet's text (the code tests some of these texts).</summary>
        internal static OleDbException Translate(SqliteException e)
        {
            string message = e.Message;
            int newline = message.IndexOf('\n');
            if (newline >= 0) message = message.Substring(newline + 1).Trim();
            string jet;
            if (message.StartsWith("no such table:") || message.StartsWith("no such view:"))
                jet = "The Microsoft Jet database engine cannot find the input table or query '" + message.Substring(message.IndexOf(':') + 1).Trim() + "'.  Make sure it exists and that its name is spelled correctly.";
            else if (message.StartsWith("no such column:")) jet = "No value given for one or more required parameters.";
            else if (message.Contains("UNIQUE constraint failed") || message.Contains("is not unique")) jet = DuplicateText;
            else if (message.StartsWith("table ") && message.EndsWith(" already exists"))
                jet = "Table '" + message.Substring(6, message.Length - 6 - 15).Trim('"') + "' already exists.";
            else if (message.StartsWith("index ") && message.EndsWith(" already exists")) jet = "Index already exists.";
            else if (message.StartsWith("duplicate column name:"))
                jet = "Field '" + message.Substring(message.IndexOf(':') + 1).Trim() + "' already exists in table.";
            else if (message.Contains("syntax error") || message.Contains("incomplete input")) jet = "Syntax error in query. (" + message + ")";
            else if (message.Contains("database is locked")) jet = "Could not update; currently locked.";
            else jet = message;
            // A SQLite error that matches none of the cases above keeps SQLite's own text, which
            // Jet would never produce.
            return new OleDbException(jet, e);
        }
    }
}
