using System.Drawing;
using System.Threading;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// The watchers and servers are timing-sensitive and share files in the output folder: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestFramework("BackEnd.Tests.TestFramework", "BackEnd.Tests")]

namespace BackEnd.Tests
{
    /// <summary>
    /// Under Mono, libgdiplus opens and at once closes an X connection the first time it reads the display's DPI,
    /// and the first control does that just before Windows Forms opens its own connection; on a busy machine
    /// Xvfb then refuses the second one ("Could not open display"). The DPI is read once here, before any test.
    /// </summary>
    public class TestFramework : XunitTestFramework
    {
        public TestFramework(IMessageSink messageSink) : base(messageSink)
        {
            using (var bitmap = new Bitmap(1, 1))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                float dpi = graphics.DpiX;
            }
            Thread.Sleep(300);
        }
    }
}
