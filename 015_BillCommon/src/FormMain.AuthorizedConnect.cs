/*
 * Runs the main form's background loops and the event hook for incoming call records, and all of
 * them share its fields. AuthorizedConnect runs forever and sleeps a minute per pass. On each pass
 * it can rotate the extract password on a schedule, queue a low-balance SMS warning at most once a
 * day, restart the process at a set minute, and restore extension grades on one day of the month.
 * AutoConnect polls every second to log a warning when ReceiveTime has gone stale, and mirrors an
 * FTP folder through DownFtpDir. GetReceiver loads the thresholds and receivers these loops read,
 * with -1 meaning off. chargeExternalManager_ChargeCalculateEvent, wired up by CompleteFun, resets
 * ReceiveTime, updates the UI and queues each record into bufferPool.
 */
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.DataModel;
using GS.LogLib.LogWriter;
using Newtonsoft.Json;
using SafeNetAuthorized;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Xml;
using MControlPoolPage;

namespace BillCommon
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// 后台定时线程：更换提取密码、短信余额预警、定时重启、恢复分机等级
        /// </summary>
        private void AuthorizedConnect()
        {
            // Read once, before the loop starts, so a changed IsMsgOpen setting only takes effect
            // when this thread starts again; lowercasing lets "True" and "TRUE" match "true".
            string IsMsgOpen = appConfigManager.GetModel("IsMsgOpen").ToLower();
            while (true)
            {
                // The sleep comes first, so the first pass runs one minute after the thread
                // starts; the restart checks below compare against an exact "HH:mm", so they rely
                // on this roughly one-minute cadence to land inside the configured minute.
                Thread.Sleep(1000 * 60);//1min
                if (_isjdzjjmnb == true)
                {
                    // The wake cache list is reloaded each minute, and only while _isjdzjjmnb is
                    // true.
                    _WakeCacheRecords = wakeCacheRecordManager.GetModelList("");
                }
                //检测替换本地配置
                try
                {
                    // An empty _ReplaceDateTime turns password rotation off; Convert.ToDateTime
                    // throws on an unparsable value, and the catch below logs it while the loop
                    // carries on.
                    if (_ReplaceDateTime.Length > 0)
                    {
                        DateTime dtnow = DateTime.Now;
                        if (dtnow > Convert.ToDateTime(_ReplaceDateTime))
                        {
                            // Each cycle moves the next run to 06:00 of a later day; for example,
                            // a pass at 06:30 under "每天" gives 06:00 the next day, and under "每周"
                            // gives 06:00 seven days later. With any other cycle text the stored
                            // time stays in the past, so this block runs again on the next pass.
                            if (_ReplaceCycle == "每天")
                            {
                                _ReplaceDateTime = dtnow.AddDays(1).ToString("yyyy-MM-dd 06:00:00");   //如果当前时间大于更新执行时间则直接更换执行时间
                            }
                            else if (_ReplaceCycle == "每周")
                            {
                                _ReplaceDateTime = dtnow.AddDays(7).ToString("yyyy-MM-dd 06:00:00");
                            }
                            else if (_ReplaceCycle == "每月")
                            {
                                // AddMonths(1) with the "yyyy-MM-01" format gives the first day
                                // of the next month at 06:00.
                                _ReplaceDateTime = dtnow.AddMonths(1).ToString("yyyy-MM-01 06:00:00");
                            }
                            // The next run time is saved before the new password, and the Update
                            // results are not checked, so a failed save is not reported here.
                            string error = "";
                            AppConfig item = new AppConfig();
                            item.ItemKey = "ReplaceDateTime";
                            item.ItemValue = _ReplaceDateTime;
                            appConfigManager.Update(item, out error);
                            item = new AppConfig();
                            item.ItemKey = "ExtractPassword";
                            // A new seven-character random string from CommMethod.GetRandomString
                            // is stored as ExtractPassword.
                            item.ItemValue = CommMethod.GetRandomString(7, true, true, true, false, "");
                            appConfigManager.Update(item, out error);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.Log.Error("AuthorizedConnect:方法错误 " + ex.Message);
                }
                try
                {
                    if (IsMsgOpen == "true")
                    {
                        // GetReceiver sets GJDXSurplus to -1 unless an enabled type-4 warning
                        // exists, so -1 skips the balance check.
                        if (GJDXSurplus != -1)
                        {
                            // GJDXTIME holds the date of the last queued warning. Once a warning
                            // is queued the balance is not fetched again that day, but while the
                            // balance stays above the threshold it is fetched on every pass.
                            if (CommMethod.GetConfigValue("GJDXTIME") != DateTime.Now.ToString("yyyy-MM-dd"))
                            {
                                //获取余额
                                XmlDocument balanceDoc = new XmlDocument();
                                // With no resolver, LoadXml does not fetch any external DTDs or
                                // entities named in the response.
                                balanceDoc.XmlResolver = null;
                                balanceDoc.LoadXml(GetBlanace("行业短信业务", msgUserName, msgPwd));
                                // GetBlanace always answers in the shape response/balance/value
                                // for SMSType "1" and for unknown types; if the node is missing,
                                // no warning is raised.
                                XmlNode balanceNode = balanceDoc.SelectSingleNode("response/balance/value");
                                if (balanceNode != null)
                                {
                                    string Balane = balanceNode.InnerText;
                                    decimal isyue = 0;
                                    if (decimal.TryParse(Balane, out isyue))
                                    {
                                        int num = 0;
                                        string SMSType = CommMethod.GetConfigValue("SMSType");
                                        // SMSType "0" treats the balance as money and divides it
                                        // by the unit price in SMSNumber, rounding half away from
                                        // zero. For example, 25.50 / 0.05 gives 510 messages, and
                                        // 12.5 rounds to 13. A zero price throws
                                        // DivideByZeroException, which the catch below logs. A
                                        // price that does not parse leaves num at 0.
                                        if (SMSType == "0")
                                        {
                                            decimal dj = 0;
                                            if (decimal.TryParse(CommMethod.GetConfigValue("SMSNumber"), out dj))
                                            {
                                                num = (int)decimal.Round(isyue / dj, 0, MidpointRounding.AwayFromZero);
                                            }
                                        }
                                        else if (SMSType == "1")
                                        {
                                            // SMSType "1" treats the balance as a message count; a
                                            // value that is not an integer leaves num at 0.
                                            int.TryParse(Balane, out num);
                                        }
                                        // The test is inclusive, so a count equal to the threshold
                                        // already warns, and num = 0 warns for any threshold of
                                        // zero or more.
                                        if (num <= GJDXSurplus)
                                        {
                                            // Warning record 4 supplies the subject and the
                                            // content template; if it is missing, GJDXTIME is not
                                            // set and the check repeats on the next pass.
                                            Warninginfo warninginfomode = new WarninginfoManager().GetModel(4);
                                            if (warninginfomode != null)
                                            {
                                                // The date is stored before the log is added, so a
                                                // failed Add still stops further warnings for the
                                                // rest of the day.
                                                CommMethod.SetConfigValue("GJDXTIME", DateTime.Now.ToString("yyyy-MM-dd"));
                                                GoodbyeSMSWarningLog log = new GoodbyeSMSWarningLog();
                                                log.Receiver = strReceiver4;
                                                log.ReceiveEmail = strReceiveEmail4;
                                                log.SendTime = DateTime.Now;
                                                log.ReceiveObjects = strReceiver4;
                                                log.SendSubject = warninginfomode.Subject;
                                                // The placeholder "[剩余条数]" in the template is
                                                // replaced by the computed message count.
                                                log.SendContent = warninginfomode.Content.Replace("[剩余条数]", num.ToString());
                                                log.ExamineUser = "";
                                                log.ExamineContent = "";
                                                // New warning rows start with IsSend and UploadState
                                                // both at 0.
                                                log.IsSend = 0;
                                                log.UploadState = 0;
                                                log.SubfieldID = MACAddress;
                                                if (usingPbxAll != null)
                                                {
                                                    log.PBXBrand = usingPbxAll.Brand;
                                                    log.PBXModel = usingPbxAll.Model;
                                                }
                                                string errorTip = "";
                                                goodbyeSMSWarningLogManager.Add(log, out errorTip);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (authorizedInfo == null)
                    {
                        authorizedInfo = new AuthorizedInfo();
                    }
                    string IsDayOfWeek = CommMethod.GetConfigValue("IsDayOfWeek");
                    string timeval = "";
                    string AutomaticLogin = CommMethod.GetConfigValue("AutomaticLogin");
                    // IsDayOfWeek may hold "flag|HH:mm", for example "true|04:30". That value
                    // gives a restart at 04:30 when AutomaticLogin is "true", and only on Sunday
                    // (DayOfWeek 0). Without "|", only the fixed 03:15 check below applies, and
                    // the whole value is used as the flag.
                    if (IsDayOfWeek.Contains("|"))
                    {
                        timeval = IsDayOfWeek.Split('|')[1];
                        IsDayOfWeek = IsDayOfWeek.Split('|')[0];
                        if (DateTime.Now.ToString("HH:mm") == timeval && AutomaticLogin == "true")
                        {
                            if (IsDayOfWeek == "true" && (int)DateTime.Now.DayOfWeek != 0)
                            {
                                // continue skips the rest of this pass, including the
                                // grade-restore block, and goes back to the one-minute sleep.
                                continue;
                            }
                            // A new instance of the same executable is started before the current
                            // process is killed, so a copy of the program stays running through
                            // the restart.
                            ProcessStartInfo startInfo = new ProcessStartInfo(Assembly.GetExecutingAssembly().Location);
                            System.Diagnostics.Process process = new System.Diagnostics.Process();
                            process.StartInfo = startInfo;
                            process.Start();
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                        }
                    }
                    // This fixed 03:15 restart applies in addition to any configured time, with
                    // the same Sunday-only flag.
                    if (DateTime.Now.ToString("HH:mm") == "03:15" && AutomaticLogin == "true")
                    {
                        if (IsDayOfWeek == "true" && (int)DateTime.Now.DayOfWeek != 0)
                        {
                            continue;
                        }
                        ProcessStartInfo startInfo = new ProcessStartInfo(Assembly.GetExecutingAssembly().Location);
                        System.Diagnostics.Process process = new System.Diagnostics.Process();
                        process.StartInfo = startInfo;
                        process.Start();
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.Log.Error("AuthorizedConnect:方法错误 " + ex.Message);
                }
                try
                {
                    // Warning record 0 gives BalanceDay, a day of the month; the restore runs on
                    // every pass during that day.
                    Warninginfo item = warningInfoManager.GetModel(0);
                    if (item != null)
                    {
                        if (item.BalanceDay == DateTime.Now.Day)
                        {
                            // Only employees flagged ISDowngrade=1 are candidates.
                            List<Employee> EmpList = employeeManager.GetModelList("ISDowngrade=1");
                            string erroEmp = "";
                            foreach (Employee emp in EmpList)
                            {
                                // Each extension's current grade is kept under the config key
                                // "<extension>(PBX-ExtensionNum)", for example
                                // "8001(PBX-ExtensionNum)".
                                string extDowngrade = appConfigManager.GetModel(string.Format("{0}(PBX-ExtensionNum)", emp.ExtensionNum));
                                // Only extensions with no stored grade, or with the grade "内线",
                                // are raised to "国际长途".
                                if (string.IsNullOrEmpty(extDowngrade) || extDowngrade == "内线")
                                {
                                    string BrandLogjm = appConfigManager.GetModel("TFJPBXBrand");     //话单提供商-话单接入模块(分机外拨权限)
                                    string ModeLogjm = appConfigManager.GetModel("TFJPBXMode"); ;
                                    string upCommandStr = "";
                                    // CommPBXISDowngrade.ISDowngrade gets the brand and model from
                                    // TFJPBXBrand and TFJPBXMode and fills upCommandStr. Only when
                                    // it returns true is the new grade recorded and the command
                                    // sent.
                                    if (CommPBXISDowngrade.ISDowngrade(BrandLogjm, ModeLogjm, emp.ExtensionNum, out upCommandStr, "国际长途", "false"))
                                    {
                                        AppConfig ac = new AppConfig();
                                        ac.ItemKey = string.Format("{0}(PBX-ExtensionNum)", emp.ExtensionNum);
                                        ac.ItemValue = "国际长途";
                                        // An empty stored value means no config row exists yet, so
                                        // Add is used; any other value goes through Update.
                                        if (extDowngrade == "")
                                        {
                                            int addResult = appConfigManager.Add(ac, out erroEmp);
                                            // A non-zero return from Add or Update is treated as
                                            // failure and logged.
                                            if (addResult != 0)
                                            {
                                                LogWriter.Log.Error(string.Format("插入AppConfig-分机等级失败:{0}", erroEmp));
                                            }
                                        }
                                        else
                                        {
                                            int Result = appConfigManager.Update(ac, out erroEmp);
                                            if (Result != 0)
                                            {
                                                LogWriter.Log.Error(string.Format("修改AppConfig-分机等级失败:{0}", erroEmp));
                                            }
                                        }
                                        // The command is sent to the PBX only when ISDowngrade
                                        // produced a non-empty command string; the grade is saved
                                        // in the config either way.
                                        if (!string.IsNullOrEmpty(upCommandStr))
                                        {
                                            SendToPBXCommon spBxComm = new SendToPBXCommon();
                                            spBxComm.SetSendToPBX(true, upCommandStr, upUsingPBX, out erroEmp, "国际长途", false, emp.ExtensionNum);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.Log.Error("AuthorizedConnect:方法错误 " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Fetches the SMS balance as an XML string. "营销短信业务" posts the credentials to MMsgURL. Any
        /// other type is chosen by SMSType: "0" posts to MsgURL and returns the reply as it is, "1"
        /// queries a count service over HTTP, and anything else returns a balance of "0".
        /// </summary>
        private string GetBlanace(string msgType, string apName, string apPassword)
        {
            if (msgType == "营销短信业务")
            {
                return PostWebRequest(CommMethod.GetConfigValue("MMsgURL"), string.Format("apName={0}&apPassword={1}", apName, apPassword), Encoding.UTF8);
            }
            else
            {
                string SMSType = CommMethod.GetConfigValue("SMSType");
                if (SMSType == "0")
                {
                    return PostWebRequest(CommMethod.GetConfigValue("MsgURL"), string.Format("apName={0}&apPassword={1}", apName, apPassword), Encoding.UTF8);
                }
                else if (SMSType == "1")
                {
                    string result = GetHtmlFromUrl("http://www.smschinese.cn/web_api/SMS/?Action=SMS_Num&Uid=" + apName + "&Key=" + CommMethod.GetConfigValue("SMSKey"));
                    // The plain reply is wrapped in the same response/balance/value shape, so the
                    // XPath in AuthorizedConnect works for every type.
                    return string.Format("<response><balance><value>{0}</value></balance></response>", result);
                }
                else
                {
                    return string.Format("<response><balance><value>{0}</value></balance></response>", "0");
                }
            }
        }

        /// <summary>
        /// Seconds without a call record before the "no records received" warning fires; -1
        /// disables it.
        /// </summary>
        private int inceptWarningDuration
        {
            get { return _inceptWarningDuration; }
            set { _inceptWarningDuration = value; }

        }

        private string inceptTakeEffectDay
        {
            get { return _inceptTakeEffectDay; }
            set { _inceptTakeEffectDay = value; }
        }

        private string inceptTakeEffectTime
        {
            get { return _inceptTakeEffectTime; }
            set { _inceptTakeEffectTime = value; }
        }

        private int integrationWarningDuration
        {
            get { return _integrationWarningDuration; }
            set { _integrationWarningDuration = value; }
        }

        private string integrationTakeEffectDay
        {
            get { return _integrationTakeEffectDay; }
            set { _integrationTakeEffectDay = value; }
        }

        private string integrationTakeEffectTime
        {
            get { return _integrationTakeEffectTime; }
            set { _integrationTakeEffectTime = value; }
        }

        /// <summary>
        /// Receiver names and emails for warning type 2, read by AutoConnect; an empty email list
        /// stops that warning.
        /// </summary>
        private string strReceiver2
        {
            get { return _strReceiver2; }
            set { _strReceiver2 = value; }
        }

        private string strReceiveEmail2
        {
            get { return _strReceiveEmail2; }
            set { _strReceiveEmail2 = value; }
        }

        private string strReceiver3
        {
            get { return _strReceiver3; }
            set { _strReceiver3 = value; }
        }

        private string strReceiveEmail3
        {
            get { return _strReceiveEmail3; }
            set { _strReceiveEmail3 = value; }
        }

        /// <summary>
        /// Threshold in messages for the SMS balance warning (type 4); -1 disables it.
        /// </summary>
        private int GJDXSurplus
        {
            get { return _GJDXSurplus; }
            set { _GJDXSurplus = value; }
        }

        /// <summary>
        /// Receiver names and emails for warning type 4, copied into each low-balance log.
        /// </summary>
        private string strReceiver4
        {
            get { return _strReceiver4; }
            set { _strReceiver4 = value; }
        }

        private string strReceiveEmail4
        {
            get { return _strReceiveEmail4; }
            set { _strReceiveEmail4 = value; }
        }

        /// <summary>
        /// Receiver names and emails for warning type 1, filled by GetReceiver.
        /// </summary>
        private string strReceiver1
        {
            get { return _strReceiver1; }
            set { _strReceiver1 = value; }
        }

        private string strReceiveEmail1
        {
            get { return _strReceiveEmail1; }
            set { _strReceiveEmail1 = value; }
        }

        /// <summary>
        /// 预警线程：长时间未接收话单预警，FTP下载话单文件
        /// </summary>
        private void AutoConnect()
        {
            // All FTP settings are read once, when the thread starts; later changes need the
            // thread to start again.
            string IsFTP = CommMethod.GetConfigValue("IsFTP");
            string LocalPath = "";
            string FTPIPAddress = "";
            // Defaults to "21"; when FTP is on, the configured FTPport is used and goes to
            // ftpHelper with the address.
            string FTPPort = "21";
            string FTPUserName = "";
            string FTPPassWord = "";
            string FTPPath = "";
            string downFileName = "";
            string savePath = "";

            ftpHelper _ftpHelper = null;
            if (IsFTP == "true")
            {
                LocalPath = CommMethod.GetConfigValue("LocalPath");
                FTPIPAddress = CommMethod.GetConfigValue("FTPIPAddress");
                FTPPort = CommMethod.GetConfigValue("FTPport");
                FTPUserName = CommMethod.GetConfigValue("FTPUserName");
                FTPPassWord = CommMethod.GetConfigValue("FTPPassWord");
                FTPPath = CommMethod.GetConfigValue("FTPPath");
                // LocalPath may be "folder|filter". For example, "bills|CDR" saves into "bills"
                // and downloads only names containing "CDR". Without "|", the whole value is the
                // folder and the filter stays empty, so every entry is taken.
                if (LocalPath.Contains("|"))
                {
                    string[] list = LocalPath.Split('|');
                    savePath = list[0];
                    downFileName = list[1];
                }
                else
                {
                    savePath = LocalPath;
                }
                // The helper is built once, with "address:port" as its host.
                _ftpHelper = new ftpHelper(FTPIPAddress + ":" + FTPPort, "", FTPUserName, FTPPassWord);
            }
            while (true)
            {
                // One-second poll; both the stale-receive check and a full FTP pass run on every
                // tick.
                Thread.Sleep(1000);
                #region 接收预警
                try
                {
                    string errInfo = "";
                    // ReceiveTime is reset by chargeExternalManager_ChargeCalculateEvent on each
                    // record, so span is the time since the last record arrived.
                    TimeSpan span = DateTime.Now.Subtract(ReceiveTime);
                    // For example, a 30-minute setting gives 1800 seconds, so the warning fires
                    // once 1800 seconds have passed with no record, provided the check is enabled
                    // and has a receiver email.
                    if (span.TotalSeconds > inceptWarningDuration && inceptWarningDuration != -1 && !string.IsNullOrEmpty(strReceiveEmail2))
                    {
                        DateTime now = DateTime.Now;
                        Receivewarninglog warnlog = new Receivewarninglog();
                        // A null receiver name is stored as a single space.
                        warnlog.Receiver = strReceiver2 == null ? " " : strReceiver2;
                        warnlog.ReceiveEmail = strReceiveEmail2;
                        // The duration text comes from CommMethod.GetTime and is stored only if it
                        // parses as a DateTime; otherwise WarningDuration keeps its default.
                        string dtStr = CommMethod.GetTime(inceptWarningDuration);
                        DateTime dt;
                        if (DateTime.TryParse(dtStr.Trim(), out dt))
                        {
                            warnlog.WarningDuration = dt;
                        }
                        warnlog.SendTime = now;
                        // StopTime is set back by the warning duration from the send time.
                        warnlog.StopTime = now.AddSeconds(-inceptWarningDuration);
                        warnlog.ExamineUser = "";
                        warnlog.ExamineContent = "";
                        warnlog.IsSend = 0;
                        warnlog.UploadState = 0;
                        warnlog.SubfieldID = MACAddress;
                        if (usingPbxAll != null)
                        {
                            warnlog.PBXBrand = usingPbxAll.Brand;
                            warnlog.PBXModel = usingPbxAll.Model;
                        }
                        if (span.TotalSeconds > inceptWarningDuration)
                        {
                            ReceiveTime = DateTime.Now;//立马改掉时间，下次就不会执行了，等下次更改时间后
                            // The warning name is appended to the MAC-based SubfieldID after a "‖"
                            // separator, and is also stored as SubfieldName.
                            warnlog.SubfieldID += "‖长时间未接收话单预警";
                            warnlog.SubfieldName = "长时间未接收话单预警";
                            int insertResult = receivewarninglogManager.Add(warnlog, out errInfo);
                            if (insertResult != 0)
                            {
                                LogWriter.Log.Error(string.Format("插入接收异常预警记录失败:{0}", errInfo));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is shown on the main form and logged in full; the loop keeps
                    // polling.
                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Emergency, "处理接收或集成异常预警(发送异常)");
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(string.Format("{0}-处理异常预警(发生异常):{1}", DateTime.Now, ex.Message));
                    sb.AppendLine("异常种类" + ex.GetType().Name);
                    sb.AppendLine("系统信息" + ex.Message.ToString());
                    sb.AppendLine("系统调用信息" + ex.StackTrace);
                    sb.AppendLine("异常对象或者程序名称" + ex.Source);
                    sb.AppendLine("异常方法名称" + ex.TargetSite);
                    LogWriter.Log.Error(sb.ToString());
                }
                #endregion

                #region FTP下载
                // FTP download runs only while the PBX is running; errors are logged and the loop
                // goes on.
                if (IsFTP == "true" && _ftpHelper != null && usingPbxAll != null && usingPbxAll.IsRunning)
                {
                    try
                    {
                        DownFtpDir(_ftpHelper, FTPPath, savePath, downFileName);
                    }
                    catch (Exception ex)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine(string.Format("{0}-处理FTP异常预警(发生异常):{1}", DateTime.Now, ex.Message));
                        sb.AppendLine("异常种类" + ex.GetType().Name);
                        sb.AppendLine("系统信息" + ex.Message.ToString());
                        sb.AppendLine("系统调用信息" + ex.StackTrace);
                        sb.AppendLine("异常对象或者程序名称" + ex.Source);
                        sb.AppendLine("异常方法名称" + ex.TargetSite);
                        LogWriter.Log.Error(sb.ToString());
                    }
                }
                #endregion

            }
        }

        /// <summary>
        /// Mirrors an FTP folder into LocalPath, one level at a time. It creates the local folder
        /// if needed, skips entries whose names lack downName or would resolve outside LocalPath,
        /// skips files whose local size matches the server size, and recurses into subfolders.
        /// Errors are logged and not rethrown, so a failing subfolder ends only its own call and
        /// the parent goes on.
        /// </summary>
        public void DownFtpDir(ftpHelper _ftpHelper, string ftpDir, string LocalPath, string downName)
        {
            try
            {
                List<FileStruct> patList = _ftpHelper.ListFilesAndDirectories(ftpDir);
                if (!Directory.Exists(LocalPath))
                {
                    Directory.CreateDirectory(LocalPath);
                }

                foreach (FileStruct file in patList)
                {
                    // The name filter applies to folders as well, so a subfolder whose name lacks
                    // the filter is skipped with all its contents.
                    if (downName.Length > 0)
                    {
                        if (!file.Name.Contains(downName))//只下载名称包含指定字符的文件
                        {
                            continue;
                        }
                    }
                    if (!IsInsideFolder(LocalPath, file.Name))//只保存到本地目录之内
                    {
                        continue;
                    }
                    if (!file.IsDirectory)
                    {
                        string localFileFullPath = "";
                        FileInfo CallLocalFile = null;
                        localFileFullPath = LocalPath + "\\" + file.Name;
                        CallLocalFile = new FileInfo(localFileFullPath);
                        //如果文件已经存在且服务器与本地文件大小相同，则不重新下载
                        if (CallLocalFile != null && CallLocalFile.Exists)
                        {
                            // If the local copy has the same size as the server file, it is kept;
                            // otherwise it is deleted and downloaded again. For example, 4096
                            // local bytes against 5120 on the server means a new download.
                            if (CallLocalFile.Length == _ftpHelper.GetFileSize(ftpDir + "/" + file.Name))
                            {
                                continue;
                            }
                            else
                            {
                                CallLocalFile.Delete();
                            }
                        }
                        _ftpHelper.Download(LocalPath, file.Name, ftpDir + "/" + file.Name);
                    }
                    else
                    {
                        // The recursion passes the same filter and builds the local path with "\\"
                        // and the FTP path with "/".
                        DownFtpDir(_ftpHelper, ftpDir + "/" + file.Name, LocalPath + "\\" + file.Name, downName);
                    }
                }
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(string.Format("{0}-处理FTP异常预警(发生异常):{1}", DateTime.Now, ex.Message));
                sb.AppendLine("异常种类" + ex.GetType().Name);
                sb.AppendLine("系统信息" + ex.Message.ToString());
                sb.AppendLine("系统调用信息" + ex.StackTrace);
                sb.AppendLine("异常对象或者程序名称" + ex.Source);
                sb.AppendLine("异常方法名称" + ex.TargetSite);
                LogWriter.Log.Error(sb.ToString());
            }
        }

        /// <summary>
        /// Returns true only when name, combined with baseDir, resolves inside baseDir. Empty or
        /// rooted names are rejected. A trailing separator is added to the base so "bills2\\x" does
        /// not match base "bills". A name such as "..\\x.txt" resolves outside the base and is
        /// rejected. The comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string name)
        {
            if (string.IsNullOrEmpty(name) || Path.IsPathRooted(name))
            {
                return false;
            }
            string basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, name));
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Rebuilds each warning type's settings and receivers from the enabled warning records.
        /// The thresholds are reset to -1 and the time strings to "" first, so a type that is no
        /// longer enabled is turned off. The result is published to
        /// ChargeExternalManager.listReceiver_Object. On any error an empty dictionary is published
        /// and the exception is rethrown.
        /// </summary>
        public void GetReceiver()
        {
            try
            {
                Dictionary<int, Receiver_Object> listReceiver_Object = new Dictionary<int, Receiver_Object>();
                List<Warninginfo> warningInfoScopeList = new WarninginfoManager().GetModelList("IsStart=1");
                List<Warningreceiver> warningReceiverList = new WarningreceiverManager().GetModelList("");
                List<Receiver_Object> lst_AddList = new List<Receiver_Object>();

                //需要预警的类型
                inceptWarningDuration = -1;
                integrationWarningDuration = -1;
                GJDXSurplus = -1;

                inceptTakeEffectDay = "";
                inceptTakeEffectTime = "";
                integrationTakeEffectDay = "";
                integrationTakeEffectTime = "";

                foreach (Warninginfo item in warningInfoScopeList)
                {
                    if (item.IsStart == 1)
                    {
                        lst_AddList = new List<Receiver_Object>();
                        Receiver_Object receiver_Object = new Receiver_Object();
                        string receiverStr = "";
                        string receiveEmailStr = "";
                        string receiverStrNew = "";
                        string receiveEmailStrNew = "";

                        if (item.WarningType == 2)
                        {
                            // The duration is stored in minutes and turned into seconds here: 30
                            // becomes 1800.
                            inceptWarningDuration = item.WarningDuration * 60;
                            inceptTakeEffectDay = item.TakeEffectDay;
                            if (item.TakeEffectStartTime != null && item.TakeEffectEndTime != null)
                            {
                                // Stored as "HH:mm:ss,HH:mm:ss", start then end, and only when
                                // both times are present.
                                inceptTakeEffectTime = Convert.ToDateTime(item.TakeEffectStartTime).ToString("HH:mm:ss") + "," + Convert.ToDateTime(item.TakeEffectEndTime).ToString("HH:mm:ss");
                            }
                        }
                        else if (item.WarningType == 1)
                        {
                            // isTXYC is only ever set to "true" here and is not reset by this
                            // method.
                            isTXYC = "true";
                        }
                        else if (item.WarningType == 4)
                        {
                            // For type 4, WarningDuration holds the message-count threshold, not a
                            // time.
                            GJDXSurplus = item.WarningDuration;
                        }

                        if (item.IsAdminReceive == 1)
                        {
                            List<Admin> adminInfo = new AdminManager().GetModelList("");
                            // Administrator receivers are the rows for this type that have an
                            // AdminID, matched against the Admin table; unmatched IDs are skipped.
                            List<Warningreceiver> warningReceiverListAdmin = warningReceiverList.FindAll(w => w.WarningType == item.WarningType && w.AdminID != null);
                            foreach (Warningreceiver warningreceiver in warningReceiverListAdmin)
                            {
                                Admin adminInfos = adminInfo.Find(a=>a.AdminID==warningreceiver.AdminID);
                                if (adminInfos != null)
                                {
                                    // Each name and email is added with a leading comma, which is
                                    // removed below. For example, ",A,B" becomes "A,B".
                                    receiverStr = receiverStr + "," + adminInfos.UserName;
                                    receiveEmailStr = receiveEmailStr + "," + adminInfos.Email;
                                }
                            }
                        }
                        if (item.IsDeptReceive == 1)
                        {
                            // The employee and department lists are attached to the object as they
                            // are, for other code to read.
                            receiver_Object.Employees = employeeManager.GetModelList("Email is not null");
                            receiver_Object.Departments = new DepartmentManager().GetModelList("Email is not null");
                        }
                        if (item.IsEmployeeReceive == 1)
                        {
                            List<Employee> employeeList = employeeManager.GetModelList("Email is not null");
                            foreach (Employee employee in employeeList)
                            {
                                // Both strings are set to "true" when at least one employee has an
                                // email.
                                receiverStrNew = "true";
                                receiveEmailStrNew = "true";
                            }
                        }
                        if (item.IsOtherReceive == 1)
                        {
                            // "Other" receivers are rows with no AdminID; each adds the label
                            // "其它人员" and its OtherEmail.
                            List<Warningreceiver> warningReceiverListOwher = warningReceiverList.FindAll(w => w.WarningType == item.WarningType && w.AdminID == null);
                            foreach (Warningreceiver warningreceiver in warningReceiverListOwher)
                            {
                                receiverStr = receiverStr + ",其它人员";
                                receiveEmailStr = receiveEmailStr + "," + warningreceiver.OtherEmail;
                            }
                        }
                        if (receiverStr.Trim().Length > 0)
                        {
                            receiver_Object.Receiver = receiverStr.Remove(0, 1);
                        }
                        if (receiveEmailStr.Trim().Length > 0)
                        {
                            receiver_Object.ReceiveEmail = receiveEmailStr.Remove(0, 1);
                        }
                        if (receiverStrNew.Trim().Length > 0)
                        {
                            receiver_Object.ReceiverNew = receiverStrNew.Remove(0, 1);
                        }
                        if (receiveEmailStrNew.Trim().Length > 0)
                        {
                            receiver_Object.ReceiveEmailNew = receiveEmailStrNew.Remove(0, 1);
                        }

                        // Dictionary.Add throws if two enabled records share a WarningType; the
                        // catch then publishes an empty dictionary and rethrows.
                        listReceiver_Object.Add(item.WarningType, receiver_Object);
                    }

                }

                // Types 1 to 4 are copied into the receiver fields. A type missing from this call
                // keeps the values set by an earlier call.
                if (listReceiver_Object.ContainsKey(1))
                {
                    Receiver_Object receiver = listReceiver_Object[1];
                    if (receiver != null)
                    {
                        strReceiver1 = receiver.Receiver;
                        strReceiveEmail1 = receiver.ReceiveEmail;
                    }
                }
                if (listReceiver_Object.ContainsKey(2))
                {
                    Receiver_Object receiver = listReceiver_Object[2];
                    if (receiver != null)
                    {
                        strReceiver2 = receiver.Receiver;
                        strReceiveEmail2 = receiver.ReceiveEmail;
                    }
                }
                if (listReceiver_Object.ContainsKey(3))
                {
                    Receiver_Object receiver = listReceiver_Object[3];
                    if (receiver != null)
                    {
                        strReceiver3 = receiver.Receiver;
                        strReceiveEmail3 = receiver.ReceiveEmail;
                    }
                }
                if (listReceiver_Object.ContainsKey(4))
                {
                    Receiver_Object receiver = listReceiver_Object[4];
                    if (receiver != null)
                    {
                        strReceiver4 = receiver.Receiver;
                        strReceiveEmail4 = receiver.ReceiveEmail;
                    }
                }

                ChargeExternalManager.listReceiver_Object = listReceiver_Object;
            }
            catch (Exception ex)
            {
                ChargeExternalManager.listReceiver_Object = new Dictionary<int, Receiver_Object>();
                // Fields already reset or set before the failure keep those values when the
                // exception leaves this method.
                throw ex;
            }
        }

        /// <summary>
        /// Async callback run when the startup action finishes. It initialises the PBXs, hooks the
        /// record handler, picks the output source and shows the menu on the UI thread, then calls
        /// EndInvoke to complete the call.
        /// </summary>
        public void CompleteFun(IAsyncResult result)
        {
            InitAllUsingPbx();
            ChargeExternalManager.GetInstance().ChargeCalculateEvent += new Action<CallRecord>(chargeExternalManager_ChargeCalculateEvent);
            var outputMode = CommMethod.GetConfigValue("OutputMode");
            // OutputMode "0" feeds output from calculated records, and "1" from the raw records of
            // the communication interface; any other value wires no output.
            if (outputMode == "0")
            {
                ChargeExternalManager.GetInstance().ChargeCalculateEvent += OutputFileUDPCOM;
            }
            else if (outputMode == "1")
            {
                if (usingPbxAll != null && usingPbxAll.CommuInterface != null)
                {
                    usingPbxAll.CommuInterface.GetOriginBillRecordEvent += OutputFileUDPCOM;
                }
            }
            // The callback runs off the UI thread, so ShowMenu is marshalled with Invoke.
            this.tabMain.Invoke(new Action(ShowMenu));
            (result.AsyncState as Action).EndInvoke(result);
        }
        private int BillCount
        {
            get { return _BillCount; }
            set { _BillCount = value; }
        }
        public static string _WakeNumber
        {
            get { return __WakeNumber; }
            set { __WakeNumber = value; }
        }
        /// <summary>
        /// Handles each calculated call record. It resets ReceiveTime, updates the visible grid and
        /// the counters, may trigger wake handling and a grade change, and queues the record into
        /// bufferPool.
        /// </summary>
        private void chargeExternalManager_ChargeCalculateEvent(CallRecord obj)
        {
            // This is set before the try, so AutoConnect's stale-receive timer resets even if the
            // display code below fails.
            ReceiveTime = DateTime.Now;

            #region MyRegion 计算话单条数
            try
            {
                // Only the grid on the currently selected tab is updated, through Invoke when
                // called off the UI thread.
                if (tabMain.SelectedTab.Text.Trim() == "中间件")
                {
                    if (dgvRecord.InvokeRequired)
                    {
                        dgvRecord.Invoke(new Action<CallRecord>(ShowCallRecord), obj);
                    }
                    else
                    {
                        ShowCallRecord(obj);
                    }

                }
                if (tabMain.SelectedTab.Text.Trim() == "话单管理")
                {
                    if (dgvJF.InvokeRequired)
                    {
                        dgvJF.Invoke(new Action<CallRecord>(ShowCallRecord_JF), obj);
                    }
                    else
                    {
                        ShowCallRecord_JF(obj);
                    }

                }
                // Wake-call handling runs only for the one brand and model checked here.
                if (usingPbxAll != null && usingPbxAll.Brand == "NEC" && usingPbxAll.Model == "SL2100")
                {
                    #region 自动呼叫叫醒

                    List<string> _WakeList = new List<string>();
                    // _WakeNumber is a comma-separated list of extensions; a null value throws
                    // here, and the catch below logs it.
                    foreach (string wn in _WakeNumber.Split(','))
                    {
                        _WakeList.Add(wn);
                    }
                    if (obj != null)
                    {
                        if (_WakeList.Contains(obj.ExtensionNum))
                        {
                            if (SendToWakePBXCommon._WakeSuccessCount.Contains(obj.ExtensionNum))
                            {
                                SendToWakePBXCommon._WakeSuccessCount.Remove(obj.ExtensionNum);
                            }
                            int ct = 0;
                            // The call length in seconds stays 0 for an empty value or "00:00:00".
                            if (!string.IsNullOrEmpty(obj.CallDuration) && obj.CallDuration.Trim() != "00:00:00")
                            {
                                ct = CommMethod.CallTimeToSeconds(obj.CallDuration);
                            }
                            int jxct = 0;
                            int.TryParse(CommMethod.GetConfigValue("AutoHangUpJX"), out jxct);

                            // With auto hang-up on, a call lasting at least AutoHangUpJX seconds
                            // is reported as 0. For example, a limit of 30 and a 45-second call
                            // give 0. A missing limit parses as 0, so every call then reports 0.
                            if (CommMethod.GetConfigValue("IsAutoHangUp") == "true" && ct >= jxct)
                            {
                                ct = 0;
                            }
                            string toMsg = obj.CallNumber;

                            // LoadWake gets "number‖seconds‖" with an empty third part.
                            LoadWake(string.Format("{0}‖{1}‖{2}", toMsg, ct, ""));
                        }
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(string.Format("{0}-chargeExternalManager_ChargeCalculateEvent(发生异常):{1}", DateTime.Now, ex.Message));
                sb.AppendLine("异常种类" + ex.GetType().Name);
                sb.AppendLine("系统信息" + ex.Message.ToString());
                sb.AppendLine("系统调用信息" + ex.StackTrace);
                sb.AppendLine("异常对象或者程序名称" + ex.Source);
                sb.AppendLine("异常方法名称" + ex.TargetSite);
                LogWriter.Log.Error(sb.ToString());
            }
            // The count and the labels are updated outside the try, on every record.
            BillCount++;
            string strMessage = "共接收话单";
            string strMessage1 = "条";
            tsslBillCount.Text = string.Format("{1}：{0}{2}", BillCount, strMessage, strMessage1);
            string message = "每小时处理话单";
            // Integer division by run + 1, so run = 0 still divides by 1; for example, 250 records
            // with run = 2 show 83.
            tsslBillDeal.Text = string.Format("{1}：{0}{2}", BillCount / (run + 1), message, strMessage1);
            #endregion

            #region 转分机降级
            string upCommandStr = "";
            // Records flagged RepeatCalculate do not resend a grade command.
            if (!obj.RepeatCalculate)
            {
                if (!string.IsNullOrEmpty(obj.OrderDowngrade))
                {
                    // isVoluntarily is true only while SetSendToPBX runs for this record's
                    // OrderDowngrade.
                    isVoluntarily = true;
                    sendToPBXCommon.SetSendToPBX(obj.ISDowngrade, obj.OrderDowngrade, upUsingPBX, out upCommandStr, obj.Grade, false, obj.ExtensionNum);
                    isVoluntarily = false;
                }
            }
            #endregion

            // Enqueueing under the bufferPool lock keeps the queue consistent with any other code
            // that locks the same object.
            lock (bufferPool)
            {
                bufferPool.Enqueue(obj);
            }
        }
    }
}
