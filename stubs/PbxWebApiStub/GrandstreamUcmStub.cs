// Stand-in: the HTTPS API of a Grandstream UCM phone system (POST /api with {"request": {...}}) that
// GrandstreamInterface.RequestMethod calls: challenge, login (token = MD5(challenge + password)), logout, and the
// hotel "pmsapi" actions (wakeup, checkin, checkout, update, mov, dnd), which need the session cookie and the PMS
// token MD5(PMS user + PMS password). It records each PMS action it accepts and answers with "status" as the UCM does
// (0 for success, a negative code otherwise).
using System;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace PbxWebApiStub
{
    public class GrandstreamUcmStub : IDisposable
    {
        private readonly StubHttpServer server;
        private readonly string user, password, pmsToken;
        private string challenge, cookie;
        private readonly Random random = new Random();

        /// <summary>The PMS actions accepted, in order: (action, its data).</summary>
        public ConcurrentQueue<Tuple<string, JObject>> Actions = new ConcurrentQueue<Tuple<string, JObject>>();

        public string Url { get { return "https://localhost:" + server.Port + "/api"; } }

        public GrandstreamUcmStub(string user, string password, string pmsUser, string pmsPassword, string pfxFile, string pfxPassword)
        {
            this.user = user;
            this.password = password;
            pmsToken = Md5(pmsUser + pmsPassword);
            server = new StubHttpServer(Handle, pfxFile, pfxPassword);
        }

        private static string Answer(int status, string response = null)
        {
            return "{\"response\": " + (response ?? "{}") + ", \"status\": " + status + "}";
        }

        private string Handle(StubRequest request)
        {
            if (request.Path != "/api") return Answer(-1);
            JObject body = (JObject)JObject.Parse(request.Body)["request"];
            string action = (string)body["action"];
            switch (action)
            {
                case "challenge":
                    if ((string)body["user"] != user) return Answer(-37);
                    challenge = random.Next(100000000, 999999999).ToString("D16");
                    return Answer(0, "{\"challenge\": \"" + challenge + "\"}");
                case "login":
                    if (challenge == null || (string)body["user"] != user || (string)body["token"] != Md5(challenge + password)) return Answer(-37);
                    challenge = null;
                    cookie = Guid.NewGuid().ToString("N");
                    return Answer(0, "{\"cookie\": \"" + cookie + "\"}");
                case "logout":
                    if (cookie == null || (string)body["cookie"] != cookie) return Answer(-6);
                    cookie = null;
                    return Answer(0);
                case "pmsapi":
                    if (cookie == null || (string)body["cookie"] != cookie) return Answer(-6);
                    if ((string)body["token"] != pmsToken) return Answer(-37);
                    foreach (JProperty item in ((JObject)body["data"]).Properties())
                        Actions.Enqueue(Tuple.Create(item.Name, (JObject)item.Value));
                    return Answer(0);
                default:
                    return Answer(-1);
            }
        }

        internal static string Md5(string text)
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
