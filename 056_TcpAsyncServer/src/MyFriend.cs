using System;
using System.Net.Sockets;
using System.Text;

namespace TcpAsyncServer
{
    /// <summary>
    /// 一个连接的套接字与接收缓存
    /// </summary>
    public class MyFriend
    {
        public Socket socket;
        public byte[] Rcvbuffer = new byte[1024];
        public Decoder decoder = Encoding.UTF8.GetDecoder();

        public MyFriend(Socket s)
        {
            socket = s;
        }

        public void ClearBuffer()
        {
            Array.Clear(Rcvbuffer, 0, Rcvbuffer.Length);
        }
    }
}
