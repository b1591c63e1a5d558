/*
 * Main window of the call-billing program: it holds connection objects, worker threads, timers and
 * queues, opens report and setup dialogs, works out the logged-in user's review right, and shows
 * the PBX state in the status bar. Many fields are static, so the TCP server and client objects,
 * the CTI SDK list and the authority filters are shared by every instance and reachable from other
 * classes. Each report handler opens a modal dialog and returns when it closes. The department,
 * employee and extension handlers then push "&UpdateSearch&" to every connected TCP client and
 * refresh cached department or employee data. The PBX setup dialog reports start, stop and health
 * through an event, which sets the status bar icon and tooltip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BillCommon.PublicClass;
using BillCommon.Reports;
using BillCommon.SystemSet;
using ContextMenuStripNew;
using CSharpWin;
using CSharpWin.Manager;
using CSharpWin.RecordingManage;
using Electra.ElectraOmni.TapiController;
using ElectraOmni.TapiController;
using FactoryDataBase;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.DataModel;
using TELSALIA.BillCommon.Models.CustomModel;
using TELSALIA.BillCommon.Models.Enum;
using ObtaTra;
using GSLogLib;
using MainControlTOP;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using NPinyin;
using PBXInterface;
using PBXInterface.BigMachineState;
using PBXCommon;
using ProgramUtil;
using PublicAccount;
using SafeNetAuthorized;
using Telnet;

using TelephoneWarningSystem.TelephoneWarningManage;
using TelephoneWarningSystem.WarningParameter;
using TelephoneWarningSystem.WarningViewModel;


namespace BillCommon
{
    public partial class FormMain : Form
    {
        private Thread autoConnectThread;
        /// <summary>
        /// Static, so one server and two client instances are shared by all FormMain objects and by
        /// any class that names FormMain directly.
        /// </summary>
        public static AsyncTcpServer asyncTcpServer;
        public static AsyncTcpClient asyncTcpClient;
        public static AsyncTcpClient asyncTcpClient_Two;
        private string _IsOMCdr;
        /// <summary>
        /// Static flag, separate from the instance field _isYYXX below; setting one does not change
        /// the other.
        /// </summary>
        public static bool __isYYXX;
        public static TcpBaseClient_New.TcpBaseClient_New tcpBaseClient_New;
        private static TcpBaseClient_New.TcpBaseClient_New tcpClient_New;
        private static TcpServer_New.TcpServer_New tcpServer_New;
        private RecordingCommonMethod _recordingCommonMethod;
        private string _versionCode;
        private Dictionary<string, string> _dicOMMM;
        private UDPBase.UDPBase uDPBase;
        private Thread galdeviaR11GroupThread;
        private Thread threadPingYealink;
        private Thread threadLYYWYJ;
        public static DigestHttpWebRequest _req;
        public static UMERequest _uMERequest;
        /// <summary>
        /// The five _Authority fields are static and are reset by GetAdminAuthority on every call,
        /// so readers see only the values from the most recent call.
        /// </summary>
        public static bool isExamine_Authority;
        public static string strWhereTelephoneTrafficType_Authority;
        public static string strWhereEmployeeID_Authority;
        public static string strWhereExtensionNum_Authority;
        public static string strWhereEmployeeName_Authority;
        private PBXCommon.PBX pbx;
        /// <summary>
        /// Static list shared across instances; it has no initialiser, so it stays null until
        /// something assigns it.
        /// </summary>
        public static List<TapiInterface.CTISDK> ctiSDKs;
        public static Dictionary<string, string> _dicExtControlTable;
        private static string __EffectiveSetup;
        public static string _agents;
        public static string _ServiceNumber;
        private DateTime _ReceiveTime;
        private System.Threading.Timer timerPreBufferPool;
        private Thread streamThread;
        private Thread tcpThread;
        private Thread dayNightServiceThread;
        private Thread parkcallThread;
        private Thread cdr_callbackThread;
        private Thread sendCurrentCallStatusThread;
        private Thread refresh_tokenThread;
        public static Socket _sock;
        private System.Threading.Timer timerPrebufferPoolData;
        private Yeastar_SInterface.CallCenterMethod callCenterMethod;
        private static Thread AlcatelOXOThread;
        private static Thread AlcatelOXEThread;
        private int localPort;
        private System.Threading.Timer timerPreBufferPoolNightTrial;
        public static string[] arrayJGBMZ;
        public static string[] arrayPBXBMZ;
        private string _YealinkIP;
        /// <summary>
        /// Static client field. The foreach loops in the setup handlers declare a local with the
        /// same name, which hides this field inside those loops and leaves it unchanged.
        /// </summary>
        private static TcpClient _client;
        private bool _isPingYealink;

        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel tslLoginName;
        private ToolStripStatusLabel tsslRunTime;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel tsslBillCount;
        private ToolStripStatusLabel tsslBillDeal;
        private ToolStripStatusLabel toolStripStatusLabel7;
        private ToolStripStatusLabel toolStripStatusLabel8;
        private ToolStripStatusLabel tsslPBXState;
        private TabPage tabPage2;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private Panel panel2;
        private PictureBox pbLogin;
        private PictureBox pbLogoff;
        private PictureBox pbAbort;
        private TabControlEx tabMain;
        private TabPage tpJG;
        private TableLayoutPanel tlpJG;
        private GroupBox gbPBX;
        private GroupBox gbJG;
        private GroupBox gbRZ;
        private GroupBox gbCDR;
        private UserControlJG userControlJG1;
        private TabPage tpLY;
        private TableLayoutPanel tlpLY;
        private UserControlLY userControlLY1;
        private TabPage tpJF;
        private TableLayoutPanel tlpJF;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private DataGridView dgvJF;
        private UserControlJF userControlJF1;
        private TabPage tpGJDX;
        private TableLayoutPanel tlpGJDX;
        private GroupBox groupBox7;
        private GroupBox groupBox8;
        private DataGridView dgvGJDX;
        private UserControlGJDX userControlGJDX1;
        private ToolTip toolTip1;
        private RichTextBox rtxPBX;
        private RichTextBox rtxJG;
        private RichTextBox rtxMessage;
        private RichTextBox rtxMessageLY;
        private RichTextBox rtxMessageJF;
        private RichTextBox rtxMessageGJDX;
        private ToolStripProgressBar tspbInitialize;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn34;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn35;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn38;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn40;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn41;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn42;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn43;
        private TabControl tabControl1;
        private TabPage tpMonitor;
        private TabPage tpRecording;
        private Panel panMonitor;
        private TableLayoutPanel tlpMonitor;
        private PagerControl pager;
        private DataGridView dgvRecord;
        private DataGridViewTextBoxColumn colExtensionNum;
        private DataGridViewTextBoxColumn colEmployeeName;
        private DataGridViewTextBoxColumn colDepartment;
        private DataGridViewTextBoxColumn colCallDate;
        private DataGridViewTextBoxColumn colStartTime;
        private DataGridViewTextBoxColumn colCallTime;
        private DataGridViewTextBoxColumn colTrunkNum;
        private DataGridViewTextBoxColumn colCallDirection;
        private DataGridViewTextBoxColumn colCallNum;
        private DataGridViewTextBoxColumn colArea;
        private DataGridViewTextBoxColumn colAreaName;
        private DataGridViewTextBoxColumn colCallType;
        private DataGridViewTextBoxColumn colAccount;
        private System.Windows.Forms.Label lblLineStatus;

        WarninginfoManager warningInfoManager = new WarninginfoManager();

        string msgUserName = "", msgPwd = "", msgSignName = "", msgCallInContent = "";
        UsingpbxManager usingpbxManager = new UsingpbxManager();
        OutputintegrationManager outputintegrationManager = new OutputintegrationManager();
        SendToPBXCommon sendToPBXCommon = new SendToPBXCommon();
        SendToWakePBXCommon sendToWakePBXCommon = new SendToWakePBXCommon();

        #region“通话计费”/“监管横行”/“飞机软件”/飞机通讯录统计的变量
        /// <summary>
        /// Properties in this region only read and write their backing fields. Their starting
        /// values come from the field initialisers, so CSCS reads 3 until it is assigned.
        /// </summary>
        private int CSCS
        {
            get { return _CSCS; }
            set { _CSCS = value; }
        }
        private int _CSCS = 3;
        //监管时长秒数
        private int JGSJM
        {
            get { return _JGSJM; }
            set { _JGSJM = value; }
        }
        private int _JGSJM = 100;
        //飞机软件、小系统默认呼入主叫为国际长途
        private string FJRZ
        {
            get { return _FJRZ; }
            set { _FJRZ = value; }
        }
        private string _FJRZ = "国际长途";
        //飞机软件、小系统内线对应的分机类型
        private string FJTF
        {
            get { return _FJTF; }
            set { _FJTF = value; }
        }
        private string _FJTF = "内线";

        ChargeExternalManager chargeExternalManager = new ChargeExternalManager();
        #endregion
        #region TCP监听变量
        SmstemplateManager smstemplateManager = new SmstemplateManager();
        AdminManager adminManager = new AdminManager();

        private int TCPLocalPort
        {
            get { return _TCPLocalPort; }
            set { _TCPLocalPort = value; }
        }
        /// <summary>
        /// Port 3508 holds until something assigns TCPLocalPort.
        /// </summary>
        private int _TCPLocalPort = 3508;

        private bool isYYXX
        {
            get { return _isYYXX; }
            set { _isYYXX = value; }
        }
        /// <summary>
        /// Instance copy of the flag, starting false. It is independent of the static __isYYXX
        /// field.
        /// </summary>
        private bool _isYYXX = false;

        CallrecordManager callRecordManager = new CallrecordManager();
        RecordlogManager recordlogManager = new RecordlogManager();
        WakeCacheRecordManager wakeCacheRecordManager = new WakeCacheRecordManager();
        private List<string> _listExtensionNum = new List<string>();
        BlacklistInfoManager blacklistInfoManager = new BlacklistInfoManager();

        private bool isAuthorization
        {
            get { return _isAuthorization; }
            set { _isAuthorization = value; }
        }
        /// <summary>
        /// Starts false and stays false unless something assigns isAuthorization.
        /// </summary>
        private bool _isAuthorization = false;

        public string VersionCode
        {
            get { return _versionCode; }
            set { _versionCode = value; }
        }

        public DateTime ReceiveTime
        {
            get { return _ReceiveTime; }
            set { _ReceiveTime = value; }
        }

        private string _RecordFileType
        {
            get { return __RecordFileType; }
            set { __RecordFileType = value; }
        }
        /// <summary>
        /// Record file type defaults to "mp3" until it is assigned.
        /// </summary>
        private string __RecordFileType = "mp3";

        private string _OMIPADDRESS
        {
            get { return __OMIPADDRESS; }
            set { __OMIPADDRESS = value; }
        }
        private string __OMIPADDRESS = "";

        private Dictionary<string, string> dicOMMM
        {
            get { return _dicOMMM; }
            set { _dicOMMM = value; }
        }

        public string RecordMatch
        {
            get { return _RecordMatch; }
            set { _RecordMatch = value; }
        }
        /// <summary>
        /// The "Default" value is short-lived, because the constructor overwrites RecordMatch with
        /// the "RecordMatch" config value.
        /// </summary>
        private string _RecordMatch = "Default";

        private string _EncryptionCode
        {
            get { return __EncryptionCode; }
            set { __EncryptionCode = value; }
        }
        private string __EncryptionCode = "";

        private List<string> _ECustomerService
        {
            get { return __ECustomerService; }
            set { __ECustomerService = value; }
        }
        /// <summary>
        /// Created empty at construction, so code that reads _ECustomerService can add or iterate
        /// without a null check.
        /// </summary>
        private List<string> __ECustomerService = new List<string>();

        private string _OMIPaddress
        {
            get { return __OMIPaddress; }
            set { __OMIPaddress = value; }
        }
        private string __OMIPaddress = "";

        /// <summary>
        /// The exclusion list and the two Yeastar dictionaries start empty rather than null.
        /// </summary>
        private List<string> _listExcludeNum = new List<string>();
        private Dictionary<string, YeastarS> _YeastarS = new Dictionary<string, YeastarS>();
        private Dictionary<string, string> _dicYeastarNum = new Dictionary<string, string>();
        PhoneWarningManager phoneWarningManager = new PhoneWarningManager();
        PhoneWarningEmployeeManager phoneWarningEmployeeManager = new PhoneWarningEmployeeManager();
        PhoneWarningRecordManager phoneWarningRecordManager = new PhoneWarningRecordManager();

        #region 方法
        /// <summary>
        /// Sets the static isExamine_Authority flag for the name in tslLoginName. The name "admin"
        /// gets the right with no database lookup. Any other name is looked up in the Admin table,
        /// and it gets the right only when its FunctionAuthority text contains "记录批示". The four
        /// strWhere fields end every call as empty strings.
        /// </summary>
        public void GetAdminAuthority()
        {
            #region 主管查询权限
            // Reset first, so a previous login's right and filters never carry over when the
            // lookup fails or the user lacks the right.
            isExamine_Authority = false;
            strWhereTelephoneTrafficType_Authority = "";
            strWhereEmployeeID_Authority = "";
            strWhereExtensionNum_Authority = "";
            strWhereEmployeeName_Authority = "";

            // The exact text "admin" skips the lookup. Any other text, including "Admin", goes
            // through the database check.
            if (tslLoginName.Text != "admin")
            {
                // A null label text becomes "", and single quotes are doubled before the name goes
                // into the filter. For example, O'Neil becomes UserName='O''Neil'.
                Admin admin = adminManager.GetModel(string.Format("UserName='{0}'", (tslLoginName.Text ?? "").Replace("'", "''")), false);
                if (admin != null)
                {
                    // _functionAuthority is only overwritten when a matching Admin row is found.
                    // If no row matches, it keeps its earlier value.
                    _functionAuthority = admin.FunctionAuthority;
                    if (!string.IsNullOrEmpty(admin.FunctionAuthority))
                    {
                        // A substring test, so the right is granted wherever "记录批示" appears inside
                        // the authority text.
                        if (admin.FunctionAuthority.Contains("记录批示"))
                        {
                            isExamine_Authority = true;
                        }
                    }
                }
            }
            else
            {
                isExamine_Authority = true;
            }
            #endregion
        }
        #endregion
        #region 事件
        /// <summary>
        /// ShowDialog blocks until the user closes the report, and the form is not reused; each
        /// click builds a new one.
        /// </summary>
        private void tsmiRecordSearch_Click()
        {
            Reports.FormRecordSearchNew _open = new Reports.FormRecordSearchNew();
            _open.ShowDialog();
        }

        private void tmsiEmployeeRecordTotal_Click(object sender, EventArgs e)
        {
            // The three FormUnKnowAreaRecord handlers differ only in the SQL filter, the window
            // title and the third argument (0, 1 or 2). This one matches employee names containing
            // "默认".
            Reports.FormUnKnowAreaRecord _open = new Reports.FormUnKnowAreaRecord(" EmployeeName like '%默认%' " ,"默认员工通话记录",0);
            _open.ShowDialog();
        }

        private void tsmiDepartmentRecordTotal_Click()
        {
            // Same report form, filtered on department names containing "默认" and passed 1.
            Reports.FormUnKnowAreaRecord _open = new Reports.FormUnKnowAreaRecord(" DepartmentName like '%默认%' " , "默认部门通话记录",1);
            _open.ShowDialog();
        }

        private void tsmiUnKnowArea_Click()
        {
            // Matches rows whose Area is null, empty or exactly "未知", so records with no known
            // area show here and no others.
            Reports.FormUnKnowAreaRecord _open = new Reports.FormUnKnowAreaRecord("(Area is null or Area='' or Area='未知')", "未知区域通话记录",2);
            _open.ShowDialog();
        }

        private void tsmiCallChargeQuota_Click()
        {
            Reports.FormCallChargeQuotaRecord _open = new Reports.FormCallChargeQuotaRecord();
            _open.ShowDialog();
        }

        private void tsmiInceptException_Click()
        {
            Reports.FormInceptExceptionRecord _open = new Reports.FormInceptExceptionRecord();
            _open.ShowDialog();
        }

        private void tsmiIntegrationException_Click(object sender, EventArgs e)
        {
            Reports.FormIntegrationExceptionRecord _open = new Reports.FormIntegrationExceptionRecord();
            _open.ShowDialog();
        }

        private void tsmiEmployeeCallNumCount_Click()
        {
            Reports.FormEmployeeCallNumCount _open = new Reports.FormEmployeeCallNumCount();
            _open.ShowDialog();
        }

        private void tsmiEmployeeCallLongCount_Click()
        {
            Reports.FormEmployeeCallLongCount _open = new Reports.FormEmployeeCallLongCount();
            _open.ShowDialog();
        }

        private void tsmiEmployeeCallChargeCount_Click()
        {
            Reports.FormEmployeeCallChargeCount _open = new Reports.FormEmployeeCallChargeCount();
            _open.ShowDialog();
        }

        private void tsmiEmployeeCallTimeCount_Click()
        {
            Reports.FormEmployeeCallTimeCount _open = new Reports.FormEmployeeCallTimeCount();
            _open.ShowDialog();
        }

        private void tsmiEmployeeSingleCallLong_Click()
        {
            Reports.FormEmployeeSingleCallLongCount _open = new Reports.FormEmployeeSingleCallLongCount();
            _open.ShowDialog();
        }

        private void tsmiEmployeeSingleCallCharge_Click()
        {
            Reports.FormEmployeeSingleCallChargeCount _open = new Reports.FormEmployeeSingleCallChargeCount();
            _open.ShowDialog();
        }

        private void tsmiBranchCallNumCount_Click()
        {
            Reports.FormBranchCallNumCount _open = new Reports.FormBranchCallNumCount();
            _open.ShowDialog();
        }

        private void tsmiBranchCallLongCount_Click()
        {
            Reports.FormBranchCallLongCount _open = new Reports.FormBranchCallLongCount();
            _open.ShowDialog();
        }

        private void tsmiBranchCallChargeCount_Click()
        {
            Reports.FormBranchCallChargeCount _open = new Reports.FormBranchCallChargeCount();
            _open.ShowDialog();
        }

        private void tsmiBranchCallTimeCount_Click()
        {
            Reports.FormBranchCallTimeCount _open = new Reports.FormBranchCallTimeCount();
            _open.ShowDialog();
        }

        private void tsmiBranchSingleCallLong_Click_1()
        {
            Reports.FormBranchSingleCallLongCount _open = new Reports.FormBranchSingleCallLongCount();
            _open.ShowDialog();
        }

        private void tsmiBranchSingleCallCharge_Click()
        {
            Reports.FormBranchSingleCallChargeCount _open = new Reports.FormBranchSingleCallChargeCount();
            _open.ShowDialog();
        }

        private void tsmiCallRingCompareCount_Click()
        {
            Reports.FormCallTypeRingComparecount _open = new Reports.FormCallTypeRingComparecount();
            _open.ShowDialog();
        }

        private void tsmiCallSameCount_Click()
        {
            Reports.FormCallTypeSameCompareCount _open = new Reports.FormCallTypeSameCompareCount();
            _open.ShowDialog();
        }

        private void tsmiCallOutCount_Click()
        {
            Reports.FormCallOutCount _open = new Reports.FormCallOutCount();
            _open.ShowDialog();
        }

        private void tsmiCallInCount_Click()
        {
            Reports.FormCallInCount _open = new Reports.FormCallInCount();
            _open.ShowDialog();
        }

        private void tsmiAreaCallCount_Click()
        {
            Reports.FormAreaCallCount _open = new Reports.FormAreaCallCount();
            _open.ShowDialog();
        }

        /// <summary>
        /// Order is: the modal department dialog closes, a worker thread starts reloading
        /// department data, and then clients are told to refresh. The reload and the broadcast run
        /// at the same time, so a client may query before the reload ends.
        /// </summary>
        private void tsmiDeparment_Click()
        {
            FormDepartment fd = new FormDepartment();
            fd.ShowDialog();
            // A new Thread is foreground by default, so the process cannot exit until
            // DepartmentConnect returns.
            Thread t = new Thread(new ThreadStart(DepartmentConnect));
            t.Start();
            if (tcpServer != null)
            {
                // The null check and length check skip the broadcast when no server exists or no
                // client is connected.
                if (tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                {
                    foreach (TcpClient _client in tcpServer.ConnectingClients)
                    {
                        // Each connected client gets the same text, ended by CRLF.
                        tcpServer.Send("&UpdateSearch&\r\n", _client);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread started by the department and employee handlers. It calls
        /// GetDepartment with four empty arguments, so the UI thread is not held up by the reload.
        /// </summary>
        private void DepartmentConnect()
        {
            chargeExternalManager.GetDepartment("", "", "", "");
            CalldayrecordManager calldayrecordManager = new CalldayrecordManager();
        }

        /// <summary>
        /// Unlike the department handler, this one broadcasts "&amp;UpdateSearch&amp;" before it
        /// starts the DepartmentConnect thread.
        /// </summary>
        private void tsmiEmployee_Click()
        {

            // The true argument is passed to FormEmployee's constructor as shown. Control returns
            // here only after the dialog closes.
            FormEmployee fe = new FormEmployee(true);
            fe.ShowDialog();
            if (tcpServer != null)
            {
                if (tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                {
                    foreach (TcpClient _client in tcpServer.ConnectingClients)
                    {
                        tcpServer.Send("&UpdateSearch&\r\n", _client);
                    }
                }
            }
            Thread t = new Thread(new ThreadStart(DepartmentConnect));
            t.Start();
        }

        private void tsmiTrunk_Click()
        {
            FormTrunk ft = new FormTrunk();
            ft.ShowDialog();
        }

        /// <summary>
        /// After the extension dialog closes, this can optionally merge the recording employees
        /// into _RecordEmployee. It then notifies TCP clients and reloads
        /// XWAttendantCommonMethod._listEmployees.
        /// </summary>
        private void tsmiExtension_Click(string str = "")
        {
            FormExtension fe = new FormExtension();
            fe.ShowDialog();
            // With the default empty str, the merge and the RealTimeMonitor call are skipped. Any
            // non-empty value turns them on.
            if (str.Length > 0)
            {
                EmployeeManager _EMPManager = new EmployeeManager();
                // Only rows with IsRecording='true' are fetched. Entries already in
                // _RecordEmployee that no longer match are not removed.
                List<Employee> _Employees = _EMPManager.GetModelList($"IsRecording='true'");
                foreach (Employee em in _Employees)
                {
                    // Merge by ExtensionNum: a match is replaced in place at its index, and a new
                    // extension is appended. If _RecordEmployee holds two entries for extension
                    // 8001, Find returns the first, so only that one is replaced.
                    Employee newry = _RecordEmployee.Find(delegate (Employee e) { return e.ExtensionNum == em.ExtensionNum; });
                    if (newry == null)
                        _RecordEmployee.Add(em);
                    else
                        _RecordEmployee[_RecordEmployee.IndexOf(newry)] = em;
                }
                // Runs after the merge, so the monitor call sees the updated _RecordEmployee list.
                RealTimeMonitor("");
            }
            if (tcpServer != null)
            {
                if (tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                {
                    foreach (TcpClient _client in tcpServer.ConnectingClients)
                    {
                        tcpServer.Send("&UpdateSearch&\r\n", _client);
                    }
                }
            }
            // Runs last, after the broadcast, so this cache is refreshed on every close, whatever
            // str is.
            XWAttendantCommonMethod._listEmployees = employeeManager.GetModelList("");
        }

        private void tsmiNumFilter_Click()
        {
            FormNumFilter fnf = new FormNumFilter();
            fnf.ShowDialog();
        }
        #endregion
        #region 其它
        /// <summary>
        /// Static wrapper around __AttendantNum; every instance and caller reads and writes the
        /// same value.
        /// </summary>
        public static string _AttendantNum
        {
            get { return __AttendantNum; }
            set { __AttendantNum = value; }
        }
        #endregion
        #endregion
        #region 网络PBX的TCP守护者
        AuthorizedInfo authorizedInfo = new AuthorizedInfo();
        #endregion

        private string _MACAddress = "";
        private bool __isInit = false;
        private bool __isMeeting = false;
        private string __OMSendIPOrPort = "";
        HttpListernerUrl_Url httpListernerUrl = new HttpListernerUrl_Url();
        private Dictionary<string, string> dicR11ExtOuterID = new Dictionary<string, string>();
        private List<Employee> _Employees = new List<Employee>();
        private int sss = 0;
        /// <summary>
        /// Keyed by an int, with one CallMethod per key. It starts empty.
        /// </summary>
        private Dictionary<int, CallMethod> dicCall = new Dictionary<int, CallMethod>();
        private int _inceptWarningDuration = -1;
        private string _inceptTakeEffectDay = "";
        private string _inceptTakeEffectTime = "";
        private int _integrationWarningDuration = -1;
        private string _integrationTakeEffectDay = "";
        private string _integrationTakeEffectTime = "";
        private string _strReceiver2 = "";
        private string _strReceiveEmail2 = "";
        ReceivewarninglogManager receivewarninglogManager = new ReceivewarninglogManager();
        GoodbyeSMSWarningLogManager goodbyeSMSWarningLogManager = new GoodbyeSMSWarningLogManager();
        private string _strReceiver3 = "";
        private string _strReceiveEmail3 = "";
        private int _GJDXSurplus = -1;
        private string _strReceiver4 = "";
        private string _strReceiveEmail4 = "";
        private string isTXYC = "false";
        private string _strReceiver1 = "";
        private string _strReceiveEmail1 = "";
        WakeRecordManager wakeRecordManager = new WakeRecordManager();
        private int _BillCount = 0;
        /// <summary>
        /// Queue&lt;T&gt; does no locking of its own, so threads or timer callbacks that share this
        /// queue, bufferPoolData or bufferPoolNightTrial must coordinate access themselves.
        /// </summary>
        private Queue<CallRecord> bufferPool = new Queue<CallRecord>();
        TelephoneareaManager telephoneareaManager = new TelephoneareaManager();
        private string rcdID = "0";
        private Queue<string> bufferPoolData = new Queue<string>();
        private string _strUrl = "";
        private string _TFJPBXBrand = "";
        private string _TFJPBXMode = "";
        private bool __isjdzjjmnb = false;
        private int JXTDS = 0;
        private List<string> YeastarExt = new List<string>();
        VoicemailManager voicemailManager = new VoicemailManager();
        /// <summary>
        /// Initial count 1 and maximum count 1, so at most one holder can be inside at a time. A
        /// second Release with no matching WaitOne throws SemaphoreFullException.
        /// </summary>
        private Semaphore semaphoreVoicemail = new Semaphore(1, 1);
        private bool isMainReboot = false;
        private double _runTime = 0d;
        private int _run = 0;
        private bool enableFile = false;
        private string CommunicationOne = "";
        private List<Outputintegration> outputFileList_New = new List<Outputintegration>();
        private string JGBMZ = "";
        private string YYBMZ = "";
        private Thread WareThread = null;
        private Thread WareThreadTwo = null;
        /// <summary>
        /// IPAddress.Any with port 0 gives a blank endpoint. A receive call that takes it by ref
        /// fills in the sender's address.
        /// </summary>
        private IPEndPoint remoteEndPoint = new IPEndPoint(IPAddress.Any, 0);
        /// <summary>
        /// Encoding.Default is the platform's default encoding, so the same bytes may decode
        /// differently on different machines.
        /// </summary>
        private Encoding encoding = Encoding.Default;
        private IPEndPoint remoteEndPointTwo = new IPEndPoint(IPAddress.Any, 0);
        private Encoding encodingTwo = Encoding.Default;
        private string receive = string.Empty;
        private Queue<string> bufferPoolNightTrial = new Queue<string>();
        private string __IsNightTrial = "false";
        private string __NightTrialTime = "";
        private string __NightTrialManually = "false";
        private int MNBTDS = 0;
        private int YYXXTDS = 0;
        private string _MiddleRoomStateParameter = "";
        private string _MiddleMNBParameter = "";
        private List<System.Windows.Forms.Label> _Labels = new List<System.Windows.Forms.Label>();
        private IContainer components = null;

        /// <summary>
        /// Builds the designer controls, takes three tab pages out of tabMain and resizes the grids
        /// and message boxes. It then loads RecordMatch from configuration.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            // Removing the tabs only detaches them from tabMain. The TabPage objects and their
            // child controls stay alive, so they can be added back later.
            tabMain.TabPages.Remove(tpGJDX);
            tabMain.TabPages.Remove(tpLY);
            tabMain.TabPages.Remove(tpJG);
            // Both grids get 1149x332. The three message boxes get 1150x72, one pixel wider than
            // the grids.
            Size gridSize = new Size(1149, 332);
            dgvJF.Size = new Size(1149, 332);
            dgvGJDX.Size = gridSize;
            Size messageSize = new Size(1150, 72);
            rtxMessageLY.Size = messageSize;
            rtxMessageJF.Size = messageSize;
            rtxMessageGJDX.Size = messageSize;
            // In a StatusStrip, Right alignment moves this label to the right-hand end, away from
            // the other labels.
            toolStripStatusLabel4.Alignment = ToolStripItemAlignment.Right;
            // Replaces the "Default" initial value, so RecordMatch takes whatever the config key
            // returns.
            RecordMatch = CommMethod.GetConfigValue("RecordMatch");
        }

        #region 组件
        private void tsmiSysSetup_Click()
        {
            SystemSet.FormSysSetup formSysSetup = new SystemSet.FormSysSetup();
            formSysSetup.ShowDialog();
        }

        private void tsmiPBXSetup_Click()
        {
            // usingPbxAll is passed to the dialog, and a new FormPBX is built on each click.
            FormPBX fPBX = new FormPBX(usingPbxAll);
            // The handler is subscribed before ShowDialog, so start, stop or health events raised
            // while the dialog is open update the status bar straight away.
            fPBX.SetStartStopEvent += formPBX_SetStartStopEvent;
                fPBX.ShowDialog();
        }

        /// <summary>
        /// Maps the dialog's event to the status icon. obj=true with IsNormal=true shows "正常" and
        /// the designer image. obj=true with IsNormal=false shows "异常". obj=false shows "停止", and
        /// IsNormal is ignored. The last two both use the 业务预警 resource image.
        /// </summary>
        private void formPBX_SetStartStopEvent(bool obj, bool IsNormal)
        {
            // Reads FormMain's designer resources so the normal state can restore the image that
            // was first set on tsslPBXState.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            if (obj)
            {
                if (IsNormal)
                {
                    tsslPBXState.ToolTipText = "正常";
                    // The key must match the designer resource name "tsslPBXState.Image". If the
                    // key is wrong, GetObject returns null and the label loses its image.
                    tsslPBXState.Image = ((System.Drawing.Image)(resources.GetObject("tsslPBXState.Image")));
                }
                else
                {
                    tsslPBXState.ToolTipText = "异常";
                    tsslPBXState.Image = BillCommon.Properties.Resources.业务预警;
                }
            }
            else
            {
                tsslPBXState.ToolTipText = "停止";
                tsslPBXState.Image = BillCommon.Properties.Resources.业务预警;
            }
        }
        #endregion
    }
}
