// Stand-in: the HTTPS API (v2.0.0) of a Yeastar S-series phone system that Yeastar_SInterface calls, and its event
// push. login checks the user and the MD5 of the password and issues a token; every other call needs that token.
// It keeps the calls it was asked to dial (hangup and transfer need one of them), the queues (query, update) and the
// wake-up calls, records each request, and answers with the API's "status" (Success / Failed with an errno).
// PushEvent sends an event to the TCP port the client asked for at login, as the phone system does.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;

namespace PbxWebApiStub
{
    public class YeastarSStub : IDisposable
    {
        private readonly StubHttpServer server;
        private readonly string user, passwordMd5;
        private string token;
        private int channels;
        private readonly Dictionary<string, string> calls = new Dictionary<string, string>();
        private readonly Dictionary<string, string> queues = new Dictionary<string, string>();

        /// <summary>Every accepted request in order: "endpoint body".</summary>
        public ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();

        public int Heartbeats;

        /// <summary>The TCP port the client asked at login to get the events on.</summary>
        public int EventPort { get; private set; }

        public int Port { get { return server.Port; } }

        public YeastarSStub(string user, string password, string pfxFile, string pfxPassword)
        {
            this.user = user;
            passwordMd5 = GrandstreamUcmStub.Md5(password);
            server = new StubHttpServer(Handle, pfxFile, pfxPassword);
        }

        public void AddQueue(string number, string agents) { lock (queues) queues[number] = agents; }

        private static string Failed(string errno) { return "{\"status\":\"Failed\",\"errno\":\"" + errno + "\"}"; }

        private const string Success = "{\"status\":\"Success\"}";

        private string Handle(StubRequest request)
        {
            const string prefix = "/api/v2.0.0/";
            if (!request.Path.StartsWith(prefix)) return Failed("10001");
            string endpoint = request.Path.Substring(prefix.Length);
            JObject body = request.Body.Length > 0 ? JObject.Parse(request.Body) : new JObject();
            if (endpoint == "login")
            {
                if ((string)body["username"] != user || (string)body["password"] != passwordMd5) return Failed("20003");
                EventPort = int.Parse((string)body["port"]);
                token = Guid.NewGuid().ToString("N");
                return "{\"status\":\"Success\",\"token\":\"" + token + "\"}";
            }
            string given;
            if (token == null || !request.Query.TryGetValue("token", out given) || given != token) return Failed("10004");
            Requests.Enqueue(endpoint + " " + body.ToString(Newtonsoft.Json.Formatting.None));
            lock (calls)
            {
                switch (endpoint)
                {
                    case "heartbeat":
                        System.Threading.Interlocked.Increment(ref Heartbeats);
                        return Success;
                    case "call/dial":
                        string channel = "PJSIP/" + (string)body["caller"] + "-" + (++channels).ToString("D8");
                        calls[channel] = (string)body["callee"];
                        return "{\"status\":\"Success\",\"callid\":\"" + channel + "\"}";
                    case "call/hangup":
                        return calls.Remove((string)body["channelid"]) ? Success : Failed("20017");
                    case "call/transfer":
                        if (!calls.ContainsKey((string)body["channelid"])) return Failed("20017");
                        calls[(string)body["channelid"]] = (string)body["number"];
                        return Success;
                    case "queue/query":
                        string agents;
                        lock (queues)
                            if (!queues.TryGetValue((string)body["number"], out agents)) return Failed("20015");
                        return "{\"status\":\"Success\",\"queues\":[{\"number\":\"" + (string)body["number"] + "\",\"agents\":\"" + agents + "\"}]}";
                    case "queue/update":
                        lock (queues)
                        {
                            if (!queues.ContainsKey((string)body["number"])) return Failed("20015");
                            queues[(string)body["number"]] = (string)body["agents"];
                        }
                        return Success;
                    case "wakeupcall/create":
                        return body["extid"] != null && body["wakeup"] is JArray ? Success : Failed("10002");
                    default:
                        return Failed("10001");
                }
            }
        }

        /// <summary>The channel a dialled call is on now, and where it is connected to.</summary>
        public string CallOn(string channel) { lock (calls) { string to; return calls.TryGetValue(channel, out to) ? to : null; } }

        /// <summary>Pushes an event to 127.0.0.1 at the port given at login; returns what the client answered.</summary>
        public string PushEvent(string json)
        {
            using (var client = new TcpClient("127.0.0.1", EventPort))
            {
                var stream = client.GetStream();
                byte[] bytes = Encoding.UTF8.GetBytes(json);
                stream.Write(bytes, 0, bytes.Length);
                var buffer = new byte[256];
                stream.ReadTimeout = 5000;
                return Encoding.UTF8.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
            }
        }

        public void Dispose() { server.Dispose(); }
    }
}
