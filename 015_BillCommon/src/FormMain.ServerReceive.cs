/*
 * Parses the newline-framed text commands that attendant clients send over TCP and carries out
 * each one against the phone switch, the local database and the other connected clients. The
 * received text is split on CRLF, and each non-blank line that is not a heartbeat is trimmed and
 * handled on its own inside a try block. For one brand, every line except &&Exchange&& goes to
 * XWAttendantCommonMethod.ReceiveEvent. For every other brand, a long if/else chain picks the
 * first &&Tag&& marker that the line contains, parses the payload after it and calls the matching
 * switch, wake-up, transfer or broadcast routine. The handlers share form-level state such as
 * tcpServer, _callStateModels, _listServiceNumber, _listIPNumber, _WakeCacheRecords and the brand
 * and configuration fields. Most of them answer the sender with "true\r\n" or "false\r\n" only
 * when a client was passed, so internal recursive calls made with a null client send no reply.
 */
#region 引用命名空间

using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.DataModel;
using GS.LogLib;
using JSSDK;
using JSSDK.Helpers;
using JSSDK.TemplateMsg;
using Newtonsoft.Json;
using SerialPortDLL_New;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.DirectoryServices;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TELSALIA.BillCommon.Models.CustomModel;
using MJCZDLL;
using System.Linq;
using JSSDK.AdvancedAPIs.ShakeAround;
using System.Web;
using GrandstreamInterface;
using Renci.SshNet.Messages;
using System.Management;
using ICSharpCode.SharpZipLib.Zip;
using PBXAPI;
using Telnet;
using WMPLib;
 using System.Web.UI.WebControls;
using System.Linq.Expressions;
using Pager;
using TELSALIA.BillCommon.Models.CustomModel.WampModel;
using PBXCommon.AppOAuth;
using TELSALIA.BillCommon.Models.DataModel.XWCallCenter;

using Interop.CSTAPROJECT_2Lib;
using ITapi3Lib;
using CSTAPROJECT_2LIB;
using SipUALib;

using Yeastar_SInterface;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
#endregion

