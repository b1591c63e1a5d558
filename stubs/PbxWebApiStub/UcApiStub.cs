// Stand-in: the web API of the UC phone system that HttpListenerServerMethod logs in to in mode "UC"
// (POST /API/login, /API/heartbeat and /API/logout over HTTPS). It checks the user and the MD5 of the password,
// issues a token, checks that token on later calls and records what it was asked for.
using System;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace PbxWebApiStub
{
    public class UcApiStub : IDisposable
    {
        private readonly StubHttpServer server;
        private readonly string user;
        private readonly string passwordMd5;
        private string token;

        /// <summary>What the API was asked for, in order: "login URL", "heartbeat URL", "logout".</summary>
        public ConcurrentQueue<string> Calls = new ConcurrentQueue<string>();

        public string Host { get { return "localhost:" + server.Port; } }

        public UcApiStub(string user, string password, string pfxFile, string pfxPassword)
        {
            this.user = user;
            passwordMd5 = Md5(password);
            server = new StubHttpServer(Handle, pfxFile, pfxPassword);
        }

        private string Handle(StubRequest request)
        {
            if (request.Path == "/API/login")
            {
                JObject body = JObject.Parse(request.Body);
                if ((string)body["username"] != user || (string)body["password"] != passwordMd5)
                    return "{\"status\":\"Failed\",\"errno\":\"10004\"}";
                token = Guid.NewGuid().ToString("N");
                Calls.Enqueue("login " + (string)body["url"]);
                return "{\"status\":\"Success\",\"token\":\"" + token + "\"}";
            }
            string given;
            if (token == null || !request.Query.TryGetValue("token", out given) || given != token)
                return "{\"status\":\"Failed\",\"errno\":\"10005\"}";
            if (request.Path == "/API/heartbeat")
            {
                Calls.Enqueue("heartbeat " + (string)JObject.Parse(request.Body)["url"]);
                return "{\"status\":\"Success\"}";
            }
            if (request.Path == "/API/logout")
            {
                Calls.Enqueue("logout");
                token = null;
                return "{\"status\":\"Success\"}";
            }
            return "{\"status\":\"Failed\",\"errno\":\"10001\"}";
        }

        public string Token { get { return token; } }

        private static string Md5(string text)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text))) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        public void Dispose() { server.Dispose(); }
    }
}
