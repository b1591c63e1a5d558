/*
 * Bridges an HTTP listener to the billing host's communication interface: received bill records
 * are raised through GetOriginBillRecordEvent, and listener faults and start-up status are turned
 * into PBX disconnect and connect events. Call InitialCommunication first to bind the handlers and
 * store the parameters, then StartReceiveBill to begin listening on the callback URL. In UC mode,
 * StartReceiveBill first logs in to a web service, forwards the token, and starts a heartbeat
 * thread. StopReceiveBill logs out and disposes the listener.
 */
using System;
using System.Threading;
using CommunicationInterface;
using TELSALIA.BillCommon.BusinessLogic.Common;
using Loglib;
using HttpListenerServer;
using Newtonsoft.Json;
using System.Diagnostics;

namespace HttpListenerServerMethod
{
    public class CommunicationMethod : ICommunication
    {
        #region 字段
        /// <summary>
        /// One listener instance, shared by StartReceiveBill, StopReceiveBill and
        /// DisposeCommunication.
        /// </summary>
        ListenerServer listenerServer = new ListenerServer();
        /// <summary>
        /// Counts handler bindings so InitialCommunication subscribes to the listener's events only
        /// once.
        /// </summary>
        int bindCount = 0;
        /// <summary>
        /// Starts as six null entries until InitialCommunication replaces it. It also seeds the
        /// config form.
        /// </summary>
        string[] paramArray = new string[6];
        FormConfig form;

        bool isRunning;

        /// <summary>
        /// Login reply; its token is read by the heartbeat thread and by logout.
        /// </summary>
        Result result = null;
        Thread heartbeatThread = null;
        #endregion

        #region 属性
        public string Name
        {
            get
            {
                return "Http Listener";
            }
        }

        public string DLLName
        {
            get
            {
                return "HttpListenerServerMethod";
            }
        }

        public System.Windows.Forms.Panel CurrentPanel
        {
            get
            {
                // The form is built lazily from whatever paramArray holds at first access.
                if (form == null)
                {
                    form = new FormConfig(paramArray);
                }
                return form.pnl;
            }
        }

