// Part of the stand-in for System.Data.OleDb and the Jet engine: Jet's SQL functions and operators that SQLite lacks,
// registered as SQLite functions (JetSql renames IsNull → jet_isnull, CCur → jet_ccur …, + → jet_add, & → jet_cat).
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetFunctions
    {
        private static bool registered;

        internal static void Register()
        {
            if (registered) return;
            registered = true;
            foreach (var type in typeof(JetFunctions).GetNestedTypes(Reflection.BindingFlags.NonPublic))
                if (typeof(SqliteFunction).IsAssignableFrom(type)) SqliteFunction.RegisterFunction(type);
        }

        private static bool IsNull(object value) => value == null || value is DBNull;
        private static bool IsNumber(object value) => value is long || value is double || value is int || value is decimal;

        private static bool TryNumber(object value, out double number)
        {
            number = 0;
            if (IsNumber(value)) { number = Convert.ToDouble(value, CultureInfo.InvariantCulture); return true; }
            return value is string s && double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out number);
        }

        private static object Number(double value)
        {
            if (Math.Abs(value) < 9e15 && value == Math.Floor(value)) return (long)value;
            return value;
        }

        internal static string Text(object value)
        {
            if (value is double d) return d.ToString("R", CultureInfo.CurrentCulture);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>Jet's +: Null if either side is Null; two texts are joined; otherwise a sum.</summary>
        [SqliteFunction(Name = "jet_add", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class JetAdd : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                object a = args[0], b = args[1];
                if (IsNull(a) || IsNull(b)) return DBNull.Value;
                if (a is string && b is string) return (string)a + (string)b;
                if (a is long la && b is long lb) return la + lb;
                if (TryNumber(a, out double x) && TryNumber(b, out double y)) return x + y;
                return Text(a) + Text(b);
            }
        }

        /// <summary>Jet's &amp;: joins as text, a Null side counts as "" (Null only when both are Null).</summary>
        [SqliteFunction(Name = "jet_cat", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class JetCat : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[0]) && IsNull(args[1])) return DBNull.Value;
                return (IsNull(args[0]) ? string.Empty : Text(args[0])) + (IsNull(args[1]) ? string.Empty : Text(args[1]));
            }
        }

        /// <summary>Jet's IsNull(x): True (-1) or False (0).</summary>
        [SqliteFunction(Name = "jet_isnull", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class JetIsNull : SqliteFunction
        {
            public override object Invoke(object[] args) => IsNull(args[0]) ? -1L : 0L;
        }

        [SqliteFunction(Name = "jet_ccur", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class JetCCur : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[0])) return DBNull.Value;
                // Text that is not a number gives Null in this stub, where Jet's CCur fails with a
                // type mismatch error; the result also comes back as a whole long or a double, not
                // as a Currency (decimal) value.
                if (!TryNumber(args[0], out double x)) return DBNull.Value;
                return Number((double)Math.Round((decimal)x, 4, MidpointRounding.ToEven));
            }
        }

        [SqliteFunction(Name = "jet_clng", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class JetCLng : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                // A value beyond the Int32 range comes back as a 64-bit long here, where Jet's
                // CLng overflows; text that is not a number gives Null instead of Jet's type
                // mismatch error.
                if (IsNull(args[0]) || !TryNumber(args[0], out double x)) return DBNull.Value;
                return (long)Math.Round(x, MidpointRounding.ToEven);
            }
        }

        [SqliteFunction(Name = "jet_cdbl", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class JetCDbl : SqliteFunction
        {
            public override object Invoke(object[] args) => IsNull(args[0]) || !TryNumber(args[0], out double x) ? (object)DBNull.Value : x;
        }

        [SqliteFunction(Name = "jet_cstr", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class JetCStr : SqliteFunction
        {
            public override object Invoke(object[] args) => IsNull(args[0]) ? (object)DBNull.Value : Text(args[0]);
        }

        /// <summary>Jet's Val(x): the number at the start of the text (spaces ignored), 0 when there is none.</summary>
        [SqliteFunction(Name = "jet_val", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class JetVal : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[0])) return DBNull.Value;
                if (IsNumber(args[0])) return Convert.ToDouble(args[0], CultureInfo.InvariantCulture);
                // Hexadecimal and octal prefixes (&H, &O) are not read here, unlike Jet's Val, so
                // "&H10" gives 0 rather than 16.
                string s = Text(args[0]).Replace(" ", string.Empty).Replace("\t", string.Empty);
                for (int length = s.Length; length > 0; length--)
                {
                    if (double.TryParse(s.Substring(0, length), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent,
                                        CultureInfo.InvariantCulture, out double x))
                        return x;
                }
                return 0d;
            }
        }

        [SqliteFunction(Name = "jet_left", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class JetLeft : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[0])) return DBNull.Value;
                string s = Text(args[0]);
                int n = Convert.ToInt32(args[1], CultureInfo.InvariantCulture);
                return n >= s.Length ? s : s.Substring(0, n);
            }
        }

        [SqliteFunction(Name = "jet_right", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class JetRight : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[0])) return DBNull.Value;
                string s = Text(args[0]);
                int n = Convert.ToInt32(args[1], CultureInfo.InvariantCulture);
                return n >= s.Length ? s : s.Substring(s.Length - n);
            }
        }

        [SqliteFunction(Name = "jet_mid", Arguments = -1, FuncType = FunctionType.Scalar)]
        private sealed class JetMid : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[0])) return DBNull.Value;
                string s = Text(args[0]);
                int start = Convert.ToInt32(args[1], CultureInfo.InvariantCulture) - 1;
                if (start >= s.Length) return string.Empty;
                int length = args.Length > 2 ? Convert.ToInt32(args[2], CultureInfo.InvariantCulture) : s.Length;
                return s.Substring(start, Math.Min(length, s.Length - start));
            }
        }

        /// <summary>Jet's Round(x[, places]) rounds half to even.</summary>
        [SqliteFunction(Name = "jet_round", Arguments = -1, FuncType = FunctionType.Scalar)]
        private sealed class JetRound : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[0]) || !TryNumber(args[0], out double x)) return DBNull.Value;
                int places = args.Length > 1 ? Convert.ToInt32(args[1], CultureInfo.InvariantCulture) : 0;
                return Number((double)Math.Round((decimal)x, places, MidpointRounding.ToEven));
            }
        }
    }
}
