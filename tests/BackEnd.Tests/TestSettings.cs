using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BackEnd.Tests
{
    /// <summary>The one place the tests take their connection settings from (made by .ci/setup).</summary>
    public static class TestSettings
    {
        public const string DbHost = "127.0.0.1";
        public const int DbPort = 3306;
        public const string DbName = "backend_test";
        public const string DbUser = "backend";
        public const string DbPassword = "backend_pw";
        public static readonly string MySqlConnString = "server=" + DbHost + ";port=" + DbPort + ";database=" + DbName + ";uid=" + DbUser + ";pwd=" + DbPassword + ";charset=utf8mb4";

        public const string SshHost = "127.0.0.1";
        public const int SshPort = 2222;
        public const string SshUser = "sftptest";
        public const string SshPassword = "sftptest_pw";

        /// <summary>The certificate for localhost that the HTTPS stand-ins serve, signed by the CA .ci/setup makes trusted.</summary>
        public const string StubCertificate = "/etc/backend-test/stub.pfx";
        public const string StubCertificatePassword = "stub";

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static bool WaitUntil(Func<bool> condition, int milliseconds = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                if (condition()) return true;
                Thread.Sleep(50);
            }
            return condition();
        }
    }
}
