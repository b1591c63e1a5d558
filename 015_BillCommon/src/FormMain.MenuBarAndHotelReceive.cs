/*
 * Wires the main form's menu commands to their dialogs and runs the link to the hotel system.
 * Depending on configuration it opens a UDP, TCP client, TCP server or serial port channel, turns
 * each received message into PBX commands and sends back any reply. Every network path passes
 * incoming text to ReceiveAll, which either parses a fixed-column check-in, check-out and modify
 * format when _sss is non-empty, or tries the configured parameter handlers in a fixed order. The
 * serial path buffers bytes until a CRLF and hands each complete line to ReceiveMessage, which
 * runs the same handler chain but writes a reply only when a handler asks for it. Channel settings
 * come from the first entry of outputUDPList_New or outputCOMList_New, and the TCP and serial
 * paths open nothing while their list is empty. A background loop refreshes the run-time and
 * bills-per-hour labels, and GetExtState asks a gateway over HTTP whether an extension is idle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.DataModel;
using GS.LogLib.LogWriter;
using Newtonsoft.Json;
using System.Text;
using System.Net.Http;
using WindControl;
using TcpBaseClient_New;
using TcpServer_New;
using ProgramUtil;

namespace BillCommon
{
    /// <summary>
    /// 主界面
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// 查询分机的状态
        /// </summary>
        private string GetExtState(string ext)
        {
            // A positive answer from QueryCallStateMode settles the state at once, and the gateway
            // is never queried. Only the else branch reads the gateway settings and makes the HTTP
            // call.
            if (QueryCallStateMode(ext))
            {
                return "通话";
            }
            else
            {
                // The defaults stay in force when the config value is missing or malformed. An
                // empty LocalIP makes the method report the extension as idle without any network
                // call.
                string LocalIP = "";
                int Port = 0;
                string Auth = "";
                string Pass = "";

                string aa = new AppConfigManager().GetModel("WakePBXConnection");
                if (aa != null && aa.Length > 0 && aa.Contains(","))
                {
                    string[] aaa = aa.Split(',');
                    // Fewer than four fields leaves every default in place, so a value with only
                    // an address and a port is ignored completely.
                    if (aaa.Length >= 4)
                    {
                        LocalIP = aaa[0];
                        if (aaa[1].Length > 0)
                        {
                            // An empty port field leaves Port at 0. A non-numeric field makes
                            // Convert.ToInt32 throw out of this method.
                            Port = Convert.ToInt32(aaa[1]);
                        }
                        Auth = aaa[2];
                        Pass = aaa[3];
                    }
                }
                // With no gateway address configured, an extension that QueryCallStateMode did not
                // flag is treated as idle.
                if (LocalIP.Length <= 0)
                {
                    return "空闲";
                }

                // The result starts pessimistic. Only an IPEXT entry that matches the extension
                // and shows a zero status turns it into idle, so an empty reply or a missing
                // extension reports a call in progress.
                string cc = "通话";
                // The query sends the password from the config. Auth is parsed but is not part of
                // the request.
                string re = GetHttp_Post(string.Format("method=gw.status.get&line_id=1&range=160&pass={0}", Pass), LocalIP, Port);
                if (re.Length > 0)
                {
                    // Takes everything from the first <value> up to the last </value>, then turns
                    // the inner tags into commas so that each value becomes one comma-separated
                    // item for the split below.
                    string bb = re.Substring(re.IndexOf("<value>"), re.LastIndexOf("</value>") - re.IndexOf("<value>")).Replace("<value>", "").Replace("</value>", ",");
                    string[] cccc = bb.Split(',');
                    foreach (string d in cccc)
                    {
                        if (d.Contains("IPEXT"))
                        {
                            string[] aaccc = d.Split('/');
                            // Entries with fewer than eight slash-separated fields are skipped,
                            // which guards the index reads of fields 2 and 5 below.
                            if (aaccc.Length < 8)
                            {
                                continue;
                            }
                            // Field 2 holds the extension and field 5 its status. For example
                            // "a/b/8001/c/d/0/e/f" marks extension 8001 as idle, while any other
                            // field-5 value leaves the result at busy.
                            if (ext == aaccc[2])
                            {
                                if (aaccc[5] == "0")
                                {
                                    return "空闲";
                                }
                            }
                        }
                    }
                }
                return cc;
            }
        }

        /// <summary>
        /// 获取本程序的星期
        /// </summary>
        private string getWeek()
        {
            // DayOfWeek.ToString gives the English enum name, and the switch maps it to the
            // Chinese weekday. The default branch would return the English name unchanged.
            string ReturnStr = DateTime.Now.DayOfWeek.ToString();
            switch (ReturnStr)
            {
                case "Monday":
                    ReturnStr = "星期一";
                    break;
                case "Tuesday":
                    ReturnStr = "星期二";
                    break;
                case "Wednesday":
                    ReturnStr = "星期三";
                    break;
                case "Thursday":
                    ReturnStr = "星期四";
                    break;
                case "Friday":
                    ReturnStr = "星期五";
                    break;
                case "Saturday":
                    ReturnStr = "星期六";
                    break;
                case "Sunday":
                    ReturnStr = "星期日";
                    break;
                default:
                    break;
            }
            return ReturnStr;
        }

        /// <summary>
        /// 监听TCP通讯异常
        /// </summary>
        private void server_ExceptionEvent(Exception obj)
        {
            // Writes the message and the full stack trace to the log, then raises a critical
            // notice on the main form so the listener failure is visible to the operator.
            LogWriter.Log.Error("监听:TCP Server 通讯异常");
            LogWriter.Log.Error(obj, new StackTrace(obj));
            ShowMessageInMainForm.ShowExceptionInMainForm(TELSALIA.BillCommon.BusinessLogic.Common.DisplayLevel.Critical, "监听:TCP Server 通讯异常");
        }

        /// <summary>
        /// TCP客户端连接到本地服务端
        /// </summary>
        private void server_ConnectEvent(string obj)
        {
            // Connections are logged at error level, the same level used for failures, so they
            // show up in the same log stream.
            LogWriter.Log.Error("监听:" + obj + "连接到本地TCPServer");
        }

        /// <summary>
        /// TCP客户端从本地服务端断开
        /// </summary>
        private void server_DisconnectEvent(string obj)
        {

        }

        #region 菜单栏

        /// <summary>
        /// 管理菜单
        /// </summary>
        private void tsmiLogout_Click(object sender, System.EventArgs e)
        {
            // Logging out only locks the UI. The tab control is disabled, the login and logoff
            // buttons swap their enabled state and images, and the shown login name is cleared.
            string returnValue = string.Empty;
            MessageClass.ShowMessages("注销成功");
            tabMain.Enabled = false;
            pbLogin.Enabled = true;
            pbLogoff.Enabled = false;
            pbLogin.Image = global::BillCommon.Properties.Resources.联系我们;
            pbLogoff.Image = global::BillCommon.Properties.Resources.gray;
            tspbInitialize.Visible = false;
            tslLoginName.Text = "";
            // Only the field is cleared here; the method makes no call on the thread object
            // itself.
            if (autoConnectThread != null)
            {
                autoConnectThread = null;
            }

        }

        /// <summary>
        /// 选项菜单
        /// </summary>
        private void 软件设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormSetSoft form = new FormSetSoft();
            // The settings dialog raises SetNameEvent with a new name, and the handler below
            // copies it into the window title. The subscription has to be made before the modal
            // ShowDialog call blocks.
            form.SetNameEvent += new BillCommon.FormSetSoft.SetName(formSetSoft_SetNameEvent);
            form.ShowDialog();
        }
        void formSetSoft_SetNameEvent(string strName)
        {
            // Text is the form's caption, so the new software name appears in the title bar
            // straight away.
            Text = strName;
        }

        /// <summary>
        /// 报表菜单
        /// </summary>
        void 通话超长预警记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each report menu opens its report form modally, so the main form's UI waits until
            // the report is closed.
            BillCommon.Reports.FormCallOutWarning form = new BillCommon.Reports.FormCallOutWarning();
            form.ShowDialog();
        }

        private void tsmiCallOutAuthority_Click(object sender, System.EventArgs e)
        {
            // Opens the outgoing-call authority report as a modal dialog.
            BillCommon.Reports.FormCallOutAuthority form = new BillCommon.Reports.FormCallOutAuthority();
            form.ShowDialog();
        }

        /// <summary>
        /// 系统资源利用记录表
        /// </summary>
        private void tsmiSystemSource_Click()
        {
            // Takes no sender or event arguments, so it cannot be attached directly as a click
            // handler and is only reachable through a direct call.
            BillCommon.Reports.FormSystemSourceRecord form = new BillCommon.Reports.FormSystemSourceRecord();
            form.ShowDialog();
        }

        /// <summary>
        /// 计费管理菜单
        /// </summary>
        private void tsmiBillQuomodo_Click(object sender, EventArgs e)
        {
            // Opens the billing-method dialog modally. Any changes are saved by that form itself.
            BillCommon.ChargeManage.FormBillQuomodo form = new BillCommon.ChargeManage.FormBillQuomodo();
            form.ShowDialog();
        }

        private void pictureBox1_Click_1(object sender, EventArgs e)
        {

        }
        private void toolStripStatusLabel5_Click(object sender, EventArgs e)
        {

        }
        private void toolStripStatusLabel3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 话单统计表
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            BillCommon.Reports.FormEmployeeMonthlyCharge form = new BillCommon.Reports.FormEmployeeMonthlyCharge();
            form.ShowDialog();
        }

        /// <summary>
        /// 话单统计表
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            BillCommon.Reports.FormBranchMonthlyCharge form = new BillCommon.Reports.FormBranchMonthlyCharge();
            form.ShowDialog();
        }

        /// <summary>
        /// 话单管理
        /// </summary>
        private void 话单管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The password dialog receives the current login name from the status label and the
            // PBX list usingPbxAll. Its start/stop callback is handled by
            // formPBX_SetStartStopEvent on this form.
            BillCommon.SystemSet.FormPwdValidate form = new BillCommon.SystemSet.FormPwdValidate(this.tslLoginName.Text, usingPbxAll);
            // The Action<bool, bool> subscription lets the dialog report two flags back to this
            // form before ShowDialog returns.
            form.SetStartStopEvent += new Action<bool, bool>(formPBX_SetStartStopEvent);
            form.ShowDialog();
        }
        #endregion

        #region 程序运行时间
        /// <summary>
        /// Plain wrapper around _runTime, which holds elapsed hours as a double advanced in 0.1
        /// steps by timer1_Tick.
        /// </summary>
        private double runTime
        {
            get { return _runTime; }
            set { _runTime = value; }
        }
        /// <summary>
        /// Plain wrapper around _run, which holds whole elapsed hours and serves as the divisor
        /// base for the bills-per-hour figure.
        /// </summary>
        private int run
        {
            get { return _run; }
            set { _run = value; }
        }
        #endregion

        #region 运行时间及处理话单数

        /// <summary>
        /// Runs as an endless loop, so it must be started on its own thread. Calling it on the UI
        /// thread would freeze the form.
        /// </summary>
        private void timer1_Tick()
        {
            while (true)
            {
                
           
           // 360000 ms is six minutes, a tenth of an hour, which matches the 0.1 added to runTime
           // on each pass.
           Thread.Sleep(360000);
            // Turns off the WinForms cross-thread check so the status labels below can be assigned
            // from this background loop.
            CheckForIllegalCrossThreadCalls = false;
            runTime = runTime + 0.1;
            int dd = 0;
            // run changes only when runTime's text parses as a whole number. For example "2" sets
            // run to 2, while "2.1" fails to parse and leaves run at its previous value.
            if (int.TryParse(runTime.ToString(), out dd))
            {
                run = dd;
            }
            string aa = "软件已运行";
            string bb = "小时";
            // The format places the prefix first, then the hours to one decimal place, then the
            // unit. 12.3 hours shows as 软件已运行:12.3小时.
            tsslRunTime.Text = string.Format("{1}:{0}{2}", runTime.ToString("#0.0"), aa, bb);
            string cc = "每小时处理话单";
            string dd1 = "条";
             // Adding one keeps the divisor nonzero while run is still 0. For example, BillCount
             // 300 with run 2 shows 300 / 3 = 100.
             tsslBillDeal.Text =string.Format("{1}：{0}{2}", BillCount / (run + 1), cc, dd1);
            }
        }
        #endregion

        #region UDP处理机
        /// <summary>
        /// Chooses the hotel-system transport from the ConnectionType setting. Exactly one of the
        /// UDP, TCP client and TCP server branches runs, and any other value opens nothing.
        /// </summary>
        private void DealOutputUDP_New()
        {
            if (CommMethod.GetConfigValue("ConnectionType") == "UDP")
            {
                // The first address of the host is the fallback bind address when the UDPLocalIP
                // setting is missing or unparsable.
                IPAddress LocalIP = Dns.GetHostAddresses(Dns.GetHostName())[0];
                try
                {
                    if (enableUDP)
                    {
                        if (Dns.GetHostAddresses(Dns.GetHostName()) != null)
                        {
                            if (outputUDPList_New.Count > 0)
                            {
                                string LocalIPTemp = CommMethod.GetConfigValue("UDPLocalIP");
                                // IPAddress.TryParse sets LocalIP to null when it fails, which is
                                // why the catch below formats the address with a null-conditional.
                                IPAddress.TryParse(LocalIPTemp, out LocalIP);
                                // When the peer port of the first entry equals the current local
                                // port, the local port switches to 2566. For example Port 5000
                                // with localPort 5000 binds 2566, while Port 6000 keeps localPort
                                // 5000.
                                localPort = outputUDPList_New[0].Port == localPort ? 2566 : localPort;
                                // The three middleware parameters of the first entry are copied
                                // into form fields, and the same copy is made in the TCP and COM
                                // branches.
                                MiddleWareParameter = outputUDPList_New[0].MiddleWareParameter;
                                MiddleRoomStateParameter = outputUDPList_New[0].MiddleRoomStateParameter;
                                MiddleMNBParameter = outputUDPList_New[0].MiddleMNBParameter;
                            }
                            // Binding the UdpClient to this endpoint fixes the local address and
                            // port that the peer must send to. A failure here lands in the catch,
                            // which reports that the server was not found.
                            IPEndPoint remoteUDPendPoints = new IPEndPoint(LocalIP, localPort);
                            client = new UdpClient(remoteUDPendPoints);
                            LogWriter.Log.Error(LocalIP.ToString() + ":" + localPort);
                            // The receive loop runs on a background thread so it does not keep the
                            // process alive after the form closes. It keeps going while enableUDP
                            // is true.
                            Thread thread = new Thread(Receive_New);
                            thread.Name = "UDP Receive_New Thread";
                            thread.IsBackground = true;
                            thread.Start();

                            string vinestr = CommMethod.GetConfigValue("WinetubeIntegrated");

                            // The integration setting must hold "UDP;" followed by a comma list.
                            // Only the text after the first semicolon is used for the second
                            // channel.
                            if (vinestr.Contains("UDP;") && vinestr.Contains(","))
                            {
                                string[] aaa = vinestr.Split(';')[1].Split(',');
                                if (aaa.Length >= 4)
                                {
                                    string LocalIPTemp = aaa[2];
                                    // LocalIP is reused here, so from this point the catch would
                                    // report the second channel's address.
                                    IPAddress.TryParse(LocalIPTemp, out LocalIP);
                                    int vinelocalPort = 0;
                                    int.TryParse(aaa[3], out vinelocalPort);
                                    // remoteIPTwo and remotePortTwo are the fixed reply target of
                                    // ReceiveTwo_New, whatever endpoint a datagram actually came
                                    // from.
                                    remoteIPTwo = aaa[0];
                                    int.TryParse(aaa[1], out remotePortTwo);
                                    IPEndPoint remoteVineEndPoints = new IPEndPoint(LocalIP, vinelocalPort);
                                    clientTwo = new UdpClient(remoteVineEndPoints);
                                    CommunicationOne = CommMethod.GetConfigValue("CommunicationOne");
                                    CommunicationTwo = CommMethod.GetConfigValue("CommunicationTwo");
                                    Thread thread3 = new Thread(ReceiveTwo_New);
                                    thread3.Name = "UDP ReceiveTwo_New Thread";
                                    thread3.IsBackground = true;
                                    thread3.Start();
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    ShowMessageInMainForm.ShowExceptionInMainForm(TELSALIA.BillCommon.BusinessLogic.Common.DisplayLevel.Critical, LocalIP?.ToString() + ":没有找到该服务器，请检查");
                }
            }
            else if (CommMethod.GetConfigValue("ConnectionType") == "TCP Client")
            {
                if (outputUDPList_New.Count > 0)
                {
                    MiddleWareParameter = outputUDPList_New[0].MiddleWareParameter;
                    MiddleRoomStateParameter = outputUDPList_New[0].MiddleRoomStateParameter;
                    MiddleMNBParameter = outputUDPList_New[0].MiddleMNBParameter;
                    tcpClient_New = new TcpBaseClient_New.TcpBaseClient_New();
                    tcpClient_New.ReceiveEvent += new TcpBaseClient_New.TcpBaseClient_New.ReceiveDelegate(client_ReceiveEvent);
                    tcpClient_New.exceptionEvent += new TcpBaseClient_New.TcpBaseClient_New.ExceptionDelegate(client_exceptionEvent);
                    tcpClient_New.ConnectEvent += new TcpBaseClient_New.TcpBaseClient_New.ReceiveDelegate(client_ConnectEvent);
                    tcpClient_New.DisconnectEvent += new TcpBaseClient_New.TcpBaseClient_New.ReceiveDelegate(client_DisconnectEvent);
                    // The client connects to RecordRemoteIP and Port of the first entry using
                    // ASCII encoding. Receiving with a 2048-byte buffer starts only when Init
                    // returns 0.
                    int ch = tcpClient_New.Init(null, outputUDPList_New[0].RecordRemoteIP, outputUDPList_New[0].Port, Encoding.ASCII);
                    if (ch == 0)
                    {
                        tcpClient_New.StartReceive(2048);
                    }
                }
            }
            else if (CommMethod.GetConfigValue("ConnectionType") == "TCP Server")
            {
                if (outputUDPList_New.Count > 0)
                {
                    MiddleWareParameter = outputUDPList_New[0].MiddleWareParameter;
                    MiddleRoomStateParameter = outputUDPList_New[0].MiddleRoomStateParameter;
                    MiddleMNBParameter = outputUDPList_New[0].MiddleMNBParameter;
                    // An empty RecordRemoteIP skips creating the server. When present, it is used
                    // as the local address to listen on rather than as a peer address.
                    if (outputUDPList_New[0].RecordRemoteIP.Length > 0)
                    {
                        //目前最多监听一个IP
                        tcpServer_New = new TcpServer_New.TcpServer_New();
                        tcpServer_New.ReceiveEvent += new TcpServer_New.TcpServer_New.ReceiveDelegate(tcpserver_ReceiveEvent);
                        tcpServer_New.ExceptionEvent += new Action<Exception>(tcpserver_ExceptionEvent);
                        tcpServer_New.ConnectEvent += new Action<TcpClient>(tcpserver_ConnectEvent);
                        tcpServer_New.DisconnectEvent += new Action<string>(tcpserver_DisconnectEvent);
                        IPAddress localIP2;
                        // If the address does not parse, TryParse leaves localIP2 null and that
                        // null is handed to StartListen.
                        IPAddress.TryParse(outputUDPList_New[0].RecordRemoteIP, out localIP2);
                        tcpServer_New.StartListen(localIP2, outputUDPList_New[0].Port);
                    }
                }
            }
        }

        /// <summary>
        /// Client failures are only logged, with message and stack trace. Unlike the listener's
        /// exception handler, nothing is shown on the main form.
        /// </summary>
        private void client_exceptionEvent(Exception ex)
        {
            LogWriter.Log.Error("输出：TCP Client出现异常");
            LogWriter.Log.Error(ex.Message);
            LogWriter.Log.Error(ex, new StackTrace(ex));
        }
        /// <summary>
        /// Connect and disconnect of the output client are logged at error level, so state changes
        /// appear next to failures.
        /// </summary>
        private void client_ConnectEvent(string command)
        {
            LogWriter.Log.Error("输出：TCP Client连接正常");
        }
        private void client_DisconnectEvent(string command)
        {
            LogWriter.Log.Error("输出：TCP Client连接断开");
        }
        /// <summary>
        /// Server-side failures are logged only. Reconnection is left to TcpServer_New.
        /// </summary>
        private void tcpserver_ExceptionEvent(Exception ex)
        {
            LogWriter.Log.Error("输出：TCP Server出现异常");
            LogWriter.Log.Error(ex.Message);
            LogWriter.Log.Error(ex, new StackTrace(ex));
        }
        /// <summary>
        /// RemoteEndPoint of the accepted socket identifies the peer in the log line.
        /// </summary>
        private void tcpserver_ConnectEvent(TcpClient obj)
        {
            LogWriter.Log.Error("输出：" + obj.Client.RemoteEndPoint.ToString() + "成功连接到本地TCPServer");
        }
        private void tcpserver_DisconnectEvent(string obj)
        {
            LogWriter.Log.Error("输出：" + obj + "从本地TCP Server断开");
        }


        /// <summary>
        /// Blocking receive loop for the main UDP channel. Each datagram is acknowledged when _sss
        /// is set, passed to ReceiveAll, answered if a reply was produced, and then logged.
        /// </summary>
        private void Receive_New()
        {
            while (enableUDP)
            {
                try
                {
                    if (client != null)
                    {
                        // Receive blocks until a datagram arrives and writes the sender's address
                        // into remoteEndPoint. Replies still go to the configured endpoint, not to
                        // that sender.
                        Byte[] bytes = client.Receive(ref remoteEndPoint);
                        string receive = encoding.GetString(bytes);

                        #region 去广西要求加入心跳包确认，发06回去
                        // With _sss non-empty, every non-empty datagram is acknowledged with "06"
                        // before it is processed, so the peer gets the acknowledgement even when
                        // the message itself produces no reply.
                        if (_sss.Length > 0)
                        {
                            if (receive.Length > 0)
                            {
                                if (client != null)
                                {
                                    try
                                    {
                                        if (outputUDPList_New.Count > 0)
                                        {
                                            CommMethod.LogWriteFunc("发送数据", "发送:06", "对接酒管日志");
                                            byte[] sendbytes = System.Text.Encoding.Default.GetBytes("06");
                                            // The acknowledgement goes to the first entry's
                                            // RecordRemoteIP and Port. Send errors are swallowed
                                            // so the loop keeps receiving.
                                            client.Send(sendbytes, sendbytes.Length, outputUDPList_New[0].RecordRemoteIP, outputUDPList_New[0].Port);
                                        }
                                    }
                                    catch
                                    { }
                                }
                            }
                        }
                        #endregion

                        string ReturnValue = "";

                        // ReceiveAll always sets ReturnValue, and it leaves it empty when nothing
                        // was handled, which the length check below relies on.
                        ReceiveAll(receive, out ReturnValue);

                        if (client != null && ReturnValue.Length > 0)
                        {
                            try
                            {
                                if (outputUDPList_New.Count > 0)
                                {
                                    byte[] sendbytes = System.Text.Encoding.Default.GetBytes(ReturnValue);
                                    // Replies use the system default encoding, even though the
                                    // datagram was decoded with the encoding field.
                                    client.Send(sendbytes, sendbytes.Length, outputUDPList_New[0].RecordRemoteIP, outputUDPList_New[0].Port);
                                }
                            }
                            catch
                            { }
                        }
                        CommMethod.LogWriteFunc("接收数据", receive, "对接酒管日志");
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in a pass, including one from Receive, is logged, and the loop
                    // goes straight back to waiting while enableUDP stays true.
                    LogWriter.Log.Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// Receive loop for the second UDP channel set up from WinetubeIntegrated. It works like
        /// Receive_New but sends no "06" acknowledgement.
        /// </summary>
        private void ReceiveTwo_New()
        {
            while (enableUDP)
            {
                try
                {
                    if (clientTwo != null)
                    {
                        Byte[] bytes = clientTwo.Receive(ref remoteEndPointTwo);
                        // encodingTwo decodes this channel separately from the main one.
                        string receive = encodingTwo.GetString(bytes);

                        string ReturnValue = "";
                        ReceiveAll(receive, out ReturnValue);

                        // The reply is sent only while outputUDPList_New has entries, even though
                        // its destination comes from remoteIPTwo and remotePortTwo rather than
                        // from that list.
                        if (clientTwo != null && ReturnValue.Length > 0)
                        {
                            try
                            {
                                if (outputUDPList_New.Count > 0)
                                {
                                    byte[] sendbytes = System.Text.Encoding.Default.GetBytes(ReturnValue);
                                    clientTwo.Send(sendbytes, sendbytes.Length, remoteIPTwo, remotePortTwo);
                                }
                            }
                            catch
                            { }
                        }
                        CommMethod.LogWriteFunc("接收数据", receive, "对接酒管日志");
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.Log.Error(ex.Message);
                }
            }
        }


        /// <summary>
        /// Called by TcpBaseClient_New for each received string. Acknowledgement, processing and
        /// reply follow the same order as the UDP loop.
        /// </summary>
        private void client_ReceiveEvent(string command)
        {
            #region 去广西要求加入心跳包确认，发06回去
            if (_sss.Length > 0)
            {
                if (command.Length > 0)
                {
                    try
                    {
                        if (tcpClient_New != null)
                        {
                            // Before each send, receiving is restarted when the client reports it
                            // is not connecting, so the receive side is running before any
                            // outgoing data.
                            if (!tcpClient_New.Connecting)
                            {
                                tcpClient_New.StartReceive(2048);
                            }
                            byte[] sendbytes = System.Text.Encoding.Default.GetBytes("06");
                            tcpClient_New.Send(sendbytes);
                        }
                    }
                    catch
                    { }
                }
            }
            #endregion

            string ReturnValue = "";

            // The received text goes to the shared dispatcher, and any reply it produces is sent
            // back on the same client connection.
            ReceiveAll(command, out ReturnValue);

            try
            {
                if (tcpClient_New != null && ReturnValue.Length > 0)
                {
                    if (!tcpClient_New.Connecting)
                    {
                        tcpClient_New.StartReceive(2048);
                    }
                    byte[] sendbytes = System.Text.Encoding.Default.GetBytes(ReturnValue);
                    tcpClient_New.Send(sendbytes);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Any acknowledgement or reply always goes to ConnectingClients[0], the first connected
        /// client, not to the client parameter that delivered the message.
        /// </summary>
        private void tcpserver_ReceiveEvent(string receive, TcpClient client)
        {
            #region 去广西要求加入心跳包确认，发06回去
            if (_sss.Length > 0)
            {
                if (receive.Length > 0)
                {
                    try
                    {
                        if (tcpServer_New != null)
                        {
                            // With no client connected, both the acknowledgement and the reply are
                            // skipped without error.
                            if (tcpServer_New.ConnectingClients.Length > 0)
                            {
                                tcpServer_New.Send("06", tcpServer_New.ConnectingClients[0]);
                            }
                        }
                    }
                    catch
                    { }
                }
            }
            #endregion

            string ReturnValue = "";

            ReceiveAll(receive, out ReturnValue);

            try
            {
                if (tcpServer_New != null && ReturnValue.Length > 0)
                {
                    if (tcpServer_New.ConnectingClients.Length > 0)
                    {
                        tcpServer_New.Send(ReturnValue, tcpServer_New.ConnectingClients[0]);
                    }
                }
            }
            catch
            { }
        }


        /// <summary>
        /// Shared dispatcher for every network channel. ReturnValue is cleared first, so callers
        /// get an empty string on an early return, when nothing matches, or when an exception is
        /// caught below.
        /// </summary>
        private void ReceiveAll(string getStr, out string ReturnValue)
        {
            ReturnValue = "";
            try
            {
                string ISShow = "false";
                bool blHandleOK = false;
                if (outputUDPList_New != null && outputUDPList_New.Count > 0)
                {
                    #region 广西处理逻辑
                    // A non-empty _sss selects the fixed-column format handled in this block.
                    // Otherwise the configured handler chain in the else branch runs.
                    if (_sss.Length > 0)
                    {
                        if (getStr.Length > 2)
                        {
                            // Input starting with "02" is decoded with CommMethod.UnHex as UTF-8
                            // before parsing, and the log line records the decoded text.
                            if (getStr.Substring(0, 2) == "02")
                            { getStr = CommMethod.UnHex(getStr, "utf-8"); }
                            CommMethod.LogWriteFunc("接收数据", "接收:" + getStr, "对接酒管日志");
                            // The command is picked by which letter appears in the first two
                            // characters, tested in the order A, D, M. A prefix containing both A
                            // and D is therefore treated as a check-in.
                            if (getStr.Substring(0, 2).ToUpper().Contains("A"))
                            {
                                // A check-in needs at least 50 characters. With the letter at
                                // index 0, the guest name read at +12 for 15 characters then ends
                                // well inside the string.
                                if (getStr.Length >= 50)
                                {
                                    // All field offsets are measured from the first occurrence of
                                    // the command letter, so one leading character before it
                                    // shifts every field by one.
                                    int indexLocation = getStr.IndexOf("A");

                                    // The extension is the five characters after the letter with
                                    // spaces removed, then passed through GetDealwithPrefix. For
                                    // example "A 8001" gives "8001" before the prefix step.
                                    string Ext = getStr.Substring(indexLocation + 1, 5).Replace(" ", "");
                                    Ext = GetDealwithPrefix(Ext);

                                    // A '*' anywhere in the first twelve characters drops the
                                    // message with no PBX action and an empty reply.
                                    if (getStr.Substring(0, 12).Contains("*"))
                                    {
                                        return;
                                    }

                                    // The four language characters at +7 are stripped of
                                    // parentheses and spaces and uppercased before getLanguageBM
                                    // maps them.
                                    string lgg = getStr.Substring(indexLocation + 7, 4);
                                    lgg = lgg.Replace("(", "").Replace(")", "").Replace(" ", "").ToUpper();
                                    lgg = getLanguageBM(lgg);
                                    // The guest name is a fixed 15-character field, and only
                                    // trailing padding is trimmed.
                                    string GuestName = getStr.Substring(indexLocation + 12, 15).TrimEnd();

                                    string dtype = "In";

                                    // The PBX key is the extension plus "|In" for a check-in,
                                    // since dtype is always non-empty here.
                                    string aa = Ext;
                                    if (dtype.Length > 0)
                                    {
                                        aa = aa + "|" + dtype;
                                    }

                                    // An empty FJDZ_CheckIn_Wineshop setting skips the PBX call
                                    // entirely. ISDowngrade must also succeed and supply Value
                                    // before SetSendToPBX is tried.
                                    string FJDZ_CheckIn_Wineshop = appConfigManager.GetModel("FJDZ_CheckIn_Wineshop");
                                    string Value = "";
                                    if (upUsingPBX != null && FJDZ_CheckIn_Wineshop.Length > 0 && CommPBXISDowngrade.ISDowngrade(upUsingPBX.Brand, upUsingPBX.Mode, Ext, out Value, FJDZ_CheckIn_Wineshop, "false"))
                                    {
                                        string ErrorStr = "";
                                        if (sendToPBXCommon.SetSendToPBX(true, Value, upUsingPBX, out ErrorStr, FJDZ_CheckIn_Wineshop, false, aa, GuestName, lgg, "In"))
                                        {
                                            // A reply is built only when the PBX command
                                            // succeeded, so a failed check-in produces no reply.
                                            ReturnValue = setReturnStr(Ext, "20 30 31 39 32 49 20");
                                        }
                                    }
                                }
                            }
                            else if (getStr.Substring(0, 2).ToUpper().Contains("D"))//退房
                            {
                                // A check-out needs only six characters: the letter plus the
                                // five-character extension field. For example "D 8001" gives
                                // extension 8001.
                                if (getStr.Length >= 6)
                                {
                                    int indexLocation = getStr.IndexOf("D");

                                    string Ext = getStr.Substring(indexLocation + 1, 5).Replace(" ", "");
                                    Ext = GetDealwithPrefix(Ext);

                                    string dtype = "Out";

                                    string aa = Ext;
                                    if (dtype.Length > 0)
                                    {
                                        aa = aa + "|" + dtype;
                                    }

                                    // Check-out uses its own setting FJDZ_CheckOut_Wineshop and
                                    // sends no guest name or language, only the extension with
                                    // "|Out".
                                    string FJDZ_CheckOut_Wineshop = appConfigManager.GetModel("FJDZ_CheckOut_Wineshop");
                                    string Value = "";
                                    if (upUsingPBX != null && FJDZ_CheckOut_Wineshop.Length > 0 && CommPBXISDowngrade.ISDowngrade(upUsingPBX.Brand, upUsingPBX.Mode, Ext, out Value, FJDZ_CheckOut_Wineshop, "false"))
                                    {
                                        string ErrorStr = "";
                                        if (sendToPBXCommon.SetSendToPBX(true, Value, upUsingPBX, out ErrorStr, FJDZ_CheckOut_Wineshop, false, aa, "", "", "Out"))
                                        {
                                            ReturnValue = setReturnStr(Ext, "20 20 20 20 4F 45");
                                        }
                                    }

                                    return;
                                }
                            }
                            else if (getStr.Substring(0, 2).ToUpper().Contains("M"))
                            {
                                // The modify command needs 50 characters because it reads the
                                // guest-class field at +36 and the single flag at +47.
                                if (getStr.Length >= 50)
                                {
                                    int indexLocation = getStr.IndexOf("M");

                                    string Ext = getStr.Substring(indexLocation + 1, 5).Replace(" ", "");
                                    Ext = GetDealwithPrefix(Ext);

                                    if (getStr.Substring(0, 12).Contains("*"))
                                    {
                                        return;
                                    }

                                    string lgg = getStr.Substring(indexLocation + 7, 4);
                                    lgg = lgg.Replace("(", "").Replace(")", "").Replace(" ", "").ToUpper();
                                    lgg = getLanguageBM(lgg);
                                    string GuestName = getStr.Substring(indexLocation + 12, 15).TrimEnd();
                                    // A name made of a run of zeros is treated as no name and sent
                                    // as an empty string.
                                    if (GuestName.Contains("000000000"))
                                    {
                                        GuestName = "";
                                    }
                                    // The two guest-class characters at +36, without spaces, are
                                    // mapped by getExtensionGradeBM. An empty result is filled
                                    // from the employee record below.
                                    string KHDJ = getStr.Substring(indexLocation + 36, 2).Replace(" ", "");
                                    KHDJ = getExtensionGradeBM(KHDJ);
                                    // One character at +47 decides the do-not-disturb flag further
                                    // down: a space or "0" means false, and anything else means
                                    // true.
                                    string ifShowFreeCall = getStr.Substring(indexLocation + 47, 1);

                                    string aaValue = "";

                                    // Single quotes in the extension are doubled before it goes
                                    // into the filter text, so a quote cannot end the string
                                    // literal early.
                                    List<Employee> employee = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", Ext.Replace("'", "''")));
                                    // Only blanks are filled from the first employee whose
                                    // ExtensionNum matches. Values parsed from the message always
                                    // take priority.
                                    if (employee != null && employee.Count > 0)
                                    {
                                        if (string.IsNullOrEmpty(KHDJ))
                                        {
                                            KHDJ = employee[0].ExtensionGrade;
                                        }
                                        if (string.IsNullOrEmpty(lgg))
                                        {
                                            lgg = employee[0].LanguageType;
                                        }
                                    }

                                    // The PBX call needs a non-empty grade after the fallback. If
                                    // neither the message nor the employee record gives one, the
                                    // command is skipped and no reply is sent.
                                    if (upUsingPBX != null && KHDJ.Length > 0 && CommPBXISDowngrade.ISDowngrade(upUsingPBX.Brand, upUsingPBX.Mode, Ext, out aaValue, KHDJ, "false"))
                                    {
                                        // dtype is empty, so the key is the bare extension without
                                        // a "|In" or "|Out" suffix.
                                        string dtype = "";
                                        string ErrorStr = "";

                                        string aa = Ext;
                                        if (dtype.Length > 0)
                                        {
                                            aa = aa + "|" + dtype;
                                        }

                                        if (sendToPBXCommon.SetSendToPBX(true, aaValue, upUsingPBX, out ErrorStr, KHDJ, false, aa, GuestName, lgg, dtype))
                                        {
                                            bool ifShowFreeCallTemp = true;
                                            // For example a flag of "1" keeps ifShowFreeCallTemp
                                            // true, while " " or "0" sends false to SendNoDisturb.
                                            if (ifShowFreeCall == " " || ifShowFreeCall == "0")
                                            {
                                                ifShowFreeCallTemp = false;
                                            }

                                            // Do-not-disturb is sent only after the grade change
                                            // has succeeded, and the reply follows it.
                                            SendNoDisturbToPBXCommon sendNoObj = new SendNoDisturbToPBXCommon();
                                            sendNoObj.SendNoDisturb(Ext, ifShowFreeCallTemp, "");

                                            ReturnValue = setReturnStr(Ext, "20 30 31 39 32 4D 45");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    else
                    {
                        #region 入住退房
                        // Handlers run in a fixed order: check-in/out (mode 0), extension grade
                        // (mode 1), wake-up, then room change. Each runs only when its parameter
                        // is configured and no earlier handler reported success.
                        string InOutParameter = outputUDPList_New[0].InOutParameter;
                        if (InOutParameter.Length > 0)
                        {
                            // ISShow is ignored on the network paths, so any non-empty ReturnValue
                            // from the last handler that ran is sent back.
                            blHandleOK = HandleReceive_InOut(InOutParameter, getStr, 0, out ISShow, out ReturnValue);
                        }
                        #endregion

                        #region 分机等级
                        string ExtensionGradeParameter = outputUDPList_New[0].ExtensionGradeParameter;
                        if (ExtensionGradeParameter.Length > 0 && !blHandleOK)
                        {
                            // The same check-in/out handler is reused with mode 1 to handle
                            // extension grade messages.
                            blHandleOK = HandleReceive_InOut(ExtensionGradeParameter, getStr, 1, out ISShow, out ReturnValue);
                        }
                        #endregion

                        #region 酒管叫醒
                        string WineTubeWakeParameter = outputUDPList_New[0].WineTubeWakeParameter;
                        if (WineTubeWakeParameter.Length > 0 && !blHandleOK)
                        {
                            // Wake-up requests are tried only after the check-in/out and grade
                            // handlers have declined the message.
                            blHandleOK = HandleReceive_Wake(WineTubeWakeParameter, getStr, out ISShow, out ReturnValue);
                        }
                        #endregion

                        #region 客房换房
                        string ExchangeHousesParameter = outputUDPList_New[0].ExchangeHousesParameter;
                        if (ExchangeHousesParameter.Length > 0 && !blHandleOK)
                        {
                            // Room change is the last handler tried, and its result is what the
                            // caller receives when nothing earlier matched.
                            blHandleOK = HandleExchangeHouses(ExchangeHousesParameter, getStr, out ISShow, out ReturnValue);
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Parsing errors, such as a Substring past the end of the input, are logged here,
                // and ReturnValue stays empty.
                LogWriter.Log.Error("输出(ReceiveAll)：" + ex.Message);
            }
        }
        #endregion

        #region COM处理机
        /// <summary>
        /// Configures and opens the serial port sp from the first entry of outputCOMList_New.
        /// Nothing happens unless enableCOM is set and the list is non-empty.
        /// </summary>
        private void DealOutputCOM_New()
        {
            if (enableCOM)
            {
                
                if (outputCOMList_New.Count > 0)
                {
                    sp.RtsEnable = true;
                    sp.DtrEnable = true;
                    sp.DataReceived += new SerialDataReceivedEventHandler(ReceiveData);
                    sp.PortName = outputCOMList_New[0].COMPort;
                    // Baud rate and data bits are set only when configured, so an empty field
                    // keeps the port's current value. Non-numeric text makes int.Parse throw out
                    // of this method.
                    if (outputCOMList_New[0].COMBaudRate.Length > 0)
                    {
                        sp.BaudRate = int.Parse(outputCOMList_New[0].COMBaudRate);
                    }
                    // GetOpinion's result is parsed as a Parity member name, and Enum.Parse throws
                    // if it is not one. Stop bits below follow the same rule.
                    sp.Parity = (Parity)Enum.Parse(typeof(Parity), GetOpinion(outputCOMList_New[0].COMParity));
                    if (outputCOMList_New[0].COMDataBits.Length > 0)
                    {
                        sp.DataBits = int.Parse(outputCOMList_New[0].COMDataBits);
                    }
                    sp.StopBits = (StopBits)Enum.Parse(typeof(StopBits), GetOpinion(outputCOMList_New[0].COMStopBits));
                    MiddleWareParameter = outputCOMList_New[0].MiddleWareParameter;
                    MiddleRoomStateParameter = outputCOMList_New[0].MiddleRoomStateParameter;
                    MiddleMNBParameter = outputCOMList_New[0].MiddleMNBParameter;
                    // The handshake is matched against the exact display text from configuration.
                    // Any other text leaves the port's current handshake unchanged.
                    switch (outputCOMList_New[0].SerialPortProtocol)
                    {
                        case "Xon/Xoff(握手协议)":
                            sp.Handshake = Handshake.XOnXOff;
                            break;
                        case "RTS(请求/清除)":
                            sp.Handshake = Handshake.RequestToSend;
                            break;
                        case "Xon/RTS(两者)":
                            sp.Handshake = Handshake.RequestToSendXOnXOff;
                            break;
                        default:
                            break;
                    }
                    // Open comes last, so every setting and the DataReceived subscription are in
                    // place before data can arrive.
                    sp.Open();
                }
            }
        }

        /// <summary>
        /// DataReceived is raised on a SerialPort worker thread, not the UI thread. Each call adds
        /// the available bytes to the receive buffer field and dispatches every complete
        /// CRLF-terminated line.
        /// </summary>
        private void ReceiveData(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                Encoding encoding = Encoding.UTF8;
                // Reads exactly the bytes available at this moment. Partial lines wait in receive
                // until a later event completes them.
                Byte[] bytes = new byte[sp.BytesToRead];
                sp.Read(bytes, 0, bytes.Length);
                string str = encoding.GetString(bytes);
                receive += str;
                // Each pass cuts one line, including its CRLF, off the front of the buffer. For
                // example "A1\r\nB2" dispatches "A1\r\n" and leaves "B2" for the next event.
                while (receive.Contains("\r\n"))
                {
                    int indexSplit = receive.IndexOf("\r\n");
                    string lastReceive = string.Empty;
                    lastReceive = receive.Substring(0, indexSplit + "\r\n".Length);
                    ReceiveMessage(lastReceive);
                    // The remainder after the CRLF becomes the new buffer, so a line is never
                    // handled twice.
                    receive = receive.Substring(indexSplit + "\r\n".Length);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Log.Error("COM接收数据错误：" + ex.Message);
            }
        }
        /// <summary>
        /// Serial counterpart of ReceiveAll's handler chain. The order is the same, but each reply
        /// is written to the port only when its handler returned true and set ISShow to "true".
        /// </summary>
        private void ReceiveMessage(string lastReceive)
        {
            CommMethod.LogWriteFunc("接收数据", "接收:" + lastReceive, "对接酒管日志");
            string ISShow = "false";
            string ReturnValue = "";
            bool blHandleOK = false;
            // Nothing is handled when there is no COM entry. The line has already been logged at
            // that point.
            if (outputCOMList_New != null && outputCOMList_New.Count > 0)
            {
                #region 入住退房
                string InOutParameter = outputCOMList_New[0].InOutParameter;
                if (InOutParameter.Length > 0)
                {
                    blHandleOK = HandleReceive_InOut(InOutParameter, lastReceive, 0, out ISShow, out ReturnValue);
                    // A handled message with ISShow other than "true" gets no reply, and it still
                    // stops the later handlers from running.
                    if (blHandleOK && ISShow == "true")
                    {
                        sp.Write(ReturnValue);
                    }
                }
                #endregion
                #region 分机等级
                string ExtensionGradeParameter = outputCOMList_New[0].ExtensionGradeParameter;
                // Grade handling reuses HandleReceive_InOut with mode 1 and is skipped once
                // check-in/out has handled the line.
                if (ExtensionGradeParameter.Length > 0 && !blHandleOK)
                {
                    blHandleOK = HandleReceive_InOut(ExtensionGradeParameter, lastReceive, 1, out ISShow, out ReturnValue);
                    if (blHandleOK && ISShow == "true")
                    {
                        sp.Write(ReturnValue);
                    }
                }
                #endregion
                #region 酒管叫醒
                string WineTubeWakeParameter = outputCOMList_New[0].WineTubeWakeParameter;
                // Wake-up requests run only when the check-in/out and grade handlers did not
                // handle the line.
                if (WineTubeWakeParameter.Length > 0 && !blHandleOK)
                {
                    blHandleOK = HandleReceive_Wake(WineTubeWakeParameter, lastReceive, out ISShow, out ReturnValue);
                    if (blHandleOK && ISShow == "true")
                    {
                        sp.Write(ReturnValue);
                    }
                }
                #endregion
                #region 客房换房
                string ExchangeHousesParameter = outputCOMList_New[0].ExchangeHousesParameter;
                // Room change is the last handler in the chain. A line no handler accepts produces
                // no write to the port.
                if (ExchangeHousesParameter.Length > 0 && !blHandleOK)
                {
                    blHandleOK = HandleExchangeHouses(ExchangeHousesParameter, lastReceive, out ISShow, out ReturnValue);
                    if (blHandleOK && ISShow == "true")
                    {
                        sp.Write(ReturnValue);
                    }
                }
                #endregion
            }
        }
        #endregion
    }
}
