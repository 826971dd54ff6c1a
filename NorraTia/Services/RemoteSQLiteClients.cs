/*
 * Sends a command as JSON over an already connected socket to a remote SQLite service and
 * interprets the reply. Query and scalar serialize the command, send it, make one Receive of at
 * most 1024 bytes and deserialize that as an RMTSocketResult. Each of them returns -1 when nothing
 * arrives, when the reply is the text "null", or when Success is false. select only sends and
 * leaves the reply for the caller to read.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using System.Net.Sockets;

namespace NorraTia.Services
{
    public class RemoteSQLiteClients
    {
        /// <summary>
        /// QUERY数据库执行
        /// </summary>
        /// <param name="socket">网络套接字</param>
        /// <param name="Cmd">查询内容</param>
        public static int Query(Socket socket, RMTSQLTestCommand Cmd)
        {
            byte[] cmdtobyte = Encoding.Default.GetBytes(JsonConvert.SerializeObject(Cmd));
            socket.Send(cmdtobyte);
            byte[] buffer = new byte[1024];
            int num = socket.Receive(buffer);
            if (num > 0)
            {
                string jsonresult = Encoding.ASCII.GetString(buffer, 0, num);
                if (jsonresult != "null")
                {
                    RMTSocketResult res = JsonConvert.DeserializeObject<RMTSocketResult>(jsonresult);

                    if (res.Success)
                    {
                        // On success the server puts the affected row count in Message as text, so
                        // a reply of "3" returns 3.
                        return Convert.ToInt32(res.Message);

                    }
                    else
                        return -1;

                }
                else
                {
                    return -1;
                }

            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Scalar数据库执行
        /// </summary>
        /// <param name="socket">网络套接字</param>
        /// <param name="Cmd">查询内容</param>
        public static object scalar(Socket socket, RMTSQLTestCommand Cmd)
        {
            byte[] cmdtobyte = Encoding.Default.GetBytes(JsonConvert.SerializeObject(Cmd));
            socket.Send(cmdtobyte);
            byte[] buffer = new byte[1024];
            int num = socket.Receive(buffer);
            if (num > 0)
            {
                string jsonresult = Encoding.Default.GetString(buffer, 0, num);
                if (jsonresult != "null")
                {
                    RMTSocketResult res = JsonConvert.DeserializeObject<RMTSocketResult>(jsonresult);

                    if (res.Success)
                    {
                        return res.Message;

                    }
                    else
                        return -1;

                }
                else
                {
                    return -1;
                }

            }
            else
            {
                return -1;
            }
        }


        /// <summary>
        /// Returns true once the send completes and false if serialization or Send throws; it never
        /// reads the reply.
        /// </summary>
        public static bool select (Socket socket, RMTSQLTestCommand Cmd) 
        {
            try
            {
                byte[] cmdtobyte = Encoding.Default.GetBytes(JsonConvert.SerializeObject(Cmd));

                socket.Send(cmdtobyte);

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
