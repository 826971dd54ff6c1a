/*
 * Fills a new DataTable with every row of one query, over a connection made just for that query.
 */
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace NorraTia.Services
{
    /// <summary>
    /// Queries the MySQL or MariaDB database named by the setting MySqlConnection.
    /// </summary>
    public class MySqlHelper
    {
        public static string ConnectionString = ConfigurationManager.AppSettings["MySqlConnection"];

        public static DataTable ExecuteDataTable(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(sql, conn))
            {
                DataTable dt = new DataTable();
                // Fill opens the closed connection itself and closes it again, so no Open call is
                // needed.
                adapter.Fill(dt);
                return dt;
            }
        }
    }
}
