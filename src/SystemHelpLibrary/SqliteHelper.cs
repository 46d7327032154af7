using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace SystemHelpLibrary
{
    /// <summary>
    /// Runs SQL on the course database. ConStr holds the database file's path, not a connection
    /// string.
    /// </summary>
    public class SqliteHelper
    {
        public static string ConStr;

        private static SqliteConnection Open()
        {
            // The client builds Windows paths ("course\sign.db"); native SQLite takes the path as
            // it is, so the separators are made this system's own.
            SqliteConnection con = new SqliteConnection("Data Source=" + ConStr.Replace('\\', Path.DirectorySeparatorChar));
            con.Open();
            return con;
        }

        private static SqliteCommand Command(SqliteConnection con, string sql, object[] values)
        {
            SqliteCommand cmd = new SqliteCommand(sql, con);
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }

        /// <summary>
        /// Returns the query's rows; values are bound to @p0, @p1, ... in order.
        /// </summary>
        public static DataTable ExecuteDataSet(string sql, params object[] values)
        {
            using (SqliteConnection con = Open())
            using (SqliteCommand cmd = Command(con, sql, values))
            {
                DataTable dt = new DataTable();
                new SqliteDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        public static int ExecuteNonQuery(string sql, params object[] values)
        {
            using (SqliteConnection con = Open())
            using (SqliteCommand cmd = Command(con, sql, values))
            {
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
