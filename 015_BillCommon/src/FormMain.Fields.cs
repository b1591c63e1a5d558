/*
 * Declares the static state that the partial FormMain class shares across its other parts. This
 * covers login and token strings, PBX and call-center handles, TCP, UDP and serial endpoints, and
 * caches of employees, calls and wake records. Every field is static, so each value lives for the
 * whole process and is shared by all FormMain code whatever the instance. Collections start empty,
 * while usingPbxAll, upUsingPBX, client and clientTwo start as null. Below the class, WEILING_C
 * holds one middleware call event, and OXEJSON with Reservations mirrors a paged reply listing
 * reservations.
 */
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.DataModel;
using ICSharpCode.SharpZipLib.Zip;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using NPinyin;
using PBXCommon;
using PublicAccount;
using SafeNetAuthorized;
using SInterface;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Pipes;
using System.IO.Ports;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Windows.Forms;
using TapiInterface;
using Yeastar_SInterface;
using TcpServer_New;
using UDPBaseClient;
using USys.OneXAdapter.Business;
using System.Management;
using TELSALIA.BillCommon.Models.CustomModel.Enums;



namespace BillCommon
{
    public partial class FormMain : Form
    {
        

        public static string _sss = "";
        /// <summary>
        /// Built once during static initialisation, so every part of FormMain works through this
        /// single manager instance.
        /// </summary>
        private static AppConfigManager appConfigManager = new AppConfigManager();
        public static List<Employee> EmployeeDNAisle = new List<Employee>();
        public static string strLoginName = "";
        public static string strTrueName = "";
        private static int OMJGSJM = 100;
        //上一次主副机
        public static string _BranchNum = "0";

        #region 电话收费模块
        //临时计费模块
        //账号ID是键 值是临时计费实体的类
        //主要用于后续账户ID修改
        public static Dictionary<string, MNBModel> dicMNB = new Dictionary<string, MNBModel>();
        //专门为了分机对分机准备的，为了实时查询额度
        //输入的账户 输出的房间号和集团名称
        private static Dictionary<string, YXXXModel> dicYXXX = new Dictionary<string, YXXXModel>();
        //专门是为键盘操作 签单权限
        public static bool isCheckInOut = false;


        /// <summary>
        /// Two separate server objects are built here; tcpServer and tcpServerControl stay distinct
        /// unless one is reassigned.
        /// </summary>
        public static TcpServer_New.TcpServer_New tcpServer = new TcpServer_New.TcpServer_New();
        public static TcpServer_New.TcpServer_New tcpServerControl = new TcpServer_New.TcpServer_New();
        //区分飞利浦和万豪的字段
        public static string _strPanasonic = "";
        //标志位为true时候 证明是第一步 唤醒 false就是第二步 打开上面的UI
        public static bool isDataStart = false;
        #endregion

        public static decimal _JXTDS = 0;
        public static decimal _MNBTDS = 0;
        public static decimal _YYXXTDS = 0;
        //公司余额不足标志
        public static bool _BMFCWJ = false;
        #region 呼叫中心模块
        //与呼叫中心建立通讯
        public static ControlPBX ctrlPBX = new ControlPBX();
        #endregion
        //专门为SV8300做的类 id 电话号码
        public static Dictionary<string, string> dicSV8300 = new Dictionary<string, string>();
        public static string SIPRecording = string.Empty;
        /// <summary>
        /// These flags are text, not bool, so callers compare strings; both start as "false".
        /// </summary>
        public static string IsSIP = "false";
        public static string _IsJG = "false";
        public static string ExhaledNum = "";
        public static string IncomingParameter = "";//区域
        /// <summary>
        /// Not initialised, so it holds the enum's zero value until assigned.
        /// </summary>
        public static MainTypeENUM MainTypeEnum;
        public static List<WakeCacheRecord> _WakeCacheRecords = new List<WakeCacheRecord>();//语音唤醒记录
        /// <summary>
        /// Starts with no columns or rows; reading a column by name fails until a schema is loaded.
        /// </summary>
        public static DataTable _dtBlacklist = new DataTable();
        //IP导入查房用
        public static string _IPPBX = "";

        public static List<string> _listEm = new List<string>();//导入IP用
        public static List<Employee> _RecordEmployee = new List<Employee>();//录音用
        public static bool isTrafficStation = false;

        #region NEC录音用到的字段
        private static string __AttendantNum = "";
        private static string _BlackListVoice = "";
        private static int _BlackListSleep = 5;

        #endregion

        public static string _NECWake = "";
        /// <summary>
        /// PBX集团
        /// </summary>
        public static UsingPbxAllInfo usingPbxAll = null;
        public static Usingpbx upUsingPBX = null;//这个是为了在通话信息中显示额度去掉小数 0的问题


        #region 华为内网IP查房
        public static string _HWAccessCode = "";
        public static string _DNService = "";
        public static string _DNNUM = "";
        public static string _RingingMode = "";
        public static string _DisplayQueueNum = "";
        /// <summary>
        /// Both values are text, so any arithmetic on the cycle or the date needs parsing first.
        /// </summary>
        public static string _ReplaceCycle = "";//华为峰值维护航节点周期（单位小时）
        public static string _ReplaceDateTime = "";//日期时间节点
        #endregion
        private static EmployeeManager employeeManager = new EmployeeManager();

