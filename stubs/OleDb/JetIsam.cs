// Part of the stand-in for System.Data.OleDb and the Jet engine: Jet's Excel and text (CSV) drivers. A connection
// string whose Extended Properties name Excel opens a workbook (.xls/.xlsx, read and written through NPOI), one with
// "text" a folder of CSV files; the sheets ("Sheet1$") or files ("file.csv") are loaded as tables of an in-memory
// SQLite database, the same Jet SQL runs on them, and the changed workbook or files are written back on commit and on
// the last close. Header row = column names (HDR=YES, Jet's default); HDR=NO names them F1, F2 ….
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace System.Data.OleDb
{
    internal sealed class JetIsam
    {
        internal readonly bool Excel;
        internal readonly string Source;
        private readonly bool header;
        internal readonly HashSet<string> Changed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        private JetIsam(bool excel, string source, bool header)
        {
            Excel = excel;
            Source = source;
            this.header = header;
        }

        /// <summary>The driver that the Extended Properties name, or null for a Jet database file.</summary>
        internal static JetIsam For(string extendedProperties, string source)
        {
            if (string.IsNullOrWhiteSpace(extendedProperties)) return null;
            var properties = extendedProperties.Split(';').Select(p => p.Trim()).ToList();
            bool header = !properties.Any(p => p.Replace(" ", string.Empty).Equals("HDR=NO", StringComparison.OrdinalIgnoreCase));
            if (properties.Any(p => p.StartsWith("Excel", StringComparison.OrdinalIgnoreCase))) return new JetIsam(true, source, header);
            if (properties.Any(p => p.Equals("text", StringComparison.OrdinalIgnoreCase))) return new JetIsam(false, source, header);
            throw new OleDbException("Could not find installable ISAM.");
        }

        internal string Key => (Excel ? "excel:" : "text:") + Path.GetFullPath(Source);

        /// <summary>A CREATE TABLE in a workbook makes a sheet, read back as [Name$].</summary>
        internal string TableName(string name) => Excel && !name.EndsWith("$") ? name + "$" : name;

        #region Loading

        internal void Load(SqliteConnection sqlite)
        {
            if (Excel)
            {
                if (!File.Exists(Source)) return; // Jet makes the workbook when a table is created in it
                IWorkbook workbook;
                using (var stream = new FileStream(Source, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    workbook = WorkbookFactory.Create(stream);
                // Only worksheets become tables here. Jet also offers a workbook's named ranges as
                // tables and reads cell ranges such as [Sheet1$A1:C10]; this stub does neither.
                for (int i = 0; i < workbook.NumberOfSheets; i++)
                {
                    var sheet = workbook.GetSheetAt(i);
                    var rows = new List<List<object>>();
                    for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                    {
                        var row = sheet.GetRow(r);
                        var values = new List<object>();
                        if (row != null)
                            for (int c = 0; c < row.LastCellNum; c++) values.Add(CellValue(row.GetCell(c)));
                        rows.Add(values);
                    }
                    CreateTable(sqlite, sheet.SheetName + "$", rows);
                }
            }
            else
            {
                if (!Directory.Exists(Source)) throw new OleDbException("'" + Source + "' is not a valid path.  Make sure that the path name is spelled correctly and that you are connected to the server on which the file resides.");
                // No schema.ini in the folder is read. Fields are always split at commas and typed
                // from their values, while Jet's text driver takes format, column names and types
                // from schema.ini when the file is there.
                foreach (var file in Directory.GetFiles(Source).Where(f => f.EndsWith(".csv", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".txt", StringComparison.OrdinalIgnoreCase)))
                    CreateTable(sqlite, Path.GetFileName(file), ReadCsv(File.ReadAllText(file, Encoding.Default)));
            }
        }

        private static object CellValue(ICell cell)
        {
            if (cell == null) return null;
            var type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    return DateUtil.IsCellDateFormatted(cell) ? (object)DateUtil.GetJavaDate(cell.NumericCellValue) : cell.NumericCellValue;
                case CellType.String:
                    return string.IsNullOrEmpty(cell.StringCellValue) ? null : cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                default:
                    return null;
            }
        }

        private static List<List<object>> ReadCsv(string text)
        {
            var rows = new List<List<object>>();
            var row = new List<object>();
            var field = new StringBuilder();
            bool quoted = false, wasQuoted = false;
            for (int i = 0; i <= text.Length; i++)
            {
                char c = i < text.Length ? text[i] : '\n';
                if (quoted)
                {
                    if (c != '"') field.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                    else quoted = false;
                }
                else if (c == '"') { quoted = true; wasQuoted = true; }
                else if (c == ',' || c == '\n')
                {
                    string value = wasQuoted ? field.ToString() : field.ToString().Trim();
                    row.Add(value.Length == 0 ? null : wasQuoted ? value : CsvValue(value));
                    field.Clear();
                    wasQuoted = false;
                    if (c == '\n')
                    {
                        if (row.Count > 1 || row[0] != null) rows.Add(row);
                        row = new List<object>();
                    }
                }
                else if (c != '\r') field.Append(c);
            }
            return rows;
        }

        private static object CsvValue(string value)
        {
            if (long.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long integer)) return integer;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number)) return number;
            // Jet keeps the types of a created text table in schema.ini and reads its Yes/No column back as Yes/No;
            // here the True/False that a Yes/No column is written as is read back as Yes/No.
            if (bool.TryParse(value, out bool flag)) return flag;
            return value;
        }

        /// <summary>A sheet or file as a table: the header row names the columns; a column's type is that of its values
        /// (numbers → Double in a workbook, Long/Double in a text file; Yes/No; dates; otherwise text).</summary>
        private void CreateTable(SqliteConnection sqlite, string name, List<List<object>> rows)
        {
            int width = Math.Max(1, rows.Count == 0 ? 0 : rows.Max(r => r.Count));
            var names = new List<string>();
            for (int c = 0; c < width; c++)
            {
                string columnName = header && rows.Count > 0 && c < rows[0].Count && rows[0][c] != null
                    ? Convert.ToString(rows[0][c], CultureInfo.InvariantCulture) : "F" + (c + 1);
                while (names.Contains(columnName, StringComparer.OrdinalIgnoreCase)) columnName += "1";
                names.Add(columnName);
            }
            var data = rows.Skip(header ? 1 : 0).ToList();
            var types = new List<string>();
            for (int c = 0; c < width; c++)
            {
                var values = data.Where(r => c < r.Count && r[c] != null).Select(r => r[c]).ToList();
                string type = "VARCHAR(255) COLLATE NOCASE";
                // Jet's Excel driver guesses a column's type from its first rows (eight by
                // default) and takes the majority type. This stub looks at every value and keeps a
                // number, Yes/No or date type only when all of them agree; otherwise the column is
                // text.
                if (values.Count > 0 && values.All(v => v is long)) type = "INTEGER";
                else if (values.Count > 0 && values.All(v => v is long || v is double)) type = "DOUBLE";
                else if (values.Count > 0 && values.All(v => v is bool)) type = "BIT";
                else if (values.Count > 0 && values.All(v => v is DateTime)) type = "DATETIME";
                types.Add(type);
            }
            string table = JetSql.Quote(name);
            Run(sqlite, "CREATE TABLE " + table + " (" + string.Join(", ", names.Select((n, i) => JetSql.Quote(n) + " " + types[i])) + ")");
            string insert = "INSERT INTO " + table + " VALUES (" + string.Join(", ", names.Select((n, i) => "@v" + i)) + ")";
            foreach (var row in data)
            {
                using (var command = new SqliteCommand(insert, sqlite))
                {
                    for (int c = 0; c < width; c++)
                    {
                        object value = c < row.Count ? row[c] : null;
                        if (value is bool b) value = b ? -1L : 0L;
                        else if (value is DateTime d) value = d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        else if (value != null && types[c].StartsWith("VARCHAR")) value = JetFunctions.Text(value);
                        command.Parameters.Add(new SqliteParameter("@v" + c, value ?? DBNull.Value));
                    }
                    command.ExecuteNonQuery();
                }
            }
        }

        private static void Run(SqliteConnection sqlite, string sql)
        {
            using (var command = new SqliteCommand(sql, sqlite)) command.ExecuteNonQuery();
        }

        #endregion

        #region Saving

        /// <summary>Writes the changed tables back: the whole workbook, or each changed CSV file.</summary>
        internal void Save(SqliteConnection sqlite)
        {
            if (Changed.Count == 0) return;
            var tables = new List<string>();
            using (var command = new SqliteCommand("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%' ORDER BY rowid", sqlite))
            using (var reader = command.ExecuteReader())
                while (reader.Read()) tables.Add(reader.GetString(0));
            if (Excel)
            {
                // A new workbook is built from the tables' values alone. When it replaces the
                // file, the workbook's formatting, formulas (only their cached results were
                // loaded) and charts are lost, whereas Jet changes the cells of the existing
                // workbook.
                IWorkbook workbook = Source.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
                var dateStyle = workbook.CreateCellStyle();
                dateStyle.DataFormat = workbook.CreateDataFormat().GetFormat("yyyy-mm-dd hh:mm:ss");
                foreach (var table in tables)
                {
                    var sheet = workbook.CreateSheet(table.TrimEnd('$'));
                    int r = 0;
                    foreach (var values in Rows(sqlite, table, header))
                    {
                        var row = sheet.CreateRow(r++);
                        for (int c = 0; c < values.Length; c++)
                        {
                            object value = values[c];
                            if (value == null || value is DBNull) continue;
                            var cell = row.CreateCell(c);
                            if (value is bool b) cell.SetCellValue(b);
                            else if (value is DateTime d) { cell.SetCellValue(d); cell.CellStyle = dateStyle; }
                            else if (value is string s) cell.SetCellValue(s);
                            else cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                        }
                    }
                }
                string temporary = Source + ".tmp";
                using (var stream = new FileStream(temporary, FileMode.Create, FileAccess.Write)) workbook.Write(stream);
                if (File.Exists(Source)) File.Delete(Source);
                File.Move(temporary, Source);
            }
            else
            {
                foreach (var table in tables.Where(t => Changed.Contains(t)))
                {
                    var text = new StringBuilder();
                    foreach (var values in Rows(sqlite, table, header))
                        text.Append(string.Join(",", values.Select(v => v == null || v is DBNull ? string.Empty
                                                                        : v is string s ? "\"" + s.Replace("\"", "\"\"") + "\""
                                                                        : v is bool b ? (b ? "True" : "False")
                                                                        : v is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                                                                        : Convert.ToString(v, CultureInfo.InvariantCulture)))).Append("\r\n");
                    File.WriteAllText(Path.Combine(Source, table), text.ToString(), Encoding.Default);
                }
            }
            Changed.Clear();
        }

        /// <summary>The header row (when HDR=YES) and the rows of a table, with Jet's types (Yes/No as bool, dates).</summary>
        private static IEnumerable<object[]> Rows(SqliteConnection sqlite, string table, bool header)
        {
            using (var command = new SqliteCommand("SELECT * FROM " + JetSql.Quote(table), sqlite))
            using (var reader = command.ExecuteReader())
            {
                var types = Enumerable.Range(0, reader.FieldCount).Select(i => JetSql.ClrType(reader.GetDataTypeName(i))).ToList();
                if (header) yield return Enumerable.Range(0, reader.FieldCount).Select(i => (object)reader.GetName(i)).ToArray();
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                    {
                        object value;
                        try { value = reader.GetValue(i); }
                        catch (FormatException) { value = reader.GetString(i); }
                        if (value is DBNull) value = null;
                        else if (types[i] == typeof(bool) && !(value is bool)) value = Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
                        else if (types[i] == typeof(DateTime) && value is string s && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d)) value = d;
                        else if (types[i] == typeof(string) && !(value is string)) value = JetFunctions.Text(value);
                        values[i] = value;
                    }
                    yield return values;
                }
            }
        }

        #endregion
    }
}
