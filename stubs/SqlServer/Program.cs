// Stand-in for Microsoft SQL Server and its SQL Browser service: a TDS 7.x server on
// 127.0.0.1 whose databases are SQLite files (<name>.sqlite) in a data folder.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = "data";
            string user = "sa";
            string password = "";
            int port = 1433;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--data": data = args[i + 1]; break;
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--user": user = args[i + 1]; break;
                    case "--password": password = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("usage: SqlServer.exe --data DIR [--port 1433] [--user sa] [--password PWD]");
                        return 1;
                }
            }

            // Only the single login given by --user and --password exists here. SQL Server keeps
            // any number of logins in its own catalog.
            var catalog = new Catalog(Path.GetFullPath(data), user, password);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            StartBrowser(port);
            Console.WriteLine("SqlServer listening on 127.0.0.1:" + port + " (data " + catalog.Folder + ")");
            Console.Out.Flush();

            int spid = 50;
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                var session = new TdsSession(client, catalog, Interlocked.Increment(ref spid));
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Answers SQL Browser requests on UDP 1434, so a named instance (".\SQL1") resolves to
        /// this server's TCP port, whatever the instance name.
        /// </summary>
        private static void StartBrowser(int port)
        {
            UdpClient udp;
            try
            {
                udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1434));
            }
            catch (SocketException e)
            {
                Console.WriteLine("SQL Browser not started (UDP 1434): " + e.Message);
                return;
            }

            new Thread(() =>
            {
                while (true)
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request;
                    try
                    {
                        request = udp.Receive(ref from);
                    }
                    catch (SocketException)
                    {
                        continue;
                    }
                    // 0x02/0x03: list all instances; 0x04: one instance by name.
                    if (request.Length == 0 || request[0] < 2 || request[0] > 4)
                    {
                        continue;
                    }

                    string instance = "MSSQLSERVER";
                    if (request[0] == 4 && request.Length > 1)
                    {
                        instance = Encoding.ASCII.GetString(request, 1, request.Length - 1).TrimEnd('\0');
                    }

                    // Even a list request gets this one entry, where SQL Server Browser lists each
                    // installed instance.
                    string text = "ServerName;" + Environment.MachineName + ";InstanceName;" + instance +
                        ";IsClustered;No;Version;" + Catalog.ProductVersion + ";tcp;" + port + ";;";
                    byte[] body = Encoding.ASCII.GetBytes(text);
                    byte[] answer = new byte[body.Length + 3];
                    answer[0] = 5;
                    answer[1] = (byte)body.Length;
                    answer[2] = (byte)(body.Length >> 8);
                    Buffer.BlockCopy(body, 0, answer, 3, body.Length);
                    udp.Send(answer, answer.Length, from);
                }
            }) { IsBackground = true }.Start();
        }
    }
}
