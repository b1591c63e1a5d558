/*
 * Logs in to the API over HTTPS with a password hashed by CommMethod.Md5Hash, stores the returned
 * token, then starts a periodic heartbeat and a TCP listener. Received text, exceptions and
 * connection notices from the listener are forwarded through this class's own events. Token holds
 * a value only after login succeeds.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using TELSALIA.BillCommon.BusinessLogic.Common;
using System.Threading;

namespace Yeastar_SInterface
{
    public class LoginMethod
    {
        private string IP;
        private string Port;
        private string UserName;
        private string Pwd;

        private string _token;

        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }


        public event Action<string> ReceiveEvent;
        public event Action<Exception> ExceptionEvent;
        public event Action<string> ConnectEvent;

        TcpAsyncServer.Server server = new TcpAsyncServer.Server();
        /// <summary>
        /// The format slots are IP, port and endpoint. login fills the endpoint with "login", and
        /// the heartbeat fills it with "heartbeat" plus the token query.
        /// </summary>
        string url = "https://{0}:{1}/api/v2.0.0/{2}";
        public LoginMethod(string ip, string port, string username, string pwd)
        {
            this.IP = ip;
            this.Port = port;
            this.UserName = username;
            this.Pwd = pwd;
        }

        public bool login()
        {
            try
            {
                //登录
                string urlLogin = string.Format(url, IP, Port, "login");
                // Line breaks are removed before hashing, so a password read with a trailing CRLF
                // hashes the same as one without it.
                string m = CommMethod.Md5Hash(Pwd.Replace("\r\n", ""));
                StringBuilder sbLogin = new StringBuilder();
                sbLogin.Append("{");
                // The port 8360 sent here is the same value later passed to StartListen, so change
                // both together.
                sbLogin.AppendFormat("\"username\":\"{0}\",\"password\":\"{1}\",\"port\":\"{2}\",\"version\":\"2.0.0\",\"transport\":\"TCP\""
                    , UserName, m, "8360");
                sbLogin.Append("}");
                string receiveLogin = CommMethod.PostJson(urlLogin, sbLogin.ToString());

                // Any other status value returns false without setting Token or starting the
                // listener.
                string status = CommMethod.JsonString(receiveLogin, "status");
                if (status == "Success")
                {
                    //存储Token
                    Token = CommMethod.JsonString(receiveLogin, "token");

                    //发送心跳
                    SendHeartbeat(Token);

                    //订阅消息
                    server.ReceiveEvent -= new TcpAsyncServer.Server.ReceiveDelegate(Server_ReceiveEvent);
                    server.ReceiveEvent += new TcpAsyncServer.Server.ReceiveDelegate(Server_ReceiveEvent);
                    // Handlers are detached before being attached, so repeated logins forward
                    // each event only once.
                    server.ExceptionEvent -= new Action<Exception>(Server_ExceptionEvent);
                    server.ExceptionEvent += new Action<Exception>(Server_ExceptionEvent);
                    server.ConnectEvent -= new Action<string>(Server_ConnectEvent);
                    server.ConnectEvent += new Action<string>(Server_ConnectEvent);

                    //监听端口，收到的消息在上面直接处理
                    server.StartListen(IPAddress.Parse(CommMethod.GetConfigValue("WGIPAddress")), 8360);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        void Server_ReceiveEvent(string receive)
        {
            // The null check lets the listener raise events before anyone has subscribed.
            if (ReceiveEvent != null)
            {
                ReceiveEvent(receive);
            }
        }

        void Server_ExceptionEvent(Exception obj)
        {
            if (ExceptionEvent != null)
            {
                ExceptionEvent(obj);
            }
        }

        void Server_ConnectEvent(string obj)
        {
            if (ConnectEvent != null)
            {
                ConnectEvent(obj);
            }
        }

        /// <summary>
        /// Each call starts a new thread that posts the first heartbeat after one second and then
        /// one every 601 seconds, since each loop sleeps 1,000 ms and then 600,000 ms. The URL and
        /// body are built once, so the token passed in is used for the whole life of the thread.
        /// </summary>
        public void SendHeartbeat(string _token)
        {
            string urlHeartbeat = string.Format(url, IP, Port, "heartbeat?token=" + _token);
            StringBuilder sbHeartbeat = new StringBuilder();
            sbHeartbeat.Append("{");
            sbHeartbeat.AppendFormat("\"ipaddr\":\"{0}\",\"port\":\"{1}\",\"version\":\"2.0.0\"", IP, Port);
            sbHeartbeat.Append("}");
            Thread th = new Thread(delegate()
            {
                while (true)
                {
                    Thread.Sleep(1000);
                    // The response is not handled; a failed post is skipped and the next heartbeat
                    // is tried on schedule.
                    try
                    {
                        CommMethod.PostJson(urlHeartbeat, sbHeartbeat.ToString());
                    }
                    catch (Exception)
                    {
                    }
                    Thread.Sleep(10 * 60000);
                }
            });
            th.Start();
        }
    }
}
