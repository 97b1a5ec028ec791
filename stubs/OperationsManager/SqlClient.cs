// Stand-in for System.Data.SqlClient: hands the given SQL Server SQL to the SQLite file of the
// Operations Manager stand-in, bridging only what SQLite lacks (WITH(NOLOCK), dbo., CONCAT, COUNT as int).
using System;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.EnterpriseManagement.Stub;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection
    {
        internal SqliteConnection Inner;

        public SqlConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }

        /// <summary>
        /// Ignores ConnectionString and opens the SQLite file from StubDatabase, unlike the real
        /// SqlConnection, which connects to the server that the string names.
        /// </summary>
        public void Open()
        {
            Inner = StubDatabase.Open();
        }

        public void Close()
        {
            if (Inner != null)
            {
                Inner.Close();
            }
        }
    }

    public class SqlParameterCollection
    {
        private readonly SqliteCommand command;

        internal SqlParameterCollection(SqliteCommand command)
        {
            this.command = command;
        }

        public void AddWithValue(string name, object value)
        {
            command.Parameters.AddWithValue(name, value ?? DBNull.Value);
        }
    }

    public class SqlCommand
    {
        private readonly SqliteCommand command;

        public SqlCommand(string sql, SqlConnection conn)
        {
            command = new SqliteCommand(Translate(sql), conn.Inner);
            Parameters = new SqlParameterCollection(command);
        }

        public SqlParameterCollection Parameters { get; private set; }

        public SqlDataReader ExecuteReader()
        {
            return new SqlDataReader(command.ExecuteReader());
        }

        public object ExecuteScalar()
        {
            object value = command.ExecuteScalar();
            // SQL Server's COUNT is an int; SQLite gives a 64-bit integer.
            return value is long ? (object)Convert.ToInt32(value) : value;
        }

        /// <summary>
        /// The real SqlCommand sends its text unchanged. This stub rewrites it first; for example,
        /// CONCAT(a,b) becomes (a || b), while commas inside quotes or nested parentheses are kept.
        /// </summary>
        internal static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"\s+WITH\s*\(\s*NOLOCK\s*\)", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"(\[dbo\]|\bdbo)\.", "", RegexOptions.IgnoreCase);
            Match m;
            while ((m = Regex.Match(sql, @"\bCONCAT\s*\(", RegexOptions.IgnoreCase)).Success)
            {
                int depth = 1, i = m.Index + m.Length;
                var args = new StringBuilder("(");
                bool quoted = false;
                for (; depth > 0; i++)
                {
                    char c = sql[i];
                    if (c == '\'') quoted = !quoted;
                    if (!quoted && c == '(') depth++;
                    if (!quoted && c == ')') depth--;
                    if (depth == 0) break;
                    args.Append(!quoted && depth == 1 && c == ',' ? " || " : c.ToString());
                }
                sql = sql.Substring(0, m.Index) + args + ")" + sql.Substring(i + 1);
            }
            return sql;
        }
    }

    public class SqlDataReader
    {
        private readonly SqliteDataReader reader;

        internal SqlDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read()
        {
            return reader.Read();
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }
    }
}
