// Stand-in: the web server side of the PBXs' HTTP(S) APIs, for the stand-ins in this folder. It listens on
// 127.0.0.1 only (plain HTTP, or HTTPS with a certificate file made by .ci/setup) and hands each request to the
// API stand-in that owns it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace PbxWebApiStub
{
    public class StubRequest
    {
        public string Method;
        public string Path;
        public Dictionary<string, string> Query = new Dictionary<string, string>();
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string Body = "";
    }

    public class StubHttpServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly X509Certificate2 certificate;
        private readonly Func<StubRequest, string> handler;
        private volatile bool running = true;

        public int Port { get; private set; }

        /// <param name="handler">gives the JSON (or text) answer of a request</param>
        /// <param name="pfxFile">null for plain HTTP</param>
        public StubHttpServer(Func<StubRequest, string> handler, string pfxFile = null, string pfxPassword = null, int port = 0)
        {
            this.handler = handler;
            if (pfxFile != null) certificate = new X509Certificate2(pfxFile, pfxPassword);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true, Name = "stub web api" }.Start();
        }

        private void Accept()
        {
            while (running)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    Stream stream = client.GetStream();
                    if (certificate != null)
                    {
                        var ssl = new SslStream(stream);
                        ssl.AuthenticateAsServer(certificate);
                        stream = ssl;
                    }
                    StubRequest request = Read(stream);
                    byte[] body = Encoding.UTF8.GetBytes(handler(request) ?? "");
                    // Every answer goes out as 200 OK with a JSON content type and the connection
                    // is then closed, whatever the handler returned, so a client gets one request
                    // per connection and any failure shows only in the body.
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json;charset=UTF-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                    stream.Flush();
                }
                catch (IOException) { }
            }
        }

        private static StubRequest Read(Stream stream)
        {
            var request = new StubRequest();
            string line = ReadLine(stream);
            string[] parts = line.Split(' ');
            request.Method = parts[0];
            string target = parts.Length > 1 ? parts[1] : "/";
            int q = target.IndexOf('?');
            request.Path = q < 0 ? target : target.Substring(0, q);
            if (q >= 0)
            {
                foreach (string pair in target.Substring(q + 1).Split('&'))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0) request.Query[Uri.UnescapeDataString(pair.Substring(0, eq))] = Uri.UnescapeDataString(pair.Substring(eq + 1));
                }
            }
            while ((line = ReadLine(stream)).Length > 0)
            {
                int colon = line.IndexOf(':');
                if (colon > 0) request.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            string length;
            // Only a Content-Length body is read; a chunked body, which HTTP servers decode, is
            // left unread here and the request arrives with an empty Body.
            if (request.Headers.TryGetValue("Content-Length", out length) && int.Parse(length) > 0)
            {
                byte[] body = new byte[int.Parse(length)];
                int read = 0;
                while (read < body.Length)
                {
                    int n = stream.Read(body, read, body.Length - read);
                    if (n <= 0) break;
                    read += n;
                }
                request.Body = Encoding.UTF8.GetString(body, 0, read);
            }
            return request;
        }

        private static string ReadLine(Stream stream)
        {
            var bytes = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n') bytes.Add((byte)b);
            return Encoding.UTF8.GetString(bytes.ToArray()).TrimEnd('\r');
        }

        public void Dispose()
        {
            running = false;
            listener.Stop();
        }
    }
}
