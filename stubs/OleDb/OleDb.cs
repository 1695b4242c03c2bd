// Stand-in for System.Data.OleDb (Microsoft.ACE.OLEDB.12.0 reading the Access databases Vmp.accdb and
// Vmpsys.accdb of Visual LIC). Mono's OleDb is not implemented and no Access engine runs on Linux, so the
// members MagicForms calls are declared here, compiled into the program's own assembly (they take precedence
// over System.Data's types, warning CS0436), and hand the work to SQLite through Mono.Data.Sqlite:
//  - the connection's Data Source (a Windows path, '\' taken as a separator, a drive letter dropped) names an
//    SQLite database file made from stubs/VisualLIC/Vmp.sql or Vmpsys.sql; the database password is not checked;
//  - the Access SQL of the program is translated (AccessSql.Translate) where SQLite lacks what it uses.
// Members: OleDbConnection(connection string) with DataSource; OleDbDataAdapter(sql, connection) with
// SelectCommand.Parameters.AddWithValue(name, value), Fill(DataTable) and Dispose.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        public OleDbConnection() { }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        /// <summary>The Data Source of the connection string, as given.</summary>
        public string DataSource
        {
            get
            {
                foreach (string part in (ConnectionString ?? string.Empty).Split(';'))
                {
                    int eq = part.IndexOf('=');
                    if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                        return part.Substring(eq + 1).Trim();
                }
                return string.Empty;
            }
        }

        public ConnectionState State { get; private set; }

        public void Open() { State = ConnectionState.Open; }

        public void Close() { State = ConnectionState.Closed; }

        public void Dispose() { Close(); }

        /// <summary>The file a Windows path names here: '\' is a separator, a drive letter is dropped.</summary>
        internal static string LocalPath(string windowsPath)
        {
            string path = (windowsPath ?? string.Empty).Trim().Trim('"').Replace('\\', '/');
            if (Regex.IsMatch(path, "^[A-Za-z]:/"))
                path = path.Substring(2);
            return path;
        }

        internal SqliteConnection OpenSqlite()
        {
            string file = LocalPath(DataSource);
            if (!File.Exists(file))
                throw new OleDbException("Could not find file '" + DataSource + "' (looked for " + Path.GetFullPath(file) + ").");
            AccessFunctions.Register();
            var connection = new SqliteConnection("Data Source=" + file + ";Version=3;");
            connection.Open();
            return connection;
        }
    }

    public sealed class OleDbException : Exception
    {
        public OleDbException(string message) : base(message) { }
        public OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    /// <summary>OLE DB parameters are positional: they fill the '?' marks in the order they were added.</summary>
    public sealed class OleDbParameterCollection : IEnumerable<OleDbParameter>
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            var parameter = new OleDbParameter(parameterName, value);
            items.Add(parameter);
            return parameter;
        }

        public int Count { get { return items.Count; } }

        public OleDbParameter this[int index] { get { return items[index]; } }

        public void Clear() { items.Clear(); }

        public IEnumerator<OleDbParameter> GetEnumerator() { return items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public sealed class OleDbCommand : IDisposable
    {
        public OleDbCommand() { Parameters = new OleDbParameterCollection(); }

        public OleDbCommand(string commandText, OleDbConnection connection) : this()
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        public void Dispose() { }
    }

    public sealed class OleDbDataAdapter : IDisposable
    {
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public OleDbCommand SelectCommand { get; set; }

        /// <summary>Runs the query and adds its rows to the table (creating the columns it lacks), as DbDataAdapter.Fill does.</summary>
        public int Fill(DataTable dataTable)
        {
            if (dataTable == null) throw new ArgumentNullException("dataTable");
            if (SelectCommand == null || SelectCommand.Connection == null)
                throw new InvalidOperationException("Fill: SelectCommand.Connection property has not been initialized.");

            OleDbConnection owner = SelectCommand.Connection;
            AccessSql.Translation translation = AccessSql.Translate(SelectCommand.CommandText);

            using (SqliteConnection connection = owner.OpenSqlite())
            {
                foreach (KeyValuePair<string, string> attached in translation.Attached)
                {
                    string file = OleDbConnection.LocalPath(attached.Value);
                    if (!File.Exists(file))
                        throw new OleDbException("Could not find file '" + attached.Value + "'.");
                    using (var attach = new SqliteCommand("ATTACH DATABASE @file AS " + attached.Key, connection))
                    {
                        attach.Parameters.AddWithValue("@file", file);
                        attach.ExecuteNonQuery();
                    }
                }

                using (var command = new SqliteCommand(translation.Sql, connection))
                {
                    foreach (OleDbParameter parameter in SelectCommand.Parameters)
                    {
                        var p = new SqliteParameter();
                        p.Value = parameter.Value ?? DBNull.Value;
                        command.Parameters.Add(p);
                    }
                    try
                    {
                        using (SqliteDataReader reader = command.ExecuteReader())
                            return Load(reader, dataTable, translation);
                    }
                    catch (SqliteException e)
                    {
                        throw new OleDbException(e.Message + Environment.NewLine + "SQL: " + translation.Sql, e);
                    }
                }
            }
        }

        private static int Load(SqliteDataReader reader, DataTable table, AccessSql.Translation translation)
        {
            int fieldCount = reader.FieldCount;
            var names = new string[fieldCount];
            var declared = new string[fieldCount];
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < fieldCount; i++)
            {
                // Duplicate names are numbered as DbDataAdapter numbers them: Name, Name1, Name2, ...
                string name = reader.GetName(i);
                if (string.IsNullOrEmpty(name)) name = "Expr" + (1000 + i);
                Match numbered = Regex.Match(name, @"^(.+):\d+$");   // SQLite's own numbering of a repeated name
                if (numbered.Success) name = numbered.Groups[1].Value;
                string unique = name;
                for (int k = 1; used.Contains(unique); k++) unique = name + k;
                used.Add(unique);
                names[i] = unique;
                try { declared[i] = reader.GetDataTypeName(i) ?? string.Empty; } catch { declared[i] = string.Empty; }
            }

            var rows = new List<object[]>();
            while (reader.Read())
            {
                var values = new object[fieldCount];
                for (int i = 0; i < fieldCount; i++)
                    values[i] = reader.IsDBNull(i) ? DBNull.Value : reader.GetValue(i);
                rows.Add(values);
            }

            var types = new Type[fieldCount];
            for (int i = 0; i < fieldCount; i++)
                types[i] = ColumnType(rows, i, declared[i], translation.BooleanColumns.Contains(reader.GetName(i)));

            table.BeginLoadData();
            try
            {
                var columns = new DataColumn[fieldCount];
                for (int i = 0; i < fieldCount; i++)
                {
                    columns[i] = table.Columns.Contains(names[i]) ? table.Columns[names[i]] : table.Columns.Add(names[i], types[i]);
                }
                foreach (object[] values in rows)
                {
                    DataRow row = table.NewRow();
                    for (int i = 0; i < fieldCount; i++)
                        row[columns[i]] = Convert(values[i], columns[i].DataType);
                    table.Rows.Add(row);
                }
            }
            finally
            {
                table.EndLoadData();
            }
            return rows.Count;
        }

        /// <summary>
        /// The type Access gives the column: the type of its values (columns declared DATETIME come back as DateTime,
        /// BOOLEAN as Boolean, NUMERIC as Decimal); an expression mixing numbers and text is text; literal True/False
        /// columns are Boolean; a column without values takes its declared type, else text.
        /// </summary>
        private static Type ColumnType(List<object[]> rows, int i, string declared, bool boolean)
        {
            if (boolean) return typeof(bool);
            Type type = null;
            foreach (object[] values in rows)
            {
                object value = values[i];
                if (value == DBNull.Value) continue;
                Type t = value.GetType();
                if (type == null) type = t;
                else if (type != t)
                {
                    if (IsNumber(type) && IsNumber(t)) type = typeof(double);
                    else return typeof(string);
                }
            }
            if (type != null) return type;

            string d = (declared ?? string.Empty).ToUpperInvariant();
            if (d.Contains("DATE") || d.Contains("TIME")) return typeof(DateTime);
            if (d.Contains("BOOL") || d == "BIT" || d == "YESNO") return typeof(bool);
            if (d.Contains("INT")) return typeof(long);
            if (d.Contains("NUMERIC") || d.Contains("DECIMAL") || d.Contains("MONEY") || d.Contains("CURRENCY")) return typeof(decimal);
            if (d.Contains("REAL") || d.Contains("DOUB") || d.Contains("FLOA")) return typeof(double);
            return typeof(string);
        }

        private static bool IsNumber(Type t)
        {
            return t == typeof(long) || t == typeof(int) || t == typeof(short) || t == typeof(byte) ||
                   t == typeof(double) || t == typeof(float) || t == typeof(decimal);
        }

        private static object Convert(object value, Type type)
        {
            if (value == DBNull.Value || value.GetType() == type) return value;
            if (type == typeof(string))
                return value is double ? ((double)value).ToString("R", Globalization.CultureInfo.InvariantCulture)
                                       : System.Convert.ToString(value, Globalization.CultureInfo.InvariantCulture);
            if (type == typeof(bool) && !(value is string)) return System.Convert.ToInt64(value) != 0;
            try { return System.Convert.ChangeType(value, type, Globalization.CultureInfo.InvariantCulture); }
            catch (Exception) { return value; }
        }

        public void Dispose() { }
    }
}
