/*
 * Wraps an ActiveX billing control (axbill1) on a form and exposes a small connect, receive and
 * close API around it. Init stores the endpoint and credentials, pushes them to the control, logs
 * in, and subscribes to the control's login and error events. Those handlers set or clear isInit
 * and raise ConnectEvent or DisconnectEvent. StartReceive works only once isInit is true; it
 * enables the control's bill mode and forwards each arrival's text through ReceiveEvent.
 * Exceptions in Init, Send and StartReceive go to exceptionEvent instead of propagating.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace TcpBaseOCXClient
{
    public partial class TcpBaseOCXClient : Form
    {
        /// <summary>
        /// Raised with any exception caught in Init, Send or StartReceive; nothing is raised when
        /// no handler is attached.
        /// </summary>
        public delegate void ExceptionDelegate(Exception ex);
        public event ExceptionDelegate exceptionEvent;

        /// <summary>
        /// Shared by the three string events, which carry either received text or a status message
        /// naming IPAddress and Port.
        /// </summary>
        public delegate void ReceiveDelegate(string command);
        public event ReceiveDelegate ReceiveEvent;
        public event ReceiveDelegate ConnectEvent;
        public event ReceiveDelegate DisconnectEvent;

        public delegate void StartReceiveDelegate(int receiveBufSize);
        private int buffer;

        /// <summary>
        /// Only StartReceive sets isStart and only Close clears it, so Connecting means receiving
        /// was enabled, not that login succeeded.
        /// </summary>
        private bool isStart = false;
        private bool isInit = false;
        private bool isAutoConnect = true;
        private bool isClosed = true;

        /// <summary>
        /// Copies of the Init arguments, kept so loginErr can log in again and status messages can
        /// name the endpoint.
        /// </summary>
        private string IPAddress;
        private string Port;
        private string UserName;
        private string PassWord;

        public TcpBaseOCXClient()
        {
            InitializeComponent();
        }

        public int Buffer
        {
            get
            {
                return buffer;
            }
            set
            {
                buffer = value;
            }
        }

        /// <summary>
        /// TCP连接状态
        /// </summary>
        public bool Connecting
        {
            get
            {
                return isStart;
            }
        }

        /// <summary>
        /// TCP是否自动重连
        /// </summary>
        public bool IsAutoConnect
        {
            get
            {
                return isAutoConnect;
            }
            set
            {
                isAutoConnect = value;
            }
        }

        /// <summary>
        /// TCP客户端初始化
        /// </summary>
        /// <param name="ipAddress">远程地址</param>
        /// <param name="port">远程端口</param>
        /// <param name="userName">用户名</param>
        /// <param name="passWord">密码</param>
        /// <returns></returns>
        public int Init(string ipAddress, string port, string userName, string passWord)
        {
            try
            {
                IPAddress = ipAddress;
                Port = port;
                UserName = userName;
                PassWord = passWord;

                axbill1.RemoteHost = ipAddress;
                axbill1.RemotePort = port;
                axbill1.userName = userName;
                axbill1.password = passWord;
                // Logs out before logging in, so a repeated Init replaces any earlier session.
                axbill1.logout();
                axbill1.login(userName, passWord);
                // Set before any login result is known; loginOK, loginErr and Error later set or
                // clear it.
                isInit = true;
                // Each handler is removed before being added, so repeated Init calls leave one
                // subscription each; removing a handler that was never attached does nothing.
                axbill1.loginErr -= new Axbill2.__bill_loginErrEventHandler(axbill1_loginErr);
                axbill1.Error -= new Axbill2.__bill_ErrorEventHandler(axbill1_Error);
                axbill1.loginOK -= new EventHandler(axbill1_loginOK);
                axbill1.loginErr += new Axbill2.__bill_loginErrEventHandler(axbill1_loginErr);
                axbill1.Error += new Axbill2.__bill_ErrorEventHandler(axbill1_Error);
                axbill1.loginOK += new EventHandler(axbill1_loginOK);
                isClosed = false;
                return 0;
            }
            catch (Exception ex)
            {
                if (exceptionEvent != null) exceptionEvent(ex);
                return -1;
            }
        }

        void axbill1_Error(object sender, Axbill2.__bill_ErrorEvent e)
        {
            isInit = false;
            if (DisconnectEvent != null) DisconnectEvent("TCP Client连接失败，远程地址:" + IPAddress + ":" + Port);
        }

        void axbill1_loginErr(object sender, Axbill2.__bill_loginErrEvent e)
        {
            // A description containing this marker text leads to a logout and a new login with the
            // stored credentials; every other login error counts as a failed connection.
            if (e.description.Contains("已登录"))
            {
                axbill1.logout();
                axbill1.login(UserName, PassWord);
            }
            else
            {
                isInit = false;
                if (DisconnectEvent != null) DisconnectEvent("TCP Client连接失败，远程地址:" + IPAddress + ":" + Port);
            }
        }

        void axbill1_loginOK(object sender, EventArgs e)
        {
            isInit = true;
            if (ConnectEvent != null) ConnectEvent("TCP Client连接成功，远程地址:" + IPAddress + ":" + Port);
        }

        /// <summary>
        /// TCP客户端发送数据
        /// </summary>
        /// <param name="s">发送数据字符串</param>
        public void Send(string s)
        {
            try
            {
            }
            catch (Exception ex)
            {
                if (exceptionEvent != null) exceptionEvent(ex);
            }
        }

        /// <summary>
        /// TCP客户端开启数组接收
        /// </summary>
        /// <returns></returns>
        public int StartReceive()
        {
            // Refuses until login has succeeded, reporting failure through DisconnectEvent and
            // returning -1.
            if (!isInit)
            {
                if (DisconnectEvent != null)
                {
                    DisconnectEvent("TCP Client连接失败，远程地址:" + IPAddress + ":" + Port);
                }
                return -1;
            }
            try
            {
                isStart = true;
                axbill1.billArrival -= new Axbill2.__bill_billArrivalEventHandler(axbill1_billArrival);
                axbill1.billModel = true;
                axbill1.billArrival += new Axbill2.__bill_billArrivalEventHandler(axbill1_billArrival);
                return 0;
            }
            catch (Exception ex)
            {
                if (exceptionEvent != null) exceptionEvent(ex);
                if (DisconnectEvent != null) DisconnectEvent("TCP Client连接断开，远程地址:" + IPAddress + ":" + Port);
                return -1;
            }
        }

        void axbill1_billArrival(object sender, Axbill2.__bill_billArrivalEvent e)
        {
            if (ReceiveEvent != null)
            {
                // Waits 300 ms on the raising thread before forwarding strBillRec; both steps are
                // skipped when ReceiveEvent has no handler.
                System.Threading.Thread.Sleep(300);
                ReceiveEvent(e.strBillRec);
            }
        }

        private void AutoConnect()
        {
            // Retries until StartReceive returns 0. Failures 1 to 9 wait one second each, and from
            // failure 10 on each wait is sixty seconds, so the eleventh try comes about 69 s after
            // the first. The loop blocks its caller and never ends while isInit stays false.
            int count = 0;
            while (StartReceive() != 0)
            {
                count++;
                if (count < 10) System.Threading.Thread.Sleep(1000);
                else System.Threading.Thread.Sleep(60000);
            }

        }

        /// <summary>
        /// TCP客户端关闭
        /// </summary>
        public void Close()
        {
            // Handlers stay attached; a later Init re-subscribes through its remove-then-add pairs
            // without duplicating them.
            isStart = false;
            isClosed = true;
            axbill1.logout();
        }


        public void btnGrade_Click(object[] param)
        {
            // With fewer than three elements it returns without touching the control. short.Parse
            // throws on non-numeric text or on values outside -32768 to 32767, and nothing here
            // catches that exception.
            if (param.Length < 3) return;
            short ntrain0, ntrain1, ntrain2;
            ntrain0 = short.Parse(Convert.ToString(param[0]));
            ntrain1 = short.Parse(Convert.ToString(param[1]));
            ntrain2 = short.Parse(Convert.ToString(param[2]));
            axbill1.cmdSetSrvCls(ntrain0, ntrain1, ntrain2);
        }
    }
}
