/*
 * ICommunication adapter around a TcpBaseOCXClient. InitialCommunication stores the seven-slot
 * parameter array and passes the address, port, user name, password and connection string to the
 * client. Received text is raised unchanged as an origin bill record, and connect and disconnect
 * notifications are forwarded. isRunning reflects the last StartReceive result and is cleared on
 * stop or disconnect. The expected order is InitialCommunication, then StartReceiveBill.
 * DisposeCommunication detaches the handlers and resets bindCount so that a later initialization
 * can attach them again.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Loglib;

namespace TcpClientOCXMethod
{
    /// <summary>
    /// 厂商OCX控件的话单通讯：由隐藏窗体TcpBaseOCXClient登录交换机，每条话单作为原始话单引发。
    /// 参数（FormConfig）：0地址，1端口，2消息长度，3结束字符，4用户名，5密码，6连接字符串（交换机名称，中兴用bill控件）
    /// </summary>
    class CommunicationMethod : CommunicationInterface.ICommunication
    {
        private TcpBaseOCXClient tcpClient = new TcpBaseOCXClient();

        /// <summary>
        /// The array is passed to FormConfig when the panel is first built; InitialCommunication
        /// replaces it, so a panel built earlier keeps the old array.
        /// </summary>
        private string[] paramArray = new string[7];

        private FormConfig form;

        private bool isRunning;

        private int bindCount = 0;

        public event Action<string> PBXDisconnectEvent;

        public event Action<string> PBXConnectEvent;

        public event Action<string> GetOriginBillRecordEvent;

        public string Name { get { return "OCX控件"; } }

        public string DLLName { get { return "TcpClientOCXMethod"; } }

        public Panel CurrentPanel
        {
            get
            {
                if (form == null)
                {
                    form = new FormConfig(paramArray);
                }
                return form.pnl;
            }
        }

        public bool IsRunning
        {
            get { return isRunning; }
        }

        public int InitialCommunication(string[] paramArray)
        {
            // A null or short array is rejected before any handler is attached.
            if (paramArray == null || paramArray.Length < 7)
            {
                return -1;
            }
            this.paramArray = paramArray;
            // bindCount stops a repeated InitialCommunication from subscribing each handler again,
            // which would raise every event twice.
            if (bindCount == 0)
            {
                tcpClient.ReceiveEvent += new TcpBaseOCXClient.ReceiveDelegate(tcpClient_ReceiveEvent);
                tcpClient.ConnectEvent += new TcpBaseOCXClient.ReceiveDelegate(tcpClient_ConnectEvent);
                tcpClient.DisconnectEvent += new TcpBaseOCXClient.ReceiveDelegate(tcpClient_DisconnectEvent);
                tcpClient.exceptionEvent += new TcpBaseOCXClient.ExceptionDelegate(tcpClient_exceptionEvent);
                bindCount++;
            }
            // Slots 2 and 3, message length and end character, are not passed to the client.
            return tcpClient.Init(paramArray[0], paramArray[1], paramArray[4], paramArray[5], paramArray[6]);
        }

        void tcpClient_ReceiveEvent(string command)
        {
            if (GetOriginBillRecordEvent != null)
            {
                GetOriginBillRecordEvent(command);
            }
        }

        void tcpClient_ConnectEvent(string command)
        {
            if (PBXConnectEvent != null)
            {
                PBXConnectEvent(command);
            }
        }

        void tcpClient_DisconnectEvent(string command)
        {
            isRunning = false;
            if (PBXDisconnectEvent != null)
            {
                PBXDisconnectEvent(command);
            }
        }

        void tcpClient_exceptionEvent(Exception ex)
        {
            LogWriter.Log.Error("OCX控件通讯异常");
            LogWriter.Log.Error(ex, new StackTrace(ex));
        }

        public int StartReceiveBill()
        {
            int result = tcpClient.StartReceive();
            // Only a zero return counts as running.
            isRunning = result == 0;
            return result;
        }

        public void StopReceiveBill()
        {
            tcpClient.Close();
            isRunning = false;
        }

        /// <summary>
        /// 向交换机发送命令（如设置叫醒），格式见TcpBaseOCXClient.communicationMethod_PBXGetEvent
        /// </summary>
        public void SendToPBX(string send)
        {
            tcpClient.communicationMethod_PBXGetEvent(send);
        }

        /// <summary>
        /// CurrentPanel must have been read first, because form is created only there.
        /// </summary>
        public string[] GetCurrentConfig()
        {
            return form.GetCurrentConfig();
        }

        public int DisposeCommunication()
        {
            // Removing a newly created delegate works because delegates for the same method and
            // target compare equal.
            tcpClient.ReceiveEvent -= new TcpBaseOCXClient.ReceiveDelegate(tcpClient_ReceiveEvent);
            tcpClient.ConnectEvent -= new TcpBaseOCXClient.ReceiveDelegate(tcpClient_ConnectEvent);
            tcpClient.DisconnectEvent -= new TcpBaseOCXClient.ReceiveDelegate(tcpClient_DisconnectEvent);
            tcpClient.exceptionEvent -= new TcpBaseOCXClient.ExceptionDelegate(tcpClient_exceptionEvent);
            bindCount = 0;
            return 0;
        }
    }
}
