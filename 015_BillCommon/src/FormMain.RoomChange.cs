/*
 * Handles room-change messages from the hotel system and runs the wake-up call pipeline for
 * FormMain. A room-change message is cut into fixed-width fields using a tag template. The guest
 * profile then moves from the old extension to the new one in the database, and the switch gets
 * check-in/check-out, wake and do-not-disturb commands through server_ReceiveEvent_New, paced 2
 * seconds apart. For wake calls, WareConnect adds due wake-cache entries every second to
 * _listExtensionNum as "extension|count" strings. WareConnectTwo takes them off in rounds sized by
 * free lines, which SetWake/SetPassage refresh by posting a status query to a gateway over a raw
 * socket. PassageConnect hangs up calls tracked in dicSV8300 once they pass their timeouts.
 * _listExtensionNum, JXTDS and dicSV8300 are shared by these endless loops.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Threading;
using SerialPortDLL_New;
using PublicAccount;
using TcpServer_New;
using TcpBaseClient_New;
using FactoryDataBase;
using Telnet;
using TapiInterface;
using TapiInterface.Service;
using TapiInterface3;
using PBXCommon;
using System.Net.NetworkInformation;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.Models.DataModel;
using System.Data.SqlClient;
using TELSALIA.BillCommon.BusinessLogic.Common;
using MySql.Data.MySqlClient;
using System.Net.Sockets;
using TabControlEx;
using GSCallBackSample;
using Renci.SshNet;
using TELSALIA.LogLib.LogWriter;
using TELSALIA.BillCommon.Models.CustomModel;
using TESOXE;
using OneXAdapterSample;
using System.Data.SQLite;
using OneX_InterfaceAdpter.Model;
using System.Net.Http;
using ContextMenuStripNew;
using TELSALIA.BillCommon.Models;
using hasp_net_windows;
using TELSALIA.BillCommon.BusinessLogic.Common.UDP;
using GrandstreamInterface;
using TELSALIA.LogLib;
using OSTrunk;
using TcpAsyncServer_New;
using SafeNetAuthorized;
using Yeastar;
using NPinyin;
using Newtonsoft.Json;
using TELSALIA.BillCommon.BusinessLogic.Common.Head;

namespace BillCommon
{
    public partial class FormMain
    {
        /// <summary>
        /// 根据已叫醒分机号码获取当前未叫醒分机号码
        /// </summary>
        /// <param name="Employees"></param>
        /// <param name="extensionNum"></param>
        /// <returns></returns>
        private string getExtensionNum(List<Employee> Employees, string extensionNum, string WakeDate)
        {
            // Builds a comma-joined list of the given employees' extension numbers and appends
            // extensionNum when it is not already in that text. When WakeDate is non-empty, every
            // listed employee and the extra extension also get that wake time saved through
            // Update_Wineshop. Text that fails to parse as a date clears the wake time. WakeDate
            // must not be null; an empty string leaves stored wake times alone. Example: employees
            // 101 and 102 with extensionNum "103" return "101,102,103".
            if (Employees.Count > 0)
            {
                DateTime dt;
                // Each number is written with a trailing comma; the last comma is trimmed once the
                // loop ends.
                StringBuilder sb = new StringBuilder();
                string strErr;
                foreach (Employee employee in Employees)
                {
                    strErr = "";
                    sb.AppendFormat("{0},", employee.ExtensionNum);
                    if (WakeDate.Length > 0)
                    {
                        if (DateTime.TryParse(WakeDate, out dt))
                        {
                            employee.WakeDate = dt;
                        }
                        else
                        {
                            employee.WakeDate = null;
                        }
                        // The save error text is collected but not checked, so a failed update
                        // does not stop the remaining employees.
                        employeeManager.Update_Wineshop(employee, out strErr);
                    }
                }
                if (sb.Length > 0)
                {
                    sb.Remove(sb.Length - 1, 1);
                }
                // An empty extensionNum is never appended; the joined list is returned as it
                // stands.
                if (!sb.ToString().Contains(extensionNum) && !string.IsNullOrEmpty(extensionNum))
                {
                    if (WakeDate.Length > 0)
                    {
                        strErr = "";
                        // The extra extension's record is looked up by number and only the first
                        // match is updated; if it has no record, the number is still appended
                        // below.
                        List<Employee> listWakes = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", SqlLiteral(extensionNum)));
                        if (listWakes.Count > 0)
                        {
                            Employee employee = listWakes[0];
                            if (DateTime.TryParse(WakeDate, out dt))
                            {
                                employee.WakeDate = dt;
                            }
                            else
                            {
                                employee.WakeDate = null;
                            }
                            employeeManager.Update_Wineshop(employee, out strErr);
                        }
                    }
                    sb.AppendFormat(",{0}", extensionNum);
                }
                // From here the returned value is the joined list, not the single number that was
                // passed in.
                extensionNum = sb.ToString();
            }
            else
            {
                // With no employees the number is returned unchanged, and only its own record's
                // wake time may be updated.
                if (WakeDate.Length > 0)
                {
                    string strErr = "";
                    List<Employee> listWakes = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", SqlLiteral(extensionNum)));
                    if (listWakes.Count > 0)
                    {
                        Employee employee = listWakes[0];
                        DateTime dt;
                        if (DateTime.TryParse(WakeDate, out dt))
                        {
                            employee.WakeDate = dt;
                        }
                        else
                        {
                            employee.WakeDate = null;
                        }
                        employeeManager.Update_Wineshop(employee, out strErr);
                    }
                }
            }
            return extensionNum;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as null.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses one room-change message. strParameter must have exactly three ';'-separated
        /// parts: a comma-separated tag template, the value passed back in isReturnInOut, and the
        /// reply passed back in ReturnValue. strReceive holds the function code, old room and new
        /// room as fixed-width fields, laid out in template order. A message that does not match
        /// the template or its field widths returns false. A message whose function code differs
        /// returns true with an empty ReturnValue. Only a completed move sets ReturnValue.
        /// </summary>
        bool HandleExchangeHouses(string strParameter, string strReceive, out string isReturnInOut, out string ReturnValue)
        {
            string parameterExtensionNum = "";//功能码
            string parameterOldExtensionNum = "";//原分机
            string parameterNewExtensionNum = "";//新分机
            int actualLengthExtensionNum = 0;
            int actualLengthOldExtensionNum = 0;
            int actualLengthNewExtensionNum = 0;

            // 1-based position of each field's tag in the template; 0 means the tag was not found,
            // so that field adds no width to any offset.
            int tempExtensionNumSite = 0;
            int tempOldExtensionNumSite = 0;
            int tempNewExtensionNumSite = 0;
            isReturnInOut = "false";
            ReturnValue = "";
            try
            {
                if (strParameter.Length > 0)
                {
                    string[] Parameter = strParameter.Split(';');
                    if (Parameter.Length == 3)
                    {
                        //[TA|‖工号‖|8]
                        //[N|}密码||1|{]
                        string[] strArray = Parameter[0].Split(',');
                        int len = 0;
                        string NameTag = "";
                        int num = 1;
                        // num counts every comma-separated piece, tag or not, so positions only
                        // order the three fields against each other.
                        foreach (string str in strArray)
                        {
                            if (str.Contains("[") && str.Contains("]"))
                            {

                                // Only tags whose character just before the last ']' is 'T' hold a
                                // field to extract; all others are skipped but still counted.
                                if (str.Substring(str.LastIndexOf(']') - 1, 1) == "T")//是否要从这个标签里获取值
                                {
                                    // The field width is the number between '(' and ')' or between
                                    // '<' and '>'; if it does not parse, TryParse leaves len at 0.
                                    if (str.Contains("[("))
                                    {
                                        int.TryParse(str.Substring(str.IndexOf('('), str.IndexOf(')') - str.IndexOf('(')).Replace("(", ""), out len);

                                    }
                                    else if (str.Contains("("))
                                    {
                                        int.TryParse(str.Substring(str.IndexOf('('), str.IndexOf(')') - str.IndexOf('(')).Replace("(", ""), out len);
                                    }
                                    else if (str.Contains("<"))
                                    {
                                        int.TryParse(str.Substring(str.IndexOf('<'), str.IndexOf('>') - str.IndexOf('<')).Replace("<", ""), out len);

                                    }
                                    // The name between the first and last '|' is normalised by
                                    // CommMethod.ComparisonWake_Name and then matched against the
                                    // function-code, original-room and new-room labels.
                                    NameTag = CommMethod.ComparisonWake_Name(str.Substring(str.IndexOf('|'), str.LastIndexOf('|') - str.IndexOf('|')).Replace("|", ""));
                                    if (NameTag == "功能码")
                                    {
                                        actualLengthExtensionNum = len;
                                        tempExtensionNumSite = num;
                                        // The text between the '‖' marks is the expected value;
                                        // for the function code it is compared with the received
                                        // code below.
                                        parameterExtensionNum = str.Substring(str.IndexOf('‖'), str.LastIndexOf('‖') - str.IndexOf('‖')).Replace("‖", "");
                                    }
                                    else if (NameTag == "原房间号码")
                                    {
                                        actualLengthOldExtensionNum = len;
                                        tempOldExtensionNumSite = num;
                                        parameterOldExtensionNum = str.Substring(str.IndexOf('‖'), str.LastIndexOf('‖') - str.IndexOf('‖')).Replace("‖", "");
                                    }
                                    else if (NameTag == "新房间号码")
                                    {
                                        actualLengthNewExtensionNum = len;
                                        tempNewExtensionNumSite = num;
                                        parameterNewExtensionNum = str.Substring(str.IndexOf('‖'), str.LastIndexOf('‖') - str.IndexOf('‖')).Replace("‖", "");
                                    }
                                }
                            }
                            num++;
                        }
                        // Set as soon as the template has three parts, so the caller gets it even
                        // when the message is later rejected.
                        isReturnInOut = Parameter[1];
                        // All three widths must fit in the received text; otherwise execution
                        // falls through to the false return below.
                        if (actualLengthExtensionNum + actualLengthOldExtensionNum + actualLengthNewExtensionNum <= strReceive.Length)
                        {
                            string strExtensionNum = "";
                            string strOldExtensionNum = "";
                            string strNewExtensionNum = "";
                            int lengthTemp = 0;

                            // Each field's offset is the sum of the widths of the fields with
                            // smaller template positions. Example: code at position 1, width 2;
                            // old room at 2, width 4; new room at 3, width 4. Then "MV01010205"
                            // gives "MV" at offset 0, "0101" at offset 2 and "0205" at offset 6.
                            if (tempExtensionNumSite > tempOldExtensionNumSite)
                            {
                                lengthTemp += actualLengthOldExtensionNum;
                            }
                            if (tempExtensionNumSite > tempNewExtensionNumSite)
                            {
                                lengthTemp += actualLengthNewExtensionNum;
                            }
                            strExtensionNum = strReceive.Substring(lengthTemp, actualLengthExtensionNum).Trim();
                            lengthTemp = 0;
                            if (tempOldExtensionNumSite > tempExtensionNumSite)
                            {
                                lengthTemp += actualLengthExtensionNum;
                            }
                            if (tempOldExtensionNumSite > tempNewExtensionNumSite)
                            {
                                lengthTemp += actualLengthNewExtensionNum;
                            }
                            strOldExtensionNum = strReceive.Substring(lengthTemp, actualLengthOldExtensionNum).Trim();
                            lengthTemp = 0;
                            if (tempNewExtensionNumSite > tempExtensionNumSite)
                            {
                                lengthTemp += actualLengthExtensionNum;
                            }
                            if (tempNewExtensionNumSite > tempOldExtensionNumSite)
                            {
                                lengthTemp += actualLengthOldExtensionNum;
                            }
                            strNewExtensionNum = strReceive.Substring(lengthTemp, actualLengthNewExtensionNum).Trim();

                            // A different or empty function code means this message is not a room
                            // change, yet the method still returns true.
                            if (strExtensionNum == parameterExtensionNum && strExtensionNum.Length > 0)
                            {
                                // Inner spaces are removed from both room numbers and each is
                                // passed through GetDealwithPrefix with false before the move.
                                string strOldExtensionNumFormat = strOldExtensionNum.Replace(" ", "");
                                strOldExtensionNumFormat = GetDealwithPrefix(strOldExtensionNumFormat, false);
                                string strNewExtensionNumFormat = strNewExtensionNum.Replace(" ", "");
                                strNewExtensionNumFormat = GetDealwithPrefix(strNewExtensionNumFormat, false);
                                // If the switch or the database move fails, the whole message is
                                // rejected and ReturnValue stays empty.
                                if (!HandleExchangeHouses(strOldExtensionNumFormat, strNewExtensionNumFormat))
                                {
                                    return false;
                                }
                                ReturnValue = Parameter[2];

                                CommMethod.LogWriteFunc("接收数据", "换房接收:" + strReceive, "对接酒管日志");
                            }
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ext)
            {
                // Malformed tags or fields throw from Substring and end up here, so the method
                // returns false.
                LogWriter.Log.Error("处理接收数据(换房)报错:" + ext.Message);
                return false;
            }
        }

        /// <summary>
        /// Moves a checked-in guest from OldExtensionNum to NewExtensionNum. For one switch brand
        /// the move is first sent over its HTTP API, and a failure stops here. The new extension
        /// must exist and must not already be marked "入住". Its record then takes the old guest's
        /// profile, along with pending wake-cache entries, wake records and voicemails. Check-in,
        /// wake and do-not-disturb commands follow for it. After that the old extension is reset to
        /// check-out defaults and released. Steps already saved are not undone if a later step
        /// throws.
        /// </summary>
        private bool HandleExchangeHouses(string OldExtensionNum, string NewExtensionNum)
        {
            try
            {
                if (upUsingPBX != null && upUsingPBX.Brand == "潮流")
                {
                    string strPBXConnection = appConfigManager.GetModel("PBXConnection");
                    string strPBXIP = "";
                    int iPBXPort = 0;
                    string strUserNames = "";
                    string strPasswords = "";
                    // PBXConnection needs at least five comma fields: address, port, user field
                    // and password field. The user and password fields each hold two values
                    // separated by '|', and both are passed to Login.
                    if (strPBXConnection.Length > 0 && strPBXConnection.Contains(","))
                    {
                        string[] aPBXConnection = strPBXConnection.Split(',');
                        if (aPBXConnection.Length >= 5)
                        {
                            strPBXIP = aPBXConnection[0];
                            int.TryParse(aPBXConnection[1], out iPBXPort);
                            strUserNames = aPBXConnection[2];
                            strPasswords = aPBXConnection[3];
                        }
                    }
                    GrandstreamInterface.RequestMethod requestMethod = new GrandstreamInterface.RequestMethod();
                    // If a user or password field has no '|', Split(...)[1] throws and the catch
                    // below returns false.
                    if (requestMethod.Login(string.Format("https://{0}:{1}/api?", strPBXIP, iPBXPort.ToString()), strUserNames.Split('|')[0], strPasswords.Split('|')[0], strUserNames.Split('|')[1], strPasswords.Split('|')[1]))
                    {
                        string strMessage = "";
                        bool isMoved = false;
                        if (!requestMethod.MOV(OldExtensionNum, NewExtensionNum))
                        {
                            strMessage = string.Format("中间件→交换机（{0}）:{1}换房到{2}，发送换房命令失败", upUsingPBX.Brand, OldExtensionNum, NewExtensionNum);
                            isMoved = false;
                        }
                        else
                        {
                            strMessage = string.Format("中间件→交换机（{0}）:{1}换房到{2}，发送换房命令成功", upUsingPBX.Brand, OldExtensionNum, NewExtensionNum);
                            isMoved = true;
                        }
                        ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Info, strMessage);
                        // The session is logged out whether or not the move command succeeded, and
                        // the result is shown on the main form first.
                        requestMethod.Logout();
                        if (!isMoved)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                //判断分机是否入住
                List<Employee> lstEmployeeTemp = new EmployeeManager().GetModelList(string.Format("ExtensionNum='{0}'", SqlLiteral(NewExtensionNum)));
                // A new extension that is missing or already marked "入住" rejects the move before
                // any data changes.
                if (lstEmployeeTemp != null && lstEmployeeTemp.Count > 0)
                {
                    if (lstEmployeeTemp[0].ReservedFile == "入住")
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                // If the old extension has no record, the defaults below are copied instead, with
                // check-in time set to now.
                List<Employee> employees = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", SqlLiteral(OldExtensionNum)));
                string RoomState = "住干净";
                DateTime CheckInDate = DateTime.Now;
                decimal Charge = 0;
                DateTime? WakeDate = null;
                int MonthPercentWarning = 0;
                string VoicemailPassWord = "";
                string LanguageType = "中文";
                string TeamNumber = "";
                string ExtensionGrade = "市话";
                string EmployeeName = "";
                decimal MonthChargeLimit = 0;

                // The old record's ISDowngrade value is carried over to the new room unchanged.
                int iISDowngrade = 0;//降级设置
                if (employees != null && employees.Count > 0)
                {
                    if (employees[0] != null)
                    {
                        RoomState = employees[0].RoomState;
                        if (employees[0].CheckInDate != null)
                        {
                            CheckInDate = employees[0].CheckInDate.Value;
                        }
                        if (employees[0].Charge != null)
                        {
                            Charge = employees[0].Charge.Value;
                        }
                        if (employees[0].WakeDate != null)
                        {
                            WakeDate = employees[0].WakeDate.Value;
                        }
                        MonthPercentWarning = employees[0].MonthPercentWarning;
                        VoicemailPassWord = employees[0].VoicemailPassWord;
                        LanguageType = employees[0].LanguageType;
                        TeamNumber = employees[0].TeamNumber;
                        ExtensionGrade = employees[0].ExtensionGrade;
                        EmployeeName = employees[0].EmployeeName;
                        MonthChargeLimit = employees[0].MonthChargeLimit;
                        iISDowngrade = employees[0].ISDowngrade;
                    }
                }
                // Pause in milliseconds placed before each follow-up switch command, so
                // consecutive commands are spaced apart.
                int iThreadSleepTime = 2000;
                string strErr = "";
                Employee emlpoyeeNew = null;
                if (lstEmployeeTemp != null && lstEmployeeTemp.Count > 0)
                {
                    emlpoyeeNew = lstEmployeeTemp[0];
                }
                if (emlpoyeeNew != null)
                {
                    emlpoyeeNew.LanguageType = LanguageType;
                    emlpoyeeNew.TeamNumber = TeamNumber;
                    emlpoyeeNew.ISDowngrade = iISDowngrade;
                    emlpoyeeNew.ExtensionGrade = ExtensionGrade;
                    emlpoyeeNew.EmployeeName = EmployeeName;
                    // Marking the new room "入住" here is what makes a repeated move to the same
                    // room fail the check above.
                    emlpoyeeNew.ReservedFile = "入住";
                    emlpoyeeNew.RoomState = RoomState;
                    emlpoyeeNew.Charge = Charge;
                    emlpoyeeNew.MonthChargeLimit = MonthChargeLimit;
                    emlpoyeeNew.CheckInDate = CheckInDate;
                    emlpoyeeNew.WakeDate = WakeDate;
                    WakeCacheRecordManager wakeCacheRecordManager = new WakeCacheRecordManager();
                    // Wake-cache entries for the old extension dated at or after the check-in time
                    // are re-pointed to the new extension one by one.
                    List<WakeCacheRecord> listWakeCacheRecord = wakeCacheRecordManager.GetModelList(string.Format("ExtensionNum='{0}' and WakeDate>='{1}'", SqlLiteral(OldExtensionNum), CheckInDate));
                    foreach (WakeCacheRecord wakeCacheRecordEach in listWakeCacheRecord)
                    {
                        wakeCacheRecordEach.ExtensionNum = emlpoyeeNew.ExtensionNum;
                        wakeCacheRecordManager.Update(wakeCacheRecordEach, out strErr);
                    }

                    // For these two brand/model pairs, future wake records of the old extension
                    // are deleted rather than moved. For every other brand except the one held in
                    // _TFJPBXBrand, they are re-pointed to the new extension. That last brand is
                    // handled further down, where wake commands are resent before the old records
                    // are deleted.
                    if (usingPbxAll != null && ((usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model == "S") || (usingPbxAll.Brand == "IPPBX" && usingPbxAll.Model == "IPPBX")))
                    {
                        wakeRecordManager.Delete(string.Format("ExtensionNum='{0}' and WakeDate>='{1}'", SqlLiteral(OldExtensionNum), DateTime.Now), out strErr);
                    }
                    else
                    {
                        if (_TFJPBXBrand != "鼎信通达")
                        {
                            WakeRecordManager wakeRecordManagerRen = new WakeRecordManager();
                            List<WakeRecord> lstWakeRecord = wakeRecordManagerRen.GetModels(string.Format("ExtensionNum='{0}' and WakeDate>='{1}'", SqlLiteral(OldExtensionNum), DateTime.Now));
                            foreach (WakeRecord wakeRecordEach in lstWakeRecord)
                            {
                                wakeRecordEach.ExtensionNum = emlpoyeeNew.ExtensionNum;
                                wakeRecordManagerRen.Update(wakeRecordEach, out strErr);
                            }
                        }
                    }

                    // MonthPercentWarning set to 1 is what triggers the NoDisturb commands below
                    // for both rooms.
                    emlpoyeeNew.MonthPercentWarning = MonthPercentWarning;
                    emlpoyeeNew.VoicemailPassWord = VoicemailPassWord;
                    VoicemailManager voicemailManager = new VoicemailManager();
                    // Voicemails left on the old extension since check-in move to the new
                    // extension.
                    List<Voicemail> lstVoicemail = voicemailManager.GetModelList(string.Format("ExtensionNum='{0}' and VoiceDate>='{1}'", SqlLiteral(OldExtensionNum), CheckInDate));
                    foreach (Voicemail voicemailEach in lstVoicemail)
                    {
                        voicemailEach.ExtensionNum = emlpoyeeNew.ExtensionNum;
                        voicemailManager.Update(voicemailEach, out strErr);
                    }
                    // The new record is saved only after all copied fields and moved records are
                    // in place.
                    employeeManager.Update_NEWS(emlpoyeeNew, out strErr);
                    //交换机指令
                    if ((upUsingPBX != null && upUsingPBX.Brand == "潮流"))
                    {
                    }
                    else
                    {
                        // The command is handed to server_ReceiveEvent_New in its
                        // "&&CheckInOut&&extension,grade,In,name,language" form, with a null
                        // second argument.
                        server_ReceiveEvent_New(string.Format("&&CheckInOut&&{0},{1},In,{2},{3}", emlpoyeeNew.ExtensionNum, ExtensionGrade, emlpoyeeNew.EmployeeName, emlpoyeeNew.LanguageType), null);

                        if (_TFJPBXBrand == "鼎信通达")
                        {
                            // Pending wake records (empty WakeResult, later than now) are grouped
                            // by RelevanceParameter. Each one is resent for the new extension, 2
                            // seconds apart, with seconds set to 00, and then the old extension's
                            // future records are deleted.
                            List<WakeRecord> lstWR = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}' and WakeDate>'{1}' and WakeResult='' group by RelevanceParameter", SqlLiteral(OldExtensionNum), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                            foreach (WakeRecord wr in lstWR)
                            {
                                Thread.Sleep(iThreadSleepTime);
                                server_ReceiveEvent_New(string.Format("&&Wake&&{0},,{1}", emlpoyeeNew.ExtensionNum, wr.WakeDate.ToString("yyyy-MM-dd HH:mm:00")), null);
                            }
                            wakeRecordManager.Delete(string.Format("ExtensionNum='{0}' and WakeDate>='{1}'", SqlLiteral(OldExtensionNum), DateTime.Now), out strErr);
                        }
                        else
                        {
                            // Other brands get a single wake command built from the copied wake
                            // time, which is written into both time fields.
                            if (WakeDate != null)
                            {
                                Thread.Sleep(iThreadSleepTime);
                                server_ReceiveEvent_New(string.Format("&&Wake&&{0},{1},{2}", emlpoyeeNew.ExtensionNum, emlpoyeeNew.WakeDate.Value.ToString("yyyy-MM-dd HH:mm:ss"), emlpoyeeNew.WakeDate.Value.ToString("yyyy-MM-dd HH:mm:ss")), null);
                            }
                        }


                        if (MonthPercentWarning == 1)//原分机号码的MonthPercentWarning是否为1
                        {
                            Thread.Sleep(iThreadSleepTime);
                            server_ReceiveEvent_New(string.Format("&&NoDisturb&&{0},{1}", emlpoyeeNew.ExtensionNum, "true"), null);
                        }
                    }
                }

                //解除原分机号码服务

                List<Employee> employeesOld = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", SqlLiteral(OldExtensionNum)));
                // The old record is read again so that the check-out reset works on its current
                // stored state.
                Employee employee2 = null;
                if (employeesOld != null && employeesOld.Count > 0)
                {
                    employee2 = employeesOld[0];
                }
                if (employee2 != null)
                {
                    // Check-out grade and room state come from the configuration keys
                    // FJDZ_CheckOut_Wineshop and FTDZ_ChcekOut_Wineshop.
                    employee2.ExtensionGrade = new AppConfigManager().GetModel("FJDZ_CheckOut_Wineshop");
                    employee2.LanguageType = "中文";
                    employee2.TeamNumber = "";
                    // Name and voicemail password both fall back to the extension number itself.
                    employee2.EmployeeName = OldExtensionNum;
                    employee2.RoomState = new AppConfigManager().GetModel("FTDZ_ChcekOut_Wineshop");
                    employee2.Charge = 0;
                    employee2.CheckInDate = null;
                    employee2.WakeDate = null;
                    employee2.MonthPercentWarning = 0;
                    employee2.VoicemailPassWord = OldExtensionNum;
                    employee2.ReservedFile = "退房";
                    // Monthly usage is cleared and the balance is reset to the full monthly limit.
                    employee2.MonthChargeUse = 0;
                    employee2.MonthBalance = employee2.MonthChargeLimit;
                    employeeManager.Update_NEWS(employee2, out strErr);
                    //交换机指令
                    if ((upUsingPBX != null && upUsingPBX.Brand == "潮流"))
                    {

                    }
                    else
                    {
                        // Check-out command in the form "&&CheckInOut&&extension,grade,Out,,",
                        // with empty name and language fields.
                        server_ReceiveEvent_New(string.Format("&&CheckInOut&&{0},{1},Out,,", employee2.ExtensionNum, employee2.ExtensionGrade), null);
                        // These brands only need do-not-disturb turned off on the old room. Other
                        // brands also get the wake handling in the else branch.
                        if ((usingPbxAll != null && ((usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model == "S") || (usingPbxAll.Brand == "IPPBX" && usingPbxAll.Model == "IPPBX"))) || _TFJPBXBrand == "鼎信通达")
                        {
                            if (MonthPercentWarning == 1)//原分机号码的MonthPercentWarning是否为1
                            {
                                Thread.Sleep(iThreadSleepTime);
                                server_ReceiveEvent_New(string.Format("&&NoDisturb&&{0},{1}", employee2.ExtensionNum, "false"), null);
                            }
                        }
                        else
                        {
                            try
                            {
                                // Errors from SetDeleteWake are ignored so that the remaining
                                // commands for the old room still go out.
                                if (upUsingPBX != null && upUsingPBX.Brand == "Alcatel" && upUsingPBX.Mode.Contains("OXE"))
                                {
                                    SetDeleteWake(employee2.ExtensionNum);
                                }
                            }
                            catch
                            {
                            }
                            if (WakeDate != null)
                            {
                                Thread.Sleep(iThreadSleepTime);
                                // Unlike the three-field wake command sent for the new room, this
                                // one carries only the old extension and the copied time.
                                server_ReceiveEvent_New(string.Format("&&Wake&&{0},{1}", employee2.ExtensionNum, WakeDate.Value.ToString("yyyy-MM-dd HH:mm:ss")), null);
                            }


                            if (MonthPercentWarning == 1)//原分机号码的MonthPercentWarning是否为1
                            {
                                Thread.Sleep(iThreadSleepTime);
                                server_ReceiveEvent_New(string.Format("&&NoDisturb&&{0},{1}", employee2.ExtensionNum, "false"), null);
                            }
                        }
                    }
                }

                //员工的防骚扰
                if (MonthPercentWarning == 1)
                {
                    // Waits 5 seconds after the check-in commands, then rereads the new room and
                    // stores MonthPercentWarning = 1 on it again.
                    Thread.Sleep(5000);
                    List<Employee> employeesNew = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", emlpoyeeNew.ExtensionNum));
                    if (employeesNew != null && employeesNew.Count > 0)
                    {
                        Employee employeeNew = employeesNew[0];
                        employeeNew.MonthPercentWarning = 1;
                        employeeManager.Update_NEWS(employeeNew, out strErr);
                    }
                }

                // True is returned once all steps have run; the error texts from the individual
                // saves are not checked.
                return true;
            }
            catch
            {
                // Any exception returns false, and database changes already made stay in place.
                return false;
            }
        }

        /// <summary>
        /// 定时器叫醒 - 1秒
        /// 将workRecord处理成未叫醒分机号码,添加到队列里
        /// </summary>
        private void WareConnect()
        {
            // Each second, wake-cache entries due in the interval just passed are queued. Times
            // are compared as "yyyy-MM-dd HH:mm:ss" strings, which sort ordinally in time order. A
            // wake time matches if it equals now or lies strictly between the last tick and now.
            // Example: last 07:00:01 and now 07:00:04 picks up :02 and :03 through the range and
            // :04 through equality, while :01 was matched as "now" on the previous tick.
            DateTime dtNow = DateTime.Now;
            DateTime dtLast = dtNow;
            while (true)
            {
                Thread.Sleep(1000);
                try
                {
                    dtLast = dtNow;
                    dtNow = DateTime.Now;
                    string strLast = dtLast.ToString("yyyy-MM-dd HH:mm:ss");
                    string strNow = dtNow.ToString("yyyy-MM-dd HH:mm:ss");
                    List<WakeCacheRecord> listWakeCache = _WakeCacheRecords.FindAll((WakeCacheRecord w) =>
                    {
                        string strWake = w.WakeDate.ToString("yyyy-MM-dd HH:mm:ss");
                        return strWake == strNow || (string.CompareOrdinal(strWake, strLast) > 0 && string.CompareOrdinal(strWake, strNow) < 0);
                    });
                    foreach (WakeCacheRecord wake in listWakeCache)
                    {
                        if (!_listExtensionNum.Contains(wake.ExtensionNum + "|"))
                        {
                            // Queue entries have the form "extension|WakeNum"; WareConnectTwo
                            // splits them on '|'.
                            _listExtensionNum.Add(wake.ExtensionNum + "|" + wake.WakeNum.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and the loop keeps running on the next tick.
                    LogWriter.Log.Error("WareConnect进程报错:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 发送叫醒
        /// </summary>
        private void WareConnectTwo()
        {
            // Both settings are read once, when the thread starts.
            string SafeNetNumber = appConfigManager.GetModel("SafeNetNumber");
            string ComingNumber = CommMethod.GetConfigValue("WakeNumber");
            if (ComingNumber == null)
            {
                ComingNumber = "";
            }
            // WakeNumber is a comma list of trunk numbers; a missing value becomes one empty
            // entry, which SetWake skips.
            string[] arryaComingnum = ComingNumber.Split(',');
            while (true)
            {
                // Refreshes the line counts before this round is sized; it returns at once when
                // the queue is empty.
                SetWake(SafeNetNumber, arryaComingnum);
                if (_listExtensionNum.Count > 0)
                {
                    CommMethod.LogWriteFunc("迅时", "当前占用线路" + JXTDS.ToString(), "OM发送日志");
                    CommMethod.LogWriteFunc("迅时", "当前未叫醒分机" + string.Join(",", _listExtensionNum), "OM发送日志");
                }
                Thread.Sleep(3000);
                // Each round takes up to _JXTDS minus JXTDS entries, where JXTDS is the value
                // logged above as lines in use. Example: _JXTDS 4 and JXTDS 1 send up to three
                // wake calls, then wait about 3 seconds for the next round. A difference of zero
                // or less sends none.
                for (int iJXTDS = 0; (_JXTDS - JXTDS) > iJXTDS; iJXTDS++)
                {
                    if (_listExtensionNum.Count < 1)
                    {
                        break;
                    }
                    string[] str = _listExtensionNum[0].Split('|');

                    // The entry leaves the queue before the call is sent, so this loop makes only
                    // one attempt per queued entry.
                    _listExtensionNum.RemoveAt(0);
                    int intCount = 0;
                    string strExtensionNum = str[0];
                    intCount = Convert.ToInt32(str[1]) - 1;
                    List<Employee> listEmployees = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", strExtensionNum));
                    string strLanguageType = "中文";
                    // With no employee record, the defaults used are Chinese voice and
                    // do-not-disturb off.
                    int MonthPercentWarning = 1;
                    if(listEmployees!=null && listEmployees.Count>0)
                    {
                        strLanguageType = listEmployees[0].LanguageType;
                        MonthPercentWarning = listEmployees[0].MonthPercentWarning;
                    }
                    SendNoDisturbToPBXCommon sendNoDisturbToPBXCommon = new SendNoDisturbToPBXCommon();
                    if(MonthPercentWarning == 1)
                    {
                        // Do-not-disturb is turned off for the extension before the wake call is
                        // placed.
                        sendNoDisturbToPBXCommon.SendNoDisturb(strExtensionNum, false, "");
                    }
                    
                    string strErr = "";
                    // The call goes out through sendToWakePBXCommon with the extension, its
                    // language type and the value 1.
                    bool flag = sendToWakePBXCommon.SendToWakePBX(strExtensionNum, "", 1, out strErr, strLanguageType);
                    CommMethod.LogWriteFunc("迅时", "发送" + strExtensionNum + "叫醒", "OM发送日志");
                    if (listEmployees != null && listEmployees.Count > 0)
                    {
                        if (listEmployees[0].WakeDate != null)
                        {
                            DateTime dateTime = listEmployees[0].WakeDate.Value;
                            // When CSCS is 1, the first pending wake record due within the next 10
                            // seconds is marked "叫醒中". Otherwise the record must match the
                            // employee's wake time exactly, and if none does, a new record with
                            // that status is added. ReservedFile stores the time the call was
                            // sent.
                            if(CSCS ==  1)
                            {
                                dateTime = DateTime.Now.AddSeconds(10);
                                List<WakeRecord> lstWR = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}' and WakeResult='' and WakeDate<='{1}'", strExtensionNum, dateTime.ToString("yyyy-MM-dd HH:mm:ss")));
                                if (lstWR != null && lstWR.Count > 0)
                                {
                                    WakeRecord wakeRecord = lstWR[0];
                                    wakeRecord.WakeResult = "叫醒中";
                                    wakeRecord.ReservedFile = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    string errr = "";
                                    wakeRecordManager.Update(wakeRecord, out errr);
                                }
                            }
                            else
                            {
                                List<WakeRecord> lstWR = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}' and WakeResult='' and WakeDate='{1}'", strExtensionNum, dateTime.ToString("yyyy-MM-dd HH:mm:ss")));
                                if (lstWR != null && lstWR.Count > 0)
                                {
                                    WakeRecord wakeRecord = lstWR[0];
                                    wakeRecord.WakeResult = "叫醒中";
                                    wakeRecord.ReservedFile = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    string errr = "";
                                    wakeRecordManager.Update(wakeRecord, out errr);
                                }
                                else
                                {
                                    string strErrs = "";
                                    WakeRecord wakeRecordNew = new WakeRecord();
                                    wakeRecordNew.EmployeeName = listEmployees[0].EmployeeName;
                                    wakeRecordNew.WakeDate = dateTime;
                                    wakeRecordNew.ExtensionNum = strExtensionNum;
                                    wakeRecordNew.WakeResult = "叫醒中";
                                    wakeRecordNew.ReservedFile = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    wakeRecordManager.Add(wakeRecordNew, out strErrs);
                                }
                            }
                        }
                    }

                }
            }
        }
        /// <summary>
        /// 叫醒类型--1是迅时线路-2是嘉实多线路
        /// </summary>
        /// <param name="SafeNetNumber"></param>
        /// <param name="arryaComingnum"></param>
        private void SetWake(string SafeNetNumber, string[] arryaComingnum)
        {
            // Nothing is refreshed while the queue is empty. When SafeNetNumber equals the "模拟"
            // value, JXTDS is recounted from the gateway; otherwise each configured trunk number
            // is queried through sendToWakePBXCommon.
            try
            {
                if (_listExtensionNum.Count < 1)
                {
                    return;
                }
                if (SafeNetNumber == "模拟")
                {
                    JXTDS = SetPassage(0);
                }
                else
                {
                    foreach (string strComing in arryaComingnum)
                    {
                        if (!string.IsNullOrEmpty(strComing))
                        {
                            sendToWakePBXCommon.QueryTrunk(strComing);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with their stack trace and do not stop the caller's loop.
                LogWriter.Log.Error("查询迅时OM线路:" + ex.Message);
                LogWriter.Log.Error(ex, new StackTrace(ex));
            }

        }

        private void StartTimerWare(object obj)
        {
            obj = CommMethod.GetConfigValue("IsAutoHangUp");
        }

        private void PassageConnect()
        {
            // Timeouts are in seconds. AutoHangUpJX applies to "outer" entries and defaults to 60;
            // AutoHangUpLY and AutoHangUpLD apply to visitor entries and default to 30 and 60.
            int AutoHangUpJX = 60;
            if (!string.IsNullOrEmpty(CommMethod.GetConfigValue("AutoHangUpJX")))
            {
                AutoHangUpJX = Convert.ToInt32(CommMethod.GetConfigValue("AutoHangUpJX"));
            }
            int AutoHangUpLY = 30;
            int AutoHangUpLD = 60;
            try
            {
                // If a value is not numeric, it and any value after it in this block keep their
                // defaults.
                AutoHangUpLY = Convert.ToInt32(CommMethod.GetConfigValue("AutoHangUpLY") ?? AutoHangUpLY.ToString());
                AutoHangUpLD = Convert.ToInt32(CommMethod.GetConfigValue("AutoHangUpLD") ?? AutoHangUpLD.ToString());
            }
            catch
            {
            }
            // Read once before the loop, so this thread does not see later changes to the setting.
            string IsAutoHangUp = CommMethod.GetConfigValue("IsAutoHangUp");
            while (true)
            {
                Thread.Sleep(1000);
                try
                {
                    if (IsAutoHangUp == "true")
                    {
                        List<string> lstPassage = new List<string>();
                        // dicSV8300 values are a prefix ("visitor&&LY", "visitor&&LD" or "outer")
                        // followed by a start time. The time is parsed after the prefix is
                        // stripped. Once an entry is older than its timeout, its key is hung up.
                        foreach (string key in dicSV8300.Keys)
                        {
                            if (dicSV8300[key].Contains("visitor"))
                            {
                                if (dicSV8300[key].Contains("&&LY"))
                                {
                                    DateTime StartTime = Convert.ToDateTime(dicSV8300[key].Replace("visitor&&LY", ""));
                                    if ((DateTime.Now - StartTime).TotalSeconds >= AutoHangUpLY)
                                    {
                                        lstPassage.Add(key);
                                        sendToWakePBXCommon.HangUp(key, "visitor", upUsingPBX, "");

                                    }
                                }
                                else
                                {
                                    DateTime StartTime = Convert.ToDateTime(dicSV8300[key].Replace("visitor&&LD", ""));
                                    if ((DateTime.Now - StartTime).TotalSeconds >= AutoHangUpLD)
                                    {
                                        lstPassage.Add(key);
                                        sendToWakePBXCommon.HangUp(key, "visitor", upUsingPBX, "");
                                    }
                                }
                            }
                            else
                            {
                                DateTime StartTime = Convert.ToDateTime(dicSV8300[key].Replace("outer", ""));
                                if ((DateTime.Now - StartTime).TotalSeconds >= AutoHangUpJX)
                                {
                                    lstPassage.Add(key);
                                    // Only "outer" entries are hung up with "true" as the last
                                    // argument, and they are also logged.
                                    sendToWakePBXCommon.HangUp(key, "outer", upUsingPBX, "true");
                                    LogWriter.Log.Error("挂断叫醒:" + key);
                                }
                            }
                        }
                        // Keys are removed only after enumeration ends, because changing a
                        // Dictionary inside a foreach over it throws.
                        foreach (string str in lstPassage)
                        {
                            if (dicSV8300.ContainsKey(str))
                            {
                                dicSV8300.Remove(str);
                            }
                        }
                    }
                }
                catch (Exception ext)
                {
                    LogWriter.Log.Error("叫醒挂断线程:" + ext.Message);
                    LogWriter.Log.Error(ext, new StackTrace(ext));
                }
            }
        }

        private int SetPassage(int JX)
        {
            // WakePBXConnection must hold at least four comma fields: address, port, user and
            // password. With no comma, fewer fields, an empty address or a failed
            // CommMethod.Connect, the count is 0.
            string strWakeConnection = CommMethod.GetConfigValue("WakePBXConnection");
            string ClientIP = "";
            int ClientPort = 0;
            string strUserName = "";
            string strPassword = "";

            if (strWakeConnection.Length > 0 && strWakeConnection.Contains(","))
            {
                string[] aWakeConnection = strWakeConnection.Split(',');
                if (aWakeConnection.Length >= 4)
                {
                    ClientIP = aWakeConnection[0];
                    int.TryParse(aWakeConnection[1], out ClientPort);
                    strUserName = aWakeConnection[2];
                    strPassword = aWakeConnection[3];
                }
            }
            else
            {
                return 0;
            }
            if (string.IsNullOrEmpty(ClientIP))
            {
                return 0;
            }
            if (!CommMethod.Connect(ClientIP, strUserName, strPassword))
            {
                return 0;
            }
            try
            {
                int JXTDS = 0;
                // The status reply is XML. The text between the first "<value>" and the last
                // "</value>" becomes a comma list, with each closing tag turned into a comma.
                string str = GetHttp_Post(string.Format("method=gw.status.get&line_id=1&range=160&pass={0}", strPassword), ClientIP, ClientPort);
                if (str.Length > 0)
                {
                    str = str.Substring(str.IndexOf("<value>"), str.LastIndexOf("</value>") - str.IndexOf("<value>")).Replace("<value>", "").Replace("</value>", ",");
                    string[] strpass = str.Split(',');
                    foreach (string s in strpass)
                    {
                        // Only FXO or IPTRK entries with at least eight '/'-separated parts are
                        // examined.
                        if (s.Contains("FXO") || s.Contains("IPTRK"))
                        {
                            string[] tt = s.Split('/');
                            if (tt.Length >= 8)
                            {
                                List<string> lstWake = new List<string>();
                                string[] ss = _WakeNumber.Split(',');
                                foreach (string item in ss)
                                {
                                    lstWake.Add(item);
                                }
                                // An entry is counted when its third part is one of the numbers in
                                // _WakeNumber and its sixth part is not "0". Example:
                                // "a/b/801/c/d/1/e/f" with _WakeNumber "801,802" adds one.
                                if (lstWake.Contains(tt[2]))
                                {
                                    if (tt[5] != "0")
                                    {
                                        JXTDS++;
                                    }
                                }
                            }
                        }
                    }

                }
                return JXTDS;
            }
            catch
            {
                // A reply without value tags, or any socket failure, throws inside the try and
                // results in 0.
                return 0;
            }
        }

        /// <summary>
        /// Sends a hand-built HTTP/1.1 POST of form-encoded content to /xml over a plain TCP
        /// socket, with Connection:close, and returns the raw reply, headers included. ClientIP
        /// must be a literal IPv4 address, since IPAddress.Parse does not resolve host names.
        /// </summary>
        static string GetHttp_Post(string content, string ClientIP, int ClientPort)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("POST /xml HTTP/1.1\r\n");
                sb.Append("Accept: */*\r\n");
                sb.AppendFormat("Content-Length: {0}\r\n", content.Length);
                sb.AppendFormat("Host: {0}\r\n", ClientIP);
                sb.Append("User-Agent: Mozilla/4.0 (compatible; MSIE 5.01; Windows NT 5.0)\r\n");
                sb.Append("Content-Type: application/x-www-form-urlencoded\r\n");
                sb.Append("Accept-Language: zh-cn\r\n");
                sb.Append("Connection:close\r\n\r\n");
                sb.AppendFormat("{0}\r\n", content);

                byte[] btSR = Encoding.UTF8.GetBytes(sb.ToString());

                IPEndPoint ip = new IPEndPoint(IPAddress.Parse(ClientIP), ClientPort);
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(ip);
                socket.Send(btSR, btSR.Length, 0);
                return Recv(socket, Encoding.GetEncoding("utf-8"));
            }
            catch (Exception ex)
            {
                // Exceptions go back to the caller; SetPassage catches them and reports 0.
                throw ex;
            }
        }

        /// <summary>
        /// Waits 50 ms, blocks on one Receive into a 5120-byte buffer, then keeps reading while the
        /// socket reports available bytes. After that it closes the socket. Reading stops once
        /// nothing is buffered, so the result holds only the data that had arrived by then, each
        /// chunk decoded on its own.
        /// </summary>
        static string Recv(Socket sock, Encoding encode)
        {
            try
            {
                byte[] btRecv = new byte[5120];
                StringBuilder builder = new StringBuilder();
                Thread.Sleep(50);
                int numRecv = sock.Receive(btRecv);
                builder.Append(encode.GetString(btRecv, 0, numRecv));
                while (sock.Available > 0)
                {
                    Array.Clear(btRecv, 0, btRecv.Length);
                    numRecv = sock.Receive(btRecv);
                    builder.Append(encode.GetString(btRecv, 0, numRecv));
                }
                sock.Close();

                return builder.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
