/*
 * Watches recent call records for repeated calls between one extension and one number, and raises
 * warnings; it also pushes finished billing records into the form's two grids. AntiHarassThread
 * runs an endless polling loop. Every five seconds it queries each enabled warning rule's time
 * window, skips extensions linked to that rule, saves a warning record and broadcasts a message to
 * the connected TCP clients. For outgoing-call rules it can also ask the PBX to downgrade the
 * extension. ShowCallRecord and ShowCallRecord_JF share an expiry check and each prepend a record
 * to a grid capped at 30 rows, while StartTimer starts the PreBufferPool timer.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Timers;
using System.Web.Security;
using System.Data.SqlClient;
using System.Threading;
using System.Net.Sockets;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.DataModel;
using WindControlDataTime;
using System.Net.Mime;
using Renci.SshNet.Messages;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using Telnet;
namespace BillCommon
{
    public partial class FormMain : Form, System.IDisposable
    {

        #region 防骚扰
        /// <summary>
        /// 预警
        /// </summary>
        private void AntiHarassThread()
        {
            string messagee = "";
            // Rules and their linked employees are loaded once, before the loop starts, so rows
            // added or changed in the database later are not seen by this loop.
            List<TELSALIA.BillCommon.Models.DataModel.PhoneWarning> listPW = phoneWarningManager.GetModelList("");
            List<TELSALIA.BillCommon.Models.DataModel.PhoneWarningEmployee> listPWE = phoneWarningEmployeeManager.GetModelList("");
            // listPre keeps, per extension, the highest CallRecordID already warned about for
            // outgoing rules, and listPreIn does the same for incoming rules. Both are keyed only
            // by extension, so all rules of the same direction share them.
            List<Record_List> listPre = new List<Record_List>();
            Record_List oneList = new Record_List();
            List<Record_List> listPreIn = new List<Record_List>();
            Record_List oneListIn = new Record_List();
            while (true)
            {

                // The sleep comes before the work, so the first check runs five seconds after the
                // thread starts and then roughly every five seconds plus the time a pass takes.
                System.Threading.Thread.Sleep(5000);
                // An exception anywhere in a pass abandons the remaining rules for that pass; it
                // is logged below and the loop goes on with the next pass.
                try
                {
                foreach (var item in listPW)
                {
                    // Collects the PhoneWarningEmployee rows whose ID equals this rule's id; any
                    // extension among them is left out of this rule's warnings.
                    List<TELSALIA.BillCommon.Models.DataModel.PhoneWarningEmployee> listPWE2 = listPWE.FindAll(
                        delegate(TELSALIA.BillCommon.Models.DataModel.PhoneWarningEmployee model)
                        {
                            return model.ID == item.id;
                        }
                    );
                    // WarningType 0 with IsStart 1 is an active outgoing rule and WarningType 1
                    // with IsStart 1 an active incoming one; any other combination is ignored.
                    if (item.WarningType == 0 && item.IsStart == 1)//去电
                    {
                        bool isissendpop = false;
                        DateTime datenow = System.DateTime.Now;
                        // Selects calls with CallDirection 1 made after the cutoff (now minus
                        // Intervals minutes), grouped by extension and called number, keeping
                        // groups with at least Times calls. With Intervals 10 and Times 3, an
                        // extension that dialled the same number three times in the last ten
                        // minutes yields a row, while two calls yield none.
                        List<TELSALIA.BillCommon.Models.DataModel.CallRecord> lismmcall = callRecordManager.GetModelList_New("CallDate>'" + datenow.AddMinutes(-item.Intervals).ToString("yyyy-MM-dd HH:mm:ss") + "' AND CallDirection=1 group by ExtensionNum,CallNumber having count(ExtensionNum)>=" + item.Times);
                        if (lismmcall != null && lismmcall.Count > 0)
                        {
                            foreach (var obj in lismmcall)
                            {
                                // Grouped rows for an extension that belongs to this rule's
                                // employee list are skipped entirely.
                                if (obj != null && listPWE2.Find(
                        delegate(TELSALIA.BillCommon.Models.DataModel.PhoneWarningEmployee model)
                        {
                            return model.ExtensionNum == obj.ExtensionNum;
                        }
                    ) == null)
                                {
                                    // The flag is reset for every grouped row so that a warning
                                    // decided for one extension does not carry over to the next.
                                    isissendpop = false;
                                    oneList = listPre.Find(
                                        delegate(Record_List model)
                                        {
                                            return model.ExtensionNum == obj.ExtensionNum;
                                        }
                                    );
                                    if (oneList != null)
                                    {
                                        // A warning fires only when the returned CallRecordID is
                                        // above the one stored last time. For example, with 120
                                        // stored, a later poll that returns 120 again stays
                                        // silent, while a new call that returns 125 warns and
                                        // stores 125.
                                        if (obj.CallRecordID > oneList.Count)
                                        {
                                            isissendpop = true;
                                            oneList.Count = obj.CallRecordID;
                                        }
                                    }
                                    else
                                    {
                                        // The first time an extension turns up it warns at once
                                        // and is remembered with the returned CallRecordID.
                                        oneList = new Record_List();
                                        oneList.ExtensionNum = obj.ExtensionNum;
                                        oneList.Count = obj.CallRecordID;
                                        isissendpop = true;
                                        listPre.Add(oneList);
                                    }
                                    if (isissendpop)
                                    {
                                        TELSALIA.BillCommon.Models.DataModel.PhoneWarningRecord p2 = new TELSALIA.BillCommon.Models.DataModel.PhoneWarningRecord();
                                        p2.YJDate = System.DateTime.Now;
                                        p2.ExtensionNum = obj.ExtensionNum;
                                        // YJCS joins a text for each enabled action in a fixed
                                        // order: billing-client popup, console popup, then
                                        // downgrade to internal level.
                                        p2.YJCS = (item.JFPopup == 1 ? "计费客户端预警弹屏提示" : "") + (item.HWTPopup == 1 ? ",话务台客户端预警弹屏提示" : "") + (item.FJDegrade == 1 ? ",分机外呼权限降为内线等级" : "");
                                        p2.WarningType = 0;
                                        // The warning record is saved before any client is
                                        // notified; messagee receives the manager's output message
                                        // and is not checked here.
                                        phoneWarningRecordManager.Add(p2, out messagee);
                                        if (item.JFPopup == 1 || item.HWTPopup == 1)//预警提示
                                        {
                                            // The message is sent to every connected client
                                            // whenever either popup flag is set. Its format is
                                            // "&FZPWarning&" followed by the extension, interval
                                            // and count, for example "&FZPWarning&8001,10,3" plus
                                            // CRLF.
                                            if (tcpServer != null && tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                                            {
                                                foreach (var c in tcpServer.ConnectingClients)
                                                {
                                                    // Each client has its own try block, so a failed log
                                                    // or send for one client does not stop the others;
                                                    // the log keeps only the endpoint text before its
                                                    // first colon.
                                                    try
                                                    {
                                                    TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.LogWriteFunc("发送消息", c.Client.RemoteEndPoint.ToString().Split(new char[] { ':' })[0] + "---" + "&FZPWarning&" + obj.ExtensionNum + "," + item.Intervals.ToString() + "," + item.Times.ToString(), "客户端消息日志");
                                                    tcpServer.Send("&FZPWarning&" + obj.ExtensionNum + "," + item.Intervals.ToString() + "," + item.Times.ToString() + "\r\n", c);
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                        if (item.FJDegrade == 1)
                                        {
                                            // The downgrade runs only when a PBX is configured.
                                            // ISDowngrade returns a flag and message for the PBX
                                            // brand and mode, and SetSendToPBX receives them
                                            // together with the extension and the internal-line
                                            // level.
                                            if (upUsingPBX != null)
                                            {
                                                string returnMessage = "";
                                                Boolean resstr = TELSALIA.BillCommon.BusinessLogic.Common.CommPBXISDowngrade.ISDowngrade(upUsingPBX.Brand, upUsingPBX.Mode,
                                                    obj.ExtensionNum, out returnMessage, "内线", "false");
                                                sendToPBXCommon.SetSendToPBX(resstr, returnMessage, upUsingPBX, out messagee, "内线", false,
                                                              obj.ExtensionNum, "", "", "", "", null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (item.WarningType == 1 && item.IsStart == 1)//来电
                    {
                        // Mirrors the outgoing branch, with CallDirection 2, its own memory
                        // listPreIn, the "&FSRWarning&" message prefix and no downgrade step.
                        bool isissendpop = false;
                        DateTime datenow = System.DateTime.Now;
                        List<TELSALIA.BillCommon.Models.DataModel.CallRecord> lismmcall = callRecordManager.GetModelList_New("CallDate>'" + datenow.AddMinutes(-item.Intervals).ToString("yyyy-MM-dd HH:mm:ss") + "' AND CallDirection=2 group by ExtensionNum,CallNumber having count(ExtensionNum)>=" + item.Times);
                        if (lismmcall != null && lismmcall.Count > 0)
                        {
                            foreach (var obj in lismmcall)
                            {
                                if (obj != null && listPWE2.Find(
                        delegate(TELSALIA.BillCommon.Models.DataModel.PhoneWarningEmployee model)
                        {
                            return model.ExtensionNum == obj.ExtensionNum;
                        }
                    ) == null)
                                {
                                    // The flag is reset for every grouped row so that a warning
                                    // decided for one extension does not carry over to the next.
                                    isissendpop = false;
                                    oneListIn = listPreIn.Find(
                                        delegate(Record_List model)
                                        {
                                            return model.ExtensionNum == obj.ExtensionNum;
                                        }
                                    );
                                    if (oneListIn != null)
                                    {
                                        // As in the outgoing branch, the extension warns again
                                        // only after a CallRecordID higher than the stored one
                                        // arrives.
                                        if (obj.CallRecordID > oneListIn.Count)
                                        {
                                            isissendpop = true;
                                            oneListIn.Count = obj.CallRecordID;
                                        }
                                    }
                                    else
                                    {
                                        oneListIn = new Record_List();
                                        oneListIn.ExtensionNum = obj.ExtensionNum;
                                        oneListIn.Count = obj.CallRecordID;
                                        isissendpop = true;
                                        listPreIn.Add(oneListIn);
                                    }
                                    if (isissendpop)
                                    {
                                        TELSALIA.BillCommon.Models.DataModel.PhoneWarningRecord p2 = new TELSALIA.BillCommon.Models.DataModel.PhoneWarningRecord();
                                        p2.YJDate = System.DateTime.Now;
                                        p2.ExtensionNum = obj.ExtensionNum;
                                        // YJCS lists only the two popup actions, because incoming
                                        // rules have no downgrade action.
                                        p2.YJCS = (item.JFPopup == 1 ? "计费客户端预警弹屏提示" : "") + (item.HWTPopup == 1 ? ",话务台客户端预警弹屏提示" : "");
                                        p2.WarningType = 1;
                                        phoneWarningRecordManager.Add(p2, out messagee);
                                        //预警提示
                                        if (item.JFPopup == 1 || item.HWTPopup == 1)
                                        {
                                            if (tcpServer != null && tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                                            {
                                                foreach (var c in tcpServer.ConnectingClients)
                                                {
                                                    try
                                                    {
                                                    TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.LogWriteFunc("发送消息", c.Client.RemoteEndPoint.ToString().Split(new char[] { ':' })[0] + "---" + "&FSRWarning&" + obj.ExtensionNum + "," + item.Intervals.ToString() + "," + item.Times.ToString(), "客户端消息日志");
                                                    tcpServer.Send("&FSRWarning&" + obj.ExtensionNum + "," + item.Intervals.ToString() + "," + item.Times.ToString() + "\r\n", c);
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged, and the next pass starts after the
                    // usual sleep.
                    TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.LogWriteFunc("预警异常", ex.Message, "客户端消息日志");
                }
            }
        }
        #endregion
        #region 计费完成，界面通知处理
        /// <summary>
        /// Shows a finished call record as the newest row of dgvRecord, after the same expiry check
        /// used by ShowCallRecord_JF.
        /// </summary>
        public void ShowCallRecord(CallRecord obj)
        {
            try
            {
                // Trips when either Program.dtNowMaturity or the system clock has reached
                // Program.dtMaturity.
                if (Program.dtNowMaturity >= Program.dtMaturity || System.DateTime.Now >= Program.dtMaturity)
                {
                    TELSALIA.BillCommon.BusinessLogic.Common.RegistryHelper RegistryHelper = new TELSALIA.BillCommon.BusinessLogic.Common.RegistryHelper();
                    // Writes the time one minute before now, formatted to the minute, into the
                    // JFValue registry value under the local-machine key.
                    RegistryHelper.SetRegistryData(Microsoft.Win32.Registry.LocalMachine,
                                            "SOFTWARE\\SoftReceiver\\Params\\SoftValue",
                                            "JFValue", (System.DateTime.Now.AddMinutes(-1)).ToString("yyyy-MM-dd HH:mm"));
                    // Only the trial version sets sss to 1 and closes the form; other versions go
                    // on to show the record.
                    if (this.VersionCode == "试用版")
                    {
                        sss = 1;
                        this.Close();
                    }
                }
                // Inserts one empty row at index 0 so the newest record is always on top. Cell
                // indexes 0 to 12 must match the grid's column order.
                this.dgvRecord.Rows.Insert(0, 1);
                this.dgvRecord.Rows[0].Cells[0].Value = obj.ExtensionNum;
                this.dgvRecord.Rows[0].Cells[1].Value = obj.EmployeeName;
                this.dgvRecord.Rows[0].Cells[2].Value = obj.DepartmentName;
                this.dgvRecord.Rows[0].Cells[3].Value = obj.CallDate;
                this.dgvRecord.Rows[0].Cells[4].Value = obj.StartTime;
                this.dgvRecord.Rows[0].Cells[5].Value = obj.CallDuration;
                this.dgvRecord.Rows[0].Cells[6].Value = obj.TrunkNum;
                this.dgvRecord.Rows[0].Cells[7].Value = obj.CallDirection;
                this.dgvRecord.Rows[0].Cells[8].Value = obj.CallNumber;
                this.dgvRecord.Rows[0].Cells[9].Value = obj.Area;
                this.dgvRecord.Rows[0].Cells[10].Value = obj.AreaName;
                this.dgvRecord.Rows[0].Cells[11].Value = obj.TelephoneTrafficType;
                // Charge is shown with three decimals, so 1.5 becomes "1.500".
                this.dgvRecord.Rows[0].Cells[12].Value = obj.Charge.ToString("#0.000");
                // After the insert the grid holds at most 31 rows, and removing index 30 drops the
                // oldest one, keeping the list at 30.
                if (this.dgvRecord.Rows.Count > 30)
                {
                    this.dgvRecord.Rows.RemoveAt(30);
                }
            }
            catch (Exception)
            {
                // The bare throw passes the exception to the caller with its original stack trace.
                throw;
            }
        }
        #endregion
        #region 计费完成,清理缓存,处理预警等逻辑
        /// <summary>
        /// 计费完成,清理缓存,处理预警等逻辑
        /// </summary>
        /// <param name="obj"></param>
        public void ShowCallRecord_JF(CallRecord obj)
        {
            // Also called when billing finishes, but works on dgvJF, and before showing the row it
            // clears pending entries in dicOMMM when RecordMatch is "NO".
            try
            {
                // Same expiry handling as in ShowCallRecord: the registry value is set to one
                // minute before now, and only the trial version closes the form.
                if (Program.dtNowMaturity >= Program.dtMaturity || System.DateTime.Now >= Program.dtMaturity)
                {
                    TELSALIA.BillCommon.BusinessLogic.Common.RegistryHelper RegistryHelper = new TELSALIA.BillCommon.BusinessLogic.Common.RegistryHelper();
                    RegistryHelper.SetRegistryData(Microsoft.Win32.Registry.LocalMachine,
                                            "SOFTWARE\\SoftReceiver\\Params\\SoftValue",
                                            "JFValue", (System.DateTime.Now.AddMinutes(-1)).ToString("yyyy-MM-dd HH:mm"));
                    if (this.VersionCode == "试用版")
                    {
                        sss = 1;
                        this.Close();
                    }
                }
                // The dicOMMM cleanup runs only when RecordMatch is exactly "NO"; any other value
                // goes straight to the grid update.
                if (this.RecordMatch == "NO")
                {
                    
                    #region 网上比对中网应答去电，清计费缓存
                    // Both the extension and the called number are tried as keys. A matching entry
                    // is hung up with "visitor" and then removed, so the same entry is never hung
                    // up twice.
                    if (dicOMMM.ContainsKey(obj.ExtensionNum))
                    {
                        sendToWakePBXCommon.HangUp(dicOMMM[obj.ExtensionNum],"visitor",null,"1");
                        dicOMMM.Remove(obj.ExtensionNum);
                    }
                    if (dicOMMM.ContainsKey(obj.CallNumber))
                    {
                        sendToWakePBXCommon.HangUp(dicOMMM[obj.CallNumber], "visitor", null, "1");
                        dicOMMM.Remove(obj.CallNumber);
                    }
                    #endregion
                }
                // Fills dgvJF exactly like dgvRecord: newest row at the top, cells 0 to 12 in the
                // same column order, and Charge shown with three decimals.
                this.dgvJF.Rows.Insert(0, 1);
                this.dgvJF.Rows[0].Cells[0].Value = obj.ExtensionNum;
                this.dgvJF.Rows[0].Cells[1].Value = obj.EmployeeName;
                this.dgvJF.Rows[0].Cells[2].Value = obj.DepartmentName;
                this.dgvJF.Rows[0].Cells[3].Value = obj.CallDate;
                this.dgvJF.Rows[0].Cells[4].Value = obj.StartTime;
                this.dgvJF.Rows[0].Cells[5].Value = obj.CallDuration;
                this.dgvJF.Rows[0].Cells[6].Value = obj.TrunkNum;
                this.dgvJF.Rows[0].Cells[7].Value = obj.CallDirection;
                this.dgvJF.Rows[0].Cells[8].Value = obj.CallNumber;
                this.dgvJF.Rows[0].Cells[9].Value = obj.Area;
                this.dgvJF.Rows[0].Cells[10].Value = obj.AreaName;
                this.dgvJF.Rows[0].Cells[11].Value = obj.TelephoneTrafficType;
                this.dgvJF.Rows[0].Cells[12].Value = obj.Charge.ToString("#0.000");
                    // Removing index 30 after the insert keeps dgvJF at 30 rows by dropping the
                    // oldest one.
                    if (this.dgvJF.Rows.Count > 30)
                    {
                        this.dgvJF.Rows.RemoveAt(30);
                    }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Creates a System.Threading.Timer that calls PreBufferPool at once and then every 300 ms,
        /// passing obj as state. Its callbacks run on thread-pool threads and can overlap if one
        /// run takes longer than 300 ms, and the field keeps the timer referenced.
        /// </summary>
        private void StartTimer(object obj)
        {
            timerPreBufferPool = new System.Threading.Timer(PreBufferPool, obj, 0, 300);
            return;
        }
    }
}
