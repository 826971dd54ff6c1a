using log4net;
using System;
using System.Net.Sockets;
using System.Text;

namespace NorraTia.Services
{
    /// <summary>
    /// Static helpers for a plain TCP connection. Exceptions from sending reach the caller; true is
    /// returned only when no exception occurred.
    /// </summary>
    public class SocketConnection
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(SocketConnection));
        /// <summary>
        /// Shared by all callers in the process. After a connect has succeeded, the next failed
        /// attempt calls ConnectServer once more before throwing, and that retry clears the flag
        /// until a connect succeeds again. Before the first success, a failure throws at once.
        /// </summary>
        private static bool connectedBefore = false;

        public static Socket ConnectServer(string ip, int port)
        {
            Socket socket = null;
            try
            {
                // IPv4 only. Connect(string, int) also accepts a host name and resolves it.
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(ip, port);
                connectedBefore = true;
            }
            catch
            {
                if (socket != null)
                {
                    socket.Close();
                }
                if (connectedBefore)
                {
                    connectedBefore = false;
                    return ConnectServer(ip, port);
                }
                throw new Exception(string.Format("Socket连接{0}:{1}失败！", ip, port));
            }
            return socket;
        }

        public static bool SendData(Socket socket, byte[] data)
        {
                socket.Send(data, 0, data.Length, SocketFlags.None);
                return true;
        }

        public static bool SendTxt(Socket socket, string txt)
        {
                // Encoding.Default is the machine's ANSI code page on .NET Framework. The receiver
                // must decode with the same code page, or Chinese text comes out garbled.
                byte[] bytes = Encoding.Default.GetBytes(txt);
                SendData(socket,bytes);
                return true;
        }
    }

    /// <summary>
    /// Plain result holders. All test values are passed as strings, so parsing and units are left
    /// to the code that fills and reads them.
    /// </summary>
    public class SocketResult
    {
         public bool IsSuccess { get; set; }
         public string Message { get; set; }
    }

    public class RMTSocketResult
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Success { get; set; }
        public string Command { get; set; }
        public string CommandType { get; set; }

        /// <summary>
        /// 测试周期
        /// </summary>
        public string TestCycles { get; set; }
        /// <summary>
        /// 返回信息
        /// </summary>
        public string Message { get; set; }
    }

    public class RMTSQLTestCommand
    {
        /// <summary>
        /// 指令类型
        /// </summary>
        public string Founction { get; set; }
        public string CommandType { get; set; }
        public string TestCycles { get; set; }
        /// <summary>
        /// 返回信息
        /// </summary>
        public string[] info { get; set; }
        

        /// <summary>
        /// 返回信息
        /// </summary>
        public string Message { get; set; }

    }
    /// <summary>
    /// 队列
    /// </summary>
    public class TestQueue
    {
        /// <summary>
        /// 指令类型
        /// </summary>
        public string CommmandType { get; set; }
        /// <summary>
        /// Socket
        /// </summary>
        public Socket CurrentSocket { get; set; }
        /// <summary>
        /// 测试通道号
        /// </summary>
        public string TestChannel { get; set; }
        /// <summary>
        /// 测试周期
        /// </summary>
        public string TestCycles { get; set; }
        /// <summary>
        /// 操作人数ID
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 操作人姓名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 通道合格，中心波长
        /// </summary>
        public string PassChannelCenterWave { get; set; }

        /// <summary>
        /// 通道合格，起始波长
        /// </summary>
        public string PassChannelStartWave { get; set; }

        /// <summary>
        /// 通道合格，终止波长
        /// </summary>
        public string PassChannelStopWave { get; set; }

        /// <summary>
        /// 通道合格，光功率
        /// </summary>
        public string PassChannelLowPower { get; set; }

        /// <summary>
        /// 通道合格，分辨率
        /// </summary>
        public string PassChannelBandResistance { get; set; }

        /// <summary>
        /// 通道合格，带宽
        /// </summary>
        public string PassChannelBandWidth { get; set; }

        /// <summary>
        /// 通道合格，INT:ENAB
        /// </summary>
        public string PassChannelINITEnable { get; set; }

        /// <summary>
        /// 通道合格，SWE:POIN
        /// </summary>
        public string PassChannelSwepPiont { get; set; }

        /// <summary>
        /// 通道合格，INIT:IMM
        /// </summary>
        public string PassChannelINITIATE { get; set; }

        /// <summary>
        /// 通道合格，指令返回值
        /// </summary>
        public string PassChannelWait { get; set; }

        /// <summary>
        /// 通道反射，第一次，中心波长
        /// </summary>
        public string ReflectChannelCenterWaveFirst { get; set; }
        /// <summary>
        /// 通道反射，第一次，起始波长
        /// </summary>
        public string ReflectChannelStartWaveFirst { get; set; }
        /// <summary>
        /// 通道反射，第一次，终止波长
        /// </summary>
        public string ReflectChannelStopWaveFirst { get; set; }

        /// <summary>
        /// 通道反射，第二次，中心波长
        /// </summary>
        public string ReflectChannelCenterWaveSecond{ get; set; }

        /// <summary>
        /// 通道反射，第二次，起始波长
        /// </summary>
        public string ReflectChannelStartWaveSecond { get; set; }

        /// <summary>
        /// 通道反射，第二次，终止波长
        /// </summary>
        public string ReflectChannelStopWaveSecond { get; set; }

        /// <summary>
        /// OSA设置步长
        /// </summary>
        public string OSASetp { get; set; }
    }
}