namespace BillCommon
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// 接收客户端数据
        /// </summary>
        /// <param name="receive"></param>
        private void server_ReceiveEvent_New(string receive, TcpClient client)
        {
            

            // One read from the socket can hold several commands, or a trailing empty piece, so
            // the text is cut at every CRLF and each piece is handled in turn. For example,
            // "&&Hold&&801\r\n&&heartbeat&&\r\n" gives "&&Hold&&801", "&&heartbeat&&" and "". The
            // IgnoreCase flag has no effect because the pattern has no letters.
            string[] arrayRece = Regex.Split(receive, "\r\n", RegexOptions.IgnoreCase);
            foreach (var item2 in arrayRece)
            {
                
                // Blank pieces such as the empty tail after the last CRLF are skipped, and so is
                // any piece that contains the heartbeat marker anywhere. Skipped pieces get no
                // reply and no log entry.
                if (!string.IsNullOrEmpty(item2.Trim()) && !item2.Contains("&&heartbeat&&"))
                {
                    // The parameter is overwritten with the trimmed current piece. From here on
                    // every branch, and every nested call, sees only this one command and not the
                    // whole buffer.
                    receive = item2.Trim();
                    // The try block is per piece. An exception, for example from indexing a
                    // payload that has too few fields, abandons only this command and is logged by
                    // the catch at the end. The next piece in the buffer is still processed, and
                    // the sender gets no true/false reply for the failed one.
                    try
                    {
                        // The shared _client field keeps the last real sender. Internal calls pass
                        // null and leave the earlier value in place.
                        if (client != null)
                        {
                            _client = client;
                        }
                        // Incoming commands are written to the client message log only when
                        // usingPbxAll is loaded. RemoteEndPoint prints as "host:port", and
                        // Split(':')[0] keeps only the host part.
                        if (usingPbxAll != null && client != null)
                        {
                            CommMethod.LogWriteFunc("接收消息", client.Client.RemoteEndPoint.ToString().Split(':')[0] + "---" + receive, "客户端消息日志");
                        }
                        // These two locals are reused as scratch by many branches. ExtensionNum
                        // receives the parsed extension or extension list, and msg receives the
                        // out messages from the manager calls.
                        string ExtensionNum = "";
                        string msg = "";
                        // For this brand the long chain below never runs. Only &&Exchange&& is
                        // handled here, and every other command is handed whole to
                        // XWAttendantCommonMethod.ReceiveEvent together with the client.
                        if (_TFJPBXBrand == "星网锐捷")
                        {
                            if (receive.Contains("&&Exchange&&"))
                            {
                                // The payload must be "a|b". If there is no pipe, arrayStr[1]
                                // throws, the catch logs it, and no reply is sent.
                                string[] arrayStr = receive.Replace("&&Exchange&&", "").Split('|');
                                // The boolean from HandleExchangeHouses is returned to the sender
                                // as a CRLF-terminated "true" or "false", and only when there is a
                                // sender.
                                if (HandleExchangeHouses(arrayStr[0], arrayStr[1]))
                                {
                                    if (client != null)
                                    {
                                        tcpServer.Send("true\r\n", client);
                                    }
                                }
                                else
                                {
                                    if (client != null)
                                    {
                                        tcpServer.Send("false\r\n", client);
                                    }
                                }
                            }
                            else
                            {
                                // Every other command for this brand is delegated, including the
                                // client so that the handler can reply itself.
                                XWAttendantCommonMethod.ReceiveEvent(receive, client);
                            }
                        }
                        else
                        {
                            // These brand-specific handlers see the command first. They are not
                            // part of the else-if chain that starts below, so the same line is
                            // then also matched against the generic tags, and both may act on it.
                            if (_TFJPBXBrand == "鼎信通达")
                            {
                                DINSTARAttendantCommonMethod.ReceiveEvent(receive, client);
                            }
                            else if (_TFJPBXBrand == "Yeastar" && _TFJPBXMode.Contains("P"))
                            {
                                YeastarPAttendantCommonMethod.ReceiveEvent(receive, client);
                            }
                            // The tags below are tested with Contains in a fixed order, and only
                            // the first match runs. A line that holds two tags is handled by
                            // whichever tag comes first here. The CheckInOut payload needs five
                            // comma fields: extension, grade, check type, back-call end time and
                            // back-call keep time. Fewer fields throw and end with no reply.
                            if (receive.Contains("&&CheckInOut&&"))
                            {
                                string intype = "";
                                // Each field is cut out by repeating the Replace and Split. For
                                // example, "&&CheckInOut&&801,2,Out,e,k" gives extension "801",
                                // grade "2", type "Out", end "e" and keep "k".
                                ExtensionNum = receive.Replace("&&CheckInOut&&", "").Split(',')[0];
                                intype = receive.Replace("&&CheckInOut&&", "").Split(',')[1];
                                string ckType = receive.Replace("&&CheckInOut&&", "").Split(',')[2];
                                var backCallEndTime = receive.Replace("&&CheckInOut&&", "").Split(',')[3];
                                var backCallKeepTime = receive.Replace("&&CheckInOut&&", "").Split(',')[4];
                                // The check type is appended with a pipe, so "801" plus "Out"
                                // becomes "801|Out". This combined value is what ISDowngrade and
                                // SetSendToPBX receive. Later steps strip only the "|Out" suffix
                                // when they need the bare extension.
                                ExtensionNum = ExtensionNum + "|" + ckType;
                                // This flag decides whether a check-out also clears do-not-disturb
                                // at the end. It can be true only for the two Brand/Model pairs
                                // tested next, and only when the first employee on the extension
                                // has MonthPercentWarning equal to 1.
                                bool Display_percentage_consumption_warning = false;
                                if (usingPbxAll != null && ((usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model == "S") || (usingPbxAll.Brand == "IPPBX" && usingPbxAll.Model == "IPPBX")))
                                {
                                    // Single quotes are doubled so that the extension can sit
                                    // inside the quoted SQL literal of the filter. Only a "|Out"
                                    // suffix is removed before the lookup.
                                    var extEmployees = employeeManager.GetModelList($"ExtensionNum='{ExtensionNum.Replace("|Out", "").Replace("'", "''")}'");
                                    if (extEmployees != null && extEmployees.Count > 0)
                                    {
                                        if (extEmployees[0].MonthPercentWarning == 1) 
                                            Display_percentage_consumption_warning = true;
                                    }
                                }
                                SendToPBXCommon sendToPBXCommon = new SendToPBXCommon();
                                string condition = "";
                                // ISDowngrade fills condition from the brand, mode, extension and
                                // grade of upUsingPBX. The two calls differ only in the last
                                // argument, which is the text "true" or "false" copied from the
                                // HUAWEIGradeStatus setting.
                                if (CommMethod.GetConfigValue("HUAWEIGradeStatus") == "true")
                                {
                                    CommPBXISDowngrade.ISDowngrade(upUsingPBX.Brand, upUsingPBX.Mode, ExtensionNum, out condition, intype, "true");
                                }
                                else
                                {
                                    CommPBXISDowngrade.ISDowngrade(upUsingPBX.Brand, upUsingPBX.Mode, ExtensionNum, out condition, intype, "false");
                                }
                                // The switch command is built from the condition and the back-call
                                // times. Its boolean decides the reply, and msg receives any
                                // message from the call.
                                bool result = sendToPBXCommon.SetSendToPBX(true, condition, upUsingPBX, out msg, intype, true, ExtensionNum, backCallEndTime, backCallKeepTime);
                                if (result)
                                {
                                    // Only a check-out does the clean-up below: delete cached wake
                                    // rows, reload the cache, send the lights-off code and
                                    // possibly clear do-not-disturb. All of this runs before the
                                    // reply is sent.
                                    if (ckType == "Out")
                                    {
                                        // The wake cache rows for the bare extension are deleted,
                                        // and then the whole in-memory list is reloaded from the
                                        // table, so _WakeCacheRecords matches the database after
                                        // the delete.
                                        wakeCacheRecordManager.Delete($"ExtensionNum='{ExtensionNum.Replace("|Out", "").Replace("'", "''")}'", out msg);
                                        _WakeCacheRecords = wakeCacheRecordManager.GetModelList("");
                                        try
                                        {
                                            // This blocks the receiving thread for one second
                                            // after the check-out command. Later pieces of the
                                            // same buffer wait with it.
                                            Thread.Sleep(1000);
                                            // The LightsoffCode setting is a template in which
                                            // every occurrence of the letters DN is replaced by
                                            // the extension. For example, a template "ADN#" with
                                            // extension 801 becomes "A801#".
                                            string cmdCode = CommMethod.GetConfigValue("LightsoffCode").Replace("DN", ExtensionNum.Replace("|Out", ""));
                                            string dd = "";
                                            // Any exception in the lights-off step is swallowed,
                                            // so it never changes the true/false reply to the
                                            // check-out.
                                            sendToWakePBXCommon.SendToWakePBX(cmdCode, "", 2, out dd, "");
                                        }
                                        catch
                                        {
                                        }
                                        // This re-enters the method with a built line such as
                                        // "&&NoDisturb&&801,false" and a null client. The nested
                                        // run sends no reply of its own and goes through the brand
                                        // handlers again. The outer "true" reply is sent after it
                                        // returns.
                                        if (Display_percentage_consumption_warning) server_ReceiveEvent_New($"&&NoDisturb&&{ExtensionNum.Replace("|Out", "")},{"false"}", null);
                                    }
                                    //发送消息
                                    if (client != null)
                                    {
                                        tcpServer.Send("true\r\n", client);
                                    }
                                }
                                else
                                {
                                    if (client != null)
                                    {
                                        tcpServer.Send("false\r\n", client);
                                    }
                                }
                            }
                            else if (receive.Contains("&&Wake&&"))
                            {
                                // The SafeNetNumber setting is read once per wake command. Several
                                // branches below run only when it equals the Chinese word for
                                // "interface".
                                string connecttype = appConfigManager.GetModel("SafeNetNumber");
                                // For these two Brand/Model pairs one line can carry several
                                // entries, because every &&Wake&& marker becomes a pipe. For
                                // example, "&&Wake&&801,07:00&&Wake&&802,07:30" becomes
                                // "|801,07:00|802,07:30", which splits into "", "801,07:00" and
                                // "802,07:30". The empty first entry is skipped.
                                if (usingPbxAll != null && ((usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model == "S") || (usingPbxAll.Brand == "IPPBX" && usingPbxAll.Model == "IPPBX")))
                                {
                                    LogWriter.Log.Error($"{usingPbxAll.Brand}叫醒接收到: " + receive);
                                    string newWakeInfos = receive.Replace("&&Wake&&", "|");
                                    foreach (string newWakeInfo in newWakeInfos.Split('|'))
                                    {
                                        if (newWakeInfo.Length > 0)
                                        {
                                            // Each entry needs at least an extension and a time
                                            // separated by a comma. Shorter entries are skipped
                                            // without a log.
                                            string[] arrayStr = newWakeInfo.Split(',');
                                            if (arrayStr.Length >= 2)
                                            {
                                                ExtensionNum = arrayStr[0];
                                                DateTime? WakeDate = null;
                                                // The first employee on the extension supplies the
                                                // record's name, the stored WakeDate and the
                                                // language. If there is no employee, or the language
                                                // is not English, Japanese or Korean, the default
                                                // prompt name is kept.
                                                List<Employee> listEmployees = employeeManager.GetModelList($"ExtensionNum='{ExtensionNum.Replace("'", "''")}'");
                                                WakeRecord wakeRecord = new WakeRecord();
                                                string WakeWelcomeWords = "user_NewMorning";
                                                if (listEmployees != null && listEmployees.Count > 0)
                                                {
                                                    wakeRecord.EmployeeName = listEmployees[0].EmployeeName;
                                                    WakeDate = listEmployees[0].WakeDate;
                                                    if (listEmployees[0].LanguageType == "英文")
                                                    {
                                                        WakeWelcomeWords = "user_ENewMorning";
                                                    }
                                                    else if (listEmployees[0].LanguageType == "日文")
                                                    {
                                                        WakeWelcomeWords = "user_JNewMorning";
                                                    }
                                                    else if (listEmployees[0].LanguageType == "韩文")
                                                    {
                                                        WakeWelcomeWords = "user_HNewMorning";
                                                    }
                                                }
                                                // Whether to set or delete is decided by the
                                                // employee's stored WakeDate and not by the message.
                                                // If a date is present, the wake-up is set at that
                                                // stored time. If the date is null, or there is no
                                                // employee, the time in the message is used to
                                                // delete.
                                                if (WakeDate.HasValue)
                                                {
                                                    wakeRecord.WakeDate = WakeDate.Value;
                                                    wakeRecord.ExtensionNum = ExtensionNum;
                                                    wakeRecord.ReservedFile = "";
                                                    // When _version is "v2.0.0" the extension is sent
                                                    // under the key "number"; otherwise it is sent under
                                                    // "extid".
                                                    string numberKey = _version == "v2.0.0" ? "\"number\":\"" : "\"extid\":\"";
                                                    // The body is a JSON fragment without the outer
                                                    // braces. The time is the stored wake time as HH:mm,
                                                    // repeats is CSCS, and repeatinterval is JGSJM
                                                    // divided by 60. For example, if JGSJM is 300, the
                                                    // interval is 300/60 = 5.
                                                    string requestBody = numberKey + ExtensionNum + "\",\"wakeup\":[{\"time\":\"" + WakeDate.Value.ToString("HH:mm") + "\",\"type\":\"onetime\",\"repeats\":\"" + CSCS + "\",\"repeatinterval\":\"" + (JGSJM / 60) + "\"}]";
                                                    string msg1 = "中间件→网关：设置叫醒分机" + ExtensionNum + "：向交换机发送命令";
                                                    // The set counts as successful when the response
                                                    // contains "success" in any letter case. An empty
                                                    // WakeResult marks success, and the Chinese word for
                                                    // failure marks failure.
                                                    if (CommMethod.ResponseWake(_url, _Token, requestBody, WakeWelcomeWords).ToLower().Contains("success"))
                                                    {
                                                        msg1 += "成功";
                                                        wakeRecord.WakeResult = "";
                                                    }
                                                    else
                                                    {
                                                        msg1 += "失败";
                                                        wakeRecord.WakeResult = "失败";
                                                    }
                                                    string addMsg = "";
                                                    // One wake record is stored for every entry with a
                                                    // stored date, whether the switch accepted it or
                                                    // not.
                                                    wakeRecordManager.Add(wakeRecord, out addMsg);
                                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Trace, msg1);
                                                }
                                                else
                                                {
                                                    // The delete is sent only if the message time
                                                    // parses. Otherwise the entry is dropped silently,
                                                    // with no log line.
                                                    if (DateTime.TryParse(arrayStr[1], out DateTime dtNowWake))
                                                    {
                                                        // The delete body carries the extension and the
                                                        // HH:mm time. For "v2.0.0" it is replaced by the
                                                        // extension alone, under "number".
                                                        string requestBody = " \"extid\": \"" + ExtensionNum + "\",\"time\":\"" + dtNowWake.ToString("HH:mm") + "\"";
                                                        if (_version == "v2.0.0")
                                                        {
                                                            requestBody = " \"number\": \"" + ExtensionNum + "\"";
                                                        }
                                                        string msg1 = "中间件→网关：删除叫醒分机" + ExtensionNum + "：向交换机发送命令";
                                                        if (CommMethod.ResponseDeleteWake(_url, _Token, requestBody).ToLower().Contains("success"))
                                                        {
                                                            msg1 += "成功";
                                                        }
                                                        else
                                                            msg1 += "失败";
                                                        ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Trace, msg1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (usingPbxAll != null && usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model.Contains("P"))
                                {
                                    // RingTimeout is inserted into the create JSON without quotes,
                                    // so the setting must be plain numeric text for the request
                                    // body to stay valid JSON.
                                    string ringtimeout = appConfigManager.GetModel("RingTimeout");
                                    string newWakeInfos = receive.Replace("&&Wake&&", "");
                                    // The payload here is a single "ext1|ext2,time" entry. Without
                                    // a comma nothing happens.
                                    string[] arrayStr = newWakeInfos.Split(',');
                                    if (arrayStr.Length > 1)
                                    {
                                        // The switch's extension list is fetched once per command
                                        // to map each extension number to its id. If errcode is
                                        // not 0 or the list is empty, the command is dropped
                                        // silently.
                                        string response = YeastarPRequest.Request("/extension/search?access_token", "GET");
                                        extension_list extension = JsonConvert.DeserializeObject<extension_list>(response);
                                        if (extension != null && extension.errcode == 0 && extension.data.Count > 0)
                                        {
                                            string[] exts = arrayStr[0].Split('|');
                                            for (int i = 0; i < exts.Length; i++)
                                            {
                                                string ext = exts[i];
                                                // Extensions that the switch does not know are
                                                // skipped without any log line.
                                                EData data = extension.data.Find(ed => ed.number == ext);
                                                if (data != null)
                                                {
                                                    // The time is converted again for each extension. A
                                                    // time that does not parse throws, which ends the
                                                    // whole command in the catch, so any remaining
                                                    // extensions are not set.
                                                    DateTime WakeTime = Convert.ToDateTime(arrayStr[1]);
                                                    List<Employee> listEmployees = employeeManager.GetModelList($"ExtensionNum='{ext.Replace("'", "''")}'");
                                                    WakeRecord wakeRecord = new WakeRecord();
                                                    string WakeWelcomeWords = "user_NewMorning";
                                                    if (listEmployees != null && listEmployees.Count > 0)
                                                    {
                                                        wakeRecord.EmployeeName = listEmployees[0].EmployeeName;
                                                        if (listEmployees[0].LanguageType == "英文")
                                                        {
                                                            WakeWelcomeWords = "user_ENewMorning";
                                                        }
                                                        else if (listEmployees[0].LanguageType == "日文")
                                                        {
                                                            WakeWelcomeWords = "user_JNewMorning";
                                                        }
                                                        else if (listEmployees[0].LanguageType == "韩文")
                                                        {
                                                            WakeWelcomeWords = "user_HNewMorning";
                                                        }
                                                    }
                                                    wakeRecord.ExtensionNum = ext;
                                                    wakeRecord.ReservedFile = "";
                                                    string msg1 = "中间件→网关：设置叫醒分机" + ext + "：向交换机发送命令";
                                                    // One create request per extension lets the switch
                                                    // repeat the call itself. number_of_snoozes is CSCS
                                                    // - 1 and snooze_duration is JGSJM. For example,
                                                    // CSCS 3 and JGSJM 5 send 2 snoozes of 5.
                                                    response = YeastarPRequest.Request("/wakeupcall/create?access_token", "POST",
                                                            "{\"ext_id\":" + data.id + ",\"alarm_time\":\"" + WakeTime.ToString("HH:mm") + "\",\"repeat_type\":\"never\",\"number_of_snoozes\":" + (CSCS - 1) + ",\"snooze_duration\":" +
                                                            JGSJM + ",\"alarm_prompt\":\"" + WakeWelcomeWords + "\",\"ring_timeout\":" + ringtimeout + "}");
                                                    // The response is checked for "SUCCESS" after
                                                    // upper-casing it. On failure only the log line is
                                                    // written, and no wake record is stored.
                                                    if(response.ToUpper().Contains("SUCCESS"))
                                                    {
                                                        msg1 += "成功";
                                                        wakeRecord.WakeResult = "";
                                                        // A timestamp down to milliseconds ties together the
                                                        // CSCS rows that belong to one accepted wake-up.
                                                        string RelevanceParameter = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                                                        // One row is stored per expected ring, each JGSJM
                                                        // minutes after the last. For example, 07:00 with
                                                        // CSCS 3 and JGSJM 5 gives 07:00, 07:05 and 07:10.
                                                        // The same WakeRecord instance is changed and passed
                                                        // to Add on each pass.
                                                        for (int j = 0; j < CSCS; j++)
                                                        {
                                                            wakeRecord.WakeDate = WakeTime.AddMinutes(j * JGSJM);
                                                            wakeRecord.RelevanceParameter = RelevanceParameter;
                                                            wakeRecordManager.Add(wakeRecord, out msg);
                                                        }
                                                    }
                                                    else
                                                        msg1 += "失败";
                                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Trace, msg1);
                                                }
                                            }
                                        }
                                    }
                                }
                                // 山华中间件
                                else if (upUsingPBX != null && ((upUsingPBX.Brand == "Alcatel" && (upUsingPBX.Mode == "OXO" || upUsingPBX.Mode == "OXE") && tcpBaseClient_New != null) || (upUsingPBX.Brand == "NEC" && upUsingPBX.Mode == "SV8100" && asyncTcpClient != null) || (upUsingPBX.Brand == "NEC" && upUsingPBX.Mode == "SV8300" && asyncTcpClient != null) || (upUsingPBX.Brand=="潮流"&& upUsingPBX.Mode== "UCM") || (upUsingPBX.Brand == "通利" && upUsingPBX.Mode == "JP10-BTS" && usingPbxAll != null)) && connecttype == "接口")
                                {
                                    // The longer delete marker is removed first. If "&&Wake&&"
                                    // were removed first, "Delete&&" would be left at the front.
                                    // For example, "&&Wake&&Delete&&801|802,07:00|07:30" gives
                                    // "801|802" and "07:00|07:30".
                                    string[] setwake = receive.Replace("&&Wake&&Delete&&", "").Replace("&&Wake&&", "").Split(',');
                                    if (setwake.Length >= 2)
                                    {
                                        ExtensionNum = setwake[0];
                                        // Only the UCM pair talks to the switch directly over its
                                        // HTTP API here. The other pairs go through SetDeleteWake
                                        // or SetAddWake.
                                        if (upUsingPBX.Brand == "潮流" && upUsingPBX.Mode == "UCM")
                                        {
                                            // The pipe-separated times line up by index with the
                                            // pipe-separated extensions in the first field.
                                            string[] setWakeTime = setwake[1].Split('|');
                                            string connection = appConfigManager.GetModel("PBXConnection");
                                            string ip = "";
                                            int port = 0;
                                            string username = "";
                                            string pwd = "";
                                            string secret = "";
                                            // PBXConnection is expected as
                                            // "ip,port,username,pwd,secret". With fewer than five
                                            // fields everything stays empty and port stays 0, and
                                            // a port that does not parse also leaves 0.
                                            if (connection.Length > 0 && connection.Contains(","))
                                            {
                                                string[] strFirstLeaveArray = connection.Split(',');
                                                if (strFirstLeaveArray.Length >= 5)
                                                {
                                                    ip = strFirstLeaveArray[0];
                                                    int.TryParse(strFirstLeaveArray[1], out port);
                                                    username = strFirstLeaveArray[2];
                                                    pwd = strFirstLeaveArray[3];
                                                    secret = strFirstLeaveArray[4];

                                                }
                                            }                            
                                            GrandstreamInterface.RequestMethod requestMethod = new GrandstreamInterface.RequestMethod();
                                            // username and pwd must each hold a "first|second"
                                            // pair, because the login takes both halves of each.
                                            // Without a pipe, index [1] throws and the command
                                            // ends in the catch. All wake work happens only after
                                            // a successful login.
                                            if (requestMethod.Login($"https://{ip}:{port.ToString()}/api?", username.Split('|')[0],pwd.Split('|')[0],username.Split('|')[1], pwd.Split('|')[1]))
                                            {
                                                string[] ext2 = ExtensionNum.Split('|');
                                                if (receive.Contains("&&Wake&&Delete&&"))
                                                {
                                                    for (int i = 0; i < ext2.Length; i++)
                                                    {
                                                        // There must be at least as many times as
                                                        // extensions. Empty time slots are skipped. Each
                                                        // wake call in this branch passes the literal "0".
                                                        if (!string.IsNullOrEmpty(setWakeTime[i]) )
                                                        {
                                                            // Only successful calls are logged, and each is
                                                            // followed by a 500 ms pause before the next
                                                            // extension. Failures leave no trace.
                                                            if (requestMethod.Wake(ext2[i], DateTime.Parse(setWakeTime[i]),"0"))
                                                            {
                                                                string message = "中间件→网关：删除叫醒分机" + ext2[i] + "：向交换机发送命令" + "成功";
                                                                ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Trace, message);
                                                                Thread.Sleep(500);
                                                            }
                                                        }
                                                       
                                                    }                                    
                                                }
                                                else if(receive.Contains("&&Wake&&"))
                                                {
                                                    // The extensions are turned into a quoted SQL IN
                                                    // list, with single quotes doubled. For example, 801
                                                    // and 802 become "'801','802'", and the trailing
                                                    // comma is removed.
                                                    StringBuilder stringBuilder = new StringBuilder(); //定义字符串构造器
                                                    foreach (string extension in ext2)
                                                    {
                                                        stringBuilder.AppendFormat("'{0}',", extension.Replace("'", "''"));
                                                    }
                                                    if (stringBuilder.Length > 0)
                                                    {
                                                        stringBuilder.Remove(stringBuilder.Length - 1, 1);
                                                    }
                                                    List<Employee> employees = new EmployeeManager().GetModelList($"ExtensionNum in ({stringBuilder.ToString()})");
                                                    foreach (Employee item in employees)
                                                    {
                                                        // In this set path the times come from each
                                                        // employee's stored WakeDate, not from the message.
                                                        // Employees without a date are skipped. Each call
                                                        // passes the literal "1".
                                                        if (item.WakeDate != null)
                                                        {
                                                            if (requestMethod.Wake(item.ExtensionNum, item.WakeDate.Value,"1"))
                                                            {
                                                                WakeRecord wakeRecord = new WakeRecord();
                                                                wakeRecord.EmployeeName = item.EmployeeName;
                                                                wakeRecord.WakeDate = item.WakeDate.Value;
                                                                wakeRecord.ExtensionNum = item.ExtensionNum;
                                                                wakeRecord.ReservedFile = "";
                                                                wakeRecord.WakeResult = "";
                                                                string message = "中间件→网关：设置叫醒分机" + item.ExtensionNum + "：向交换机发送命令" + "成功";
                                                                string Msg = "";
                                                                // A wake record is stored only after the switch
                                                                // accepted the call, using fresh manager instances
                                                                // rather than the shared wakeRecordManager.
                                                                new WakeRecordManager().Add(wakeRecord, out Msg);                                                        
                                                                ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Trace, message);
                                                                Thread.Sleep(500);
                                                            }
                                                        }
                                                    }
                                                }
                                                // Logout runs only on the path where the login
                                                // succeeded.
                                                requestMethod.Logout();
                                            }                                   
                                        }
                                        else
                                        {
                                           // For the other interface pairs only the extension
                                           // field is passed on. The times in the second field are
                                           // not used here.
                                           if (receive.Contains("&&Wake&&Delete&&"))
                                            {
                                                SetDeleteWake(ExtensionNum);                                        
                                            }
                                            else if (receive.Contains("&&Wake&&"))
                                            {
                                                SetAddWake(ExtensionNum);
                                            }                                    
                                        }
                                    }
                                }
                                //HTTP接口中间件
                                else if (upUsingPBX != null && usingPbxAll != null && ((usingPbxAll.Brand == "三汇" && usingPbxAll.Model == "UC系列" || (usingPbxAll.Brand == "Alcatel" && usingPbxAll.Model == "SHAlcatel")) && connecttype == "接口"))
                                { 
                                    LogWriter.Log.Error($"{usingPbxAll.Brand}叫醒接收到: " + receive);
                                    // The multi-entry split is the same as in the first wake
                                    // branch. Every &&Wake&& becomes a pipe, and the empty first
                                    // entry is skipped.
                                    string newWakeInfos = receive.Replace("&&Wake&&", "|");
                                    for (int iWakeCount = 0; iWakeCount < newWakeInfos.Split('|').Length; iWakeCount++)
                                    {
                                        string newWakeInfo = newWakeInfos.Split('|')[iWakeCount];
                                        if (newWakeInfo.Length > 0)
                                        {
                                            string[] arrayStr = newWakeInfo.Split(',');
                                            if (arrayStr.Length >= 2)
                                            {
                                                ExtensionNum = arrayStr[0];
                                                DateTime? WakeDate = null;
                                                // The employee lookup works as above and decides
                                                // both the prompt name and the set-or-delete choice
                                                // through the stored WakeDate.
                                                List<Employee> listEmployees = employeeManager.GetModelList($"ExtensionNum='{ExtensionNum.Replace("'", "''")}'");
                                                WakeRecord wakeRecord = new WakeRecord();
                                                string WakeWelcomeWords = "user_NewMorning";
                                                if (listEmployees != null && listEmployees.Count > 0)
                                                {
                                                    wakeRecord.EmployeeName = listEmployees[0].EmployeeName;
                                                    WakeDate = listEmployees[0].WakeDate;
                                                    if (listEmployees[0].LanguageType == "英文")
                                                    {
                                                        WakeWelcomeWords = "user_ENewMorning";
                                                    }
                                                    else if (listEmployees[0].LanguageType == "日文")
                                                    {
                                                        WakeWelcomeWords = "user_JNewMorning";
                                                    }
                                                    else if (listEmployees[0].LanguageType == "韩文")
                                                    {
                                                        WakeWelcomeWords = "user_HNewMorning";
                                                    }
                                                }
                                                // The switch address is the first PBXConnection
                                                // field. It is used only when the setting has at
                                                // least four fields; otherwise ip stays empty.
                                                string connection = appConfigManager.GetModel("PBXConnection");
                                                string ip = "";
                                                if (connection.Length > 0 && connection.Contains(","))
                                                {
                                                    string[] strFirstLeaveArray = connection.Split(',');
                                                    if (strFirstLeaveArray.Length >= 4)
                                                    {
                                                        ip = strFirstLeaveArray[0];
                                                    }
                                                }
                                                if (WakeDate.HasValue)
                                                {
                                                     wakeRecord.WakeDate = WakeDate.Value;
                                                    wakeRecord.ExtensionNum = ExtensionNum;
                                                    wakeRecord.ReservedFile = "";
                                                               
                                                    string msg1 = "中间件→网关：设置叫醒分机" + ExtensionNum + "：向交换机发送命令";
                                                    // Every call carries _Token in the query string of
                                                    // an HTTPS URL built from that address.
                                                    string url=$"https://{ip}/API/alarm_add?token={_Token}";
                                                    // Hour and minute are written as plain integers, so
                                                    // 07:05 is sent as "7" and "5". The date uses
                                                    // yyyy-MM-dd. The snooze time is JGSJM and the retry
                                                    // count is CSCS. wakeup_name is the extension
                                                    // followed by the current time to the second, so two
                                                    // sets within the same second get the same name.
                                                    string requestBody = string.Format("\"extid\":\"{0}\",\"wakeup_name\":\"{6}\",\"wakeup_enabled\":\"true\",\"wakeup_prompt\":\"\",\"wakeup_custom_day\":\"false\",\"wakeup_wday\":\"\",\"wakeup_mday\":\"{1}\",\"wakeup_hour\":\"{2}\",\"wakeup_min\":\"{3}\",\"wakeup_snooze_time\":\"{4}\",\"wakeup_retry_times\":\"{5}\"", ExtensionNum, WakeDate.Value.ToString("yyyy-MM-dd"), WakeDate.Value.Hour, WakeDate.Value.Minute,JGSJM,CSCS,ExtensionNum + DateTime.Now.ToString("yyyyMMddHHmmss"));
                                                             
                                                    // The braces are added here to make the fragment a
                                                    // JSON object.
                                                    string response = CommMethod.PostJson(url,"{"+ requestBody + "}");
                                                    if (response.ToLower().Contains("success"))
                                                    {
                                                        msg1 += "成功";
                                                        wakeRecord.WakeResult = "";
                                                    }
                                                    else
                                                    {
                                                        msg1 += "失败";
                                                        wakeRecord.WakeResult = "失败";
                                                    }
                                                    string addMsg = "";
                                                    // As in the first wake branch, a record is stored
                                                    // for every attempted set, with the Chinese failure
                                                    // word on failure.
                                                    wakeRecordManager.Add(wakeRecord, out addMsg);
                                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Trace, msg1);
                                                }
                                                else
                                                {
                                                    // To delete, the switch's alarms for the extension
                                                    // are queried, and the alarm whose day, hour and
                                                    // minute match the message time is removed by its
                                                    // wakeup_uuid.
                                                    if (DateTime.TryParse(arrayStr[1], out DateTime dtNowWake))
                                                    {
                                                        string msg1 = "中间件→网关：删除叫醒分机" + ExtensionNum + "：向交换机发送命令";
                                                        string url = $"https://{ip}/API/alarm_query?token={_Token}";
                                                        string requestBody = string.Format("\"extid\":\"{0}\"",ExtensionNum);
                                                        string response = CommMethod.PostJson(url, "{" + requestBody + "}");
                                                        WakeupState_UC wakeupState_Uc = JsonConvert.DeserializeObject<WakeupState_UC>(response);
                                                        // If the query does not report "success", msg1 is
                                                        // logged with neither a success nor a failure
                                                        // suffix.
                                                        if (wakeupState_Uc != null && wakeupState_Uc.status == "success")
                                                        {
                                                            List<wakeup> wakeups = wakeupState_Uc.wakeups.wakeup.ToList();
                                                            LogWriter.Log.Error($"{ExtensionNum}分机号码叫醒集合: {wakeups.Count }");
                                                            // The hour and minute are compared as unpadded
                                                            // ToString() text, which matches the unpadded form
                                                            // used when adding. For example, 07:05 matches only
                                                            // "7" and "5".
                                                            wakeup wakeup = wakeups.Find(w => w.wakeup_mday == dtNowWake.ToString("yyyy-MM-dd") && w.wakeup_hour == dtNowWake.Hour.ToString() && w.wakeup_min == dtNowWake.Minute.ToString());
                                                            if (wakeup != null)
                                                            {
                                                               url = $"https://{ip}/API/alarm_del?token={_Token}";
                                                                requestBody = string.Format("\"wakeup_uuid\":\"{0}\",\"extid\":\"{1}\"" ,wakeup.wakeup_uuid,ExtensionNum);
                                                                response = CommMethod.PostJson(url, "{" + requestBody + "}");
                                                                if (response.ToLower().Contains("success"))
                                                                {
                                                                    msg1 += "成功";
                                                                }
                                                                else
                                                                {
                                                                    msg1 += "失败";
                                                                }
                                                            }
                                                            else
                                                                msg1 += "失败";

                                                        }

                                                        ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Trace, msg1);
                                                    }
                                                  
                                                }
                                            }
                                        }
                                    }
                                }
                                //鼎信通达
                                else if (upUsingPBX != null && usingPbxAll != null && (usingPbxAll.Brand == "鼎信通达" && usingPbxAll.Model == "UC"))
                                {
                                    // This UC branch also checks for the delete marker itself,
                                    // because both set and delete lines contain "&&Wake&&".
                                    LogWriter.Log.Error($"{usingPbxAll.Brand}叫醒接收到: " + receive);
                                    if (receive.Contains("&&Delete&&"))
                                    {
                                        // Only the leading "&&Wake&&Delete&&" is removed, and the
                                        // first comma field holds the pipe-separated extensions.
                                        // The times are not used for deletion.
                                        string[] setwakeTime = receive.Replace("&&Wake&&Delete&&", "").Split(',');
                                        string[] arrayStr = setwakeTime[0].Split('|');
                                        for (int i = 0; i < arrayStr.Length; i++)
                                        {
                                            string ext = arrayStr[i];
                                            string msg1 = "中间件→网关：删除叫醒分机" + ext + "：向交换机发送命令";
                                            // The full alarm list is fetched again for every
                                            // extension. Every alarm whose number equals the
                                            // extension is deleted.
                                            List<AlarmJson> alarmJsons= DINSTARHttpRequest.GetAlarmJsons(); 
                                            List<AlarmJson> alarmJsons2 = alarmJsons.FindAll(a => a.number == ext);
                                            if (alarmJsons2 != null)
                                            {
                                                string result = "";
                                                // result keeps only the last delete response, so
                                                // success is judged by the final alarm. If there is
                                                // no matching alarm, result stays empty and the
                                                // extension is logged as failed.
                                                foreach (AlarmJson alarmJson in alarmJsons2)
                                                {
                                                    result = DINSTARHttpRequest.Request("/api_v2/alarm/delete", "POST", "{\"index\":\"" + alarmJson.index + "\"}", "1");
                                                }
                                                if(result.Contains("succ"))
                                                {
                                                    // apply_changes is sent after each extension whose
                                                    // last delete contained "succ", so one command may
                                                    // send it several times.
                                                    DINSTARHttpRequest.Request("/api_v2/apply_changes", "GET", "", "1");
                                                    msg1 += "成功";
                                                }
                                                else
                                                    msg1 += "失败";
                                            }
                                            else
                                                msg1 += "失败";
                                            ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Trace, msg1);
                                        }
                                    }
                                    //接口方式
                                    else
                                    {
                                        // A set needs at least three comma fields. The extensions
                                        // are in the first field and the time is in the third; the
                                        // second field is not read here.
                                        string[] setwake = receive.Replace("&&Wake&&", "").Split(',');
                                        if (setwake.Length > 2)
                                        {
                                            string result = "";
                                            // The JXPrefix setting is sent as the tone of every
                                            // alarm created below.
                                            string tone = CommMethod.GetConfigValue("JXPrefix");
                                            string[] exts = setwake[0].Split('|');
                                            // One query loads all the employees for the listed
                                            // extensions. They are looked up by extension in
                                            // memory inside the loop.
                                            string whereStr = "'" + string.Join("','", exts.Select(e => e.Replace("'", "''"))) + "'";
                                            List<Employee> emps = employeeManager.GetModelList($"ExtensionNum in ({whereStr})");
                                            // The current time is captured once. It is the
                                            // fallback value for dtWake and the suffix of every
                                            // RelevanceParameter in this command.
                                            DateTime dtNowWake = DateTime.Now;
                                            foreach (string ext in exts)
                                            {
                                                ExtensionNum = ext;
                                                DateTime dtWake = dtNowWake;
                                                // An extension is skipped without a log line when
                                                // the time does not parse.
                                                if (DateTime.TryParse(setwake[2], out dtWake))
                                                {
                                                    string msg1 = "中间件→网关：设置叫醒分机" + ExtensionNum + "：向交换机发送命令";
                                                    //自动生成叫醒记录
                                                    for (int i = 0; i < CSCS; i++)
                                                    {
                                                        string addMsg = "";
                                                        WakeRecord wakeRecord = new WakeRecord();
                                                        wakeRecord.WakeDate = dtWake.AddMinutes(i * JGSJM);
                                                        Employee emp = emps.Find(em =>
                                                        {
                                                            return em.ExtensionNum == ExtensionNum;
                                                        });
                                                        if (emp != null)
                                                        {
                                                            wakeRecord.EmployeeName = emp.EmployeeName;
                                                        }
                                                        wakeRecord.ExtensionNum = ExtensionNum;
                                                        wakeRecord.ReservedFile = "";
                                                        // The ringtime value "50" and status "on" are fixed
                                                        // literals in every create request.
                                                        string information = "{\"number\":\"" + ExtensionNum + "\",\"tone\":\"" + tone + "\",\"time\":\"" + dtWake.AddMinutes(i * JGSJM).ToString("HH:mm") + "\",\"ringtime\":\"50\",\"status\":\"on\"}";
                                                        result = DINSTARHttpRequest.Request("/api_v2/alarm/create", "POST", information, "1");
                                                        if (result.Contains("succ"))
                                                        {
                                                            wakeRecord.WakeResult = "";
                                                        }
                                                        else
                                                        {
                                                            wakeRecord.WakeResult = "失败";
                                                        }
                                                        // The extension plus the captured time to the second
                                                        // ties together all the rows of this extension for
                                                        // this command.
                                                        wakeRecord.RelevanceParameter = ExtensionNum + dtNowWake.ToString("yyyyMMddHHmmss");
                                                        wakeRecordManager.Add(wakeRecord, out addMsg);
                                                    }
                                                    // The per-extension log line reflects only the last
                                                    // alarm's response.
                                                    if (result.Contains("succ"))
                                                    {
                                                        msg1 += "成功";
                                                    }
                                                    else
                                                        msg1 += "失败";
                                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Trace, msg1);
                                                }
                                            }
                                            //应用设置
                                            if (result.Contains("succ"))
                                            {
                                                DINSTARHttpRequest.Request("/api_v2/apply_changes", "GET", "", "1");
                                            }
                                        }
                                    }
                                }
                                //网经中间件
                                else if (usingPbxAll != null && (usingPbxAll.Brand == "网经" && usingPbxAll.Model.Contains("OfficeTen")))
                                {
                                    // The payload is "ext1|ext2,time". Each extension gets one
                                    // text-protocol request sent through ItibiaTcpClient.
                                    string newWakeInfos = receive.Replace("&&Wake&&", "");
                                    string[] arrayStr = newWakeInfos.Split(',');
                                    if (arrayStr.Length > 1)
                                    {
                                        foreach (var ext in arrayStr[0].Split('|'))
                                        {
                                            // The conversion is repeated per extension, and an
                                            // unparsable time throws into the catch before
                                            // anything is sent.
                                            DateTime WakeTime = Convert.ToDateTime(arrayStr[1]);
                                            List<Employee> listEmployees = employeeManager.GetModelList($"ExtensionNum='{ext.Replace("'", "''")}'");
                                            WakeRecord wakeRecord = new WakeRecord();
                                            string WakeWelcomeWords = "user_NewMorning";
                                            if (listEmployees != null && listEmployees.Count > 0)
                                            {
                                                wakeRecord.EmployeeName = listEmployees[0].EmployeeName;
                                                if (listEmployees[0].LanguageType == "英文")
                                                {
                                                    WakeWelcomeWords = "user_ENewMorning";
                                                }
                                                else if (listEmployees[0].LanguageType == "日文")
                                                {
                                                    WakeWelcomeWords = "user_JNewMorning";
                                                }
                                                else if (listEmployees[0].LanguageType == "韩文")
                                                {
                                                    WakeWelcomeWords = "user_HNewMorning";
                                                }
                                            }
                                            wakeRecord.ExtensionNum = ext;
                                            wakeRecord.ReservedFile = "";
                                            string msg1 = "中间件→网关：设置叫醒分机" + ext + "：向交换机发送命令";
                                            // The request is a block of "Key: value" lines that
                                            // ends with an empty line. SeqID is always the fixed
                                            // literal shown.
                                            StringBuilder wakeStringBuilder = new StringBuilder();
                                            wakeStringBuilder.Append("ServiceType: PMS\r\n");
                                            wakeStringBuilder.Append("Action: Set\r\n");
                                            wakeStringBuilder.Append("SeqID: 123456\r\n");
                                            wakeStringBuilder.Append("CallMethod: AlarmClock\r\n");
                                            wakeStringBuilder.AppendFormat("Phone: {0}\r\n", ext);
                                            // The AlarmClock value packs time, interval, the
                                            // prompt file and the count. For example, 07:00 with
                                            // JGSJM 5, the default prompt and CSCS 3 gives
                                            // "07:00**5*1*user_NewMorning.gsm*3&".
                                            wakeStringBuilder.AppendFormat("AlarmClock: {0}**{1}*1*{2}.gsm*{3}&\r\n\r\n", WakeTime.ToString("HH:mm"), JGSJM, WakeWelcomeWords, CSCS);

                                            if (ItibiaTcpClient.Send(wakeStringBuilder.ToString()))
                                            {
                                                msg1 += "成功";
                                                wakeRecord.WakeResult = "";
                                                // As in the P-model branch, CSCS rows spaced JGSJM
                                                // minutes apart are stored only when the send
                                                // succeeds, linked by one millisecond timestamp.
                                                string RelevanceParameter = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                                                for (int j = 0; j < CSCS; j++)
                                                {
                                                    wakeRecord.WakeDate = WakeTime.AddMinutes(j * JGSJM);
                                                    wakeRecord.RelevanceParameter = RelevanceParameter;

                                                    wakeRecordManager.Add(wakeRecord, out msg);
                                                }
                                            }
                                            else
                                                msg1 += "失败";
                                            ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Trace, msg1);

                                        }
                                    }
                                }
                                else
                                {
                                    // For any other setup the wake command only reloads
                                    // _WakeCacheRecords from the database.
                                    _WakeCacheRecords = wakeCacheRecordManager.GetModelList("");
                                }
                            }
                            else if (receive.Contains("&&WakeDelete&&"))
                            {
                                // This handles the separate &&WakeDelete&& tag. It does not
                                // contain "&&Wake&&", so it is never caught by the wake branch
                                // above.
                                if (usingPbxAll != null && (usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model.Contains("P")))
                                {
                                    string newWakeInfos = receive.Replace("&&WakeDelete&&", "");
                                    string[] arrayStr = newWakeInfos.Split(',');
                                    if (arrayStr.Length > 0)
                                    {
                                        // As when setting, the extension list maps numbers to ids.
                                        // Unknown extensions are skipped, and each delete is a GET
                                        // with ext_id in the query string.
                                        string response = YeastarPRequest.Request("/extension/search?access_token", "GET");
                                        extension_list extension = JsonConvert.DeserializeObject<extension_list>(response);
                                        if (extension != null && extension.errcode == 0 && extension.data.Count > 0)
                                        {
                                            string[] exts = arrayStr[0].Split('|');
                                            for (int i = 0; i < exts.Length; i++)
                                            {
                                                string ext = exts[i];
                                                EData data = extension.data.Find(ed => ed.number == ext);
                                                if (data != null)
                                                {
                                                    string msg1 = "中间件→网关：删除叫醒分机" + ext + "：向交换机发送命令";
                                                    response = YeastarPRequest.Request("/wakeupcall/delete?access_token&ext_id=" + data.id, "GET");
                                                    if(response.ToUpper().Contains("SUCCESS"))
                                                    {
                                                        msg1 += "成功";
                                                    }
                                                    else
                                                        msg1 += "失败";
                                                    
                                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Trace, msg1);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (usingPbxAll != null && (usingPbxAll.Brand == "网经" && usingPbxAll.Model.Contains("OfficeTen")))
                                {
                                    string newWakeInfos = receive.Replace("&&WakeDelete&&", "");
                                    string[] arrayStr = newWakeInfos.Split(',');
                                    if (arrayStr.Length > 0)
                                    {
                                        // The delete sends the same Set block as the wake set, but
                                        // with an empty AlarmClock value.
                                        foreach (var ext in arrayStr[0].Split('|'))
                                        {
                                            StringBuilder wakeStringBuilder = new StringBuilder();
                                            wakeStringBuilder.Append("ServiceType: PMS\r\n");
                                            wakeStringBuilder.Append("Action: Set\r\n");
                                            wakeStringBuilder.Append("SeqID: 123456\r\n");
                                            wakeStringBuilder.Append("CallMethod: AlarmClock\r\n");
                                            wakeStringBuilder.AppendFormat("Phone: {0}\r\n", ext);
                                            wakeStringBuilder.Append("AlarmClock: \r\n\r\n");
                                            string msg1 = "中间件→网关：删除叫醒分机" + ext + "：向交换机发送命令";
                                            if (ItibiaTcpClient.Send(wakeStringBuilder.ToString()))
                                            {
                                                msg1 += "成功";
                                            }
                                            else
                                                msg1 += "失败";
                                            ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Trace, msg1);

                                        }
                                    }
                                }
                            }
                            // 免打扰优先级
                            else if (receive.Contains("&&NoDisturb&&"))
                            {
                                //由于免打扰接口与设置分机状态接口分开的，所以这里要解析出免打扰值
                                string[] setstate = receive.Replace("&&NoDisturb&&", "").Split(',');
                                // The payload is "ext1|ext2,flag", and only the exact text "true"
                                // turns do-not-disturb on. A missing flag field throws into the
                                // catch.
                                ExtensionNum = setstate[0];
                                bool boolean = setstate[1] == "true" ? true : false;
                                SendNoDisturbToPBXCommon sendNoDisturbToPBXCommon = new SendNoDisturbToPBXCommon();
                                bool issuccess = false;

                                // Sending stops at the first extension that fails, so later
                                // extensions are left unchanged and the reply is "false".
                                foreach (string number in ExtensionNum.Split('|'))
                                {
                                    issuccess = sendNoDisturbToPBXCommon.SendNoDisturb(number, boolean, "");
                                    if (!issuccess) break;
                                }
                                if (issuccess)
                                {
                                    if (client != null)
                                    {
                                        tcpServer.Send("true\r\n", client);
                                    }
                                }
                                else
                                {
                                    if (client != null)
                                    {
                                        tcpServer.Send("false\r\n", client);
                                    }
                                }
                            }
                            //等级修改
                            else if (receive.Contains("&&UpdateGrade&&"))
                            {
                                // The whole line is checked for a pipe. With one, the form is
                                // "exts|level" and the extension part may list several extensions
                                // separated by commas, so "801,802|3" updates 801 and 802 to 3.
                                // Without a pipe, "801,3" updates only 801.
                                string level = "";
                                if (receive.Contains("|"))
                                {
                                    ExtensionNum = receive.Replace("&&UpdateGrade&&", "").Split('|')[0];
                                    level = receive.Replace("&&UpdateGrade&&", "").Split('|')[1];
                                }
                                else
                                {
                                    ExtensionNum = receive.Replace("&&UpdateGrade&&", "").Split(',')[0];
                                    level = receive.Replace("&&UpdateGrade&&", "").Split(',')[1];
                                }
                                // Unlike do-not-disturb, a failure does not stop the loop. Every
                                // extension is tried, and the reply is "false" if any of them
                                // failed.
                                bool issucc = true;
                                foreach (var hu in ExtensionNum.Split(','))
                                {
                                    SendToPBXCommon sendToPBXCommon = new SendToPBXCommon();
                                    string condition = "";
                                    if (CommMethod.GetConfigValue("HUAWEIGradeStatus") == "true")
                                    {
                                        CommPBXISDowngrade.ISDowngrade(upUsingPBX.Brand, upUsingPBX.Mode, hu, out condition, level, "true");
                                    }
                                    else
                                    {
                                        CommPBXISDowngrade.ISDowngrade(upUsingPBX.Brand, upUsingPBX.Mode, hu, out condition, level, "false");
                                    }
                                    if (!sendToPBXCommon.SetSendToPBX(true, condition, upUsingPBX, out msg, level, true, hu))
                                    {
                                        issucc = false;
                                    }
                                }
                                if (issucc)
                                {
                                    if (client != null)
                                    {
                                        tcpServer.Send("true\r\n", client);
                                    }
                                }
                                else
                                {
                                    if (client != null)
                                    {
                                        tcpServer.Send("false\r\n", client);
                                    }
                                }

                            }
                            else if (receive.Contains("&&blacklist&&"))
                            {
                                // The payload is "num1|num2,add" or "num1|num2,delete". The action
                                // is chosen by looking for "add" anywhere in the payload, and the
                                // suffix is removed before the numbers are split on pipes.
                                if (_TFJPBXBrand == "网经")
                                {
                                    string black = receive.Replace("&&blacklist&&", "");
                                    string action = "";
                                    if (black.Contains("add"))
                                    {
                                        action = "Add";
                                    }
                                    else
                                    {
                                        action = "Del";
                                    }
                                    foreach (string number in black.Replace(",delete", "").Replace(",add", "").Split('|'))
                                    {
                                        // Each number gets its own BlackList Set block, with Phone
                                        // "*" and fixed CallType and Strategy values.
                                        StringBuilder bossStringBuilder = new StringBuilder();
                                        bossStringBuilder.Append("ServiceType: PMS\r\n");
                                        bossStringBuilder.Append("Action: Set\r\n");
                                        bossStringBuilder.Append("SeqID: 123456\r\n");
                                        bossStringBuilder.Append("CallMethod: BlackList\r\n");
                                        bossStringBuilder.AppendFormat("Operate: {0}\r\n", action);
                                        bossStringBuilder.Append("Phone: *\r\n");
                                        bossStringBuilder.AppendFormat("BlackNum: {0}\r\n", number);
                                        bossStringBuilder.Append("CallType: 0\r\n");
                                        bossStringBuilder.Append("Strategy: 0\r\n\r\n");
                                        if (!ItibiaTcpClient.Send(bossStringBuilder.ToString()))
                                        {
                                            if (client != null)
                                            {
                                                tcpServer.Send("false\r\n", client);
                                            }
                                            // return leaves the whole method and not just this
                                            // command. Any later commands in the same received
                                            // buffer are dropped after the "false" reply.
                                            return;
                                        }
                                    }
                                    if (client != null)
                                    {
                                        tcpServer.Send("true\r\n", client);
                                    }
                                }
                                else if (_TFJPBXBrand != "迅时" && _TFJPBXBrand != "星网锐捷" && _TFJPBXBrand != "鼎信通达" && _TFJPBXBrand != "Yeastar")
                                {
                                    string black = receive.Replace("&&blacklist&&", "");
                                    string action = "";
                                    if (black.Contains("add"))
                                    {
                                        action = "add";
                                    }
                                    else
                                    {
                                        action = "delete";
                                    }
                                    foreach (string number in black.Replace(",delete", "").Replace(",add", "").Split('|'))
                                    {
                                        SendNoDisturbToPBXCommon sendNoDisturbToPBXCommon = new SendNoDisturbToPBXCommon();
                                        if (!sendNoDisturbToPBXCommon.SendNoDisturb(number, false, action))
                                        {
                                            if (client != null)
                                            {
                                                tcpServer.Send("false\r\n", client);
                                            }
                                            return;
                                        }
                                    }
                                    if (client != null)
                                    {
                                        tcpServer.Send("true\r\n", client);
                                    }
                                }
                                else
                                {
                                    // For the remaining brands, the blacklist table is only
                                    // reloaded into _dtBlacklist and "true" is sent.
                                    _dtBlacklist = blacklistInfoManager.GetDataTable("");
                                    tcpServer.Send("true\r\n", client);
                                }
                            }
                            else if (receive.Contains("&&service&&"))
                            {
                                // DayNightService runs only when a real client sent the command.
                                // The service number list is refreshed in every case.
                                if (client != null)
                                {
                                    DayNightService();
                                }
                                GetServiceNumber();
                            }
                            else if (receive.Contains("&&Transfer&&"))
                            {
                                // The format is "cons,number|waitCons,waitNumber", optionally with
                                // &&ALLClear&& inside. Both markers are removed first. The second
                                // pipe field must exist, even if it is empty, or indexing throws.
                                string[] numberList = receive.Replace("&&Transfer&&", "").Replace("&&ALLClear&&", "").Split('|');
                                string number = "0";
                                string consNumber;

                                // If the second part is filled, that call is put in state "1-1",
                                // given the menu command, and announced to the sender as
                                // "&WaitCall&number,om_id". This runs before the transfer part.
                                if (numberList[1].Length > 0)
                                {
                                    string[] consNumbers = numberList[1].Split(',');
                                    consNumber = consNumbers[0];
                                    number = consNumbers[1];
                                    var csm = _callStateModels.Find(c => c.callNumber == number);
                                    if (csm != null)
                                    {
                                        SetCallStateModel(csm.om_id, consNumber, number, "1-1");
                                        if (csm.isOutCall)
                                        {
                                            sendToWakePBXCommon.menuouter_id(csm.om_id, "25");
                                        }
                                        else
                                        {
                                            sendToWakePBXCommon.menuvisitor_id(csm.om_id, "25");
                                        }
                                        if (client != null)
                                        {
                                            tcpServer.Send($"&WaitCall&{number},{csm.om_id}\r\n", client);
                                            CommMethod.LogWriteFunc("发送消息", $"{client.Client.RemoteEndPoint.ToString().Split(':')[0]}---&WaitCall&{number },{csm.om_id}", "客户端消息日志");
                                        }
                                    }
                                }
                                
                                // The transfer part runs only when the first field has exactly one
                                // comma.
                                string[] arrayStr = numberList[0].Split(',');
                                if (arrayStr.Length == 2)
                                {
                                    consNumber = arrayStr[0];
                                    number = arrayStr[1];
                                    //延迟100毫秒处理，等待来电置忙先响应。                       
                                    Thread.Sleep(100);
                                    //发送自动转接消息，让所有监控转入等待状态
                                    if (receive.Contains("&&ALLClear&&"))
                                    {
                                        if (tcpServer != null && tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                                        {
                                            // The loop variable hides the _client field, and the
                                            // field is not changed. Every other connected client
                                            // is told "&Bye&number".
                                            foreach (TcpClient _client in tcpServer.ConnectingClients)
                                            {
                                                if (_client != client && _client != null)
                                                {
                                                    CommMethod.LogWriteFunc("发送消息", $"{_client.Client.RemoteEndPoint.ToString().Split(':')[0]}---&Bye&{number}", "客户端消息日志");
                                                    tcpServer.Send($"&Bye&{number}\r\n", _client);
                                                }
                                            }
                                        }
                                    }

                                    var csm = _callStateModels.Find(c => c.callNumber == number);
                                    if (csm != null)
                                    {
                                        if (csm.isOutCall)
                                        {
                                            // The target number is cut after its first dash. For
                                            // example, "A-123" becomes "123", and a number with no
                                            // dash is passed whole.
                                            sendToWakePBXCommon.OutTransfer(csm.om_id, consNumber, number.Substring(number.IndexOf("-") > -1 ? number.IndexOf("-") + 1 : 0));
                                        }
                                        else
                                        {
                                            // The om_id is read before RemoveAndSend runs, and
                                            // only calls that are not outbound are removed from
                                            // the call state before the transfer.
                                            string id = csm.om_id;
                                            RemoveAndSend(number);//只有内线才销毁
                                            sendToWakePBXCommon.InTransfer(id, consNumber, number.Substring(number.IndexOf("-") > -1 ? number.IndexOf("-") + 1 : 0));
                                        }
                                    }
                                   
                                }
                            }
                            else if (receive.Contains("&&BusyTransfer&&"))
                            {
                                // The payload is "target|callNumber". The call's direction picks
                                // connectouter or TransferCall, and an unknown call does nothing.
                                string[] arrayStr = receive.Replace("&&BusyTransfer&&", "").Split('|');
                                var csm = _callStateModels.Find(c => c.callNumber == arrayStr[1]);
                                if (csm != null)
                                {
                                    if (csm.isOutCall)
                                    {
                                        sendToWakePBXCommon.connectouter(csm.om_id, arrayStr[0], arrayStr[1]);
                                    }
                                    else
                                        sendToWakePBXCommon.TransferCall(csm.om_id, arrayStr[0], arrayStr[1]);
                                }

                            }
                            else if (receive.Contains("&&ALLClearNum&&"))
                            {
                                //发送自动转接消息，让所有监控转入等待状态
                                if (tcpServer != null && client != null)
                                {
                                    // "&ByeOne&" with the raw payload is broadcast to every other
                                    // client, and only when the command came from a real client.
                                    if (tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                                    {                             
                                        foreach (TcpClient _client in tcpServer.ConnectingClients)
                                        {
                                            if (_client != client && _client != null)
                                            {
                                                CommMethod.LogWriteFunc("发送消息", $"{_client.Client.RemoteEndPoint.ToString().Split(':')[0]}---&ByeOne&{receive.Replace("&&ALLClearNum&&", "")}", "客户端消息日志");
                                                tcpServer.Send($"&ByeOne&{receive.Replace("&&ALLClearNum&&", "")}\r\n", _client);
                                            }
                                        }

                                    }
                                }
                            }
                            else if (receive.Contains("&&Clear&&"))
                            {
                                sendToWakePBXCommon.HangUp(receive.Replace("&&Clear&&", ""), "visitor");
                            }
                            else if (receive.Contains("&&NightTrial&&"))
                            {
                                // The three night-trial settings are reloaded from configuration.
                                // Nothing is sent.
                                _IsNightTrial = appConfigManager.GetModel("IsNightTrial");
                                _NightTrialTime = appConfigManager.GetModel("NightTrialTime");
                                _NightTrialManually = appConfigManager.GetModel("NightTrialManually");
                            }
                            else if (receive.Contains("&&R11Recroding&&"))
                            {
                            }
                            else if (receive.Contains("&&Hold&&"))
                            {
                                // The whole payload after the tag is passed to Hold.
                                sendToWakePBXCommon.Hold(receive.Replace("&&Hold&&", ""));
                            }
                            else if (receive.Contains("&&ClearExt&&"))
                            {
                                sendToWakePBXCommon.HangUpExt(receive.Replace("&&ClearExt&&", ""));
                            }
                            else if (receive.Contains("&&ConnectExt&&"))
                            {
                                // The payload is "a|b|callNumber". A matching call is put in state
                                // "2" before ConnectExt runs, and the dash prefix is cut from the
                                // number in the same way as for transfers.
                                string[]  receStr=(receive.Replace("&&ConnectExt&&", "").Split('|'));
                               var csm = _callStateModels.Find(c => c.callNumber == receStr[2]);
                                if (csm != null)
                                {
                                    csm.state = "2";
                                }
                                
                                sendToWakePBXCommon.ConnectExt(receStr[0],receStr[1],receStr[2].Substring(receStr[2].IndexOf("-") > -1 ? receStr[2].IndexOf("-") + 1 : 0));
                            }
                            else if (receive.Contains("&&UnHold&&"))
                            {
                                //连接去电取回话机，挂机话机
                                string[] arrayStr = receive.Replace("&&UnHold&&", "").Split('|');
                                // UnHold runs first. If a second field is given, that line is hung
                                // up 500 ms later as "outer", and a third field, if present, also
                                // removes its call state.
                                sendToWakePBXCommon.UnHold(arrayStr[0]);
                                if (arrayStr[1].Length > 0)
                                {
                                    Thread.Sleep(500);
                                    sendToWakePBXCommon.HangUp(arrayStr[1], "outer");
                                    if (arrayStr.Length >= 3)
                                    {
                                        RemoveCallStateModel(arrayStr[2]);
                                    }
                                }
                            }
                            else if (receive.Contains("&&Menu&&"))
                            {
                                // The payload is the caller number. Only a known call gets the
                                // menu command, chosen by direction in the same way as in the
                                // transfer branch.
                                string number = receive.Replace("&&Menu&&", "");
                                CallStateModel csm = _callStateModels.Find(c => c.callNumber == number);
                                if (csm != null)
                                {
                                    if (csm.isOutCall)
                                    {
                                        //动态菜单呼出
                                        sendToWakePBXCommon.menuouter_id(csm.om_id, "25");
                                    }
                                    else
                                    {
                                        sendToWakePBXCommon.menuvisitor_id(csm.om_id, "25");
                                    }
                                }

                            }
                            else if (receive.Contains("&&Conference&&"))
                            {

                                sendToWakePBXCommon.Conference(receive.Replace("&&Conference&&", ""));
                            }
                            else if (receive.Contains("&&Exchange&&"))
                            {
                                // This is the same exchange handling as for the first brand,
                                // reached here only when no earlier tag matched.
                                string[] arrayStr = receive.Replace("&&Exchange&&", "").Split('|');
                                if (HandleExchangeHouses(arrayStr[0], arrayStr[1]))
                                {
                                    if (client != null)
                                    {
                                        tcpServer.Send("true\r\n", client);
                                    }
                                }
                                else
                                {
                                    if (client != null)
                                    {
                                        tcpServer.Send("false\r\n", client);
                                    }
                                }
                            }
                            else if (receive.Contains("&&ExtensionNum&&"))
                            {
                                // This registers which extension an operator at a given host uses.
                                // It dereferences client directly, so it needs a real sender; a
                                // null client throws into the catch.
                                string extensionNum = receive.Replace("&&ExtensionNum&&", "");
                                string ip = client.Client.RemoteEndPoint.ToString().Split(':')[0];
                                // _listIPNumber keeps one entry per host. A repeated registration
                                // from the same host overwrites the number and client instead of
                                // adding a second entry.
                                OperatorIPNumber operatorIPNumber = _listIPNumber.Find(o => o.ip == ip);
                                if (operatorIPNumber == null)
                                {
                                    operatorIPNumber = new OperatorIPNumber();
                                    operatorIPNumber.ip = ip;
                                    operatorIPNumber.number = extensionNum;
                                    operatorIPNumber.Client = client;
                                    _listIPNumber.Add(operatorIPNumber);
                                }
                                else
                                {
                                    operatorIPNumber.ip = ip;
                                    operatorIPNumber.Client = client;
                                    operatorIPNumber.number = extensionNum;
                                }
                                GetServiceNumber();
                                if (_TFJPBXBrand == "鼎信通达")
                                {
                                    DINSTARAttendantCommonMethod.SendCurrentCallStatus();
                                }                            
                            }
                            //被队列中其他人成功捕获,204呼叫状态
                            else if (receive.Contains("&&CallBeBusy&&"))
                            {
                                // The payload is "ext|callNumber|omid". The om_id comes from the
                                // tracked call when there is one, and otherwise from the message.
                                string[] values = receive.Replace("&&CallBeBusy&&", "").Split('|');
                                string ext = values[0];
                                string callNumber = values[1];
                                string omid = values[2];
                                if (_listServiceNumber.Count > 0)
                                {
                                    // The search starts at the busy extension's index, or at 0
                                    // when that extension is the last one. With [801,802,803],
                                    // busy 802 starts at 802, skips it and picks 803 if no call
                                    // state uses 803. Busy 803 starts at 801.
                                    int nowIndex = _listServiceNumber.FindIndex(s => s == ext);
                                    if (nowIndex == _listServiceNumber.Count - 1)
                                    {
                                        nowIndex = 0;
                                    }
                                    string nextExt = "";
                                    CallStateModel csm = _callStateModels.Find(c => c.callNumber == callNumber);
                                    string om_id = "";
                                    if (csm != null)
                                    {
                                        om_id = csm.om_id;
                                    }
                                    if (string.IsNullOrEmpty(om_id))
                                    {
                                        om_id = omid;
                                    }
                                    //接着呼叫下一个分机
                                    for (int i = nowIndex; i < _listServiceNumber.Count; i++)
                                    {
                                        csm = _callStateModels.Find(c => c.ext == _listServiceNumber[i]);
                                        if (_listServiceNumber[i] != ext && csm == null)
                                        {
                                            nextExt = _listServiceNumber[i];
                                            break;
                                        }
                                    }
                                    LogWriter.Log.Error("呼叫10秒遇忙分机Next：" + nextExt + "," + om_id + "," + callNumber);
                                    // If no free extension is found the call is left as it is.
                                    // Otherwise the call state is removed before it is transferred
                                    // to the chosen extension.
                                    if (nextExt.Length > 0)
                                    {
                                        RemoveAndSend(callNumber);
                                        sendToWakePBXCommon.InTransfer(om_id, nextExt, callNumber.Substring(callNumber.IndexOf("-") > -1 ? callNumber.IndexOf("-") + 1 : 0));
                                    }
                                }
                            }
                            //挂机接收，如果是，设置空闲分机
                            else if (receive.Contains("&&HangUp&&"))
                            {
                                string[] arrayStr = receive.Replace("&&HangUp&&", "").Split('|');
                                string number = arrayStr[0];
                                string ext = arrayStr[1];
                                // Only a hang-up whose number is not in state "1-1" frees a queue
                                // slot. A number in that state is left untouched.
                                CallStateModel csm = _callStateModels.Find(c => c.state == "1-1" && c.callNumber == number);
                                if (csm == null)
                                {
                                    RemoveCallStateModel(number);
                                    //初始化呼叫队列显示的号码
                                    _DisplayQueueNum = _DisplayQueueNum.Replace("no", "").Replace("yes", "");
                                    if (ext.Length > 0 && string.IsNullOrEmpty(_DisplayQueueNum))
                                    {
                                        // If the extension is in the service list and has no
                                        // active call, the first waiting call in state "0" with no
                                        // extension is given to it. HandleCall then receives that
                                        // call, or null when there is none.
                                        var csm1 = _callStateModels.Find(c => (c.state == "1" || c.state == "1-1") && c.ext == ext);
                                        //添加到队列中，如果队列中没有改分级则不进行处理
                                        if (_listServiceNumber.Contains(ext))
                                        {
                                            if (csm1 == null)
                                            {
                                                csm1 = _callStateModels.Find(c => c.state == "0" && string.IsNullOrEmpty(c.ext));
                                                if (csm1 != null)
                                                {
                                                    csm1.ext = ext;
                                                }
                                            }
                                            HandleCall(csm1);
                                        }
                                        if (csm1 != null)
                                        {
                                            //发送自动转接消息，让所有监控转入等待状态
                                            if (tcpServer != null && tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                                            {
                                                
                                                // When a call was found or assigned, every other
                                                // client is told "&Bye&" with its number.
                                                foreach (TcpClient _client in tcpServer.ConnectingClients)
                                                {
                                                    if (_client != client && _client !=null)
                                                    {
                                                        CommMethod.LogWriteFunc("发送消息", $"{_client.Client.RemoteEndPoint.ToString().Split(':')[0]}---&Bye&{csm1.callNumber}", "客户端消息日志");
                                                        tcpServer.Send($"&Bye&{csm1.callNumber}\r\n", _client);

                                                    }
                                                }
                                            }

                                        }
                                        
                                    }
                                }

                            }
                            else if (receive.Contains("&&MissedCall&&"))
                            {
                                string number = receive.Replace("&&MissedCall&&", "");
                                //发送自动转接消息，让所有监控转入等待状态
                                if (tcpServer != null && tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                                {
                                    // "&MissedBye&number" is broadcast to every connected client
                                    // except the sender.
                                    foreach (TcpClient _client in tcpServer.ConnectingClients)
                                    {
                                        if (_client != client && _client != null)
                                        {
                                            CommMethod.LogWriteFunc("发送消息", $"{_client.Client.RemoteEndPoint.ToString().Split(':')[0]}---&MissedBye&{number}", "客户端消息日志");
                                            tcpServer.Send($"&MissedBye&{number}\r\n", _client);
                                        }
                                    }
                                }
                            }
                            else if (receive.Contains("&&ANSWERED&&"))
                            {
                                // The payload is "number|ext|way". For "In" an existing call gets
                                // the extension and has its state set to the text "In". Any other
                                // way creates or updates the state through SetCallStateModel.
                                string[] arrayStr = receive.Replace("&&ANSWERED&&", "").Split('|');
                                string number = arrayStr[0];
                                string ext = arrayStr[1];
                                string connectWay = arrayStr[2];
                                if (connectWay == "In")
                                {
                                    CallStateModel csm1 = _callStateModels.Find(c => c.callNumber == number);
                                    if (csm1 != null)
                                    {
                                        csm1.ext = ext;
                                        csm1.state = connectWay;
                                    }
                                }
                                else
                                    SetCallStateModel("", ext, number);
                            }
                            else if (receive.Contains("&UpdateSearch&"))
                            {
                                //搜索更新
                                XWAttendantCommonMethod._dtContactslist = new ContactsListManager().GetDataTable("'' as RowNum_C,ID,UserName,ContactName,CompanyName,DepartmentName,JobTitle,OfficePhone,HomePhoneOne,HomePhoneTwo,MobilePhone,MobilePhoneTwo,MobilePhoneThree,MobilePhoneFour,PortraitureOne,PortraitureTwo,Mail,MobileEmail,WorkEmail,Address,Remarks,ReservedFile,ContactPinYin,DepartmentPinYin,JobTitlePinYin,ContactsDirectoryID", "");
                                XWAttendantCommonMethod._listEmployees = employeeManager.GetModelList("");
                                //搜索更新
                                ChargeExternalManager.__dtContactslist = XWAttendantCommonMethod._dtContactslist;
                            }
                            else if (receive.Contains("&&DisplayQueueNum&&"))
                            {
                                _DisplayQueueNum = appConfigManager.GetModel("DisplayQueueNum");
                            }
                            //以下是方法，说新的字段放到最上面！
                            //Yeastar服务端发送呼叫被叫分机
                            else if (receive.Contains("&&YeastarSCall&&"))
                            {
                                // The payload is "called,caller". Call receives the called number
                                // twice, once as the first argument and once as the third.
                                string[] keys = receive.Replace("&&YeastarSCall&&", "").Split(',');
                                string called = keys[0];
                                string caller = keys[1];
                                if (callCenterMethod != null)
                                    callCenterMethod.Call(called, caller, called);
                            }
                            //Yeastar服务端发送转接消息
                            else if (receive.Contains("&&YeastarSTransfer&&"))
                            {
                                string[] keys = receive.Replace("&&YeastarSTransfer&&", "").Split(',');
                                string caller = keys[0];
                                string connectNumber = keys[1];
                                //获取channel
                                string channel_Id = GetChannelid(caller);
                                if (channel_Id.Length > 0 && callCenterMethod != null)
                                {
                                    string str = callCenterMethod.Attended_Transfer(channel_Id, connectNumber, caller);
                                    if (client != null)
                                    {
                                        if (str.ToLower().Contains("success"))
                                        {
                                            tcpServer.Send($"&Transfering&{connectNumber}\r\n", client);                                        
                                            string brandName = "";
                                            string modelName = "";
                                            if (usingPbxAll != null)
                                            {
                                                brandName = usingPbxAll.Brand;
                                                modelName = usingPbxAll.Model;
                                            }
                                            CommMethod.LogWriteFunc($"{brandName}-{modelName}发送", $"&Transfering&{connectNumber}", $"{brandName}-{modelName}发送和接收日志");
                                        }
                                    }
                                }
                            }
                            //Yeastar服务端发送HOLD消息
                            else if (receive.Contains("&&YeastarSHold&&"))
                            {
                                //对主叫Hold的连接
                                string[] keys = receive.Replace("&&YeastarSHold&&", "").Split(',');
                                // The payload is "caller,omid". Here success means the reply
                                // equals "success" ignoring case, not merely contains it. On
                                // success every connected client, including the sender, gets
                                // "&Hold&omid".
                                string caller = keys[0];
                                string omid = keys[1];
                                if (callCenterMethod != null)
                                {
                                    string str = callCenterMethod.Hold(caller);
                                    if (str.ToLower() == "success")
                                    {
                                        if (tcpServer != null && tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                                        {
                                            foreach (TcpClient _client in tcpServer.ConnectingClients)
                                            {
                                                    string message = $"&Hold&{omid}";
                                                    tcpServer.Send(message + "\r\n", _client);                                                                                                                
                                                    string brandName = "";
                                                    string modelName = "";
                                                    if (usingPbxAll != null)
                                                    {
                                                        brandName = usingPbxAll.Brand;
                                                        modelName = usingPbxAll.Model;
                                                    }
                                                    CommMethod.LogWriteFunc($"{brandName}-{modelName}发送", message, $"{brandName}-{modelName}发送和接收日志");
                                            }
                                        }
                                    }
                                }
                            }
                            //Yeastar服务端发送UNHOLD消息
                            else if (receive.Contains("&&YeastarSUnHold&&"))
                            {
                                //对主叫Hold的连接
                                string[] keys = receive.Replace("&&YeastarSUnHold&&", "").Split(',');
                                // This mirrors the hold branch with Unhold and "&UnHold&omid",
                                // again sent to every client, including the sender.
                                string caller = keys[0];
                                string omid = keys[1];
                                if (callCenterMethod != null)
                                {
                                    string str = callCenterMethod.Unhold(caller);
                                    if (str.ToLower() == "success")
                                    {
                                        if (tcpServer != null && tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                                        {
                                            foreach (TcpClient _client in tcpServer.ConnectingClients)
                                            {
                                                    string message = $"&UnHold&{omid}";
                                                    tcpServer.Send(message + "\r\n", _client);
                                                    string brandName = "";
                                                    string modelName = "";
                                                    if (usingPbxAll != null)
                                                    {
                                                        brandName = usingPbxAll.Brand;
                                                        modelName = usingPbxAll.Model;
                                                    }
                                                    CommMethod.LogWriteFunc($"{brandName}-{modelName}发送", message, $"{brandName}-{modelName}发送和接收日志");
                                            }                                        
                                        }                                        
                                    }
                                }
                            }
                            //Yeastar服务端发送黑名单消息
                            else if (receive.Contains("&&YeastarSBlackList&&"))
                            {
                                string blackNum = receive.Replace("&&YeastarSBlackList&&", "");
                                if (callCenterMethod != null)
                                {
                                    // The whole payload after the tag is passed as the number to
                                    // refuse.
                                    callCenterMethod.InboundRefuse(blackNum);
                                }
                            }
                            //Yeastar日夜接电话
                            else if (receive.Contains("&&YeastarSDiurnalCall&&"))
                            {
                                // The queue members are the ServiceNumber list minus the
                                // BusyNumber list. For example, "801,802,803" minus "802" gives
                                // "801,803". YeastarExt is rebuilt to hold only members whose
                                // queried state contains "Registered" or "Idle".
                                string queueNum = appConfigManager.GetModel("QueueNumber");
                                string extensionNums = appConfigManager.GetModel("ServiceNumber");
                                //繁忙中的值班分机，是分机列表的子集
                                string busyNums = appConfigManager.GetModel("BusyNumber");
                                //忙线列表
                                List<string> busyList = new List<string>();
                                foreach (string num in busyNums.Split(','))
                                {
                                    if (num.Length > 0)
                                    {
                                        busyList.Add(num);
                                    }
                                }
                                //清空原来的缓存
                                YeastarExt.Clear();
                                StringBuilder stringBuilder = new StringBuilder();
                                foreach (string ext in extensionNums.Split(','))
                                {
                                    if (!busyList.Contains(ext))
                                    {
                                        stringBuilder.AppendFormat(",{0}", ext);
                                        if (callCenterMethod != null)
                                        {
                                            string extState = callCenterMethod.Query_Extension(ext);
                                            if (extState.Contains("\"Registered\"") || extState.Contains("\"Idle\""))
                                            {
                                                YeastarExt.Add(ext);
                                            }
                                            else
                                            {
                                                YeastarExt.Remove(ext);
                                            }
                                        }
                                    }
                                }
                                if (stringBuilder.Length > 0)
                                {
                                    // Each member was written with a leading comma, so the first
                                    // character is removed to give a plain comma list.
                                    stringBuilder.Remove(0, 1);
                                }
                                // The Chinese setting value for sequential ringing maps to
                                // "Rrmemory". Any other value maps to "Ring All".
                                string rringingMode = appConfigManager.GetModel("RingingMode") == "顺振" ? "Rrmemory" : "Ring All";
                                if (callCenterMethod != null)
                                    callCenterMethod.UpdateQueue(queueNum, stringBuilder.ToString(), rringingMode);
                            }
                            //Yeastar服务端发送应答消息
                            else if (receive.Contains("&&YeastarSAnswer&&"))
                            {
                            }
                            //Yeastar服务端发送连接消息
                            else if (receive.Contains("&&YeastarSConnect&&"))
                            {
                                if (callCenterMethod != null)
                                {
                                    // The payload needs three comma fields. Transfer receives the
                                    // second field twice, and on success every other client gets
                                    // "&Clear&" with the third field.
                                    string[] keys = receive.Replace("&&YeastarSConnect&&", "").Split(',');
                                    string str = callCenterMethod.Transfer(keys[0], keys[1], keys[1]);
                                    if (str.ToLower().Contains("success"))
                                    {
                                        if (tcpServer != null)
                                        {
                                            if (tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                                            {
                                                foreach (TcpClient _client in tcpServer.ConnectingClients)
                                                {
                                                    if (_client != client)
                                                    {
                                                        string strMessage = $"&Clear&{keys[2]}";
                                                        tcpServer.Send(strMessage + "\r\n", _client);
                                                        string brandName = "";
                                                        string modelName = "";
                                                        if (usingPbxAll != null)
                                                        {
                                                            brandName = usingPbxAll.Brand;
                                                            modelName = usingPbxAll.Model;
                                                        }
                                                        CommMethod.LogWriteFunc($"{brandName}-{modelName}发送", strMessage + "-" + _client.Client.RemoteEndPoint.ToString().Split(':')[0], $"{brandName}-{modelName}发送和接收日志");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            //Yeastar服务端发送挂机消息
                            else if (receive.Contains("&&YeastarSClear&&"))
                            {
                                // The payload after the tag is broadcast as "&Clear&payload" to
                                // every client except the sender, without calling the switch.
                                if (tcpServer != null)
                                {
                                    if (tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                                    {
                                        foreach (TcpClient _client in tcpServer.ConnectingClients)
                                        {
                                            if (_client != client)
                                            {
                                                string strMessage = $"&Clear&{receive.Replace("&&YeastarSClear&&", "")}";
                                                tcpServer.Send(strMessage + "\r\n", _client);
                                                string brandName = "";
                                                string modelName = "";
                                                if (usingPbxAll != null)
                                                {
                                                    brandName = usingPbxAll.Brand;
                                                    modelName = usingPbxAll.Model;
                                                }
                                                CommMethod.LogWriteFunc($"{brandName}-{modelName}发送", strMessage, $"{brandName}-{modelName}发送和接收日志");

                                            }
                                        }
                                    }
                                }
                            }
                            //Yeastar服务端发送会议要求
                            else if (receive.Contains("&&YeastarSConference&&"))
                            {
                                if (callCenterMethod != null)
                                {
                                    // The payload is "caller,number". The caller's channel is
                                    // looked up and the number is added to it as a conference
                                    // member.
                                    string[] keys = receive.Replace("&&YeastarSConference&&", "").Split(',');
                                    string channel_Id = GetChannelid(keys[0]);
                                    callCenterMethod.Add_Member(channel_Id, keys[1], keys[0]);
                                }
                            }
                            //Yeastar服务端发送转接操作消息
                            else if (receive.Contains("&&YeastarSTransfer_Operate&&"))
                            {
                                if (callCenterMethod != null)
                                {
                                    // The payload's first field names the caller whose attended
                                    // transfer is retrieved. On success only the sender gets
                                    // "&Retrieve&".
                                    string[] keys = receive.Replace("&&YeastarSTransfer_Operate&&", "").Split(',');
                                    string channel_Id = GetChannelid(keys[0]);
                                    string str = callCenterMethod.Attended_Transfer_Operate(channel_Id, Yeastar_SInterface.YeastarEnums.Operate.Retrieve);
                                    if (str.ToLower().Contains("success"))
                                    {
                                        if (client != null)
                                        {
                                            tcpServer.Send("&Retrieve&\r\n", client);                                        
                                            string brandName = "";
                                            string modelName = "";
                                            if (usingPbxAll != null)
                                            {
                                                brandName = usingPbxAll.Brand;
                                                modelName = usingPbxAll.Model;
                                            }
                                            CommMethod.LogWriteFunc($"{brandName}-{modelName}发送", "&Retrieve&", $"{brandName}-{modelName}发送和接收日志");
                                        }
                                    }
                                }
                            }
                            //Yeastar服务端发送盲转消息
                            else if (receive.Contains("&&YeastarSBlindTurn&&"))
                            {
                                if (callCenterMethod != null)
                                {
                                    // The fields are used in reverse: the channel comes from the
                                    // third field, and the second and first fields are passed
                                    // after it. The result is not checked and no reply is sent.
                                    string[] keys = receive.Replace("&&YeastarSBlindTurn&&", "").Split(',');
                                    string channel_Id = GetChannelid(keys[2]);
                                    string str = callCenterMethod.Transfer(channel_Id, keys[1], keys[0]);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {

                        // Only the exception message is logged. A client waiting for "true" or
                        // "false" receives nothing for this command.
                        LogWriter.Log.Error($"接收客户端报错：" + ex.Message);
                    }

                }

            }

        }
    }
}
