/*
 * Turns a command received from a client into a JSON reply. CommandType picks query, scalar or
 * select, each run through SQLite.getInstance(). The outcome goes into an RMTSocketResult whose
 * Success is set to true only when that call produced a result; otherwise the reply is serialized
 * without those fields set. An empty or unknown command type returns null instead of JSON.
 */
using System.Data.SQLite;
using System.Net.Sockets;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace NorraTia.Services
{
    class RemoteSQLiteServers : SQLite
    {
        public string RTESQLiteCommand(RMTSQLTestCommand SocketMessage)
        {
            if (!string.IsNullOrEmpty(SocketMessage.CommandType))
            {
                RMTSocketResult socketResult = new RMTSocketResult();

                switch (SocketMessage.CommandType)
                {
                    case "query":

                        int num = SQLite.getInstance().query(SocketMessage.Message);

                        // Only a positive count counts as success, so a statement that affects 0
                        // rows gets a reply without Success set, and the client's Query then
                        // returns -1.
                        if (num > 0)
                        {
                            socketResult.Success = true;
                            socketResult.Command = "query";
                            socketResult.Message = num.ToString();
                        }
                        return JsonConvert.SerializeObject(socketResult);
                    case "scalar":

                        object obj = SQLite.getInstance().scalar(SocketMessage.Message);
                        if (obj != null)
                        {
                            socketResult.Success = true;
                            socketResult.Command = "scalar";
                            socketResult.Message = obj.ToString();
                        }

                        return JsonConvert.SerializeObject(socketResult);

                    case "select":

                        SQLiteDataReader datareader = SQLite.getInstance().select(SocketMessage.Message);

                        if (datareader != null)
                        {
                            // Message carries the rows as JSON text made by JsonSQLite.ToJson, and
                            // CommandType carries the request's Founction value back to the
                            // client.
                            socketResult.Success = true;
                            socketResult.Command = "select";
                            socketResult.CommandType = SocketMessage.Founction;
                            socketResult.Message = JsonSQLite.ToJson(datareader);   //服务端查询后返回的值
                        }


                        return JsonConvert.SerializeObject(socketResult);

                    default:

                        break;

                }
            }

            return null;
        }

    }
}
