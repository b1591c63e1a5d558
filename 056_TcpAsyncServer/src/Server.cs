/*
 * Runs a TCP listener for messages from a telephone switch and can answer call invitations by
 * opening outgoing connections back to it. StartListen uses the async accept/receive pattern:
 * AcceptCallback re-arms the accept and starts ReceiveCallback for each connection.
 * ReceiveCallback decodes UTF-8, looks for an Invite Event, raises ReceiveEvent, replies "200 OK"
 * and reads again. For an Invite, Accept and OutgoingAdapter build an XML message into Sendstr and
 * call Connet, which connects and, through ConnectCallback, lets SendData post the message and
 * close. SocketServie is a separate thread-per-client listener that uses blocking Accept and
 * Receive calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Threading;
using System.Security;
namespace TcpAsyncServer
{
    public class Server
    {
        /// <summary>
        /// 服务器端处理信息回调方法
        /// </summary>
        /// <param name="receive">接收到的客户端信息</param>
        public delegate void ReceiveDelegate(string receive);

        /// <summary>
        /// Created by StartListen and used by AcceptCallback and Dispose; it stays null until
        /// StartListen has run.
        /// </summary>
        private TcpListener listener;
        /// <summary>
        /// Shared by both listening modes, so once either StartListen or SocketServie succeeds, a
        /// further call to either returns at once. AcceptCallback clears it when accepting fails,
        /// which stops further accepts.
        /// </summary>
        private bool isStart = false;
        /// <summary>
        /// Trunk ids whose Invite events are not answered. An Invite without a trunk element leaves
        /// trunkID as "", so such calls are skipped only if "" is in the list.
        /// </summary>
        public List<string> _listExcludeNum = new List<string>();
        #region 自动外呼接听报文

        #region 自动外呼
        /// <summary>
        /// Switch address as "ip:port". While it is empty, ReceiveCallback skips Invite handling;
        /// Connet parses the text before the colon with IPAddress.Parse and the text after it as
        /// the port.
        /// </summary>
        public string IPAddressPort = "";
        /// <summary>
        /// Written into the menu id attribute without escaping.
        /// </summary>
        public string menucount = "";
        /// <summary>
        /// Message that the next SendData wraps and posts; Accept and OutgoingAdapter fill it
        /// before calling Connet.
        /// </summary>
        private string Sendstr;
        /// <summary>
        /// Builds a Transfer Connect message carrying the menu id, the escaped visitor id and a
        /// fixed voice file name, ended by CRLF, then sends it through Connet.
        /// </summary>
        private void OutgoingAdapter(string visitorID)
        {

            StringBuilder strCommand = new StringBuilder();
            strCommand.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            strCommand.Append("<Transfer attribute=\"Connect\">");
            strCommand.AppendFormat("<menu id=\"{0}\"/>", menucount);
            // SecurityElement.Escape turns quotes, angle brackets and ampersands into entities, so
            // the id cannot end the attribute early.
            strCommand.AppendFormat("<visitor id=\"{0}\"/>", SecurityElement.Escape(visitorID));
            strCommand.AppendFormat("<voicefile>NewMorning</voicefile>");
            strCommand.Append("</Transfer>\r\n");
            Sendstr=strCommand.ToString();
            Connet(IPAddressPort);
            
            
        }

        #endregion

        #region 接听

        /// <summary>
        /// Builds a Notify Accept message for the visitor, ended by CRLF, and sends it through
        /// Connet.
        /// </summary>
        private void Accept(string visitorID)
        {

            StringBuilder strCommand = new StringBuilder();
            strCommand.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            strCommand.Append("<Notify attribute=\"Accept\">");
            strCommand.AppendFormat("<visitor id=\"{0}\"/>", SecurityElement.Escape(visitorID));
            strCommand.Append("</Notify>\r\n");
            Sendstr = strCommand.ToString();
           
            Connet(IPAddressPort);
        }

        #endregion


        /// <summary>
        /// Listening socket for SocketServie, created once per Server instance; Dispose_New closes
        /// it to end the accept thread.
        /// </summary>
        System.Net.Sockets.Socket socket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        byte[] result = new byte[1024];
        //定义套接字
        System.Net.Sockets.Socket client = null;
        /// <summary>
        /// Binary gate for outgoing sends. It is taken in Connet and released exactly once: in
        /// Connet's catch when no connect was started, otherwise in ConnectCallback's finally.
        /// </summary>
        private readonly SemaphoreSlim sendGate = new SemaphoreSlim(1, 1);
        public event Action<string> ConnectEvent;
        public event Action<Exception> ExceptionEvent;
        public event ReceiveDelegate ReceiveEvent;

        private string pbxName;
        public string PBXName
        {
            get { return pbxName; }
            set { pbxName = value; }
        }

        public void Connet(string addr)
        {
            // Blocks the calling thread, which may be a receive callback, until the previous
            // connect, send and close sequence has released the gate.
            sendGate.Wait();
            try
            {
                // An address without a colon makes the [1] index throw; the catch releases the
                // gate and reports the exception.
                IPEndPoint sever = new IPEndPoint(IPAddress.Parse(addr.Split(':')[0]), int.Parse(addr.Split(':')[1]));

                // Each call waits until the previous send has finished before the client field
                // is replaced.
                client = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Returns at once; the gate stays held until ConnectCallback finishes.
                client.BeginConnect(sever, new AsyncCallback(ConnectCallback), client);  
            }
            catch (Exception ex)
            {
                // Released here because ConnectCallback never runs when the connect was not
                // started.
                sendGate.Release();
                if (ExceptionEvent != null)
                {
                    ExceptionEvent(ex);
                }
            }
        }
        /// <summary>
        /// 连接服务器
        /// </summary>
        /// <param name="ar"></param>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                // Throws if the connection failed, so SendData is skipped and the exception is
                // reported; the finally still releases the gate.
                client.EndConnect(ar); 
                SendData();
                
               
            }
            catch (Exception ex)
            {
                if (ExceptionEvent != null)
                {
                    ExceptionEvent(ex);
                }
            }
            finally
            {
                sendGate.Release();
            }
        }

        /// <summary>
        /// 向交换机发送信息
        /// </summary>
        public void SendData()
        {
            try
            {
                try
                {
                    byte[] buffer = new byte[1024];//建一个发送数据数组缓存
                    // BuildMsg's result replaces the buffer allocated on the line before.
                    buffer = BuildMsg(Sendstr);
                    client.Send(buffer, SocketFlags.None); 
                    // The reply on this outgoing connection goes to the same ReceiveCallback as
                    // accepted connections, so it is parsed for events, raised through
                    // ReceiveEvent and answered with "200 OK".
                    MyFriend fri = new MyFriend(client);
                    fri.ClearBuffer();
                    fri.socket.BeginReceive(fri.Rcvbuffer, 0, fri.Rcvbuffer.Length, 0, new AsyncCallback(ReceiveCallback), fri);
                    // Holds the connection open for three seconds so the reply can arrive before
                    // SocketClose runs. As ConnectCallback releases the gate only after this
                    // returns, each outgoing message keeps the gate for at least three seconds.
                    Thread.Sleep(3000);
                }
                catch (Exception ex)
                {
                    if (ExceptionEvent != null)
                        ExceptionEvent(ex);
                }
            }
            finally
            {
                // Runs even when Send throws, so the outgoing socket is shut down after every
                // attempt.
                SocketClose();
            }
        }


        /// <summary>
        /// Only a connected socket is shut down, closed with up to 500 ms for pending data, and
        /// cleared; a socket that is not connected keeps its field value.
        /// </summary>
        private void SocketClose()
        {
            if (client != null)
            {
                if (client.Connected)
                {
                    client.Shutdown(SocketShutdown.Both);
                    client.Close(500);
                    client = null;
                }
            }
        }

        #endregion 自动外呼接听报文

        /// <summary>
        /// Opens the async listener with a backlog of 10. isStart is set only after Start succeeds,
        /// then the first accept is armed and ConnectEvent reports success.
        /// </summary>
        public void StartListen(IPAddress local, int port)
        {
            if (isStart)
            {
                return;
            }
            try
            {
                IPEndPoint localIP = new IPEndPoint(local, port);
                listener = new TcpListener(localIP);

                listener.Start(10); //指定能够挂起的最大连接数
                
            }
            catch(Exception ex)
            {
                ExceptionEvent(ex);
                return;
            }

            isStart = true;//服务器已经启动，开始监听
            listener.BeginAcceptSocket(new AsyncCallback(AcceptCallback), listener);

            if (ConnectEvent != null)
            {
                ConnectEvent("交换机成功");
            }
        }



        /// <summary>
        /// Arms the next accept before starting to read from the new socket, so another client can
        /// be accepted while this one is served. After Dispose stops the listener, EndAcceptSocket
        /// throws and the catch clears isStart.
        /// </summary>
        private void AcceptCallback(IAsyncResult ar)
        {
            try
            {
                Socket handle = listener.EndAcceptSocket(ar);
                MyFriend fri = new MyFriend(handle);
                if (isStart)//继续监听
                    listener.BeginAcceptSocket(new AsyncCallback(AcceptCallback), listener);
                fri.ClearBuffer();
                fri.socket.BeginReceive(fri.Rcvbuffer, 0, fri.Rcvbuffer.Length, 0, new AsyncCallback(ReceiveCallback), fri);
            }
            catch
            {
                isStart = false; //可以检测有异常，服务器关闭，停止监听
            }

        }

        /// <summary>
        /// Shared by accepted connections and by replies on outgoing connections. Any exception
        /// ends the receive loop for that connection without a report.
        /// </summary>
        private void ReceiveCallback(IAsyncResult ar)
        {
            MyFriend fri = (MyFriend)ar.AsyncState;
            try
            {
                int size = fri.socket.EndReceive(ar);

                //针对数据传输断开的情况
                ///服务端的Socket关闭后，客户端不会抛出异常，依然可以收到0字节的包，需要判断套接字状态
                if (size == 0) //数据传输完毕，关闭
                {
                    fri.socket.Close();
                    return;
                }
                // A message longer than the receive buffer arrives across several reads and is
                // passed on piece by piece; a character split between two reads is joined by the
                // connection's decoder.
                char[] chars = new char[Encoding.UTF8.GetMaxCharCount(size)];
                // Each connection's decoder keeps a trailing partial UTF-8 sequence for the next
                // read, and GetMaxCharCount(size) gives enough room for all characters decoded
                // from this read.
                string str = new string(chars, 0, fri.decoder.GetChars(fri.Rcvbuffer, 0, size, chars, 0));
               

                #region 自动呼叫接听IvrInvite
                //自动外呼接听
                if (IPAddressPort.Length > 0)
                {
                    string msgStr = str;
                    // Both tags must appear in this one read, in any letter case.
                    if (msgStr.ToUpper().Contains("<EVENT") && msgStr.ToUpper().Contains("</EVENT>"))
                    {
                        // Takes the text from the first "<EVENT" up to the start of "</EVENT>" and
                        // appends "</Event>". For "x<Event attribute=\"Invite\">...</Event>\r\n"
                        // this gives "<Event attribute=\"Invite\">...</Event>". The appended
                        // closing tag matches only an opening tag spelled Event; for any other
                        // spelling LoadXml throws.
                        string order = msgStr.Substring(msgStr.ToUpper().IndexOf("<EVENT"), msgStr.ToUpper().IndexOf("</EVENT>") - msgStr.ToUpper().IndexOf("<EVENT"));

                        order += "</Event>";
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, LoadXml does not fetch external DTDs or entities.
                        doc.XmlResolver = null;
                        doc.LoadXml(order);
                        string attribute = "";
                        string visitorID = "";
                        string trunkID = "";
                        foreach (XmlNode ndLv2 in doc.GetElementsByTagName("Event"))//查找<Event> 
                        {
                            if (order.Contains("attribute"))
                            {
                                attribute = ((XmlElement)ndLv2).GetAttribute("attribute");
                            }
                            // The attribute comparison ignores case, so "Invite" and "INVITE" both
                            // match.
                            if (attribute.ToUpper() == "INVITE")//外呼
                            {
                                if (order.Contains("visitor"))
                                {
                                    // The XmlNodeList indexer returns null when there is no
                                    // visitor element, so visitorID then stays "".
                                    if (((XmlElement)ndLv2).GetElementsByTagName("visitor")[0] != null)
                                    {
                                        visitorID = ((XmlElement)((XmlElement)ndLv2).GetElementsByTagName("visitor")[0]).GetAttribute("id");
                                    }
                                }
                                if (order.Contains("trunk"))
                                {
                                    if (((XmlElement)ndLv2).GetElementsByTagName("trunk")[0] != null)
                                    {
                                        trunkID = ((XmlElement)((XmlElement)ndLv2).GetElementsByTagName("trunk")[0]).GetAttribute("id");
                                    }
                                }
                                if (!_listExcludeNum.Contains(trunkID))
                                {
                                    // Accept's Connet returns after starting the connect, but
                                    // OutgoingAdapter's Connet waits for the gate. This receive
                                    // callback, and so the "200 OK" reply, is held until Accept's
                                    // send and its three-second wait are done.
                                    Accept(visitorID);
                                    System.Threading.Thread.Sleep(100);
                                    OutgoingAdapter(visitorID);
                                }
                            }
                        }
                    }
                }
                #endregion 自动呼叫接听IvrInvite

                if (ReceiveEvent != null)
                {
                    // Without a PBX name, the whole decoded read is passed on. Otherwise it is
                    // split at CRLF and each non-empty piece is passed on. "A\r\nB\r\n" splits
                    // into "A", "B" and "", which raises two events.
                    if (string.IsNullOrEmpty(PBXName))//如果交换机的名称不存在
                    {
                        ReceiveEvent(str);
                    }
                    else
                    {
                        //分割报文并处理，交换机端报文以\r\n结尾
                        string[] xmls = str.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                        foreach (var xml in xmls)
                        {
                            if (xml.Length > 0)
                            {
                                ReceiveEvent(xml);
                            }
                        }
                    }
                }

                //回写字符串给对方
                fri.socket.Send(Encoding.Default.GetBytes("200 OK"), 0, Encoding.Default.GetBytes("200 OK").Length, SocketFlags.None);

                //下一次异步消息接收,获取下一个要接受的数据
                // The connection stays open until the peer closes it, so the rest of a message
                // that arrives in several reads is read too.
                fri.ClearBuffer();
                // Reads again on the same socket with the cleared buffer.
                fri.socket.BeginReceive(fri.Rcvbuffer, 0, fri.Rcvbuffer.Length, 0, new AsyncCallback(ReceiveCallback), fri);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Binds the shared socket with a backlog of 100 and starts the accept thread; isStart is
        /// set only after the thread has started.
        /// </summary>
        public void SocketServie(IPAddress local, int port)
        {
            if (isStart)
            {
                return;
            }
            try
            {
                IPEndPoint localIP = new IPEndPoint(local, port);
                socket.Bind(localIP);
                socket.Listen(100);
                Thread myThread = new Thread(ListenClientConnect);
                myThread.Start();
                isStart = true;
                if (ConnectEvent != null)
                {
                    ConnectEvent("交换机成功");
                }
            }
            catch (Exception ex)
            {
                ExceptionEvent(ex);
            }
        }
        /// <summary>
        /// Starts one thread per accepted client and returns when Accept fails or the socket has
        /// been closed.
        /// </summary>
        private void ListenClientConnect()
        {

            while (true)
            {
                Socket clientSocket;
                try
                {
                    clientSocket = socket.Accept();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                Thread receiveThread = new Thread(ReceiveMessage);
                receiveThread.Start(clientSocket);
            }
        }
        /// <summary>
        /// Each client thread has its own buffer and decoder, so partial UTF-8 sequences are joined
        /// per connection. The loop returns when the peer closes and ends on any exception after
        /// shutting down and closing the socket.
        /// </summary>
        private void ReceiveMessage(object clientSocket)
        {
            Socket myClientSocket = (Socket)clientSocket;
            byte[] result = new byte[1024];
            Decoder decoder = Encoding.UTF8.GetDecoder();
            char[] chars = new char[Encoding.UTF8.GetMaxCharCount(result.Length)];
            while (true)
            {
                try
                {
                    //通过clientSocket接收数据
                    
                    int receiveNumber = myClientSocket.Receive(result);
                    if (receiveNumber == 0)
                        return;
                    string str = new string(chars, 0, decoder.GetChars(result, 0, receiveNumber, chars, 0));
                    // Each client thread receives into its own buffer.
                    ReceiveEvent(str);
                }
                catch (Exception)
                {
                    try
                    {
                        // Shutdown can throw when the peer is already gone; that exception is
                        // ignored so Close still runs.
                        myClientSocket.Shutdown(SocketShutdown.Both);
                    }
                    catch (SocketException)
                    {
                    }
                    myClientSocket.Close();
                    break;
                }
            }
        }

        /// <summary>
        /// 服务器的编码
        /// </summary>
        public Encoding ServerEncoding { get; set; }

        /// <summary>
        /// 发送数
        /// </summary>
        /// <param name="sendData"></param>
        /// <param name="client"></param>
        public void Send(string sendData, System.Net.Sockets.TcpClient client)
        {
            // Uses ServerEncoding, which the constructor sets to UTF-8.
            byte[] send = this.ServerEncoding.GetBytes(sendData);
            try
            {
            }
            catch (Exception ex)
            {
                if (ExceptionEvent != null)
                {
                    ExceptionEvent(ex);
                }
            }
        }

        public Server()
        {
            this.ServerEncoding = Encoding.UTF8;
        }

        /// <summary>
        /// Stops only the StartListen listener; the pending accept callback then fails and clears
        /// isStart again.
        /// </summary>
        public void Dispose()
        {
            if (isStart)
            {
                listener.Stop();

                isStart = false;
            }
        }

        /// <summary>
        /// Counterpart of Dispose for the SocketServie listener.
        /// </summary>
        public void Dispose_New()
        {
            if (isStart)
            {
                var SocketR = socket;
                if (SocketR != null)
                {
                    // Closing the socket ends the blocking Accept on the listening thread.
                    SocketR.Close();
                }
                isStart = false;
            }
        }


        //构建要向交换机发送的报文
        private byte[] BuildMsg(string send)
        {
            // Wraps the XML in a POST request line and headers separated by "\n", then a blank
            // line and the body. Content-Length is the body's character count, so a 10-character
            // body gives "Content-Length: 10"; the whole text is sent as UTF-8.
            string msg = "POST /xml HTTP/1.0";
            msg += string.Format("\nContent-Type:text/html\nContent-Length: {0}\n\n{1}", send.Length, send);
            return Encoding.UTF8.GetBytes(msg);
        }
    }
}
