/*
 * Wraps HttpListener so that each request's body is passed on as a string and every request gets
 * an empty 200 reply. StartListen builds and starts a listener for one prefix, then hands that
 * listener to Listen on a background thread. Listen blocks in GetContext, reads the body with the
 * request's encoding (or UTF-8), closes the response, and only then raises ReceiveEvent. A failure
 * anywhere in that loop, including an exception thrown by a ReceiveEvent handler, goes to
 * ExceptionEvent. Dispose clears the shared field before closing the listener, and that change is
 * what stops the loop.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace HttpListenerServer
{
    /// <summary>
    /// HttpListener的封装：把每个请求的正文交给ReceiveEvent，并回复200
    /// </summary>
    public class ListenerServer : IDisposable
    {
        public delegate void ReceiveDelegate(string receive);

        public event ReceiveDelegate ReceiveEvent;

        public event Action<Exception> ExceptionEvent;

        public event Action<string> ConnectEvent;

        /// <summary>
        /// Volatile so that the listener thread sees the null that Dispose writes when it next
        /// compares its own listener with this field.
        /// </summary>
        private volatile HttpListener listener;

        /// <summary>
        /// 开始监听，prefix如 http://127.0.0.1:8080/cdr/
        /// </summary>
        public void StartListen(string prefix)
        {
            listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Thread thread = new Thread(Listen);
            thread.Name = "Http Listener Thread";
            thread.IsBackground = true;
            // The thread is given this exact instance rather than reading the field, so the loop
            // can tell when the field has been replaced or cleared.
            thread.Start(listener);
            // ConnectEvent is raised only after Start returns; if Prefixes.Add or Start throws,
            // the exception reaches the caller and no thread is started.
            if (ConnectEvent != null)
            {
                ConnectEvent("Http Listener启动成功");
            }
        }

        private void Listen(object state)
        {
            HttpListener current = (HttpListener)state;
            // Dispose (or a later StartListen) replaces the listener, which ends this thread.
            while (current == listener)
            {
                try
                {
                    // Blocks until a request arrives; once the listener is closed it throws, and
                    // the catch below handles that.
                    HttpListenerContext context = current.GetContext();
                    string body;
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding ?? Encoding.UTF8))
                    {
                        body = reader.ReadToEnd();
                    }
                    // The reply is sent before handlers run, so the client gets 200 even when a
                    // ReceiveEvent handler throws.
                    context.Response.StatusCode = 200;
                    context.Response.Close();
                    if (ReceiveEvent != null)
                    {
                        ReceiveEvent(body);
                    }
                }
                catch (Exception ex)
                {
                    // 停止监听时GetContext抛出的异常不再上报
                    if (current == listener && ExceptionEvent != null)
                    {
                        ExceptionEvent(ex);
                    }
                }
            }
        }

        public void Dispose()
        {
            // The field is nulled before Close so the loop's comparison already fails when
            // GetContext throws; a second Dispose finds null and does nothing.
            HttpListener current = listener;
            listener = null;
            if (current != null)
            {
                current.Close();
            }
        }
    }
}