        public static bool isVoluntarily = false;//投诉中心挂断账单使用
        private static string __WakeNumber = "";//唤醒账号
        /// <summary>
        /// 创建微信接口发送挂机短信服务的接口
        /// </summary>
        private static readonly HangUpSmsSendRecordManager hangUpSmsSendRecordManager = new HangUpSmsSendRecordManager();
        private static readonly WeiXinIntegrationManager weiXinIntegrationManager = new WeiXinIntegrationManager();
        #region AXD通讯
        public static List<calling_device> _calling_devices = new List<calling_device> { };
        #endregion
        #region 最新的SV8300
        public static TcpAsyncServer.Server server = new TcpAsyncServer.Server();
        #endregion

        #region TCP客户端 客户端通讯方式--通用挂机间和气象的内容进行输出和赋值的过程
        //专门为掉线重连准备_dicOM 这个字典
        private static Dictionary<string, string> dicOM = new Dictionary<string, string>();
        private static Dictionary<string, string> dicOther = new Dictionary<string, string>();
        private static Dictionary<string, string> dicOtherCallNumber = new Dictionary<string, string>();
        #endregion

        public static string _functionAuthority = "";//当前账户权限
        public static string _version = "v1.1.0";//程序版本号
        //登录控制
        public static string isLoginSuccess = "false";
        public static string _Token = "";
        public static string _url = "";

        /// <summary>
        /// Constructing a SerialPort does not open it; port settings keep their defaults until
        /// changed.
        /// </summary>
        private static SerialPort sp = new SerialPort();
        //启用IP的标志
        private static bool enableUDP = false;
        //启用COM的标志
        private static bool enableCOM = false;
        //UDP客户端
        private static UdpClient client = null;


        //UDP客户端
        private static UdpClient clientTwo = null;
        /// <summary>
        /// Empty host and port 0 until configured.
        /// </summary>
        private static string remoteIPTwo = "";
        private static int remotePortTwo = 0;
        private static string CommunicationTwo = "";
        #region 输出接口(新的 8.26)
        /// <summary>
        /// The UDP and COM output targets are kept in separate lists, and both start empty.
        /// </summary>
        private static List<Outputintegration> outputUDPList_New = new List<Outputintegration> { };
        private static List<Outputintegration> outputCOMList_New = new List<Outputintegration> { };
        #endregion
        public static bool isPoint = false;

        #region 中间件集成 传入的参数
        private static string _MiddleWareParameter = "";
        #endregion
        /// <summary>
        /// Inside FormMain the simple name Action resolves to this nested delegate rather than
        /// System.Action.
        /// </summary>
        public delegate void Action();
        public static List<string> _SIPServiceNumber = new List<string> { };

        /// <summary>
        /// Keys map to replacement text; with Add, a duplicate key throws.
        /// </summary>
        public static Dictionary<string, string> _dicNumberShow = new Dictionary<string, string> { };//号码转换
        public static List<OperatorIPNumber> _listIPNumber = new List<OperatorIPNumber> { };//Fetch模式下保存ipNumber
        public static List<string> _listServiceNumber = new List<string> { };//Fetch模式下保存serviceNumber
        public static List<CallStateModel> _callStateModels = new List<CallStateModel> { };//是否在摘机状态
    }

    #region 中间件对接房控的专属参数 接送XML解析用的字段 8.29
    /// <summary>
    /// Plain holder for one middleware event. Start and End are non-nullable, so they stay
    /// DateTime.MinValue if never assigned, and BillSec is kept as text rather than a number.
    /// </summary>
    public class WEILING_C
    {
        public string Event { get; set; }
        public string Src { get; set; }
        public string SrcTech { get; set; }
        public string Dst { get; set; }
        public string DstTech { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string BillSec { get; set; }
        public string Disposition { get; set; }
        public string RecordFile { get; set; }
    }
    #endregion


    #region 解析OXE数据格式
    /// <summary>
    /// Lower-case property names match the reply's keys. count and page are ints, while nextPage is
    /// text, and reservations stays null unless assigned.
    /// </summary>
    public class OXEJSON
    {
        public string code { get; set; }

        public int count { get; set; }

        public int page { get; set; }

        public string nextPage { get; set; }

        public List<Reservations> reservations { get; set; }
    }

    /// <summary>
    /// One reservation record. profileNumber is an int and defaults to 0, and both dates default to
    /// DateTime.MinValue when unassigned.
    /// </summary>
    public class Reservations
    {
        public string reservationNumber { get; set; }

        public string roomNumber { get; set; }

        public string guestName { get; set; }

        public string shareFlag { get; set; }

        public string status { get; set; }

        public string sex { get; set; }

        public string firstName { get; set; }

        public string lastName { get; set; }

        public string nation { get; set; }

        public string vip { get; set; }

        public int profileNumber { get; set; }

        public DateTime arrivalDate { get; set; }

        public DateTime departureDate { get; set; }

        public string groupNumber { get; set; }

        public string language { get; set; }

        public string title { get; set; }
    }
    #endregion
}
