// Stand-in for System.Data.OleDb.OleDbDataReader (System.Data): the rows of a Jet stand-in command, read at once, with
// the types Jet gives (Long → Int32, Currency → Decimal, Yes/No → Boolean …); names are found without case.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly OleDbCommand command;
        private readonly CommandBehavior behavior;
        private readonly List<string> names = new List<string>();
        private readonly List<Type> types = new List<Type>();
        private readonly List<bool> declared = new List<bool>();
        private readonly List<string> baseTables = new List<string>();
        private readonly List<string> baseColumns = new List<string>();
        private readonly List<object[]> rows = new List<object[]>();
        private readonly int recordsAffected;
        private int current = -1;
        private bool closed;

        private OleDbDataReader(OleDbCommand command, CommandBehavior behavior)
        {
            this.command = command;
            this.behavior = behavior;
        }

        internal static OleDbDataReader Empty(OleDbCommand command, CommandBehavior behavior) => new OleDbDataReader(command, behavior);

        internal OleDbDataReader(OleDbCommand command, CommandBehavior behavior, SqliteDataReader reader, IDictionary<string, Type> aliasTypes)
            : this(command, behavior)
        {
            var raw = new List<object[]>();
            int count = reader.FieldCount;
            var schema = count > 0 ? reader.GetSchemaTable() : null;
            for (int i = 0; i < count; i++)
            {
                names.Add(reader.GetName(i));
                Type type = JetSql.ClrType(reader.GetDataTypeName(i));
                declared.Add(type != null);
                if (type == null) aliasTypes.TryGetValue(reader.GetName(i), out type);
                types.Add(type);
                baseTables.Add(schema.Rows[i]["BaseTableName"] as string);
                baseColumns.Add(schema.Rows[i]["BaseColumnName"] as string);
            }
            while (reader.Read())
            {
                var row = new object[count];
                for (int i = 0; i < count; i++)
                {
                    try
                    {
                        row[i] = reader.GetValue(i);
                    }
                    catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
                    {
                        row[i] = reader.GetString(i);
                    }
                }
                raw.Add(row);
            }
            recordsAffected = reader.RecordsAffected;
            for (int i = 0; i < count; i++)
            {
                if (types[i] == null) types[i] = Infer(raw.Select(r => r[i]));
                if (types[i] == typeof(int) && raw.Any(r => r[i] is long l && (l > int.MaxValue || l < int.MinValue))) types[i] = typeof(long);
            }
            foreach (var row in raw)
            {
                for (int i = 0; i < count; i++) row[i] = ConvertTo(row[i], types[i]);
                rows.Add(row);
            }
            // Jet names a column that several tables of a join give to SELECT * as Table.Column.
            foreach (var group in names.Select((n, i) => new { n, i }).GroupBy(x => x.n, StringComparer.OrdinalIgnoreCase).Where(g => g.Count() > 1))
                foreach (var column in group)
                    if (!string.IsNullOrEmpty(baseTables[column.i]) && string.Equals(baseColumns[column.i], column.n, StringComparison.OrdinalIgnoreCase))
                        names[column.i] = baseTables[column.i] + "." + column.n;
        }

        private static Type Infer(IEnumerable<object> values)
        {
            var present = values.Where(v => v != null && !(v is DBNull)).Select(v => v.GetType()).Distinct().ToList();
            if (present.Count == 0) return typeof(object);
            if (present.Count == 1) return present[0] == typeof(long) ? typeof(int) : present[0];
            if (present.All(t => t == typeof(long) || t == typeof(double) || t == typeof(decimal))) return typeof(double);
            return typeof(string);
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull) return DBNull.Value;
            if (type == typeof(object) || value.GetType() == type) return value;
            try
            {
                if (type == typeof(bool)) return value is string s ? s != "0" && !string.Equals(s, "false", StringComparison.OrdinalIgnoreCase) : Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
                if (type == typeof(string)) return JetFunctions.Text(value);
                if (type == typeof(DateTime) && value is string text) return DateTime.Parse(text, CultureInfo.InvariantCulture);
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return value;
            }
        }

        public override bool HasRows => rows.Count > 0;
        public override int FieldCount => names.Count;
        public override int RecordsAffected => recordsAffected;
        public override bool IsClosed => closed;
        public override int Depth => 0;

        public override bool Read()
        {
            if (closed) throw new InvalidOperationException("Invalid attempt to call Read when reader is closed.");
            if (current < rows.Count) current++;
            return current < rows.Count;
        }

        public override bool NextResult() => false;

        public override void Close()
        {
            if (closed) return;
            closed = true;
            if ((behavior & CommandBehavior.CloseConnection) != 0) command.Connection?.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        private object[] Row
        {
            get
            {
                if (current < 0 || current >= rows.Count) throw new InvalidOperationException("No data exists for the row/column.");
                return rows[current];
            }
        }

        public override object GetValue(int ordinal) => Row[ordinal];
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override string GetName(int ordinal) => names[ordinal];
        public override Type GetFieldType(int ordinal) => types[ordinal];
        /// <summary>
        /// Gives the CLR type name, such as Int32, unlike OleDb, which gives the provider's type
        /// name, such as DBTYPE_I4.
        /// </summary>
        public override string GetDataTypeName(int ordinal) => types[ordinal].Name;
        public override bool IsDBNull(int ordinal) => Row[ordinal] is DBNull;

        public override int GetOrdinal(string name)
        {
            int ordinal = names.FindIndex(n => n == name);
            if (ordinal < 0) ordinal = names.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (ordinal < 0) throw new IndexOutOfRangeException(name);
            return ordinal;
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            Array.Copy(Row, values, count);
            return count;
        }

        /// <summary>Typed getters are strict on a table's columns, as Jet's are; computed columns are converted.</summary>
        private T Get<T>(int ordinal)
        {
            object value = Row[ordinal];
            if (value is T typed) return typed;
            if (declared[ordinal] || value is DBNull) throw new InvalidCastException("Specified cast is not valid.");
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.CurrentCulture);
        }

        public override bool GetBoolean(int ordinal) => Get<bool>(ordinal);
        public override byte GetByte(int ordinal) => Get<byte>(ordinal);
        public override char GetChar(int ordinal) => Get<char>(ordinal);
        public override DateTime GetDateTime(int ordinal) => Get<DateTime>(ordinal);
        public override decimal GetDecimal(int ordinal) => Get<decimal>(ordinal);
        public override double GetDouble(int ordinal) => Get<double>(ordinal);
        public override float GetFloat(int ordinal) => Get<float>(ordinal);
        public override Guid GetGuid(int ordinal) => Get<Guid>(ordinal);
        public override short GetInt16(int ordinal) => Get<short>(ordinal);
        public override int GetInt32(int ordinal) => Get<int>(ordinal);
        public override long GetInt64(int ordinal) => Get<long>(ordinal);
        public override string GetString(int ordinal) => Get<string>(ordinal);

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var bytes = Get<byte[]>(ordinal);
            if (buffer == null) return bytes.Length;
            int count = (int)Math.Max(0, Math.Min(length, bytes.Length - dataOffset));
            Array.Copy(bytes, dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            var chars = GetString(ordinal).ToCharArray();
            if (buffer == null) return chars.Length;
            int count = (int)Math.Max(0, Math.Min(length, chars.Length - dataOffset));
            Array.Copy(chars, dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override IEnumerator GetEnumerator() => new DbEnumerator(this, (behavior & CommandBehavior.CloseConnection) != 0);

        public override DataTable GetSchemaTable()
        {
            var schema = new DataTable("SchemaTable") { Locale = CultureInfo.InvariantCulture };
            schema.Columns.Add("ColumnName", typeof(string));
            schema.Columns.Add("ColumnOrdinal", typeof(int));
            schema.Columns.Add("ColumnSize", typeof(int));
            schema.Columns.Add("NumericPrecision", typeof(short));
            schema.Columns.Add("NumericScale", typeof(short));
            schema.Columns.Add("DataType", typeof(Type));
            schema.Columns.Add("ProviderType", typeof(int));
            schema.Columns.Add("IsLong", typeof(bool));
            schema.Columns.Add("AllowDBNull", typeof(bool));
            schema.Columns.Add("IsReadOnly", typeof(bool));
            schema.Columns.Add("IsRowVersion", typeof(bool));
            schema.Columns.Add("IsUnique", typeof(bool));
            schema.Columns.Add("IsKey", typeof(bool));
            schema.Columns.Add("IsAutoIncrement", typeof(bool));
            schema.Columns.Add("IsAliased", typeof(bool));
            schema.Columns.Add("IsExpression", typeof(bool));
            schema.Columns.Add("IsHidden", typeof(bool));
            schema.Columns.Add("IsIdentity", typeof(bool));
            schema.Columns.Add("BaseSchemaName", typeof(string));
            schema.Columns.Add("BaseCatalogName", typeof(string));
            schema.Columns.Add("BaseServerName", typeof(string));
            schema.Columns.Add("BaseTableName", typeof(string));
            schema.Columns.Add("BaseColumnName", typeof(string));
            // ColumnSize is always -1, ProviderType 0, AllowDBNull true, and IsKey and IsUnique
            // false here, unlike OleDb, which reports each column's provider values.
            for (int i = 0; i < FieldCount; i++)
                schema.Rows.Add(names[i], i, -1, DBNull.Value, DBNull.Value, types[i], 0, false, true, false, false, false, false, false,
                                false, !declared[i], false, false, null, null, null, baseTables[i], baseColumns[i]);
            return schema;
        }
    }
}
