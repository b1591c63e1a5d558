/*
 * Hosts two ActiveX billing controls and uses one of them, chosen by the exchange name passed to
 * Init, to turn bill records into strings raised through ReceiveEvent. Init stores the connection
 * details, then either logs in through axbill1 or connects axRTBillOCX1. StartReceive must run
 * after Init, because it relies on isInit and on the stored address to attach the bill handler.
 * Login results and errors from axbill1 update isInit and raise ConnectEvent or DisconnectEvent.
 * Close logs out or closes the active control, and communicationMethod_PBXGetEvent forwards
 * comma-separated commands to axbill1.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Axbill2;
using AxRTBILLOCXLib;
using System.Threading;
using Loglib;

namespace TcpClientOCXMethod
{
    public partial class TcpBaseOCXClient : Form
    {
        public delegate void StartReceiveDelegate(int receiveBufSize);
        public delegate void ReceiveDelegate(string command);
        public delegate void ExceptionDelegate(Exception ex);
        private bool isStart = false;
        /// <summary>
        /// isInit is true once a connect or login has succeeded. The axbill1 error and
        /// login-failure handlers clear it, and StartReceive checks it before subscribing.
        /// </summary>
        private bool isInit = false;
        private bool isAutoConnect = true;
        private bool isClosed = true;

        public TcpBaseOCXClient()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 断线后自动连接
        /// </summary>
        public bool IsAutoConnect
        {
            get { return isAutoConnect; }
            set { isAutoConnect = value; }
        }

        /// <summary>
        /// 异常错误代理事件
        /// </summary>
        public event ExceptionDelegate exceptionEvent;

        /// <summary>
        /// 当收到暗转命令时的代理事件
        /// </summary>
        public event ReceiveDelegate ReceiveEvent;

        /// <summary>
        /// 连接到服务器成功时触发的事件
        /// </summary>
        public event ReceiveDelegate ConnectEvent;

        /// <summary>
        /// 服务器端掉线后触发的事件
        /// </summary>
        public event ReceiveDelegate DisconnectEvent;

        private int buffer;
        /// <summary>
        /// 缓冲区大小
        /// </summary>
        public int Buffer
        {
            get { return buffer; }
            set { buffer = value; }
        }

        /// <summary>
        /// 获取是否在监听的状态
        /// </summary>
        public bool Connecting
        {
            // Returns isStart, which StartReceive sets and only Close clears, so it does not
            // follow the state of the link itself.
            get
            {
                return isStart;
            }
        }

        string IPAddress;
        string Port;
        string UserName;
        string PassWord;
        /// <summary>
        /// PBXName is static, so every instance shares it. Calling Init on one instance changes
        /// which control StartReceive, Close and communicationMethod_PBXGetEvent use in all
        /// instances.
        /// </summary>
        static string PBXName;

        #region 初使化TCP通讯
        /// <summary>
        /// 初使化TCP通讯连接信息
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public int Init(string ipAddress, string port, string userName, string passWord, string pbxName)
        {
            try
            {
                // The fields are set before any call that can throw, so the disconnect messages
                // raised later always carry the address and port given here.
                PBXName = pbxName;
                IPAddress = ipAddress;
                Port = port;
                UserName = userName;
                PassWord = passWord;
                if (pbxName == "中兴")
                {
                    axbill1.RemoteHost = ipAddress;
                    axbill1.RemotePort = port;
                    axbill1.userName = userName;
                    axbill1.password = passWord;
                    // Any existing session is logged out before logging in again. isInit is set
                    // straight after the login call, and the loginOK, loginErr and Error handlers
                    // correct it once the control reports the outcome.
                    axbill1.logout();
                    axbill1.login(userName, passWord);
                    isInit = true;
                    axbill1.loginErr += new Axbill2.__bill_loginErrEventHandler(axbill1_loginErr);
                    axbill1.Error += new Axbill2.__bill_ErrorEventHandler(axbill1_Error);
                    axbill1.loginOK += new EventHandler(axbill1_loginOK);
                }
                else
                {
                    // With a blank address no connect is attempted, isInit keeps its earlier
                    // value, and Init still returns 0.
                    if (IPAddress.Trim().Length > 0)
                    {
                        // Connect returning 0 means success. Any other value makes Init return -1
                        // and leaves isClosed unchanged.
                        int val = axRTBillOCX1.Connect(IPAddress);
                        if (val == 0)
                        {
                            isInit = true;
                        }
                        else
                        {
                            isInit = false;
                            return -1;
                        }
                    }
                }
                isClosed = false;
                return 0;
            }
            catch (Exception ex)
            {
                if (exceptionEvent != null)
                {
                    exceptionEvent(ex);
                }
                return -1;
            }
        }

        /// <summary>
        /// Joins nine fields of the bill event with commas and adds a trailing comma. For example,
        /// idx 5, caller 8001 and called 8002 produce a string starting "5,8001,8002," and ending
        /// with the out channel followed by a comma. Nothing is formatted when ReceiveEvent has no
        /// subscriber.
        /// </summary>
        private void axRTBillOCX1_GenBill(object sender, AxRTBILLOCXLib._DRTBillOCXEvents_GenBillEvent e)
        {
            if (ReceiveEvent != null)
            {
                Thread.Sleep(300);
                string str = string.Format(@"{0},{1},{2},{3},{4},{5},{6},{7},{8},", e.idx, e.caller, e.called, e.beginTime, e.endTime, e.timelen, e.calltype, e.in_phy_chn, e.out_phy_chn);
                ReceiveEvent(str);
            }
        }

        /// <summary>
        /// Any control error clears isInit. After that, StartReceive on this branch reports a
        /// disconnect instead of reconnecting.
        /// </summary>
        private void axbill1_Error(object sender, Axbill2.__bill_ErrorEvent e)
        {
            isInit = false;
            if (DisconnectEvent != null)
            {
                DisconnectEvent("TCP Client连接失败，远程地址:" + IPAddress + ":" + Port);
            }
        }

        private void axbill1_loginErr(object sender, Axbill2.__bill_loginErrEvent e)
        {
            // If the failure says the user is already logged in, the session is logged out and
            // logged in again with the stored credentials. Any other failure clears isInit and
            // raises DisconnectEvent.
            if(e.description.Contains("已登录"))
            {
                axbill1.logout();
                axbill1.login(UserName, PassWord);
            }
            else
            {
                isInit = false;
                if (DisconnectEvent != null)
                {
                    DisconnectEvent("TCP Client连接失败，远程地址:" + IPAddress + ":" + Port);
                }
            }
        }

        private void axbill1_loginOK(object sender, EventArgs e)
        {
            isInit = true;
            if (ConnectEvent != null)
            {
                ConnectEvent("TCP Client连接成功，远程地址:" + IPAddress + ":" + Port);
            }
        }
        #endregion

        /// <summary>
        /// 发送新的暗转信息
        /// </summary>
        /// <param name="s"></param>
        public void Send(string s)
        {
            try
            {
            }
            catch (Exception ex)
            {
                if (exceptionEvent != null)
                {
                    exceptionEvent(ex);
                }
            }
        }

        /// <summary>
        /// 开始监听 接收数据
        /// </summary>
        /// <returns></returns>
        public int StartReceive()
        {
            // When not initialised, only the axRTBillOCX1 branch (exchanges other than 中兴)
            // attempts a reconnect. Otherwise it reports a disconnect and returns -1.
            if (!isInit)
            {
                if (PBXName != "中兴")
                {
                    // The old connection is closed before Connect, so each retry starts from a
                    // fresh link.
                    axRTBillOCX1.Close();
                    int val = axRTBillOCX1.Connect(IPAddress);
                    if (val == 0)
                    {
                        isInit = true;
                    }
                    else
                    {
                        if (DisconnectEvent != null)
                        {
                            DisconnectEvent("TCP Client连接失败，远程地址:" + IPAddress + ":" + Port);
                        }
                        return -1;
                    }
                }
                else
                {
                    if (DisconnectEvent != null)
                    {
                        DisconnectEvent("TCP Client连接失败，远程地址:" + IPAddress + ":" + Port);
                    }
                    return -1;
                }
            }

            try
            {
                isStart = true;

                if (PBXName == "中兴")
                {
                    // The handler is removed before it is added, so calling StartReceive again,
                    // for example from the AutoConnect loop, leaves a single subscription.
                    axbill1.billArrival -= new Axbill2.__bill_billArrivalEventHandler(axbill1_billArrival);
                    axbill1.billModel = true;
                    axbill1.billArrival += new Axbill2.__bill_billArrivalEventHandler(axbill1_billArrival);
                }
                else
                {
                    if (isInit)
                    {
                        axRTBillOCX1.GenBill -= new AxRTBILLOCXLib._DRTBillOCXEvents_GenBillEventHandler(axRTBillOCX1_GenBill);
                        Thread.Sleep(300);
                        axRTBillOCX1.GenBill += new AxRTBILLOCXLib._DRTBillOCXEvents_GenBillEventHandler(axRTBillOCX1_GenBill);
                        if (ConnectEvent != null)
                        {
                            ConnectEvent("TCP Client连接成功，远程地址:" + IPAddress + ":" + Port);
                        }
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                // A failure while subscribing is reported both as an exception and as a
                // disconnect, and StartReceive returns -1. isStart stays true.
                if (exceptionEvent != null)
                {
                    exceptionEvent(ex);
                }
                if (DisconnectEvent != null)
                {
                    DisconnectEvent("TCP Client连接断开，远程地址:" + IPAddress + ":" + Port);
                }
                return -1;
            }
        }

        /// <summary>
        /// Passes the control's bill record string on unchanged, after a 300 ms pause, and only
        /// when ReceiveEvent has a subscriber.
        /// </summary>
        private void axbill1_billArrival(object sender, Axbill2.__bill_billArrivalEvent e)
        {
            if (ReceiveEvent != null)
            {
                Thread.Sleep(300);
                ReceiveEvent(e.strBillRec);
            }
        }

        /// <summary>
        /// 异步连接方法
        /// </summary>
        private void AutoConnect()
        {
            // Blocks the calling thread until StartReceive returns 0. The first nine failures each
            // wait one second, and from the tenth failure onward each retry waits 60 seconds.
            int times = 0;
            while (StartReceive() != 0)
            {
                times++;
                if (times >= 10)
                {
                    Thread.Sleep(1000 * 60);
                    continue;
                }
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// 关闭监听、释放连接
        /// </summary>
        public void Close()
        {
            // If Init never ran, PBXName is null and the else branch closes axRTBillOCX1.
            isStart = false;
            isClosed = true;
            if (PBXName == "中兴")
            {
                axbill1.logout();
            }
            else
            {
                axRTBillOCX1.Close();
            }
        }

        public void btnGrade_Click(object[] param)
        {
        }

        public void communicationMethod_PBXGetEvent(string obj)
        {
            if (PBXName == "中兴")
            {
                // Expects "kind,phone,a,b[,c]" with at least four fields, and acts only when the
                // exchange name selects axbill1. Numbers go through Int16.Parse, so values outside
                // -32768..32767 or non-numeric text throw, and this method does not catch the
                // exception.
                string[] parameters = obj.Split(',');
                if (parameters.Length > 3)
                {
                    if (parameters[0].Equals("1"))
                    {
                        // For example, "1,8001,3,1" calls cmdSetSrvCls(8001, 3, 1), passing the
                        // phone, grade and auth values.
                        short phoneNo = Int16.Parse(parameters[1]);
                        short grade = Int16.Parse(parameters[2]);
                        short auth = Int16.Parse(parameters[3]);
                        axbill1.cmdSetSrvCls(phoneNo, grade, auth);
                    }
                    else if (parameters[0].Equals("2"))
                    {
                        short phoneNo = Int16.Parse(parameters[1]);
                        short calltime_h = Int16.Parse(parameters[2]);
                        // For example, "2,8001,7,5,x" gives hour 7 and minute 5, which are sent as
                        // "07:05". The fifth field is read into info but is not passed to the
                        // control.
                        short calltime_m = Int16.Parse(parameters[3]);
                        string info = (parameters[4]);
                        // The control takes the extension (as ID and destination) and the wake-up
                        // time as one "HH:mm" string.
                        axbill1.cmdSetMorningCall(phoneNo, 0, phoneNo, calltime_h.ToString("00") + ":" + calltime_m.ToString("00"));
                    }
                    else if (parameters[0].Equals("3"))
                    {
                        short phoneNo = Int16.Parse(parameters[1]);
                        short calltime_h = Int16.Parse(parameters[2]);
                        short calltime_m = Int16.Parse(parameters[3]);
                        // For example, "3,8001,7,5" cancels the wake-up call for 8001, passing the
                        // hour and minute as separate numbers rather than as a string.
                        axbill1.cmdCancelMorningCall(phoneNo, calltime_h, calltime_m);
                    }
                }
            }
        }
    }
}
