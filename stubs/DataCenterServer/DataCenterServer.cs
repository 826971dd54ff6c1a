// Stand-in for the plant's data-centre server, which is not on this machine. It is written from
// the requests DataCenterSyncService sends: each request is a command digit then fields joined
// with ';', and each gets one reply, answered from what earlier requests stored.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace NorraTia.Stubs
{
    public class DataCenterServer
    {
        private readonly TcpListener listener;
        // 4: [id, box bar, type]; 3 changes the box bar of a row by its id.
        private readonly List<string[]> temp = new List<string[]>();
        // 6: [rfid, codes, fictitious RFID].
        private readonly List<string[]> rfids = new List<string[]>();
        // 7: [bottles, box bar, DJH, DJHH, WLBM, fictitious head, SCPCH, DJLX, WLMC, ZZBM, JHSL, YZXSL].
        private readonly List<string[]> relations = new List<string[]>();

        public DataCenterServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public static void Main(string[] args)
        {
            DataCenterServer server = new DataCenterServer(args.Length > 0 ? int.Parse(args[0]) : 0);
            server.Start();
            Console.WriteLine("Data-centre stand-in listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    Socket client = listener.AcceptSocket();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // Stop() ends the wait for a connection.
            }
        }

        private void Serve(Socket client)
        {
            using (client)
            {
                byte[] buffer = new byte[4096];
                int length;
                try
                {
                    while ((length = client.Receive(buffer)) > 0)
                    {
                        client.Send(Encoding.ASCII.GetBytes(Answer(Encoding.Default.GetString(buffer, 0, length))));
                    }
                }
                catch (SocketException)
                {
                    // A station that drops its connection ends only its own conversation.
                }
            }
        }

        /// <summary>
        /// The reply to one request, e.g. "4BOX1;1" stores box bar BOX1 of type 1 and answers "ok".
        /// </summary>
        public string Answer(string request)
        {
            string[] f = request.Substring(1).Split(';');
            lock (this)
            {
                switch (request[0])
                {
                    case '1':
                        // The batch number of the order line and material, "null" when none is known.
                        string[] batch = relations.LastOrDefault(r => r[2] == f[0] && r[3] == f[1] && r[4] == f[2]);
                        return batch == null ? "null" : batch[6];
                    case '2':
                        // An order (DJH;DJHH) counts its packed bottles; a line and code count the
                        // bottles of the box that holds that code, 0 while it is in none.
                        return relations.Where(r => (r[2] == f[0] && r[3] == f[1]) || r[0].Split(',').Contains(f[1]))
                            .Sum(r => r[0].Split(',').Length).ToString();
                    case '3':
                        string[] row = temp.FirstOrDefault(t => t[0] == f[1]);
                        if (row == null)
                        {
                            return "null";
                        }
                        row[1] = f[2];
                        return "ok";
                    case '4':
                        temp.Add(new string[] { (temp.Count + 1).ToString(), f[0], f[1] });
                        return "ok";
                    case '5':
                        // The temp row's id, which 3 takes, and its box bar.
                        string[] found = temp.FirstOrDefault(t => t[1] == f[0] && t[2] == f[1]);
                        return found == null ? "null" : found[0] + ";" + found[1];
                    case '6':
                        rfids.Add(f);
                        return "ok";
                    case '7':
                        if (f.Length != 12)
                        {
                            return "12 fields expected";
                        }
                        relations.Add(f);
                        return "ok";
                    case '8':
                        return relations.Where(r => r[2] == f[0] && r[3] == f[1] && r[6] == f[2])
                            .Sum(r => r[0].Split(',').Length).ToString();
                    default:
                        return "Exception";
                }
            }
        }
    }
}
