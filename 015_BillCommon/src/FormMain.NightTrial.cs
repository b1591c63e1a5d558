/*
 * Sends call-record text to the configured UDP, TCP client, TCP server and serial outputs. During
 * a night-audit window it holds records back and replays them afterwards. It also builds formatted
 * or XML-like record text from bracket templates and routes status lines written to the main
 * form's message boxes. OutputFileUDPCOM either transmits at once or pushes each per-output line
 * into bufferPoolNightTrial when GetIsNightTrial reports the window active. StartTimerNightTrial
 * starts a one-second timer whose callback applies a room-state change at the window start and
 * drains one queued record per tick through OutputFileUDPCOMNightTrial once the window is over.
 * BuildXML calls FileXML once per field to turn placeholders into elements,
 * FileRecordRepairAndReplace does the same with plain text, and textchangedALL inspects the newest
 * line of a message box to raise PBX start/stop events, store warning records and move lines into
 * other boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.DataModel;
using TELSALIA.BillCommon.Models.CustomModel.Enums;
namespace BillCommon
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// 写数据至输出UDP/COM
        /// </summary>
        /// <param name="strRecord">通话文件大字符串</param>
        private void OutputFileUDPCOM(string strRecord)
        {
            // Sends one record to every UDP-type output, then every COM-type output, or queues it
            // while night audit is active. Each output gets its own copy ending in "\r\n", so a
            // queued record appears in bufferPoolNightTrial once per integration.
            if (enableUDP)
            {
                if (outputUDPList_New != null)
                {
                    if (outputUDPList_New.Count > 0)
                    {
                        // The first integration's IsOutput acts as the switch for the whole list:
                        // when it is 0 the method returns at once, which also skips the COM
                        // section below.
                        if (outputUDPList_New[0].IsOutput == 0)
                        {
                            return;
                        }
                    }
                    foreach (TELSALIA.BillCommon.Models.DataModel.Outputintegration outputIntegration in outputUDPList_New)
                    {
                        string ip = outputIntegration.RecordRemoteIP;
                        int port = outputIntegration.Port;
                        string tempString = strRecord;
                        string Compart = outputIntegration.Compart;
                        // The line ending is added before the night check, so queued UDP text
                        // already carries it and the replay method sends it unchanged.
                        tempString = string.Format("{0}\r\n", tempString);
                        // Night audit is re-checked for each integration, so if the window opens
                        // mid-loop, earlier outputs are sent and later ones are queued.
                        if (!GetIsNightTrial())
                        {
                            // ConnectionType is read from configuration for every branch test and
                            // selects one transport for all UDP-type integrations; RecordRemoteIP
                            // and Port are used only in the UDP case.
                            if (CommMethod.GetConfigValue("ConnectionType") == "UDP")
                            {
                                if (client != null)
                                {
                                    try
                                    {
                                        // Encoding.Default depends on the runtime and machine
                                        // settings, so the bytes sent for non-ASCII text can
                                        // differ between installations.
                                        Byte[] sendBytes = Encoding.Default.GetBytes(tempString);
                                        client.Send(sendBytes, sendBytes.Length, ip, outputIntegration.Port);
                                        // The preview is updated on a new FormOutputIntegratedEdit
                                        // instance with the integration id and the sent text, only
                                        // after Send returns without throwing.
                                        new FormOutputIntegratedEdit().DealPreview(outputIntegration.OutputIntegrationID, tempString);
                                        CommMethod.LogWriteFunc("发送数据", "UDP话单记录发送:" + tempString + " 成功", "对接酒管日志");
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any exception from the UDP send lands here: the user
                                        // sees a port-related message, the reason goes to the
                                        // integration log, and the loop continues with the next
                                        // output.
                                        ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Level_Two, string.Format("UDP输出集成错误,可能是没有找到{0}端口", outputIntegration.Port));
                                        CommMethod.LogWriteFunc("发送数据", "UDP话单记录发送:" + tempString + " 失败原因:" + ex.Message, "对接酒管日志");
                                    }
                                }
                            }
                            else if (CommMethod.GetConfigValue("ConnectionType") == "TCP Client")
                            {
                                if (tcpClient_New != null)
                                {
                                    // If the client is not connected, StartReceive(2048) is called
                                    // and the send follows regardless. Unlike the UDP branch, the
                                    // TCP calls sit outside any try block, so an exception from
                                    // them leaves this method.
                                    if (tcpClient_New.Connecting == false)
                                    {
                                        tcpClient_New.StartReceive(2048);
                                    }
                                    Byte[] sendBytes = Encoding.Default.GetBytes(tempString);
                                    tcpClient_New.Send(sendBytes);
                                    new FormOutputIntegratedEdit().DealPreview(outputIntegration.OutputIntegrationID, tempString);
                                    CommMethod.LogWriteFunc("发送数据", "TCP Client话单记录发送:" + tempString + " 成功", "对接酒管日志");
                                }
                                else
                                {
                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Level_Two, "TCP Client输出集成错误,TCP Client连接失败");
                                    CommMethod.LogWriteFunc("发送数据", "TCP Client话单记录发送:" + tempString + " 失败原因:TCP Client连接失败", "对接酒管日志");
                                }
                            }
                            else if (CommMethod.GetConfigValue("ConnectionType") == "TCP Server")
                            {
                                if (tcpServer_New != null)
                                {
                                    // Only the first entry of ConnectingClients receives the text;
                                    // with no clients connected nothing is sent, yet the preview
                                    // and the success log below still run.
                                    if (tcpServer_New.ConnectingClients.Length != 0)
                                    {
                                        tcpServer_New.Send(tempString, tcpServer_New.ConnectingClients[0]);
                                    }
                                    new FormOutputIntegratedEdit().DealPreview(outputIntegration.OutputIntegrationID, tempString);
                                    CommMethod.LogWriteFunc("发送数据", "TCP Server话单记录发送:" + tempString + " 成功", "对接酒管日志");
                                }
                                else
                                {
                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Level_Two, "TCP Server输出集成错误,TCP Server连接失败");
                                    CommMethod.LogWriteFunc("发送数据", "TCP Server话单记录发送:" + tempString + " 失败原因:TCP Server连接失败", "对接酒管日志");
                                }
                            }
                        }
                        else
                        {
                            // During night audit the already terminated line is stored for
                            // PreBufferPoolNightTrial to replay once the window closes.
                            bufferPoolNightTrial.Enqueue(tempString);
                        }
                    }
                }
            }
            if (enableCOM)
            {
                // COM output needs a non-empty list; as with UDP, an IsOutput of 0 on the first
                // entry stops the method.
                if (outputCOMList_New != null && outputCOMList_New.Count > 0)
                {
                    if (outputCOMList_New.Count > 0)
                    {
                        if (outputCOMList_New[0].IsOutput == 0)
                        {
                            return;
                        }
                    }
                    // Port names are read once per call and shared by every integration in the
                    // loop.
                    string[] spArr = System.IO.Ports.SerialPort.GetPortNames();
                    foreach (TELSALIA.BillCommon.Models.DataModel.Outputintegration outputIntegration in outputCOMList_New)
                    {
                        string tempString = strRecord;
                        string Compart = outputIntegration.Compart;
                        // For an integration whose SendCoding is "UTF-8", Asc reduces the text to
                        // ASCII, so each non-ASCII character becomes '?' before the line ending is
                        // added.
                        if (outputIntegration.SendCoding == "UTF-8")
                        {
                            tempString = Asc(tempString);
                        }
                        tempString = string.Format("{0}\r\n", tempString);
                        if (!GetIsNightTrial())
                        {
                            bool comExists = false;
                            // A write is attempted only when the machine reports at least one
                            // serial port; with none, only the missing-device message is shown.
                            if (spArr.Length != 0)
                            {
                                foreach (string spName in spArr)
                                {
                                    if (spName == outputIntegration.COMPort)
                                    {
                                        comExists = true;
                                        break;
                                    }
                                }
                                // A configured port that is not present only produces a message;
                                // the write below still goes through the shared sp field, not
                                // through a port chosen by COMPort.
                                if (!comExists)
                                {
                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Level_Two, "没有发现指定的串口设备：" + outputIntegration.COMPort);                               
                                }
                                try
                                {
                                    sp.Write(tempString);
                                    new FormOutputIntegratedEdit().DealPreview(outputIntegration.OutputIntegrationID, tempString);
                                    CommMethod.LogWriteFunc("发送数据", "COM话单记录发送:" + tempString + " 成功", "对接酒管日志");
                                }
                                catch (Exception ex)
                                {
                                    // A failed write is shown with the configured port name and
                                    // logged with the exception message, then the loop moves on.
                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Level_Two, outputIntegration.COMPort + "串口连接失败,请检查串口");
                                    CommMethod.LogWriteFunc("发送数据", "COM话单记录发送:" + tempString + " 失败原因:" + ex.Message, "对接酒管日志");
                                }
                            }
                            else
                            {
                                ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Level_Two, "没有发现指定的串口设备：" + outputIntegration.COMPort);   
                            }
                        }
                        else
                        {
                            // Queued COM text has already been converted and terminated at this
                            // point.
                            bufferPoolNightTrial.Enqueue(tempString);
                        }
                    }
                }
            }
        }

        #region 夜审相关
        /// <summary>
        /// Night-audit enable flag held as text; GetIsNightTrial treats only the exact string
        /// "true" as on.
        /// </summary>
        private string _IsNightTrial
        {
            get { return __IsNightTrial; }
            set { __IsNightTrial = value; }
        }
        /// <summary>
        /// Returns true only when night audit is enabled and either the current time lies strictly
        /// between the two times in _NightTrialTime or the manual flag is "true".
        /// </summary>
        private bool GetIsNightTrial()
        {
            bool isNightTrial = false;
            if (_IsNightTrial == "true")
            {
                if (_NightTrialTime.Length > 0)
                {
                    // _NightTrialTime must hold two comma-separated values that Convert.ToDateTime
                    // accepts; a missing second value makes the [1] index throw. If t1 is not
                    // earlier than t2, no moment lies between them and only the manual flag can
                    // switch the mode on. Example: "22:00:00,23:30:00" checked at 22:15 gives
                    // true.
                    DateTime t1 = Convert.ToDateTime(_NightTrialTime.Split(',')[0]);
                    DateTime t2 = Convert.ToDateTime(_NightTrialTime.Split(',')[1]);

                    if (DateTime.Now > t1 && DateTime.Now < t2)
                    {
                        isNightTrial = true;
                    }
                }

                // The manual flag overrides the time window, but it still requires _IsNightTrial
                // to be "true".
                if (_NightTrialManually == "true")
                {
                    isNightTrial = true;
                }
            }
            return isNightTrial;
        }
        /// <summary>
        /// Start and end of the night-audit window as one comma-separated string; an empty value
        /// disables the window check and all of the work in PreBufferPoolNightTrial.
        /// </summary>
        private string _NightTrialTime
        {
            get { return __NightTrialTime; }
            set { __NightTrialTime = value; }
        }
        /// <summary>
        /// Manual night-audit switch as text. GetIsNightTrial tests it for "true", while the replay
        /// step requires exactly "false", so any other value blocks replay without forcing the mode
        /// on.
        /// </summary>
        private string _NightTrialManually
        {
            get { return __NightTrialManually; }
            set { __NightTrialManually = value; }
        }
        /// <summary>
        /// Starts a System.Threading.Timer that calls PreBufferPoolNightTrial immediately and then
        /// every 1000 ms on a thread-pool thread, passing obj as state. Storing it in a field keeps
        /// it referenced; an unreferenced timer can be garbage-collected and stop firing.
        /// </summary>
        private void StartTimerNightTrial(object obj)
        {
            timerPreBufferPoolNightTrial = new System.Threading.Timer(PreBufferPoolNightTrial, obj, 0, 1000);
        }

        /// <summary>
        /// Timer callback, run once a second off the UI thread. At the second matching the window
        /// start it applies the configured room-state change. Whenever the current time is outside
        /// the window and manual mode is "false", it replays one queued record, so 30 queued
        /// records take about 30 seconds to drain.
        /// </summary>
        private void PreBufferPoolNightTrial(object obj)
        {
            if (_NightTrialTime.Length > 0)
            {
                DateTime t1 = Convert.ToDateTime(_NightTrialTime.Split(',')[0]);
                DateTime t2 = Convert.ToDateTime(_NightTrialTime.Split(',')[1]);
                // Only the formatted time of day is compared, so the date part of t1 is ignored
                // and the change can fire every day at that second; if no tick falls within that
                // second, the change is not made that day.
                if (t1.ToString("HH:mm:ss") == DateTime.Now.ToString("HH:mm:ss"))
                {
                    if (_IsNightTrial == "true")
                    {
                        // NightReviewState must read "from,to" with both parts non-empty; every
                        // employee whose RoomState equals the first value is updated to the
                        // second. Example: "A,B" moves each employee in state A to state B.
                        string state = appConfigManager.GetModel("NightReviewState");
                        if (state.Contains(","))
                        {
                            string roomState = state.Split(',')[0];
                            string roomState2 = state.Split(',')[1];

                            if (!string.IsNullOrEmpty(roomState) && !string.IsNullOrEmpty(roomState2))
                            {
                                string msg = "";
                                // Single quotes are doubled so that the state value stays inside
                                // the quoted literal of the filter string.
                                List<TELSALIA.BillCommon.Models.DataModel.Employee> listEmployee = employeeManager.GetModelList(string.Format("RoomState='{0}'", roomState.Replace("'", "''")));
                                if (listEmployee != null && listEmployee.Count > 0)
                                {
                                    foreach (var employee in listEmployee)
                                    {
                                        msg = "";
                                        employee.RoomState = roomState2;
                                        int result = employeeManager.Update(employee, out msg, "");
                                    }
                                }
                            }
                        }
                    }
                }
                // Replay happens only outside the window, with both bounds counting as outside,
                // and only when manual mode is exactly "false". This test does not look at
                // _IsNightTrial, so records still queued keep draining after night audit is
                // switched off, as long as the window string is set.
                if ((DateTime.Now <= t1 || DateTime.Now >= t2) && _NightTrialManually == "false")
                {
                    if (bufferPoolNightTrial.Count > 0)
                    {
                        // Only one record leaves the queue per tick, and it goes to every
                        // configured output, whichever integration queued it.
                        string rec = bufferPoolNightTrial.Dequeue();
                        OutputFileUDPCOMNightTrial(rec);
                    }
                }
            }

        }
        /// <summary>
        /// Replays one queued record to all UDP-type and COM-type outputs without checking night
        /// audit. It otherwise mirrors OutputFileUDPCOM, including the IsOutput switch on each
        /// list's first entry and the early return that also skips COM.
        /// </summary>
        private void OutputFileUDPCOMNightTrial(string strRecord)
        {
            if (enableUDP)
            {
                if (outputUDPList_New != null)
                {
                    if (outputUDPList_New.Count > 0)
                    {
                        if (outputUDPList_New[0].IsOutput == 0)
                        {
                            return;
                        }
                    }
                    foreach (TELSALIA.BillCommon.Models.DataModel.Outputintegration outputIntegration in outputUDPList_New)
                    {
                        string ip = outputIntegration.RecordRemoteIP;
                        int port = outputIntegration.Port;
                        // The record is sent exactly as dequeued; no line ending is added here for
                        // UDP, TCP client or TCP server.
                        string tempString = strRecord;
                        string Compart = outputIntegration.Compart;
                        if (CommMethod.GetConfigValue("ConnectionType") == "UDP")
                        {
                            if (client != null)
                            {
                                try
                                {
                                    Byte[] sendBytes = Encoding.Default.GetBytes(tempString);
                                    client.Send(sendBytes, sendBytes.Length, ip, outputIntegration.Port);
                                    new FormOutputIntegratedEdit().DealPreview(outputIntegration.OutputIntegrationID, tempString);
                                    CommMethod.LogWriteFunc("发送数据", "UDP话单记录发送:" + tempString + " 成功", "对接酒管日志");
                                }
                                catch (Exception ex)
                                {
                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Level_Two, string.Format("UDP输出集成错误,可能是没有找到{0}端口", outputIntegration.Port)); CommMethod.LogWriteFunc("发送数据", "UDP话单记录发送:" + tempString + " 失败原因:" + ex.Message, "对接酒管日志");
                                }
                            }
                        }
                        else if (CommMethod.GetConfigValue("ConnectionType") == "TCP Client")
                        {
                            if (tcpClient_New != null)
                            {
                                if (tcpClient_New.Connecting == false)
                                {
                                    // As in OutputFileUDPCOM, a disconnected client gets
                                    // StartReceive(2048) and the send follows without a try block
                                    // around it.
                                    tcpClient_New.StartReceive(2048);
                                }
                                Byte[] sendBytes = Encoding.Default.GetBytes(tempString);
                                tcpClient_New.Send(sendBytes);
                                new FormOutputIntegratedEdit().DealPreview(outputIntegration.OutputIntegrationID, tempString);
                                CommMethod.LogWriteFunc("发送数据", "TCP Client话单记录发送:" + tempString + " 成功", "对接酒管日志");
                            }
                            else
                            {
                                ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Level_Two, "TCP Client输出集成错误,TCP Client连接失败");
                                CommMethod.LogWriteFunc("发送数据", "TCP Client话单记录发送:" + tempString + " 失败原因:TCP Client连接失败", "对接酒管日志");
                            }
                        }
                        else if (CommMethod.GetConfigValue("ConnectionType") == "TCP Server")
                        {
                            if (tcpServer_New != null)
                            {
                                // Only the first connected client receives the record, and the
                                // success log is written even when none is connected.
                                if (tcpServer_New.ConnectingClients.Length != 0)
                                {
                                    tcpServer_New.Send(tempString, tcpServer_New.ConnectingClients[0]);
                                }
                                new FormOutputIntegratedEdit().DealPreview(outputIntegration.OutputIntegrationID, tempString);
                                CommMethod.LogWriteFunc("发送数据", "TCP Server话单记录发送:" + tempString + " 成功", "对接酒管日志");
                            }
                            else
                            {
                                ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Level_Two, "TCP Server输出集成错误,TCP Server连接失败");
                                CommMethod.LogWriteFunc("发送数据", "TCP Server话单记录发送:" + tempString + " 失败原因:TCP Server连接失败", "对接酒管日志");
                            }
                        }
                    }
                }
            }
            if (enableCOM)
            {
                if (outputCOMList_New != null && outputCOMList_New.Count > 0)
                {
                    if (outputCOMList_New.Count > 0)
                    {
                        if (outputCOMList_New[0].IsOutput == 0)
                        {
                            return;
                        }
                    }
                    // Unlike OutputFileUDPCOM, the ASCII conversion and the "\r\n" ending are
                    // applied inside the try block, just before writing.
                    string[] spArr = System.IO.Ports.SerialPort.GetPortNames();
                    foreach (TELSALIA.BillCommon.Models.DataModel.Outputintegration outputIntegration in outputCOMList_New)
                    {
                        string tempString = strRecord;
                        string Compart = outputIntegration.Compart;

                        bool comExists = false;
                        if (spArr.Length != 0)
                        {
                            foreach (string spName in spArr)
                            {
                                if (spName == outputIntegration.COMPort)
                                {
                                    comExists = true;
                                    break;
                                }
                            }
                            if (!comExists)
                            {
                                ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Level_Two, "没有发现指定的串口设备：" + outputIntegration.COMPort);
                            }
                            try
                            {
                                if (outputIntegration.SendCoding == "UTF-8")
                                {
                                    tempString = Asc(tempString);
                                }
                                tempString = string.Format("{0}\r\n", tempString);
                                sp.Write(tempString);
                                new FormOutputIntegratedEdit().DealPreview(outputIntegration.OutputIntegrationID, tempString);
                                CommMethod.LogWriteFunc("发送数据", "COM话单记录发送:" + tempString + " 成功", "对接酒管日志");
                            }
                            catch (Exception ex)
                            {
                                ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Level_Two, outputIntegration.COMPort + "串口连接失败,请检查串口");
                                CommMethod.LogWriteFunc("发送数据", "COM话单记录发送:" + tempString + " 失败原因:" + ex.Message, "对接酒管日志");
                            }
                        }
                        else
                        {
                            // With no serial ports reported at all, nothing is written and only
                            // the missing-device message appears, once per COM integration.
                            ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Level_Two, "没有发现指定的串口设备：" + outputIntegration.COMPort);
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Renames the caller and callee placeholders in a template according to direction. When
        /// the direction contains "来电" (incoming), caller becomes "电话号码1" and callee "分机号码1"; every
        /// other direction, including unmatched ones, maps the other way round. Replace rewrites
        /// every occurrence. Example: "主叫号码,被叫号码" for an outgoing call becomes "分机号码1,电话号码1".
        /// </summary>
        private string DealoutputString(string CallDirection, string outputString)
        {
            string Noutput = outputString;
            if (CallDirection.Contains("来电"))
            {
                Noutput = Noutput.Replace("主叫号码", "电话号码1");
                Noutput = Noutput.Replace("被叫号码", "分机号码1");
            }
            else if (CallDirection.Contains("去电"))
            {
                Noutput = Noutput.Replace("主叫号码", "分机号码1");
                Noutput = Noutput.Replace("被叫号码", "电话号码1");
            }
            else if (CallDirection.Contains("内线"))
            {
                Noutput = Noutput.Replace("主叫号码", "分机号码1");
                Noutput = Noutput.Replace("被叫号码", "电话号码1");
            }
            else
            {
                Noutput = Noutput.Replace("主叫号码", "分机号码1");
                Noutput = Noutput.Replace("被叫号码", "电话号码1");
            }
            return Noutput;
        }
        /// <summary>
        /// Picks one code from Par, which holds two ','-separated lists separated by ';'. Mark 0
        /// uses the first list and Mark 1 the second; any other Mark leaves an empty array, so the
        /// result is "". An empty Par or strName also returns "". With Mark 1, Par must contain a
        /// ';' or pars[1] throws.
        /// </summary>
        private string ReplaceoutputString(string strName, string strType, int Mark, string Par)
        {
            if (Par.Length > 0 && strName.Length > 0)
            {
                string[] pars = Par.Split(';');
                string[] Noutput = new string[0];
                if (Mark == 0)
                {
                    Noutput = pars[0].Split(',');
                }
                else if (Mark == 1)
                {
                    Noutput = pars[1].Split(',');
                }
                // e is the position within the chosen list and defaults to 0 when no keyword
                // matches. Tests run top to bottom and the first match wins, so a name containing
                // "来电" counts as incoming even if it also names a call type. "内线" gives 2 under
                // strType "通话方向" and 8 under "话务类型"; under any other strType it falls through to
                // the later tests.
                int e = 0;
                if (strName.Contains("来电"))
                {
                    e = 0;
                }
                else if (strName.Contains("去电"))
                {
                    e = 1;
                }
                else if (strName.Contains("内线") && strType == "通话方向")
                {
                    e = 2;
                }
                else if (strName.Contains("市话"))
                {
                    e = 0;
                }
                else if (strName.Contains("国内长途"))
                {
                    e = 1;
                }
                else if (strName.Contains("港澳台长途"))
                {
                    e = 2;
                }
                else if (strName.Contains("国际长途"))
                {
                    e = 3;
                }
                else if (strName.Contains("IP长途"))
                {
                    e = 4;
                }
                else if (strName.Contains("本地声讯台"))
                {
                    e = 5;
                }
                else if (strName.Contains("本地拨号上网"))
                {
                    e = 6;
                }
                else if (strName.Contains("本地400/800"))
                {
                    e = 9;
                }
                else if (strName.Contains("内线") && strType == "话务类型")
                {
                    e = 8;
                }
                else if (strName.Contains("其它"))
                {
                    e = 7;
                }

                // Example: Par "I,O,N;L,D,H,X,P" with Mark 1 and strName "国际长途" gives e = 3 and
                // returns "X". A list too short for e returns "".
                if (Noutput.Length > e)
                {
                    string str = Noutput[e];
                    return str;
                }
                else
                {
                    return "";
                }
            }
            else return "";
        }

        //用ASC码将UTF8字符转平台可见字符，可以在特定的程序平台上显示
        public string Asc(string str)
        {
            // Round-trips the text through Encoding.ASCII, whose default fallback turns each
            // character outside 0–127 into '?'; ASCII text comes back unchanged. Example: "分机801"
            // becomes "??801".
            byte[] AsciiString = Encoding.ASCII.GetBytes(str);
            string outAsciiString = Encoding.ASCII.GetString(AsciiString);
            return (outAsciiString);
        }

        /// <summary>
        /// Fills a bracket template with the record's fields through FileXML, one call per known
        /// field, then turns the result into lines of an XML-like block. Items in the template must
        /// be separated by commas: each comma-separated piece becomes its own line, including the
        /// pieces produced by a comma inside a field value.
        /// </summary>
        private string BuildXML(string path, string outputString, CallRecord rec, string CallDirection, string StartChar)
        {
            XmlDocument xDoc = new XmlDocument();
            outputString = FileXML(outputString, "通话方向", rec.CallDirection, "CallDirection");
            // The caller and callee placeholders get CallNumber and ExtensionNum according to
            // direction. For "来电" the external number is the caller; for every other direction the
            // extension is the caller.
            if (CallDirection.Contains("来电"))
            {
                outputString = FileXML(outputString, "主叫号码", rec.CallNumber, "MainNumber");
                outputString = FileXML(outputString, "被叫号码", rec.ExtensionNum, "QuiltNumber");
            }
            else if (CallDirection.Contains("去电"))
            {
                outputString = FileXML(outputString, "被叫号码", rec.CallNumber, "QuiltNumber");
                outputString = FileXML(outputString, "主叫号码", rec.ExtensionNum, "MainNumber");
            }
            else if (CallDirection.Contains("内线"))
            {
                outputString = FileXML(outputString, "被叫号码", rec.CallNumber, "QuiltNumber");
                outputString = FileXML(outputString, "主叫号码", rec.ExtensionNum, "MainNumber");
            }
            else
            {
                outputString = FileXML(outputString, "被叫号码", rec.CallNumber, "QuiltNumber");
                outputString = FileXML(outputString, "主叫号码", rec.ExtensionNum, "MainNumber");
            }
            outputString = FileXML(outputString, "批示内容", rec.ExamineContent, "ExamineContent");
            // The recording path and file name elements are always written empty.
            outputString = FileXML(outputString, "录音存储路径", "", "SavePathField");
            outputString = FileXML(outputString, "录音文件名", "", "FileNameField");
            outputString = FileXML(outputString, "分机号码", rec.ExtensionNum, "ExtensionNum");
            outputString = FileXML(outputString, "员工姓名", rec.EmployeeName, "EmployeeName");
            outputString = FileXML(outputString, "部门名称", rec.DepartmentName, "DepartmentName");
            string str = "";
            // CallDate is written as yyyy-MM-dd, whatever the machine's date format.
            str = rec.CallDate.ToString("yyyy-MM-dd");
            outputString = FileXML(outputString, "通话日期", str, "CallDate");
            outputString = FileXML(outputString, "开始时间", rec.StartTime, "StartTime");
            outputString = FileXML(outputString, "结束时间", rec.EndTime, "EndTime");
            outputString = FileXML(outputString, "通话时长", rec.CallDuration, "CallLength");
            outputString = FileXML(outputString, "中继名称", rec.TrunkNum, "TrunkNum");
            outputString = FileXML(outputString, "电话号码", rec.CallNumber, "CallNumber");
            outputString = FileXML(outputString, "所属地区", rec.Area, "Area");
            outputString = FileXML(outputString, "所属地名", rec.AreaName, "AreaName");
            outputString = FileXML(outputString, "话务类型", rec.CallType, "CallType");
            outputString = FileXML(outputString, "话费", rec.Charge.ToString(), "Charge");

            // Example: template "[分机号码],[话费]" with extension 801, a charge printing as 0.5 and
            // StartChar "S" yields "<DATA>", "<StartTitle>S</StartTitle>",
            // "<ExtensionNum>801</ExtensionNum>", "<Charge>0.5</Charge>" and "</DATA>", each on
            // its own line.
            string[] workcodeArr = outputString.Split(',');
            StringBuilder workcode = new StringBuilder();
            workcode.Append("<DATA>\r\n");
            workcode.AppendFormat("<{0}>{1}</{0}>\r\n", "StartTitle", StartChar);
            foreach (string code in workcodeArr)
            {
                workcode.AppendFormat("{0}\r\n", code);
            }
            workcode.Append("</DATA>");
            return workcode.ToString();
        }
        /// <summary>
        /// Replaces the placeholder for itemName with an element named FileName that holds content.
        /// The characters around the first occurrence pick the form: "[name]" is replaced directly,
        /// "[(n)name]" left-pads content with spaces to width n, "[name(n)]" right-pads it to width
        /// n, and "[&lt;k&gt;name]" inserts it unpadded. Any other neighbour leaves the record
        /// unchanged.
        /// </summary>
        private string FileXML(string record, string itemName, string content, string FileName)
        {
            try
            {
                string retrecord = record;
                // Only the first occurrence decides the form, but Replace then rewrites every
                // identical placeholder. If itemName starts at index 0 or ends the string,
                // Substring throws and the catch returns record unchanged.
                if (record.Contains(itemName))
                {
                    int A = record.IndexOf(itemName) - 1;
                    int B = record.IndexOf(itemName) + itemName.Length;
                    string A01 = record.Substring(A, 1);
                    string B01 = record.Substring(B, 1);
                    if (A01 == "[" && B01 == "]")
                    {
                        // A null content yields an empty element here, since string.Format prints
                        // null as nothing.
                        retrecord = record.Replace("[" + itemName + "]", string.Format("<{0}>{1}</{0}>", FileName, content));
                    }
                    else
                    {
                        if (A01 == ")")
                        {
                            // The width is the text between the last '(' before the item and the
                            // ')' directly in front of it; a non-numeric width parses as 0, so
                            // content is used as is. Example: "[(6)分机号码]" with "801" gives
                            // "<ExtensionNum>   801</ExtensionNum>". A null content throws on
                            // Length and the catch returns the record unchanged.
                            string A02 = record.Substring(0, A);
                            string MultiformatZ = "";
                            string k = A02.Substring(A02.LastIndexOf('(') + 1);
                            int mLength = 0;
                            int.TryParse(k, out mLength);
                            if (mLength > content.Length)
                            {
                                string multiformatx = "";
                                for (int mi = 0; mi < mLength - content.Length; mi++)
                                {
                                    multiformatx += " ";
                                }
                                MultiformatZ = multiformatx + content;
                            }
                            else
                            {
                                MultiformatZ = content;
                            }
                            retrecord = record.Replace("[(" + k + ")" + itemName + "]", string.Format("<{0}>{1}</{0}>", FileName, MultiformatZ));
                        }
                        else if (B01 == "(")
                        {
                            // The width sits between the '(' after the item and the next ')', and
                            // padding goes on the right. Example: "[话费(5)]" with "1.2" gives
                            // "<Charge>1.2  </Charge>". A missing ')' makes Substring throw, so
                            // the record comes back unchanged.
                            string B02 = record.Substring(B + 1);
                            string Multiformat = "";
                            string k = B02.Substring(0, B02.IndexOf(')'));
                            int mLength = 0;
                            int.TryParse(k, out mLength);
                            if (mLength > content.Length)
                            {
                                string multiformatx = "";
                                for (int mi = 0; mi < mLength - content.Length; mi++)
                                {
                                    multiformatx += " ";
                                }
                                Multiformat = content + multiformatx;
                            }
                            else
                            {
                                Multiformat = content;
                            }
                            retrecord = record.Replace("[" + itemName + "(" + k + ")]", string.Format("<{0}>{1}</{0}>", FileName, Multiformat));
                        }
                        else if (A01 == ">")
                        {
                            // k is everything after the last '<' before the item; it is used only
                            // to rebuild the placeholder, so content is not padded.
                            string B02 = record.Substring(0, A);

                            string k = B02.Substring(B02.LastIndexOf('<') + 1);

                            retrecord = record.Replace("[<" + k + ">" + itemName + "]", string.Format("<{0}>{1}</{0}>", FileName, content));
                        }
                        else
                        {
                            retrecord = record;
                        }
                    }

                }
                return retrecord;
            }
            catch
            {
                return record;
            }
        }

        /// <summary>
        /// Keeps only the comma-separated parts that contain an uppercase 'T' (case-sensitive) and
        /// joins them with commas. Example: "AT,b,TX" gives "AT,TX"; if no part matches, the result
        /// is "".
        /// </summary>
        private string GetString(string OutputString)
        {
            string[] str = OutputString.Split(',');
            StringBuilder s = new StringBuilder();
            foreach (string ss in str)
            {
                if (ss.Contains('T'))
                {
                    s.AppendFormat("{0},", ss);
                }
            }
            if (s.Length > 0)
            {
                // Drops the comma appended after the last kept part.
                s.Remove(s.Length - 1, 1);
                return s.ToString();
            }
            else return "";
        }

        /// <summary>
        /// Uses the same placeholder forms as FileXML, but replaces the placeholder with bare
        /// content instead of an element; any exception still returns record unchanged.
        /// </summary>
        private string FileRecordRepairAndReplace(string record, string itemName, string content)
        {
            try
            {
                string retrecord = record;
                if (record.Contains(itemName))
                {
                    int A = record.IndexOf(itemName) - 1;
                    int B = record.IndexOf(itemName) + itemName.Length;
                    string A01 = record.Substring(A, 1);
                    string B01 = record.Substring(B, 1);
                    if (A01 == "[" && B01 == "]")
                    {
                        retrecord = record.Replace("[" + itemName + "]", content);
                    }
                    else
                    {
                        if (A01 == ")")
                        {
                            string MultiformatZ = "";
                            // Example: "[(5)话费]" with "1.2" gives "  1.2"; content at least as
                            // long as the width is inserted unchanged.
                            string A02 = record.Substring(0, A);
                            if (A02.IndexOf('(') == -1)
                            {
                                MultiformatZ = "{格式有误，缺少“(”}";
                            }
                            string k = A02.Substring(A02.LastIndexOf('(') + 1);
                            int mLength = 0;
                            if (!int.TryParse(k, out mLength))
                            {
                                MultiformatZ = "{格式有误，位长不是数值}";
                            }
                            if (mLength > content.Length)
                            {
                                string multiformatx = "";
                                for (int mi = 0; mi < mLength - content.Length; mi++)
                                {
                                    multiformatx += " ";
                                }
                                MultiformatZ = multiformatx + content;
                            }
                            else
                            {
                                MultiformatZ = content;
                            }
                            if (MultiformatZ.Contains("格式有误"))
                            {
                                retrecord = record.Replace(itemName, MultiformatZ);
                            }
                            else
                            {
                                retrecord = record.Replace("[(" + k + ")" + itemName + "]", MultiformatZ);
                            }
                        }
                        else if (B01 == "(")
                        {
                            string Multiformat = "";
                            // Example: "[分机号码(6)]" with "801" gives "801   ". With no ')' after
                            // the item, IndexOf returns -1, Substring throws and the catch returns
                            // record unchanged.
                            string B02 = record.Substring(B + 1);
                            if (B02.IndexOf(')') == -1)
                            {
                                Multiformat = "{格式有误，缺少“}”)";
                            }
                            string k = B02.Substring(0, B02.IndexOf(')'));
                            int mLength = 0;
                            if (!int.TryParse(k, out mLength))
                            {
                                Multiformat = "{格式有误，位长不是数值}";
                            }
                            if (mLength > content.Length)
                            {
                                string multiformatx = "";
                                for (int mi = 0; mi < mLength - content.Length; mi++)
                                {
                                    multiformatx += " ";
                                }
                                Multiformat = content + multiformatx;
                            }
                            else
                            {
                                Multiformat = content;
                            }
                            if (Multiformat.Contains("格式有误"))
                            {
                                retrecord = record.Replace(itemName, Multiformat);
                            }
                            else
                            {
                                retrecord = record.Replace("[" + itemName + "(" + k + ")]", Multiformat);
                            }
                        }
                        else if (A01 == ">")
                        {
                            string B02 = record.Substring(0, A);
                            string MultiformatZ = "";
                            // Here k must parse as an integer. If it does, the whole "[<k>name]"
                            // becomes content, unpadded. If not, only the item name is replaced by
                            // the message and "[<k>" and "]" remain around it. Example: "[<x>话费]"
                            // becomes "[<x>{格式有误，位长不是数值}]".
                            string k = B02.Substring(B02.LastIndexOf('<') + 1);
                            int mLength = 0;
                            if (!int.TryParse(k, out mLength))
                            {
                                MultiformatZ = "{格式有误，位长不是数值}";
                            }

                            if (MultiformatZ.Contains("格式有误"))
                            {
                                retrecord = record.Replace(itemName, MultiformatZ);
                            }
                            else
                            {
                                retrecord = record.Replace("[<" + k + ">" + itemName + "]", content);
                            }
                        }
                        else
                        {
                            retrecord = record;
                        }
                    }

                }
                return retrecord;
            }
            catch
            {
                return record;
            }
        }


        /// <summary>
        /// All four message boxes share textchangedALL, so any change to one of them re-inspects
        /// that box's newest content.
        /// </summary>
        private void rtxMessage_TextChanged(object sender, EventArgs e)
        {
            textchangedALL(rtxMessage);
        }

        private void rtxMessageLY_TextChanged(object sender, EventArgs e)
        {
            textchangedALL(rtxMessageLY);
        }

        private void rtxMessageJF_TextChanged(object sender, EventArgs e)
        {
            textchangedALL(rtxMessageJF);
        }
        private void rtxMessageGJDX_TextChanged(object sender, EventArgs e)
        {
            textchangedALL(rtxMessageGJDX);
        }
        /// <summary>
        /// Inspects the end of the box's text: the last tab-separated segment drives the PBX
        /// connection state, and the newest line drives routing into rtxPBX or rtxJG and the
        /// database warning. The branches are exclusive and tested in order. Any exception, such as
        /// the out-of-range index an empty box produces, is logged and otherwise ignored.
        /// </summary>
        private void textchangedALL(RichTextBox rtb)
        {
            try
            {
                string text = rtb.Text;
                string[] strArrayReg = Regex.Split(text, "\t", RegexOptions.IgnoreCase);
                string[] strArray222 = Regex.Split(text, "\n", RegexOptions.IgnoreCase);
                // ix selects the newest line: when the text ends with "\n" the last split element
                // is blank, so the element before it is used. Example: "a\nb\n" splits into "a",
                // "b" and "", and ix = 2 picks "b".
                int ix = 1;
                if (strArray222[strArray222.Length - 1].Trim().Length <= 0)
                {
                    ix = 2;
                }
                // A connection-failure marker flags the PBX as stopped through
                // formPBX_SetStartStopEvent(true, false) and, when isTXYC is "true", stores a
                // warning record.
                if (strArrayReg[strArrayReg.Length - 1].Contains("交换机连接异常"))
                {
                    CommMethod.LogWriteFunc_New("", ";;;;;;;交换机连接异常", "BillBusinessWarning");
                    formPBX_SetStartStopEvent(true, false);
                    if (isTXYC == "true")
                    {
                        DateTime x = DateTime.Now;

                        TELSALIA.BillCommon.Models.DataModel.Receivewarninglog modelrec = new TELSALIA.BillCommon.Models.DataModel.Receivewarninglog();
                        modelrec.Receiver = this.strReceiver1 == null ? " " : this.strReceiver1;
                        modelrec.ReceiveEmail = this.strReceiveEmail1;
                        string durationT = CommMethod.GetTime(this.inceptWarningDuration);
                        DateTime durationTime;
                        // WarningDuration keeps its default value when the text from GetTime does
                        // not parse as a date-time.
                        if (DateTime.TryParse(durationT.Trim(), out durationTime))
                        {
                            modelrec.WarningDuration = durationTime;
                        }
                        modelrec.SendTime = x;
                        modelrec.StopTime = x;
                        modelrec.ExamineUser = "";
                        modelrec.ExamineContent = "";
                        modelrec.IsSend = 0;
                        modelrec.UploadState = 0;
                        modelrec.SubfieldID = this.MACAddress;
                        if (usingPbxAll != null)
                        {
                            modelrec.PBXBrand = usingPbxAll.Brand;
                            modelrec.PBXModel = usingPbxAll.Model;
                        }
                        string recErr = "";
                        // This overrides the earlier SubfieldID, so the stored id is MACAddress
                        // joined by '‖' to the warning name.
                        modelrec.SubfieldID = MACAddress + "‖交换机通讯连接中断预警";
                        modelrec.SubfieldName = "交换机通讯连接中断预警";
                        // A nonzero result from Add is treated as failure and logged with the
                        // message it returned.
                        if (receivewarninglogManager.Add(modelrec, out recErr) != 0)
                        {
                            GS.LogLib.LogWriter.Log.Error(string.Format("插入通讯异常预警记录失败:{0}", recErr));
                        }
                    }
                }
                else if (strArrayReg[strArrayReg.Length - 1].Contains("交换机连接正常"))
                {
                    formPBX_SetStartStopEvent(true, true);
                }
                else if (strArrayReg[strArrayReg.Length - 1].Contains("00 01 53") || strArrayReg[strArrayReg.Length - 1].Contains("00 01 50"))
                {
                    formPBX_SetStartStopEvent(true, true);
                }
                else if ((strArray222[strArray222.Length - ix].Contains("中间件→交换机") || strArray222[strArray222.Length - ix].Contains("中间件→网关") || strArray222[strArray222.Length - ix].Contains("免打扰") || strArray222[strArray222.Length - ix].Contains("网关→中间件") || strArray222[strArray222.Length - ix].Contains("黑名单")) && this.userControlJG1.Enabled)
                {
                    // Lines from PBX, gateway, do-not-disturb or blacklist traffic are handled
                    // only while userControlJG1 is enabled. They are moved out only when the user
                    // lacks the 查看呼叫状态 authority; otherwise they stay in the box.
                    bool qx = authorizedInfo.IsAuthority(AUTHORITYTYPE.查看呼叫状态);
                    if (!qx)
                    {
                        // The move appends the line to rtxPBX and deletes every "line\n"
                        // occurrence from rtb. Setting rtb.Text raises TextChanged again, so this
                        // method re-runs on the shortened text.
                        rtxPBX.Text = rtxPBX.Text + strArray222[strArray222.Length - ix] + "\n";
                        rtb.Text = rtb.Text.Replace(strArray222[strArray222.Length - ix] + "\n", "");
                    }
                }
                else if ((strArray222[strArray222.Length - ix].Contains("中间件→酒管") || strArray222[strArray222.Length - ix].Contains("监听酒管")) && this.userControlJG1.Enabled)
                {
                    rtxJG.Text = rtxJG.Text + strArray222[strArray222.Length - ix] + "\n";
                    // "酒管" is replaced with "客户端" across all of rtxJG's text, not only in the new
                    // line; the edit to rtb below re-enters this handler as well.
                    rtxJG.Text = rtxJG.Text.Replace("酒管", "客户端");
                    rtb.Text = rtb.Text.Replace(strArray222[strArray222.Length - ix] + "\n", "");
                }
                else if (strArray222[strArray222.Length - ix].Contains("处理标准话单并将记录插入到数据库"))
                {
                    // A database-insert line stores a database-communication warning when isTXYC
                    // is "true"; the record is built the same way as the PBX warning above.
                    if (isTXYC == "true")
                    {
                        DateTime x = DateTime.Now;
                        TELSALIA.BillCommon.Models.DataModel.Receivewarninglog modelrec = new TELSALIA.BillCommon.Models.DataModel.Receivewarninglog();

                        modelrec.Receiver = this.strReceiver1 == null ? " " : this.strReceiver1;
                        modelrec.ReceiveEmail = this.strReceiveEmail1;
                        string durationT = CommMethod.GetTime(this.inceptWarningDuration);
                        DateTime durationTime;
                        if (DateTime.TryParse(durationT.Trim(), out durationTime))
                        {
                            modelrec.WarningDuration = durationTime;
                        }
                        modelrec.SendTime = x;
                        modelrec.StopTime = x;
                        modelrec.ExamineUser = "";
                        modelrec.ExamineContent = "";
                        modelrec.IsSend = 0;
                        modelrec.UploadState = 0;
                        modelrec.SubfieldID = this.MACAddress;
                        if (usingPbxAll != null)
                        {
                            modelrec.PBXBrand = usingPbxAll.Brand;
                            modelrec.PBXModel = usingPbxAll.Model;
                        }
                        string recErr = "";

                        modelrec.SubfieldID = MACAddress + "‖数据库通讯连接异常预警";
                        modelrec.SubfieldName = "数据库通讯连接异常预警";
                        if (receivewarninglogManager.Add(modelrec, out recErr) != 0)
                        {
                            GS.LogLib.LogWriter.Log.Error(string.Format("插入通讯异常预警记录失败:{0}", recErr));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GS.LogLib.LogWriter.Log.Error("textchangedALL:" + ex.Message);
            }
        }
        /// <summary>
        /// Menu handler that opens the guide by calling guide().
        /// </summary>
        private void tsmiGuide_Click(object sender, EventArgs e)
        {
            guide();
        }
    }
}
