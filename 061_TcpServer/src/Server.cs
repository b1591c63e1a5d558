/*
 * Runs a TCP server that accepts clients on a background thread and starts one reader thread per
 * client, keeping each client's stream in a dictionary that every thread locks before use. Each
 * reader decodes incoming bytes with ServerEncoding and raises ReceiveEvent once per read, once
 * per fixed-length chunk, or once per piece ending in EndString. StartListen must run before Send
 * has any client to use. Dispose ends the loops and closes every client and the listener, and a
 * later StartListen on the same endpoint restarts the stopped listener. Errors go to
 * ExceptionEvent instead of being thrown.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Collections.Generic;

namespace TcpServer
{
    public class Server : IDisposable
    {
        private TcpListener tcpListener;
        private Thread listenThread;
        /// <summary>
        /// The listen thread adds entries, each reader removes its own, Send writes through them
        /// and Dispose closes and clears them.
        /// </summary>
        private Dictionary<TcpClient, NetworkStream> clients;
        /// <summary>
        /// Read by every loop on each pass, so clearing it stops the listen loop within one 500 ms
        /// sleep and each reader after its current Read returns.
        /// </summary>
        private volatile bool isStart = false;
        /// <summary>
        /// Set by a reader whose read was cancelled, so that no DisconnectEvent is raised for that
        /// close.
        /// </summary>
        private volatile bool isActiveClose = false;

        /// <summary>
        /// With a length of 0 and an empty end string, each read is passed on as it arrives without
        /// framing.
        /// </summary>
        private int messageLength = 0;
        private string endString = string.Empty;

        /// <summary>
        /// Set only by Dispose, so that StartListen knows a stopped listener already exists.
        /// </summary>
        private bool isClosed = false;

        public Server()
        {
            this.ServerEncoding = Encoding.UTF8;
            this.clients = new Dictionary<TcpClient, NetworkStream>();
        }

        public void StartListen(IPAddress local, int port)
        {
            if (this.isStart == false)
            {
                this.isStart = true;
                if (this.isClosed)
                {
                    this.isClosed = false;

                    if (this.tcpListener.LocalEndpoint.ToString() == local.ToString() + ":" + port.ToString())
                    {
                        this.listenThread = new Thread(new ThreadStart(this.ListenForClients));
                        this.listenThread.IsBackground = true;
                        this.listenThread.Start();
                        return;
                    }
                }
            }
            else
                return;

            // Reached on the first call, or after Dispose when the endpoint differs.
            this.tcpListener = new TcpListener(local, port);
            this.listenThread = new Thread(new ThreadStart(this.ListenForClients));
            this.listenThread.Name = "TCPServer ListenClient Thread";
            this.listenThread.IsBackground = true;
            this.listenThread.Start();
        }

        /// <summary>
        /// All these events are raised on the background listen or reader threads, not on the
        /// thread that called StartListen.
        /// </summary>
        public delegate void ReceiveDelegate(string receive, TcpClient client);
        public event Action<TcpClient> ConnectEvent;
        public event Action<Exception> ExceptionEvent;
        public event ReceiveDelegate ReceiveEvent;
        public event Action<string> DisconnectEvent;

        public TcpClient[] ConnectingClients
        {
            get
            {
                // Returns a copy of the keys made under the lock, so callers can walk it while
                // clients connect and leave.
                lock (this.clients)
                {
                    TcpClient[] TcpClients = new TcpClient[this.clients.Keys.Count];
                    this.clients.Keys.CopyTo(TcpClients, 0);
                    return TcpClients;
                }
            }
        }

        public Encoding ServerEncoding
        {
            get;
            set;
        }

        public int MessageLength
        {
            get
            {
                return messageLength;
            }
            set
            {
                this.messageLength = value;
            }
        }

        public string EndString
        {
            get
            {
                return endString;
            }
            set
            {
                this.endString = value;
            }
        }

        private void ListenForClients()
        {
            try
            {
                this.tcpListener.Start();

                while (this.isStart)
                {
                    // Polling Pending instead of blocking in AcceptTcpClient lets the loop see
                    // isStart cleared.
                    if (this.tcpListener.Pending() == false)
                    {
                        Thread.Sleep(500);
                        continue;
                    }

                    TcpClient client = this.tcpListener.AcceptTcpClient();

                    lock (this.clients)
                    {
                        this.clients.Add(client, client.GetStream());
                    }


                    // Runs on the listen thread before the reader starts, so an exception from the
                    // handler ends the accept loop through the catch below.
                    if (this.ConnectEvent != null)
                        this.ConnectEvent(client);

                    Thread clientThread = new Thread(new ParameterizedThreadStart(this.HandleClientComm));
                    clientThread.Name = "TCPServer Connect Client Thread";
                    clientThread.IsBackground = true;
                    clientThread.Start(client);
                }
            }
            catch (Exception e)
            {
                if (this.ExceptionEvent != null)
                    this.ExceptionEvent(e);
            }
        }

        private void HandleClientComm(object client)
        {
            try
            {
                TcpClient tcpClient = (TcpClient)client;
                NetworkStream clientStream;

                lock (this.clients)
                {
                    clientStream = this.clients[tcpClient];
                }

                int bufferSize = 4096;
                byte[] message = new byte[bufferSize];
                // A character whose bytes arrive in two reads is joined by the decoder.
                Decoder decoder = this.ServerEncoding.GetDecoder();
                // Sized for the largest decode of a full buffer, so one GetChars call always fits.
                char[] chars = new char[this.ServerEncoding.GetMaxCharCount(bufferSize)];
                string receive;
                string completeMessage;
                string receiveBuffer = string.Empty;

                while (this.isStart)
                {
                    int bytesRead = 0;

                    try
                    {
                        bytesRead = clientStream.Read(message, 0, bufferSize);
                    }
                    catch (Exception e)
                    {
                        // A failure whose message contains WSACancelBlockingCall is treated as a
                        // local close and is not reported.
                        if (!e.Message.Contains("WSACancelBlockingCall"))
                        {
                            if (this.ExceptionEvent != null)
                                this.ExceptionEvent(e);
                        }
                        else
                        {
                            this.isActiveClose = true;
                        }
                        break;
                    }

                    // Zero bytes means the remote side closed the connection.
                    if (bytesRead == 0)
                        break;

                    receive = new string(chars, 0, decoder.GetChars(message, 0, bytesRead, chars, 0));
                    completeMessage = string.Empty;

                    // When both are set, MessageLength wins and EndString is ignored.
                    if (MessageLength == 0 && EndString == string.Empty)
                    {
                        if (this.ReceiveEvent != null)
                            this.ReceiveEvent(receive, tcpClient);
                    }
                    else if (MessageLength > 0)
                    {

                        receiveBuffer += receive;

                        // Lengths count characters, not bytes. With MessageLength 4 and a buffer
                        // "abcdefghij", this raises "abcd" and "efgh" and keeps "ij" for the next
                        // read.
                        while (receiveBuffer.Length >= MessageLength)
                        {
                            completeMessage = receiveBuffer.Substring(0, MessageLength);

                            receiveBuffer = receiveBuffer.Substring(MessageLength);

                            if (this.ReceiveEvent != null)
                                this.ReceiveEvent(completeMessage, tcpClient);
                        }
                    }
                    else if (EndString != string.Empty)
                    {
                        receiveBuffer += receive;

                        // The partial text stays buffered until a read brings the terminator.
                        if (!receiveBuffer.Contains(EndString))
                            continue;

                        try
                        {
                            while (receiveBuffer.Contains(EndString))
                            {
                                // With EndString "\r\n" and a buffer "a\r\nbc", end is 1, "a\r\n"
                                // is raised with its terminator, and "bc" is kept.
                                int end = receiveBuffer.IndexOf(EndString);

                                if (receiveBuffer.Length >= end + EndString.Length)
                                {
                                    completeMessage = receiveBuffer.Substring(0, end + EndString.Length);

                                    receiveBuffer = receiveBuffer.Substring(end + EndString.Length);

                                    if (this.ReceiveEvent != null)
                                        this.ReceiveEvent(completeMessage, tcpClient);
                                }
                                else
                                    receiveBuffer = "";
                            }
                        }
                        catch
                        {
                            // Any exception here, including one thrown by a ReceiveEvent handler,
                            // discards all buffered text.
                            receiveBuffer = "";
                        }
                    }
                }

                lock (this.clients)
                {
                    // Removed before closing, so Send and ConnectingClients stop seeing this
                    // client.
                    this.clients.Remove(tcpClient);
                }

                // Raised only while the server is still running and the close was not cancelled
                // locally. The handler gets the remote endpoint as a string.
                if (this.DisconnectEvent != null && this.isStart && !this.isActiveClose)
                {
                    try
                    {
                        this.DisconnectEvent(tcpClient.Client.RemoteEndPoint.ToString());
                    }
                    catch (Exception e)
                    {
                        if (this.ExceptionEvent != null)
                            this.ExceptionEvent(e);
                    }
                }

                if (clientStream != null)
                {
                    clientStream.Close();
                    tcpClient.Close();
                }
            }
            catch (Exception e)
            {
                if (this.ExceptionEvent != null)
                    this.ExceptionEvent(e);
            }
        }

        public void Send(string sendData, TcpClient client)
        {
            // Encoding happens outside the try, so an encoding failure reaches the caller instead
            // of ExceptionEvent.
            byte[] send = this.ServerEncoding.GetBytes(sendData);
            try
            {
                lock (this.clients)
                {
                    // A client not in the dictionary raises KeyNotFoundException, which goes to
                    // ExceptionEvent. The write holds the lock, so other threads that need the
                    // dictionary wait until it finishes.
                    this.clients[client].Write(send, 0, send.Length);
                    this.clients[client].Flush();
                }
            }
            catch (Exception e)
            {
                if (this.ExceptionEvent != null)
                    this.ExceptionEvent(e);
            }
        }

        public void Dispose()
        {
            // A second call, or a call before StartListen, does nothing.
            if (this.isStart == false)
                return;

            // Cleared before the streams are closed, so readers whose Read fails after the close
            // leave their loops and raise no DisconnectEvent.
            this.isStart = false;

            lock (this.clients)
            {
                foreach (KeyValuePair<TcpClient, NetworkStream> clientKeyValue in this.clients)
                {
                    if (clientKeyValue.Value != null)
                    {
                        clientKeyValue.Value.Close();
                        clientKeyValue.Key.Close();
                    }
                }
                this.clients.Clear();
            }

            this.tcpListener.Stop();
            // Lets the next StartListen reuse this listener if the endpoint is unchanged.
            this.isClosed = true;
            this.isActiveClose = false;
        }
    }
}
