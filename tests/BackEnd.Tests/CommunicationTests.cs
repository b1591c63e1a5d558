/*
 * Tests the communication methods, each loaded by name through CdrHost.Program.LoadMethod. Every
 * test subscribes to the method's events, calls InitialCommunication and then StartReceiveBill,
 * and feeds input by appending to a text file, posting over HTTP or calling a UC API stub. It then
 * waits with WaitUntil before asserting. A return of 0 means success and -1 means refusal. Records
 * arrive on other threads, so they are gathered in ConcurrentQueues.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CommunicationInterface;
using TELSALIA.BillCommon.Models.DataModel;
using Xunit;
using static BackEnd.Tests.TestSettings;

namespace BackEnd.Tests
{
    public class CommunicationTests
    {
        static string NewFolder()
        {
            // Each test gets a new temp folder, so a watcher never sees files written by another
            // test.
            string dir = Path.Combine(Path.GetTempPath(), "cdr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // Under Mono a file's CreationTime moves with each change, and the text watcher starts such a
        // file again: the appends of a test go in one second.
        static void AppendWithinOneSecond(string file, params string[] lines)
        {
            while (DateTime.Now.Millisecond > 100) Thread.Sleep(10);
            // For example, with two lines the appends start within the first 100 ms and end around
            // 400 ms, so both stay inside the same second.
            foreach (var line in lines) { File.AppendAllText(file, line + "\r\n"); Thread.Sleep(150); }
        }

        [Fact]
        public void TXTFileMethod_raises_appended_lines_and_refuses_a_missing_folder()
        {
            // Removes any TXTFileDLL.dll.config beside the test binaries, so the method does not
            // start from a config left by an earlier test.
            File.Delete(AppDomain.CurrentDomain.BaseDirectory + "TXTFileDLL.dll.config");
            string dir = NewFolder();
            ICommunication method = CdrHost.Program.LoadMethod("TXTFileMethod");
            var records = new ConcurrentQueue<string>();
            method.GetOriginBillRecordEvent += s => records.Enqueue(s);
            Assert.Equal(0, method.InitialCommunication(new[] { dir }));
            Assert.Equal(0, method.StartReceiveBill());
            try
            {
                AppendWithinOneSecond(Path.Combine(dir, "cdr.txt"), "first", "second");
                // The test waits for the last line before comparing the exact text, because
                // records are raised asynchronously.
                Assert.True(WaitUntil(() => string.Concat(records).Contains("second")));
                // Each line is raised with three spaces and "@#@&" appended, so the concatenation
                // is the two lines in the order they were written.
                Assert.Equal("first   @#@&second   @#@&", string.Concat(records));
            }
            finally { method.StopReceiveBill(); method.DisposeCommunication(); }

            // A fresh instance is used for the missing folder: both init and start give -1, and
            // the disconnect message names the folder as absent.
            ICommunication missing = CdrHost.Program.LoadMethod("TXTFileMethod");
            string disconnect = null;
            missing.PBXDisconnectEvent += s => disconnect = s;
            Assert.Equal(-1, missing.InitialCommunication(new[] { dir + "-missing" }));
            Assert.Equal(-1, missing.StartReceiveBill());
            Assert.Contains("不存在", disconnect);
        }

        [Fact]
        public void TXTFileMethod_and_a_plug_in_joined_as_CdrHost_joins_them_give_a_bill()
        {
            File.Delete(AppDomain.CurrentDomain.BaseDirectory + "TXTFileDLL.dll.config");
            string dir = NewFolder();
            var pbx = CdrHost.Program.LoadPbx("Unify", "OSV");
            var method = CdrHost.Program.LoadMethod("TXTFileMethod");
            var bills = new ConcurrentQueue<StandardBill>();
            pbx.GenerateStandardBillEvent += b => bills.Enqueue(b);
            var param = CdrHost.Program.ReadParam(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample", "unify-osv.xml"));
            // Join wires the method to the Unify OSV plug-in with the sample parameters, as
            // CdrHost does, and gives 0 on success.
            Assert.Equal(0, CdrHost.Program.Join(method, pbx, param, new[] { dir }));
            try
            {
                AppendWithinOneSecond(Path.Combine(dir, "osv.txt"), "00000001,2024-05-01 10:15:35,125,8001,013812345678,TG_PSTN_1,16");
                Assert.True(WaitUntil(() => bills.Count == 1));
                // Worked example: a start of 10:15:35 plus 125 seconds gives an end of 10:17:40
                // and a duration of 00:02:05.
                Assert.Equal("去电 普通 ext=8001 num=013812345678 trunk=TG_PSTN_1 2024-05-01 10:15:35-10:17:40 00:02:05", CdrHost.Program.Format(bills.Single()));
            }
            finally { method.StopReceiveBill(); }
        }

        [Fact]
        public void HttpListenerServerMethod_raises_a_posted_body_as_a_record()
        {
            // HttpListener requires a prefix ending in "/"; FreePort avoids clashing with other
            // tests.
            string prefix = "http://127.0.0.1:" + FreePort() + "/cdr/";
            ICommunication method = CdrHost.Program.LoadMethod("HttpListenerServerMethod");
            var records = new ConcurrentQueue<string>();
            string connect = null;
            method.GetOriginBillRecordEvent += s => records.Enqueue(s);
            method.PBXConnectEvent += s => connect = s;
            // Against the UC test below, the slots are prefix, host, a third left empty in both
            // tests, user, password and mode; a blank mode gives plain listening.
            Assert.Equal(0, method.InitialCommunication(new[] { prefix, "", "", "", "", "" }));
            Assert.Equal(0, method.StartReceiveBill());
            try
            {
                // The connect message is raised during StartReceiveBill, so no wait is needed
                // here.
                Assert.Equal("成功开启Http Listener", connect);
                Assert.True(method.IsRunning);
                using (var web = new WebClient())
                    web.UploadString(prefix, "8001,013812345678,125");
                Assert.True(WaitUntil(() => records.Count == 1));
                Assert.Equal("8001,013812345678,125", records.Single());
            }
            finally { method.StopReceiveBill(); }
            // Starting again after a stop gives 0, so the same instance can listen again on the
            // same prefix.
            Assert.Equal(0, method.StartReceiveBill());
            method.StopReceiveBill();
        }

        [Fact]
        public void DataPBXMethod_round_trips_its_settings_and_reports_its_start()
        {
            ICommunication method = CdrHost.Program.LoadMethod("DataPBXMethod");
            // The order is type name, host, database, user, password, port, and GetCurrentConfig
            // gives back the same array.
            var settings = new[] { "MySqlData", "127.0.0.1", "billing", "user", "secret", "3306" };
            Assert.Equal(0, method.InitialCommunication(settings));
            Panel panel = method.CurrentPanel;
            Assert.NotNull(panel);
            Assert.Equal(new[] { "MySqlData", "127.0.0.1", "billing", "user", "secret", "3306" }, method.GetCurrentConfig());
            string connect = null;
            method.PBXConnectEvent += s => connect = s;
            Assert.Equal(0, method.StartReceiveBill());
            Assert.Equal("数据库检测正常 启动成功", connect);
        }

        [Fact]
        public void HttpListenerServerMethod_in_UC_mode_logs_in_hands_on_the_token_and_logs_out()
        {
            using (var uc = new PbxWebApiStub.UcApiStub("admin", "pw123", StubCertificate, StubCertificatePassword))
            {
                string prefix = "http://127.0.0.1:" + FreePort() + "/cdr/";
                ICommunication method = CdrHost.Program.LoadMethod("HttpListenerServerMethod");
                var records = new ConcurrentQueue<string>();
                method.GetOriginBillRecordEvent += s => records.Enqueue(s);
                method.InitialCommunication(new[] { prefix, uc.Host, "", "admin", "pw123", "UC" });
                Assert.Equal(0, method.StartReceiveBill());
                // In UC mode the login happens inside StartReceiveBill, and the token is raised as
                // a record prefixed "&token&" before it returns, so Single needs no wait.
                Assert.Equal("&token&" + uc.Token, records.Single());
                method.StopReceiveBill();
                // The stub logs a login that carries the listener prefix, then a logout made by
                // StopReceiveBill.
                Assert.Equal(new[] { "login " + prefix, "logout" }, uc.Calls);

                ICommunication wrong = CdrHost.Program.LoadMethod("HttpListenerServerMethod");
                wrong.InitialCommunication(new[] { prefix, uc.Host, "", "admin", "nope", "UC" });
                // A wrong password makes the login fail, and StartReceiveBill gives -1.
                Assert.Equal(-1, wrong.StartReceiveBill());
            }
        }
    }
}
