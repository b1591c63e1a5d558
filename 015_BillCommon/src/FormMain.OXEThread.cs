/*
 * Runs the main form's background work. An hourly loop pulls hotel reservations from a paged HTTP
 * API and pushes check-in and check-out commands to the phone system for each matching extension.
 * A once-a-minute loop advances an expiry clock kept in the registry, prunes stale call states,
 * hands batches of call records and recordings to an FTP upload thread, and sends queued wake-ups.
 * A third loop applies time-windowed group membership. Event handlers feed TAPI, HTTP, UDP and
 * call-status notifications into shared collections (dicCall, dicR11ExtOuterID, _callStateModels)
 * or out to connected TCP clients.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows.Forms;

using JulMar.Tapi3;

using Microsoft.Win32;
using GS.Common;
using TELSALIA.BillCommon.BusinessLogic.BLL.AcctManage;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.DataModel;
using TELSALIA.BillCommon.BusinessLogic.BLL;

using TELSALIA.BillCommon.Models.CustomModel;

using PBXCommon;
using NAudio.CoreAudioApi;
using NAudio.Wave;
using System.Threading;
using System.Text;
using Renci.SshNet;
using ProgramUtil;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OneXAdapterSample;

using System.ServiceModel;
using Telnet;
using GS.LogLib;
using System.Net.Http;

namespace BillCommon
{
    public partial class FormMain : Form
    {
        // Rooms listed on any page of the current hourly sync, and whether any page failed.
        private HashSet<string> _oxeListedRooms = new HashSet<string>();
        /// <summary>
        /// Set by any page that deserializes to null or throws. While true, it blocks the
        /// end-of-sync check-out sweep in OXEPageCommon.
        /// </summary>
        private bool _oxePageFailed;

        /// <summary>
        /// Loops for the life of the thread once the config is valid. On a whole hour it resets the
        /// shared sync state, runs page 1 to learn the total count, then runs pages 2..n in order.
        /// The order matters because the final sweep runs on the last page and relies on the rooms
        /// gathered by all earlier pages.
        /// </summary>
        private void OXEThread()
        {
            string tempOXE = CommMethod.GetConfigValue("OXEAPI");


            string[] oxe = tempOXE.Split(',');
            // The OXEAPI value is comma-separated with at least five fields. Index 0 is the
            // address and indexes 2 to 4 are hotel code, user and password; index 1 is not read.
            // If the value is shorter than 10 characters or has fewer than five fields, the method
            // returns and no sync ever runs.
            if (tempOXE.Length < 10 || oxe.Length < 5)
            {
                return;

            }

            EmployeeManager employeeManager_OXE = new EmployeeManager();
            AppConfigManager appConfigManager = new AppConfigManager();

            string webAddr = oxe[0];
            string HotelCode = oxe[2];
            string UserName = oxe[3];
            string Password = oxe[4];

            Reservations _reservations;


            // 入住值班
            string FJDZ_CheckIn_Wineshop = appConfigManager.GetModel("FJDZ_CheckIn_Wineshop");
            // 退房值班
            string FTDZ_ChcekOut_Wineshop = appConfigManager.GetModel("FTDZ_ChcekOut_Wineshop");

            // 获取有预订房间第1页

            int pageNumber = 1;
            // The total reservation count as reported by page 1. It drives how many further pages
            // are fetched.
            int all = 0;

            int pageall = 1;

            // Holds "00:00" through "23:00". The loop checks the current "HH:mm" against this list
            // and sleeps a full minute between checks, so any hour triggers at most one sync.
            List<string> times = new List<string>();

            // 每小时整点同步一次
            for (int i = 0; i < 24; i++)
            {
                if (i < 10)
                {
                    times.Add("0" + i.ToString() + ":00");
                }
                else
                {
                    times.Add(i.ToString() + ":00");
                }
            }

            while (true)
            {
                if (times.Contains(DateTime.Now.ToString("HH:mm")))
                {
                    _reservations = new Reservations();
                    pageNumber = 1;
                    // Both are cleared before page 1 so that the last page's sweep sees only rooms
                    // and failures from this sync.
                    _oxeListedRooms.Clear();
                    _oxePageFailed = false;

                    all = OXEPageCommon(employeeManager_OXE, webAddr, HotelCode, UserName, Password, _reservations, FJDZ_CheckIn_Wineshop, FTDZ_ChcekOut_Wineshop, pageNumber);
                    LogWriter.Log.Error("count:" + all.ToString());
                    // Assumes 50 reservations per page. For example, all=120 gives 2, and the
                    // remainder of 20 adds 1, making 3 pages. all=50 gives 1 page. all=30 gives 0,
                    // which is not greater than 1, so no further pages are fetched.
                    pageall = all / 50;
                    if (all > 50 && all % 50 > 0)
                    {
                        pageall += 1;
                    }

                    LogWriter.Log.Error("allPage:" + pageall.ToString());


                    if (pageall > pageNumber)
                    {

                        // Page 1 has already been processed above, so the remaining pages start at
                        // 2.
                        pageNumber = 2;

                        for (int i = pageNumber; i <= pageall; i++)
                        {
                            _reservations = new Reservations();
                            OXEPageCommon(employeeManager_OXE, webAddr, HotelCode, UserName, Password, _reservations, FJDZ_CheckIn_Wineshop, FTDZ_ChcekOut_Wineshop, i);
                        }



                    }



                }

                Thread.Sleep(1000 * 60);
            }


        }

        /// <summary>
        /// 单页OXE公共方法
        /// </summary>
        /// <param name="employeeManager_OXE"></param>
        /// <param name="webAddr"></param>
        /// <param name="HotelCode"></param>
        /// <param name="UserName"></param>
        /// <param name="Password"></param>
        /// <param name="_reservations"></param>
        /// <param name="FJDZ_CheckIn_Wineshop"></param>
        /// <param name="FTDZ_ChcekOut_Wineshop"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        private int OXEPageCommon(EmployeeManager employeeManager_OXE, string webAddr, string HotelCode, string UserName, string Password, Reservations _reservations, string FJDZ_CheckIn_Wineshop, string FTDZ_ChcekOut_Wineshop, int page)
        {
            // Fetches one page, records its room numbers, and applies each employee extension's
            // reservation status through OXESPCommon. It returns the API's total count. On a null
            // response or any exception it returns 0 and marks the sync as failed.
            try
            {
                int q = 0;

                string ret = HttpHelper.PostRequest(webAddr, HotelCode, UserName, Password, page);
                OXEJSON oxeJSON = JsonConvert.DeserializeObject<OXEJSON>(ret);

                if (oxeJSON == null)
                {
                    _oxePageFailed = true;
                    return 0;
                }

                // Read with an empty filter. The same list drives both the per-page matching and,
                // read again, the final sweep.
                List<Employee> emLList = employeeManager_OXE.GetModelList("");

                if (oxeJSON.reservations != null)
                {
                    foreach (var r in oxeJSON.reservations)
                    {
                        // Rooms are recorded before matching, so the final sweep spares every
                        // listed room even when no employee extension matched it.
                        _oxeListedRooms.Add(r.roomNumber);
                    }
                }

                foreach (var item in emLList)
                {
                    if (oxeJSON.reservations != null)
                    {
                        // Takes the first reservation whose roomNumber equals the extension, or
                        // null. This overwrites the parameter, so the Reservations object passed
                        // in by the caller is never read.
                        _reservations = oxeJSON.reservations.Find(r => r.roomNumber == item.ExtensionNum);


                        if (_reservations != null)
                        {
                            q += 1;

                            // For a check-in where the extension is already marked "入住",
                            // CheckInOut is blank and sendstr is just the extension. Otherwise
                            // "In" is sent along with the group number and arrival date.
                            if (_reservations.status == "Check-In")
                            {
                                if (item.ReservedFile == "入住")
                                {
                                    OXESPCommon(item.ExtensionNum, FJDZ_CheckIn_Wineshop, _reservations.guestName, _reservations.language, "", "");
                                }
                                else
                                {

                                    OXESPCommon(item.ExtensionNum, FJDZ_CheckIn_Wineshop, _reservations.guestName, _reservations.language, "In", _reservations.groupNumber, _reservations.arrivalDate);
                                }

                                continue;
                            }
                            else if (_reservations.status == "Check-Out")
                            {
                                if (item.ReservedFile == "入住")
                                {
                                    // The extension number is passed as the guest-name argument,
                                    // with the departure date. A check-out for an extension not
                                    // marked "入住" falls through to the check below, which does not
                                    // match either.
                                    OXESPCommon(item.ExtensionNum, FTDZ_ChcekOut_Wineshop, item.ExtensionNum, _reservations.language, "Out", "", _reservations.departureDate);
                                    continue;
                                }


                            }

                        }

                    }

                    // Any extension marked "入住" whose reservation on this page isn't a check-in
                    // is sent a check-out dated now. Rooms listed on no page are handled after the
                    // last page.
                    if (item.ReservedFile == "入住" && oxeJSON.reservations != null && _reservations != null)
                    {
                        OXESPCommon(item.ExtensionNum, FTDZ_ChcekOut_Wineshop, item.ExtensionNum, "", "Out", "", DateTime.Now);
                    }


                }



                // Once the last page is done, extensions marked "入住" that no page of this sync
                // listed are sent a check-out dated now, unless a page failed.
                int pageCount = oxeJSON.count / 50;
                // Uses the same 50-per-page arithmetic as OXEThread, applied to this page's count.
                // For example, count 120 gives pageCount 3, so only page 3 sweeps. A count of 50
                // or less gives 0 or 1, so page 1 sweeps.
                if (oxeJSON.count > 50 && oxeJSON.count % 50 > 0)
                {
                    pageCount += 1;
                }
                // A failed page may have held rooms that were never added to _oxeListedRooms.
                // Skipping the sweep in that case avoids sending check-outs for rooms that may
                // still be occupied.
                if (page >= pageCount && !_oxePageFailed)
                {
                    foreach (var item in employeeManager_OXE.GetModelList(""))
                    {
                        if (item.ReservedFile == "入住" && !_oxeListedRooms.Contains(item.ExtensionNum))
                        {
                            OXESPCommon(item.ExtensionNum, FTDZ_ChcekOut_Wineshop, item.ExtensionNum, "", "Out", "", DateTime.Now);
                        }
                    }
                }

                // q counts extensions whose room matched a reservation on this page, not the
                // commands actually sent.
                LogWriter.Log.Error("第：" + page.ToString() + "页，同步成功：" + q.ToString() + "条");

                // This is the server-reported total across all pages. OXEThread uses it only from
                // page 1.
                return oxeJSON.count;

            }
            catch
            {
                _oxePageFailed = true;
                return 0;
            }


        }


        /// <summary>
        /// Maps the language, then builds "ext" or "ext|In"/"ext|Out". It sends only when a PBX is
        /// in use and ISDowngrade returns true, forwarding the oldExt that ISDowngrade outputs. It
        /// returns false when no PBX is set or ISDowngrade declines; otherwise it returns
        /// SetSendToPBX's result.
        /// </summary>
        private bool OXESPCommon(string ext, string extensionGrade, string KRXM, string Language, string CheckInOut = "", string TeamNumber = "", DateTime? Date = null)
        {
            Language = GetOXElanguage(Language);

            string sendstr = ext;
            if (CheckInOut.Length > 0)
            {
                sendstr = sendstr + "|" + CheckInOut;
            }


            string oldExt = "";
            if (upUsingPBX != null && CommPBXISDowngrade.ISDowngrade(upUsingPBX.Brand, upUsingPBX.Mode, ext, out oldExt, extensionGrade, "false"))
            {
                string msg = "";

                return sendToPBXCommon.SetSendToPBX(true, oldExt, upUsingPBX, out msg, extensionGrade, false, sendstr, KRXM, Language, CheckInOut, TeamNumber, Date);
            }

            return false;
        }


        /// <summary>
        /// Maps three-letter country codes to language labels. USA and GBR share one label. Any
        /// other code, including null, falls to the same label as CHN.
        /// </summary>
        private string GetOXElanguage(string language)
        {
            switch (language)
            {
                case "CHN":
                    return "中文";
                case "USA":
                    return "英文";
                case "GBR":
                    return "英文";
                case "JPN":
                    return "日文";
                case "KOR":
                    return "韩文";
                default:
                    return "中文";
            }
        }





        #region UDP

        /// <summary>
        /// 加密锁
        /// </summary>
        public static string _EffectiveSetup
        {
            // The backing field is static, so every FormMain instance shares this value.
            // GaldeviaR11GroupConnect reads it on every pass, so assigning it takes effect on the
            // next second.
            get
            {
                return __EffectiveSetup;
            }
            set
            {
                __EffectiveSetup = value;
            }
        }

        /// <summary>
        /// Http监听
        /// </summary>
        /// <param name="receive"></param>
        private void server_ReceiveEvent_Http(string receive)
        {
            // The message is "callNumber,ext". A non-empty message without a comma throws when
            // reading index 1.
            if (receive != null && receive.Length > 0)
            {
                string CallNumber = receive.Split(',')[0];
                string ext = receive.Split(',')[1];

                // Drops state-"1" entries for this extension that belong to other call numbers.
                // For example, "8001,205" removes state-"1" entries for 205 whose callNumber is
                // not 8001.
                _callStateModels.RemoveAll(c => c.ext == ext && c.callNumber != CallNumber && c.state == "1");

            }
        }

        /// <summary>
        /// Http异常
        /// </summary>
        /// <param name="obj"></param>
        private void server_ExceptionEvent_Http(Exception obj)
        {
            LogWriter.Log.Error("Http Listener通讯异常:" + obj.Message);
        }

        /// <summary>
        /// Http连接
        /// </summary>
        /// <param name="str"></param>
        private void server_ConnectEvent_Http(string str)
        {
            LogWriter.Log.Error(str);
        }

        private void UDPBase_CatchExceptionEvent(Exception ex)
        {
            // The exception detail is discarded; only fixed text is logged.
            LogWriter.Log.Error("UDP通讯异常");
        }

        private void UDPBase_ReceiveEvent(string receive, IPEndPoint edp)
        {
            // UDP payloads go through the same handler as server_ReceiveEvent; the sender endpoint
            // is ignored.
            server_ReceiveEvent(receive);
        }
        #endregion

        /// <summary>
        /// 检测是否答录机 20201013  只检测另一个人被呼叫
        /// </summary>
        /// <param name="callNotificationStatus"></param>
        /// <param name="number"></param>

        private void OneXRecordingMethod_GetCallStatusEvent(CallNotificationStatus callNotificationStatus, string number)
        {

            // dicR11ExtOuterID is keyed by number. On connect, the number is added with an empty
            // outer id and R11Menu runs, once per number until that number disconnects. On
            // disconnect, the entry is removed. All exceptions are swallowed.
            try
            {
                if (callNotificationStatus == CallNotificationStatus.CallConnected)
                {

                    if (!dicR11ExtOuterID.ContainsKey(number))
                    {
                        dicR11ExtOuterID.Add(number, "");
                        sendToWakePBXCommon.R11Menu(number, _Employees);
                    }

                }
                else if (callNotificationStatus == CallNotificationStatus.CallDisconnected)
                {

                    if (dicR11ExtOuterID.ContainsKey(number))
                    {
                        string outerId = dicR11ExtOuterID[number];
                        // An empty outer id means nothing was stored for this number since it
                        // connected, so there is no outer leg to hang up.
                        if (!string.IsNullOrEmpty(outerId))
                        {
                            sendToWakePBXCommon.HangUp(outerId, "outer", null, "123");

                        }

                        dicR11ExtOuterID.Remove(number);


                    }

                }
            }
            catch
            {

            }

        }




        /// <summary>
        /// Builds the online group from ServiceNumber minus BusyNumber entries. For example,
        /// ServiceNumber "201,202,203" with BusyNumber "202" gives "201,203". Empty items in
        /// BusyNumber are ignored, but empty items in ServiceNumber are kept.
        /// </summary>
        private void groupExt()
        {

            string str = appConfigManager.GetModel("ServiceNumber");

            string BusyNumber = appConfigManager.GetModel("BusyNumber");

            List<string> notAutoNumber = new List<string>();
            foreach (var item in BusyNumber.Split(','))
            {
                if (item.Length > 0)
                {
                    notAutoNumber.Add(item);
                }
            }


            List<string> extNums = new List<string>();


            StringBuilder sbOnline = new StringBuilder();


            foreach (string ext in str.Split(','))
            {
                if (!notAutoNumber.Contains(ext))
                {
                    extNums.Add(ext);
                    sbOnline.AppendFormat("{0},", ext);
                }

            }


            string brand = appConfigManager.GetModel("TFJPBXBrand");
            string modelT = appConfigManager.GetModel("TFJPBXMode");


            // For this brand and model pair, the group is sent as one comma-joined string with the
            // trailing comma trimmed. Every other brand gets the list.
            if (brand == "Galdevia" && modelT == "IP Office(R11)")
            {
                if (sbOnline.Length > 0)
                {
                    sbOnline.Remove(sbOnline.Length - 1, 1);
                }

               

                sendToPBXCommon.SetIPOR11Group(sbOnline.ToString());
            }
            else
            {

                sendToWakePBXCommon.groupExt(extNums);

            }

        }




        private void TapiSDK_GetCallStatusEvent(string Show)
        {
            // Show is split on '‖'. Two parts are attendant and extension; three parts add the
            // called number. Any other count is ignored.
            string[] temps = Show.Split('‖');


            if (temps.Length == 2)
            {
                string AttendantNum;
                string ext;
                AttendantNum = "";
                ext = "";



                AttendantNum = temps[0];
                ext = temps[1];

                // Only events for the configured attendant are forwarded, as one "&QueuedMethod&"
                // line to every connected TCP client.
                if (_AttendantNum == AttendantNum)
                {
                    if (tcpServer != null)
                    {
                        if (tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                        {
                            foreach (var item in tcpServer.ConnectingClients)
                            {
                                tcpServer.Send("&QueuedMethod&" + AttendantNum + "|" + ext + "\r\n", item);

                            }
                        }
                    }

                }
            }
            else if (temps.Length == 3)
            {
                string AttendantNum;
                string CalledOut;
                string ext;
                AttendantNum = "";
                ext = "";
                CalledOut = "";

                AttendantNum = temps[0];
                ext = temps[1];
                CalledOut = temps[2];

                if (_AttendantNum == AttendantNum)
                {
                    if (tcpServer != null)
                    {
                        if (tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                        {
                            foreach (var item in tcpServer.ConnectingClients)
                            {
                                // The three-part form drops the attendant and sends "ext|called".
                                tcpServer.Send("&QueuedMethod&" + ext + "|" + CalledOut + "\r\n", item);

                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Runs once a minute for the life of the thread. Each pass advances the registry-held
        /// clock and checks it against Program.dtMaturity, then prunes call states, hands an FTP
        /// batch to a new thread, and sends due wake-ups. Each stage has its own try, so one
        /// failing stage does not stop the others.
        /// </summary>
        private void SoftEncryptionServer()
        {
            #region 授权检测与定时任务

            string jfsuc = CommMethod.GetConfigValue("isYCJF");

            CallrecordManager CallrecordManager = new CallrecordManager();

            RecordCDRManager RecordCDRManager = new RecordCDRManager();

            string isPopups = CommMethod.GetConfigValue("isPopups");
            //计费弹出框清空标示

            RegistryHelper RegistryHelper = new RegistryHelper();
            // The value is stored as "yyyy-MM-dd HH:mm". If parsing fails, TryParse leaves
            // Program.dtNowMaturity at DateTime.MinValue.
            if (RegistryHelper.IsRegistryExist(Registry.LocalMachine, "SOFTWARE\\SoftReceiver\\Params\\SoftValue", "JFValue"))
            {
                DateTime.TryParse(RegistryHelper.GetRegistryData(Registry.LocalMachine, "SOFTWARE\\SoftReceiver\\Params\\SoftValue", "JFValue"), out Program.dtNowMaturity);
            }
            //跨线程调用申明
            Control.CheckForIllegalCrossThreadCalls = false;

            // TimeOne is the plus-or-minus window, in seconds, that ThreadFTP uses to match
            // recordings. A non-numeric value throws before the loop starts.
            int firstWork = Convert.ToInt32(CommMethod.GetConfigValue("TimeOne"));

            string ftpConfig = CommMethod.GetConfigValue("FTP");
            string ftpHost = "";
            string ftpUserName = "";
            string ftpPassword = "";

            // FTP is "host,user,password". With no comma, all three stay empty. With a comma but
            // fewer than three parts, indexing throws.
            if (ftpConfig.Contains(","))
            {
                string[] temps = ftpConfig.Split(',');
                ftpHost = temps[0];
                ftpUserName = temps[1];
                ftpPassword = temps[2];
            }
            int RCount = Convert.ToInt32(CommMethod.GetConfigValue("RCount"));
            // Starting at now means a wake time that has already passed today before startup is
            // not sent until the next day.
            DateTime lastWakeCheck = DateTime.Now;

            while (true)
            {
                Thread.Sleep(1000 * 60);
                try
                {
                    if (RegistryHelper.IsRegistryExist(Registry.LocalMachine, "SOFTWARE\\SoftReceiver\\Params\\SoftValue", "JFValue"))
                    {
                        // The stored clock gains one minute per pass, independent of the system
                        // clock, so it counts running minutes onward from the stored value. A
                        // missing value is seeded with the current time below.
                        Program.dtNowMaturity = Program.dtNowMaturity.AddMinutes(1);
                        RegistryHelper.SetRegistryData(Registry.LocalMachine, "SOFTWARE\\SoftReceiver\\Params\\SoftValue", "JFValue", Program.dtNowMaturity.ToString("yyyy-MM-dd HH:mm"));
                    }
                    else
                    {
                        string reg = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                        Program.dtNowMaturity = DateTime.Now;
                        RegistryHelper.SetRegistryData(Registry.LocalMachine, "SOFTWARE\\SoftReceiver\\Params\\SoftValue", "JFValue", reg);
                    }


                    // Expiry is reached when either the counted clock or the system clock reaches
                    // dtMaturity. The registry is then reset to one minute before now, and only
                    // the "试用版" version sets sss and closes the form.
                    if (Program.dtNowMaturity >= Program.dtMaturity || DateTime.Now >= Program.dtMaturity)
                    {
                        //时间调整
                        new RegistryHelper().SetRegistryData(Registry.LocalMachine, "SOFTWARE\\SoftReceiver\\Params\\SoftValue", "JFValue", DateTime.Now.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm"));

                        if (VersionCode == "试用版")
                        {
                            sss = 1;
                            this.Close();
                        }


                    }
                    else
                    {

                        if (VersionCode == "正式版")
                        {

                            // This covers the final month before dtMaturity. On a Monday the
                            // reminder shows once, and isPopups is persisted as "true" so later
                            // passes and restarts skip it; this loop never sets it back.
                            if (DateTime.Now >= Program.dtMaturity.AddMonths(-1) || Program.dtNowMaturity >= Program.dtMaturity.AddMonths(-1))
                            {
                                if (DateTime.Now <= Program.dtMaturity || Program.dtNowMaturity <= Program.dtMaturity)
                                {
                                    if (DateTime.Now.DayOfWeek == DayOfWeek.Monday && isPopups == "false")
                                    {
                                        CommMethod.SetConfigValue("isPopups", "true");
                                        isPopups = "true";
                                        MessageBox.Show("您的维保服务将要到期，请联系本地经销商或拨打400-000-0000客服热线。");
                                    }
                                }
                            }
                        }

                    }
                }
                catch
                {

                }


                #region 释放电话注册表
                if (_callStateModels != null && _callStateModels.Count > 0)
                {
                    // Call states are dropped 30 minutes after their dtNow. For example, a state
                    // stamped 10:00 goes on the first pass at or after 10:30.
                    _callStateModels.RemoveAll(c => c.dtNow.AddMinutes(30) <= DateTime.Now);

                }
                #endregion


                #region 上传RECORD

                // RID holds the last CallRecordID handed to ThreadFTP. Records are uploaded only
                // once at least RCount newer ones exist, and then only the first RCount.
                if (jfsuc == "true")
                {
                    try
                    {
                        string id = CommMethod.GetConfigValue("RID");
                        long ridValue;
                        // A missing or non-numeric RID parses to 0, so every record qualifies.
                        long.TryParse(id, out ridValue);

                        List<CallRecord> CallRecordName = CallrecordManager.GetModelList(string.Format("CallRecordID>{0} order by CallRecordID", ridValue));

                        if (CallRecordName.Count >= RCount)
                        {
                            ftpHelper ftp = new ftpHelper(ftpHost, "", ftpUserName, ftpPassword);

                            Thread t = new Thread(ThreadFTP);
                            t.Start(new object[] { ftp, RCount, CallRecordName, firstWork });

                            // RID advances as soon as the thread starts, not when the upload
                            // completes, so each batch is handed over once. If RCount is 0, index
                            // -1 throws, and the exception is caught and logged.
                            CommMethod.SetConfigValue("RID", CallRecordName[RCount - 1].CallRecordID.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        LogWriter.Log.Error("ftp上传： " + ex.Message);
                    }
                }
                #endregion


                #region 发送叫醒


                try
                {


                    // Wake-ups queued in wake.txt are sent once a day, on the first pass after the
                    // _NECWake minute is reached, and only while the TCP client exists.
                    DateTime nowWakeCheck = DateTime.Now;
                    DateTime wakeAt;
                    bool wakeDue = false;
                    // Example with _NECWake "06:30". At 06:30:20 the target is 06:30 today; the
                    // last check was 06:29:20, so the wake-ups are due. At 06:31:20 the last check
                    // (06:30:20) is already past the target, so they are not due. At 05:00 today's
                    // 06:30 lies ahead, so the target moves to yesterday's 06:30, which is older
                    // than the last check. An unparsable _NECWake is never due.
                    if (DateTime.TryParseExact(_NECWake, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out wakeAt))
                    {
                        wakeAt = nowWakeCheck.Date.Add(wakeAt.TimeOfDay);
                        if (wakeAt > nowWakeCheck)
                        {
                            wakeAt = wakeAt.AddDays(-1);
                        }
                        wakeDue = wakeAt > lastWakeCheck;
                    }
                    // Updated on every pass, even when nothing is sent. If the TCP client is null
                    // when the wake-ups fall due, they stay in wake.txt until the next day.
                    lastWakeCheck = nowWakeCheck;
                    if (wakeDue)
                    {
                        if (asyncTcpClient != null)
                        {

                            WakeRecordManager WakeRecordManager_OXE = new WakeRecordManager();

                            string Result = "";

                            // Entries are separated by ';', each "hex|ext|name|date". Field 0 is
                            // sent as-is and logged decoded as UTF-8, and a WakeRecord is saved
                            // from the rest. A missing file throws into the catch, so nothing is
                            // sent.
                            string wakes = File.ReadAllText(Application.StartupPath + "\\wake.txt");


                            foreach (var item in wakes.Split(';'))
                            {
                                if (item.Length > 0 && item.Contains("|"))
                                {
                                    string[] wakeStr = item.Split('|');
                                    asyncTcpClient.Send(wakeStr[0]);
                                    // upUsingPBX is dereferenced here without a null check.
                                    CommMethod.LogWriteFunc(upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送", "发送添加叫醒（" + wakeStr[1] + "）:" + CommMethod.UnHex(wakeStr[0], "utf-8"), upUsingPBX.Brand + "-" + upUsingPBX.Mode + "发送和接收日志");


                                    WakeRecord upWakeModel = new WakeRecord();
                                    upWakeModel.EmployeeName = wakeStr[2];
                                    upWakeModel.WakeDate = Convert.ToDateTime(wakeStr[3]);
                                    upWakeModel.ExtensionNum = wakeStr[1];
                                    upWakeModel.ReservedFile = "";
                                    upWakeModel.WakeResult = "";

                                    WakeRecordManager_OXE.Add(upWakeModel, out Result);
                                    // Pauses two seconds between successive sends.
                                    Thread.Sleep(2000);
                                }

                            }



                            // The file is emptied only after every entry is processed. An
                            // exception part-way leaves the file intact, so the next day's run
                            // resends all of it.
                            File.WriteAllText(Application.StartupPath + "\\wake.txt", "");


                        }

                    }
                }
                catch
                {

                }

                #endregion
            }
            #endregion
        }


        /// <summary>
        /// Starts after a one-minute wait. Each of the RCount records is matched to a recording,
        /// and the first match is uploaded. The records that have a recording become lines of a CSV
        /// file, which is then uploaded. Any exception ends the whole batch and is logged.
        /// </summary>
        private void ThreadFTP(object obj)
        {
            try
            {

                Thread.Sleep(1000 * 60);

                object[] tempOBJ = obj as object[];
                if (tempOBJ != null)
                {
                    RecordCDRManager recordC = new RecordCDRManager();

                    ftpHelper ftp = (ftpHelper)tempOBJ[0];
                    int RCount = (int)tempOBJ[1];

                    List<CallRecord> CallRecordName = (List<CallRecord>)tempOBJ[2];
                    int TDate = (int)tempOBJ[3];
                    StringBuilder sb = new StringBuilder();

                    for (int i = 0; i < RCount; i++)
                    {
                        string outPutName = "";

                        // 内部拨外部，分机号主叫
                        // 外部拨内部，分机号被叫

                        string safeExt = (CallRecordName[i].ExtensionNum ?? "").Replace("'", "''");
                        // Both values are embedded in the SQL where text, so null becomes empty
                        // and single quotes are doubled.
                        string safeCallNumber = (CallRecordName[i].CallNumber ?? "").Replace("'", "''");

                        StringBuilder strWhere = new StringBuilder();
                        strWhere.Append(" (");

                        strWhere.AppendFormat("ExtensionNum='{0}'", safeExt);
                        strWhere.AppendFormat(" OR ExtensionNum='{0}'", safeCallNumber);

                        strWhere.AppendFormat(" OR CallNumber='{0}'", safeExt);
                        strWhere.AppendFormat(" OR CallNumber='{0}'", safeCallNumber);

                        strWhere.Append(")");

                        // The start-time window is CallDate plus or minus TDate seconds. For
                        // example, 10:00:00 with TDate 30 matches 09:59:30 through 10:00:30. The
                        // extension or number may appear on either side of the call.
                        strWhere.AppendFormat(" AND StartTime>='{0}'", CallRecordName[i].CallDate.AddSeconds(-TDate));
                        strWhere.AppendFormat(" AND StartTime<='{0}'", CallRecordName[i].CallDate.AddSeconds(TDate));




                        List<RecordCDRInfo> tempList = recordC.GetModeListCDR(strWhere.ToString());

                        if (tempList.Count > 0)
                        {
                            // Keeps only the part after the last '\' of the recording path as the
                            // file name listed in the CSV.
                            outPutName = tempList[0].RecordingPath.Split('\\')[tempList[0].RecordingPath.Split('\\').Length - 1];

                            ftp.Upload(tempList[0].RecordingPath);
                        }



                        string callType = "0";

                        string Ext = CallRecordName[i].ExtensionNum;
                        string caller = CallRecordName[i].CallNumber;

                        // For "来电" records, the extension and caller are swapped and callType
                        // becomes "1". Otherwise the record keeps its order with callType "0".
                        if (CallRecordName[i].CallDirection == "来电")
                        {
                            Ext = CallRecordName[i].CallNumber;
                            caller = CallRecordName[i].ExtensionNum;
                            callType = "1";
                        }

                        if (outPutName.Length > 0)
                        {

                            // Thirteen comma-terminated fields. The three start-type times are all
                            // CallDate, the end is CallDate's date plus EndTime, and the duration
                            // is in seconds. Records without a recording are left out.
                            sb.AppendFormat("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},\r\n"
                              , CallRecordName[i].CallRecordID
                              , Ext
                              , caller
                              , callType
                              , CallRecordName[i].CallDate.ToString("yyyy-MM-dd HH:mm:ss")
                              , CallRecordName[i].CallDate.ToString("yyyy-MM-dd HH:mm:ss")
                              , CallRecordName[i].CallDate.ToString("yyyy-MM-dd HH:mm:ss")
                              , CallRecordName[i].CallDate.ToString("yyyy-MM-dd") + " " + CallRecordName[i].EndTime
                              , CommMethod.CallTimeToSeconds(CallRecordName[i].CallDuration)
                              , "NORMAL_CLEARING"
                              , "0"
                              , "1"
                              , outPutName);
                        }


                    }


                    if (!Directory.Exists(Application.StartupPath + "\\FTP"))
                    {
                        Directory.CreateDirectory(Application.StartupPath + "\\FTP");
                    }

                    // The name is a timestamp to the second, so two batches finishing in the same
                    // second would write to the same file.
                    string outPutDir = DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";


                    if (sb.Length > 0)
                    {
                        File.WriteAllText(Application.StartupPath + "\\FTP\\" + outPutDir, sb.ToString());


                        ftp.Upload(Application.StartupPath + "\\FTP\\" + outPutDir);
                    }


                }

            }
            catch (Exception ex)
            {
                LogWriter.Log.Error("ftp上传： " + ex.Message);
            }

        }


        /// <summary>
        /// 接听电话并挂断 20210423
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CallStateHandler(object sender, TapiCallStateEventArgs e)
        {

            // dicCall is keyed by the TAPI call id, parsed from the call's text after stripping
            // the prefix and state words; a parse failure gives 0. A party counts as a trunk when
            // JXTrunkGaldevia contains its number as a substring, so an empty number always counts
            // as a trunk.
            string m_JXTrunkGaldevia = CommMethod.GetConfigValue("JXTrunkGaldevia");

            string Caller = e.Call.get_CallInfo(CALLINFO_STRING.CIS_CALLERIDNUMBER);
            string Called = e.Call.get_CallInfo(CALLINFO_STRING.CIS_CALLEDIDNUMBER);

            string callID = e.Call.ToString().Replace("TCall:", "").Replace("CS_INPROGRESS", "").Replace("CS_DISCONNECTED", "").Replace("CS_CONNECTED", "").Replace(" ", "");
            int callIDI = 0;
            int.TryParse(callID, out callIDI);


            // 来电，只记录非接线与分机的来电记录
            if (!m_JXTrunkGaldevia.Contains(Caller) && !m_JXTrunkGaldevia.Contains(Called) && e.State == CALL_STATE.CS_INPROGRESS && !dicCall.ContainsKey(callIDI))
            {
                // A non-trunk call that is still in progress is tracked with a pickup count of 0,
                // once per call id.
                CallMethod temp = new CallMethod();
                temp.Count = 0;
                temp.Caller = Caller;
                temp.Called = Called;
                dicCall.Add(callIDI, temp);

            }
            else if (!m_JXTrunkGaldevia.Contains(Caller) && !m_JXTrunkGaldevia.Contains(Called) && e.State == CALL_STATE.CS_CONNECTED && dicCall.ContainsKey(callIDI))
            {
                // 摘机+1
                CallMethod tempCall = dicCall[callIDI];
                tempCall.Count++;
                // 首次摘机，播放呼叫接线员
                if (tempCall.Count == 1)
                {
                    // Only the first pickup barges in, using AttPrefix plus the called number.
                    // Later reconnects of the same call only raise the count.
                    sendToWakePBXCommon.Bargein(PBXParameter.AttPrefix + Called);
                }

            }
            else if ((m_JXTrunkGaldevia.Contains(Caller) || m_JXTrunkGaldevia.Contains(Called)) && e.State == CALL_STATE.CS_CONNECTED)
            {
                // 记录接线员
                foreach (var item in dicCall.Keys)
                {
                    // When a trunk party connects, every tracked call whose caller or called
                    // number contains this called number gets CallOM set to the trunk caller.
                    if (dicCall[item].Caller.Contains(Called) || dicCall[item].Called.Contains(Called))
                    {
                        dicCall[item].CallOM = Caller;
                    }

                }
            }

            else if (e.State == CALL_STATE.CS_DISCONNECTED && dicCall.ContainsKey(callIDI))
            {
                // Outerid is not set anywhere in this method and is passed to HangUp as it stands.
                // The entry is then removed, so a repeated disconnect does nothing.
                sendToWakePBXCommon.HangUp(dicCall[callIDI].Outerid, "outer", null, "123");
                dicCall.Remove(callIDI);

            }


        }


        /// <summary>
        /// _EffectiveSetup entries are separated by '‖', each "enabled;weekdays;begin,end;numbers".
        /// For example, "true;1,2,3,4,5;08:00,18:00;201,202" checked at 09:00 on a listed day
        /// applies "201,202", sleeps about nine hours, then stops scanning the remaining entries.
        /// </summary>
        private void GaldeviaR11GroupConnect()
        {
            _EffectiveSetup = appConfigManager.GetModel("EffectiveSetup");

            bool flag = false;

            while (true)
            {
                if (!string.IsNullOrEmpty(_EffectiveSetup))
                {

                    string Onlinenumber = "";



                    foreach (string items in _EffectiveSetup.Split('‖'))
                    {
                        string[] oxeSetups = items.Split(';');

                        // Entries that do not have exactly four ';' parts, or are not "true", are
                        // skipped. A time part without a comma throws, and nothing in this loop
                        // catches it.
                        if (oxeSetups.Length == 4)
                        {
                            if (oxeSetups[0] == "true")
                            {
                                DateTime oxeBeginDate;
                                DateTime oxeEndDate;

                                // 有效时间生效
                                if (DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd") + " " + oxeSetups[2].Split(',')[0], out oxeBeginDate)
                                 && DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd") + " " + oxeSetups[2].Split(',')[1], out oxeEndDate)
                                 )
                                {
                                    // 有效的周生效，时间段有效
                                    if (oxeSetups[1].Contains(getWeek()) && (DateTime.Now >= oxeBeginDate && DateTime.Now <= oxeEndDate))
                                    {
                                        Onlinenumber = oxeSetups[3];
                                        flag = true;

                                        sendToPBXCommon.SetIPOR11Group(Onlinenumber);

                                        Thread.Sleep(((int)((TimeSpan)(oxeEndDate.Subtract(DateTime.Now))).TotalSeconds)* 1000);

                                        break;


                                    }
                                }
                            }
                        }
                    }


                    // flag is never cleared after the first match, so from then on every
                    // one-second pass calls groupExt and reapplies the ServiceNumber group.
                    if (flag)
                    {
                        groupExt();
                    }
                }

                // Re-reads _EffectiveSetup once a second, so a new value assigned to the property
                // is picked up on the next pass.
                Thread.Sleep(1000);
            }
        }


    }
}
