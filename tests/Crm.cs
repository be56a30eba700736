/*
 * Starts one CRM server for the whole run on first use of Crm and points the repositories at it
 * through LM_API_ROOT; tests needing a dead or short-lived endpoint get ports and extra servers
 * from the same helpers.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BusinessObjects;
using CrmApi;
using WinCustomRepository;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The CRM stand-in, started once in this process on a free loopback port.</summary>
    public static class Crm
    {
        public static readonly CrmServer Server;
        public static readonly int Port;

        static Crm()
        {
            Port = FreePort();
            // Tokens from this server last 30 minutes, far beyond any test run.
            Server = StartServer(Port, TimeSpan.FromMinutes(30));
            Environment.SetEnvironmentVariable("LM_API_ROOT", "http://127.0.0.1:" + Port);
        }

        public static CrmServer StartServer(int port, TimeSpan tokenLifetime)
        {
            var server = new CrmServer(Path.Combine(Path.GetDirectoryName(typeof(Crm).Assembly.Location), "data.json"), tokenLifetime);
            server.Start(port);
            return server;
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port; the listener stops at once, so the
            // number is free but not reserved.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>A fresh token.</summary>
        public static string Token(string user = "jdoe", string password = "secret1", int company = 11)
        {
            return Task.Run(() => new LoginProcess().GetAccessToken(new LoginRequest { UserName = user, Password = password, CompanyId = company })).Result;
        }
    }
}
