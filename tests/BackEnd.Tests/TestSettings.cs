/*
 * Reads the tests' database, SSH and certificate settings from the appSettings of App.config, and
 * offers two socket helpers: FreePort and WaitUntil. The fields are static readonly, so they are
 * read once when the class is first used. A missing numeric key makes int.Parse throw, which fails
 * the type initializer and every test that touches this class.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BackEnd.Tests
{
    /// <summary>The tests' connection settings, read from the one place they are kept: the tests' App.config.</summary>
    public static class TestSettings
    {
        /// <summary>
        /// Returns null when the key is absent.
        /// </summary>
        static string Get(string key) { return ConfigurationManager.AppSettings[key]; }

        public static readonly string DbHost = Get("DataBaseIP");
        public static readonly int DbPort = int.Parse(Get("Port"));
        public static readonly string DbName = Get("DataBaseName");
        public static readonly string DbUser = Get("DataBaseUser");
        public static readonly string DbPassword = Get("DataBasePassword");
        /// <summary>
        /// With pooling=false, closing a connection really closes it rather than returning it to a
        /// pool.
        /// </summary>
        public static readonly string MySqlConnString = "server=" + DbHost + ";port=" + DbPort + ";database=" + DbName + ";uid=" + DbUser + ";pwd=" + DbPassword + ";charset=utf8;pooling=false";

        /// <summary>
        /// SSH goes to the same host as the database.
        /// </summary>
        public static readonly string SshHost = DbHost;
        public static readonly int SshPort = int.Parse(Get("SshPort"));
        public static readonly string SshUser = Get("SshUser");
        public static readonly string SshPassword = Get("SshPassword");

        /// <summary>The certificate for localhost that the HTTPS stand-ins serve, signed by the CA .ci/setup makes trusted.</summary>
        public static readonly string StubCertificate = Get("StubCertificate");
        public static readonly string StubCertificatePassword = Get("StubCertificatePassword");

        /// <summary>
        /// Binding port 0 makes the OS choose an unused port. Stopping the listener frees it for
        /// the caller to bind.
        /// </summary>
        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Polls every 50 ms until the condition holds or the deadline passes, with a 10 s default.
        /// It checks once more after the deadline, so a condition that becomes true during the last
        /// sleep still counts.
        /// </summary>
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
