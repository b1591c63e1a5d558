/*
 * Wraps a TCP connection that reads on a background thread, decodes incoming bytes with a chosen
 * encoding and raises events carrying text. The text is passed through per read, cut into
 * fixed-length pieces, or split after an end string. Init opens the connection. StartReceive calls
 * Init again whenever the client is marked closed, then starts the read thread and raises
 * ConnectEvent. When the read loop ends while still started, it closes the client, raises
 * DisconnectEvent and, if auto-connect is on, starts a thread that calls StartReceive until it
 * returns 0. Errors reach callers through the exception event or a -1 return instead of being
 * thrown. The isStart and isClosed flags are shared by the caller's thread, the read thread and
 * any reconnect thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TcpBaseClient_New
{
    public class TcpBaseClient_New
    {
        /// <summary>
        /// Set by Init and replaced on every reconnect; stream is the same connection's stream and
        /// is used by both Send and the read loop.
        /// </summary>
        TcpClient client;
        NetworkStream stream;

        public delegate void ExceptionDelegate(Exception ex);

        private ExceptionDelegate exceptionDelegate;

        /// <summary>
        /// Each accessor reads the current list, builds a new combined or reduced list and swaps it
        /// in only if the field still holds what was read. If another thread changed it in between,
        /// the loop retries with the newer list, so concurrent subscribes and unsubscribes are not
        /// lost. The three events below use the same pattern.
        /// </summary>
        public event ExceptionDelegate exceptionEvent
        {
            add
            {
                ExceptionDelegate exceptionDelegate;
                ExceptionDelegate previous;
                exceptionDelegate = this.exceptionDelegate;
                do
                {
                    previous = exceptionDelegate;
                    ExceptionDelegate value2 = (ExceptionDelegate)Delegate.Combine(previous, value);
                    exceptionDelegate = Interlocked.CompareExchange(ref this.exceptionDelegate, value2, previous);
                }
                while ((object)exceptionDelegate != previous);
            }
            remove
            {
                ExceptionDelegate exceptionDelegate;
                ExceptionDelegate previous;
                exceptionDelegate = this.exceptionDelegate;
                do
                {
                    previous = exceptionDelegate;
                    ExceptionDelegate value2 = (ExceptionDelegate)Delegate.Remove(previous, value);
                    exceptionDelegate = Interlocked.CompareExchange(ref this.exceptionDelegate, value2, previous);
                }
                while ((object)exceptionDelegate != previous);
            }
        }

        public delegate void ReceiveDelegate(string command);

        private ReceiveDelegate ReceiveMssageDelegate;

        public event ReceiveDelegate ReceiveEvent
        {
            add
            {
                ReceiveDelegate ReceiveMssageDelegate;
                ReceiveDelegate previous;
                ReceiveMssageDelegate = this.ReceiveMssageDelegate;
                do
                {
                    previous = ReceiveMssageDelegate;
                    ReceiveDelegate value2 = (ReceiveDelegate)Delegate.Combine(previous, value);
                    ReceiveMssageDelegate = Interlocked.CompareExchange(ref this.ReceiveMssageDelegate, value2, previous);
                }
                while ((object)ReceiveMssageDelegate != previous);
            }
            remove
            {
                ReceiveDelegate ReceiveMssageDelegate;
                ReceiveDelegate previous;
                ReceiveMssageDelegate = this.ReceiveMssageDelegate;
                do
                {
                    previous = ReceiveMssageDelegate;
                    ReceiveDelegate value2 = (ReceiveDelegate)Delegate.Remove(previous, value);
                    ReceiveMssageDelegate = Interlocked.CompareExchange(ref this.ReceiveMssageDelegate, value2, previous);
                }
                while ((object)ReceiveMssageDelegate != previous);
            }
        }

        /// <summary>
        /// Raised by StartReceive once the read thread has been started, with a text naming the
        /// remote host and port.
        /// </summary>
        private ReceiveDelegate ConnectMssageDelegate;

        public event ReceiveDelegate ConnectEvent
        {
            add
            {
                ReceiveDelegate ConnectMssageDelegate;
                ReceiveDelegate previous;
                ConnectMssageDelegate = this.ConnectMssageDelegate;
                do
                {
                    previous = ConnectMssageDelegate;
                    ReceiveDelegate value2 = (ReceiveDelegate)Delegate.Combine(previous, value);
                    ConnectMssageDelegate = Interlocked.CompareExchange(ref this.ConnectMssageDelegate, value2, previous);
                }
                while ((object)ConnectMssageDelegate != previous);
            }
            remove
            {
                ReceiveDelegate ConnectMssageDelegate;
                ReceiveDelegate previous;
                ConnectMssageDelegate = this.ConnectMssageDelegate;
                do
                {
                    previous = ConnectMssageDelegate;
                    ReceiveDelegate value2 = (ReceiveDelegate)Delegate.Remove(previous, value);
                    ConnectMssageDelegate = Interlocked.CompareExchange(ref this.ConnectMssageDelegate, value2, previous);
                }
                while ((object)ConnectMssageDelegate != previous);
            }
        }

        /// <summary>
        /// Raised when Init fails inside StartReceive, when starting the read thread throws, and
        /// when the read loop ends while still started.
        /// </summary>
        private ReceiveDelegate DisconnectMssageDelegate;

        public event ReceiveDelegate DisconnectEvent
        {
            add
            {
                ReceiveDelegate DisconnectMssageDelegate;
                ReceiveDelegate previous;
                DisconnectMssageDelegate = this.DisconnectMssageDelegate;
                do
                {
                    previous = DisconnectMssageDelegate;
                    ReceiveDelegate value2 = (ReceiveDelegate)Delegate.Combine(previous, value);
                    DisconnectMssageDelegate = Interlocked.CompareExchange(ref this.DisconnectMssageDelegate, value2, previous);
                }
                while ((object)DisconnectMssageDelegate != previous);
            }
            remove
            {
                ReceiveDelegate DisconnectMssageDelegate;
                ReceiveDelegate previous;
                DisconnectMssageDelegate = this.DisconnectMssageDelegate;
                do
                {
                    previous = DisconnectMssageDelegate;
                    ReceiveDelegate value2 = (ReceiveDelegate)Delegate.Remove(previous, value);
                    DisconnectMssageDelegate = Interlocked.CompareExchange(ref this.DisconnectMssageDelegate, value2, previous);
                }
                while ((object)DisconnectMssageDelegate != previous);
            }
        }

        /// <summary>
        /// Kept from the last Init call so StartReceive and the reconnect thread can call Init
        /// again with the same endpoint, host, port and encoding.
        /// </summary>
        private IPEndPoint edp;
        private string remoteHost;
        private int remotePort;
        private Encoding coding;
        /// <summary>
        /// Receive buffer size; StartReceive stores it here so AutoConnect can restart with the
        /// same size.
        /// </summary>
        private int buffer = 0;

        public Encoding Coding
        {
            get
            {
                return this.coding;
            }
        }
        public int Buffer
        {
            get { return buffer; }
            set { buffer = value; }
        }

        /// <summary>
        /// The read loop runs while this is true; the read loop's finally block checks it to tell a
        /// drop, which triggers a reconnect, from a deliberate Close, which does not.
        /// </summary>
        private bool isStart = false;
        public bool Connecting
        {
            get
            {
                return isStart;
            }
        }

        /// <summary>
        /// When greater than zero, received text is cut into pieces of exactly this many decoded
        /// characters. This mode takes priority over EndString.
        /// </summary>
        private int messageLength = 0;

        public int MessageLength
        {
            get { return messageLength; }
            set { messageLength = value; }
        }

        /// <summary>
        /// Used only when MessageLength is not positive; each raised piece ends with this string.
        /// </summary>
        private string endString = string.Empty;

        public string EndString
        {
            get { return endString; }
            set { endString = value; }
        }

        private bool isAutoConnect = true;

        public bool IsAutoConnect
        {
            get { return isAutoConnect; }
            set { isAutoConnect = value; }
        }

        /// <summary>
        /// True until Init succeeds and set back by Close; StartReceive reconnects only while it is
        /// true.
        /// </summary>
        private bool isClosed = true;

        public delegate void StartReceiveDelegate(int receiveBufSize);

        #region TCP通讯

        /// <summary>
        /// Stores its arguments before connecting, so even a failed attempt leaves them in place
        /// for later retries. With no local endpoint the TcpClient constructor connects directly.
        /// Otherwise the client is first bound to localPoint and then connected. Returns 0 on
        /// success, or -1 after reporting the exception.
        /// </summary>
        public int Init(IPEndPoint localPoint, string hostName, int remotePort, Encoding encoding)
        {
            try
            {
                this.edp = localPoint;
                this.remoteHost = hostName;
                this.remotePort = remotePort;
                this.coding = encoding;
                if (localPoint == null)
                    client = new TcpClient(hostName, remotePort);
                else
                {
                    client = new TcpClient(localPoint);
                    try
                    {
                        client.Connect(hostName, remotePort);
                    }
                    catch
                    {
                        // Releases the locally bound socket before the outer handler reports the
                        // error.
                        client.Close();
                        throw;
                    }
                }
                stream = client.GetStream();
                // Marks the client open so StartReceive does not call Init a second time.
                this.isClosed = false;
                return 0;
            }
            catch(Exception e)
            {
                if (this.exceptionDelegate != null)
                {
                    this.exceptionDelegate(e);
                }
                return -1;
            }
        }

        /// <summary>
        /// Writes the whole array to the stream. If Init has not succeeded, stream is null, and the
        /// resulting exception is reported through the exception event like any write failure.
        /// </summary>
        public void Send(Byte[] sendbytes)
        {
            try
            {
                stream.Write(sendbytes, 0, sendbytes.Length);
            }
            catch (Exception exp)
            {
                if (this.exceptionDelegate != null)
                {
                    this.exceptionDelegate(exp);
                }
            }
        }

        /// <summary>
        /// Returns 0 once the read thread is started, or -1 if connecting or starting the thread
        /// fails; AutoConnect keeps calling it until it returns 0.
        /// </summary>
        public int StartReceive(int receiveBufSize)
        {
            if (isClosed)
            {
                // A failed Init is reported as a disconnect with the host and port, and the read
                // thread is not started.
                if (Init(edp, remoteHost, remotePort, coding) != 0)
                {
                    if (this.DisconnectMssageDelegate != null)
                    {
                        this.DisconnectMssageDelegate("TCPClient初始化失败，远程地址:" + remoteHost + ":" + remotePort);
                    }
                    return -1;
                }    
            }

            try
            {
                Buffer = receiveBufSize;
                this.isStart = true;
                // The lambda captures receiveBufSize, so the new thread reads with the size passed
                // to this call.
                ThreadStart threadStart = delegate { this.Receive(receiveBufSize); };
                Thread thread = new Thread(threadStart)
                {
                    Name = "TCPClient Receive Thread",
                    IsBackground = true
                };
                thread.Start();
                if (this.ConnectMssageDelegate != null)
                {
                    // Raised right after the thread starts, before any data has been read.
                    this.ConnectMssageDelegate("TCP Client成功连接到远程Server:" + remoteHost + ":" + remotePort);
                }
                return 0;
            }
            catch (Exception exp)
            {
                if (this.exceptionDelegate != null)
                {
                    this.exceptionDelegate(exp);
                }
                if (this.DisconnectMssageDelegate != null)
                {
                    this.DisconnectMssageDelegate("TCP Client从远程Server:" + remoteHost + ":" + remotePort + "连接断开");
                }
                return -1;
            }
        }

        /// <summary>
        /// Runs on the background thread started by StartReceive and owns all buffering of partial
        /// messages. Text left over from one read is kept in receiveMsg and joined with the next
        /// read.
        /// </summary>
        private void Receive(int receiveBufSize)
        {
            Byte[] bytes = new Byte[receiveBufSize];
            // One decoder lives for the whole loop, so bytes of a character cut off at the end of
            // one read are kept and completed by the next read.
            Decoder decoder = coding.GetDecoder();
            // GetMaxCharCount gives the largest number of characters one full buffer can decode
            // to, so GetChars cannot overflow this array.
            char[] chars = new char[coding.GetMaxCharCount(receiveBufSize)];
            string receiveMsg = string.Empty;
            string message = string.Empty;
            Exception exception = null;
            try
            {
                while (isStart)
                {
                    // Blocks until data arrives. A return of 0 means the remote side closed the
                    // connection, which ends the loop and leads to the reconnect logic in finally.
                    int j = stream.Read(bytes, 0, receiveBufSize);
                    if (j == 0)
                        break;
                    int charCount = decoder.GetChars(bytes, 0, j, chars, 0);
                    message = new string(chars, 0, charCount);
                    // Pass-through mode: each read's decoded text is raised as it stands. It may
                    // hold part of a message or several messages.
                    if (MessageLength == 0 && EndString == string.Empty)
                    {
                        if (this.ReceiveMssageDelegate != null)
                        {
                            this.ReceiveMssageDelegate(message);
                        }
                    }
                    else if (MessageLength > 0)
                    {
                        receiveMsg += message;
                        // For example, with MessageLength 4 and receiveMsg "ABCDEFG", this raises
                        // "ABCD" and keeps "EFG" until more text arrives.
                        while (receiveMsg.Length >= MessageLength)
                        {
                            string receiveCmd = receiveMsg.Substring(0, MessageLength);
                            // Pieces are counted in decoded characters, not bytes; a
                            // multi-byte character split across two reads is decoded once
                            // both parts have arrived.
                            receiveMsg = receiveMsg.Substring(MessageLength);
                            if (this.ReceiveMssageDelegate != null)
                            {
                                this.ReceiveMssageDelegate(receiveCmd);
                            }
                        }
                    }
                    else { 
                        if (EndString != string.Empty)
                        {
                            receiveMsg += message;
                            if (receiveMsg.Contains(endString))
                            {
                                // For example, with EndString "\r\n" and receiveMsg "A\r\nB\r\nC",
                                // this raises "A\r\n" and then "B\r\n" and keeps "C". The
                                // terminator stays on each raised piece.
                                while (receiveMsg.Contains(EndString))
                                {
                                    int end = receiveMsg.IndexOf(EndString);
                                    string receiveCmd = receiveMsg.Substring(0, end + EndString.Length);
                                    receiveMsg = receiveMsg.Substring(end + EndString.Length);
                                    if (this.ReceiveMssageDelegate != null)
                                    {
                                        this.ReceiveMssageDelegate(receiveCmd);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception exp)
            {
                exception = exp;
                // These texts match the errors raised when a blocking call is cancelled and when
                // the local host aborts the connection. Such errors are kept for the finally block
                // but not reported through the exception event.
                if (exp.Message.Contains("WSACancelBlockingCall") || exp.Message.Contains("您的主机中的软件放弃了一个已建立的连接"))
                {

                }
                else
                {
                    if (this.exceptionDelegate != null)
                    {
                        this.exceptionDelegate(exp);
                    }
                }
            }
            finally
            {
                // After a user Close, isStart is already false, so nothing below runs; only a loop
                // that ended on its own is treated as a drop.
                if (isStart)
                {
                    // An error kept from the handler above still counts as a drop here, which
                    // closes the client and starts a reconnect.
                    if (exception == null || !exception.Message.Contains("WSACancelBlockingCall"))
                    {
                        // Close sets isStart and isClosed, so the next StartReceive from the
                        // reconnect thread calls Init again.
                        this.Close();
                        if (isAutoConnect)
                        {
                            // Reconnecting runs on its own thread so this read thread can finish;
                            // DisconnectEvent is raised after that thread is started.
                            ThreadStart threadStart = new ThreadStart(AutoConnect);
                            Thread thread = new Thread(threadStart)
                            {
                                Name = "TCP Client AutoConnect Thread",
                                IsBackground = true
                            };
                            thread.Start();
                        }
                        if (this.DisconnectMssageDelegate != null)
                        {
                            this.DisconnectMssageDelegate("TCP Client连接断开，远程地址:" + remoteHost + ":" + remotePort);
                        }
                    }                    
                }
            }      
        }

        /// <summary>
        /// Retries with a delay that grows after repeated failures. Attempts 1 to 9 each wait 1000
        /// ms before the next try, and from the tenth failure on each wait is 60000 ms. A
        /// successful StartReceive has already started a new read thread and ends this loop.
        /// </summary>
        private void AutoConnect()
        {
            int reset = 0;
            while (StartReceive(Buffer) != 0)
            {
                reset++;
                if (reset < 10)
                {
                    Thread.Sleep(1000);
                }
                else
                {
                    Thread.Sleep(60000);
                }                              
            }
        }

        /// <summary>
        /// Clears isStart before closing the socket. The read thread, woken from its blocking Read
        /// by the close, then finds isStart false in its finally block and does not start a
        /// reconnect. The read loop also calls this method itself on a drop.
        /// </summary>
        public void Close()
        {
            this.isStart = false;
            this.isClosed = true;
            if (client != null)
            {
                if (client.Client != null)
                    client.Client.Close();
                if (stream != null)
                    stream.Close();
                client.Close();
            }
        }

        #endregion
    }
}
