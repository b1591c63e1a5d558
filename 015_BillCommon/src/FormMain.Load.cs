/*
 * Runs the main window's startup: it reads settings from the local configuration, retries until
 * the database connection test passes, copies several values into the database AppConfig table,
 * and then checks the license code to decide which feature panels and tab pages are enabled. The
 * licensing results steer later steps: the recording flag decides whether CTI recording clients
 * are built after login, and three of the feature flags decide whether the TCP server starts
 * listening. Background threads for pinging, licensing, the timer, the channel connection and
 * anti-harassment are started along the way. The login dialog must return OK before the
 * exchange-specific CTI setup runs. An exception that escapes the outer try is shown in the main
 * form and logged, and every startup step after it is skipped.
 */
using BillCommon.Util.LogUtil;
using Common.Entity.Base;
using Common.Entity.Event;
using Common.Entity.Util;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.CustomModel;
using TELSALIA.BillCommon.Models.CustomModel.Enums;
using TELSALIA.BillCommon.Models.DataModel;
using TELSALIA.BillCommon.Models.DataModel.Enum;
using TELSALIA.BillCommon.Util.Cdr;
using TELSALIA.BillCommon.Util.Cdr.KT;
using TELSALIA.BillCommon.Util.CliqProjectForm.Help;
using TELSALIA.BillCommon.Util.ExportExcel;
using TELSALIA.BillCommon.Util.LogUtil;
using TELSALIA.BillCommon.Util.OperUtil;
using GS.LogLib.LogWriter;
using GS.NetCore.Forms;
using GS.NetCore.Http;
using NPinyin;
using OneXAdapterSample;
using PBXInterface;
using Pprp.CommuLib;
using ProgramUtil;
using SafeNetAuthorized;
using SIPSocket.Entity.Message;
using SIPSocket.Entity.Message.Base;
using SIPSocket.Event;
using SIPSocket.Util;
using SIPSocket.Util.Server.Dialplan;
using SIPSocket.Util.Server.SIPEventMgr;
using SIPSocket.Util.Server.SIPSocketProc;
using SIPSocketPhone;
using SIPSocketPhone.Util;
using SIPSocketPhone.Util.SocketServer;
using SIPSocketPhone.Util.SocketServer.EventHandler;
using SIPSocketPhone.Util.SocketServer.UserManager;
using Sophone.Entity.Base;
using Sophone.Entity.Event;
using Sophone.Util.AppUtil;
using Sophone.Util.SocketServer.EventHandler;
using Sophone.Util.SocketServer.UserManager;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TcpBaseClient_New;
using TcpServer_New;
using WindControlDataTime;

namespace BillCommon
{
    public partial class FormMain : Form
    {
        #region 事件

