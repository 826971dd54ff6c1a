using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using log4net;

namespace NorraTia.Services
{
    /// <summary>
    /// Each call sends one request: a command digit, then fields joined with ';', encoded with
    /// Encoding.Default. It then reads one reply of up to 1024 bytes and decodes it as ASCII. A
    /// longer reply, or one split across reads, is seen only in part. Calls depend on strict
    /// request/reply order on the shared socket, so they must not overlap on one socket. Every
    /// failure comes back as IsSuccess=false and is never thrown. A ';' or ',' inside a field
    /// shifts the fields the receiver reads.
    /// </summary>
    public class DataCenterSyncService
    {
        private static readonly ILog Log = LogManager.GetLogger("数据中心接口类");


        public static SocketResult QuerySCPCH(Socket socket, string DJH, int DJHH, string WLBM)
        {
            try
            {

                // Example: DJH "A1", DJHH 3, WLBM "M9" sends "1A1;3;M9".
                byte[] buffer = Encoding.Default.GetBytes(string.Format("1{0};{1};{2}", DJH, DJHH, WLBM));
                socket.Send(buffer);
                byte[] recBuffer = new byte[1024];
                // Blocks until data arrives or the socket's ReceiveTimeout runs out; 0 means the
                // peer closed the connection.
                int length = socket.Receive(recBuffer);
                if (length > 0)
                {
                    string str = Encoding.ASCII.GetString(recBuffer, 0, length);
                    // The literal reply "null" means no batch number and counts as success with an
                    // empty message.
                    if (str == "null")
                    {
                        return new SocketResult() { IsSuccess = true, Message = "" };
                    }
                    else if (str == "Exception")
                    {
                        return new SocketResult() { IsSuccess = false, Message = "【数据中心】数据中心查询生产批次号异常" };
                    }
                    else
                    {
                        return new SocketResult() { IsSuccess = true, Message = str };
                    }
                }
                else
                {
                    return new SocketResult() { IsSuccess = false, Message = "【系统消息】未接受到数据中心的返回值" };
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message + ex.StackTrace);

                return new SocketResult() { IsSuccess = false, Message = "【系统消息】数据中心异常,详细异常见日志" };
            }
        }


        public static SocketResult CheckLastPackage(Socket socket, string code, int lineNumber)
        {
            try
            {

                byte[] buffer = Encoding.Default.GetBytes(string.Format("2{0};{1}", lineNumber, code));

                socket.Send(buffer);
                byte[] recBuffer = new byte[1024];
                int length = socket.Receive(recBuffer);
                if (length > 0)
                {
                    string str = Encoding.ASCII.GetString(recBuffer, 0, length);
                    // 0 means not the last package, and any other number is returned as the
                    // message. A non-numeric reply makes int.Parse throw and ends in the catch.
                    if (int.Parse(str) == 0)
                    {
                        return new SocketResult() { IsSuccess = false, Message = "【系统消息】此单品码不是最后一包" };
                    }

                    return new SocketResult() { IsSuccess = true, Message = str };
                }
                else
                {
                    return new SocketResult() { IsSuccess = false, Message = "【系统消息】未接受到数据中心的返回值" };
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message + ex.StackTrace);

                return new SocketResult() { IsSuccess = false, Message = "【系统消息】数据中心异常,详细异常见日志" };
            }
        }



        public static SocketResult UpdateBoxCode(Socket socket, int tempTableId, int lineNumber, string boxBar)
        {
            try
            {

                byte[] buffer = Encoding.Default.GetBytes(string.Format("3{0};{1};{2}", lineNumber, tempTableId, boxBar));
                socket.Send(buffer);
                byte[] recBuffer = new byte[1024];
                int length = socket.Receive(recBuffer);
                if (length > 0)
                {
                    string str = Encoding.ASCII.GetString(recBuffer, 0, length);

                    // Any non-empty reply counts as success; its content is not checked.
                    return new SocketResult() { IsSuccess = true, Message = str };

                }
                else
                {
                    return new SocketResult() { IsSuccess = false, Message = "未接受到数据中心的返回值" };
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message + ex.StackTrace);

                return new SocketResult() { IsSuccess = false, Message = "数据中心异常,详细异常见日志" };
            }
        }


        public static SocketResult InsertBoxbarToTemp(Socket socket, string boxBar, string type)
        {
            try
            {


                byte[] buffer = Encoding.Default.GetBytes(string.Format("4{0};{1}", boxBar, type));

                socket.Send(buffer);

                byte[] recBuffer = new byte[1024];
                int length = socket.Receive(recBuffer);
                if (length > 0)
                {
                    string str = Encoding.ASCII.GetString(recBuffer, 0, length);
                    // Only an exact "ok" succeeds; trailing whitespace or a newline fails.
                    if (str == "ok")
                    {
                        return new SocketResult() { IsSuccess = true, Message = str };
                    }
                    else
                    {
                        return new SocketResult() { IsSuccess = false, Message = "返回值格式不正确" };
                    }
                }
                else
                {
                    return new SocketResult() { IsSuccess = false, Message = "未接受到数据中心的返回值" };
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message + ex.StackTrace);

                return new SocketResult() { IsSuccess = false, Message = "数据中心异常,详细异常见日志" };
            }
        }


