/*
 * Tests several TCP server and client classes against each other over the loopback interface. The
 * servers frame incoming bytes either by an end string or by a fixed length, one client reconnects
 * after being dropped, one server answers each framed message, and an asynchronous server replies
 * "200 OK". Each test starts a listener, connects a client and sends bytes in separate writes with
 * short sleeps between them, so one message arrives over several reads. Event handlers collect
 * what arrives into concurrent queues or fields, and the test polls them with WaitUntil. Servers
 * are disposed in finally blocks, so a failing assertion still closes the listener.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using static BackEnd.Tests.TestSettings;

namespace BackEnd.Tests
{
    public class TcpTests
    {
        [Fact]
        public void TcpServerNew_frames_by_end_string_across_chunks_and_reports_disconnect()
        {
            int port = FreePort();
            // The server frames on \r\n but the client frames on \n, so each direction uses its
            // own terminator. That is why the server-to-client check below expects "xy\n".
            var server = new TcpServer_New.TcpServer_New { EndString = "\r\n" };
            var got = new ConcurrentQueue<string>();
            string gone = null;
            TcpClient peer = null;
            // These handlers run on the servers' own threads, so messages go into a
            // ConcurrentQueue, and peer and gone are only read through WaitUntil polling.
            server.ReceiveEvent += (s, c) => got.Enqueue(s);
            server.ConnectEvent += c => peer = c;
            server.DisconnectEvent += s => gone = s;
            server.StartListen(IPAddress.Loopback, port);
            // Gives the listener time to begin accepting before any client connects.
            Thread.Sleep(500);
            try
            {
                var client = new TcpBaseClient_New.TcpBaseClient_New { EndString = "\n" };
                var fromServer = new ConcurrentQueue<string>();
                client.ReceiveEvent += s => fromServer.Enqueue(s);
                Assert.Equal(0, client.Init(null, "127.0.0.1", port, Encoding.UTF8));
                Assert.Equal(0, client.StartReceive(1024));
                // The server's Send calls below need peer, which ConnectEvent sets, so the test
                // waits until the server has registered the connection.
                Assert.True(WaitUntil(() => peer != null));
                Thread.Sleep(200);
                // "A\r" and "\n" are sent 300 ms apart, which splits the terminator across two
                // reads. They must still be joined into one message, "A\r\n", with the terminator
                // kept.
                client.Send(Encoding.UTF8.GetBytes("A\r"));
                Thread.Sleep(300);
                client.Send(Encoding.UTF8.GetBytes("\n"));
                Assert.True(WaitUntil(() => got.Count == 1));
                client.Send(Encoding.UTF8.GetBytes("B\r\n"));
                Assert.True(WaitUntil(() => got.Count == 2));
                // A character whose bytes arrive in two reads is decoded whole.
                byte[] text = Encoding.UTF8.GetBytes("中文\r\n");
                // UTF-8 encodes 中 in three bytes, so the first two bytes are an incomplete
                // character. Decoding each read on its own would garble it.
                client.Send(text.Take(2).ToArray());
                Thread.Sleep(300);
                client.Send(text.Skip(2).ToArray());
                Assert.True(WaitUntil(() => got.Count == 3));
                // Each message keeps its terminator, and the messages arrive in the order they
                // were sent.
                Assert.Equal(new[] { "A\r\n", "B\r\n", "中文\r\n" }, got.ToArray());

                // "x" has no \n, so the client holds it back. "y\nz" completes "xy\n" and leaves
                // "z" unfinished, so exactly one message is expected.
                server.Send("x", peer);
                server.Send("y\nz", peer);
                Assert.True(WaitUntil(() => fromServer.Count == 1));
                Assert.Equal("xy\n", fromServer.ToArray()[0]);

                client.Close();
                Assert.True(WaitUntil(() => gone != null));
            }
            finally { server.Dispose(); }
        }

        [Fact]
        public void TcpServerNew_frames_by_length()
        {
            int port = FreePort();
            var got = new ConcurrentQueue<string>();
            // With MessageLength 4, "abcde" gives "abcd" and leaves "e" over. That "e" joins the
            // next "fgh" to make "efgh".
            var server = new TcpServer_New.TcpServer_New { MessageLength = 4 };
            server.ReceiveEvent += (s, c) => got.Enqueue(s);
            int connects = 0;
            // Throws only on the first connection. Later connections get through the handler
            // normally.
            server.ConnectEvent += c => { if (connects++ == 0) throw new System.InvalidOperationException("handler failed"); };
            server.StartListen(IPAddress.Loopback, port);
            Thread.Sleep(500);
            try
            {
                // A connect handler that fails once does not end the listening.
                new TcpClient("127.0.0.1", port).Close();
                // This bare client only connects and closes. The second client below is accepted
                // only if the failing handler did not stop the listening.
                Assert.True(WaitUntil(() => connects == 1));
                var client = new TcpBaseClient_New.TcpBaseClient_New();
                Assert.Equal(0, client.Init(null, "127.0.0.1", port, Encoding.UTF8));
                client.Send(Encoding.UTF8.GetBytes("abcde"));
                Thread.Sleep(200);
                client.Send(Encoding.UTF8.GetBytes("fgh"));
                Assert.True(WaitUntil(() => got.Count == 2));
                Assert.Equal(new[] { "abcd", "efgh" }, got.ToArray());
                client.Close();
            }
            finally { server.Dispose(); }
        }

        [Fact]
        public void TcpBaseClientNew_reconnects_after_the_server_drops_it()
        {
            // Port 0 lets the OS pick a free port. A plain TcpListener stands in for the server,
            // so the test decides when to drop the client.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var client = new TcpBaseClient_New.TcpBaseClient_New { IsAutoConnect = true, EndString = "\n" };
            var got = new ConcurrentQueue<string>();
            client.ReceiveEvent += s => got.Enqueue(s);
            int connects = 0, disconnects = 0;
            client.ConnectEvent += s => Interlocked.Increment(ref connects);
            client.DisconnectEvent += s => Interlocked.Increment(ref disconnects);
            try
            {
                Assert.Equal(0, client.Init(null, "127.0.0.1", port, Encoding.UTF8));
                Assert.Equal(0, client.StartReceive(1024));
                // Accepts the first connection and closes it at once, which the client must report
                // through DisconnectEvent.
                listener.AcceptTcpClient().Close();
                Assert.True(WaitUntil(() => disconnects >= 1), "client saw no disconnect");
                // This second accept blocks until the auto-connecting client has reconnected.
                using (var second = listener.AcceptTcpClient())
                {
                    // Counts both the first connect and the reconnect, so at least two are needed.
                    Assert.True(WaitUntil(() => connects >= 2), "client did not reconnect");
                    client.Send(Encoding.UTF8.GetBytes("ijkl"));
                    var buf = new byte[8];
                    // A five-second timeout makes a missing reply fail the Read instead of hanging
                    // the test.
                    second.GetStream().ReadTimeout = 5000;
                    Assert.Equal("ijkl", Encoding.UTF8.GetString(buf, 0, second.GetStream().Read(buf, 0, 8)));
                    // A character whose bytes arrive in two reads is decoded whole.
                    byte[] text = Encoding.UTF8.GetBytes("中文\n");
                    // Sends only two of the three bytes of 中, then the rest after a pause.
                    second.GetStream().Write(text, 0, 2);
                    Thread.Sleep(300);
                    second.GetStream().Write(text, 2, text.Length - 2);
                    Assert.True(WaitUntil(() => got.Count == 1));
                    Assert.Equal("中文\n", got.Single());
                }
            }
            finally { client.Close(); listener.Stop(); }
        }

        [Fact]
        public void TcpServer_Server_frames_by_end_string_and_answers_the_client()
        {
            int port = FreePort();
            // The same framing test as above, run against the TcpServer.Server class.
            var server = new TcpServer.Server { EndString = "\r\n" };
            var got = new ConcurrentQueue<string>();
            // The reply echoes the framed message, which already ends in \r\n. That is why the
            // client reads back "ok:123\r\n".
            server.ReceiveEvent += (s, c) => { got.Enqueue(s); server.Send("ok:" + s, c); };
            server.StartListen(IPAddress.Loopback, port);
            Thread.Sleep(500);
            try
            {
                using (var c = new TcpClient("127.0.0.1", port))
                {
                    var st = c.GetStream();
                    st.Write(Encoding.UTF8.GetBytes("123\r"), 0, 4);
                    Thread.Sleep(300);
                    st.Write(Encoding.UTF8.GetBytes("\n"), 0, 1);
                    Assert.True(WaitUntil(() => got.Count == 1));
                    Assert.Equal("123\r\n", got.ToArray()[0]);
                    var buf = new byte[64];
                    st.ReadTimeout = 5000;
                    int n = st.Read(buf, 0, buf.Length);
                    Assert.Equal("ok:123\r\n", Encoding.UTF8.GetString(buf, 0, n));
                    // A character whose bytes arrive in two reads is decoded whole.
                    byte[] text = Encoding.UTF8.GetBytes("中\r\n");
                    // Sends a single byte of the three-byte 中, then the rest after a pause.
                    st.Write(text, 0, 1);
                    Thread.Sleep(300);
                    st.Write(text, 1, text.Length - 1);
                    Assert.True(WaitUntil(() => got.Count == 2));
                    Assert.Equal("中\r\n", got.ToArray()[1]);
                }
            }
            finally { server.Dispose(); }
        }

        [Fact]
        public void TcpAsyncServer_raises_a_request_and_answers_200_OK()
        {
            int port = FreePort();
            // No terminator or length is set. The request is raised as it arrives, and the server
            // writes "200 OK" back.
            var server = new TcpAsyncServer.Server();
            var got = new ConcurrentQueue<string>();
            server.ReceiveEvent += s => got.Enqueue(s);
            server.StartListen(IPAddress.Loopback, port);
            try
            {
                using (var c = new TcpClient("127.0.0.1", port))
                {
                    var st = c.GetStream();
                    byte[] req = Encoding.UTF8.GetBytes("<Event attribute=\"ANSWER\"/>");
                    st.Write(req, 0, req.Length);
                    var buf = new byte[64];
                    st.ReadTimeout = 5000;
                    // The reply is read before the event is checked, so this asserts the server
                    // answers the request.
                    Assert.Equal("200 OK", Encoding.UTF8.GetString(buf, 0, st.Read(buf, 0, buf.Length)));
                    Assert.True(WaitUntil(() => got.Count == 1));
                    Assert.Equal("<Event attribute=\"ANSWER\"/>", got.ToArray()[0]);
                }
                // A message longer than the receive buffer is read whole, with no character cut in two.
                string big = "<Event attribute=\"RING\"><info>" + new string('中', 600) + "</info></Event>";
                using (var c = new TcpClient("127.0.0.1", port))
                {
                    byte[] req = Encoding.UTF8.GetBytes(big);
                    c.GetStream().Write(req, 0, req.Length);
                    // The join of everything after the first message must equal the original. So
                    // the check passes whether the text is raised as one event or several,
                    // provided no 中 (1800 bytes in all) is split, which would make the decoded
                    // text differ.
                    Assert.True(WaitUntil(() => string.Concat(got.Skip(1)) == big));
                }
            }
            finally { server.Dispose(); }
            // The blocking server's Dispose_New returns with no client connecting.
            var blocking = new TcpAsyncServer.Server();
            // SocketServie starts the blocking server on a fresh port, and no client ever connects
            // to it.
            blocking.SocketServie(IPAddress.Loopback, FreePort());
            // Running Dispose_New on a task with a five-second wait turns a hang into a failed
            // assertion rather than a stuck test run.
            Assert.True(Task.Run(() => blocking.Dispose_New()).Wait(5000), "Dispose_New did not return");
        }
    }
}
