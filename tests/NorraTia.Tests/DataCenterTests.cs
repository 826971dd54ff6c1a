/*
 * Drives DataCenterSyncService's request helpers over real TCP sockets: first against
 * DataCenterServer on a free loopback port, then against small listeners that answer badly or not
 * at all. It also checks SocketConnection's failure to connect. In the first test the order
 * matters, because each answer depends on what earlier requests stored in the server.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NorraTia.Services;
using NorraTia.Stubs;
using Xunit;

namespace NorraTia.Tests
{
    public class DataCenterTests
    {
        [Fact]
        public void PackingLineRequestsSucceedAgainstTheDataCentre()
        {
            DataCenterServer server = new DataCenterServer(0);
            server.Start();
            using (Socket socket = SocketConnection.ConnectServer("localhost", server.Port))
            {
                // Before any relation is stored the server answers "null", which QuerySCPCH
                // reports as success with an empty message.
                Assert.Equal("", Ok(DataCenterSyncService.QuerySCPCH(socket, "SO1", 10, "M9")));
                Assert.Equal("ok", Ok(DataCenterSyncService.InsertBoxbarToTemp(socket, "BOX1", "1")));
                // The first temp row gets id 1 (row count 0 plus 1), so the reply is id then box
                // bar: 1;BOX1.
                Assert.Equal("1;BOX1", Ok(DataCenterSyncService.GetBoxbarFromTemp(socket, "BOX1", "1")));
                // Rewrites the box bar of temp row 1 to BOX9, so the following lookup finds id 1
                // under BOX9.
                Assert.Equal("ok", Ok(DataCenterSyncService.UpdateBoxCode(socket, 1, 3, "BOX9")));
                Assert.Equal("1;BOX9", Ok(DataCenterSyncService.GetBoxbarFromTemp(socket, "BOX9", "1")));
                Assert.Null(Ok(DataCenterSyncService.RelateRfid(socket, new List<string> { "6901", "6902" }, "R1", "F1")));
                Assert.Null(Ok(DataCenterSyncService.RelateData(socket, new List<string> { "6901", "6902" }, "BOX9", "SO1", 10, "M9", "H", "B2026", "ZP", "Cable", "Z1", 4, 2)));
                Assert.Equal("B2026", Ok(DataCenterSyncService.QuerySCPCH(socket, "SO1", 10, "M9")));
                // 6902 is one of the two bottles related to BOX9, so the count is 2. Order SO1
                // with 10, and the same order with batch B2026, likewise hold one relation of two
                // bottles.
                Assert.Equal("2", Ok(DataCenterSyncService.CheckLastPackage(socket, "6902", 3)));
                Assert.Equal("2", Ok(DataCenterSyncService.QueryOrderNumber(socket, "SO1", 10)));
                Assert.Equal("2", Ok(DataCenterSyncService.QueryNumber(socket, "SO1", 10, "B2026")));

                SocketResult notLast = DataCenterSyncService.CheckLastPackage(socket, "6999", 3);
                // 6999 is in no box, so the count is 0, and the helper turns that into a failure
                // saying the code is not the last package.
                Assert.Equal(new object[] { false, "【系统消息】此单品码不是最后一包" }, new object[] { notLast.IsSuccess, notLast.Message });
            }
            server.Stop();
        }

        [Fact]
        public void NonNumericCountsAndSilentPeersFail()
        {
            // A peer that answers "Exception" to everything, then one that reads a request and
            // closes without answering.
            foreach (string reply in new string[] { "Exception", null })
            {
                TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
                peer.Start();
                new Thread(() =>
                {
                    using (Socket s = peer.AcceptSocket())
                    {
                        byte[] buffer = new byte[1024];
                        // With reply null the peer reads one request and leaves the loop, and
                        // disposing the socket closes it unanswered.
                        while (s.Receive(buffer) > 0 && reply != null)
                        {
                            s.Send(System.Text.Encoding.ASCII.GetBytes(reply));
                        }
                    }
                }) { IsBackground = true }.Start();
                using (Socket socket = SocketConnection.ConnectServer("localhost", ((IPEndPoint)peer.LocalEndpoint).Port))
                {
                    if (reply != null)
                    {
                        // A non-numeric reply fails each of these helpers. CheckLastPackage uses a
                        // system-message prefix, the two order counts use a data-centre prefix,
                        // and QuerySCPCH has its own batch-number message.
                        Assert.Equal("【系统消息】数据中心异常,详细异常见日志", DataCenterSyncService.CheckLastPackage(socket, "6901", 3).Message);
                        Assert.Equal("【数据中心】数据中心异常,详细异常见日志", DataCenterSyncService.QueryNumber(socket, "SO1", 10, "B1").Message);
                        Assert.Equal("【数据中心】数据中心异常,详细异常见日志", DataCenterSyncService.QueryOrderNumber(socket, "SO1", 10).Message);
                        Assert.Equal("【数据中心】数据中心查询生产批次号异常", DataCenterSyncService.QuerySCPCH(socket, "SO1", 10, "M9").Message);
                    }
                    else
                    {
                        SocketResult result = DataCenterSyncService.QuerySCPCH(socket, "SO1", 10, "M9");
                        // A peer that closes without replying makes the helper fail with the
                        // message that no reply was received.
                        Assert.Equal(new object[] { false, "【系统消息】未接受到数据中心的返回值" }, new object[] { result.IsSuccess, result.Message });
                    }
                }
                peer.Stop();
            }
        }

        [Fact]
        public void ConnectingWhereNothingListensThrows()
        {
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            // A connect that succeeded once makes the next failed one retry once, then throw.
            SocketConnection.ConnectServer("localhost", port).Close();
            // Stopping the listener leaves the port closed, so the next connect has nothing to
            // reach.
            closed.Stop();
            Exception e = Assert.Throws<Exception>(() => SocketConnection.ConnectServer("localhost", port));
            Assert.Equal("Socket连接localhost:" + port + "失败！", e.Message);
        }

        /// <summary>
        /// Fails the test with the helper's own message when IsSuccess is false; otherwise returns
        /// Message for comparison.
        /// </summary>
        private static string Ok(SocketResult result)
        {
            Assert.True(result.IsSuccess, result.Message);
            return result.Message;
        }
    }
}
