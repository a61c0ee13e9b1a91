#region Using

using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

#endregion

namespace SDRSharp.ScannerMetrics
{
    /// <summary>
    /// Where the Scanner Metrics database lives, and the connection and command that the panel
    /// shares between its parts.
    /// </summary>
    internal static class Common
    {
        #region Declarations

        public const string DbFileName = "ScannerMetrics.db";
        /// <summary>
        /// Whole numbers with group separators.
        /// </summary>
        public const string NumericFormat = "N0";
        /// <summary>
        /// A folder of its own under the user's application data, since CheckDb deletes it when it
        /// rebuilds a damaged database.
        /// </summary>
        public static readonly string DbPath =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ScannerMetrics");

        public static SQLiteConnection Conn;
        public static SQLiteCommand Cmd;

        #endregion

        /// <summary>
        /// Opens a new connection to the database; SQLite creates the file when it is missing.
        /// </summary>
        public static SQLiteConnection GetSqlConnection()
        {
            var conn = new SQLiteConnection(string.Format("Data Source={0};Version=3;", Path.Combine(DbPath, DbFileName)));
            conn.Open();
            return conn;
        }

        /// <summary>
        /// The rows of a report's query, read on a connection of its own that is closed after.
        /// </summary>
        public static DataTable GetTable(string sql, params SQLiteParameter[] parameters)
        {
            using (var conn = GetSqlConnection())
            {
                var adapter = new SQLiteDataAdapter(sql, conn);
                adapter.SelectCommand.Parameters.AddRange(parameters);
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }
    }
}
