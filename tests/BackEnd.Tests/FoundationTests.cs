/*
 * Checks the shared infrastructure one piece at a time. The SFTP poller runs against the SSH
 * server named in TestSettings, and a second SSH.NET client sets up and inspects the remote folder
 * independently of SftpBase. The log writer is checked through its dated files, and the HTTP
 * helper against a local HttpListener served by a small thread that echoes the method and body.
 * Zip is round-tripped through reflection, and the app type is checked outside a web host.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;
using static BackEnd.Tests.TestSettings;

namespace BackEnd.Tests
{
    public class FoundationTests
    {
        [Fact]
        public void SftpBase_raises_saves_and_removes_a_remote_file()
        {
            // A random six-character suffix keeps runs apart; the trailing slash is needed because
            // file names are appended to the path directly.
            string remoteDir = "/home/" + SshUser + "/cdr" + Guid.NewGuid().ToString("N").Substring(0, 6) + "/";
            var sftp = new SftpBase.SftpBase();
            var got = new ConcurrentQueue<string>();
            var errors = new ConcurrentQueue<Exception>();
            sftp.ReceiveEvent += s => got.Enqueue(s);
            sftp.exceptionEvent += ex => errors.Enqueue(ex);
            // Init takes the port as text plus a file extension, and the file put below ends in
            // .txt to match it.
            Assert.True(sftp.Init(SshHost, SshPort.ToString(), SshUser, SshPassword, remoteDir, ".txt"));
            Assert.True(sftp.Connect());
            string local = Path.GetTempFileName();
            File.WriteAllText(local, "801,13800000000,65");
            var raw = new Renci.SshNet.SftpClient(SshHost, SshPort, SshUser, SshPassword);
            raw.Connect();
            // The folder has to exist before Put can write into it.
            raw.CreateDirectory(remoteDir);
            sftp.Put(local, remoteDir + "call0001.txt");
            // Exceptions raised through exceptionEvent are joined into the message, so a failed
            // put shows its cause.
            Assert.True(raw.Exists(remoteDir + "call0001.txt"), "put failed " + string.Join("; ", errors));
            Assert.True(sftp.StartReceive());
            try
            {
                Assert.True(WaitUntil(() => got.Count == 1), "nothing received " + string.Join("; ", errors));
                Assert.Equal("801,13800000000,65", got.ToArray()[0]);
                // After delivering the content, the poller is expected to delete the remote file
                // and keep a copy under Log/sftpBill/<host>/CDR beside the binaries.
                Assert.True(WaitUntil(() => !raw.Exists(remoteDir + "call0001.txt")), "remote file kept");
                string saved = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log/sftpBill/" + SshHost + "/CDR/call0001.txt");
                Assert.True(File.Exists(saved), saved);
            }
            finally { sftp.Disconnect(); raw.Dispose(); }
        }

        [Fact]
        public void LogWriter_writes_its_error_file()
        {
            string mark = Guid.NewGuid().ToString("N");
            // The files are read right after these calls, so the test relies on each write being
            // on disk when its call returns. Both Error overloads are expected in the same dated
            // Error file.
            Loglib.LogWriter.Log.Error("err " + mark);
            Loglib.LogWriter.Log.Error(new InvalidOperationException("boom " + mark), new System.Diagnostics.StackTrace());
            Loglib.LogWriter.Log.WriteLog("dbg " + mark, Loglib.LogWriter.LogType.Debug);
            string day = DateTime.Now.ToString("yyyyMMdd");
            string error = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "Log/Error/[Error]" + day + ".log");
            Assert.Contains("err " + mark, error);
            Assert.Contains("boom " + mark, error);
            Assert.Contains("dbg " + mark, File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "Log/Debug/[Debug]" + day + ".log"));
        }

        [Fact]
        public void HttpCnt_gets_and_posts_and_refuses_a_non_200_status()
        {
            int port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // Serves exactly three requests (the GET, the POST and the /missing GET) and then
            // ends. As a background thread, it can't keep the process alive if a request never
            // comes.
            var serve = new Thread(() =>
            {
                for (int i = 0; i < 3; i++)
                {
                    var ctx = listener.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    // The echo body is still sent with the 404, so the test shows that Req rejects
                    // on the status code rather than on the content.
                    if (ctx.Request.Url.AbsolutePath == "/missing") ctx.Response.StatusCode = 404;
                    byte[] answer = Encoding.UTF8.GetBytes(ctx.Request.HttpMethod + ":" + body);
                    ctx.Response.ContentLength64 = answer.Length;
                    ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true };
            serve.Start();
            try
            {
                var http = new BillCommon.HttpCnt();
                string url = "http://127.0.0.1:" + port + "/cdr";
                Assert.Equal("GET:", http.Req(url, null, "GET", ""));
                Assert.Equal("POST:a=1", http.Req(url, Encoding.ASCII.GetBytes("a=1"), "POST", ""));
                // A non-200 reply comes back as a plain Exception whose message carries the status
                // code.
                var ex = Assert.Throws<Exception>(() => http.Req("http://127.0.0.1:" + port + "/missing", null, "GET", ""));
                Assert.Contains("404", ex.Message);
            }
            finally { listener.Stop(); }
            // A server that doesn't answer is a failure, not an empty reply.
            Assert.Throws<Exception>(() => new BillCommon.HttpCnt().Req("http://127.0.0.1:" + FreePort() + "/cdr", null, "GET", ""));
        }

        [Fact]
        public void Zip_round_trips_a_folder()
        {
            // The type is fetched by name from the BillCommon assembly, and its methods are
            // invoked as static ones with a null target.
            var zip = typeof(BillCommon.HttpCnt).Assembly.GetType("BillCommon.Zip");
            string dir = Path.Combine(Path.GetTempPath(), "zip-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "alpha");
            // A file in a subfolder checks that the folder structure survives the round trip.
            File.WriteAllText(Path.Combine(dir, "sub", "b.txt"), "beta");
            string file = dir + ".zip";
            zip.GetMethod("ZipFileDirectory").Invoke(null, new object[] { dir, file });
            string outDir = dir + "-out";
            zip.GetMethod("UnZip").Invoke(null, new object[] { file, outDir, null, true, false });
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(outDir, "a.txt")));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(outDir, "sub", "b.txt")));
        }

        [Fact]
        public void App_type_is_winform_outside_a_web_host()
        {
            Assert.Equal(TELSALIA.App.AppType.Winform, TELSALIA.App.App.AppType);
        }
    }
}
