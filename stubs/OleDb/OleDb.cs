// Stand-in for System.Data.OleDb with the Microsoft Jet 4.0 provider (Windows only). Only the members
// the program calls. The storage is SQLite, through Mono's own provider Mono.Data.Sqlite.
//
// - Connection string: only "Data Source" is used (Provider and the Jet password are ignored).
//   "|DataDirectory|" is resolved as .NET does: the AppDomain's "DataDirectory" data, else the
//   application base directory. Backslashes become the platform's separator, since SQLite opens the
//   file itself (MONO_IOMAP does not reach it).
// - A database file that does not exist yet is created on Open, and the schema SQL shipped beside it
//   is run in it: the same path with the extension ".sql" (SmileBook.mdb -> SmileBook.sql,
//   AppData\SmileEnglish.CAB -> AppData\SmileEnglish.sql). That SQL is plain SQLite and is run as is.
// - Jet SQL that SQLite does not take is translated; text inside quotes or [brackets] is left as it
//   is: #date# literals become quoted text ('yyyy-MM-dd HH:mm:ss'), "Select Top N ..." becomes
//   "Select ... LIMIT N".
// - Parameters: every "?" or "@name" placeholder (outside quotes) is bound by position to the
//   parameter added in that place, whatever its name, as OLE DB does.
// - SQLite errors come out as OleDbException.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        LongVarChar,
        VarWChar
    }

    public sealed class OleDbException : Exception
    {
        internal OleDbException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    public sealed class OleDbConnection : IDisposable
    {
        private readonly string connectionString;
        private SqliteConnection sqlite;

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public ConnectionState State
        {
            get { return sqlite == null ? ConnectionState.Closed : sqlite.State; }
        }

        internal SqliteConnection Sqlite
        {
            get { return sqlite; }
        }

        public void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            string path = DataSource(connectionString);
            bool isNew = !File.Exists(path);
            sqlite = new SqliteConnection("Data Source=" + path);
            try
            {
                sqlite.Open();
                if (isNew)
                    RunSchema(path);
            }
            catch (Exception ex)
            {
                sqlite.Dispose();
                sqlite = null;
                if (isNew && File.Exists(path))
                    File.Delete(path);
                if (ex is SqliteException || ex is IOException)
                    throw new OleDbException(ex.Message, ex);
                throw;
            }
        }

        public void Close()
        {
            if (sqlite != null)
            {
                sqlite.Dispose();
                sqlite = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        private void RunSchema(string path)
        {
            string schemaFile = Path.ChangeExtension(path, ".sql");
            if (!File.Exists(schemaFile))
                return;
            using (SqliteTransaction transaction = sqlite.BeginTransaction())
            using (SqliteCommand command = new SqliteCommand(File.ReadAllText(schemaFile), sqlite, transaction))
            {
                command.ExecuteNonQuery();
                transaction.Commit();
            }
        }

        private static string DataSource(string connectionString)
        {
            string path = null;
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    path = part.Substring(eq + 1).Trim();
            }
            if (string.IsNullOrEmpty(path))
                throw new ArgumentException("The connection string has no Data Source.");
            const string dataDirectory = "|DataDirectory|";
            if (path.StartsWith(dataDirectory, StringComparison.OrdinalIgnoreCase))
            {
                string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
                if (string.IsNullOrEmpty(dir))
                    dir = AppDomain.CurrentDomain.BaseDirectory;
                path = dir.TrimEnd('\\', '/') + "\\" + path.Substring(dataDirectory.Length).TrimStart('\\', '/');
            }
            if (Path.DirectorySeparatorChar != '\\')
                path = path.Replace('\\', Path.DirectorySeparatorChar);
            return path;
        }
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter(string name, OleDbType type)
        {
            ParameterName = name;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter parameter)
        {
            items.Add(parameter);
            return parameter;
        }

        public OleDbParameter AddWithValue(string name, object value)
        {
            OleDbParameter parameter = new OleDbParameter(name, OleDbType.VarWChar);
            parameter.Value = value;
            return Add(parameter);
        }

        public OleDbParameter this[string name]
        {
            get
            {
                foreach (OleDbParameter parameter in items)
                    if (parameter.ParameterName == name)
                        return parameter;
                throw new IndexOutOfRangeException("No parameter named " + name + ".");
            }
        }

        internal int Count
        {
            get { return items.Count; }
        }

        internal OleDbParameter this[int index]
        {
            get { return items[index]; }
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        private readonly string commandText;
        private readonly OleDbConnection connection;
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            this.commandText = commandText;
            this.connection = connection;
        }

        public OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        internal OleDbConnection Connection
        {
            get { return connection; }
        }

        public int ExecuteNonQuery()
        {
            if (connection == null || connection.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteNonQuery requires an open connection.");
            try
            {
                using (SqliteCommand command = ToSqlite())
                {
                    return command.ExecuteNonQuery();
                }
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The command as SQLite takes it: translated text, parameters bound by position.
        /// </summary>
        internal SqliteCommand ToSqlite()
        {
            int placeholders;
            string sql = JetSql.Translate(commandText, out placeholders);
            if (placeholders > parameters.Count)
                throw new OleDbException("No value given for one or more required parameters.", null);
            SqliteCommand command = new SqliteCommand(sql, connection.Sqlite);
            for (int i = 0; i < placeholders; i++)
                command.Parameters.Add(new SqliteParameter("@p" + i, parameters[i].Value ?? DBNull.Value));
            return command;
        }

        public void Dispose()
        {
        }
    }

    public sealed class OleDbDataAdapter : IDisposable
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
            : this(new OleDbCommand(selectCommandText, connection))
        {
        }

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public OleDbCommand SelectCommand
        {
            get { return selectCommand; }
        }

        /// <summary>
        /// Adds the rows to the table (its columns made as needed) and returns how many. A closed
        /// connection is opened for the call and closed again, as OleDbDataAdapter does.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            OleDbConnection connection = selectCommand.Connection;
            bool opened = false;
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
                opened = true;
            }
            try
            {
                using (SqliteCommand command = selectCommand.ToSqlite())
                using (SqliteDataAdapter adapter = new SqliteDataAdapter(command))
                {
                    return adapter.Fill(dataTable);
                }
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Jet SQL to SQLite SQL.
    /// </summary>
    internal static class JetSql
    {
        private static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);

        public static string Translate(string sql, out int placeholders)
        {
            placeholders = 0;
            string limit = null;
            Match top = Top.Match(sql);
            if (top.Success)
            {
                limit = top.Groups[1].Value;
                sql = "SELECT " + sql.Substring(top.Length);
            }
            StringBuilder result = new StringBuilder(sql.Length + 16);
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == '\'' || c == '"' || c == '[')
                {
                    // Quoted text or a bracketed name, copied as it is up to its end.
                    char close = c == '[' ? ']' : c;
                    int end = i + 1;
                    while (end < sql.Length)
                    {
                        if (sql[end] == close)
                        {
                            if (close != ']' && end + 1 < sql.Length && sql[end + 1] == close)
                            {
                                end += 2;
                                continue;
                            }
                            break;
                        }
                        end++;
                    }
                    end = Math.Min(end, sql.Length - 1);
                    result.Append(sql, i, end - i + 1);
                    i = end + 1;
                }
                else if (c == '#')
                {
                    // A date literal: #2024-05-01 10:20:30# -> '2024-05-01 10:20:30'.
                    int end = sql.IndexOf('#', i + 1);
                    if (end < 0)
                        throw new OleDbException("Syntax error in date in query expression.", null);
                    result.Append('\'').Append(sql, i + 1, end - i - 1).Append('\'');
                    i = end + 1;
                }
                else if (c == '?' || (c == '@' && i + 1 < sql.Length && (char.IsLetterOrDigit(sql[i + 1]) || sql[i + 1] == '_')))
                {
                    i++;
                    if (c == '@')
                        while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_'))
                            i++;
                    result.Append("@p").Append(placeholders++);
                }
                else
                {
                    result.Append(c);
                    i++;
                }
            }
            if (limit != null)
            {
                string text = result.ToString().TrimEnd();
                bool semicolon = text.EndsWith(";");
                if (semicolon)
                    text = text.Substring(0, text.Length - 1);
                return text + " LIMIT " + limit + (semicolon ? ";" : "");
            }
            return result.ToString();
        }
    }
}
