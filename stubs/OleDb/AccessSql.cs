// Stand-in for the Access (ACE/Jet) SQL dialect and its functions, part of the System.Data.OleDb stand-in
// (see OleDb.cs): translates the Access SQL of MagicForms into SQLite SQL where SQLite lacks what it uses,
// and no more, and registers the Access functions SQLite lacks as SQLite functions (Mono.Data.Sqlite).
//
// Rewrites (string literals and [bracketed names] are left alone):
//   a & b                     -> COALESCE(a,'') || COALESCE(b,'')     (Null joins as empty text)
//   text + 'x' / 'x' + text   -> text || 'x'                          ('+' next to a text literal joins text)
//   IIF(c, a, b) / IIF(c, a)  -> CASE WHEN c THEN a ELSE b END / ... ELSE NULL END
//   ISNULL(x)                 -> (x IS NULL)
//   LEFT(t, n) / RIGHT(t, n)  -> ACCESS_LEFT(t, n) / ACCESS_RIGHT(t, n)   (LEFT/RIGHT are SQLite keywords)
//   =4AND                     -> =4 AND                               (a number glued to the next keyword)
//   #date#                    -> 'yyyy-MM-dd' (or 'yyyy-MM-dd HH:mm:ss'), the text form the dates are stored in
//   [<file.accdb>; Pwd=..].T  -> accdbN.T, the file being ATTACHed as accdbN
// Functions registered: UCASE, FORMAT (dates, Access format codes), YEAR, CSTR, ACCESS_LEFT, ACCESS_RIGHT.
// '?' parameters, TRUE/FALSE, RIGHT JOIN and joins nested in parentheses run in SQLite as they are; names
// are case-insensitive there; text compares without regard to case through the schema's COLLATE NOCASE.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class AccessSql
    {
        internal sealed class Translation
        {
            public string Sql;
            /// <summary>schema alias -> Access file path (as written in the query)</summary>
            public readonly List<KeyValuePair<string, string>> Attached = new List<KeyValuePair<string, string>>();
            /// <summary>result columns that are the literals True/False (Access gives them as Yes/No)</summary>
            public readonly HashSet<string> BooleanColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        }

        // A hidden literal: \u0001<index>\u0002
        private const string Lit = "\u0001\\d+\u0002";
        // An operand of & and +: a function call or parenthesised group, a hidden literal, a (dotted) name or number.
        private const string Primary =
            @"(?:(?<![\w.])\w+\s*)?\((?>[^()]+|\((?<d>)|\)(?<-d>))*(?(d)(?!))\)" +
            "|" + Lit + @"(?:\.(?:\w+|" + Lit + "))*" +
            @"|(?<![\w.])[\w.]+";

        private static readonly Regex Ampersand = new Regex(
            "(?<a>" + Primary + @")\s*&\s*(?<b>" + Primary + ")", RegexOptions.Compiled);

        public static Translation Translate(string accessSql)
        {
            var result = new Translation();
            var literals = new List<string>();
            string sql = Hide(accessSql ?? string.Empty, literals, result);

            // True/False result columns
            foreach (Match m in Regex.Matches(sql, @"\b(?:true|false)\s+as\s*(?:(?<n>\w+)|\u0001(?<i>\d+)\u0002)", RegexOptions.IgnoreCase))
            {
                string name = m.Groups["n"].Success ? m.Groups["n"].Value : literals[int.Parse(m.Groups["i"].Value)];
                result.BooleanColumns.Add(name.Trim('[', ']'));
            }

            // Access ends a number where a letter begins ("MembID =4AND ..."); SQLite needs the space
            sql = Regex.Replace(sql, @"(?<![\w.])(\d+(?:\.\d+)?)(?=(?:AND|OR|ORDER|GROUP|UNION)\b)", "$1 ", RegexOptions.IgnoreCase);

            sql = RewriteCalls(sql, "IIF", args =>
                "(CASE WHEN " + args[0] + " THEN " + args[1] + " ELSE " + (args.Count > 2 ? args[2] : "NULL") + " END)");
            sql = RewriteCalls(sql, "ISNULL", args => "((" + args[0] + ") IS NULL)");
            sql = RewriteCalls(sql, "LEFT", args => "ACCESS_LEFT(" + string.Join(",", args) + ")");
            sql = RewriteCalls(sql, "RIGHT", args => "ACCESS_RIGHT(" + string.Join(",", args) + ")");

            // '+' beside a text literal joins text
            sql = Regex.Replace(sql, @"\+(?=\s*" + Lit + ")", m => IsText(sql, m.Index + 1, literals, true) ? "||" : "+");
            sql = Regex.Replace(sql, "(?<=" + Lit + @"\s*)\+", m => IsText(sql, m.Index, literals, false) ? "||" : "+");

            // & joins text, Null as empty
            string before;
            do
            {
                before = sql;
                sql = Ampersand.Replace(sql, m => Coalesce(m.Groups["a"].Value) + "||" + Coalesce(m.Groups["b"].Value));
            } while (sql != before && sql.IndexOf('&') >= 0);

            result.Sql = Unhide(sql, literals);
            return result;
        }

        private static string Coalesce(string operand)
        {
            return operand.StartsWith("COALESCE(", StringComparison.Ordinal) && operand.EndsWith(",'')", StringComparison.Ordinal)
                ? operand : "COALESCE(" + operand + ",'')";
        }

        private static bool IsText(string sql, int from, List<string> literals, bool forward)
        {
            Match m = forward ? Regex.Match(sql.Substring(from), @"^\s*\u0001(\d+)\u0002")
                              : Regex.Match(sql.Substring(0, from), @"\u0001(\d+)\u0002\s*$");
            return m.Success && literals[int.Parse(m.Groups[1].Value)].StartsWith("'", StringComparison.Ordinal);
        }

        /// <summary>Replaces string literals, [names] and #dates# by \u0001n\u0002, noting [file; Pwd=].Table references.</summary>
        private static string Hide(string sql, List<string> literals, Translation result)
        {
            var sb = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int end;
                string literal = null;
                if (c == '\'' || c == '"')
                {
                    end = i + 1;
                    while (end < sql.Length && !(sql[end] == c && (end + 1 >= sql.Length || sql[end + 1] != c)))
                        end += sql[end] == c ? 2 : 1;
                    string body = sql.Substring(i + 1, Math.Min(end, sql.Length) - i - 1).Replace(new string(c, 2), c.ToString());
                    literal = "'" + body.Replace("'", "''") + "'";
                }
                else if (c == '[')
                {
                    end = sql.IndexOf(']', i);
                    if (end < 0) end = sql.Length;
                    string body = sql.Substring(i + 1, end - i - 1);
                    if (Regex.IsMatch(body, @"\.(accdb|mdb)\s*(;|$)", RegexOptions.IgnoreCase) && end + 1 < sql.Length && sql[end + 1] == '.')
                    {
                        string file = body.Split(';')[0].Trim();
                        string alias = null;
                        foreach (var a in result.Attached)
                            if (a.Value == file) alias = a.Key;
                        if (alias == null)
                        {
                            alias = "accdb" + (result.Attached.Count + 1);
                            result.Attached.Add(new KeyValuePair<string, string>(alias, file));
                        }
                        sb.Append(alias);
                        i = end + 1;
                        continue;
                    }
                    literal = "[" + body + "]";
                }
                else if (c == '#')
                {
                    end = sql.IndexOf('#', i + 1);
                    DateTime date;
                    if (end > 0 && TryParseAccessDate(sql.Substring(i + 1, end - i - 1), out date))
                        literal = "'" + StoredDate(date) + "'";
                    else
                        end = i;
                }
                else
                {
                    end = i;
                }

                if (literal == null)
                {
                    sb.Append(c);
                    i++;
                }
                else
                {
                    sb.Append('\u0001').Append(literals.Count).Append('\u0002');
                    literals.Add(literal);
                    i = end + 1;
                }
            }
            return sb.ToString();
        }

        private static string Unhide(string sql, List<string> literals)
        {
            return Regex.Replace(sql, @"\u0001(\d+)\u0002", m => literals[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>Access date literals are month first (#11/25/2020#) or use month names (#05-Jun-2025#).</summary>
        private static bool TryParseAccessDate(string text, out DateTime date)
        {
            string[] formats = { "M/d/yyyy", "M/d/yyyy H:m:s", "M/d/yyyy h:m:s tt", "yyyy-M-d", "yyyy-M-d H:m:s", "yyyy/M/d",
                                 "d-MMM-yyyy", "d MMM yyyy", "d-MMMM-yyyy", "MMM d, yyyy", "M-d-yyyy" };
            return DateTime.TryParseExact(text.Trim(), formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        /// <summary>The text form dates are stored in (read back as DateTime by Mono.Data.Sqlite).</summary>
        internal static string StoredDate(DateTime date)
        {
            return date.TimeOfDay == TimeSpan.Zero
                ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                : date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>Rewrites every call NAME( args ) (any letter case, not part of a longer name) with the given function of its arguments.</summary>
        private static string RewriteCalls(string sql, string name, Func<List<string>, string> rewrite)
        {
            var call = new Regex(@"(?<![\w.\u0002])" + name + @"\s*\(", RegexOptions.IgnoreCase);
            int start = 0;
            Match m;
            while ((m = call.Match(sql, start)).Success)
            {
                int open = m.Index + m.Length - 1;
                int depth = 0, close = -1;
                var args = new List<string>();
                int argStart = open + 1;
                for (int j = open; j < sql.Length; j++)
                {
                    char c = sql[j];
                    if (c == '(') depth++;
                    else if (c == ')')
                    {
                        depth--;
                        if (depth == 0) { close = j; break; }
                    }
                    else if (c == ',' && depth == 1)
                    {
                        args.Add(sql.Substring(argStart, j - argStart).Trim());
                        argStart = j + 1;
                    }
                }
                if (close < 0) break;
                args.Add(sql.Substring(argStart, close - argStart).Trim());
                // inner calls first
                for (int k = 0; k < args.Count; k++)
                    args[k] = RewriteCalls(args[k], name, rewrite);
                string replacement = rewrite(args);
                sql = sql.Substring(0, m.Index) + replacement + sql.Substring(close + 1);
                start = m.Index + replacement.Length;
            }
            return sql;
        }
    }

    /// <summary>The Access functions the program's queries call that SQLite lacks.</summary>
    internal static class AccessFunctions
    {
        private static bool registered;
        private static readonly object gate = new object();

        public static void Register()
        {
            lock (gate)
            {
                if (registered) return;
                SqliteFunction.RegisterFunction(typeof(UCaseFunction));
                SqliteFunction.RegisterFunction(typeof(FormatFunction));
                SqliteFunction.RegisterFunction(typeof(YearFunction));
                SqliteFunction.RegisterFunction(typeof(CStrFunction));
                SqliteFunction.RegisterFunction(typeof(LeftFunction));
                SqliteFunction.RegisterFunction(typeof(RightFunction));
                registered = true;
            }
        }

        internal static bool IsNull(object value)
        {
            return value == null || value is DBNull;
        }

        internal static string Text(object value)
        {
            if (value is double) return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is byte[]) return Encoding.UTF8.GetString((byte[])value);
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>A date as stored (text), or as a number of days since 30/12/1899 as Access keeps it.</summary>
        internal static bool TryDate(object value, out DateTime date)
        {
            date = DateTime.MinValue;
            if (value is DateTime) { date = (DateTime)value; return true; }
            if (value is long || value is double)
            {
                date = DateTime.FromOADate(System.Convert.ToDouble(value));
                return true;
            }
            string text = Text(value).Trim();
            string[] formats = { "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss",
                                 "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyyMMddHHmmss", "yyyyMMdd" };
            return DateTime.TryParseExact(text, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        /// <summary>Access/VBA format codes to .NET: d dd ddd dddd, m mm mmm mmmm (month), yy yyyy, h hh, n nn (minutes), s ss, am/pm.</summary>
        internal static string FormatDate(DateTime date, string format)
        {
            switch (format.Trim().ToLowerInvariant())
            {
                case "short date": return date.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
                case "medium date": return date.ToString("dd-MMM-yy", CultureInfo.InvariantCulture);
                case "long date": return date.ToString("dddd, MMMM d, yyyy", CultureInfo.InvariantCulture);
                case "general date": return date.ToString(date.TimeOfDay == TimeSpan.Zero ? "d" : "G");
            }
            var sb = new StringBuilder();
            int i = 0;
            while (i < format.Length)
            {
                char c = char.ToLowerInvariant(format[i]);
                int run = 1;
                while (i + run < format.Length && char.ToLowerInvariant(format[i + run]) == c) run++;
                switch (c)
                {
                    case 'd': sb.Append(run == 1 ? date.Day.ToString() : run == 2 ? date.ToString("dd") : run == 3 ? date.ToString("ddd", CultureInfo.InvariantCulture) : date.ToString("dddd", CultureInfo.InvariantCulture)); break;
                    case 'm': sb.Append(run == 1 ? date.Month.ToString() : run == 2 ? date.ToString("MM") : run == 3 ? date.ToString("MMM", CultureInfo.InvariantCulture) : date.ToString("MMMM", CultureInfo.InvariantCulture)); break;
                    case 'y': sb.Append(run <= 2 ? date.ToString("yy") : date.ToString("yyyy")); break;
                    case 'h': sb.Append(run == 1 ? date.Hour.ToString() : date.ToString("HH")); break;
                    case 'n': sb.Append(run == 1 ? date.Minute.ToString() : date.ToString("mm")); break;
                    case 's': sb.Append(run == 1 ? date.Second.ToString() : date.ToString("ss")); break;
                    // as in Access, '/' and ':' are the date and time separators of the regional settings
                    case '/': sb.Append(CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator[0], run); break;
                    case ':': sb.Append(CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator[0], run); break;
                    default: sb.Append(format, i, run); break;
                }
                i += run;
            }
            return sb.ToString();
        }
    }

    [SqliteFunction(Name = "UCASE", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class UCaseFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return AccessFunctions.IsNull(args[0]) ? (object)DBNull.Value : AccessFunctions.Text(args[0]).ToUpperInvariant();
        }
    }

    [SqliteFunction(Name = "FORMAT", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class FormatFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (AccessFunctions.IsNull(args[0])) return DBNull.Value;
            string format = AccessFunctions.IsNull(args[1]) ? string.Empty : AccessFunctions.Text(args[1]);
            DateTime date;
            if (!(args[0] is string) && !(args[0] is DateTime))
            {
                double number = System.Convert.ToDouble(args[0], CultureInfo.InvariantCulture);
                return format.Length == 0 ? AccessFunctions.Text(args[0]) : number.ToString(format, CultureInfo.InvariantCulture);
            }
            if (AccessFunctions.TryDate(args[0], out date))
                return format.Length == 0 ? AccessFunctions.Text(args[0]) : AccessFunctions.FormatDate(date, format);
            return AccessFunctions.Text(args[0]);
        }
    }

    [SqliteFunction(Name = "YEAR", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class YearFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            DateTime date;
            if (AccessFunctions.IsNull(args[0]) || !AccessFunctions.TryDate(args[0], out date)) return DBNull.Value;
            return (long)date.Year;
        }
    }

    [SqliteFunction(Name = "CSTR", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class CStrFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return AccessFunctions.IsNull(args[0]) ? (object)DBNull.Value : AccessFunctions.Text(args[0]);
        }
    }

    [SqliteFunction(Name = "ACCESS_LEFT", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class LeftFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (AccessFunctions.IsNull(args[0])) return DBNull.Value;
            string text = AccessFunctions.Text(args[0]);
            int n = (int)Math.Max(0, Math.Min(text.Length, System.Convert.ToInt64(args[1])));
            return text.Substring(0, n);
        }
    }

    [SqliteFunction(Name = "ACCESS_RIGHT", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class RightFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (AccessFunctions.IsNull(args[0])) return DBNull.Value;
            string text = AccessFunctions.Text(args[0]);
            int n = (int)Math.Max(0, Math.Min(text.Length, System.Convert.ToInt64(args[1])));
            return text.Substring(text.Length - n);
        }
    }
}
