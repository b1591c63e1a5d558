// Stand-in: an IP Office unit on the network, a device that can't be had here. It listens on 127.0.0.1 (the
// units' who-is port, 50802, unless told otherwise) and answers each "nasystem/who_is…" probe with this unit's
// details (MAC, type, class CPU, version, name, base port, mode); other requests get no answer.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IPOfficeUnitStub
{
    public class IPOfficeUnit : IDisposable
    {
        private readonly TcpListener listener;

        public string Mac = "00e007123456";
        public string Type = "IP 500 V2";
        public string Version = "11.1.2.0 build 8";
        public string Name = "Office1";
        public string BasePort = "50804";
        public string Mode = "Standard";

        /// <summary>How many probes it has answered.</summary>
        public int Answered;

        public IPOfficeUnit(int port = 50802)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "IP Office who-is" }.Start();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch { return; }
                using (client)
                {
                    try
                    {
                        var stream = client.GetStream();
                        var buffer = new byte[256];
                        int n = stream.Read(buffer, 0, buffer.Length);
                        if (!Encoding.ASCII.GetString(buffer, 0, n).StartsWith("nasystem/who_is")) continue;
                        string reply = string.Format("mac=\"{0}\" type=\"{1}\" class=\"CPU\" icon=\"ipo\" ver=\"{2}\" name=\"{3}\" base port=\"{4}\" mode=\"{5}\"",
                            Mac, Type, Version, Name, BasePort, Mode);
                        byte[] bytes = Encoding.ASCII.GetBytes(reply);
                        stream.Write(bytes, 0, bytes.Length);
                        Interlocked.Increment(ref Answered);
                        Thread.Sleep(200);
                    }
                    catch (Exception) { }
                }
            }
        }

        public void Dispose() { listener.Stop(); }
    }
}
