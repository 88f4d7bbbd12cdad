// Part of the stand-in for System.Data.OleDb and the Jet engine: translates the Jet (Access) SQL that the code sends
// into SQLite SQL. Parameters are bound by position, as Jet does: PARAMETERS declarations first, then the other
// [@name] / @name references in order of first appearance (one name = one parameter).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace System.Data.OleDb
{
    internal enum JetStatementKind { Sql, CreateQuery, DropQuery, AlterColumn }

    internal sealed class JetStatement
    {
        public JetStatementKind Kind;
        public readonly List<string> Sql = new List<string>();
        public readonly List<string> ParamNames = new List<string>();
        public readonly List<string> ParamTypes = new List<string>();
        public readonly Dictionary<string, Type> AliasTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        public bool UsesIdentity;
        public bool IsInsert;
        public bool IsSelect;
        public string Name;
        public string Body;
        public string Column;
        public string ColumnType;
        public JetIsam Isam;
        public string Target;
    }

    internal enum JetTokenKind { Word, Bracket, String, Number, Date, Param, Identity, Symbol, Group, Raw }

    internal sealed class JetToken
    {
        public JetTokenKind Kind;
        public string Text;
        public int Start, End;
        public List<JetToken> Items;

        public bool IsWord(string word) => Kind == JetTokenKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public bool IsSymbol(string symbol) => Kind == JetTokenKind.Symbol && Text == symbol;
        public string Upper => Text.ToUpperInvariant();
    }

    internal static class JetSql
    {
        internal const string SyntaxError = "Syntax error in query expression.";

        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "DISTINCT", "DISTINCTROW", "TOP", "PERCENT", "FROM", "WHERE", "AND", "OR", "NOT", "XOR", "AS", "ON",
            "JOIN", "INNER", "LEFT", "RIGHT", "OUTER", "FULL", "CROSS", "GROUP", "BY", "ORDER", "HAVING", "UNION", "ALL",
            "IN", "IS", "LIKE", "BETWEEN", "INTO", "VALUES", "SET", "UPDATE", "DELETE", "INSERT", "ASC", "DESC", "CASE",
            "WHEN", "THEN", "ELSE", "END", "EXISTS", "LIMIT", "ESCAPE", "MOD", "ANY", "SOME", "WITH", "CREATE", "DROP",
            "ALTER", "TABLE", "INDEX", "UNIQUE", "PRIMARY", "KEY", "DEFAULT", "CONSTRAINT", "REFERENCES", "COLUMN", "ADD"
        };

        /// <summary>
        /// CInt shares jet_clng, so it gets no Integer range check: Jet's CInt overflows outside
        /// -32,768 to 32,767, while here a larger value passes as a 64-bit long. UCase and LCase
        /// become SQLite's upper and lower, which change only ASCII letters, unlike Jet's.
        /// </summary>
        private static readonly Dictionary<string, string> Functions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ISNULL", "jet_isnull" }, { "LEN", "length" }, { "CCUR", "jet_ccur" }, { "CLNG", "jet_clng" },
            { "CINT", "jet_clng" }, { "CSTR", "jet_cstr" }, { "CDBL", "jet_cdbl" }, { "VAL", "jet_val" },
            { "LEFT", "jet_left" }, { "RIGHT", "jet_right" }, { "MID", "jet_mid" }, { "ROUND", "jet_round" },
            { "UCASE", "upper" }, { "LCASE", "lower" }, { "IIF", "iif" }
        };

        private static readonly Dictionary<string, Type> FunctionTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { "CCUR", typeof(decimal) }, { "CLNG", typeof(int) }, { "CINT", typeof(short) }, { "CSTR", typeof(string) },
            { "CDBL", typeof(double) }, { "VAL", typeof(double) }
        };

        #region Tokens

        internal static List<JetToken> Tokenize(string sql)
        {
            var tokens = new List<JetToken>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '\'' || c == '"')
                {
                    var sb = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= n) throw new OleDbException("Syntax error in string in query expression.");
                        if (sql[i] == c)
                        {
                            if (i + 1 < n && sql[i + 1] == c) { sb.Append(c); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(sql[i++]);
                    }
                    tokens.Add(new JetToken { Kind = JetTokenKind.String, Text = sb.ToString(), Start = start, End = i });
                }
                else if (c == '[')
                {
                    int close = sql.IndexOf(']', i);
                    if (close < 0) throw new OleDbException("Invalid bracketing of name.");
                    string text = sql.Substring(i + 1, close - i - 1).Trim();
                    i = close + 1;
                    tokens.Add(new JetToken { Kind = text.StartsWith("@") ? JetTokenKind.Param : JetTokenKind.Bracket, Text = text, Start = start, End = i });
                }
                else if (c == '#')
                {
                    int close = sql.IndexOf('#', i + 1);
                    if (close < 0) throw new OleDbException("Syntax error in date in query expression.");
                    string text = sql.Substring(i + 1, close - i - 1).Trim();
                    i = close + 1;
                    tokens.Add(new JetToken { Kind = JetTokenKind.Date, Text = text, Start = start, End = i });
                }
                else if (c == '@')
                {
                    i++;
                    bool identity = i < n && sql[i] == '@';
                    if (identity) i++;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_')) i++;
                    string text = sql.Substring(start, i - start);
                    tokens.Add(new JetToken { Kind = identity ? JetTokenKind.Identity : JetTokenKind.Param, Text = text, Start = start, End = i });
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(sql[i])) i++;
                    }
                    tokens.Add(new JetToken { Kind = JetTokenKind.Number, Text = sql.Substring(start, i - start), Start = start, End = i });
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$')) i++;
                    tokens.Add(new JetToken { Kind = JetTokenKind.Word, Text = sql.Substring(start, i - start), Start = start, End = i });
                }
                else
                {
                    string two = i + 1 < n ? sql.Substring(i, 2) : null;
                    string text = two == "<>" || two == "<=" || two == ">=" || two == "!=" ? two : c.ToString();
                    i += text.Length;
                    tokens.Add(new JetToken { Kind = JetTokenKind.Symbol, Text = text, Start = start, End = i });
                }
            }
            return tokens;
        }

        private static List<JetToken> Group(List<JetToken> tokens)
        {
            var stack = new Stack<List<JetToken>>();
            var current = new List<JetToken>();
            foreach (var t in tokens)
            {
                if (t.IsSymbol("("))
                {
                    var group = new JetToken { Kind = JetTokenKind.Group, Items = new List<JetToken>(), Start = t.Start };
                    current.Add(group);
                    stack.Push(current);
                    current = group.Items;
                }
                else if (t.IsSymbol(")"))
                {
                    if (stack.Count == 0) throw new OleDbException("Syntax error (missing operator) in query expression.");
                    current = stack.Pop();
                    current[current.Count - 1].End = t.End;
                }
                else current.Add(t);
            }
            if (stack.Count != 0) throw new OleDbException("Syntax error (missing operator) in query expression.");
            return current;
        }

        private static IEnumerable<JetToken> Flatten(IEnumerable<JetToken> tokens)
        {
            foreach (var t in tokens)
            {
                if (t.Kind == JetTokenKind.Group) foreach (var inner in Flatten(t.Items)) yield return inner;
                else yield return t;
            }
        }

        #endregion

        /// <summary>Translates one Jet statement (as the code sends it) into one or more SQLite statements.</summary>
        internal static JetStatement Translate(string sql, Func<string, string> savedQuery = null, JetIsam isam = null)
        {
            var statement = new JetStatement { Isam = isam };
            var tokens = Tokenize(sql ?? string.Empty);
            while (tokens.Count > 0 && tokens[tokens.Count - 1].IsSymbol(";")) tokens.RemoveAt(tokens.Count - 1);
            if (tokens.Count == 0) throw new OleDbException("Invalid SQL statement; expected 'DELETE', 'INSERT', 'PROCEDURE', 'SELECT', or 'UPDATE'.");

            string first = tokens[0].Kind == JetTokenKind.Word ? tokens[0].Upper : string.Empty;
            string second = tokens.Count > 1 && tokens[1].Kind == JetTokenKind.Word ? tokens[1].Upper : string.Empty;
            if ((first == "CREATE" || first == "DROP") && (second == "PROC" || second == "PROCEDURE" || second == "VIEW"))
            {
                if (tokens.Count < 3) throw new OleDbException("Syntax error in " + first + " statement.");
                statement.Name = tokens[2].Text;
                if (first == "DROP")
                {
                    statement.Kind = JetStatementKind.DropQuery;
                    return statement;
                }
                int asIndex = tokens.FindIndex(3, t => t.IsWord("AS"));
                if (asIndex < 0) throw new OleDbException("Syntax error in CREATE PROCEDURE statement.");
                statement.Kind = JetStatementKind.CreateQuery;
                statement.Body = sql.Substring(tokens[asIndex].End).Trim();
                return statement;
            }

            if (tokens[0].IsWord("PARAMETERS"))
            {
                int semi = tokens.FindIndex(t => t.IsSymbol(";"));
                if (semi < 0) throw new OleDbException("Syntax error in PARAMETER clause.");
                ReadParameters(Group(tokens.GetRange(1, semi - 1)), statement);
                tokens = tokens.GetRange(semi + 1, tokens.Count - semi - 1);
                while (tokens.Count > 0 && tokens[tokens.Count - 1].IsSymbol(";")) tokens.RemoveAt(tokens.Count - 1);
            }
            if (tokens.Any(t => t.IsSymbol(";"))) throw new OleDbException("Characters found after end of SQL statement.");
            if (tokens.Count == 0) throw new OleDbException("Invalid SQL statement; expected 'DELETE', 'INSERT', 'PROCEDURE', 'SELECT', or 'UPDATE'.");
            first = tokens[0].Kind == JetTokenKind.Word ? tokens[0].Upper : string.Empty;
            second = tokens.Count > 1 && tokens[1].Kind == JetTokenKind.Word ? tokens[1].Upper : string.Empty;

            CollectParameters(tokens, statement);
            var nodes = Group(tokens);
            if (savedQuery != null) Inline(nodes, statement, savedQuery, 0);
            int target = first == "INSERT" || first == "CREATE" || first == "ALTER" || first == "DROP" ? 2 : first == "UPDATE" ? 1
                         : first == "DELETE" ? nodes.FindIndex(t => t.IsWord("FROM")) + 1 : -1;
            if (target > 0 && target < nodes.Count) statement.Target = nodes[target].Text;
            if (first == "CREATE" && second == "TABLE") TranslateCreateTable(nodes, statement);
            else if (first == "ALTER" && second == "TABLE") TranslateAlterTable(nodes, statement);
            else if (first == "DROP" && second == "INDEX")
                statement.Sql.Add("DROP INDEX " + Emit(nodes[2], statement)); // Jet: DROP INDEX name ON table
            else
            {
                if (first == "DELETE")
                {
                    int from = nodes.FindIndex(t => t.IsWord("FROM"));
                    if (from > 1) nodes.RemoveRange(1, from - 1); // DELETE * FROM / DELETE T.* FROM
                }
                if (first == "CREATE")
                {
                    // The WITH options (PRIMARY, DISALLOW NULL, IGNORE NULL) are dropped, so they
                    // are not enforced as Jet enforces them. SQLite also keeps index names in one
                    // namespace for the whole database, while Jet keeps them per table, and DROP
                    // INDEX ignores the ON table part.
                    int with = nodes.FindIndex(t => t.IsWord("WITH")); // CREATE INDEX … WITH PRIMARY / DISALLOW NULL
                    if (with > 0) nodes.RemoveRange(with, nodes.Count - with);
                }
                statement.IsInsert = first == "INSERT";
                statement.IsSelect = first == "SELECT" || nodes[0].Kind == JetTokenKind.Group;
                statement.Sql.Add(EmitSequence(nodes, statement));
            }
            return statement;
        }

        /// <summary>A saved query with parameters, read in FROM like a table, is put in as a subquery; its parameters join
        /// the statement's (one name = one parameter).</summary>
        private static void Inline(List<JetToken> nodes, JetStatement statement, Func<string, string> savedQuery, int depth)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                var t = nodes[i];
                if (t.Kind == JetTokenKind.Group) { Inline(t.Items, statement, savedQuery, depth); continue; }
                if (depth > 8 || i == 0 || (t.Kind != JetTokenKind.Word && t.Kind != JetTokenKind.Bracket)
                    || !(nodes[i - 1].IsWord("FROM") || nodes[i - 1].IsWord("JOIN") || nodes[i - 1].IsSymbol(","))
                    || (i + 1 < nodes.Count && (nodes[i + 1].IsSymbol(".") || nodes[i + 1].Kind == JetTokenKind.Group)))
                    continue;
                string body = savedQuery(t.Text);
                if (body == null) continue;
                var tokens = Tokenize(body);
                while (tokens.Count > 0 && tokens[tokens.Count - 1].IsSymbol(";")) tokens.RemoveAt(tokens.Count - 1);
                if (tokens.Count > 0 && tokens[0].IsWord("PARAMETERS"))
                {
                    int semi = tokens.FindIndex(x => x.IsSymbol(";"));
                    if (semi < 0) throw new OleDbException("Syntax error in PARAMETER clause.");
                    ReadParameters(Group(tokens.GetRange(1, semi - 1)), statement);
                    tokens = tokens.GetRange(semi + 1, tokens.Count - semi - 1);
                }
                CollectParameters(tokens, statement);
                var inner = Group(tokens);
                Inline(inner, statement, savedQuery, depth + 1);
                nodes[i] = new JetToken { Kind = JetTokenKind.Group, Items = inner };
                bool aliased = i + 1 < nodes.Count && (nodes[i + 1].IsWord("AS") || nodes[i + 1].Kind == JetTokenKind.Bracket
                                                       || (nodes[i + 1].Kind == JetTokenKind.Word && !Keywords.Contains(nodes[i + 1].Text)));
                if (!aliased) nodes.Insert(++i, new JetToken { Kind = JetTokenKind.Raw, Text = Quote(t.Text) });
            }
        }

        private static void ReadParameters(List<JetToken> declarations, JetStatement statement)
        {
            foreach (var declaration in Split(declarations))
            {
                if (declaration.Count == 0) continue;
                string name = Normalize(declaration[0].Text);
                if (statement.ParamNames.Contains(name, StringComparer.OrdinalIgnoreCase)) continue;
                statement.ParamNames.Add(name);
                statement.ParamTypes.Add(declaration.Count > 1 ? declaration[1].Upper : null);
            }
        }

        private static string Normalize(string name) => name.StartsWith("@") ? name : "@" + name;

        private static void CollectParameters(List<JetToken> tokens, JetStatement statement)
        {
            foreach (var t in tokens)
            {
                if (t.Kind == JetTokenKind.Identity) statement.UsesIdentity = true;
                if (t.Kind != JetTokenKind.Param) continue;
                string name = Normalize(t.Text);
                if (!statement.ParamNames.Contains(name, StringComparer.OrdinalIgnoreCase))
                {
                    statement.ParamNames.Add(name);
                    statement.ParamTypes.Add(null);
                }
            }
        }

        private static List<List<JetToken>> Split(List<JetToken> nodes)
        {
            var parts = new List<List<JetToken>> { new List<JetToken>() };
            foreach (var t in nodes)
            {
                if (t.IsSymbol(",")) parts.Add(new List<JetToken>());
                else parts[parts.Count - 1].Add(t);
            }
            return parts;
        }

        #region DDL

        private static void TranslateCreateTable(List<JetToken> nodes, JetStatement statement)
        {
            if (nodes.Count < 4 || nodes[3].Kind != JetTokenKind.Group) throw new OleDbException("Syntax error in CREATE TABLE statement.");
            var columns = Split(nodes[3].Items).Select(c => ColumnDefinition(c, statement));
            if (statement.Isam != null) statement.Target = statement.Isam.TableName(nodes[2].Text);
            string table = statement.Isam != null ? Quote(statement.Target) : Emit(nodes[2], statement);
            statement.Sql.Add("CREATE TABLE " + table + " (" + string.Join(", ", columns) + ")");
        }

        private static void TranslateAlterTable(List<JetToken> nodes, JetStatement statement)
        {
            if (nodes.Count < 5) throw new OleDbException("Syntax error in ALTER TABLE statement.");
            string table = Emit(nodes[2], statement);
            string action = nodes[3].Upper;
            var rest = nodes.Skip(nodes[4].IsWord("COLUMN") ? 5 : 4).ToList();
            // ADD CONSTRAINT and ADD PRIMARY KEY fall through to the syntax error below, whereas
            // Jet adds the constraint.
            if (action == "ADD" && !rest[0].IsWord("CONSTRAINT") && !rest[0].IsWord("PRIMARY"))
            {
                foreach (var column in Split(rest))
                    statement.Sql.Add("ALTER TABLE " + table + " ADD COLUMN " + ColumnDefinition(column, statement));
            }
            else if (action == "ALTER")
            {
                statement.Kind = JetStatementKind.AlterColumn;
                statement.Name = nodes[2].Text;
                statement.Column = rest[0].Text;
                statement.ColumnType = ColumnType(rest, statement);
            }
            else if (action == "DROP")
                statement.Sql.Add("ALTER TABLE " + table + " DROP COLUMN " + Emit(rest[0], statement));
            else throw new OleDbException("Syntax error in ALTER TABLE statement.");
        }

        /// <summary>One column of a Jet CREATE TABLE / ALTER TABLE, with its Jet type given as a SQLite declared type that
        /// keeps Jet's meaning (the reader maps it back: Long → Int32, Currency → Decimal, Bit → Boolean …); text columns
        /// compare without case, as Jet does.</summary>
        private static string ColumnDefinition(List<JetToken> definition, JetStatement statement) =>
            Emit(definition[0], statement) + " " + ColumnType(definition, statement);

        private static string ColumnType(List<JetToken> definition, JetStatement statement)
        {
            if (definition.Count < 2) throw new OleDbException("Syntax error in field definition.");
            var sb = new StringBuilder();
            int i = 2;
            string size = i < definition.Count && definition[i].Kind == JetTokenKind.Group ? Emit(definition[i++], statement) : null;
            bool autoIncrement = false;
            string type = SqliteType(definition[1].Upper, size, ref autoIncrement);
            // The seed and increment of COUNTER(seed, increment) are dropped, so numbering starts
            // at 1 and steps by 1, where Jet uses the given values.
            if (autoIncrement && size != null && size.Contains(",")) size = null; // COUNTER(seed, increment)
            sb.Append(type);
            var rest = definition.Skip(i).ToList();
            if (autoIncrement)
            {
                int pk = rest.FindIndex(t => t.IsWord("PRIMARY"));
                if (pk >= 0) rest.RemoveRange(pk, Math.Min(2, rest.Count - pk));
            }
            if (rest.Count > 0) sb.Append(' ').Append(EmitSequence(rest, statement));
            return sb.ToString();
        }

        internal static string SqliteType(string jetType, string size, ref bool autoIncrement)
        {
            switch (jetType)
            {
                case "AUTOINCREMENT": case "COUNTER": case "IDENTITY":
                    autoIncrement = true;
                    return "INTEGER PRIMARY KEY AUTOINCREMENT";
                case "LONG": case "INT": case "INTEGER": case "INTEGER4":
                    return "INTEGER";
                case "SHORT": case "SMALLINT": case "INTEGER2":
                    return "SMALLINT";
                case "BYTE": case "TINYINT": case "INTEGER1":
                    return "TINYINT";
                case "CURRENCY": case "MONEY":
                    return "CURRENCY";
                case "BIT": case "YESNO": case "LOGICAL": case "LOGICAL1": case "BOOLEAN":
                    return "BIT";
                case "NUMBER": case "DOUBLE": case "FLOAT": case "FLOAT8": case "IEEEDOUBLE":
                    return "DOUBLE";
                case "SINGLE": case "REAL": case "FLOAT4": case "IEEESINGLE":
                    return "REAL";
                case "DATETIME": case "DATE": case "TIME": case "TIMESTAMP":
                    return "DATETIME";
                case "DECIMAL": case "NUMERIC": case "DEC":
                    return "DECIMAL" + size;
                case "TEXT": case "VARCHAR": case "CHAR": case "CHARACTER": case "STRING": case "ALPHANUMERIC": case "NVARCHAR": case "NCHAR":
                    // SQLite does not enforce the size, so a longer text is stored where Jet
                    // refuses it as too large for the field. NOCASE folds only ASCII letters,
                    // unlike Jet's case-insensitive comparison of all letters.
                    return "VARCHAR" + (size ?? "(255)") + " COLLATE NOCASE";
                case "MEMO": case "LONGTEXT": case "NOTE": case "LONGCHAR": case "NTEXT":
                    return "LONGTEXT COLLATE NOCASE";
                case "BINARY": case "VARBINARY": case "LONGBINARY": case "IMAGE": case "OLEOBJECT": case "GENERAL":
                    return "BLOB";
                case "GUID": case "UNIQUEIDENTIFIER":
                    return "GUID";
                default:
                    return jetType + size;
            }
        }

        /// <summary>The .NET type that a Jet column type gives in a reader (null: not a Jet type).</summary>
        internal static Type ClrType(string declaredType)
        {
            if (string.IsNullOrEmpty(declaredType)) return null;
            string type = declaredType.ToUpperInvariant();
            int paren = type.IndexOfAny(new[] { '(', ' ' });
            if (paren > 0) type = type.Substring(0, paren);
            switch (type)
            {
                case "INTEGER": case "INT": case "LONG": case "COUNTER": case "AUTOINCREMENT": return typeof(int);
                case "SMALLINT": case "SHORT": return typeof(short);
                case "TINYINT": case "BYTE": return typeof(byte);
                case "BIGINT": return typeof(long);
                case "CURRENCY": case "MONEY": case "DECIMAL": case "NUMERIC": return typeof(decimal);
                case "BIT": case "YESNO": case "LOGICAL": case "BOOLEAN": return typeof(bool);
                case "DOUBLE": case "FLOAT": case "NUMBER": return typeof(double);
                case "REAL": case "SINGLE": return typeof(float);
                case "DATETIME": case "DATE": case "TIME": case "TIMESTAMP": return typeof(DateTime);
                case "VARCHAR": case "TEXT": case "CHAR": case "LONGTEXT": case "MEMO": case "NOTE": case "NVARCHAR": case "STRING": return typeof(string);
                case "BLOB": return typeof(byte[]);
                case "GUID": return typeof(Guid);
                default: return null;
            }
        }

        #endregion

        #region Expressions

        private static bool IsSelectGroup(JetToken t) =>
            t.Kind == JetTokenKind.Group && t.Items.Count > 0
            && (t.Items[0].IsWord("SELECT") || (IsSelectGroup(t.Items[0]) && (t.Items.Count == 1 || t.Items[1].IsWord("UNION") || t.Items[1].IsWord("ORDER"))));

        /// <summary>Emits one level of tokens: Jet's TOP, parenthesised members of a UNION and the operators + and &amp;
        /// are rewritten here; the tokens themselves in Emit.</summary>
        private static string EmitSequence(List<JetToken> input, JetStatement statement)
        {
            var nodes = new List<JetToken>(input);

            // (SELECT …) UNION (SELECT …) and ((…) UNION ALL (…)) ORDER BY …: SQLite takes no parenthesised members.
            for (int i = 0; i < nodes.Count; i++)
            {
                if (!IsSelectGroup(nodes[i])) continue;
                bool afterUnion = i > 0 && (nodes[i - 1].IsWord("UNION") || (nodes[i - 1].IsWord("ALL") && i > 1 && nodes[i - 2].IsWord("UNION")));
                bool statementStart = i == 0 && (nodes.Count == 1 || nodes[1].IsWord("UNION") || nodes[1].IsWord("ORDER"));
                if (afterUnion || statementStart) nodes.Insert(i++, Raw("SELECT * FROM"));
            }

            // SELECT [DISTINCT] TOP n … → SELECT … LIMIT n (before a following UNION of this level).
            for (int i = 0; i < nodes.Count; i++)
            {
                if (!nodes[i].IsWord("SELECT")) continue;
                int top = i + 1;
                if (top < nodes.Count && (nodes[top].IsWord("DISTINCT") || nodes[top].IsWord("DISTINCTROW"))) top++;
                if (top + 1 >= nodes.Count || !nodes[top].IsWord("TOP") || nodes[top + 1].Kind != JetTokenKind.Number) continue;
                string limit = nodes[top + 1].Text;
                // PERCENT is dropped, so TOP 10 PERCENT returns 10 rows instead of Jet's tenth of
                // the rows. LIMIT also stops at exactly n rows, while Jet's TOP also returns rows
                // tied with the last one on the ORDER BY.
                nodes.RemoveRange(top, nodes.Count > top + 2 && nodes[top + 2].IsWord("PERCENT") ? 3 : 2);
                int end = nodes.FindIndex(top, t => t.IsWord("UNION"));
                nodes.Insert(end < 0 ? nodes.Count : end, Raw("LIMIT " + limit));
            }

            // Aliases of C*() conversions keep Jet's column type (CCur(0) AS AmountPaid → Decimal).
            for (int i = 0; i + 3 < nodes.Count; i++)
            {
                if (nodes[i].Kind == JetTokenKind.Word && nodes[i + 1].Kind == JetTokenKind.Group && nodes[i + 2].IsWord("AS")
                    && FunctionTypes.TryGetValue(nodes[i].Text, out Type type))
                    statement.AliasTypes[nodes[i + 3].Text] = type;
            }

            // Jet's functions → SQLite's (built in, or registered in JetFunctions).
            for (int i = 0; i < nodes.Count; i++)
            {
                if (IsFunctionCall(nodes, i) && Functions.TryGetValue(nodes[i].Text, out string name))
                    nodes[i] = new JetToken { Kind = JetTokenKind.Word, Text = name, Start = nodes[i].Start, End = nodes[i].End };
            }

            var sb = new StringBuilder();
            int pos = 0;
            while (pos < nodes.Count)
            {
                string text;
                if (StartsOperand(nodes, pos))
                {
                    int start = pos;
                    var expr = ParseExpression(nodes, ref pos, 0);
                    text = expr.HasJetOperator ? expr.Emit(statement) : string.Join(" ", nodes.Skip(start).Take(pos - start).Select(t => Emit(t, statement)));
                }
                else text = Emit(nodes[pos++], statement);
                if (sb.Length > 0) sb.Append(' ');
                sb.Append(text);
            }
            return sb.ToString();
        }

        private static JetToken Raw(string text) => new JetToken { Kind = JetTokenKind.Raw, Text = text };

        private static bool IsFunctionCall(List<JetToken> nodes, int i) =>
            nodes[i].Kind == JetTokenKind.Word && i + 1 < nodes.Count && nodes[i + 1].Kind == JetTokenKind.Group
            && (!Keywords.Contains(nodes[i].Text) || nodes[i].IsWord("LEFT") || nodes[i].IsWord("RIGHT"));

        private static bool IsAtom(List<JetToken> nodes, int i)
        {
            if (i >= nodes.Count) return false;
            var t = nodes[i];
            switch (t.Kind)
            {
                case JetTokenKind.Word: return IsFunctionCall(nodes, i) || !Keywords.Contains(t.Text);
                case JetTokenKind.Symbol: return false;
                case JetTokenKind.Raw: return !t.Text.StartsWith("SELECT") && !t.Text.StartsWith("LIMIT");
                default: return true;
            }
        }

        private static bool StartsOperand(List<JetToken> nodes, int i) =>
            IsAtom(nodes, i) || ((nodes[i].IsSymbol("-") || nodes[i].IsSymbol("+")) && i + 1 < nodes.Count && StartsOperand(nodes, i + 1));

        private static int Precedence(JetToken t)
        {
            if (t.Kind == JetTokenKind.Word) return t.IsWord("MOD") ? 3 : -1;
            if (t.Kind != JetTokenKind.Symbol) return -1;
            switch (t.Text)
            {
                case "&": return 1;
                case "+": case "-": return 2;
                case "\\": return 4;
                case "*": case "/": return 5;
                default: return -1;
            }
        }

        private sealed class Expr
        {
            public List<JetToken> Atom;
            public string Op;
            public Expr Left, Right;

            public bool HasJetOperator => Op == "+" || Op == "&" || Op == "/" || (Left?.HasJetOperator ?? false) || (Right?.HasJetOperator ?? false);

            public string Emit(JetStatement statement)
            {
                if (Atom != null) return string.Join(" ", Atom.Select(t => JetSql.Emit(t, statement)));
                if (Left == null) return Op + " " + Right.Emit(statement);
                string l = Left.Emit(statement), r = Right.Emit(statement);
                switch (Op.ToUpperInvariant())
                {
                    case "+": return "jet_add(" + l + ", " + r + ")";
                    case "&": return "jet_cat(" + l + ", " + r + ")";
                    case "MOD": return "(" + l + " % " + r + ")";
                    // Jet's \ first rounds both operands to whole numbers, so 7.6 \ 2 is 8 \ 2 =
                    // 4. This cast only truncates the quotient, so 3.8 gives 3.
                    case "\\": return "CAST((" + l + ") / (" + r + ") AS INTEGER)";
                    // Division by zero yields Null in SQLite, here and for \, where Jet raises a
                    // division-by-zero error.
                    case "/": return "(CAST(" + l + " AS REAL) / " + r + ")";
                    default: return "(" + l + " " + Op + " " + r + ")";
                }
            }
        }

        private static Expr ParseExpression(List<JetToken> nodes, ref int pos, int minPrecedence)
        {
            Expr left = ParseUnary(nodes, ref pos);
            while (pos < nodes.Count)
            {
                int precedence = Precedence(nodes[pos]);
                if (precedence < 0 || precedence < minPrecedence || pos + 1 >= nodes.Count || !StartsOperand(nodes, pos + 1)) break;
                string op = nodes[pos++].Text;
                Expr right = ParseExpression(nodes, ref pos, precedence + 1);
                left = new Expr { Op = op, Left = left, Right = right };
            }
            return left;
        }

        private static Expr ParseUnary(List<JetToken> nodes, ref int pos)
        {
            if (nodes[pos].IsSymbol("-") || nodes[pos].IsSymbol("+"))
            {
                string op = nodes[pos++].Text;
                return new Expr { Op = op, Right = ParseUnary(nodes, ref pos) };
            }
            int start = pos;
            if (IsFunctionCall(nodes, pos)) pos += 2;
            else
            {
                pos++;
                while (pos + 1 < nodes.Count && nodes[pos].IsSymbol(".") && nodes[start].Kind != JetTokenKind.Group)
                    pos += 2; // Table.Column, T.[Column], T.*
            }
            return new Expr { Atom = nodes.GetRange(start, pos - start) };
        }

        /// <summary>Emits one token (a group with its contents).</summary>
        private static string Emit(JetToken t, JetStatement statement)
        {
            switch (t.Kind)
            {
                case JetTokenKind.Group:
                    return "(" + EmitSequence(t.Items, statement) + ")";
                case JetTokenKind.Raw:
                    return t.Text;
                case JetTokenKind.String:
                    return "'" + t.Text.Replace("'", "''") + "'";
                case JetTokenKind.Bracket:
                    // [Table.Column] in one pair of brackets is Table.Column to Jet ([file.csv] is a table of the text driver).
                    if (statement.Isam != null) return Quote(t.Text);
                    return string.Join(".", t.Text.Split('.').Select(p => Quote(p.Trim())));
                case JetTokenKind.Date:
                    return "'" + ParseDate(t.Text).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                case JetTokenKind.Param:
                    return "@jp" + statement.ParamNames.FindIndex(p => string.Equals(p, Normalize(t.Text), StringComparison.OrdinalIgnoreCase));
                case JetTokenKind.Identity:
                    return "@jid";
                case JetTokenKind.Word:
                    if (t.IsWord("TRUE")) return "-1";
                    if (t.IsWord("FALSE")) return "0";
                    return t.Text;
                default:
                    return t.Text;
            }
        }

        internal static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        internal static DateTime ParseDate(string text)
        {
            // Jet reads #…# literals as US dates (m/d/yyyy), else as the other forms it knows.
            if (DateTime.TryParse(text, CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.AllowWhiteSpaces, out DateTime date)
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out date)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out date))
                return date;
            throw new OleDbException("Syntax error in date in query expression '#" + text + "#'.");
        }

        #endregion
    }
}
