/*
 * Runs the three file watchers end to end. Each test makes its own temp folder, feeds
 * GetNewRecordEvent into a ConcurrentQueue, starts the watcher and writes a file for it to parse.
 * It then polls with WaitUntil until the expected records arrive. StopWatch sits in a finally
 * block, so a failed assertion doesn't leave a watcher running on the folder. The checks cover
 * text lines cut by a separator, fixed-size binary records split into fields, and XML records
 * flattened into tag-and-value text.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;
using static BackEnd.Tests.TestSettings;

namespace BackEnd.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so these watchers never run in
    /// parallel with each other.
    /// </summary>
    [Collection("watchers")]
    public class FileWatcherTests
    {
        /// <summary>
        /// A new GUID-named folder per call means each watcher sees only its own file; the folder
        /// is not removed afterwards.
        /// </summary>
        static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "backend-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void TXTFileWatcher_reports_each_appended_line_once()
        {
            // Under Mono a file's CreationTime is its last status change, and the watcher starts a file
            // again when that time (to the second) moves: both appends must land in one second, so a try
            // that crossed a second (a slow machine) is made again on a new file.
            for (int attempt = 1; ; attempt++)
            {
                // Removed before every attempt so each watcher is constructed with no such file
                // beside the test binaries.
                File.Delete(AppDomain.CurrentDomain.BaseDirectory + "TXTFileDLL.dll.config");
                string dir = NewFolder();
                string file = Path.Combine(dir, "cdr.txt");
                var got = new ConcurrentQueue<string>();
                var watcher = new TXTFileDLL.TXTFileWatcher(dir, NotifyFilters.LastWrite | NotifyFilters.Size);
                watcher.GetNewRecordEvent += s => got.Enqueue(s);
                watcher.StartWatch();
                try
                {
                    while (DateTime.Now.Millisecond > 100) Thread.Sleep(10);
                    string first = DateTime.Now.ToString("HH:mm:ss");
                    File.AppendAllText(file, "L1\nL2\nL3\n");
                    // The result is ignored: after at most 800 ms the second append goes ahead
                    // anyway, and the same-second check decides whether the try counts.
                    WaitUntil(() => string.Concat(got).Contains("L3"), 800);
                    File.AppendAllText(file, "L4\n");
                    bool oneSecond = DateTime.Now.ToString("HH:mm:ss") == first;
                    Assert.True(WaitUntil(() => string.Concat(got).Contains("L4")));
                    // Leaves time for a duplicate report to arrive before the output is checked.
                    Thread.Sleep(500);
                    // A try that spanned two seconds is repeated, but the fifth try is asserted
                    // whatever its timing.
                    if (!oneSecond && attempt < 5) continue;
                    // Each reported line is followed by the separator, so L1 to L4 split into
                    // exactly four items; a line reported twice would give a fifth and fail the
                    // comparison.
                    var lines = string.Concat(got).Split(new[] { "   @#@&" }, StringSplitOptions.RemoveEmptyEntries);
                    Assert.Equal(new[] { "L1", "L2", "L3", "L4" }, lines);
                    return;
                }
                finally { watcher.StopWatch(); }
            }
        }

        [Fact]
        public void BinaryFileWatcher_cuts_records_into_their_bit_fields()
        {
            string dir = NewFolder();
            string file = Path.Combine(dir, "bill.dat");
            var got = new ConcurrentQueue<string>();
            // Record length 6 matches the six bytes written below. From the expected output, 8W3
            // turns byte 0x02 into 002, and 16E turns bytes 0x34, 0x12 into 4660, which is 0x1234
            // read low byte first.
            var watcher = new BinaryFileDLL.BinaryFileWatcher(dir, NotifyFilters.LastWrite | NotifyFilters.Size, 6, "8,8W3,16E,4[2]C,8A15");
            watcher.configFile = Path.Combine(dir, "positions.config");
            watcher.GetNewRecordEvent += s => got.Enqueue(s);
            watcher.StartWatch(file);
            try
            {
                using (var fs = new FileStream(file, FileMode.Append)) fs.Write(new byte[] { 0x01, 0x02, 0x34, 0x12, 0x12, 0x3C }, 0, 6);
                Assert.True(WaitUntil(() => got.Count >= 1));
                Assert.Equal("1,002,4660,12,12,", got.First());
            }
            finally { watcher.StopWatch(); }
        }

        [Fact]
        public void XMLFileWatcher_reports_each_CallAccounting_record()
        {
            string dir = NewFolder();
            string file = Path.Combine(dir, "TicketCollector.xml");
            var got = new ConcurrentQueue<string>();
            var watcher = new XMLFileDLL.XMLFileWatcher(dir, NotifyFilters.LastWrite | NotifyFilters.Size);
            watcher.GetNewRecordEvent += s => got.Enqueue(s);
            watcher.StartWatch();
            try
            {
                // The second record starts on the line where the first one ends.
                File.WriteAllText(file, "<Tickets>\n<CallAccounting>\n<Ext>801</Ext>\n<Num>13800000000</Num>\n</CallAccounting><CallAccounting><Ext>802</Ext></CallAccounting>\n");
                Assert.True(WaitUntil(() => got.Count >= 2));
                // Text before the first record's opening tag is cut off before comparing; each
                // value is followed by a comma and closing tags are dropped.
                Assert.Equal("<CallAccounting><Ext>801,<Num>13800000000,", got.First().Substring(got.First().IndexOf("<CallAccounting>")));
                Assert.Equal("<CallAccounting><Ext>802,", got.ElementAt(1));
            }
            finally { watcher.StopWatch(); }
        }
    }
}
