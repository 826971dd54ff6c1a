using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;

namespace NorraTia.Services
{
    /// <summary>
    /// The program's SQLite file, reached through one shared connection. The file's path is the
    /// setting SQLiteFile, relative to the program's folder; a new file gets the schema in
    /// sqlite.sql beside the program.
    /// </summary>
    public class SQLite
    {
        /// <summary>
        /// Read once, by the first getInstance().
        /// </summary>
        public static string FileName = ConfigurationManager.AppSettings["SQLiteFile"] ?? "NorraTia.db";

        private static SQLite instance;
        private SQLiteConnection conn;

        protected SQLite()
        {
        }

        public static SQLite getInstance()
        {
            if (instance == null)
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
                bool isNew = !File.Exists(path);
                SQLite db = new SQLite();
                db.conn = new SQLiteConnection("Data Source=" + path);
                db.conn.Open();
                if (isNew)
                {
                    db.query(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sqlite.sql")));
                }
                instance = db;
            }
            return instance;
        }

        /// <summary>
        /// Runs a statement and returns the rows it changed.
        /// </summary>
        public int query(string sql)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first column of the first row, or null when there is no row.
        /// </summary>
        public object scalar(string sql)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                return cmd.ExecuteScalar();
            }
        }

        public SQLiteDataReader select(string sql)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            return cmd.ExecuteReader();
        }
    }
}
