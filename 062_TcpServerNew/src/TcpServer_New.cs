/*
 * Accepts TCP clients on a background listening thread and starts one background thread per
 * client. Each client thread decodes incoming bytes with the server encoding and splits them into
 * messages: raw chunks, fixed-length pieces (MessageLength) or pieces ending with a terminator
 * (EndString). Connections, messages, disconnects and caught exceptions are reported through four
 * events whose accessors swap delegates with compare-and-exchange. The clients dictionary maps
 * each client to its stream and is guarded by a lock shared by accept, read, Send and Dispose.
 * Dispose clears isStart to end the loops, closes every stream and client, stops the listener and
 * sets isClosed. A later StartListen on the same endpoint text then restarts the existing
 * listener.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Collections.Generic;
using System.Threading;

namespace TcpServer_New {
    /// <summary>
    ///  TCPServer类，为此次工作需求所该
    /// </summary>
    public class TcpServer_New : IDisposable {
        #region 字段声明
        /// <summary>
        /// 与TCPClient类连接时触发的事件
        /// </summary>
        private Action<TcpClient> ConnectEventHandler = null;
        /// <summary>
        /// 异常时触发的事件
        /// </summary>
        private Action<Exception> ExceptionEventHandler = null;
        /// <summary>
        /// 接收客户端发来数据时触发的事件
        /// </summary>
        private ReceiveDelegate ReceiveEventHandler = null;
        /// <summary>
        /// 客户端断开连接时触发的事件
        /// </summary>
        private Action<string> DisconnectEventHandler = null;
        /// <summary>
        /// TcpListener
        /// </summary>
        private TcpListener tcpListener;
        /// <summary>
        /// TcpListener监听线程
        /// </summary>
        private Thread listenThread;
        /// <summary>
        /// 存储TCPClient与数据流用的集合,数据流中数据为客户端发送过来的数据
        /// </summary>
        private Dictionary<TcpClient, NetworkStream> clients;
        /// <summary>
        /// 服务器端的数据编码
        /// </summary>
        private Encoding serverEncoding;
        /// <summary>
        /// 此服务器是否启动中的标志
        /// </summary>
        private bool isStart = false;
        /// <summary>
        ///  是否为主动关闭连接
        /// </summary>
        private bool isActiveClose = false;
        /// <summary>
        /// 接收到TCPClient发送的消息
        /// </summary>
        private string receiveBuffer = string.Empty;
        /// <summary>
        /// 定长消息属性值
        /// </summary>
        private int messageLength = 0;
        /// <summary>
        /// 结束符消息属性值
        /// </summary>
        private string endString = string.Empty;
        #endregion

        #region 事件声明
        /// <summary>
        /// 与TCPClient类连接时触发的事件
        /// </summary>
        public event Action<TcpClient> ConnectEvent {
            add {
                Action<TcpClient> preHandler = ConnectEventHandler;
                Action<TcpClient> newHandler;
                do {
                    newHandler = preHandler;
                    Action<TcpClient> handler = (Action<TcpClient>)Delegate.Combine(newHandler, value);
                    // CompareExchange stores the combined delegate only if the field still holds
                    // the snapshot; otherwise it returns the current value and the loop retries
                    // from it. If another thread added handler B between the read and the
                    // exchange, the retry combines with a list that already holds B, so neither
                    // addition is lost.
                    preHandler = System.Threading.Interlocked.CompareExchange(ref ConnectEventHandler, handler, newHandler);
                } while ((preHandler != newHandler));
            }
            remove {
                Action<TcpClient> preHandler = ConnectEventHandler;
                Action<TcpClient> newHandler;
                do {
                    newHandler = preHandler;
                    Action<TcpClient> handler = (Action<TcpClient>)Delegate.Remove(newHandler, value);
                    // Same retry loop for removal; Delegate.Remove yields null once the last
                    // handler is gone, which the null checks before each invocation rely on.
                    preHandler = System.Threading.Interlocked.CompareExchange(ref ConnectEventHandler, handler, newHandler);
                } while ((preHandler != newHandler));
            }
        }
        /// <summary>
        /// 异常时触发的事件
        /// </summary>
        public event Action<Exception> ExceptionEvent {
            add {
                Action<Exception> preHandler = ExceptionEventHandler;
                Action<Exception> newHandler;
                do {
                    newHandler = preHandler;
                    Action<Exception> handler = (Action<Exception>)Delegate.Combine(newHandler, value);
                    preHandler = System.Threading.Interlocked.CompareExchange(ref ExceptionEventHandler, handler, newHandler);
                } while ((preHandler != newHandler));
            }
            remove {
                Action<Exception> preHandler = ExceptionEventHandler;
                Action<Exception> newHandler;
                do {
                    newHandler = preHandler;
                    Action<Exception> handler = (Action<Exception>)Delegate.Remove(newHandler, value);
                    preHandler = System.Threading.Interlocked.CompareExchange(ref ExceptionEventHandler, handler, newHandler);
                } while ((preHandler != newHandler));
            }
        }
        /// <summary>
        /// 接收到客户端发送过来的消息时触发的事件
        /// </summary>
        public event ReceiveDelegate ReceiveEvent {
            add {
                ReceiveDelegate preHandler = ReceiveEventHandler;
                ReceiveDelegate newHandler;
                do {
                    newHandler = preHandler;
                    ReceiveDelegate handler = newHandler + value;
                    // The + operator on delegates performs Delegate.Combine, so this matches the
                    // other accessors.
                    preHandler = System.Threading.Interlocked.CompareExchange(ref ReceiveEventHandler, handler, newHandler);
                } while ((preHandler != newHandler));
            }
            remove {
                ReceiveDelegate preHandler = ReceiveEventHandler;
                ReceiveDelegate newHandler;
                do {
                    newHandler = preHandler;
                    // The - operator performs Delegate.Remove; removing the last handler leaves
                    // the field null.
                    ReceiveDelegate handler = newHandler - value;
                    preHandler = System.Threading.Interlocked.CompareExchange(ref ReceiveEventHandler, handler, newHandler);
                } while ((preHandler != newHandler));
            }
        }
        /// <summary>
        /// 客户端断开连接时触发的事件
        /// </summary>
        public event Action<string> DisconnectEvent {
            add {
                Action<string> preHandler = DisconnectEventHandler;
                Action<string> newHandler;
                do {
                    newHandler = preHandler;
                    Action<string> handler = (Action<string>)Delegate.Combine(newHandler, value);
                    preHandler = System.Threading.Interlocked.CompareExchange(ref DisconnectEventHandler, handler, newHandler);
                } while ((preHandler != newHandler));
            }
            remove {
                Action<string> preHandler = DisconnectEventHandler;
                Action<string> newHandler;
                do {
                    newHandler = preHandler;
                    Action<string> handler = (Action<string>)Delegate.Remove(newHandler, value);
                    preHandler = System.Threading.Interlocked.CompareExchange(ref DisconnectEventHandler, handler, newHandler);
                } while ((preHandler != newHandler));
            }
        }
        #endregion
        #region 事件相关委托定义
        /// <summary>
        /// 事件的句柄类型
        /// </summary>
        public delegate void ReceiveDelegate(string receive, TcpClient client);
        #endregion
        #region 属性
        /// <summary>
        /// 与此服务器中所有连接的TcpClient对象
        /// </summary>
        public TcpClient[] ConnectingClients {
            get {
                // The listener thread adds clients and client threads remove them, so counting and
                // copying under one lock keeps the array size and contents consistent; callers get
                // a snapshot they can iterate without the lock.
                lock (clients) {
                    TcpClient[] tcpClients = new TcpClient[clients.Keys.Count];
                    clients.Keys.CopyTo(tcpClients, 0);
                    return tcpClients;
                }
            }
        }
        /// <summary>
        /// 此服务器编码格式
        /// </summary>
        public Encoding ServerEncoding {
            get { return serverEncoding; }
            // Send and newly accepted clients use the new encoding; client threads already running
            // keep the decoder and char buffer they built at start.
            set { serverEncoding = value; }
        }
        /// <summary>
        /// 定长消息属性
        /// </summary>
        public int MessageLength {
            get {
                return messageLength;
            }
            set {
                // A value above zero selects fixed-length splitting and wins over EndString when
                // both are set; the value is re-read after every network read, so changes apply to
                // the next chunk.
                messageLength = value;
            }
        }
        /// <summary>
        /// 结束符消息属性
        /// </summary>
        public string EndString {
            get {
                return endString;
            }
            set {
                // Used for splitting only while MessageLength is 0; with MessageLength 0 and an
                // empty EndString, chunks are passed through as read.
                endString = value;
            }
        }

        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public TcpServer_New() {
            // UTF-8 is the default until ServerEncoding is set.
            ServerEncoding = System.Text.Encoding.UTF8;
            clients = new Dictionary<TcpClient, NetworkStream>();
        }

        #region 启动关闭
        /// <summary>
        /// Set by Dispose so that StartListen can reuse the stopped listener instead of
        /// constructing a new one.
        /// </summary>
        private bool isClosed = false;
        /// <summary>
        /// 启动服务器
        /// </summary>
        /// <param name="local">服务器IP</param>
        /// <param name="port">Tcp端口号</param>
        public void StartListen(IPAddress local, int port) {

            //如果服务已经开启则不再执行  
            if (!isStart) {
                // Set before the thread starts because ListenForClients loops only while isStart
                // is true.
                isStart = true;

                //判断一下是否已经关闭过服务，如果关闭过就直接开启线程监听，不然直接new TcpListener(local, port);报错
                if (isClosed) {
                    isClosed = false;
                    if (tcpListener.LocalEndpoint.ToString() == local.ToString() + ":" + port.ToString()) {
                        listenThread = new Thread(new ThreadStart(ListenForClients));
                        listenThread.IsBackground = true;
                        listenThread.Start();
                        return;
                    }
                }
            }
            else {
                return;
            }
            // Construction does not bind; binding happens in tcpListener.Start on the listener
            // thread, so errors such as a port already in use reach ExceptionEvent instead of
            // being thrown to the caller.
            tcpListener = new TcpListener(local, port);
            listenThread = new Thread(new ThreadStart(ListenForClients));
            listenThread.Name = "TCPServer ListenClient Thread";
            listenThread.IsBackground = true;
            listenThread.Start();
        }
        #endregion
        #region 处理客户端连接请求
        /// <summary>
        /// 处理客户端连接请求
        /// </summary>
        private void ListenForClients() {
            try {
                tcpListener.Start();
                //不断监听
                while (isStart) {
                    // Polling Pending instead of blocking in AcceptTcpClient lets the loop
                    // re-check isStart at least every 500 ms, so Dispose can end it; when Pending
                    // is true the accept returns without waiting.
                    if (!tcpListener.Pending()) {
                        System.Threading.Thread.Sleep(500);
                    } else {
                        //一次接受或连接事件失败不结束监听
                        try {
                            TcpClient client = tcpListener.AcceptTcpClient();
                            //接受客户端TCP连接，阻塞方法
                            lock (clients) {
                                // The client is registered before ConnectEvent and before its
                                // thread starts, so a handler can already Send to it and
                                // HandleClientComm finds its stream.
                                clients.Add(client, client.GetStream());
                            }

                            // Handlers run on the listener thread; an exception from one lands in
                            // the inner catch, and this client's thread is then not started.
                            if (ConnectEventHandler != null) {
                                ConnectEventHandler(client);
                            }

                            // One background thread per client, so these threads do not keep the
                            // process alive.
                            Thread clientThread = new Thread(new ParameterizedThreadStart(HandleClientComm));
                            clientThread.Name = "TCPServer Connect Client Thread";
                            clientThread.IsBackground = true;
                            clientThread.Start(client);
                        }
                        catch (Exception ex) {
                            if (ExceptionEventHandler != null) {
                                ExceptionEventHandler(ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                if (ExceptionEventHandler != null) {
                    ExceptionEventHandler(ex);
                }
            }
        }
        #endregion

        #region 解析接收到的数据,触发事件
        /// <summary>
        /// 解析接收到的数据,触发事件
        /// </summary>
        /// <param name="client">TcpClient</param>
        private void HandleClientComm(object client) {
            try {
                TcpClient tcpClient = (TcpClient)client;
                NetworkStream stream;
                lock (clients) {
                    stream = clients[tcpClient];
                }
                int bufferSize = 4096;
                byte[] data = new byte[bufferSize];
                //字符跨两次读取时由解码器拼接
                Decoder decoder = serverEncoding.GetDecoder();
                // Sized for the worst case of one full buffer, so GetChars always has room.
                char[] chars = new char[serverEncoding.GetMaxCharCount(bufferSize)];
                //每个客户端使用各自的接收缓存
                string receiveBuffer = string.Empty;
                while (isStart) {
                    int bytesRead = 0;
                    try {
                        // Returns 0 when the remote side closes gracefully; throws when the stream
                        // is closed locally, e.g. by Dispose.
                        bytesRead = stream.Read(data, 0, bufferSize);//此地方会阻塞，直到读到值
                    }
                    catch (Exception ex) {
                        // An error whose message contains WSACancelBlockingCall is treated as a
                        // local close: isActiveClose is set to suppress DisconnectEvent; any other
                        // error is reported. Either way the loop ends.
                        if (!ex.Message.Contains("WSACancelBlockingCall")) {
                            if (ExceptionEventHandler != null) {
                                ExceptionEventHandler(ex);
                            }
                        } else {
                            isActiveClose = true;
                        }
                        break;
                    }

                    if (bytesRead == 0)
                        break;

                    // The decoder keeps incomplete byte sequences between reads. A 3-byte UTF-8
                    // character split 2+1 across two reads yields no char the first time and the
                    // whole char the second time.
                    string str = new string(chars, 0, decoder.GetChars(data, 0, bytesRead, chars, 0));
                    string receiveStr = string.Empty;
                    if (MessageLength == 0 && EndString == string.Empty) {
                        //处理无格式消息，直接触发事件
                        if (ReceiveEventHandler != null) {
                            ReceiveEventHandler(str, tcpClient);
                        }
                    } else if (MessageLength > 0) {
                        //处理定长消息
                        receiveBuffer += str;
                        // Lengths count chars, not bytes. With MessageLength 4, leftover "ab" plus
                        // chunk "cdefghij" gives "abcdefghij": "abcd" and "efgh" are raised and
                        // "ij" waits for the next read.
                        while (receiveBuffer.Length >= MessageLength) {
                            receiveStr = receiveBuffer.Substring(0, MessageLength);
                            receiveBuffer = receiveBuffer.Substring(MessageLength);
                            if (ReceiveEventHandler != null) {
                                ReceiveEventHandler(receiveStr, tcpClient);
                            }
                        }
                    } else if (EndString != string.Empty) {
                        //处理使用终结符的消息
                        receiveBuffer += str;
                        // Without a terminator there is nothing to raise, so control goes straight
                        // back to reading.
                        if (!receiveBuffer.Contains(EndString))
                            continue;
                        while (receiveBuffer.Contains(EndString)) {
                            int index = receiveBuffer.IndexOf(EndString);
                            // The raised message keeps its terminator. With EndString "#",
                            // "a#bc#d" raises "a#", then "bc#", and keeps "d" buffered.
                            receiveStr = receiveBuffer.Substring(0, index + EndString.Length);
                            receiveBuffer = receiveBuffer.Substring(index + EndString.Length);
                            if (ReceiveEventHandler != null) {
                                ReceiveEventHandler(receiveStr, tcpClient);
                            }
                        }
                    }
                }
                lock (clients) {
                    // Removed under the lock so Send and ConnectingClients stop seeing this
                    // client.
                    clients.Remove(tcpClient);
                }
                // DisconnectEvent is raised only while the server runs and the close was not
                // local; client threads ending after Dispose see isStart false and stay silent.
                if (DisconnectEventHandler != null && isStart && !isActiveClose) {
                    try {
                        // Reading RemoteEndPoint can throw once the socket is gone; that exception
                        // is reported instead of ending the thread unhandled.
                        DisconnectEventHandler(tcpClient.Client.RemoteEndPoint.ToString());
                    }
                    catch (Exception ex) {
                        if (ExceptionEventHandler != null) {
                            ExceptionEventHandler(ex);
                        }
                    }
                }
                if (stream != null) {
                    // The stream is closed before its client.
                    stream.Close();
                    tcpClient.Close();
                }

            }
            catch (Exception ex) {
                // Catches failures outside the read loop, such as the dictionary lookup failing
                // when Dispose has already cleared it.
                if (ExceptionEventHandler != null) {
                    ExceptionEventHandler(ex);
                }
            }
        }
        #endregion

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="sendData">发送数据</param>
        public void Send(string sendData, TcpClient client) {
            // Encoding happens outside the lock; the lock is held while writing, so sends to all
            // clients are serialized.
            byte[] data = serverEncoding.GetBytes(sendData);
            try {
                lock (clients) {
                    //发送消息
                    clients[client].Write(data, 0, data.Length);
                    clients[client].Flush();
                }
            }
            catch (Exception ex) {
                if (ExceptionEventHandler != null) {
                    ExceptionEventHandler(ex);
                }
            }
        }

        #region Dispose
        /// <summary>
        /// 释放类中的资源
        /// </summary>
        public void Dispose() {
            // Only a running server is torn down; a second call returns at once.
            if (!isStart) {
                return;
            }
            // Cleared first so the listener loop exits within one poll and client threads stop
            // after their current read.
            isStart = false;
            lock (clients) {
                foreach (var item in clients) {
                    if (item.Value != null) {
                        // Closing each stream unblocks its thread's pending Read, which then exits
                        // through the catch.
                        item.Value.Close();
                        item.Key.Close();
                    }
                }
                clients.Clear();
            }
            // The listener object is kept after Stop, so StartListen with the same endpoint can
            // start it again.
            tcpListener.Stop();
            isClosed = true;
            // Reset so disconnects are reported again after a restart.
            isActiveClose = false;
            receiveBuffer = string.Empty;
        }
        #endregion
    }
}