        public bool IsRunning
        {
            get
            {
                return isRunning;
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// 获取基本话单记录事件
        /// </summary>
        public event Action<string> GetOriginBillRecordEvent;
        /// <summary>
        /// 话单服务器连接断开
        /// </summary>
        public event System.Action<string> PBXDisconnectEvent;

        public event System.Action<string> PBXConnectEvent;
        #endregion

        #region 通讯接口
        /// <summary>
        /// 获取当前通讯组件的相关配置
        /// </summary>
        /// <returns></returns>
        public string[] GetCurrentConfig()
        {
            return form.GetCurrentConfig();
        }

        /// <summary>
        /// 初始化通讯参数组件，成功返回0，失败返回-1
        /// </summary>
        /// <param name="paramArray">
        ///     索引号 0: 设置Http回调URL
        ///     索引号 1: 设置WebService URL
        ///     索引号 2: 设置预留
        ///     索引号 3: 用户名
        ///     索引号 4: 密码
        ///     索引号 5: 类型（UC）
        /// </param>
        /// <returns></returns>
        public int InitialCommunication(string[] paramArray)
        {
            // Binding happens before the parameter check, so even a call that returns -1
            // subscribes. Guarding it keeps repeated calls from delivering each record twice.
            if (bindCount == 0)
            {
                listenerServer.ReceiveEvent += new ListenerServer.ReceiveDelegate(server_ReceiveEvent);
                listenerServer.ExceptionEvent += new Action<Exception>(server_ExceptionEvent);
                listenerServer.ConnectEvent += server_ConnectEvent;
                bindCount++;
            }

            if (paramArray == null || paramArray.Length == 0)
            {
                return -1;
            }

            // Stores the caller's array by reference. Later code reads indexes 0, 1, 3 and 4 and
            // the last element.
            this.paramArray = paramArray;

            return 0;
        }
        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="receive"></param>
        void server_ReceiveEvent(string receive)
        {
            if (receive != null)
            {
                if (this.GetOriginBillRecordEvent != null)
                {
                    this.GetOriginBillRecordEvent(receive);
                }
            }
        }
        /// <summary>
        /// 通讯异常
        /// </summary>
        /// <param name="ex"></param>
        void server_ExceptionEvent(Exception ex)
        {
            LogWriter.Log.Error(ex, new StackTrace(ex));
            if (this.PBXDisconnectEvent != null)
            {
                this.PBXDisconnectEvent("Http Listener通讯异常");
            }
        }
        /// <summary>
        /// 通讯状态变化
        /// </summary>
        /// <param name="str"></param>
        void server_ConnectEvent(string str)
        {
            LogWriter.Log.Error(str);
            // Only this exact status text raises PBXConnectEvent; any other status is only logged.
            if (this.PBXConnectEvent != null && str == "Http Listener启动成功")
            {
                this.PBXConnectEvent("成功开启Http Listener");
            }
        }
        /// <summary>
        /// 向PBX发送数据
        /// </summary>
        /// <param name="send"></param>
        public void SendToPBX(string send)
        {

        }

        /// <summary>
        /// 开始接收话单
        /// </summary>
        /// <returns></returns>
        public int StartReceiveBill()
        {
            try
            {
                if (listenerServer == null)
                {
                    LogWriter.Log.Error("开始接收时Http Listener未初始化");
                    if (this.PBXDisconnectEvent != null)
                    {
                        this.PBXDisconnectEvent("Http Listener初始化失败");
                    }
                    return -1;
                }

                // The mode is taken from the last element, which is index 5 for the six-entry
                // layout.
                if (paramArray[paramArray.Length - 1] == "UC")
                {
                    string str = CommMethod.PostJson("https://" + paramArray[1] + "/API/login", "{\"username\":\"" + paramArray[3] + "\",\"password\":\"" + CommMethod.Md5Hash(paramArray[4]) + "\",\"url\":\"" + paramArray[0] + "\"}");

                    // Any reply containing "success" in any letter case counts as a login, and
                    // only then is it deserialized.
                    if (str.ToLower().Contains("success"))
                    {
                        result = JsonConvert.DeserializeObject<Result>(str);
                        if (result!= null)
                        {
                            if (this.GetOriginBillRecordEvent != null)
                            {
                                // The token reaches subscribers through the same event as bill
                                // records, marked by the "&token&" prefix.
                                this.GetOriginBillRecordEvent("&token&"+result.token);
                            }
                        }
                        // At most one heartbeat thread per instance. As a background thread, it
                        // does not keep the process alive.
                        if (heartbeatThread == null)
                        {
                            heartbeatThread = new Thread(AutoConnect);
                            heartbeatThread.Name = "Incept Thread";
                            heartbeatThread.IsBackground = true;
                            heartbeatThread.Start();
                        }
                    }
                    else
                    {
                        // A failed login returns before the listener is started.
                        return -1;
                    }
                }

                // Both modes listen on the callback URL at index 0.
                listenerServer.StartListen(paramArray[0]);

                // isRunning is set only after StartListen returns without throwing.
                isRunning = true;

            }
            catch (Exception ex)
            {
                LogWriter.Log.Error("Http Listener开始接收话单异常");
                LogWriter.Log.Error(ex, new StackTrace(ex));
                if (this.PBXDisconnectEvent != null)
                {
                    this.PBXDisconnectEvent("Http Listener开始接收话单异常");
                }
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// 定时发送心跳
        /// </summary>
        void AutoConnect()
        {
            while (true)
            {
                // 300000 ms is five minutes, so the first heartbeat goes out five minutes after
                // login. The loop has no exit.
                Thread.Sleep(300000);
                if (result!=null)
                {
                    // result is read on each round, so a token from a later login is picked up.
                    string url="https://" + paramArray[1] + "/API/heartbeat?token="+result.token;
                    string postJson="{\"url\":\""+paramArray[0]+"\"}";
                    // A failed post is logged and the next heartbeat is tried on schedule.
                    try
                    {
                        string str = CommMethod.PostJson(url, postJson);
                    }
                    catch (Exception ex)
                    {
                        LogWriter.Log.Error(ex, new StackTrace(ex));
                    }
                }
            }
        }

        /// <summary>
        /// 停止接收话单
        /// </summary>
        public int DisposeCommunication()
        {
            // Disposes the listener without the UC logout and without clearing isRunning.
            listenerServer.Dispose();
            return 0;
        }

        public void StopReceiveBill()
        {
            try
            {
                if (paramArray[paramArray.Length - 1] == "UC")
                {
                    // Logout is posted only if a login reply was stored.
                    if (result != null)
                    {
                        string str = CommMethod.PostJson("https://" + paramArray[1] + "/API/logout?token="+result.token, "");
                    }
                }
                listenerServer.Dispose();
                isRunning = false;
            }
            catch (Exception ex)
            {
                LogWriter.Log.Error("Http Listener停止接收话单异常");
                LogWriter.Log.Error(ex, new StackTrace(ex));
            }
        }

        #endregion
    }
}
