/*
 * Sends wake-up call set and cancel commands to the connected phone switch, and handles connect,
 * disconnect and error events from the local TCP server that the hotel management side uses.
 * SetAddWake looks up employees by extension number and builds one command per employee with a
 * WakeDate. SetDeleteWake builds a cancel command straight from each number. The frame format and
 * the transport depend on upUsingPBX.Brand and Mode: hex byte frames over tcpBaseClient_New,
 * comma-joined frame text over asyncTcpClient, or a plain text line through
 * usingPbxAll.CommuInterface. When _NECWake is set, one mode keeps future wakes in wake.txt, and
 * SetDeleteWake removes matching entries from that file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;

using System.Text;
using System.Windows.Forms;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.CustomModel;
using TELSALIA.BillCommon.Models.DataModel;
using GS.Interface;
using GS.LogLib.LogWriter;
using Hytec.Tcp;
using Newtonsoft.Json;
using PBXCommon;
using PBXInterface;
using SerialPortDLL_New;
using TcpAsyncLibrary;
using UDPBase;
using BillCommon.CustomControl;
using System.IO;
using System.Runtime.Serialization.Json;
using Yeastar_SInterface;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using System.Net.Http;
using BillCommon.Common;
using TELSALIA.BillCommon.Models.CustomModel;
using Renci.SshNet;
using Renci.SshNet.Common;
using BillCommon.Common;
using TELSALIA.BillCommon.Models.DataModel;
using Telnet;
using MySql.Data.MySqlClient;
using System.Threading;
using NAudio.Wave;

using txtControl;
using ICSharpCode.SharpZipLib.Zip;
using Pbx;
using BillCommon.Rongcheng;
using Encrypt;
using BillCommon.LicenseClassNew;
using AxWMPLib;

using OneXAdapterSample;
using FactoryDataBase;
using GSFactory;
using GrandstreamInterface;
using TapiInterface;
using Yeastar_Interface;
using System.Linq.Expressions;
using System.Management;
using System.Security.Cryptography;
using Hasp;
using System.Runtime.Remoting;
using GS_License;



namespace BillCommon
{
    public partial class FormMain : Form
    {



        /// <summary>
        /// Text channel for the brand handled by asyncTcpClient.Send in both wake methods. It is
        /// static so that the static SetAddWake can reach it. It must be connected before a wake is
        /// set or cancelled for that brand.
        /// </summary>
        public static AsyncTcpClient asyncTcpClient = null;

        /// <summary>
        /// Byte channel for the brand whose frames are built as space-separated hex text and
        /// converted with CommMethod.strToToHexByte before sending.
        /// </summary>
        public static TcpBaseClient_New.TcpBaseClient_New tcpBaseClient_New = null;

       

        /// <summary>
        /// Reset to "-1" by server_DisconnectEvent_New when the configured brand is one of the four
        /// names checked there.
        /// </summary>
        public static string _agents = "";

        public static string _ServiceNumber = "";
        /// <summary>
        /// Maps a phone number to a channel id. GetChannelid reads it, and nothing here fills it.
        /// </summary>
        Dictionary<string, string> _dicYeastarNum;
        string _TFJPBXBrand = "";
        public static string _EffectiveSetup { get; set; }

        static AppConfigManager appConfigManager = new AppConfigManager();
        /// <summary>
        /// A non-empty value makes the SV8300-mode branch of SetAddWake write wakes that are not
        /// for today into wake.txt instead of sending them. It also makes SetDeleteWake remove
        /// entries from that file.
        /// </summary>
        public static string _NECWake = "";
        /// <summary>
        /// Used only for the third brand. Both wake methods check that it is non-null, IsRunning is
        /// true and CommuInterface is non-null before sending; otherwise they return.
        /// </summary>
        public static UsingPbxAllInfo usingPbxAll = null;
        /// <summary>
        /// Brand and Mode pick the branch in both wake methods, so this must be assigned before
        /// they run; a null value throws when Brand is read.
        /// </summary>
        public static Usingpbx upUsingPBX;
   
        public static string _DNService = "";
        public static string _DNNUM = "";
        #region 根据号码得到通道
        /// <summary>
        /// Returns the channel id for a number, or "" when the number is not a key. A null key
        /// makes ContainsKey throw ArgumentNullException.
        /// </summary>
        string GetChannelid(string str)
        {
            if (_dicYeastarNum.ContainsKey(str))
            {
                return _dicYeastarNum[str];
            }
            else
                return "";
        }
        #endregion
        #region 设置叫醒

        /// <summary>
        /// Static, so it relies only on the static fields. Employees whose WakeDate is null are
        /// skipped. Each handled employee gets one command, a log line, a WakeRecord and a 500 ms
        /// pause, unless the command was deferred to wake.txt.
        /// </summary>
        static void SetAddWake(string ExtensionNum)
        {

            // Commas and pipes both act as separators. Each number is quoted with its single
            // quotes doubled. Example: "801,802" becomes the filter ExtensionNum in ('801','802').
            // Empty input gives in (''), which matches only blank numbers.
            ExtensionNum = ExtensionNum.Replace(",", "|");
            StringBuilder strSql = new StringBuilder();
            foreach (var item in ExtensionNum.Split('|'))
            {
                strSql.AppendFormat("'{0}',", item.Replace("'", "''"));
            }
            if (strSql.Length > 0)
            {
                // Drops the trailing comma left by the loop. Split always returns at least one
                // item, so the builder is never empty here.
                strSql.Remove(strSql.Length - 1, 1);
            }
            List<Employee> lemployee = new EmployeeManager().GetModelList(string.Format("ExtensionNum in ({0})", strSql.ToString()));
            // Today's date at midnight. Only its yyyy-MM-dd text is compared with the wake date,
            // so the time of day does not matter.
            var dt = DateTime.Now.Date;
            string strA = "";
            foreach (Employee employee in lemployee)
            {
                DateTime? dt2 = employee.WakeDate;
                if (dt2 != null)
                {
                    StringBuilder stbr = new StringBuilder();
                    if (upUsingPBX.Brand == "Alcatel")
                    {
                        if (upUsingPBX.Mode == "OXO")
                        {
                            string extensionNumHex = CommMethod.ToHex(employee.ExtensionNum, "utf-8", true);
                            // Left-pads to eight tokens by counting the space-separated tokens of
                            // the hex text. Four tokens get four "20 " tokens in front; more than
                            // eight get none.
                            for (int i = 0; i < 8 - extensionNumHex.Split(' ').Length; i++)
                            {
                                stbr.Append("20 ");
                            }
                            stbr.Append(extensionNumHex);

                            // Only the hour and minute go into the frame, so a wake at 06:30 on
                            // any day sends "0630". The date part is not sent.
                            string dateHex = CommMethod.ToHex(dt2.Value.ToString("HHmm"), "utf-8", true);
                            strA = string.Format("4D {0} 20 30 30 30 30 30 30 30 30 30 30 20 20 20 20 20 20 20 20 20 20 30 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 {1} 20 20", stbr.ToString(), dateHex);
                            // The verify string from CommMethod.GetVerify is appended one
                            // character at a time as hex. The whole frame is then wrapped between
                            // 02 and 03.
                            var verify = CommMethod.GetVerify(strA);
                            char[] ver = verify.ToCharArray();
                            string veri = "";
                            foreach (var item in ver)
                            {
                                veri += " " + CommMethod.ToHex(item.ToString(), "utf-8", false);
                            }
                            strA = string.Format("02 {0}{1} 03", strA, veri);
                        }
                        else if (upUsingPBX.Mode == "OXE")
                        {
                            string extensionNumHex = CommMethod.ToHex(employee.ExtensionNum, "utf-8", true);
                            stbr.Append(extensionNumHex);
                            // Unlike the previous mode, this mode pads on the right and only up to
                            // five tokens.
                            for (int i = 0; i < 5 - extensionNumHex.Split(' ').Length; i++)
                            {
                                stbr.Append(" 20");
                            }
                            string dateHex = CommMethod.ToHex(dt2.Value.ToString("HHmm"), "utf-8", true);
                            strA = string.Format("4D {0} 20 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 {1} 20 20", stbr.ToString(), dateHex);
                       
                            string veri = "";
                            var verify = CommMethod.GetVerify(strA);
                            char[] ver = verify.ToCharArray();
                            foreach (var item in ver)
                            {
                                veri += " " + CommMethod.ToHex(item.ToString(), "utf-8", false);
                            }
                            strA = string.Format("02 {0}{1} 03", strA, veri);
                            CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode+"发送", "发送设置叫醒（" + employee.ExtensionNum + "）：" + CommMethod.UnHex(strA, "utf-8"), upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");
                        }
                        // Shared send for both modes of this brand. If Mode matches neither, strA
                        // still holds the text from the previous employee or "".
                        tcpBaseClient_New.Send(CommMethod.strToToHexByte(strA));
                    }
                    else if (upUsingPBX.Brand == "NEC")
                    {
                        if (upUsingPBX.Mode == "SV8100")
                        {
                            string extensionNumHex = CommMethod.ToHex(employee.ExtensionNum, "utf-8", true);
                            stbr.Append(extensionNumHex);
                            // Right-pads to eight tokens. This brand's text channel then receives
                            // three frames separated by commas, with the wake frame in the middle.
                            for (int i = 0; i < 8 - extensionNumHex.Split(' ').Length; i++)
                            {
                                stbr.Append(" 20");
                            }
                            string dateHex = CommMethod.ToHex(dt2.Value.ToString("HHmm"), "utf-8", true);
                            string strB = string.Format("02 57 41 4B 31 20 {0} {1} 03", stbr, dateHex);
                            strA = string.Format("02 47 52 53 20 20 20 20 20 20 20 03,{0},02 45 4E 44 20 20 20 20 20 20 20 03", strB);
                        }
                        else if (upUsingPBX.Mode == "SV8300")
                        {
                            string stSS = "31 30 30 30 30 02 31 21 4C 37 30 30 37 33 20 20 03 6E";
                            var strSS = stSS;
                            string tsTO = "31 30 30 30 30 02 31 21 4C 37 30 30 37 34 20 20 03 69";
                            var strTO = tsTO;
                            // The number is encoded as gb2312 here, while the time stays utf-8. It
                            // is padded to six tokens.
                            string extensionNumHex = CommMethod.ToHex(employee.ExtensionNum, "gb2312", true);
                            stbr.Append(extensionNumHex);
                            for (int i = 0; i < 6 - extensionNumHex.Split(' ').Length; i++)
                            {
                                stbr.Append(" 20");
                            }
                            string dateHex = CommMethod.ToHex(dt2.Value.ToString("HHmm"), "utf-8", true);

                            // Deferred path. One entry is appended in the form
                            // "first,wake,last|number|name|yyyy-MM-dd HH:mm:00;". SetDeleteWake
                            // matches the second pipe field against a number, so this field order
                            // must stay. Nothing is sent for this employee.
                            if (_NECWake.Length > 0 && dt2.Value.ToString("yyyy-MM-dd") != dt.ToString("yyyy-MM-dd"))
                            {
                                File.AppendAllText(Application.StartupPath + "\\wake.txt", string.Format("{1},{0},{2}|{3}|{4}|{5};", string.Format("31 30 30 30 30 02 31 21 4C 31 39 31 36 34 {0} {1} 34 03", stbr.ToString(), dateHex), strSS, strTO,employee.ExtensionNum,employee.EmployeeName,dt2.Value.ToString("yyyy-MM-dd HH:mm:00")));
                            }
                            else
                            {
                                // Same three-part text as the deferred entry, without the trailing
                                // fields. It is sent right away.
                                strA = string.Format("{1},{0},{2}", string.Format("31 30 30 30 30 02 31 21 4C 31 39 31 36 34 {0} {1} 34 03", stbr.ToString(), dateHex), strSS, strTO);
                            }

                        }
                        // Only SV8300 wakes that were deferred above are not sent. The 3-second
                        // pause comes before every NEC send.
                        if (upUsingPBX.Mode != "SV8300" || _NECWake.Length <= 0 || dt2.Value.ToString("yyyy-MM-dd") == dt.ToString("yyyy-MM-dd"))
                        {
                            Thread.Sleep(3000);
                            asyncTcpClient.Send(strA);
                        }

                    }
                    else if (upUsingPBX.Brand == "通利")
                    {
                        if (usingPbxAll != null && usingPbxAll.IsRunning && usingPbxAll.CommuInterface != null)
                        {

                            // The time and number are joined into one field. Example: 06:30 for
                            // number 8001 gives "Down_load*1206308001*3*\r\n".
                            string strA2 = string.Format("Down_load*12{0}*3*\r\n", dt2.Value.ToString("HHmm") + employee.ExtensionNum);
                            usingPbxAll.CommuInterface.SendToPBX(strA2);
                        }
                        else
                        {
                            // Leaves the whole method, so any employees not yet handled get no
                            // command and no record.
                            return;
                        }
                    }
                    // Logs and records the wake unless _NECWake is non-empty and the wake date is
                    // not today. Modes of the second brand other than SV8300 always log and
                    // record.
                    if ((upUsingPBX.Brand == "NEC" && upUsingPBX.Mode != "SV8300") || _NECWake.Length <= 0 || dt2.Value.ToString("yyyy-MM-dd") == dt.ToString("yyyy-MM-dd"))
                    {
                        CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送", "发送添加叫醒（" + employee.ExtensionNum + "）:" + CommMethod.UnHex(strA, "utf-8"), upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");
                        //添加叫醒记录
                        WakeRecord wakeRecord = new WakeRecord();
                        wakeRecord.EmployeeName = employee.EmployeeName;
                        wakeRecord.WakeDate = dt2.Value;
                        wakeRecord.ExtensionNum = employee.ExtensionNum;
                        wakeRecord.ReservedFile = "";
                        wakeRecord.WakeResult = "";
                        string content = "中间件→网关：设置叫醒分机" + employee.ExtensionNum + "：向交换机发送命令成功";
                        string msg = "";
                        new WakeRecordManager().Add(wakeRecord, out msg);

                        ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Debug, content);
                        // This 500 ms pause applies to every recorded employee. The second brand
                        // also waited 3 s before its send.
                        Thread.Sleep(500);
                    }
                }
            }
        }
        #endregion

        #region 取消叫醒
        /// <summary>
        /// 取消叫醒
        /// </summary>
        /// <param name="ExtensionNum"></param>
        void SetDeleteWake(string ExtensionNum)
        {
            // Unlike SetAddWake, there is no database lookup: each separated number is cancelled
            // as given. Any exception ends the loop silently, so numbers after the failing one are
            // not cancelled.
            try
            {
                ExtensionNum = ExtensionNum.Replace(",", "|");
                foreach (var item in ExtensionNum.Split('|'))
                {
                    // Reset for each number, so one number's command never carries into the next.
                    string strA = "";
                    StringBuilder stbr = new StringBuilder();
                    if (upUsingPBX.Brand == "Alcatel")
                    {
                        if (upUsingPBX.Mode == "OXO")
                        {
                            string extensionNumHex = CommMethod.ToHex(item, "utf-8", true);
                            for (int i = 0; i < 8 - extensionNumHex.Split(' ').Length; i++)
                            {
                                stbr.Append("20 ");
                            }
                            stbr.Append(extensionNumHex);
                            // Cancelling sends blank time bytes and ends with "30 20" instead of
                            // the "20 20" used when setting. The rest of the frame matches
                            // SetAddWake.
                            string timeHex = "20 20 20 20";
                            strA = string.Format("4D {0} 20 30 30 30 30 30 30 30 30 30 30 20 20 20 20 20 20 20 20 20 20 30 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 {1} 30 20", stbr.ToString(), timeHex);
                            var verify = CommMethod.GetVerify(strA);
                            char[] ver = verify.ToCharArray();
                            string veri = "";
                            foreach (var item2 in ver)
                            {
                                veri += " " + CommMethod.ToHex(item2.ToString(), "utf-8", false);
                            }
                            strA = string.Format("02 {0}{1} 03", strA, veri);
                        }
                        else if (upUsingPBX.Mode == "OXE")
                        {
                            string extensionNumHex = CommMethod.ToHex(item, "utf-8", true);
                            stbr.Append(extensionNumHex);
                            for (int i = 0; i < 5 - extensionNumHex.Split(' ').Length; i++)
                            {
                                stbr.Append(" 20");
                            }
                            // This mode cancels with four "30" time bytes, not blanks.
                            string timeHex = "30 30 30 30";
                            strA = string.Format("4D {0} 20 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 30 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 {1} 30 20", stbr.ToString(), timeHex);
                            var verify = CommMethod.GetVerify(strA);
                            char[] ver = verify.ToCharArray();
                            string veri = "";
                            foreach (var item2 in ver)
                            {
                                veri += " " + CommMethod.ToHex(item2.ToString(), "utf-8", false);
                            }
                            strA = string.Format("02 {0}{1} 03", strA, veri);
                            CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode +"发送", "发送删除叫醒（" + item + "）：" + CommMethod.UnHex(strA, "utf-8"), upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");
                        }
                        tcpBaseClient_New.Send(CommMethod.strToToHexByte(strA));

                    }
                    else if (upUsingPBX.Brand == "NEC")
                    {
                        if (upUsingPBX.Mode == "SV8100")
                        {
                            string extensionNumHex = CommMethod.ToHex(item, "utf-8", true);
                            stbr.Append(extensionNumHex);
                            for (int i = 0; i < 8 - extensionNumHex.Split(' ').Length; i++)
                            {
                                stbr.Append(" 20");
                            }
                            string timeHex = "20 20 20 20";
                            // Differs from the set frame only in the byte after "4B" and in the
                            // blank time.
                            string strB = string.Format("02 57 41 4B 32 20 {0} {1} 03", stbr, timeHex);
                            strA = string.Format("02 47 52 53 20 20 20 20 20 20 20 03,{0},02 45 4E 44 20 20 20 20 20 20 20 03", strB);
                        }
                        else if (upUsingPBX.Mode == "SV8300")
                        {
                            string stSS = "31 30 30 30 30 02 31 21 4C 37 30 30 37 33 20 20 03 6E";
                            var strSS = stSS;
                            string tsTO = "31 30 30 30 30 02 31 21 4C 37 30 30 37 34 20 20 03 69";
                            var strTO = tsTO;
                            string extensionNumHex = CommMethod.ToHex(item, "gb2312", true);
                            stbr.Append(extensionNumHex);
                            for (int i = 0; i < 6 - extensionNumHex.Split(' ').Length; i++)
                            {
                                stbr.Append(" 20");
                            }
                            string timeHex = "20 20 20 20";
                            // The number field in the frame differs from the set command. The same
                            // fixed frames go before and after it.
                            strA = string.Format("{1},{0},{2}", string.Format("31 30 30 30 30 02 31 21 4C 31 39 31 36 35 {0} {1} 34 03", stbr.ToString(), timeHex), strSS, strTO);
                            // Rewrites wake.txt without the entries for this number. Entries whose
                            // second pipe field equals the number are dropped, and so are entries
                            // with no pipe. Example: "...|8001|...;...|8002|...;" cancelled for
                            // 8002 keeps only the 8001 entry.
                            if (_NECWake.Length > 0 && File.Exists(Application.StartupPath + "\\wake.txt"))
                            {
                                string data = File.ReadAllText(Application.StartupPath + "\\wake.txt");
                                StringBuilder stb = new StringBuilder();
                                foreach (var item2 in data.Split(';'))
                                {
                                    if (item2.Length > 0 && item2.Contains("|"))
                                    {
                                        string[] str = item2.Split('|');
                                        if (str[1] != item)
                                        {
                                            stb.AppendFormat("{0};", item2);
                                        }
                                    }
                                }
                                File.WriteAllText(Application.StartupPath + "\\wake.txt", stb.ToString());
                            }
                        }
                        // No 3 s pause here, unlike SetAddWake. The cancel frame is sent even when
                        // the wake was only stored in wake.txt.
                        asyncTcpClient.Send(strA);
                    }
                    else if (upUsingPBX.Brand == "通利")
                    {
                        if (usingPbxAll != null && usingPbxAll.IsRunning && usingPbxAll.CommuInterface != null)
                        {


                            // Example: cancelling number 8001 sends "Down_load*210*8001*\r\n".
                            string strA2 = string.Format("Down_load*210*{0}*\r\n", item);
                            usingPbxAll.CommuInterface.SendToPBX(strA2);
                        }
                        else
                        {
                            // Leaves the method, so the remaining numbers are neither sent nor
                            // logged.
                            return;
                        }
                    }
                    // Logged for every number that gets here, whatever the brand. No WakeRecord is
                    // written on cancel.
                    CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送", "发送删除叫醒（" + item + "）:" + CommMethod.UnHex(strA, "utf-8"), upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");

                    string content = "中间件→网关：删除叫醒分机" + item + "：向交换机发送命令成功";
                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Debug, content);
                    Thread.Sleep(500);
                }
            }
            catch
            {

            }
        }
        #endregion

        #region 监听本地TCP事件
        /// <summary>
        /// Logs the exception with its stack trace and shows a debug notice that the local TCP
        /// server link dropped. No reconnect is attempted here.
        /// </summary>
        private void server_ExceptionEvent_New(Exception obj)
        {


            Log.Error("监听酒管: TCP Server 通讯断开");
            Log.Error(obj, new StackTrace(obj));
            ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Debug, "监听酒管: TCP Server 通讯断开");
        }

        /// <summary>
        /// Only logs and displays the remote endpoint of the client that connected.
        /// </summary>
        private void server_ConnectEvent_New(System.Net.Sockets.TcpClient obj)
        {
            Log.Error("监听酒管:" + obj.Client.RemoteEndPoint.ToString() + "成功连接到本地TCPServer");
            ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Debug, "监听酒管:" + obj.Client.RemoteEndPoint.ToString() + "成功连接到本地TCPServer");
        }
        /// <summary>
        /// Operator IP to phone number pairs. On disconnect the number of the matching IP is
        /// cleared.
        /// </summary>
        public static List<OperatorIPNumber> _listIPNumber = new List<OperatorIPNumber>();
        public static List<string> _listServiceNumber = new List<string>();
        /// <summary>
        /// The argument is expected as "ip:port"; without a colon only the log lines run. The port
        /// is ignored, so clients sharing an IP share one entry.
        /// </summary>
        private void server_DisconnectEvent_New(string obj)
        {
            if (obj.Contains(":"))
            {
                string ip = obj.Split(':')[0];
                // Find returns only the first entry with this IP, so a second entry with the same
                // IP keeps its number.
                OperatorIPNumber oip = _listIPNumber.Find(o => o.ip == ip);
                if (oip != null)
                {
                    oip.number = "";
                }
                GetServiceNumber();
                // For these four brand names, agent state is reset and the DN settings are
                // reloaded from the app config. _ServiceNumber is rebuilt as a comma-joined list
                // from _listServiceNumber after GetServiceNumber has run.
                if (_TFJPBXBrand == "星网锐捷" || _TFJPBXBrand == "鼎信通达" || _TFJPBXBrand == "Yeastar" || _TFJPBXBrand == "网经")
                {
                    _agents = "-1";
                    _DNNUM = appConfigManager.GetModel("DNNUM");
                    _DNService = appConfigManager.GetModel("DNService");
                    _EffectiveSetup = appConfigManager.GetModel("EffectiveSetup");
                    _ServiceNumber = string.Join(",", _listServiceNumber.ToArray());
                }
            }
            Log.Error("监听酒管:" + obj + "从本地TCP Server断开");
            ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Debug, "监听酒管:" + obj + "从本地TCP Server断开");
        }
        #endregion
        #region 打开通讯记录
        private void dgvRecord_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {

        }
        #endregion
        #region 员工话务排行
        private void 员工话务排行旁ToolStripMenuItem_Click()
        {
            // ShowDialog opens the report modally and returns only after it is closed.
            Reports.FormEmployeeCallChargeRanking form = new Reports.FormEmployeeCallChargeRanking();
            form.ShowDialog();
        }
        #endregion
        #region 部门话务排行
        private void 部门话务排行ToolStripMenuItem_Click()
        {
            // Opens the branch ranking report modally, as the employee ranking does.
            Reports.FormBranchCallChargeRanking from = new Reports.FormBranchCallChargeRanking();
            from.ShowDialog();
        }

        private void panel5_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panel6_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panel7_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panel8_Paint(object sender, PaintEventArgs e)

        {

        }
        #endregion
    }
}
