/*
 * Drives the PBX API clients against local HTTPS servers created in each test with the configured
 * certificate. The tests check the outcome of login, token reuse, the requests sent and the
 * replies parsed. A last test checks that TcpAsyncServer turns an INVITE into two HTTP POSTs to a
 * listener. Each server object is disposed by using or finally, so its port is freed after the
 * test.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GrandstreamInterface;
using PbxWebApiStub;
using Xunit;
using Yeastar_SInterface;
using static BackEnd.Tests.TestSettings;

namespace BackEnd.Tests
{
    public class WebApiTests
    {
        [Fact]
        public void Grandstream_UCM_logs_in_and_sends_the_hotel_actions()
        {
            // The login token is MD5(challenge + password).
            Assert.Equal("d41a9a81546903a14bb260e1f39957c1", TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.Md5Hash("0000001652304267" + "admin"));
            using (var ucm = new GrandstreamUcmStub("cdrapi", "admin", "pms", "pmspw", StubCertificate, StubCertificatePassword))
            {
                var api = new RequestMethod();
                // A wrong password makes Login return false, and an action tried before any
                // successful login also fails.
                Assert.False(api.Login(ucm.Url, "cdrapi", "wrong", "pms", "pmspw"));
                Assert.False(api.Wake("8001", DateTime.Now, "1"));
                Assert.True(api.Login(ucm.Url, "cdrapi", "admin", "pms", "pmspw"));
                // Wake at 18:30 must reach the server as w_time "1830", with w_date in yyyyMMdd
                // form.
                Assert.True(api.Wake("8001", new DateTime(2024, 5, 1, 18, 30, 0), "1"));
                Assert.True(api.CheckIn("8002", new DateTime(2024, 5, 1), "2", "zh", "Li"));
                Assert.True(api.CheckOut("8002"));
                Assert.True(api.MOV("8003", "8004"));
                Assert.True(api.DND("8005", "yes"));
                Assert.True(api.Logout());
                // After Logout the session is gone, so CheckOut fails and is not recorded. That is
                // why only five actions are expected.
                Assert.False(api.CheckOut("8002"));
                var actions = ucm.Actions.ToArray();
                // Item1 is the action name and Item2 its named parameters, which are cast to
                // string for comparison.
                Assert.Equal(new[] { "wakeup", "checkin", "checkout", "mov", "dnd" }, actions.Select(a => a.Item1));
                Assert.Equal("20240501", (string)actions[0].Item2["w_date"]);
                Assert.Equal("1830", (string)actions[0].Item2["w_time"]);
                Assert.Equal("20240601", (string)actions[1].Item2["dateout"]);
                // MOV's second argument arrives as d_room.
                Assert.Equal("8004", (string)actions[3].Item2["d_room"]);
            }
        }

        [Fact]
        public void Yeastar_S_logs_in_keeps_the_token_gets_pushed_events_and_calls_the_api()
        {
            using (var pbx = new YeastarSStub("api", "pw123", StubCertificate, StubCertificatePassword))
            {
                Assert.False(new LoginMethod("localhost", pbx.Port.ToString(), "api", "nope").login());
                var login = new LoginMethod("localhost", pbx.Port.ToString(), "api", "pw123");
                var events = new ConcurrentQueue<string>();
                // The handler is attached before login, so events pushed right after login are not
                // missed.
                login.ReceiveEvent += s => events.Enqueue(s);
                Assert.True(login.login());
                // A successful login stores a 32-character token.
                Assert.Equal(32, login.Token.Length);
                Assert.Equal(8360, pbx.EventPort);
                // The client must send exactly one heartbeat within 5 s of login.
                Assert.True(WaitUntil(() => pbx.Heartbeats == 1, 5000));

                // PushEvent delivers the JSON to the client's event listener and returns its
                // answer. The text must reach ReceiveEvent unchanged.
                Assert.Equal("200 OK", pbx.PushEvent("{\"action\":\"NewCdr\",\"callid\":\"1.7\"}"));
                Assert.True(WaitUntil(() => events.Count == 1));
                Assert.Equal("{\"action\":\"NewCdr\",\"callid\":\"1.7\"}", events.Single());

                string api = "https://localhost:" + pbx.Port + "/api/v2.0.0";
                var calls = new CallCenterMethod(login.Token, api);
                // Call returns JSON whose callid field is the channel used by the later transfer
                // and hangups.
                string channel = TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.JsonString(calls.Call("8001", "013812345678"), "callid");
                // CallOn reports who the channel is connected to: the dialled number, then 8002
                // after the transfer, then null after hangup. A second hangup of the same channel
                // fails.
                Assert.Equal("013812345678", pbx.CallOn(channel));
                Assert.Contains("Success", calls.Transfer(channel, "8002", ""));
                Assert.Equal("8002", pbx.CallOn(channel));
                Assert.Contains("Success", calls.Hangup(channel));
                Assert.Null(pbx.CallOn(channel));
                Assert.Contains("Failed", calls.Hangup(channel));
                pbx.AddQueue("6700", "8001,8002");
                Assert.Contains("\"agents\":\"8001,8002\"", calls.QueryQueue("6700"));
                Assert.Equal("Success", new MiddlewareMethod(login.Token, api).WakeupCall("8001", "06:30"));
                // An unknown token must make the request fail.
                Assert.Contains("Failed", new CallCenterMethod("stale", api).Hangup(channel));
                // Requests holds each path followed by its body, so the wakeup time can be checked
                // in the JSON sent.
                Assert.Contains(pbx.Requests, r => r.StartsWith("wakeupcall/create") && r.Contains("\"time\":\"06:30\""));
            }
        }

        [Fact]
        public void TcpAsyncServer_answers_an_invitation_to_the_OM_with_accept_then_transfer()
        {
            var om = new TcpListener(IPAddress.Loopback, 0);
            om.Start();
            int port = FreePort();
            // IPAddressPort points the server at the om listener, and menucount becomes the menu
            // id in the Transfer message.
            var server = new TcpAsyncServer.Server { IPAddressPort = "127.0.0.1:" + ((IPEndPoint)om.LocalEndpoint).Port, menucount = "3" };
            server.StartListen(IPAddress.Loopback, port);
            try
            {
                using (var pbx = new TcpClient("127.0.0.1", port))
                {
                    byte[] invite = Encoding.UTF8.GetBytes("<Event attribute=\"INVITE\"><visitor id=\"42\"/><trunk id=\"1\"/></Event>");
                    pbx.GetStream().Write(invite, 0, invite.Length);
                    // The server opens a separate connection for each POST: first a Notify Accept,
                    // then a Transfer Connect. Both copy visitor id 42 from the INVITE.
                    var messages = Enumerable.Range(0, 2).Select(i => ReadPost(om)).ToArray();
                    Assert.StartsWith("POST /xml HTTP/1.0", messages[0]);
                    Assert.Contains("<Notify attribute=\"Accept\"><visitor id=\"42\"/></Notify>", messages[0]);
                    Assert.Contains("<Transfer attribute=\"Connect\"><menu id=\"3\"/><visitor id=\"42\"/>", messages[1]);
                }
            }
            finally { server.Dispose(); om.Stop(); }
        }

        /// <summary>
        /// Accepts one connection and reads until a closing Notify or Transfer tag appears or the
        /// peer closes, when Read returns 0. If nothing arrives within the 5 s ReadTimeout, Read
        /// throws and fails the test.
        /// </summary>
        static string ReadPost(TcpListener om)
        {
            using (var client = om.AcceptTcpClient())
            {
                var stream = client.GetStream();
                stream.ReadTimeout = 5000;
                var text = new StringBuilder();
                var buffer = new byte[1024];
                while (!text.ToString().Contains("</Notify>") && !text.ToString().Contains("</Transfer>"))
                {
                    int n = stream.Read(buffer, 0, buffer.Length);
                    if (n == 0) break;
                    text.Append(Encoding.UTF8.GetString(buffer, 0, n));
                }
                return text.ToString();
            }
        }
    }
}
