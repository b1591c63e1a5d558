/*
 * Runs the main form's startup setup. It reads settings and license authorities and writes each
 * authority's status back to the settings store. Then, depending on the configured switch brand
 * and model, it builds extension caches or opens API, socket and stream sessions to that switch.
 * Most results go into static fields of helper classes such as SendToPBXCommon,
 * XWAttendantCommonMethod, DINSTARHttpRequest, YeastarPRequest and ItibiaTcpClient, which later
 * code reads. Most brand sections have their own try/catch, so a failure there is logged and the
 * next section still runs. It ends by starting the listener, data and forwarding threads and,
 * optionally, writing one zero-charge record per employee.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Media;
using System.Text;
using System.Windows.Forms;

using System.Threading;
using System.DirectoryServices;

using System.Net;
using System.Net.Sockets;
using System.Security.AccessControl;
using SerialPortDLL;
using Telnet;
using System.Web;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using MySql.Data.Types;

using PublicAccount;
using System.IO;
using NPinyin;
using TapiInterface;

using BillCommon.Properties;
using System.Xml;
using WMPLib;
using System.Text.RegularExpressions;


using System.Web.Services.Protocols;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.Models.CustomModel;
using TELSALIA.BillCommon.Models.DataModel;
using GS.LogLib;

using System.Security.Cryptography;

using BillCommon.IPOConfig2;
using GrandstreamInterface;
using Pager;
using BillCommon.AeonixUsersSEIService;
using Renci.SshNet;

namespace BillCommon
{
    /// <summary>
    /// 主界面（酒店系统也是使用该界面）
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// The steps run top to bottom and some depend on earlier ones. IsSIP is written before it
        /// is read back. CSCS and JGSJM are set before OMServer runs. The caches are filled before
        /// the worker threads start. The method is not built to run twice: events are added with
        /// +=, and the data and forwarding threads are created on every call.
        /// </summary>
        private void CustomFun()
        {
            //停复机控制
            _IsNightTrial = appConfigManager.GetModel("IsNightTrial");
            //停复机时间段
            _NightTrialTime = appConfigManager.GetModel("NightTrialTime");
            //停复机手动
            _NightTrialManually = appConfigManager.GetModel("NightTrialManually");
            //启动停复机
            StartTimerNightTrial("");

            //唤醒任务数据加载
            _WakeCacheRecords = wakeCacheRecordManager.GetModelList("");

            //主用户名
            msgUserName = appConfigManager.GetModel("MsgUserName");
            //密码
            msgPwd = appConfigManager.GetModel("MsgPassword");
            //短信签名
            msgSignName = appConfigManager.GetModel("MsgSignName");
            //呼入短信发送内容
            msgCallInContent = appConfigManager.GetModel("msgCallInContent");

            // Reused as the out target of the three TryParse calls below. A field is assigned only
            // when its setting parses, so a missing or non-numeric value leaves that field at
            // whatever it held before.
            decimal TryDecimal;

            //叫醒/请退/房态/迷你吧出现通道数
            if (decimal.TryParse(appConfigManager.GetModel("JXTDS"), out TryDecimal))
            {
                // For example, a JXTDS setting of "4" gives _JXTDS = 4, while "abc" or an empty
                // value fails TryParse and leaves _JXTDS unchanged.
                _JXTDS = TryDecimal;
            }
            // Same pattern as JXTDS. Only a parsable MNBTDS value replaces _MNBTDS.
            if (decimal.TryParse(appConfigManager.GetModel("MNBTDS"), out TryDecimal))
            {
                _MNBTDS = TryDecimal;
            }
            // Same pattern for YYXXTDS. Parsing uses decimal.TryParse with the current culture, so
            // the decimal separator follows the machine's locale.
            if (decimal.TryParse(appConfigManager.GetModel("YYXXTDS"), out TryDecimal))
            {
                _YYXXTDS = TryDecimal;
            }
            //是否拒接叫醒时遍历分机（默认为否）
            if (appConfigManager.GetModel("BMFCWJ") == "true")
            {
                _BMFCWJ = true;
            }

            //查询EmployeeDNAisle表，判断分机策略
            EmployeeDNAisle = new EmployeeManager().GetModelList(" ExtensionAisle>0 order by ExtensionAisle asc");
            // Stored as-is in a static field of CommPBXISDowngrade, so every reader of that class
            // sees the raw rule string from this setting.
            string extensionRegulate = appConfigManager.GetModel("ExtensionRegulate");
            //设置静态类CommPBXISDowngrade、静态赋值strRegulate RegularArithmetic DifferenceND
            CommPBXISDowngrade.strRegulate = extensionRegulate;

            // A separate rule string is kept for check-in/check-out, alongside strRegulate above.
            string extensionRegulate_CheckInOut = appConfigManager.GetModel("ExtensionRegulate_CheckInOut");
            //设置静态类CommPBXISDowngrade、静态赋值strRegulate_CheckInOut DifferenceND_CheckInOut
            CommPBXISDowngrade.strRegulate_CheckInOut = extensionRegulate_CheckInOut;
            //错误信息
            string error = "";
            //判断授权-是语音信箱
            isYYXX = authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.JDZJYYXX);
            __isYYXX = isYYXX;

            //授权判断，加入全局变量工具栏授权提示中
            bool isOpenDK = authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.TFJKZ);//停复机控制
            bool isBill = authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.JZJF);//集中计费
            bool isMWJBilloutput = authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.JDZJJFSC);//酒店中间件计费输出
            bool isCheckInOut = authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.JDZJRZTF);//酒店中间件入住退房
            bool isMWJWSD = authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.JDZJJXFTMNB);//酒店中间件叫醒房态迷你吧
            bool isMWJYYXX = authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.JDZJYYXX);//酒店中间件语音信箱
            bool isDXControl = authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.GJDX);//挂机短信
            bool isKHControl = authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.GJKHGL);
            bool isHostRecord = authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.SIPZJLY);//SIP中继录音
            // One AppConfig per authority. Each is filled in the if/else blocks that follow and
            // saved in its own Update call near the end of this section.
            AppConfig _AppConfig_TFJ = new AppConfig();
            AppConfig _AppConfig_JZJF = new AppConfig();
            AppConfig _AppConfig_JDZJJFSC = new AppConfig();
            AppConfig _AppConfig_JDZJRZTF = new AppConfig();
            AppConfig _AppConfig_JDZJJXFTMNB = new AppConfig();
            AppConfig _AppConfig_JDZJYYXX = new AppConfig();
            AppConfig _AppConfig_GJDX = new AppConfig();
            AppConfig _AppConfig_GJKHGL = new AppConfig();
            AppConfig _AppConfig_SIPZJLY = new AppConfig();

            if (isOpenDK)
            {
                _AppConfig_TFJ.ItemKey = "停复机控制";
                _AppConfig_TFJ.ItemValue = "已授权";
            }
            else
            {
                _AppConfig_TFJ.ItemKey = "停复机控制";
                _AppConfig_TFJ.ItemValue = "未授权";
            }
            if (isBill)
            {
                _AppConfig_JZJF.ItemKey = "集中计费";
                _AppConfig_JZJF.ItemValue = "已授权";
            }
            else
            {
                _AppConfig_JZJF.ItemKey = "集中计费";
                _AppConfig_JZJF.ItemValue = "未授权";
            }
            if (isMWJBilloutput)
            {
                _AppConfig_JDZJJFSC.ItemKey = "酒店中间件计费输出";
                _AppConfig_JDZJJFSC.ItemValue = "已授权";
            }
            else
            {
                _AppConfig_JDZJJFSC.ItemKey = "酒店中间件计费输出";
                _AppConfig_JDZJJFSC.ItemValue = "未授权";
            }
            // Besides recording the status row, this branch sets a static flag on
            // CommPBXISDowngrade, so the check-in/out authority also changes that class's
            // behaviour at run time.
            if (isCheckInOut)
            {
                CommPBXISDowngrade.isCheckInOut = true;
                _AppConfig_JDZJRZTF.ItemKey = "酒店中间件入住退房";
                _AppConfig_JDZJRZTF.ItemValue = "已授权";
            }
            else
            {
                CommPBXISDowngrade.isCheckInOut = false;
                _AppConfig_JDZJRZTF.ItemKey = "酒店中间件入住退房";
                _AppConfig_JDZJRZTF.ItemValue = "未授权";
            }
            if (isMWJWSD)
            {
                _AppConfig_JDZJJXFTMNB.ItemKey = "酒店中间件叫醒房态迷你吧";
                _AppConfig_JDZJJXFTMNB.ItemValue = "已授权";
            }
            else
            {
                _AppConfig_JDZJJXFTMNB.ItemKey = "酒店中间件叫醒房态迷你吧";
                _AppConfig_JDZJJXFTMNB.ItemValue = "未授权";
            }
            // Resets the instance field isYYXX from the same authority already read above, and
            // builds the status row for the voicemail feature.
            if (isMWJYYXX == true)
            {
                isYYXX = true;
                _AppConfig_JDZJYYXX.ItemKey = "酒店中间件语音信箱";
                _AppConfig_JDZJYYXX.ItemValue = "已授权";
            }
            else
            {
                isYYXX = false;
                _AppConfig_JDZJYYXX.ItemKey = "酒店中间件语音信箱";
                _AppConfig_JDZJYYXX.ItemValue = "未授权";
            }
            if (isDXControl == true)
            {
                _AppConfig_GJDX.ItemKey = "挂机短信";
                _AppConfig_GJDX.ItemValue = "已授权";
            }
            else
            {
                _AppConfig_GJDX.ItemKey = "挂机短信";
                _AppConfig_GJDX.ItemValue = "未授权";
            }
            if (isKHControl == true)
            {
                _AppConfig_GJKHGL.ItemKey = "挂机客户管理";
                _AppConfig_GJKHGL.ItemValue = "已授权";
            }
            else
            {
                _AppConfig_GJKHGL.ItemKey = "挂机客户管理";
                _AppConfig_GJKHGL.ItemValue = "未授权";
            }
            // This status row uses the key "IsRecordText" and depends on the HJZJSFJTData
            // authority. It is saved right away, before the other rows, and its Update result is
            // not checked.
            AppConfig _AppConfig_IsRecordText = new AppConfig();
            bool isOpenSwitchboard = authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.HJZJSFJTData);
            if (isOpenSwitchboard == true)
            {
                _AppConfig_IsRecordText.ItemKey = "IsRecordText";
                _AppConfig_IsRecordText.ItemValue = "已授权";
            }
            else
            {
                _AppConfig_IsRecordText.ItemKey = "IsRecordText";
                _AppConfig_IsRecordText.ItemValue = "未授权";
            }
            appConfigManager.Update(_AppConfig_IsRecordText, out error);
            // Subscribed with +=, so a second run of CustomFun would register
            // sendToWakePBXCommon_SetJXTDSEvent twice and the handler would run twice per event.
            sendToWakePBXCommon.SetJXTDSEvent += new Action<int>(sendToWakePBXCommon_SetJXTDSEvent);

            if (isHostRecord == true)
            {
                _AppConfig_SIPZJLY.ItemKey = "SIP中继录音";
                _AppConfig_SIPZJLY.ItemValue = "已授权";
            }
            else
            {
                _AppConfig_SIPZJLY.ItemKey = "SIP中继录音";
                _AppConfig_SIPZJLY.ItemValue = "未授权";
            }
            // error is cleared before each Update so a log line never shows a message left over
            // from an earlier write. A non-zero return from Update is treated as failure and
            // logged with that row's feature name.
            error = "";
            // Each save builds a new AppConfigManager rather than using the appConfigManager
            // field. All nine rows are attempted even if earlier ones fail.
            if (new AppConfigManager().Update(_AppConfig_TFJ, out error) != 0)
            {
                LogWriter.Log.Error(string.Format("向数据库写入停复机控制失败原因:{0}", error));
            }
            error = "";
            if (new AppConfigManager().Update(_AppConfig_JZJF, out error) != 0)
            {
                LogWriter.Log.Error(string.Format("向数据库写入集中计费失败原因:{0}", error));
            }
            error = "";
            if (new AppConfigManager().Update(_AppConfig_JDZJJFSC, out error) != 0)
            {
                LogWriter.Log.Error(string.Format("向数据库写入酒店中间件计费输出失败原因:{0}", error));
            }
            error = "";
            if (new AppConfigManager().Update(_AppConfig_GJDX, out error) != 0)
            {
                LogWriter.Log.Error(string.Format("向数据库写入挂机短信失败原因:{0}", error));
            }
            error = "";
            if (new AppConfigManager().Update(_AppConfig_JDZJRZTF, out error) != 0)
            {
                LogWriter.Log.Error(string.Format("向数据库写入酒店中间件入住退房失败原因:{0}", error));
            }
            error = "";
            if (new AppConfigManager().Update(_AppConfig_JDZJJXFTMNB, out error) != 0)
            {
                LogWriter.Log.Error(string.Format("向数据库写入酒店中间件叫醒房态迷你吧失败原因:{0}", error));
            }
            error = "";
            if (new AppConfigManager().Update(_AppConfig_JDZJYYXX, out error) != 0)
            {
                LogWriter.Log.Error(string.Format("向数据库写入酒店中间件语音信箱失败原因:{0}", error));
            }
            error = "";
            if (new AppConfigManager().Update(_AppConfig_GJKHGL, out error) != 0)
            {
                LogWriter.Log.Error(string.Format("向数据库写入挂机客户管理失败原因:{0}", error));
            }
            error = "";
            if (new AppConfigManager().Update(_AppConfig_SIPZJLY, out error) != 0)
            {
                LogWriter.Log.Error(string.Format("向数据库写入SIP中继录音失败原因:{0}", error));
            }
            //添加启动写文件-udp第三方接口
            InitFileUDPCOMOutput();
            try
            {
                //设置唤醒数据直接出入电视与酒店平台通讯
                if (isMWJWSD || isTrafficStation)
                {
                    string sendData;
                    // The sendData output is filled by the callee and not read afterwards.
                    sendToWakePBXCommon.SendToWakePBX("12345", "user_NewMorning", 0, out sendData, "");
                }
            }
            catch (Exception e) { }
            //设置话务功能码变化
            if (isTrafficStation)
            {
                // The three menu codes are sent one second apart. Together with groupExt, this
                // blocks the calling thread for at least three seconds when isTrafficStation is
                // true.
                sendToWakePBXCommon.setmenu("2", "");
                System.Threading.Thread.Sleep(1000);
                sendToWakePBXCommon.setmenu("3", "user_Busy");
                System.Threading.Thread.Sleep(1000);
                sendToWakePBXCommon.setmenu("25", "NewMorning");
                System.Threading.Thread.Sleep(1000);
                groupExt();
            }

            // Mirrors the SIP trunk recording authority as a display string, using the same two
            // values as the status rows.
            SIPRecording = isHostRecord ? "已授权" : "未授权";
            if (isHostRecord)
            {
                //设置等待音
                string BeepPath = CommMethod.GetConfigValue("BeepPath");
                // Only the file name without folder or extension is passed to the switch. For
                // example, a BeepPath ending in "tone.wav" sends "tone".
                if (!string.IsNullOrEmpty(BeepPath))
                {
                    string wavName = Path.GetFileNameWithoutExtension(BeepPath);
                    sendToWakePBXCommon.setmenuIPO("18", wavName);
                }
                _recordingCommonMethod = new RecordingCommonMethod();
                // The connection setting is split on commas, and only the first field is used. A
                // value with fewer than four fields leaves OMIPAddress as "", and that empty value
                // is still stored in the static field.
                var pbxConnection = CommMethod.GetConfigValue("WakePBXConnection");
                string OMIPAddress = "";
                var result = pbxConnection.Split(new char[] { ',' });

                if (result.Length >= 4)
                {
                    //OM服务器
                    OMIPAddress = result[0];
                }
                RecordingCommonMethod.OMIPAddress = OMIPAddress;

                RecordingCommonMethod._SSLTLS = CommMethod.GetConfigValue("SSLTLS");
                // Only the first column of the first row is used, as a drive letter. If the table
                // is null or empty, StorageHardDisk is not set here.
                var table = new LocalStorageManmager().Select("");
                if (table != null && table.Rows.Count > 0)
                {
                    string pan = table.Rows[0][0].ToString();
                    //录音文件夹
                    _recordingCommonMethod.StorageHardDisk = $@""+ pan + ":\\Record";
                    if (!Directory.Exists($@""+ pan+ ":\\Record"))
                    {
                        Directory.CreateDirectory($@""+ pan + ":\\Record");
                    }
                }


                // Communication is set up only after OMIPAddress, _SSLTLS and the storage folder
                // have been assigned above. The one-second pause comes before the next menu
                // command.
                _recordingCommonMethod.InitialCommunication();
                System.Threading.Thread.Sleep(1000);
                //录音铃音KEY15616，冲突 999
                sendToWakePBXCommon.setmenu("30", "user_blank2");

                // IsSIP is saved as "true" or "false" to match the recording authority. It is read
                // back from the store a few lines below.
                AppConfig _AppConfig_IsSIP = new AppConfig();
                _AppConfig_IsSIP.ItemKey = "IsSIP";
                _AppConfig_IsSIP.ItemValue = "true";
                appConfigManager.Update(_AppConfig_IsSIP, out error);
            }
            else
            {
                AppConfig _AppConfig_IsSIP = new AppConfig();
                _AppConfig_IsSIP.ItemKey = "IsSIP";
                _AppConfig_IsSIP.ItemValue = "false";
                appConfigManager.Update(_AppConfig_IsSIP, out error);
            }



            // Read back from the settings store, so the value reflects what the Update above
            // managed to save.
            IsSIP = appConfigManager.GetModel("IsSIP");
            ExhaledNum = appConfigManager.GetModel("ExhaledNum");
            IncomingParameter = appConfigManager.GetModel("IncomingParameter");

            string JGBMZ = appConfigManager.GetModel("JGBMZ");
            string PBXBMZ = appConfigManager.GetModel("PBXBMZ");

            // The two lists are split on semicolons. For example, "a;b" gives ["a","b"]. When a
            // setting is empty, its array keeps any value it had before.
            if (!string.IsNullOrEmpty(JGBMZ))
            {
                arrayJGBMZ = JGBMZ.Split(';');
            }
            if (!string.IsNullOrEmpty(PBXBMZ))
            {
                arrayPBXBMZ = PBXBMZ.Split(';');
            }

            //查删数(传统接口)
            string CFCS_Wineshop = appConfigManager.GetModel("CFCS_Wineshop");
            // Convert.ToInt32 throws FormatException on non-integer text. Nothing in this method
            // catches it, so a bad CFCS_Wineshop or JGSJ_Wineshop value would end CustomFun at
            // this point.
            if (!string.IsNullOrEmpty(CFCS_Wineshop))
            {
                //查删数
                CSCS = Convert.ToInt32(CFCS_Wineshop);
            }
            //叫请时间 单位秒(传统接口)
            string JGSJ_Wineshop = appConfigManager.GetModel("JGSJ_Wineshop");
            if (!string.IsNullOrEmpty(JGSJ_Wineshop))
            {
                // The same seconds value is copied into both JGSJM and OMJGSJM. Some brand
                // sections below may change CSCS and JGSJM again, but they never change OMJGSJM.
                JGSJM = Convert.ToInt32(JGSJ_Wineshop);
                OMJGSJM = Convert.ToInt32(JGSJ_Wineshop);
            }
            //OM初始化
            OMServer();
            //缓存手机信息
            MobilareaManager _ManageMobilearea = new MobilareaManager();
            // The cache loads below run in a fixed order. Each is followed by a status line
            // written at Error level, even when the load succeeds.
            _ManageMobilearea.GetMobileDic();
            LogWriter.Log.Error(string.Format("手机信息库正常"));
            //缓存座机信息
            TelephoneareaManager _ManageTelephonearea = new TelephoneareaManager();
            _ManageTelephonearea.GetTelphoneDic();
            LogWriter.Log.Error(string.Format("固话信息库正常"));

            //缓存运营商信息
            OperatorManager _ManageOperator = new OperatorManager();
            _ManageOperator.GetOperatorDic();
            LogWriter.Log.Error(string.Format("运营商信息正常"));

            //缓存计费方式
            chargeExternalManager.GetBillType();
            LogWriter.Log.Error(string.Format("计费方式正常"));

            //缓存预警信息
            this.GetReceiver();
            LogWriter.Log.Error(string.Format("预警信息正常"));

            //缓存话单过滤
            chargeExternalManager.GetBillFilter();
            LogWriter.Log.Error(string.Format("话单过滤正常"));

            //充值记录
            chargeExternalManager.GetRechargeLog();
            LogWriter.Log.Error(string.Format("员工预付费充值记录正常"));

            //缓存部门信息
            chargeExternalManager.GetDepartment("", "", "", "");
            // These setters give chargeExternalManager the bill-extension setting, the GDJF
            // authority and the Q setting, which it uses later when processing call records.
            chargeExternalManager.SetBillExtension(
                CommMethod.GetConfigValue("BillExtension"));//话单是否获取员工分机号
            chargeExternalManager.SetIsPhoneBill(
                authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.GDJF));
            chargeExternalManager.SetVoicemailTransferNum(
                CommMethod.GetConfigValue("Q")); //应急功能接通话务台的越权码
            LogWriter.Log.Error(string.Format("部门信息正常"));

            //启用分机号
            ChargeExternalManager.__Usingpbxs = usingpbxManager.GetModelList("");

            //计费-IPO缓存
            string IsTFJ = appConfigManager.GetModel("IsTFJ");
            // Uses the same JDZJRZTF authority as isCheckInOut, but as the string "true" or
            // "false" so it can be compared like the IsTFJ setting.
            string IsOpen = authorizedInfo.IsAuthority(Enums.AUTHORITYTYPE.JDZJRZTF) ? "true" : "false";
            string PBXConnection2 = appConfigManager.GetModel("PBXConnection");

            string PBXIP = "";
            int PBXPort = 0;
            string PBXUser = "";
            string PBXPwd = "";

            // PBXConnection is expected as "ip,port,user,password". For example,
            // "hostA|hostB,5000,u,p" gives PBXIP "hostA|hostB", PBXPort 5000, PBXUser "u" and
            // PBXPwd "p". With fewer than four fields, or no comma, all four keep their empty or
            // zero defaults.
            if (PBXConnection2.Length > 0 && PBXConnection2.Contains(","))
            {
                var result = PBXConnection2.Split(new char[] { ',' });

                if (result.Length >= 4)
                {
                    //中间件IP
                    PBXIP = result[0];
                    //端口
                    int.TryParse(result[1], out PBXPort);
                    //中间件账号
                    PBXUser = result[2];
                    //中间件密码
                    PBXPwd = result[3];
                }
            }
            var PBXBrand = appConfigManager.GetModel("TFJPBXBrand");//PBX品牌
            var PBXMode = appConfigManager.GetModel("TFJPBXMode");//PBX型号
            try
            {
                // Galdevia IP Office or S8100 only. The extension cache is built per IP, and both
                // dictionaries are rebuilt from empty on each start.
                if ((IsTFJ == "true" || IsOpen == "true") && PBXBrand == "Galdevia" && (PBXMode == "IP Office" || PBXMode == "S8100"))
                {
                    // PBXIP may list several units separated by '|'. Each unit is queried
                    // separately and keyed by its own address in both dictionaries.
                    var result = PBXIP.Split(new char[] { '|' });
                    SendToPBXCommon.dicIPOData = new Dictionary<string, List<IPOModel>>();
                    SendToPBXCommon.dicIPOGroupModel = new Dictionary<string, List<IPOGroupModel>>();
                    IPOfficeService service = new IPOfficeService();
                    if (service != null)
                    {
                        service.Url = Settings.Default.BillCommon_IPOConfig2_IPOfficeService;
                        foreach (var item in result)
                        {
                            List<IPOModel> listIPOModel = new List<IPOModel>();
                            List<IPOGroupModel> listIPOGroupModel = new List<IPOGroupModel>();
                            // IsMidSize decides which configuration call is used and is also saved
                            // on every user and group model built from that unit.
                            bool isMidSize = IsMidSize(item, service);

                            string xmlData = "";
                            if (isMidSize)
                            {
                                xmlData = service.GetSEUnitConfiguration(item, PBXPort, true, PBXUser, PBXPwd, "IPOfficeMMManager");
                            }
                            else
                            {
                                xmlData = service.GetUnitConfiguration(item, PBXPort, true, PBXUser, PBXPwd);
                            }

                            // When the returned configuration is empty, that unit gets no key in
                            // either dictionary. The loop then moves on to the next unit.
                            if (xmlData.Length > 0)
                            {
                                CommMethod.LogWriteFunc(PBXBrand + "-" + PBXMode, "缓存XML：" + xmlData, "停复机(CheckInOut)控制日志");

                                XmlDocument doc = new XmlDocument();
                                doc.LoadXml(xmlData);
                                IPOModel ipoModel;
                                IPOGroupModel ipoGroupModel;
                                // Only User elements that have an Extn child are cached, as
                                // extension number plus the Guid attribute.
                                XmlNodeList userList = doc.GetElementsByTagName("User");
                                foreach (XmlElement user in userList)
                                {
                                    if (user.GetElementsByTagName("Extn")[0] != null)
                                    {
                                        ipoModel = new IPOModel();
                                        ipoModel.ExtensionNum = user.GetElementsByTagName("Extn")[0].InnerText;
                                        ipoModel.Guid = user.GetAttribute("Guid");
                                        ipoModel.IsMidSize = isMidSize;
                                        listIPOModel.Add(ipoModel);
                                    }
                                }

                                //处理呼叫组
                                XmlNodeList userGroupList = doc.GetElementsByTagName("Group");
                                foreach (XmlElement Group in userGroupList)
                                {
                                    // Only Extn is checked for null. Name, VoicemailOn and Members
                                    // are read by index [0], so a group missing one of them
                                    // throws. The catch below then logs the error, and any
                                    // remaining units are not processed.
                                    if (Group.GetElementsByTagName("Extn")[0] != null)
                                    {
                                        ipoGroupModel = new IPOGroupModel();
                                        ipoGroupModel.ExtensionNum = Group.GetElementsByTagName("Extn")[0].InnerText;
                                        ipoGroupModel.Guid = Group.GetAttribute("Guid");
                                        ipoGroupModel.Name = Group.GetElementsByTagName("Name")[0].InnerText;
                                        ipoGroupModel.VoicemailOn = Group.GetElementsByTagName("VoicemailOn")[0].InnerText;
                                        ipoGroupModel.IsMidSize = isMidSize;

                                        List<GroupExt> listGroupExt = new List<GroupExt>();
                                        GroupExt groupExt;
                                        XmlNode extensionIds = Group.GetElementsByTagName("Members")[0];
                                        foreach (XmlElement ext in ((XmlElement)extensionIds).GetElementsByTagName("Member"))
                                        {
                                            groupExt = new GroupExt();
                                            groupExt.ExtensionNum = ext.GetAttribute("Extn");
                                            // Enabled is read from the group element, not the
                                            // member. Every member of a group therefore gets the
                                            // group's Enabled value.
                                            groupExt.Enabled = Group.GetElementsByTagName("Enabled")[0].InnerText;
                                            listGroupExt.Add(groupExt);
                                        }
                                        ipoGroupModel.GroupExts = listGroupExt;

                                        listIPOGroupModel.Add(ipoGroupModel);
                                    }
                                }

                                // Dictionary.Add throws on a repeated key. A PBXIP such as "a|a"
                                // therefore fails on the second unit, and the catch below logs it.
                                SendToPBXCommon.dicIPOData.Add(item, listIPOModel);
                                SendToPBXCommon.dicIPOGroupModel.Add(item, listIPOGroupModel);

                                LogWriter.Log.Error(string.Format("IPO缓存正常"));
                            }
                            else
                            {
                                LogWriter.Log.Error(string.Format("IPO缓存失败:xmlData为空"));
                            }
                        }
                    }
                    else
                    {
                        LogWriter.Log.Error(string.Format("IPO缓存失败:webservice为null"));
                    }

                }
                else if ((IsTFJ == "true" || IsOpen == "true") && PBXBrand == "Galdevia" && PBXMode == "IP Office(R11)")
                {
                    //读取Users集合 
                    IPOR11HttpCommon IPORRHTTPApp = new IPOR11HttpCommon();
                    // For this model, the cache is built by IPOR11HttpCommon from the raw PBXIP
                    // string, the port as text, the user and the password. PBXIP is not split
                    // here.
                    IPORRHTTPApp.SetCache(PBXIP, PBXPort.ToString(), PBXUser, PBXPwd);
                }
                else if ((IsTFJ == "true" || IsOpen == "true") && PBXBrand == "Tadiran" && PBXMode == "Aeonix")
                {
                    //capria系列webservice
                    SendToPBXCommon._usersSEI =
                        new UsersSEIClient();
                }
            }
            catch (Exception ex)
            {
                LogWriter.Log.Error("IPO缓存失败:" + ex.Message);
            }
            //迅时分机缓存
            try
            {
                // Unlike the other brand sections, this one depends only on IsTFJ, not on the
                // check-in/out authority.
                if (IsTFJ == "true" && PBXBrand == "迅时")
                {
                    var result = PBXIP.Split(new char[] { '|' });
                    List<string> listXunshH = null;
                    foreach (var item in result)
                    {
                        // A unit is cached only if it answers the ping and accepts the login.
                        // Otherwise its existing entry, if any, stays in dicNewRockData unchanged.
                        if (CommMethod.Ping(item) == true)
                        {
                            if (CommMethod.Connect(item, PBXUser, PBXPwd))
                            {
                                listXunshH = new List<string>();
                                // Both configuration reads, ids 4000 and 4020, add to the same
                                // list. The unit's entry therefore holds extensions from both.
                                string jsonData = CommMethod.GetHttp_Post(string.Format("method=gw.config.get&id=4000&pass={0}", PBXPwd), item, PBXPort);
                                CommMethod.GetExt(jsonData, listXunshH);

                                jsonData = CommMethod.GetHttp_Post(string.Format("method=gw.config.get&id=4020&pass={0}", PBXPwd), item, PBXPort);
                                CommMethod.GetExt(jsonData, listXunshH);
                                // dicNewRockData is not recreated here, so it is updated in place:
                                // a new address is added and an existing one is replaced.
                                if (!SendToPBXCommon.dicNewRockData.ContainsKey(item))
                                {
                                    SendToPBXCommon.dicNewRockData.Add(item, listXunshH);
                                }
                                else
                                {
                                    SendToPBXCommon.dicNewRockData[item] = listXunshH;
                                }
                            }
                        }
                    }

                    LogWriter.Log.Error(string.Format("迅时缓存正常"));
                }

                // This traffic-station cache sits in the same try as the branch above. An
                // exception there skips it, and the error is logged under that branch's message.
                if (isTrafficStation)
                {
                    //缓存通讯录
                    XWAttendantCommonMethod._dtContactslist = new ContactsListManager().GetDataTable("'' as RowNum_C,ID,UserName,ContactName,CompanyName,DepartmentName,JobTitle,OfficePhone,HomePhoneOne,HomePhoneTwo,MobilePhone,MobilePhoneTwo,MobilePhoneThree,MobilePhoneFour,PortraitureOne,PortraitureTwo,Mail,MobileEmail,WorkEmail,Address,Remarks,ReservedFile,ContactPinYin,DepartmentPinYin,JobTitlePinYin,ContactsDirectoryID", "");
                    ChargeExternalManager.__dtContactslist = XWAttendantCommonMethod._dtContactslist;

                    //缓存员工表
                    XWAttendantCommonMethod._listEmployees = employeeManager.GetModelList("");
                }
            }
            catch (Exception ex)
            {
                LogWriter.Log.Error("迅时缓存失败:" + ex.Message);
            }

            if (isTrafficStation)
            {
                _DisplayQueueNum = appConfigManager.GetModel("DisplayQueueNum");
            }
            try
            {
                // Runs for this brand when any of the listed features is active. The "SU系列-API"
                // model also triggers it on its own.
                if ((IsTFJ == "true" || IsOpen == "true" || isTrafficStation || isHostRecord || isMWJWSD || PBXMode == "SU系列-API") && PBXBrand == "星网锐捷")
                {
                    //话务台Local_IP地址
                    IPAddress localIP = Dns.GetHostAddresses(Dns.GetHostName())[0];
                    string WGIPAddress = CommMethod.GetConfigValue("WGIPAddress");

                    // When WGIPAddress is empty, the first address whose family is InterNetwork
                    // (IPv4) is used and written back to WGIPAddress. Later runs and the recording
                    // code below then read that saved value.
                    if (WGIPAddress.Length <= 0)//如果传过来的监听ip为空 则获取默认ip
                    {
                        foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                        {
                            if (_IPAddress.AddressFamily.ToString() == "InterNetwork")
                            {
                                localIP = _IPAddress;
                                break;
                            }
                        }
                        CommMethod.SetConfigValue("WGIPAddress", localIP.ToString());
                    }
                    else//否则按照界面配置的ip监听
                    {
                        // IPAddress.Parse throws on malformed text. The catch below logs it, and
                        // the rest of this brand's setup is skipped.
                        localIP = System.Net.IPAddress.Parse(WGIPAddress);
                    }

                    tcpServerControl.ReceiveEvent += XWAttendantCommonMethod.ReceiveEventControl;
                    //基于TCP端口的监听-SS1000接收话单
                    tcpServerControl.StartListen(localIP, Convert.ToInt32(TCPLocalPort + 1));
                    //通过接口开关录音
                    if (isHostRecord)
                    {
                        string ipAddress = CommMethod.GetConfigValue("WGIPAddress");
                        // Reads WGIPAddress again after the write above, so the recording helper
                        // gets the same address the TCP listener uses. If the text does not parse,
                        // IP is left as null.
                        System.Net.IPAddress.TryParse(ipAddress, out IPAddress IP);
                        XWRecordingCommonMethod._IPAddress = ipAddress;
                        XWRecordingCommonMethod._addr = IP;
                        XWRecordingCommonMethod._DefaultPath = appConfigManager.GetModel("ExhaledNum");
                        XWRecordingCommonMethod._IsInterstitialVoice = CommMethod.GetConfigValue("IsInterstitialVoice");
                        XWRecordingCommonMethod._RecordingDTMF = CommMethod.GetConfigValue("RecordingDTMF");
                        XWRecordingCommonMethod._RecordFileType = CommMethod.GetConfigValue("RecordFileType");


                        XWAttendantCommonMethod.EventTcpConnect += EventTcpConnect;
                    }
                    //缓存通讯录
                    XWAttendantCommonMethod._dtContactslist = new ContactsListManager().GetDataTable("'' as RowNum_C,ID,UserName,ContactName,CompanyName,DepartmentName,JobTitle,OfficePhone,HomePhoneOne,HomePhoneTwo,MobilePhone,MobilePhoneTwo,MobilePhoneThree,MobilePhoneFour,PortraitureOne,PortraitureTwo,Mail,MobileEmail,WorkEmail,Address,Remarks,ReservedFile,ContactPinYin,DepartmentPinYin,JobTitlePinYin,ContactsDirectoryID", "");
                    ChargeExternalManager.__dtContactslist = XWAttendantCommonMethod._dtContactslist;
                    //缓存员工表
                    XWAttendantCommonMethod._listEmployees = employeeManager.GetModelList("");


                    // Writes CFCS_Wineshop 3 and JGSJ_Wineshop 300 to the settings store and sets
                    // XWAttendantCommonMethod._CSCS to 3. The form's CSCS and JGSJM fields keep
                    // the values read earlier until the next start.
                    if (isMWJWSD)
                    {
                        AppConfig _AppConfig1 = new AppConfig();
                        _AppConfig1.ItemKey = "CFCS_Wineshop";
                        _AppConfig1.ItemValue = "3";

                        appConfigManager.Update(_AppConfig1, out error);

                        _AppConfig1 = new AppConfig();
                        _AppConfig1.ItemKey = "JGSJ_Wineshop";
                        _AppConfig1.ItemValue = "300";

                        appConfigManager.Update(_AppConfig1, out error);


                        XWAttendantCommonMethod._CSCS = 3;

                        // Raw call records are routed to ProcessOriginRecord only when usingPbxAll
                        // exists. Otherwise the minibar and wake events are still hooked.
                        if (usingPbxAll != null)
                        {
                            usingPbxAll.CommuInterface.GetOriginBillRecordEvent += XWAttendantCommonMethod.ProcessOriginRecord;
                        }
                        XWAttendantCommonMethod._comingnum = CommMethod.GetConfigValue("comingnum");

                        XWAttendantCommonMethod.MNBDelegateEvent += new XWAttendantCommonMethod.MNBDelegate(MNBMethod);
                        XWAttendantCommonMethod.EventWakeResult += DealwithGetWakeResult;

                    }
                    _EffectiveSetup = appConfigManager.GetModel("EffectiveSetup");
                    //创建认证连接线程
                    System.Uri requestUri = new System.Uri(
                        $"http://{PBXIP}:{PBXPort}/papi/v1/authentication");

                    // Digest-authenticated client stored in _req. The worker threads below read
                    // its Session, User, IpOrPort and IsSuccess.
                    _req = new DigestHttpWebRequest(PBXUser, PBXPwd);
                    _req.IsPrintLog = (appConfigManager.GetModel("IsPrintLog") == "true");
                    _req.IpOrPort = PBXIP + ":" + PBXPort.ToString();
                    string Result = _req.HttpRequest(_req, requestUri);
                    _req.IsSuccess = false;
                    // An empty reply or a reply containing "true" counts as a successful login.
                    // Anything else leaves IsSuccess false and starts no threads.
                    if (Result.Length <= 0 || Result.Contains("true"))
                    {
                        // The session id is a random 50-character string. It is sent as dialog_id
                        // in the stream request, and both subscriptions ask for a 600-second
                        // expiry.
                        _req.Session = CommMethod.GetRandomString(50);
                        System.Threading.Thread.Sleep(100);
                        string body = "{\"dialog_id\":\"" + _req.Session + "\",\"login_name\":\"" + _req.User + "\", \"expire_time\":\"600\"}";
                        string HttpResult = _req.HttpPost("http://" + _req.IpOrPort + "/papi/v1/call/open_stream", body);
                        //绑定端口监听
                        string WGPort = CommMethod.GetConfigValue("WGPort");
                        System.Threading.Thread.Sleep(100);
                        body = "{\"event_type\":\"all\",\"expire\":\"600\",\"port\":\"" + WGPort + "\",\"ext_id\":\"\",\"queue_id\":\"\"}";
                        HttpResult = _req.HttpPost("http://" + _req.IpOrPort + "/papi/v1/event_subscribe", body);

                        // IsSuccess is set to true after both posts no matter what they returned.
                        // HttpResult is not checked.
                        _req.IsSuccess = true;
                        //创建http流连接
                        streamThread = new Thread(new ThreadStart(XWAttendantCommonMethod.StreamConnect));
                        streamThread.Start();
                        if (isTrafficStation || isHostRecord || isMWJWSD)
                        {
                            tcpThread = new Thread(new ThreadStart(XWAttendantCommonMethod.TcpConnect));
                            tcpThread.Start();
                        }
                        if (isTrafficStation)
                        {
                            dayNightServiceThread = new Thread(new ThreadStart(XWAttendantCommonMethod.DayNightServiceConnect));
                            dayNightServiceThread.Start();

                            //关于话务员用的用户监听挂断或产生的事件需要拦截
                            parkcallThread = new Thread(new ThreadStart(XWAttendantCommonMethod.ParkcallConnect));
                            parkcallThread.Start();
                        }
                        //cdr_callback状态子服务
                        cdr_callbackThread = new Thread(new ThreadStart(XWAttendantCommonMethod.cdr_callbackConnect));
                        cdr_callbackThread.Start();

                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Log.Error("星网锐捷缓存失败:" + ex.Message);

            }
            try
            {
                if ((IsTFJ == "true" || IsOpen == "true" || isTrafficStation || isHostRecord || isMWJWSD) && PBXBrand == "鼎信通达" && PBXMode == "UC")
                {
                    //订阅话单
                    usingPbxAll.CommuInterface.GetOriginBillRecordEvent += CommuInterface_GetOriginBillRecordEvent;
                    DINSTARHttpRequest._ipaddress = PBXIP;
                    DINSTARHttpRequest._password = PBXPwd;
                    // A login result of "-1" is shown as an error in the main form, but extension
                    // and tone synchronisation below still run.
                    if (DINSTARHttpRequest.Login() == "-1")
                    {
                        ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Error, "中间件→交换机:API接口登录失败");
                    }
                    //分机同步
                    DINSTARHttpRequest.GetExtensions();
                    DINSTARHttpRequest.GetToneJsons();
                    if (isMWJWSD)
                    {
                        //应用配置喜讯系列计费输出 话单查删数和查删时间都为3
                        JGSJ_Wineshop = appConfigManager.GetModel("JGSJ_Wineshop");
                        // Only an exact value of "180" is rewritten. Both settings and the CSCS
                        // and JGSJM fields become 3. Any other value is left as it is.
                        if (!string.IsNullOrEmpty(JGSJ_Wineshop) && JGSJ_Wineshop == "180")
                        {
                            AppConfig _AppConfig1 = new AppConfig();
                            _AppConfig1.ItemKey = "CFCS_Wineshop";
                            _AppConfig1.ItemValue = "3";

                            appConfigManager.Update(_AppConfig1, out error);

                            _AppConfig1 = new AppConfig();
                            _AppConfig1.ItemKey = "JGSJ_Wineshop";
                            _AppConfig1.ItemValue = "3";

                            appConfigManager.Update(_AppConfig1, out error);

                            CSCS = 3;
                            JGSJM = 3;

                        }
                        //字符串 设置 number、url、json，url 地址后面添加分离码
                        string comingnum = CommMethod.GetConfigValue("comingnum");
                        DINSTARHttpRequest._comingnum = comingnum;
                        string voicemailcomingnum = CommMethod.GetConfigValue("voicemailcomingnum");
                        DINSTARHttpRequest._mnbnum = voicemailcomingnum;
                        if (usingPbxAll != null)
                        {
                            // Both payloads point the switch at usingPbxAll.CommuParamString. One
                            // is for the room-status number and one for the minibar number.
                            string jsonString = "{\"number\":\"" + comingnum + "\",\"url\":\"" + usingPbxAll.CommuParamString + "\",\"json\":\"on\"}";
                            string jsonString1 = "{\"number\":\"" + voicemailcomingnum + "\",\"url\":\"" + usingPbxAll.CommuParamString + "\",\"json\":\"on\"}";
                            //话务功能码设置
                            string result = DINSTARHttpRequest.Request("/api_v2/roomstatus/edit", "POST", jsonString, "1");
                            string result1 = DINSTARHttpRequest.Request("/api_v2/minibar/edit", "POST", jsonString1, "1");

                            // Changes are applied only when the room-status edit reply contains
                            // "succ". The minibar reply is not checked.
                            if (result.Contains("succ"))
                            {
                                //话务功能编辑完成
                                DINSTARHttpRequest.Request("/api_v2/apply_changes", "GET", "", "1");
                            }
                        }
                    }
                    // The HTTP listener and the two status threads start for traffic-station or
                    // recording use. The recording listener and TCP event hook below need
                    // recording on.
                    if (isTrafficStation || isHostRecord)
                    {
                        //创建http监听 带认证的HTTP监听
                        DINSTARAttendantCommonMethod.HttpListerner(appConfigManager.GetModel("DINSTARHttpListenerURL"));
                        //创建DINSTHAR日夜服务子服务
                        dayNightServiceThread = new Thread(new ThreadStart(DINSTARAttendantCommonMethod.DayNightServiceConnect));
                        dayNightServiceThread.Start();

                        //创建DINSTHAR发送当前的呼叫状态子服务
                        sendCurrentCallStatusThread = new Thread(new ThreadStart(DINSTARAttendantCommonMethod.SendCurrentCallStatusThread));
                        sendCurrentCallStatusThread.Start();
                    }
                    if (isHostRecord == true)
                    {
                        DINSTARRecordingCommonMethod.HttpListerner(CommMethod.GetConfigValue("RecordInsistCode"));
                        DINSTARRecordingCommonMethod._RecordFileType = CommMethod.GetConfigValue("RecordFileType");
                        DINSTARAttendantCommonMethod.EventTcpConnect += EventTcpConnect;
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Log.Error("鼎信通达缓存失败:" + ex.Message);

            }
            try
            {
                ////yeastarP服务
                if (((IsTFJ == "true" || IsOpen == "true") || isTrafficStation || isHostRecord || isMWJWSD) && PBXBrand == "Yeastar" && PBXMode == "P")
                {
                    // The address is stored as "ip:port", and TLS 1.2 is set before the token
                    // request. The token reply is deserialized into get_token, which the refresh
                    // thread and later calls use.
                    YeastarPRequest._ipaddress = PBXIP + ":" + PBXPort;
                    YeastarPRequest._username = PBXUser;
                    YeastarPRequest._password = PBXPwd;
                    YeastarPRequest._STls = "Tls12";
                    string json = YeastarPRequest.Request("/get_token", "POST", "{\"username\":\"" + PBXUser + "\",\"password\":\"" + PBXPwd + "\"}", true);
                    get_token _get_token = Newtonsoft.Json.JsonConvert.DeserializeObject<get_token>(json);
                    YeastarPRequest._get_token = _get_token;
                    //状态子服务
                    refresh_tokenThread = new Thread(new ThreadStart(YeastarPRequest.Refresh_tokenConnect));
                    refresh_tokenThread.Start();
                    // Same rule as the section above: only a stored value of exactly "180" is
                    // changed to 3, together with CFCS_Wineshop and the CSCS and JGSJM fields.
                    if (isMWJWSD)
                    {
                        //应用配置喜讯系列计费输出 话单查删数和查删时间都为3
                        JGSJ_Wineshop = appConfigManager.GetModel("JGSJ_Wineshop");
                        if (!string.IsNullOrEmpty(JGSJ_Wineshop) && JGSJ_Wineshop == "180")
                        {
                            AppConfig _AppConfig1 = new AppConfig();
                            _AppConfig1.ItemKey = "CFCS_Wineshop";
                            _AppConfig1.ItemValue = "3";

                            appConfigManager.Update(_AppConfig1, out error);

                            _AppConfig1 = new AppConfig();
                            _AppConfig1.ItemKey = "JGSJ_Wineshop";
                            _AppConfig1.ItemValue = "3";

                            appConfigManager.Update(_AppConfig1, out error);

                            CSCS = 3;
                            JGSJM = 3;

                        }
                    }
                    // The queue lookup and websocket run only when a token was obtained. The
                    // websocket URL carries the access token as a query parameter.
                    if (isTrafficStation && YeastarPRequest._get_token != null)
                    {
                        json = YeastarPRequest.Request("/queue/search?access_token&search_value=" + appConfigManager.GetModel("SIPServiceNumber"), "GET", "", true);

                        YeastarPAttendantCommonMethod._queue_Info = Newtonsoft.Json.JsonConvert.DeserializeObject<Queue_info>(json);

                        YeastarPAttendantCommonMethod._url = "wss://" + PBXIP + ":" + PBXPort + "/openapi/v1.0/subscribe?access_token=" + YeastarPRequest._get_token.access_token;
                        YeastarPAttendantCommonMethod.WebsocketClient();
                        //创建日夜服务子服务
                        dayNightServiceThread = new Thread(new ThreadStart(YeastarPAttendantCommonMethod.DayNightServiceConnect));
                        dayNightServiceThread.Start();

                        YeastarPAttendantCommonMethod._DTMFEvent += YeastarFTMNB;
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Log.Error("Yeastar-P系列缓存失败:" + ex.Message);

            }
            try
            {
                //网经OfficeTenTcp服务attendantApp
                if ((IsTFJ == "true" || IsOpen == "true" || isTrafficStation || isHostRecord || isMWJWSD || PBXMode == "OfficeTen") && PBXBrand == "网经")
                {
                    ItibiaTcpClient._IpAddress = PBXIP;
                    ItibiaTcpClient._Port = PBXPort;
                    ItibiaTcpClient._accountName = PBXUser;
                    ItibiaTcpClient._password = PBXPwd;
                    // Connect and login run only when IP, user and password are all non-empty.
                    // Otherwise only the static fields are set.
                    if (PBXIP.Length > 0 && PBXUser.Length > 0 && PBXPwd.Length > 0)
                    {
                        ItibiaTcpClient.TCPConnect();
                        //发送认证
                        if (ItibiaTcpClient.tcpClient_New != null)
                        {
                            // The login is a header-style text message with CRLF after each line.
                            // The extra CRLF after Password marks the end of the message.
                            StringBuilder Data = new StringBuilder();
                            Data.Append("ServiceType: PMS\r\n");
                            Data.Append("Action: UserLogin\r\n");
                            Data.Append("SeqID: 123456\r\n");
                            Data.Append("CallMethod: Account\r\n");
                            Data.AppendFormat("User: {0}\r\n", PBXUser);
                            Data.AppendFormat("Password: {0}\r\n\r\n", PBXPwd);
                            ItibiaTcpClient.Send(Data.ToString());
                            //msg<>message ret<return code>0-成功 exdata<message>成功

                        }

                        if (isMWJWSD)
                        {
                            //应用配置喜讯系列计费输出 话单查删数和查删时间都为3
                            JGSJ_Wineshop = appConfigManager.GetModel("JGSJ_Wineshop");
                            // Here "180" becomes 3 for CFCS_Wineshop but 5 for JGSJ_Wineshop, and
                            // CSCS and JGSJM are set to match.
                            if (!string.IsNullOrEmpty(JGSJ_Wineshop) && JGSJ_Wineshop == "180")
                            {
                                AppConfig _AppConfig1 = new AppConfig();
                                _AppConfig1.ItemKey = "CFCS_Wineshop";
                                _AppConfig1.ItemValue = "3";

                                appConfigManager.Update(_AppConfig1, out error);

                                _AppConfig1 = new AppConfig();
                                _AppConfig1.ItemKey = "JGSJ_Wineshop";
                                _AppConfig1.ItemValue = "5";

                                appConfigManager.Update(_AppConfig1, out error);

                                CSCS = 3;
                                JGSJM = 5;
                            }
                            ItibiaTcpClient._EventMNBMethod += new Action<string, string, string>(MNBMethod);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Log.Error("网经缓存失败:" + ex.Message);
            }

            // This section is not inside a try, so an exception from the UMERequest constructor
            // would end CustomFun before the threads below start.
            if ((IsTFJ == "true" || IsOpen == "true" || isTrafficStation || isHostRecord || isMWJWSD) && PBXBrand == "亿联" && PBXMode == "UME")
            {
                _uMERequest = new UMERequest("https://" + PBXIP + (PBXPort == 0 ? "" : ":" + PBXPort), PBXUser, PBXPwd, "Tls12");
            }

            rcdID = CommMethod.GetConfigValue("rcdID"); //自动分离功能新加等级

            //1、开启1个线程监听数据
            if (autoConnectThread == null)
            {
                //监听线程
                autoConnectThread = new Thread(new ThreadStart(AutoConnect));
                autoConnectThread.Name = "Incept Thread";
                autoConnectThread.IsBackground = true;
                autoConnectThread.Start();
            }

            //数据处理线程
            Thread dataThread = new Thread(new ThreadStart(DataConnect));
            // All three threads are background threads, so they do not keep the process alive
            // after the form closes.
            dataThread.Name = "Data Thread";
            dataThread.IsBackground = true;
            dataThread.Start();

            //转发到OM线程
            Thread sendOMThread = new Thread(new ThreadStart(SendToOMConnect));
            sendOMThread.Name = "SendToOM Thread";
            sendOMThread.IsBackground = true;
            sendOMThread.Start();

            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            tspbInitialize.Visible = false;

            // Only the exact string "true" turns this on. It then adds one record per employee,
            // every time the method runs.
            string isMonthlyRent = CommMethod.GetConfigValue("isMonthlyRent");
            //如果是粉规定,需要为每个员工（内线）生成话单
            if (isMonthlyRent == "true")
            {
                CallrecordManager callrecordBll = new CallrecordManager();
                List<Employee> emList = employeeManager.GetModelList("");
                List<Department> listDepartment = new DepartmentManager().GetModelList("");
                CallRecord callrecordList;
                Department department;
                foreach (Employee item in emList)
                {
                    // Each employee becomes a zero-charge internal record dated now, with count 1
                    // and all times "00:00:00".
                    callrecordList = new CallRecord();
                    callrecordList.EmployeeID = item.EmployeeID;
                    callrecordList.DepartmentID = item.DepartmentID;
                    callrecordList.ExtensionNum = item.ExtensionNum;
                    callrecordList.EmployeeName = item.EmployeeName;
                    // The department name is filled only when a matching DepartmentID exists.
                    // Otherwise it stays unset.
                    department = listDepartment.Find(d => d.DepartmentID == item.DepartmentID);
                    if (department != null)
                    {
                        callrecordList.DepartmentName = department.DepartmentName;
                    }
                    callrecordList.CallDate = System.DateTime.Now;
                    callrecordList.TelephoneTrafficType = "其它";
                    callrecordList.CallDirection = "内线";
                    callrecordList.Count = 1;
                    callrecordList.Charge = 0;
                    callrecordList.CallDuration = "00:00:00";
                    callrecordList.StartTime = "00:00:00";
                    callrecordList.EndTime = "00:00:00";
                    callrecordList.TrunkNum = "";
                    callrecordList.CallType = "普通"; //通常为普通
                    // The rent figures are stored in the PBXBrand and PBXModel fields: the
                    // employee's own MonthlyRent and the department total.
                    callrecordList.PBXBrand = item.MonthlyRent.ToString();
                    // The employee is always in its own department's list, so the list is never
                    // empty. For example, department rents 10 and 20 give PBXModel "30" on both
                    // employees' records.
                    var _listEmp = emList.FindAll(em => em.DepartmentID == item.DepartmentID);
                    if (_listEmp != null && _listEmp.Count > 0)
                        callrecordList.PBXModel = _listEmp.Sum(em => em.MonthlyRent).ToString();
                    else
                        callrecordList.PBXModel = "0";
                    string err = "";
                    // The outcome of each Add_Count call goes only into err, which is not checked.
                    // One failed write does not stop the remaining employees.
                    callrecordBll.Add_Count(callrecordList, listDepartment, out err);
                }
            }
        }

    }
}
