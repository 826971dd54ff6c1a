/*
 * Each test's requests travel over a real TCP connection on the loopback address. The constructor
 * must clear tb_goods, start the listener, start Serve and only then connect, because Serve waits
 * in AcceptSocket for exactly that one connection. Tests build commands with Command and check the
 * counts, scalar texts and -1 results the client methods return.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using NorraTia.Services;
using Xunit;

namespace NorraTia.Tests
{
    /// <summary>
    /// Two stations on a loopback socket: this one asks with RemoteSQLiteClients, and the other
    /// end hands each request to RemoteSQLiteServers on the program's database and sends back its
    /// reply, or "null" when it has none.
    /// </summary>
    public class RemoteSQLiteTests : IDisposable
    {
        private readonly Socket station;
        /// <summary>
        /// Port 0 lets the system pick a free port, read back from LocalEndpoint when connecting.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public RemoteSQLiteTests()
        {
            TestDb.Program.query("DELETE FROM tb_goods");
            listener.Start();
            // As a background thread, Serve cannot keep the test process alive while it waits in
            // Receive.
            new Thread(Serve) { IsBackground = true }.Start();
            station = SocketConnection.ConnectServer("localhost", ((IPEndPoint)listener.LocalEndpoint).Port);
        }

        public void Dispose()
        {
            // Closing the station ends the connection Serve reads from; stopping the listener
            // frees the port.
            station.Close();
            listener.Stop();
        }

        private void Serve()
        {
            using (Socket peer = listener.AcceptSocket())
            {
                byte[] buffer = new byte[4096];
                int length;
                // Each Receive is taken to hold one whole JSON command of at most 4096 bytes; a
                // Receive of 0 bytes means the station closed and ends the loop.
                while ((length = peer.Receive(buffer)) > 0)
                {
                    RMTSQLTestCommand command = JsonConvert.DeserializeObject<RMTSQLTestCommand>(Encoding.Default.GetString(buffer, 0, length));
                    // A null reply becomes the text "null", so the client always gets an answer
                    // instead of waiting for one.
                    string reply = new RemoteSQLiteServers().RTESQLiteCommand(command) ?? "null";
                    peer.Send(Encoding.ASCII.GetBytes(reply));
                }
            }
        }

        private static RMTSQLTestCommand Command(string type, string sql)
        {
            // Founction "goods" is what comes back as CommandType in the select reply.
            return new RMTSQLTestCommand { CommandType = type, Founction = "goods", Message = sql };
        }

        [Fact]
        public void QueryScalarAndSelectRunOnTheOtherStation()
        {
            // Query answers with the number of rows changed: two inserted rows give 2.
            Assert.Equal(2, RemoteSQLiteClients.Query(station, Command("query", "INSERT INTO tb_goods (goodsid, goodsname) VALUES ('A1', 'Cable'), ('B2', 'Patch')")));
            Assert.Equal("2", RemoteSQLiteClients.scalar(station, Command("scalar", "SELECT COUNT(*) FROM tb_goods")));

            // select only reports that the request went through; the rows arrive as a separate
            // JSON reply, read straight from the station below.
            Assert.True(RemoteSQLiteClients.select(station, Command("select", "SELECT goodsid, goodsname FROM tb_goods ORDER BY goodsid")));
            byte[] buffer = new byte[1024];
            RMTSocketResult result = JsonConvert.DeserializeObject<RMTSocketResult>(Encoding.ASCII.GetString(buffer, 0, station.Receive(buffer)));
            Assert.True(result.Success);
            Assert.Equal("goods", result.CommandType);
            Assert.Equal("[{\"goodsid\":\"A1\",\"goodsname\":\"Cable\"},{\"goodsid\":\"B2\",\"goodsname\":\"Patch\"}]", result.Message);
        }

        [Fact]
        public void UnsuccessfulAndNullRepliesGiveMinusOne()
        {
            // A statement that changes no row is not a success.
            Assert.Equal(-1, RemoteSQLiteClients.Query(station, Command("query", "DELETE FROM tb_goods WHERE goodsid='none'")));
            // A scalar query that finds no row answers -1 as well.
            Assert.Equal(-1, RemoteSQLiteClients.scalar(station, Command("scalar", "SELECT goodsid FROM tb_goods WHERE goodsid='none'")));
            // An unknown command type gets no reply from the server, so "null" is sent.
            Assert.Equal(-1, RemoteSQLiteClients.Query(station, Command("drop", "")));
        }
    }
}
