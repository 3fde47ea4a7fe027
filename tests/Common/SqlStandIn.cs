using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Tests.Common
{
    /// <summary>Starts the database stand-in (stubs/SqlServer) once per test run, on a free loopback port and a fresh data folder.</summary>
    public static class SqlStandIn
    {
        private static readonly Lazy<string> server = new Lazy<string>(Start);

        /// <summary>The server name a connection uses: "127.0.0.1,PORT".</summary>
        public static string Server => server.Value;

        public static string ConnectionString(string database) =>
            $"Data Source={Server};Initial Catalog={database};User ID=sa;Password=sa;";

        /// <summary>Runs one statement with its parameters (name, value pairs) in the database named.</summary>
        public static void Execute(string database, string sql, params object[] parameters)
        {
            using (var conn = new SqlConnection(ConnectionString(database)))
            using (var cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i + 1 < parameters.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private static string Start()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
            string dll = Path.Combine(root, "stubs", "SqlServer", "bin", "Debug", "SqlServer.dll");
            string data = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));
            var process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --port {port} --data \"{data}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            var reader = new System.Threading.Thread(() => process.StandardOutput.ReadToEnd()) { IsBackground = true };
            // Stopped when the run ends: at ProcessExit, or at DomainUnload where a runner unloads the tests' app domain
            // first (ProcessExit never comes there); the stand-in, its reader and its handle are not left to an unloader.
            EventHandler stop = (s, e) =>
            {
                SqlConnection.ClearAllPools();
                try { process.Kill(); } catch { }
                process.WaitForExit();
                if (reader.IsAlive) reader.Join();
                process.Dispose();
            };
            AppDomain.CurrentDomain.DomainUnload += stop;
            AppDomain.CurrentDomain.ProcessExit += stop;
            string line;
            while ((line = process.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
            if (line == null) throw new InvalidOperationException("the database stand-in did not start: " + dll);
            reader.Start();
            return "127.0.0.1," + port;
        }
    }
}
