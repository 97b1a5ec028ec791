// Stand-in for the Operations Manager database (SQL Server): opens the SQLite file that the
// appSetting OperationsManagerDatabase names (a relative path starts at the working folder).
using System;
using System.Configuration;
using System.IO;
using Mono.Data.Sqlite;

namespace Microsoft.EnterpriseManagement.Stub
{
    public static class StubDatabase
    {
        public static string Path
        {
            get { return ConfigurationManager.AppSettings["OperationsManagerDatabase"] ?? "OperationsManager.db"; }
        }

        public static SqliteConnection Open()
        {
            // Checked first, since SQLite would otherwise create an empty file.
            if (!File.Exists(Path))
            {
                throw new InvalidOperationException("Operations Manager database not found: " + Path);
            }
            var conn = new SqliteConnection("Data Source=" + Path);
            conn.Open();
            return conn;
        }

        public static SqliteCommand Command(SqliteConnection conn, string sql, params object[] args)
        {
            var cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < args.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            }
            return cmd;
        }

        public static int Execute(string sql, params object[] args)
        {
            using (var conn = Open())
            using (var cmd = Command(conn, sql, args))
            {
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
