/*
 * Sends HTTP/1.1 GET and POST requests over a raw TCP socket, either straight to the target host
 * or through a proxy, and returns the response body when the status code is 200. Req chooses one
 * of the Get or Post overloads. Each overload builds the request text by hand with InsertHeader:
 * Host first, then optional proxy credentials, then every entry in hHeaders, then Content-Length
 * for POST. It then passes the bytes to ReqData. ReqData keeps one socket in socClient across
 * calls, reconnects through SocketConnect only when the cached endpoint differs from the requested
 * host and port, and tries up to three times. ReadBytes gathers the reply by polling, and Req then
 * splits the headers from the body; socClient and sProxyAuth are shared by every call on the same
 * instance.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Specialized;
using System.Security.Cryptography;

namespace BillCommon
{
    /// <summary>
    /// 用Socket连接实现的HTTP请求客户端
    /// </summary>
    public class HttpCnt
    {
        /// <summary>
        /// Must hold a dotted IP literal when set, since SocketConnect parses it with
        /// IPAddress.Parse and binds the socket to it with port 0, so the OS picks the local port;
        /// empty leaves the choice of interface to the OS.
        /// </summary>
        public string sLocalConn = string.Empty;//定义本地连接，使用特定网卡发送数据请求
        /// <summary>
        /// Extra headers written into every request after Host (and after Proxy-Authorization when
        /// present) and, for POST, before Content-Length; each key/value pair becomes one "Key:
        /// Value" line.
        /// </summary>
        public NameValueCollection hHeaders = new NameValueCollection();//存放头
        /// <summary>socket1</summary>
        private Socket socClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
        /// <summary>
        /// Basic proxy credential header for POST through a proxy; Req sets it just before calling
        /// Post(sUrl, bysData, sProxy), which reads it, and it stays on the instance until the next
        /// proxied POST overwrites it.
        /// </summary>
        private string sProxyAuth = string.Empty;
        /// <summary>构造</summary>
        public HttpCnt() { }
        #region 接口函数
        /// <summary>
        /// 发送数据请求
        /// </summary>
        /// <param name="sUrl">请求地址</param>
        /// <param name="bysData">GET方式该参数为byte[0]</param>
        /// <param name="Method">GET or POST</param>
        /// <returns>请求的数据</returns>
        public string Req(string sUrl, byte[] bysData, string Method, string sProxy, string uName = "", string uPass = "")
        {
            // Stays empty when Method is neither GET nor POST (compared case-insensitively), so
            // such calls find no header separator below and return an empty string.
            string sRes = string.Empty;
            try
            {
                if (Method.ToUpper() == "GET")
                {
                    // Proxy authentication is passed on both GET and POST through a proxy.
                    if (sProxy.Length > 0)
                        sRes = Get(sUrl, sProxy, uName, uPass);
                    else
                        sRes = Get(sUrl);
                }
                else if (Method.ToUpper() == "POST")
                {
                    if (sProxy.Length > 0)
                    {
                        // Example: uName "a" and uPass "b" give the bytes of "a:b", Base64 "YTpi",
                        // so the field becomes "Basic YTpi"; with both empty the field is cleared
                        // and no header is sent.
                        sProxyAuth = (!string.IsNullOrEmpty(uName) || !string.IsNullOrEmpty(uPass)) ? "Basic " + Convert.ToBase64String(Encoding.Default.GetBytes(string.Format("{0}:{1}", uName, uPass))) : string.Empty;
                        sRes = Post(sUrl, bysData, sProxy);
                    }
                    else
                    {
                        sRes = Post(sUrl, bysData);
                    }

                }
            }
            catch (Exception oEx)
            {
                // Only the message is carried into the new exception, so the original exception
                // type and stack trace do not reach the caller.
                throw new Exception(oEx.Message);
            }
            // The first blank line separates headers from body; if none is found, or the reply
            // starts with it, the whole text is returned without a status check.
            int iPosn = sRes.IndexOf("\r\n\r\n");
            if (iPosn > 0)
            {

                // Example: "HTTP/1.1 200 OK\r\nServer: x\r\n\r\nhi" gives the status line
                // "HTTP/1.1 200 OK", whose second space-separated token "200" lets the body "hi"
                // be returned; "HTTP/1.1 404 Not Found" instead throws with that status line as
                // the message.
                string sHeaderPar = sRes.Substring(0, iPosn);//头
                // Adding 4 skips the four characters of the separator itself.
                string sData = sRes.Substring(iPosn + 4);
                //取得反馈状态码
                string sStatus = sHeaderPar.Split('\r', '\n')[0];
                //检查状态
                if (sStatus.Split(' ')[1] == "200")
                {
                    return sData;
                }
                else
                {
                    throw new Exception(sStatus);
                }

            }
            return sRes;
        }
        #endregion

        #region 私有函数
        /// <summary>
        /// GET方式发送请求
        /// </summary>
        /// <returns></returns>
        private string Get(string sUrl, string sProxy, string uName = "", string uPass = "")
        {
            try
            {
                Uri URLProxy = new Uri(sProxy);
                //构造请求头
                string sReq = string.Format("GET {0} HTTP/1.1\r\n", sUrl);
                Uri URL = new Uri(sUrl);
                // Host takes only the host name from the target URL, without its port.
                InsertHeader("Host", URL.Host, ref sReq);
                if (!string.IsNullOrEmpty(uName) || !string.IsNullOrEmpty(uPass))
                {
                    byte[] bStr = Encoding.Default.GetBytes(string.Format("{0}:{1}", uName, uPass));
                    string userStr = Convert.ToBase64String(bStr);
                    // Same Basic scheme as sProxyAuth, but built here from the arguments, so the
                    // proxied GET neither reads nor changes that field.
                    InsertHeader("Proxy-Authorization", "Basic " + userStr, ref sReq);
                }
                //设置附加头
                for (int i = 0; i < hHeaders.Count; i++) InsertHeader(hHeaders.GetKey(i), hHeaders.Get(i), ref sReq);
                // The extra CRLF ends the header block; GET sends no body.
                sReq += "\r\n";
                return ReqData(URLProxy.Host, URLProxy.Port, Encoding.ASCII.GetBytes(sReq));
            }
            catch (Exception oEx)
            {
                throw new Exception(oEx.Message);
            }
        }
        private string Get(string sUrl)
        {
            try
            {

                // Without a proxy the request line carries only the path and query, and the
                // connection goes straight to the URL's host and port (80 by default for http).
                Uri URL = new Uri(sUrl);
                //构造请求头
                string sReq = string.Format("GET {0} HTTP/1.1\r\n", URL.PathAndQuery);
                InsertHeader("Host", URL.Host, ref sReq);
                //设置附加头
                for (int i = 0; i < hHeaders.Count; i++) InsertHeader(hHeaders.GetKey(i), hHeaders.Get(i), ref sReq);
                sReq += "\r\n";
                return ReqData(URL.Host, URL.Port, Encoding.ASCII.GetBytes(sReq));
            }
            catch (Exception oEx)
            {
                throw new Exception(oEx.Message);
            }
        }
        /// <summary>
        /// POST方式发送请求
        /// </summary>
        /// <returns></returns>
        private string Post(string sUrl, byte[] bysData, string sProxy)
        {
            try
            {
                // Same layout as the proxied Get: connect to the proxy and put the absolute URL in
                // the request line.
                Uri URLProxy = new Uri(sProxy);
                //构造请求头
                string sReq = string.Format("POST {0} HTTP/1.1\r\n", sUrl);
                Uri URL = new Uri(sUrl);
                InsertHeader("Host", URL.Host, ref sReq);
                // Proxy credentials come from sProxyAuth as set by Req, not from parameters.
                if (sProxyAuth.Length > 0) InsertHeader("Proxy-Authorization", sProxyAuth, ref sReq);
                for (int i = 0; i < hHeaders.Count; i++) InsertHeader(hHeaders.GetKey(i), hHeaders.Get(i), ref sReq);
                // Content-Length counts the bytes of bysData, which is appended unchanged; an
                // empty array gives "0" and only the header is sent.
                InsertHeader("Content-Length", bysData.Length.ToString(), ref sReq);
                sReq += "\r\n";
                byte[] bysHeader = Encoding.ASCII.GetBytes(sReq);
                int iHeaderLen = bysHeader.Length;
                // Header and body are copied into one buffer so ReqData sends them with a single
                // Send call.
                byte[] bysPost = new byte[iHeaderLen + bysData.Length];
                Array.Copy(bysHeader, 0, bysPost, 0, iHeaderLen);
                Array.Copy(bysData, 0, bysPost, iHeaderLen, bysData.Length);
                return ReqData(URLProxy.Host, URLProxy.Port, bysPost);
            }
            catch (Exception oEx)
            {
                throw new Exception(oEx.Message);
            }
        }
        private string Post(string sUrl, byte[] bysData)
        {
            try
            {
                Uri URL = new Uri(sUrl);
                //构造请求头
                string sReq = string.Format("POST {0} HTTP/1.1\r\n", URL.PathAndQuery);
                InsertHeader("Host", URL.Host, ref sReq);
                for (int i = 0; i < hHeaders.Count; i++) InsertHeader(hHeaders.GetKey(i), hHeaders.Get(i), ref sReq);
                InsertHeader("Content-Length", bysData.Length.ToString(), ref sReq);
                sReq += "\r\n";
                // In ASCII the header's byte count equals its character count, so this length
                // matches the array that GetBytes returns two lines below.
                var iHeaderLen = Encoding.ASCII.GetByteCount(sReq);
                var data = new Byte[iHeaderLen + bysData.Length];
                Array.Copy(Encoding.ASCII.GetBytes(sReq), 0, data, 0, iHeaderLen);
                Array.Copy(bysData, 0, data, iHeaderLen, bysData.Length);
                return ReqData(URL.Host, URL.Port, data);
            }
            catch (Exception oEx)
            {
                throw new Exception(oEx.Message);
            }
        }
        /// <summary>
        /// 提交请求并接收响应
        /// </summary>
        /// <param name="sSvr">主机</param>
        /// <param name="nPort">端口</param>
        /// <param name="bysReq">请求数据</param>
        /// <returns>响应数据</returns>
        private string ReqData(string sSvr, int nPort, byte[] bysReq)
        {
            // Each failed connect, empty read, or send or receive that throws uses one of the
            // three tries.
            int iTryCount = 0;
            //重试3次
            while (iTryCount < 3)
            {
                //端口或主机不同 请求前需连接
                if (socClient.RemoteEndPoint == null || ((IPEndPoint)socClient.RemoteEndPoint).Address.ToString() != sSvr || ((IPEndPoint)socClient.RemoteEndPoint).Port != nPort)
                {
                    // The cached socket is reused only when its remote address text and port equal
                    // sSvr and nPort, so sSvr must be in IP literal form; an unconnected socket
                    // has no remote endpoint and therefore takes this branch.
                    Socket oSoc = SocketConnect(sSvr, nPort);
                    if (oSoc == null)
                    {
                        // A fresh unconnected socket replaces the old one, so the next try takes
                        // the connect branch again.
                        socClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        iTryCount++;
                        continue;
                    }
                    else
                    {
                        socClient = oSoc;
                    }
                }
                try
                {
                    //发送请求
                    int iSend = socClient.Send(bysReq);
                    byte[] res = ReadBytes(socClient);
                    // An empty read means no reply within the wait window; after three such
                    // failures the loop ends and the request fails.
                    if (res.Length == 0)
                    {
                        socClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        iTryCount++;
                        continue;
                    }
                    // The whole reply, status line and headers included, is decoded as UTF-8 for
                    // Req to split.
                    return Encoding.UTF8.GetString(res);
                }
                catch (Exception oEx)
                {
                    // Errors are only written to the console; the retry loop decides the outcome.
                    Console.WriteLine(oEx.Message);
                    // A send or receive that throws uses up a try.
                    socClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    iTryCount++;
                    continue;
                }

            }
            // After three failed tries the caller gets an exception, as for any other failure.
            throw new Exception(string.Format("请求失败：{0}:{1} 三次均无响应", sSvr, nPort));
        }
        /// <summary>
        /// 创建新的连接
        /// </summary>
        /// <param name="Svr">主机</param>
        /// <param name="Port">端口</param>
        /// <returns>连接</returns>
        private Socket SocketConnect(string Svr, int Port)
        {
            try
            {
                Socket socTemp = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                if (sLocalConn != string.Empty)
                {
                    //设置本地连接
                    IPEndPoint point = new IPEndPoint(IPAddress.Parse(sLocalConn), 0);
                    //将客户端套接字绑定到本地终结点  
                    socTemp.Bind(point);
                }
                // Svr must be an IP literal: IPAddress.Parse throws on a host name, and the catch
                // below turns that into a null result.
                socTemp.Connect(new IPEndPoint(IPAddress.Parse(Svr), Port));
                if (socTemp.Connected == true) return socTemp;
            }
            catch (Exception oEx)
            {
                Console.WriteLine(oEx.Message);
            }
            // Null tells ReqData the connect failed, which costs one try.
            return null;
        }
        private byte[] ReadBytes(Socket s)
        {
            // Accumulated reply bytes; each chunk grows the array by copying into a new, larger
            // one.
            byte[] res = new byte[0];
            try
            {
                int iReadTime = 0;
                // Polls Available instead of blocking in Receive; each idle poll sleeps 100 ms, so
                // with no data at all the loop ends after 100 polls, about 10 seconds, and returns
                // an empty array.
                while (iReadTime < 100)
                {
                    if (s.Available > 0)
                    {
                        //读取数据
                        byte[] buf = new byte[1024];
                        // Reads at most 1024 bytes per pass; iLen may be smaller.
                        int iLen = s.Receive(buf, 0, 1024, SocketFlags.None);
                        byte[] byData = new byte[res.Length + iLen];
                        Array.Copy(res, 0, byData, 0, res.Length);
                        Array.Copy(buf, 0, byData, res.Length, iLen);
                        res = byData;
                        if (s.Available == 0)
                        {
                            // Once the buffer is drained the counter jumps to 50, leaving about 5
                            // seconds (50 idle polls) for more data; any later chunk that drains
                            // the buffer sets it back to 50.
                            iReadTime = 50;
                        }
                    }
                    else
                    {
                        iReadTime++;
                        Thread.Sleep(100);
                    }
                }
            }
            catch (Exception ex)
            {
                // A socket error ends the read but keeps the bytes that arrived so far.
                Console.WriteLine(ex);
            }
            return res;

        }
        /// <summary>
        /// 添加头
        /// </summary>
        /// <param name="keyHeader">名称</param>
        /// <param name="valueHeader">对应的值</param>
        /// <param name="sReq">请求头串</param>
        private void InsertHeader(string keyHeader, string valueHeader, ref string sReq)
        {
            // Appends one "Key: Value" line ending in CRLF; the key and value are not checked.
            sReq = string.Format("{0}{1}: {2}\r\n", sReq, keyHeader, valueHeader);
        }
        #endregion
    }
}
