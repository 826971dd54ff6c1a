using System.Collections.Generic;
using System.Data.SQLite;
using Newtonsoft.Json;

namespace NorraTia.Services
{
    public class JsonSQLite
    {
        /// <summary>
        /// The reader's rows as a JSON array of objects keyed by column name, e.g.
        /// [{"goodsid":"A1","goodsname":"Cable"}]. The reader is read to its end and closed.
        /// </summary>
        public static string ToJson(SQLiteDataReader reader)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            using (reader)
            {
                while (reader.Read())
                {
                    Dictionary<string, object> row = new Dictionary<string, object>();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    }
                    rows.Add(row);
                }
            }
            return JsonConvert.SerializeObject(rows);
        }
    }
}
