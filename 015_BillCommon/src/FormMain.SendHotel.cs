/*
 * Forwards guest room-state and minibar codes to a hotel management link, handles wake-up call
 * results reported by different phone systems, and relays OM server messages. Codes dialled from
 * an extension are turned into outgoing messages. SendHotel sends them over UDP, a TCP client, a
 * TCP server or a serial port, and reports the outcome on the main form. PBX messages arrive
 * through the static TCP client set up by loadTCPClient, which also starts a 30-second heartbeat
 * thread, or through the SV8100/SV8300 handler. Each parser reduces a message to an extension and
 * a result and passes both to CommonWakeJudge. CommonWakeJudge updates the employee, wake cache
 * and wake record tables, schedules retries and notifies connected clients.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using UDPBase;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.Models.DataModel;
using TELSALIA.BillCommon.BusinessLogic.Common;
using GS.LogLib.LogWriter;
using Timer = System.Threading.Timer;
using TcpBaseClient_New;
using TcpServer_New;

namespace BillCommon
{
    public partial class FormMain : Form
    {
        #region 迅时发送数据转发
        /// <summary>
        /// Splits infos on '*' and compares the first field with the configured room-state code
        /// (YeastarRSNum) and minibar code (YeastarMBNum), which are read again on every call. With
        /// RS code "8", infos "8*3" and ext "1001", arr is ["8","3"], so the room-state branch runs
        /// with state code "3". Input with fewer than two fields, or a first field matching neither
        /// code, sends nothing.
        /// </summary>
        private void YeastarFTMNB(string infos,string ext)
        {
            string rs = CommMethod.GetConfigValue("YeastarRSNum");
            string mb = CommMethod.GetConfigValue("YeastarMBNum");

            string[] arr = infos.Split('*');
            if (arr.Length < 2)
                return;
            if (arr[0] == rs)
            {
                // The raw state code is mapped twice: getJGBMZ maps it for the outgoing message,
                // and getRoomStateName maps it to the name that is stored on the employee and
                // shown on screen.
                string stryeastar = HandleSend_MiddleRoomState(ext, getJGBMZ(arr[1]), ext);

                string stroutMessageOld = getRoomStateName(arr[1]);

                // Only the first employee with this extension is updated, and the update result is
                // ignored. If no employee matches, the message at 50 is still sent.
                List<Employee> employees = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", EscapeSql(ext)));
                if (employees.Count > 0)
                {
                    Employee employee = employees[0];
                    employee.RoomState = stroutMessageOld;
                    string result = "";
                    employeeManager.Update_Wineshop(employee, out result);
                }

                SendHotel(stryeastar, "房态", ext, stroutMessageOld);
            }
            else if (arr[0] == mb)
            {
                // A minibar message needs three fields. For example, "9*101*2" with MB code "9"
                // gives product 101 and quantity 2. The display text at 59 uses these raw fields
                // as they are.
                if (arr.Length < 3)
                    return;

                string strMB = HandleSend_MiddleMNB(ext, arr[1], arr[2], ext);

                SendHotel(strMB, "迷你吧", ext, "商品编码：" + arr[1] + "  商品数量：" + arr[2]);
            }

        }
        #endregion

        #region 公用发送函数
        /// <summary>
        /// Sends strMNB over one transport. When enableUDP is set it takes precedence over
        /// enableCOM, and the ConnectionType setting then picks UDP, TCP Client or TCP Server.
        /// strType, FJHN and strRoomStateName only feed the log and the one-line status collected
        /// in stroutMessageNew. When neither flag is set, nothing is sent or shown.
        /// </summary>
        private void SendHotel(string strMNB, string strType, string FJHN, string strRoomStateName)
        {
            StringBuilder stroutMessageNew = new StringBuilder();
           
            if (enableUDP)
            {
                if (outputUDPList_New.Count > 0)
                {
                    // The UDP and TCP client paths send bytes from Encoding.Default, so those
                    // bytes depend on the runtime's default encoding. The TCP server path at 113
                    // passes the string itself.
                    byte[] a1 = System.Text.Encoding.Default.GetBytes(strMNB);
                    try
                    {
                        if (CommMethod.GetConfigValue("ConnectionType") == "UDP")
                        {
                            if (client != null)
                            {
                                // Only the first entry of outputUDPList_New supplies the target
                                // address and port.
                                client.Send(a1, a1.Length, outputUDPList_New[0].RecordRemoteIP, outputUDPList_New[0].Port);
                                CommMethod.LogWriteFunc("发送数据", "向酒管发送" + strType + "数据:" + strMNB + " 成功", "对接酒管日志");
                            }
                            else
                            {
                                CommMethod.LogWriteFunc("发送数据", "向酒管发送" + strType + "数据:" + strMNB + " 失败", "对接酒管日志");
                            }
                        }
                        else if (CommMethod.GetConfigValue("ConnectionType") == "TCP Client")
                        {
                            if (tcpClient_New != null)
                            {
                                // When the client reports it is not connecting, its receive loop
                                // is started with a 2048-byte buffer before the send.
                                if (!tcpClient_New.Connecting)
                                {
                                    tcpClient_New.StartReceive(2048);
                                }
                                tcpClient_New.Send(a1);
                                CommMethod.LogWriteFunc("发送数据", "向酒管发送" + strType + "数据:" + strMNB + " 成功", "对接酒管日志");
                            }
                            else
                            {
                                CommMethod.LogWriteFunc("发送数据", "向酒管发送" + strType + "数据:" + strMNB + " 失败", "对接酒管日志");
                            }
                        }
                        else if (CommMethod.GetConfigValue("ConnectionType") == "TCP Server")
                        {
                            if (tcpServer_New != null)
                            {
                                // A TCP server sends only to the first connected client; with no
                                // clients nothing is sent and the failure is logged and shown.
                                if (tcpServer_New.ConnectingClients.Length > 0)
                                {
                                    tcpServer_New.Send(strMNB, tcpServer_New.ConnectingClients[0]);
                                    CommMethod.LogWriteFunc("发送数据", "向酒管发送" + strType + "数据:" + strMNB + " 成功", "对接酒管日志");
                                }
                                else
                                {
                                    CommMethod.LogWriteFunc("发送数据", "向酒管发送" + strType + "数据:" + strMNB + " 失败", "对接酒管日志");
                                    // This failure text is written first, so the check at 128
                                    // leaves it in place instead of adding the success line.
                                    stroutMessageNew.AppendFormat("中间件→酒管：{2}：{0}—{1}，发送命令失败，原因：未连接", FJHN, strRoomStateName, strType);
                                }
                            }
                            else
                            {
                                CommMethod.LogWriteFunc("发送数据", "向酒管发送" + strType + "数据:" + strMNB + " 失败", "对接酒管日志");
                            }
                        }

                        // The success line is added only when nothing has been written yet. An
                        // exception jumps past this to the catch, which logs the error but adds no
                        // status, so nothing is shown on screen.
                        if (stroutMessageNew.Length == 0)
                            stroutMessageNew.AppendFormat("中间件→酒管：{2}：{0}—{1}，发送命令成功", FJHN, strRoomStateName, strType);
                    }
                    catch (Exception ex)
                    {
                        CommMethod.LogWriteFunc("发送数据", "向酒管发送" + strType + "数据: 失败 原因：" + ex.Message, "对接酒管日志");
                    }
                }
                else
                {
                    // An empty outputUDPList_New is reported on screen as not connected.
                    stroutMessageNew.AppendFormat("中间件→酒管：{2}：{0}—{1}，发送命令失败，原因：未连接", FJHN, strRoomStateName, strType);
                }
            }
            else if (enableCOM)
            {
                // The serial path needs both a configured COM output entry and a port object. A
                // write failure is only logged, so no status reaches the form.
                if (outputCOMList_New.Count > 0 && sp != null)
                {
                    try
                    {
                        sp.Write(strMNB);
                        stroutMessageNew.AppendFormat("中间件→酒管：{2}：{0}—{1}，发送命令成功", FJHN, strRoomStateName, strType);
                        CommMethod.LogWriteFunc("发送数据", "向酒管发送" + strType + "数据:" + strMNB + " 成功", "对接酒管日志");
                    }
                    catch (Exception ex)
                    {
                        CommMethod.LogWriteFunc("发送数据", "向酒管发送" + strType + "数据:" + strMNB + " 失败原因:" + ex.Message, "对接酒管日志");
                    }
                }
                else
                {
                    stroutMessageNew.AppendFormat("中间件→酒管：{2}：{0}—{1}，发送命令失败，原因：未连接", FJHN, strRoomStateName, strType);
                }
            }

            // Shown only when one of the branches produced a status line.
            if (stroutMessageNew.Length > 0)
            {
                ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.info, stroutMessageNew.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL filter: "O'Neil"
        /// becomes "O''Neil", and null stays null. Every extension or date put into a filter string
        /// in this file goes through it.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Detaches the three handlers this form attached and then disposes the server. When server
        /// is null it does nothing.
        /// </summary>
        public void OMClose()
        {
            if (server != null)
            {
                server.ReceiveEvent -= server_ReceiveEvent;
                server.ExceptionEvent -= server_ExceptionEvent;
                server.ConnectEvent -= server_ConnectEvent;
                server.Dispose();
            }
        }
        /// <summary>
        /// Builds a new static TCP client on each call. PBXConnection is read as a comma-separated
        /// list that must have at least four fields, of which only the first two (host and port)
        /// are used. For example, "host,2000,x,y" gives ip "host" and port 2000. With no comma,
        /// fewer fields or an unparsable port, Init receives "" and/or 0.
        /// </summary>
        public static void loadTCPClient(string TFJPBXMode)
        {
            tcpBaseClient_New = new TcpBaseClient_New.TcpBaseClient_New();
            string appConfig1 = new AppConfigManager().GetModel("PBXConnection");
            string ip = "";
            int port = 0;
            if (appConfig1.Length > 0 && appConfig1.Contains(","))
            {
                string[] appCofigsplit = appConfig1.Split(',');
                if (appCofigsplit.Length >= 4)
                {
                    ip = appCofigsplit[0];
                    int.TryParse(appCofigsplit[1], out port);
                }
            }
            tcpBaseClient_New.exceptionEvent += new TcpBaseClient_New.TcpBaseClient_New.ExceptionDelegate(TcpBaseClient_New_exceptionEvent);
            int result = tcpBaseClient_New.Init(null, ip, port, System.Text.Encoding.UTF8);
            // Init returning 0 counts as success. Only then is the receive handler attached and
            // the receive loop started.
            if (result == 0)
            {
                tcpBaseClient_New.ReceiveEvent += new TcpBaseClient_New.TcpBaseClient_New.ReceiveDelegate(tcpBaseClient_New_ReceiveEvent);
                tcpBaseClient_New.StartReceive(2048);

                // OXO and OXE send the same initial frame; only OXE also logs it. Each heartbeat
                // thread is created once per process because the static thread field is checked
                // for null. A later call to loadTCPClient keeps the running thread, which sends
                // through whatever tcpBaseClient_New points to at that moment.
                if (TFJPBXMode == DateType.OXO.ToString())
                {
                    byte[] da = CommMethod.strToToHexByte("02 40 46 46 46 46 03");
                    tcpBaseClient_New.Send(da);
                    if (AlcatelOXOThread == null)
                    {
                        AlcatelOXOThread = new System.Threading.Thread(AlcatelOXOAuto);
                        AlcatelOXOThread.Name = "Incept Thread";
                        // As a background thread it does not keep the process alive after the
                        // foreground threads end.
                        AlcatelOXOThread.IsBackground = true;
                        AlcatelOXOThread.Start();

                    }
                }
                else if (TFJPBXMode == DateType.OXE.ToString())
                {
                    byte[] da = CommMethod.strToToHexByte("02 40 46 46 46 46 03");
                    tcpBaseClient_New.Send(da);

                    CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送", "发送初始化连接:" + CommMethod.UnHex("02 40 46 46 46 46 03", "utf-8"), upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");

                    if (AlcatelOXEThread == null)
                    {
                        AlcatelOXEThread = new System.Threading.Thread(AlcatelOXEAuto);
                        AlcatelOXEThread.Name = "Incept Thread";
                        AlcatelOXEThread.IsBackground = true;
                        AlcatelOXEThread.Start();

                    }
                }

                LogWriter.Log.Error("Alcatel TCPClient初始化成功");

            }
            else
            {
                LogWriter.Log.Error("Alcatel TCPClient初始化失败");
            }
        }
        private static void TcpBaseClient_New_exceptionEvent(Exception ex)
        {
        }

        /// <summary>
        /// Replies with byte 06, which is logged as the ACK, to every received message before
        /// parsing it. Only messages longer than 10 characters are parsed. The type is character 1.
        /// The extension is characters 1–9 upper-cased, with R, P, W and spaces removed. For
        /// example, "P  1205 W" gives type "P" and extension "1205".
        /// </summary>
        private static void tcpBaseClient_New_ReceiveEvent(string command)
        {
            tcpBaseClient_New.Send(CommMethod.strToToHexByte("06"));
            CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送", "发送回应：ACK", upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");

            if (upUsingPBX==null )
            {
                return;
            }
            try
            {
                CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode + "接收", "接收到:" + command, upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");
            }
            catch
            {
            }
            try
            {
                if (command.Length > 10)
                {
                    string type = command.Substring(1, 1).Replace(" ", "");
                    string ext = command.ToUpper().Substring(1, 9).Replace("R", "").Replace(" ", "").Replace("P", "").Replace("W", "");
                    ext = CommMethod.FilterSpecial(ext);

                    if (type.ToUpper() == "P")
                    {
                        // Only text containing "W" followed by two spaces counts as a wake result.
                        // "W  A" means answered, and "W  P", "W  M" and "W  C" are dropped. Any
                        // other letter leaves the result as unanswered.
                        if (command.ToUpper().Contains("W  "))
                        {
                            string R = "未接";

                            if (command.ToUpper().Contains("W  A"))
                            {
                                R = "已接";
                            }
                            else if (command.ToUpper().Contains("W  P") || command.ToUpper().Contains("W  M") || command.ToUpper().Contains("W  C"))
                            {
                                return; //第三方叫醒有点问题，有时会接受到请求成功的的字段就不再进行处理了
                            }

                            // Characters 27–31 hold the time, and its first four characters are
                            // read as HHmm. "0730x" becomes today's date plus " 07:30:00".
                            // CommonWakeJudge uses this string to match WakeRecord.WakeDate. A
                            // message shorter than 32 characters throws and is logged by the
                            // catch.
                            string time = command.Substring(27, 5);

                            string wakedatetime = System.DateTime.Now.ToString("yyyy-MM-dd") + " " + time.Substring(0, 2) + ":" + time.Substring(2, 2) + ":00";
                            string bbb = "";

                            // Only OXE mode fills bbb. For other modes it stays empty, and
                            // CommonWakeJudge stamps the current time into ReservedFile instead.
                            if (upUsingPBX != null && upUsingPBX.Mode == DateType.OXE.ToString())
                            {
                                bbb = command.Substring(12, 10);
                                // The ten characters are read as MMddxxHHmm: for "0315xx0730" the
                                // result is "<current year>-03-15 07:30:00". The ordering of the
                                // day and month parts must match what WakeRecord.WakeDate
                                // comparisons expect elsewhere.
                                bbb = System.DateTime.Now.ToString("yyyy") + "-" + bbb.Substring(0, 2) + "-" + bbb.Substring(2, 2) + " " + bbb.Substring(6, 2) + ":" + bbb.Substring(8, 2) + ":00";
                            }

                            CommonWakeJudge(ext, R, wakedatetime, bbb);

                        }

                    }
                }
            }
            catch (Exception exc)
            {
                CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode + "接收", "接收到报错信息:" + exc.Message, upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");
            }

        }


        #region SV8100和SV8300
        /// <summary>
        /// Parses wake results from the asynchronous TCP client, using a format chosen by
        /// upUsingPBX.Mode. SV8100 sends one result per message and gets an "06" reply. SV8300 may
        /// pack several results into one message separated by '!', and no reply is sent. Modes
        /// other than these two are ignored.
        /// </summary>
        private void AsyncTcpClient_GetDataEvent(string command)
        {
            if (upUsingPBX.Mode == DateType.SV8100.ToString())
            {
                if (asyncTcpClient != null)
                {
                    asyncTcpClient.Send("06");
                    if (upUsingPBX != null)
                    {
                        CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送", "发送命令:06", upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");
                    }

                }
                if (upUsingPBX == null)
                {
                    return;
                }
                try
                {
                    CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode + "接收", "接收到:" + command, upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");
                }
                catch
                {
                }

                try
                {
                    // SV8100 messages need at least 15 characters. Characters 6–13 hold the
                    // extension, so "  301   " gives "301". "WAK3" means answered and "WAK4"
                    // unanswered; any other message produces no result and no update.
                    if (command.Length >= 15)
                    {
                        string ext = "";
                        ext = command.Substring(6, 8).Replace(" ", "");
                        string stroutMessage = "";

                        if (command.ToUpper().Contains("WAK3"))
                        {
                            stroutMessage = "已接";
                        }
                        else if (command.ToUpper().Contains("WAK4"))
                        {
                            stroutMessage = "未接";
                        }

                        if (stroutMessage.Length > 0)
                        {
                            CommonWakeJudge(ext, stroutMessage);
                        }
                    }
                }
                catch (Exception exc)
                {
                    CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode + "接收", "接收到报错信息:" + exc.Message, upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");
                }
            }
            else if (upUsingPBX.Mode == DateType.SV8300.ToString())
            {
                if (upUsingPBX == null)
                {
                    return;
                }

                try
                {
                    CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode + "接收", "接收到:" + command, upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");
                }
                catch
                {
                }

                try
                {
                    // Each '!'-separated part longer than 16 characters is read from its
                    // characters 6–16: the first six are the extension, and the last is "1" for
                    // answered, with anything else unanswered. For example, "402   xxxx1" gives
                    // extension 402, answered. One message can therefore update several
                    // extensions.
                    if (command.Length >= 20)
                    {
                        string[] commands = command.Split('!');
                        foreach (string varcommand in commands)
                        {
                            string ext = "";
                            if (varcommand.Length > 16)
                            {
                                string varstrtemp = varcommand.Substring(6, 11);
                                ext = varstrtemp.Substring(0, 6);
                                ext = ext.Replace(" ", "");

                                string stroutPBXMessage = "";
                                if (varstrtemp.Substring(varstrtemp.Length - 1, 1) == "1")
                                {
                                    stroutPBXMessage = "已接";
                                }
                                else
                                {
                                    stroutPBXMessage = "未接";
                                }


                                if (stroutPBXMessage.Length > 0)
                                {
                                    CommonWakeJudge(ext, stroutPBXMessage);
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode + "接收", "接收到报错信息:" + exc.Message, upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");
                }

            }
        }

        #endregion
        #region 公用判断叫醒结果
        /// <summary>
        /// Applies a wake result to the first employee with extension Ext; if there is none,
        /// nothing changes. The employee's WakeDate is cleared. A "未接" (unanswered) result is
        /// turned into a retry while the latest cache row still has calls left. The latest pending
        /// wake record is then finalised, and connected clients and DealwithGetWakeResult are told
        /// the outcome. dtime narrows the record lookup to one WakeDate, and bb overrides the
        /// timestamp stored in ReservedFile.
        /// </summary>
        private static void CommonWakeJudge(string Ext, string P, string dtime = "", string bb = "")
        {
            List<Employee> list = new EmployeeManager().GetModelList(string.Format("ExtensionNum='{0}'", EscapeSql(Ext)));
            if (list != null && list.Count > 0)
            {
                string result = "";

                DateTime? quertime;
                var emp = list[0];
                quertime = emp.WakeDate;
                emp.WakeDate = null;

                WakeCacheRecordManager wakeCachManager = new WakeCacheRecordManager();
                if (P == "未接")
                {
                    List<WakeCacheRecord> wakelist = wakeCachManager.GetModelList(string.Format("ExtensionNum='{0}' order by WakeID desc", EscapeSql(Ext)));
                    if (wakelist.Count > 0)
                    {
                        var wake = wakelist[0];
                        if (wake != null)
                        {
                            // A retry is taken only when WakeNum is above 1. For example, WakeNum
                            // 3 with OMJGSJM 300 becomes WakeNum 2, with the next call 300 seconds
                            // from now, state 2, and the same time copied to the employee. With
                            // WakeNum 1 or less the result stays "未接".
                            if (wake.WakeNum > 1)
                            {
                                P = "无应答待重呼";
                                wake.WakeNum = wake.WakeNum - 1;
                                wake.WakeDate = System.DateTime.Now.AddSeconds(OMJGSJM);
                                emp.WakeDate = wake.WakeDate;
                                wake.WakeState = 2;

                                wakeCachManager.Update(wake, out result);
                            }
                        }
                    }
                }
                // Always saved, so the employee ends with either no wake time or the retry time.
                new EmployeeManager().Update_Wineshop(emp, out result);

                WakeRecordManager wakeRecordMag = new WakeRecordManager();
                string strWhere = string.Format("ExtensionNum='{0}' order by WakeRecordID desc", EscapeSql(Ext));
                // When the PBX supplied a time, only the record with exactly that WakeDate string
                // is matched. Otherwise the newest record for the extension is used.
                if (dtime.Length > 0)
                {
                    strWhere = string.Format("ExtensionNum='{0}' and WakeDate='{1}' order by WakeRecordID desc", EscapeSql(Ext), EscapeSql(dtime));
                }

                List<WakeRecord> recordlist = new WakeRecordManager().GetModels(strWhere);
                // Only a record with no result, or still "叫醒中" (waking in progress), is updated. A
                // record that already holds a final result is left as it is, so a repeated message
                // for it changes nothing.
                if (recordlist.Count > 0 && (string.IsNullOrEmpty(recordlist[0].WakeResult) || recordlist[0].WakeResult == "叫醒中"))
                {
                    try
                    {
                        CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode + "接收", "接收到:" + Ext + "叫醒" + P, upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");
                    }
                    catch
                    {
                    }
                    var wakeRecord = recordlist[0];
                    wakeRecord.WakeResult = P;
                    if (bb.Length > 0)
                    {
                        wakeRecord.ReservedFile = bb;
                    }
                    else
                    {
                        wakeRecord.ReservedFile = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    wakeRecordMag.Update(wakeRecord, out result);
                    // A final unanswered result removes the extension's cache rows and pushes
                    // "&Wake&NO&<Ext>|<ReservedFile>" plus CRLF to every connected client of
                    // tcpServer, then reports "false".
                    if (P == "未接")
                    {
                        wakeCachManager.Delete(string.Format(" ExtensionNum='{0}'", EscapeSql(Ext)), out result);

                        if (tcpServer != null)
                        {
                            if (tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                            {
                                foreach (TcpClient c in tcpServer.ConnectingClients)
                                {
                                    if (c != null)
                                    {
                                        CommMethod.LogWriteFunc("发送消息", string.Format("{0}---&Wake&NO&{1}|{2}", c.Client.RemoteEndPoint.ToString().Split(':')[0], Ext, wakeRecord.ReservedFile), "客户端消息日志");
                                        tcpServer.Send("&Wake&NO&" + Ext + "|" + wakeRecord.ReservedFile + "\r\n", c);
                                    }
                                }
                            }
                        }

                        DealwithGetWakeResult(Ext, DateTime.Now, "false");



                    }
                    else if (P == "无应答待重呼")
                    {
                        if (upUsingPBX.Brand != "Yeastar" && upUsingPBX.Brand != "IPPBX")
                        {
                            SetAddWake(Ext);
                        }
                        else
                        {
                            WakeRecord model = new WakeRecord();
                            model.EmployeeName = emp.EmployeeName;
                            model.WakeDate = System.DateTime.Now.AddSeconds(OMJGSJM);
                            model.ExtensionNum = emp.ExtensionNum;
                            model.ReservedFile = "";
                            model.WakeResult = "";
                            string stroutMessage = "";
                            wakeRecordMag.Add(model, out stroutMessage);
                        }
                        DealwithGetWakeResult(Ext, DateTime.Now, "false");
                    }
                    else
                    {
                        // Any other result, such as "已接" (answered), clears the extension's cache
                        // rows and reports "true".
                        wakeCachManager.Delete(string.Format(" ExtensionNum='{0}'", EscapeSql(Ext)), out result);
                        DealwithGetWakeResult(Ext, DateTime.Now, "true");
                    }
                }
            }
        }

        #endregion

        #region Alcatel 心跳
        /// <summary>
        /// Runs forever on its background thread. It sleeps first, so the first heartbeat goes out
        /// 30 seconds after start and then one every 30 seconds while a client exists. An exception
        /// is logged and the loop goes on.
        /// </summary>
        private static void AlcatelOXOAuto()
        {
            while (true)
            {
                try
                {

                    Thread.Sleep(30000);
                    if (tcpBaseClient_New != null)
                    {
                        tcpBaseClient_New.Send(CommMethod.strToToHexByte("02 24 46 46 46 46 03"));
                        CommMethod.LogWriteFunc("Alcatel心跳", "发送:02 24 46 46 46 46 03", "停复机(CheckInOut)控制日志");
                    }
                }
                catch (Exception exc)
                {
                    LogWriter.Log.Error("Alcatel TCPClient(AlcatelOXOAuto):" + (exc.Message));
                }
            }
        }
        /// <summary>
        /// Same 30-second loop as the OXO heartbeat, but each round first sends byte 06 (logged as
        /// ACK) and then the heartbeat frame, logging both in the PBX send/receive log.
        /// </summary>
        private static void AlcatelOXEAuto()
        {
            while (true)
            {
                try
                {
                    Thread.Sleep(30000);
                    if (tcpBaseClient_New != null)
                    {
                        tcpBaseClient_New.Send(CommMethod.strToToHexByte("06"));
                        CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送", "发送心跳：ACK", upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");

                        tcpBaseClient_New.Send(CommMethod.strToToHexByte("02 24 46 46 46 46 03"));
                        CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送", "发送心跳:" + CommMethod.UnHex("02 24 46 46 46 46 03", "utf-8"), upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");
                    }
                }
                catch (Exception exc)
                {
                    LogWriter.Log.Error("Alcatel TCPClient(AlcatelOXEAuto):" + (exc.Message));
                }
            }
        }
        #endregion

        #region OM接口方法
        /// <summary>
        /// Handles each message from the OM server. It first forwards the message to a TCP target
        /// when _OMSendIPOrPort has the form "address,port". It then runs Work, CDR loading when
        /// IsOMCdr is "true", logging and async_getDataEvent. Next it forwards to a UDP target when
        /// the setting has the form "host:port;...". Last, it parses an embedded Event element. A
        /// failed forward is logged and does not stop the later steps.
        /// </summary>
        private void server_ReceiveEvent(string receive)
        {
            try
            {
                if (_OMSendIPOrPort.Contains(","))
                {
                    IPAddress address = null;
                    int port = 0;
                    string[] args = _OMSendIPOrPort.Split(',');
                    // IPAddress.TryParse accepts only a literal address, not a host name, and
                    // fields after the second are ignored. A new connection is opened and closed
                    // for every message.
                    if (IPAddress.TryParse(args[0], out address) && int.TryParse(args[1], out port))
                    {
                        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        socket.Connect(new IPEndPoint(address, port));
                        socket.Send(Encoding.Default.GetBytes(receive));
                        socket.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Log.Error("Socket发送出错：" + ex.Message);
            }

            Work(receive);
            if (IsOMCdr == "true")
            {
                loadOMCDR(receive);
            }
            CommMethod.LogWriteFunc("迅时", receive + "\r\n-----------------------------------------------------------------------------------------", "中间件-迅时接收");

            async_getDataEvent(receive);

            try
            {
                if (uDPBase != null)
                {
                    if (_OMSendIPOrPort.Contains(";"))
                    {
                        // The first ';' segment must contain ':' and a non-empty host. A
                        // non-numeric port makes Convert.ToInt32 throw, which is caught and logged
                        // below.
                        if (_OMSendIPOrPort.Split(';')[0].Contains(":") && !string.IsNullOrEmpty(_OMSendIPOrPort.Split(';')[0].Split(':')[0]))
                        {
                            uDPBase.Send(_OMSendIPOrPort.Split(';')[0].Split(':')[0], Convert.ToInt32(_OMSendIPOrPort.Split(';')[0].Split(':')[1]), receive);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Log.Error("UDP发送出错：" + ex.Message);
            }

            if (receive.ToUpper().Contains("<EVENT") && receive.ToUpper().Contains("</EVENT>"))
            {
                // Takes the text from the first "<EVENT" (any case) up to just before the first
                // "</EVENT>" and appends "</Event>". For example, "<Event
                // attribute=\"BOOTUP\"></Event>" becomes "<Event attribute=\"BOOTUP\"></Event>"
                // again. XML is case-sensitive, so the opening tag must be spelled "<Event" for
                // the parse to succeed.
                string str = receive.Substring(receive.ToUpper().IndexOf("<EVENT"), receive.ToUpper().IndexOf("</EVENT>") - receive.ToUpper().IndexOf("<EVENT"));
                str = str + "</Event>";
                XmlDocument doc = new XmlDocument();
                // With no resolver, LoadXml does not fetch external resources referenced by the
                // text.
                doc.XmlResolver = null;
                try
                {
                    doc.LoadXml(str);
                }
                catch (XmlException ex)
                {
                    LogWriter.Log.Error("Event解析出错：" + ex.Message);
                    // Returning here skips only the event handling, because the forwarding and
                    // processing above have already run.
                    return;
                }
                string attribute = "";

                foreach (XmlNode n in doc.GetElementsByTagName("Event"))
                {
                    // The attribute is read only when the extracted text contains the word
                    // "attribute". Otherwise it stays empty and no branch runs.
                    if (str.Contains("attribute"))
                    {
                        attribute = ((XmlElement)n).GetAttribute("attribute");
                    }

                    // On a BOOTUP event the PBX menus are set again. When IsSIP is "false" a
                    // single SendToWakePBX call is made. Otherwise menu 30 is set, and after 500
                    // ms menu 18 gets the BeepPath file name without its extension ("beep.wav"
                    // gives "beep"). These sleeps pause the thread that raised the receive event.
                    // Errors in this block are swallowed.
                    if (attribute == "BOOTUP")
                    {
                        try
                        {
                            if (IsSIP == "false")
                            {
                                sendToWakePBXCommon.SendToWakePBX("12345", "user_NewMorning", 0, out string result);
                            }
                            else
                            {
                                sendToWakePBXCommon.setmenu("30", "user_blank2");
                                Thread.Sleep(500);
                                string str1 = CommMethod.GetConfigValue("BeepPath"); //声音文件地址及名称
                                if (!string.IsNullOrEmpty(str1))
                                {
                                    string str2 = Path.GetFileNameWithoutExtension(str1);
                                    sendToWakePBXCommon.setmenuIPO("18", str2);
                                }

                                Thread.Sleep(500);
                            }
                        }
                        catch
                        {

                        }

                        // Three more menu settings follow, each after a one-second pause. They sit
                        // outside the try above, so an exception here escapes this handler.
                        if (isTrafficStation) //交管专属
                        {
                            sendToWakePBXCommon.setmenu("2", "");
                            Thread.Sleep(1000);
                            sendToWakePBXCommon.setmenu("3", "user_Busy");
                            Thread.Sleep(1000);
                            sendToWakePBXCommon.setmenu("25", "NewMorning");
                        }

                    }
                }
            }

        }

        #endregion
    }
}
