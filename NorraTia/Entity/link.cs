using System.Net.Sockets;
using NorraTia.Services;

namespace NorraTia.Entity
{
    /// <summary>
    /// testCycles is a string, so a count must be parsed from it; msg is null until assigned.
    /// </summary>
    public class link
    {
        /// <summary>
        /// 传输进来的信息
        /// </summary>
        public string[] msg { get; set; }

        /// <summary>
        /// 通过或者失败
        /// </summary>
        public string passOrReflect { get; set; }

        /// <summary>
        /// 测试次数
        /// </summary>
        public string testCycles { get; set; }

        /// <summary>
        /// 套接字
        /// </summary>
        public Socket sockt { get; set; }
    }
}
