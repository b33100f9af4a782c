using System;
using System.IO;
using Mono.Data.Sqlite;

namespace CALRELIO.Tests
{
    /// <summary>
    /// A throw-away database made from the site's schema.sql, in the folder that |DataDirectory| names.
    /// </summary>
    public static class TestDb
    {
        public static void Reset()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            File.Delete(Path.Combine(dir, "calrelio.db"));
            Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
        }

        public static void Execute(string sql)
        {
            Scalar(Path.Combine((string)AppDomain.CurrentDomain.GetData("DataDirectory"), "calrelio.db"), sql);
        }

        /// <summary>
        /// Runs sql on the database file and returns the first value it selects.
        /// </summary>
        public static object Scalar(string file, string sql)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + file))
            {
                conn.Open();
                return new SqliteCommand(sql, conn).ExecuteScalar();
            }
        }
    }
}
