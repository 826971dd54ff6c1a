/*
 * Bundles an RMTSQLTestCommand with its Socket so both travel as one object.
 */
using System.Net.Sockets;
using NorraTia.Services;

namespace NorraTia.Entity
{
    public class SQLlink
    {
        /// <summary>
        /// 测试指令
        /// </summary>
        public RMTSQLTestCommand RMTCommand { get; set; }
        /// <summary>
        /// 套接字
        /// </summary>
        public Socket sockt { get; set; }
    }
}
