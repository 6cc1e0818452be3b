// Stands in for SQL Server: listens for TDS on 127.0.0.1 and hands every batch and RPC on to
// MariaDB. With --load it is instead a client that runs a T-SQL script (batches split at GO)
// through a listener already started.
// The login's user and password are MariaDB's.
//   SqlServer.exe [--port 1433] [--mariadb "Server=127.0.0.1;Port=3307;Database=issrestv6"]
//   SqlServer.exe --load issrestv6.sql [--port 1433]
using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 1433;
            string mariaDb = "Server=127.0.0.1;Port=3307;Database=issrestv6";
            string load = null;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--mariadb": mariaDb = args[++i]; break;
                    case "--load": load = args[++i]; break;
                }
            }
            if (load != null) return Load(load, port);

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                Session session = new Session(client, mariaDb);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }

        static int Load(string path, int port)
        {
            // The login that DRAVAREX's connection strings name, which start.sh creates.
            string cs = "Data Source=127.0.0.1," + port + ";Initial Catalog=issrestv6;User ID=sa;Password=sa;Pooling=false";
            string[] batches = Regex.Split(File.ReadAllText(path), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (SqlConnection conn = new SqlConnection(cs))
                    {
                        conn.Open();
                        foreach (string batch in batches)
                        {
                            if (batch.Trim().Length == 0) continue;
                            using (SqlCommand cmd = new SqlCommand(batch, conn)) cmd.ExecuteNonQuery();
                        }
                    }
                    Console.WriteLine("loaded " + path);
                    return 0;
                }
                catch (SqlException ex) when (ex.Number == 0 && attempt < 30 || ex.Number == -1 && attempt < 30)
                {
                    Thread.Sleep(1000);
                }
                catch (SqlException ex)
                {
                    Console.Error.WriteLine(ex.Message);
                    return 1;
                }
            }
        }
    }
}