        public static SocketResult GetBoxbarFromTemp(Socket socket, string boxBar, string type)
        {
            try
            {

                byte[] buffer = Encoding.Default.GetBytes(string.Format("5{0};{1}", boxBar, type));
                socket.Send(buffer);

                byte[] recBuffer = new byte[1024];
                int length = socket.Receive(recBuffer);
                if (length > 0)
                {
                    string str = Encoding.ASCII.GetString(recBuffer, 0, length);
                    // The reply is passed back verbatim whatever it holds.
                    return new SocketResult() { IsSuccess = true, Message = str };
                }
                else
                {
                    return new SocketResult() { IsSuccess = false, Message = "未接受到数据中心的返回值" };
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message + ex.StackTrace);

                return new SocketResult() { IsSuccess = false, Message = "数据中心异常,详细异常见日志" };
            }
        }


        public static SocketResult RelateRfid(Socket socket, List<string> list, string rfid, string fictitiousRFID)
        {
            try
            {


                // The list is comma-joined into one ';' field, e.g. rfid "R", list a and b and
                // fictitiousRFID "F" send "6R;a,b;F", and an empty list leaves that field empty.
                byte[] buffer = Encoding.Default.GetBytes(string.Format("6{0};{1};{2}", rfid, string.Join(",", list), fictitiousRFID));

                socket.Send(buffer);

                byte[] recBuffer = new byte[1024];
                int length = socket.Receive(recBuffer);
                if (length > 0)
                {
                    string str = Encoding.ASCII.GetString(recBuffer, 0, length);
                    if (str == "ok")
                    {
                        return new SocketResult() { IsSuccess = true };
                    }
                    else
                    {
                        return new SocketResult() { IsSuccess = false, Message = "【系统消息】未接受到数据中心的返回值" };
                    }
                }
                else
                {
                    return new SocketResult() { IsSuccess = false, Message = "【系统消息】未接受到数据中心的返回值" };
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message + ex.StackTrace);

                return new SocketResult() { IsSuccess = false, Message = "【系统消息】数据中心异常,详细异常见日志" };
            }
        }


        /// <summary>
        /// 数据关联.7
        /// </summary>
        public static SocketResult RelateData(Socket socket, List<string> listBottle, string boxBar, string DJH, int DJHH,
            string WLBM, string fictitiousHead, string SCPCH, string DJLX, string WLMC, string ZZBM, int JHSL,int YZXSL)
        {
            try
            {


                // Twelve positional fields; reordering the arguments changes what the receiver
                // reads in each slot.
                byte[] buffer = Encoding.Default.GetBytes(string.Format("7{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11}"
                    , string.Join(",", listBottle), boxBar, DJH, DJHH, WLBM, fictitiousHead, SCPCH, DJLX, WLMC, ZZBM, JHSL, YZXSL));

                socket.Send(buffer);

                byte[] recBuffer = new byte[1024];
                int length = socket.Receive(recBuffer);
                if (length > 0)
                {
                    string str = Encoding.ASCII.GetString(recBuffer, 0, length);
                    if (str == "ok")
                    {
                        return new SocketResult() { IsSuccess = true };
                    }
                    else
                    {
                        // Any reply other than "ok" comes back verbatim as the error text.
                        return new SocketResult() { IsSuccess = false, Message = str };
                    }
                }
                else
                {
                    return new SocketResult() { IsSuccess = false, Message = "【数据中心】未接受到数据中心的返回值" };
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message + ex.StackTrace);

                return new SocketResult() { IsSuccess = false, Message = "【数据中心】数据中心异常,详细异常见日志" };
            }
        }

        /// <summary>
        /// 查询数量.8
        /// </summary>
        public static SocketResult QueryNumber(Socket socket, string DJH, int DJHH, string SCPCH)
        {
            try
            {


                byte[] buffer = Encoding.Default.GetBytes(string.Format("8{0};{1};{2}", DJH, DJHH, SCPCH));

                socket.Send(buffer);

                byte[] recBuffer = new byte[1024];
                int length = socket.Receive(recBuffer);
                if (length > 0)
                {
                    string str = Encoding.ASCII.GetString(recBuffer, 0, length);
                    // A negative count is treated as failure, and a non-numeric reply throws into
                    // the catch.
                    if (int.Parse(str) >= 0)
                    {
                        return new SocketResult() { IsSuccess = true, Message = str };
                    }
                    else
                    {
                        return new SocketResult() { IsSuccess = false, Message = "【数据中心】数据中心异常,详细异常见日志" };
                    }
                }
                else
                {
                    return new SocketResult() { IsSuccess = false, Message = "【数据中心】未接受到数据中心的返回值" };
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message + ex.StackTrace);

                return new SocketResult() { IsSuccess = false, Message = "【数据中心】数据中心异常,详细异常见日志" };
            }
        }



        /// <summary>
        /// 查询订单数量.2
        /// </summary>
        public static SocketResult QueryOrderNumber(Socket socket, string DJH, int DJHH)
        {
            try
            {


                // Uses prefix 2, the same as CheckLastPackage; the two requests differ only in
                // their fields.
                byte[] buffer = Encoding.Default.GetBytes(string.Format("2{0};{1}", DJH, DJHH));

                socket.Send(buffer);

                byte[] recBuffer = new byte[1024];
                int length = socket.Receive(recBuffer);
                if (length > 0)
                {
                    string str = Encoding.ASCII.GetString(recBuffer, 0, length);
                    if (int.Parse(str) >= 0)
                    {
                        return new SocketResult() { IsSuccess = true, Message = str };
                    }
                    else
                    {
                        return new SocketResult() { IsSuccess = false, Message = "【数据中心】数据中心异常,详细异常见日志" };
                    }
                }
                else
                {
                    return new SocketResult() { IsSuccess = false, Message = "【数据中心】未接受到数据中心的返回值" };
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message + ex.StackTrace);

                return new SocketResult() { IsSuccess = false, Message = "【数据中心】数据中心异常,详细异常见日志" };
            }
        }



    }


}