        #region 默认事件

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // The whole load runs in one try. An exception that no inner handler catches jumps to
            // the final catch, so every step after the failing one is skipped, including login and
            // the anti-harassment thread.
            try
            {
                // Most settings in this method come from the local configuration through
                // GetConfigValue. The ones read through appConfigManager.GetModel come from the
                // database AppConfig table instead.
                var isOpera = CommMethod.GetConfigValue("IsOpera");

                // The comparison is against the exact lowercase text "true". Any other value,
                // including "True", leaves _sss unchanged.
                if (isOpera == "true")
                {

                    _sss = "aaa";
                }

                CommMethod.LogWriteFunc_New("", ";;;;;;;打开", "BillBusinessWarning");

                // Both values are stored as read. YealinkIP alone decides below whether the ping
                // thread starts.
                _NECWake = CommMethod.GetConfigValue("NECWake");
                YealinkIP = CommMethod.GetConfigValue("YealinkIP");

                // The flag is set whether or not the ping thread below is started.
                IsPingYealink = true;

                // The ping thread starts only when YealinkIP is non-empty. As a background thread,
                // it does not keep the process alive once the foreground threads end.
                if (!string.IsNullOrEmpty(YealinkIP))
                {
                    threadPingYealink = new Thread(PingYealink) { IsBackground = true };
                    threadPingYealink.Start();
                }


                IsOMCdr = CommMethod.GetConfigValue("IsOMCdr");

                // dicOMMM is replaced by a new empty dictionary on every load, so nothing from an
                // earlier load survives.
                dicOMMM = new Dictionary<string, string>();

                // ReceiveTime starts at the moment the form loads.
                ReceiveTime = DateTime.Now;
                #region 录音文件类型
                _RecordFileType = CommMethod.GetConfigValue("RecordFileType");
                #endregion

                #region 更改总机号
                // This attendant number is written into the database AppConfig table further down,
                // after the database has been reached.
                _AttendantNum = CommMethod.GetConfigValue("AttendantNum");
                #endregion

                #region 黑名单设置

                _BlackListVoice = CommMethod.GetConfigValue("BlackListVoice");
                // TryParse leaves _BlackListSleep at 0 when BlackListSleep is empty or not an
                // integer.
                int.TryParse(CommMethod.GetConfigValue("BlackListSleep"), out _BlackListSleep);

                #endregion

                //获取主机MAC地址
                MACAddress = CommMethod.GetMacAddressByNetworkInformation();

                #region 用于检查数据库

                // The five connection settings are read here and read again after each setup
                // dialog, so every retry tests whatever the dialog saved.
                var DataBaseIP = CommMethod.GetConfigValue("DataBaseIP");
                var DataBaseName = CommMethod.GetConfigValue("DataBaseName");
                var DataBaseUser = CommMethod.GetConfigValue("DataBaseUser");
                var DataBasePassword = CommMethod.GetConfigValue("DataBasePassword");
                var Port = CommMethod.GetConfigValue("Port");

                // The only way out of this loop is a successful connection test. Each failure
                // shows an error, opens the server setup dialog modally and retries with fresh
                // values, so closing the dialog without changes repeats the same test.
                while (!new AdminManager().ConnectionTest(DataBaseIP, DataBaseName, DataBaseUser, DataBasePassword, Port))
                {
                    MessageClass.ShowErrorMessages("数据库连接失败");

                    FormServerSetup f = new FormServerSetup("login");
                    f.ShowDialog();

                    DataBaseIP = CommMethod.GetConfigValue("DataBaseIP");
                    DataBaseName = CommMethod.GetConfigValue("DataBaseName");
                    DataBaseUser = CommMethod.GetConfigValue("DataBaseUser");
                    DataBasePassword = CommMethod.GetConfigValue("DataBasePassword");
                    Port = CommMethod.GetConfigValue("Port");
                }

                #endregion

                // The pager's set and search events are bound to this form's handlers; the search
                // event passes a string.
                pager.SetEvent += new Action(Pager_SetEvent);
                pager.EventSearch += new Action<string>(Pager_EventSearch);

                _WakeNumber = CommMethod.GetConfigValue("WakeNumber");

                // The empty filter string loads the blacklist table without a condition.
                _dtBlacklist = blacklistInfoManager.GetDataTable("");
                #region 读取配置
                #region 将总机号放到数据库的AppConfig
                // This makes the database AttendantNum row hold the same value as the local
                // AttendantNum setting read earlier.
                AppConfig appConfig = new AppConfig();
                appConfig.ItemKey = "AttendantNum";
                appConfig.ItemValue = _AttendantNum;
                string errorsMessage = "";
                appConfigManager.Update(appConfig, out errorsMessage);
                #endregion
                // OMSendIPOrPort is read on every load, but the UDP endpoint is built only when
                // the value contains a semicolon.
                _OMSendIPOrPort = CommMethod.GetConfigValue("OMSendIPOrPort");
                if (_OMSendIPOrPort.Contains(";"))
                {
                    int port = 0;
                    // The port is the second semicolon-separated field, so "x;6000" gives 6000; a
                    // non-numeric field leaves port at 0.
                    int.TryParse(_OMSendIPOrPort.Split(';')[1], out port);
                    IPAddress ipAddress;
                    // The bind address comes from the WGIPAddress setting. Only the port is taken
                    // from OMSendIPOrPort.
                    IPAddress.TryParse(CommMethod.GetConfigValue("WGIPAddress"), out ipAddress);

                    uDPBase = new UDPBase.UDPBase(ipAddress, port, Encoding.Default);
                    // The receive and exception handlers are attached before Init, so they are
                    // already in place when Init runs.
                    uDPBase.ReceiveEvent += new UDPBase.UDPBase.ReceiveDelegate(UDPBase_ReceiveEvent);
                    uDPBase.CatchExceptionEvent += new UDPBase.UDPBase.CatchExceptionDelegate(UDPBase_CatchExceptionEvent);
                    uDPBase.Init();
                }

                //获取SIP服务器来电显示号码                
                var sipServiceNumber = appConfigManager.GetModel("SIPServiceNumber");

                // A missing SIPServiceNumber entry leaves the list empty.
                _SIPServiceNumber = string.IsNullOrEmpty(sipServiceNumber) ? new List<string>() : new List<string>(sipServiceNumber.Split(','));
                //获取显示号码                                
                var numbers = CommMethod.GetConfigValue("NumberShow");
                // NumberShow holds comma-separated key|value pairs, e.g. "8001|Desk,8002|Office"
                // maps 8001 to "Desk". The dictionary is cleared first, and Dictionary.Add throws
                // on a repeated key.
                if (numbers.Length > 0)
                {
                    _dicNumberShow.Clear();
                    foreach (var number in numbers.Split(','))
                    {
                        var numberArr = number.Split('|');
                        _dicNumberShow.Add(numberArr[0], numberArr[1]);
                    }
                }
                //获取分机对应短号配置文件路径                               
                _dicExtControlTable = new Dictionary<string, string>();
                // _OMIPaddress is stored here as read; the block after login fills the separate
                // _OMIPADDRESS field from WakePBXConnection.
                _OMIPaddress = CommMethod.GetConfigValue("OMIPaddress");
                // ExcludeNum is a comma-separated AppConfig value, and each item is appended to
                // _listExcludeNum.
                var ExcludeNum = appConfigManager.GetModel("ExcludeNum");
                if (!string.IsNullOrEmpty(ExcludeNum))
                {
                    foreach (var item in ExcludeNum.Split(','))
                    {
                        _listExcludeNum.Add(item);
                    }
                }
                var extControlTable = appConfigManager.GetModel("ExtControlTable");

                // Both CR and LF act as separators and empty entries are dropped, so CRLF and LF
                // text split the same way; a null value yields no lines.
                string[] extGroup = (extControlTable ?? "").Split(new[] { '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);

                // key and value are declared outside the loop and overwritten for each line that
                // contains '|'.
                string key = "", value = "";
                foreach (string s in extGroup)
                {
                    // In each line the second '|' field is the key and the first is the value, so
                    // "ip,port,user,pwd,secs|8001" maps 8001 to the five-field text used by the
                    // recording adapters later. Lines without '|' are skipped, and only the first
                    // line for a key is kept.
                    if (s.Contains("|"))
                    {
                        key = s.Split('|')[1];
                        value = s.Split('|')[0];
                        if (!_dicExtControlTable.ContainsKey(key))
                        {
                            _dicExtControlTable.Add(key, value);
                        }
                    }
                }

                // WakePBXConnection is read as address,port,account,password. The shared
                // connection object is filled only when there are at least four fields and the
                // address is non-empty.
                var wakePBXConnection = CommMethod.GetConfigValue("WakePBXConnection");
                if (wakePBXConnection.Length > 0 && wakePBXConnection.Contains(","))
                {
                    string[] ConnectionInfos = wakePBXConnection.Split(',');
                    if (ConnectionInfos.Length >= 4 && !String.IsNullOrEmpty(ConnectionInfos[0]))
                    {
                        sendToWakePBXCommon.ipAddress = ConnectionInfos[0];
                        int port = 80;
                        int.TryParse(ConnectionInfos[1], out port);
                        sendToWakePBXCommon.port = port;
                        sendToWakePBXCommon.accountName = ConnectionInfos[2];
                        sendToWakePBXCommon.password = ConnectionInfos[3];
                    }
                }

                // Only the fifth comma-separated field of HWPBXConnection is used here, as the
                // access code. With fewer than five fields, _HWAccessCode keeps its previous
                // value.
                var hwPBXConnection = CommMethod.GetConfigValue("HWPBXConnection");
                if (hwPBXConnection.Length > 0 && hwPBXConnection.Contains(","))
                {
                    string[] ConnectionInfos = hwPBXConnection.Split(',');
                    if (ConnectionInfos.Length >= 5)
                    {
                        _HWAccessCode = ConnectionInfos[4];
                    }
                }

                // ExtensionConversion is assigned to a static member, so the value applies to
                // every use of ChargeExternalManager.
                ChargeExternalManager.ExtensionConversion = CommMethod.GetConfigValue("ExtensionConversion");
                #endregion            
                #region 获取授权码等信息

                // IsLY starts false, so if the license block below fails before setting it, the
                // login step treats recording as unlicensed.
                bool IsRecordText = false;
                bool IsGJDX;
                bool IsJF;
                bool IsLY = false;
                // The catch at the end of this block is empty. A failure here skips the remaining
                // license checks, tab setup and TCP listener, but startup still continues with the
                // threads and login below.
                try
                {
                    // The EncryptionCode setting holds the key name of a database AppConfig row,
                    // not the code itself. That row's value is the stored encrypted code.
                    _EncryptionCode = appConfigManager.GetModel(CommMethod.GetConfigValue("EncryptionCode"));
                    #region 写入加密后的机器码
                    // When no row exists yet, the current time is encrypted with GetCommonInfo.key
                    // and saved. _EncryptionCode then holds the encrypted text, which is the same
                    // form later runs read back and the trial check below decrypts into a date.
                    if (string.IsNullOrEmpty(_EncryptionCode))
                    {
                        var appConfigManagerItem = new AppConfig();
                        appConfigManagerItem.ItemKey = CommMethod.GetConfigValue("EncryptionCode");
                        _EncryptionCode = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        appConfigManagerItem.ItemValue = SoftReg.Encrypt(GetCommonInfo.key, _EncryptionCode);
                        string errorMes = "";
                        appConfigManager.Update(appConfigManagerItem, out errorMes);
                        _EncryptionCode = appConfigManagerItem.ItemValue;
                    }
                    #endregion

                    #region 加密方式
                    // Both licensing classes are given the same encryption type before the machine
                    // number is derived.
                    AuthorizedInfo.EncryptionType = 1;//使用硬盘加密
                    SafeNetEncrypt.EncryptionType = 1;
                    #endregion
                    // The machine number is derived from the encrypted code. CheckLicenseCode then
                    // checks it together with the stored authorization code, which is also looked
                    // up through a key name taken from configuration.
                    var mNum = new SoftReg().getMNum(_EncryptionCode);
                    var authOrize = new AppConfigManager().GetModel(CommMethod.GetConfigValue("AuthorizationCode"));

                    //修改授权码存储
                    #region 授权码从数据库读取
                    var model = authOrize;
                    var getCommonInfo = new GetCommonInfo(mNum, model);
                    string authorizationCode = "";
                    string errorInfo = "";
                    // The license dialog opens when the check fails or Program.isAuthorization is
                    // false. authorizationCode keeps whatever CheckLicenseCode returned, and the
                    // parsing below works from that value.
                    if (!getCommonInfo.CheckLicenseCode(out authorizationCode, out errorInfo, "") || !Program.isAuthorization)
                    {
                        isAuthorization = true;
                        FormLicense authorization = new FormLicense();
                        authorization.ShowDialog();

                    }
                    #endregion

                    // An empty code skips all parsing below. _BranchNum, VersionCode and the
                    // status text stay unchanged, and the soft-encryption thread is not started.
                    if (authorizationCode.Length > 0)
                    {
                        // A code that contains the attendant-console text turns on traffic-station
                        // mode and shows the line status label.
                        if (authorizationCode.Contains("话务台"))
                        {
                            isTrafficStation = true;

                            lblLineStatus.Visible = true;
                        }

                        AuthorizedInfo.AuthorizationCode = authorizationCode;
                        SafeNetEncrypt.AuthorizationCode = authorizationCode;
                        // The fields used are, by index: 3 for the company in the status bar, 5
                        // for the branch count, 6 for the edition, 7 for the end date, 8 for
                        // _IPPBX and 9 for the extension count. Eight fields are needed to enter
                        // this block; the last two are optional.
                        string[] codeArray = authorizationCode.Split(',');
                        if (codeArray.Length >= 8)//当授权报文介于8至9个时，则老程序按8个约定时间进行授权，存储正常读取主叫，值老程序除了时间验证，其它按真实授权处理
                        {
                            _BranchNum = codeArray[5];

                            //向数据库写入授权数量
                            AppConfig appConfigNum = new AppConfig();
                            // The branch count is saved under the TFJSQSL key. An Update result
                            // other than zero is logged with its message, and startup continues
                            // either way.
                            appConfigNum.ItemKey = "TFJSQSL";
                            appConfigNum.ItemValue = _BranchNum;
                            string errorMessage = "";
                            if (appConfigManager.Update(appConfigNum, out errorMessage) != 0)
                            {
                                LogWriter.Log.Error(string.Format("向数据库写入授权数量失败原因:{0}", errorMessage));
                            }
                            //话务台IP2;话务台IP3，分机授权
                            if (codeArray.Length > 8)
                            {
                                _IPPBX = codeArray[8];
                            }
                            if (codeArray.Length > 9)
                            {
                                int kh = 0;
                                // A non-numeric index 9 parses to 0, and that 0 is still stored in
                                // ChargeExternalManager._ExtCount.
                                int.TryParse(codeArray[9], out kh);

                                ChargeExternalManager._ExtCount = kh;
                            }

                            // VersionCode holds the edition text from index 6, which the expiry
                            // checks below compare against the full and trial edition labels.
                            VersionCode = codeArray[6];
                            toolStripStatusLabel4.Text = "授权公司：" + codeArray[3] + "已授权";
                            // The license counts as expired when either Program.dtNowMaturity or
                            // the current clock has reached Program.dtMaturity. After expiry a
                            // full edition only gets its status text, while any other edition
                            // clears Program.isAuthorization and opens the license dialog.
                            if (Program.dtNowMaturity >= Program.dtMaturity || DateTime.Now >= Program.dtMaturity)
                            {
                                if (codeArray[6] == "正式版")
                                {
                                    // When the AuthorizedContentDisplay row is empty, the
                                    // maintenance end date from index 7 is appended. Any non-empty
                                    // value hides that date.
                                    var authorizedContentDisplay = appConfigManager.GetModel("AuthorizedContentDisplay");
                                    if (string.IsNullOrEmpty(authorizedContentDisplay))
                                    {
                                        toolStripStatusLabel4.Text += "，版本类型：正式版(永久使用)，维保服务到期时间：" + codeArray[7];
                                    }
                                    else
                                    {
                                        toolStripStatusLabel4.Text += "，版本类型：正式版(永久使用)";
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("交换机通讯管理系统试用期已到，请联系厂商授权，或用管理员身份运行");
                                    Program.isAuthorization = false;
                                    isAuthorization = true;
                                    FormLicense authorization = new FormLicense();
                                    authorization.ShowDialog();

                                }
                            }
                            else
                            {
                                // Before expiry, a trial shows its trial end date from index 7.
                                // Any other edition is shown as full, using the same
                                // AuthorizedContentDisplay rule as above.
                                if (codeArray[6] == "试用版")
                                {
                                    toolStripStatusLabel4.Text += "，版本类型：试用版，试用到期时间：" + codeArray[7];
                                }
                                else
                                {
                                    var authorizedContentDisplay = appConfigManager.GetModel("AuthorizedContentDisplay");
                                    if (string.IsNullOrEmpty(authorizedContentDisplay))
                                    {
                                        toolStripStatusLabel4.Text += "，版本类型：正式版(永久使用)，维保服务到期时间：" + codeArray[7];
                                    }
                                    else
                                    {
                                        toolStripStatusLabel4.Text += "，版本类型：正式版(永久使用)";
                                    }
                                }
                            }

                            // This is a second trial check. The stored encrypted code decrypts to
                            // the first-run timestamp written above. If the current clock is
                            // earlier than that timestamp, or if decryption or date conversion
                            // throws, authorization is cleared and the license dialog opens.
                            try
                            {
                                if (codeArray[6] == "试用版")
                                {
                                    //自研授权
                                    var Encryption = SoftReg.Decrypt(GetCommonInfo.key, _EncryptionCode);
                                    DateTime dateTime = Convert.ToDateTime(Encryption);
                                    if (DateTime.Now < dateTime)
                                    {
                                        Program.isAuthorization = false;
                                        isAuthorization = true;
                                        FormLicense authorization = new FormLicense();
                                        authorization.ShowDialog();
                                    }
                                }
                            }
                            catch
                            {
                                Program.isAuthorization = false;
                                isAuthorization = true;
                                FormLicense authorization = new FormLicense();
                                authorization.ShowDialog();

                            }
                            // This thread starts whenever the code has at least eight fields,
                            // after both trial checks and whatever their outcome.
                            Thread softEncryption = new Thread(SoftEncryptionServer);
                            softEncryption.Name = "SoftEncryption Thread";
                            softEncryption.IsBackground = true;
                            softEncryption.Start();
                        }
                    }
                    #region 校验授权

                    string errorMessage2 = "";
                    AppConfig appConfig2 = new AppConfig();
                    Int32 tabindex = 0;
                    // appConfig2 is reused for every flag. Its key and value are overwritten
                    // before each Update, so each flag is written as its own row.
                    _isMeeting = authorizedInfo.IsAuthority(AUTHORITYTYPE.会议);
                    IsRecordText = authorizedInfo.IsAuthority(AUTHORITYTYPE.记录文本);
                    // The record-text flag is saved as the licensed or unlicensed label text,
                    // while the later flags are saved as "true" or "false".
                    if (IsRecordText)//记录文本
                    {
                        appConfig2.ItemKey = "IsRecordText";
                        appConfig2.ItemValue = "已授权";
                    }
                    else
                    {
                        appConfig2.ItemKey = "IsRecordText";
                        appConfig2.ItemValue = "未授权";
                    }
                    appConfigManager.Update(appConfig2, out errorMessage2);
                    IsGJDX = authorizedInfo.IsAuthority(AUTHORITYTYPE.国际对讯);
                    // A licensed feature enables its panel and adds its tab page; an unlicensed
                    // one only disables the panel. tabindex is 0 on every path, so the first tab
                    // ends up selected.
                    if (IsGJDX)//国际对讯
                    {
                        tabindex = 0;
                        tlpGJDX.Enabled = true;

                        appConfig2.ItemKey = "IsGJDX";
                        appConfig2.ItemValue = "true";
                        tabMain.TabPages.Add(tpGJDX);
                    }
                    else
                    {
                        tlpGJDX.Enabled = false;

                        appConfig2.ItemKey = "IsGJDX";
                        appConfig2.ItemValue = "false";
                    }
                    appConfigManager.Update(appConfig2, out errorMessage2);
                    // Billing adds no tab page here; its panel is only enabled or disabled, and
                    // the isYCJF setting below can remove the billing tab.
                    IsJF = authorizedInfo.IsAuthority(AUTHORITYTYPE.计费);
                    if (IsJF)//计费
                    {
                        tabindex = 0;
                        tlpJF.Enabled = true;

                        appConfig2.ItemKey = "IsJF";
                        appConfig2.ItemValue = "true";
                    }
                    else
                    {
                        tlpJF.Enabled = false;

                        appConfig2.ItemKey = "IsJF";
                        appConfig2.ItemValue = "false";
                    }
                    appConfigManager.Update(appConfig2, out errorMessage2);
                    IsLY = authorizedInfo.IsAuthority(AUTHORITYTYPE.录音);
                    if (IsLY)//录音
                    {
                        // Recording also loads the replace-cycle and replace-time values from
                        // AppConfig, and only in this branch.
                        _ReplaceCycle = appConfigManager.GetModel("ReplaceCycle");
                        _ReplaceDateTime = appConfigManager.GetModel("ReplaceDateTime");
                        tabindex = 0;
                        tlpLY.Enabled = true;

                        appConfig2.ItemKey = "IsLY";
                        appConfig2.ItemValue = "true";
                        tabMain.TabPages.Add(tpLY);
                    }
                    else
                    {
                        tlpLY.Enabled = false;

                        appConfig2.ItemKey = "IsLY";
                        appConfig2.ItemValue = "false";
                    }
                    appConfigManager.Update(appConfig2, out errorMessage2);
                    // The PingLYYWYJ thread is started whether or not recording is licensed.
                    threadLYYWYJ = new Thread(PingLYYWYJ) { IsBackground = true, };
                    threadLYYWYJ.Start();
                    bool IsZJGL = authorizedInfo.IsAuthority(AUTHORITYTYPE.资金管理);
                    bool IsLYJP = authorizedInfo.IsAuthority(AUTHORITYTYPE.录音精配);
                    bool IsJC = authorizedInfo.IsAuthority(AUTHORITYTYPE.监测);
                    // _isjdzjjmnb takes the monitoring flag directly.
                    _isjdzjjmnb = IsJC;
                    bool IsKCXX = authorizedInfo.IsAuthority(AUTHORITYTYPE.考场系统);
                    // Any of the four features turns on the management section. The exam-system
                    // feature counts here but not for the TCP listener further down.
                    if (IsZJGL || IsLYJP || IsJC || IsKCXX)//局管
                    {
                        _IsJG = "true";
                        tlpJG.Enabled = true;
                        tabindex = 0;
                        // Enum.Parse is case-sensitive here, so each DisplayLevel enum needs a
                        // member named exactly NORMAL; otherwise it throws and the license block's
                        // catch ends it. Both display objects write to rtxMessage.
                        TELSALIA.BillCommon.BusinessLogic.Common.DisplayLevel displaylevel1 = (TELSALIA.BillCommon.BusinessLogic.Common.DisplayLevel)Enum.Parse(typeof(TELSALIA.BillCommon.BusinessLogic.Common.DisplayLevel), "Normal".ToUpper());//定制急电坐席企业微信消息展示等级
                        ProgramUtil.DisplayLevel displayLevel = (ProgramUtil.DisplayLevel)Enum.Parse(typeof(ProgramUtil.DisplayLevel), "Normal".ToUpper());//录音精配
                        TELSALIA.BillCommon.BusinessLogic.Common.ShowMessageInMainForm ShowMessageInMainForm = new TELSALIA.BillCommon.BusinessLogic.Common.ShowMessageInMainForm(rtxMessage, displaylevel1);
                        ProgramUtil.ShowMessageInMainForm ShowMessageInMainFormRecord = new ProgramUtil.ShowMessageInMainForm(rtxMessage, displayLevel);

                        appConfig2.ItemKey = "IsJG";
                        appConfig2.ItemValue = "true";
                        tabMain.TabPages.Add(tpJG);
                    }
                    else
                    {
                        tlpJG.Enabled = false;

                        appConfig2.ItemKey = "IsJG";
                        appConfig2.ItemValue = "false";
                    }
                    // isYCJF must be exactly "true". The billing flag has already been written by
                    // this point.
                    string isYCJF = CommMethod.GetConfigValue("isYCJF");//移除计费控件
                    if (isYCJF == "true")
                    {
                        tabMain.TabPages.Remove(tpJF);
                    }
                    // This Update writes the IsJG row prepared in the branch above; the isYCJF
                    // check in between does not touch appConfig2.
                    appConfigManager.Update(appConfig2, out errorMessage2);
                    tabMain.SelectedIndex = tabindex;

                    // The PBX brand and mode come from AppConfig rows. They are kept both in
                    // fields and in upUsingPBX.
                    var tfjPBXBrand = appConfigManager.GetModel("TFJPBXBrand");
                    _TFJPBXBrand = tfjPBXBrand;
                    var tfjPBXMode = appConfigManager.GetModel("TFJPBXMode");
                    _TFJPBXMode = tfjPBXMode;
                    Usingpbx usePbx = new Usingpbx();//当前使用pbx信息
                    usePbx.Brand = tfjPBXBrand;
                    usePbx.Mode = tfjPBXMode;
                    upUsingPBX = usePbx;
                    // For Galdevia IP Office R11, a menu is set on the exchange only when an insist
                    // code is configured, and a group-connection thread is always started.
                    if ((tfjPBXBrand == "Galdevia" && tfjPBXMode == "IP Office(R11)"))
                    {
                        var recordInsistCode = CommMethod.GetConfigValue("RecordInsistCode");
                        if (!string.IsNullOrEmpty(recordInsistCode))
                        {
                            sendToWakePBXCommon.setmenu_R11();
                        }
                        galdeviaR11GroupThread = new Thread(GaldeviaR11GroupConnect);
                        galdeviaR11GroupThread.Name = "galdeviaR11Group Thread";
                        galdeviaR11GroupThread.IsBackground = true;
                        galdeviaR11GroupThread.Start();
                    }

                    // When UDPPort is empty, localPort falls back to 2556. A non-numeric value
                    // throws in Convert.ToInt32 and ends the license block through its catch.
                    var UDPPort = CommMethod.GetConfigValue("UDPPort");
                    if (!string.IsNullOrEmpty(UDPPort))
                    {
                        localPort = Convert.ToInt32(CommMethod.GetConfigValue("UDPPort"));
                    }
                    else
                    {
                        localPort = 2556;
                    }
                    // When TCPPort is empty, TCPLocalPort keeps whatever value it already had.
                    var TCPPort = CommMethod.GetConfigValue("TCPPort");
                    if (!string.IsNullOrEmpty(TCPPort))
                    {
                        TCPLocalPort = Convert.ToInt32(TCPPort);
                    }
                    if (authorizedInfo == null)
                    {
                        authorizedInfo = new AuthorizedInfo();
                    }
                    // The listener runs when the fund, recording-match or monitoring feature is
                    // licensed.
                    if (IsZJGL || IsLYJP || IsJC)
                    {
                        //用于WebAPi监听授权客户端从自研服务端向工作站下的指令
                        IPAddress ipAddress = Dns.GetHostAddresses(Dns.GetHostName())[0];
                        string ipaddre = CommMethod.GetConfigValue("WGIPAddress");
                        if (ipaddre.Length > 0)
                        {
                            ipAddress = IPAddress.Parse(ipaddre);
                        }
                        else
                        {
                            IPHostEntry ipEntry = Dns.GetHostEntry(Dns.GetHostName());
                            IPAddress[] addr = ipEntry.AddressList;
                            for (int i = 0; i < addr.Length; i++)
                            {
                                if (addr[i].AddressFamily.ToString() == "InterNetwork")
                                {
                                    ipAddress = addr[i];
                                    break;
                                }
                            }
                            CommMethod.SetConfigValue("WGIPAddress", ipAddress.ToString());
                        }
                        // All four handlers are attached before StartListen, so connections and
                        // data that arrive once listening begins already have subscribers.
                        tcpServer.ReceiveEvent += new TcpServer_New.TcpServer_New.ReceiveDelegate(server_ReceiveEvent_New);
                        tcpServer.ExceptionEvent += new Action<Exception>(server_ExceptionEvent_New);
                        tcpServer.ConnectEvent += new Action<System.Net.Sockets.TcpClient>(server_ConnectEvent_New);
                        tcpServer.DisconnectEvent += new Action<string>(server_DisconnectEvent_New);
                        tcpServer.StartListen(ipAddress, TCPLocalPort);
                    }
                    #endregion
                }
                catch
                {

                }
                // The threads from here on start after the license block whatever its outcome, and
                // all are background threads.
                Thread authorized2 = new Thread(new ThreadStart(AuthorizedConnect));//启动授权服务
                authorized2.Name = "Authorized Thread";
                authorized2.IsBackground = true;
                authorized2.Start();
                // timer1_Tick is used as a thread entry point here, not raised by a timer.
                Thread thread2 = new Thread(new ThreadStart(timer1_Tick));
                thread2.Name = "Time";
                thread2.IsBackground = true;
                thread2.Start();
                #endregion
                #region 通道连接
                Thread passage = new Thread(PassageConnect);
                passage.Name = "Passage Thread";
                passage.IsBackground = true;
                passage.Start();
                #endregion
                #region 启动录音监测线程
                // Starts the recording monitor; the string argument is passed to StartTimer as is.
                StartTimer("unuse param");
                #endregion
                #region 登录验证
                // The login dialog is modal. Everything exchange-specific below runs only when it
                // returns DialogResult.OK, while the login-name lookup and the anti-harassment
                // thread after this block run either way.
                FormLogin formLogin = new FormLogin(usingPbxAll, "false");
                DialogResult Result = formLogin.ShowDialog();
                if (Result == DialogResult.OK)
                {
                    var getUserBrand = new List<Usingpbx>();
                    // Usingpbx rows are loaded with an empty filter. Every brand and mode test
                    // below looks only at the first row.
                    getUserBrand = usingpbxManager.GetModelList("");
                    // CTI and recording setup runs when recording is licensed, or when the first
                    // exchange record is Galdevia IP Office R11. Only the first Usingpbx row is
                    // considered.
                    if (IsLY || (getUserBrand != null && getUserBrand.Count > 0 && getUserBrand[0].Brand == "Galdevia" && getUserBrand[0].Mode == "IP Office(R11)"))
                    {
                        _ECustomerService = new List<string>();
                        var dtecustomer = new List<Employee>();
                        // The filter strings are SQL conditions passed to GetModelList;
                        // _ECustomerService is rebuilt from the customer-service extensions.
                        dtecustomer = employeeManager.GetModelList(string.Format("ExtensionType='客服'"));
                        foreach (var item in dtecustomer)
                        {
                            _ECustomerService.Add(item.ExtensionNum);
                        }

                        List<string> listEm = new List<string>();
                        listEm = new List<string>();
                        // Recording employees become _Employees and listEm. _RecordEmployee only
                        // gains employees whose extension number is not already in it, so a
                        // repeated load adds no duplicates.
                        dtecustomer = employeeManager.GetModelList(string.Format("IsRecording='true'"));
                        _Employees = dtecustomer;
                        foreach (var item in dtecustomer)
                        {
                            listEm.Add(item.ExtensionNum);
                            if (_RecordEmployee.Find(em => em.ExtensionNum == item.ExtensionNum) == null)
                            {
                                _RecordEmployee.Add(item);
                            }
                        }
                        _listEm = listEm;

                        string omIPAddress = "";
                        string omPort = "";
                        string updateUser = "";
                        string updatePwd = "";
                        // WakePBXConnection, read near the top of the method, is parsed again for
                        // the exchange address, port and login. CommMethod.Connect is called
                        // whenever the value contains a comma.
                        if (wakePBXConnection.Length > 0 && wakePBXConnection.Contains(","))
                        {
                            string[] ConnectionInfos = wakePBXConnection.Split(',');
                            if (ConnectionInfos.Length >= 4)
                            {
                                _OMIPADDRESS = ConnectionInfos[0];
                                omIPAddress = ConnectionInfos[0];
                                omPort = ConnectionInfos[1];
                                updateUser = ConnectionInfos[2];
                                updatePwd = ConnectionInfos[3];
                            }
                            CommMethod.Connect(_OMIPADDRESS, updateUser, updatePwd);//连接远程Telnet
                        }

                        #region 418版本后启动连接SDK服务器程序       
                        // Four brand and mode pairs on the first row take the SDK route. The R11
                        // pair is included only when recording is unlicensed; with IsLY true, R11
                        // goes to the else-if branch below.
                        if (getUserBrand != null && getUserBrand.Count > 0 && ((getUserBrand[0].Brand == "Galdevia" && getUserBrand[0].Mode == "IP Office") || ((getUserBrand[0].Brand == "Alcatel" && getUserBrand[0].Mode.Contains("OXO"))) || (getUserBrand[0].Brand == "Alcatel" && getUserBrand[0].Mode.Contains("OXE")) || (getUserBrand[0].Brand == "Galdevia" && getUserBrand[0].Mode == "IP Office(R11)" && !IsLY)))
                        {
                            // For the brand tested here, and only when a port was parsed above, a
                            // gw.config.set request carrying the stored password is posted to the
                            // exchange before the CTI server starts.
                            if (getUserBrand[0].Brand == "Alcatel" && !string.IsNullOrEmpty(omPort))
                            {
                                string data2 = "method=gw.config.set&id1070=1" + "&pass=" + updatePwd;
                                string responseStr = GetHttp_Post(data2, omIPAddress, Convert.ToInt32(omPort));
                            }
                            try
                            {
                                // The executable name follows the first row's mode: an exact match
                                // of the first mode tested above, a mode containing OXO, or a mode
                                // containing OXE. Any other mode, including R11, keeps the default
                                // CTIServer name.
                                var cTIServerOP = "CTIServer";
                                if (getUserBrand[0].Mode == "IP Office")
                                {
                                    cTIServerOP = "CTIServerIPO";
                                }
                                else if (getUserBrand[0].Mode.Contains("OXO"))
                                {
                                    cTIServerOP = "CTIServerOXO";
                                }
                                else if (getUserBrand[0].Mode.Contains("OXE"))
                                {
                                    cTIServerOP = "CTIServerOXE";
                                }
                                // A process with that name counts as already running only if its
                                // Id differs from this process. Only when none is found is the
                                // helper launched from the startup folder with the runas verb,
                                // which asks Windows for elevation.
                                Process currentProcess = Process.GetCurrentProcess();
                                Process[] ExistPro = Process.GetProcessesByName(cTIServerOP);
                                bool isExist = false;
                                foreach (Process p in ExistPro)
                                {
                                    if (p.Id != currentProcess.Id)
                                    {
                                        isExist = true;
                                    }
                                }
                                if (!isExist)
                                {
                                    ProcessStartInfo procStartInfo = new ProcessStartInfo();
                                    procStartInfo.UseShellExecute = true;
                                    procStartInfo.WorkingDirectory = Environment.CurrentDirectory;
                                    procStartInfo.FileName = Application.StartupPath + string.Format(@"\{0}.exe", cTIServerOP);
                                    procStartInfo.Verb = "runas";
                                    Process.Start(procStartInfo);
                                }
                            }
                            catch (System.Exception ex)
                            {
                            }
                            // Waits two seconds before building CTI clients, even when the helper
                            // was already running.
                            System.Threading.Thread.Sleep(2000);
                            try
                            {
                                // ListExts holds "admin", the recording extensions and the
                                // RecordTelephoneNumber entries. Only modes containing OXE use it,
                                // with one CTI client per entry.
                                var ListExts = new List<string>();//所有分机
                                ListExts.Add("admin");
                                foreach (var item in listEm)
                                {
                                    ListExts.Add(item);
                                }
                                //录音话机
                                string[] recordTelephoneNumbers = CommMethod.GetConfigValue("RecordTelephoneNumber").Split(',');
                                foreach (var item in recordTelephoneNumbers)
                                {
                                    ListExts.Add(item);
                                }
                                // ctiSDKs is replaced by a new list, so clients held by a previous
                                // list are no longer reachable through this field.
                                ctiSDKs = new List<TapiInterface.CTISDK>();
                                var telIP = CommMethod.GetConfigValue("CTIIpAddress");

                                if (!string.IsNullOrEmpty(telIP))
                                {
                                    // CTIIpAddress is a comma-separated list of host:port items.
                                    // For modes without OXE each item yields one client; otherwise
                                    // each item yields one client per ListExts entry.
                                    string[] ipport = telIP.Split(',');
                                    foreach (var item2 in ipport)
                                    {
                                        if (!getUserBrand[0].Mode.Contains("OXE"))
                                        {
                                            TapiInterface.CTISDK cti = new TapiInterface.CTISDK();
                                            telIP = item2;
                                            cti.Employees = dtecustomer;
                                            cti.RecordTelephoneNumber = CommMethod.GetConfigValue("RecordTelephoneNumber");
                                            if (!string.IsNullOrEmpty(telIP))
                                            {

                                                string[] ipportD = telIP.Split(':');
                                                cti.CTIIpAddress = ipportD[0];

                                                // The port must parse as a short. Otherwise the
                                                // exception is logged by the catch below, and no
                                                // further clients are created.
                                                cti.CTIPort = short.Parse(ipportD[1].ToString());
                                            }
                                            cti.OMIpAddressPort = string.Format("{0}:{1}", omIPAddress, omPort);
                                            cti.InsistCode = CommMethod.GetConfigValue("RecordInsistCode");
                                            cti.ForceinCode = CommMethod.GetConfigValue("RecordForceinCode");
                                            // BeepDuration must convert to an integer. The beep is
                                            // on only for the exact value "Yes".
                                            cti.BeepDuration = Convert.ToInt32(CommMethod.GetConfigValue("BeepDuration"));
                                            cti.IsBeep = CommMethod.GetConfigValue("BeepType") == "Yes";
                                            cti.ListEmExtensionNum = listEm;
                                            cti.initialization(getUserBrand[0].Brand + "-" + getUserBrand[0].Mode);
                                            // The handler is attached after initialization. Every
                                            // client in ctiSDKs reports to the same
                                            // TapiSDK_GetCallStatusEvent.
                                            cti.GetCallStatusEvent += TapiSDK_GetCallStatusEvent;
                                            ctiSDKs.Add(cti);
                                        }
                                        else
                                        {
                                            // These per-extension clients set _EXT to one entry.
                                            // They do not set the forcein code or the beep
                                            // settings that the other branch sets.
                                            foreach (var itemsdk in ListExts)
                                            {
                                                TapiInterface.CTISDK cti = new TapiInterface.CTISDK();
                                                telIP = item2;
                                                cti.Employees = dtecustomer;
                                                cti._EXT = itemsdk;
                                                cti.RecordTelephoneNumber = CommMethod.GetConfigValue("RecordTelephoneNumber");
                                                if (!string.IsNullOrEmpty(telIP))
                                                {

                                                    string[] ipportD = telIP.Split(':');
                                                    cti.CTIIpAddress = ipportD[0];

                                                    cti.CTIPort = short.Parse(ipportD[1].ToString());
                                                }
                                                cti.OMIpAddressPort = string.Format("{0}:{1}", omIPAddress, omPort);
                                                cti.InsistCode = CommMethod.GetConfigValue("RecordInsistCode");
                                                cti.ListEmExtensionNum = listEm;
                                                cti.initialization(getUserBrand[0].Brand + "-" + getUserBrand[0].Mode);
                                                cti.GetCallStatusEvent += TapiSDK_GetCallStatusEvent;
                                                ctiSDKs.Add(cti);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Failures while building CTI clients are only logged. Clients
                                // already added to ctiSDKs stay in it, and startup continues with
                                // enabling the tabs.
                                StringBuilder sb = new StringBuilder();
                                sb.AppendLine(string.Format("{0}-加载或处理主页面(发生异常):{1}", DateTime.Now, ex.Message));
                                sb.AppendLine("异常种类" + ex.GetType().Name);
                                sb.AppendLine("系统信息" + ex.Message.ToString());
                                sb.AppendLine("系统调用信息" + ex.StackTrace);
                                sb.AppendLine("异常对象或者程序名称" + ex.Source);
                                sb.AppendLine("异常方法名称" + ex.TargetSite?.ToString());
                                LogWriter.Log.Error(sb.ToString());
                            }
                        }
                        #endregion
                        #region Avaya设备记录Active Call和Inactive Call 
                        else if (getUserBrand != null && getUserBrand.Count > 0 && getUserBrand[0].Brand == "Galdevia" && getUserBrand[0].Mode == "IP Office(R11)")
                        {
                            // Each ExtControlTable value is split into ip, port, user, password
                            // and duration, e.g. "host,8080,user,pass,30". One recording adapter
                            // is created and logged in for each entry with at least five fields;
                            // shorter entries are skipped.
                            foreach (var item in _dicExtControlTable.Keys)
                            {
                                string[] contolTables = _dicExtControlTable[item].Split(',');
                                if (contolTables.Length >= 5)
                                {
                                    string ip = contolTables[0];
                                    string port = contolTables[1];
                                    string username = contolTables[2];
                                    string password = contolTables[3];
                                    string duration = contolTables[4];
                                    OneXAdapterSample.OneXRecordingMethod oneXRecordingMethod = new OneXRecordingMethod(ip, port, username, password, duration);
                                    oneXRecordingMethod.listExtensionNum = listEm;
                                    oneXRecordingMethod.GetCallStatusEvent += OneXRecordingMethod_GetCallStatusEvent;
                                    oneXRecordingMethod.Login();
                                }
                            }
                        }
                        #endregion
                    }
                    #region 阿尔卡特OXE客服录音
                    else if (getUserBrand != null && getUserBrand.Count > 0 && getUserBrand[0].Brand == "Alcatel" && getUserBrand[0].Mode.Contains("OXE"))
                    {
                        Thread oxeThread = new Thread(OXEThread);
                        oxeThread.IsBackground = true;
                        oxeThread.Start();
                    }
                    #endregion
                    // Only a successful login enables the tabs and the logoff button and disables
                    // the login button before loadLogin runs.
                    tabMain.Enabled = true;
                    pbLogoff.Enabled = true;
                    pbLogin.Enabled = false;
                    loadLogin();
                }
                #endregion
                #region 获取当前机器人用户工号和姓名
                strLoginName = tslLoginName.Text;
                // The login label's text is used as the user name. Single quotes are doubled so a
                // name containing ' stays inside the SQL string literal, and a null name becomes
                // empty.
                var dt = new AdminManager().GetDataTable(string.Format(" UserName='{0}'", (strLoginName ?? "").Replace("'", "''")));
                if (dt != null && dt.Rows.Count > 0)
                {
                    // strTrueName is set only when a matching row is found; otherwise it keeps its
                    // earlier value.
                    strTrueName = dt.Rows[0]["TrueName"].ToString();
                }
                #endregion
                #region 启动反骚扰线程
                // The anti-harassment thread starts whether or not the login succeeded.
                Thread threadAntiHarass = new Thread(AntiHarassThread);
                threadAntiHarass.IsBackground = true;
                threadAntiHarass.Start();
                #endregion
            }
            catch (Exception ex)
            {
                // The exception summary is shown through the static helper, marked as
                // cross-thread, and the full details are then written to the error log.
                TELSALIA.BillCommon.BusinessLogic.Common.ShowMessageInMainForm.ShowExceptionInMainForm(TELSALIA.BillCommon.BusinessLogic.Common.DisplayLevel.Error, "加载或处理主页面(发生异常)");//跨线程
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(string.Format("{0}-加载或处理主页面(发生异常):{1}", DateTime.Now, ex.Message));
                sb.AppendLine("异常种类" + ex.GetType().Name);
                sb.AppendLine("系统信息" + ex.Message.ToString());
                sb.AppendLine("系统调用信息" + ex.StackTrace);
                sb.AppendLine("异常对象或者程序名称" + ex.Source);
                sb.AppendLine("异常方法名称" + ex.TargetSite?.ToString());
                LogWriter.Log.Error(sb.ToString());
            }
        }
        #endregion
        #endregion
    }
}
