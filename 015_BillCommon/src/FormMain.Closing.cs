/*
 * Handles shutdown of the main form, user login, and the start-up of the PBX integration links. On
 * closing, a timed or reboot path releases sockets and the bill feed with no prompt. Otherwise the
 * user confirms twice. The second dialog raises an event that fills _strUrl, _TFJPBXBrand and
 * _TFJPBXMode before the remaining resources are released. Login loads the first configured PBX,
 * sets the status icon and may start background work. OMServer closes and reopens the integration
 * connections chosen by authority flags and configuration, then hands off to OMStart, which hooks
 * the bill event or starts the listening server. The methods share the form's fields: usingPbxAll,
 * upUsingPBX, the async TCP clients and servers, ctrlPBX and isLoginSuccess.
 */
using BillCommon.Classes;
using BillCommon.Classes.Authority;
using BillCommon.Forms;
using BillCommon.Forms.CompletePayment;
using BillCommon.Models;
using CommunicationInterface;
using CSharpWin;
using GrandstreamInterface;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.BusinessLogic.Common.FieldHelpCommon;
using TELSALIA.BillCommon.Models.CustomModel;
using TELSALIA.BillCommon.Models.DataModel;
using GS.LogLib.LogWriter;
using ItibiaCommon;
using ItibiaCommon.Models.CDR;
using Ligerzero.Core.Common.Commands;
using NAudio.Wave;
using Newtonsoft.Json.Linq;
using OneXAdapterSample;
using PBXCommon;
using PBXCommon.WakePBXSite;
using PBXInterface;
using SafeNetAuthorized;
using SerialPortDLL_New;
using SSHCommon;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Media;
using System.Net;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TapiInterface;
using TcpAsyncServer;
using TcpBaseClient_New;
using TcpServer_New;
using UDPBase;
using Yeastar_SInterface;
using Yeastar_SInterface.Model;
using Yeastar_SInterface.ReturnInfo;
using Yeastar_SInterface.WebAPIModel;
using Telnet;
using ICSharpCode.SharpZipLib.Zip;
using PublicAccount;
using static Yeastar_SInterface.YeastarPRequest;
using TELSALIA.BillCommon.BusinessLogic.Common.LinkIntegratedPlatform;
using System.Collections.Concurrent;

namespace BillCommon
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// 系统停止服务前事件，包括退出系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any exception in the closing path lands in the catch at the end, which kills the
            // process instead of cancelling the close or reporting the error.
            try
            {
                // The value is compared literally with "true", so any other text, including
                // different casing, skips the timed branch.
                string isTask = CommMethod.GetConfigValue("AutomaticLogin");
                // Matches only when the form closes during the minute 03:15 local time. Because
                // the next branch is an else-if, isMainReboot is not checked when this condition
                // holds but the day setting does not lead to a return.
                if (DateTime.Now.ToString("HH:mm") == "03:15" && isTask == "true")
                {
                    // IsDayOfWeek may carry more data after a '|'; only the first segment decides.
                    // For example, "true|x" becomes "true".
                    string isDay = CommMethod.GetConfigValue("IsDayOfWeek");
                    if (isDay.Contains("|"))
                    {
                        isDay = isDay.Split('|')[0];
                    }
                    if (isDay == "false")//所有天数重启
                    {
                        #region 释放资源
                        // This is the silent path. MainClose releases the network resources, and
                        // return leaves e.Cancel false, so the form closes with no prompt and no
                        // exit record.
                        MainClose();
                        #endregion
                        return;
                    }
                    else if (isDay == "true")//每周天重启
                    {
                        // With "true", only Sunday closes silently. On other days, or with any
                        // value other than "true" or "false", control falls through to the normal
                        // confirmation flow.
                        if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                        {
                            #region 释放资源
                            MainClose();
                            #endregion
                            return;
                        }
                    }
                }
                else if (isMainReboot)
                {
                    #region 释放资源
                    // This reboot path is reached only when the timed condition is false. It
                    // releases the same subset as the timed path, with no prompt.
                    MainClose();
                    #endregion
                    return;
                }
                // SSH is closed before the authorization check, so it is released even when the
                // method returns early just below.
                if (SSHConnection.IsConnection)
                {
                    ///SSH关闭
                    SSHConnection.Close();
                }
                // When isAuthorization is set or sss equals 1, the method returns without
                // prompting and without setting Cancel. The form closes with only SSH released.
                if (isAuthorization || sss == 1)
                {
                    return;
                }
                if (authorizedInfo == null)
                {
                    // A fresh instance is created when none exists. OMServer and OMStart call
                    // IsAuthority on this field without their own null check.
                    authorizedInfo = new AuthorizedInfo();
                }
                // Any answer other than Yes sets e.Cancel at the outer else, so the form stays
                // open.
                DialogResult result = MessageClass.Confrim("是否确认退出", "提示", MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    if (uDPBase != null)
                    {
                        // UDP is closed as soon as the first prompt is accepted, before the second
                        // dialog. If that dialog is then dismissed, the form stays open with UDP
                        // already closed.
                        uDPBase.Close();
                    }
                    // The helper processes are killed only when IsSIP is the string "true", a PBX
                    // is loaded, and its Brand is none of the four excluded strings.
                    if (IsSIP == "true" && usingPbxAll != null && usingPbxAll.Brand != "星网锐捷" && usingPbxAll.Brand != "鼎信通达" && usingPbxAll.Brand != "Yeastar" && usingPbxAll.Brand != "网经")
                    {
                        //杀掉Pbxstart进程
                        Process[] listProcesses = Process.GetProcesses();
                        // Matching is a case-insensitive substring test on every running process,
                        // so every process whose name contains either text is killed, not just
                        // one.
                        foreach (var item in listProcesses)
                        {
                            if (item.ProcessName.ToLower().Contains("pbxstart"))
                            {
                                item.Kill();
                            }
                            if (item.ProcessName.ToLower().Contains("pbxrecord"))
                            {
                                item.Kill();
                            }
                        }
                    }
                    //DINSTAR最新DNAPI//////////////////////////////////////////////
                    if (!string.IsNullOrEmpty(DINSTARHttpRequest._sysauth))
                    {
                        // Runs only when an HTTP session token is held in _sysauth. After logging
                        // out, each of the two HTTP listeners is disposed only if it was created.
                        DINSTARHttpRequest.Logout();
                        if (DINSTARAttendantCommonMethod.httpListernerUrl != null)
                        {
                            DINSTARAttendantCommonMethod.httpListernerUrl.Dispose();
                        }
                        if (DINSTARRecordingCommonMethod.httpListernerUrl != null)
                        {
                            DINSTARRecordingCommonMethod.httpListernerUrl.Dispose();
                        }
                    }
                    //消息框
                    FormExitConfrim fec = new FormExitConfrim();
                    // Subscribing before ShowDialog lets formExitConfrim_EventConfrim set _strUrl
                    // and the brand and model fields while the dialog is open. The logout post
                    // below then sees those values.
                    fec.EventConfrim += formExitConfrim_EventConfrim;
                    // Only OK continues the release. Any other result sets e.Cancel at the inner
                    // else, but the UDP socket, helper processes and HTTP session handled above
                    // are already gone.
                    if (fec.ShowDialog() == DialogResult.OK)
                    {
                        #region 星网锐捷
                        // CTISDK instances are closed in list order. An exception from one leaves
                        // the loop, and the empty catch lets the rest of the shutdown continue
                        // while skipping the remaining instances.
                        try
                        {
                            if (ctiSDKs != null)
                            {
                                foreach (CTISDK ctiSDK in ctiSDKs)
                                {
                                    if (ctiSDK != null)
                                    {
                                        ctiSDK.CTIClose();
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                        #endregion
                        // _strUrl is filled only by the exit-dialog event for the three specific
                        // models. In every other case it is empty and no logout request is sent.
                        if (!string.IsNullOrEmpty(_strUrl))
                        {
                            WebAutoLogin.PostPage(_strUrl, "", "true", _TFJPBXBrand, _TFJPBXMode);
                        }

                        #region 释放资源
                        if (usingPbxAll != null)
                        {
                            // Locking on usingPbxAll serialises StopReceiveBill with any other
                            // code that locks the same object.
                            lock (usingPbxAll)
                            {
                                usingPbxAll.CommuInterface.StopReceiveBill();
                            }
                        }
                        // sc receives the result message from Add through the out parameter and is
                        // not examined afterwards.
                        string sc = string.Empty;
                        // The exit record stores date and time as separate formatted strings,
                        // UploadState 0 and the MAC address as SubfieldID. PBX brand and model are
                        // filled only when a PBX is loaded.
                        Operaterecordlog operaterecordlog = new Operaterecordlog
                        {
                            OperateDate = DateTime.Now.ToString("yyyy-MM-dd"),
                            OperateTime = DateTime.Now.ToString("HH:mm:ss"),
                            UserName = strLoginName,
                            UploadState = 0,
                            SubfieldID = MACAddress
                        };
                        if (usingPbxAll != null)
                        {
                            operaterecordlog.PBXBrand = usingPbxAll.Brand;
                            operaterecordlog.PBXModel = usingPbxAll.Model;
                        }
                        operaterecordlog.RealName = strTrueName;
                        // OperateType is set to the same text used for the exit action in the
                        // prompt.
                        operaterecordlog.OperateType = "退出";
                        new OperaterecordlogManager().Add(operaterecordlog, out sc);
                        // The TCP servers are disposed after the exit record is written. Each
                        // disposal is guarded only by a null check.
                        if (tcpServer != null)
                        {
                            tcpServer.Dispose();
                        }
                        if (tcpServerControl != null)
                        {
                            tcpServerControl.Dispose();
                        }
                        // Each worker thread is aborted only if it was created. A thread that has
                        // already finished is still non-null and is aborted again.
                        if (streamThread != null)
                        {
                            streamThread.Abort();
                        }
                        if (parkcallThread != null)
                        {
                            parkcallThread.Abort();
                        }
                        if (cdr_callbackThread != null)
                        {
                            cdr_callbackThread.Abort();
                        }
                        // _sock is closed only inside the tcpThread branch. If tcpThread is null,
                        // _sock is left as it is.
                        if (tcpThread != null)
                        {
                            if (_sock != null)
                            {
                                _sock.Close();
                            }
                            tcpThread.Abort();
                        }
                        if (dayNightServiceThread != null)
                        {
                            dayNightServiceThread.Abort();
                        }
                        if (sendCurrentCallStatusThread != null)
                        {
                            sendCurrentCallStatusThread.Abort();
                        }
                        if (refresh_tokenThread != null)
                        {
                            refresh_tokenThread.Abort();
                        }
                        // The attendant connection is closed only in traffic-station mode and only
                        // when a token was obtained.
                        if (isTrafficStation && YeastarPRequest._get_token != null)
                        {
                            YeastarPAttendantCommonMethod.Close();
                        }
                        if (ItibiaTcpClient.tcpClient_New != null)
                        {
                            //退出登录
                            StringBuilder sb = new StringBuilder();
                            // The logout message is a set of "Name: value" lines, each ending in
                            // CRLF. The extra CRLF after the password line marks the end of the
                            // message.
                            sb.Append("ServiceType: PMS\r\n");
                            sb.Append("Action: UserLogout\r\n");
                            sb.Append("SeqID: 123456\r\n");
                            sb.Append("CallMethod: Account\r\n");
                            sb.AppendFormat("User: {0}\r\n", ItibiaTcpClient._accountName);
                            sb.AppendFormat("Password: {0}\r\n\r\n", ItibiaTcpClient._password);
                            // The message is sent before the heartbeat thread is aborted. A null
                            // _thread_heartbeat would throw into the outer catch, which kills the
                            // process.
                            ItibiaTcpClient.Send(sb.ToString());
                            ItibiaTcpClient._thread_heartbeat.Abort();
                        }
                        #endregion
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch
            {
                //关闭进程
                Process[] listProcesses = Process.GetProcesses();
                // Only the first matching process is killed, because of the break. If that is this
                // process, the loop never continues anyway.
                foreach (var item in listProcesses)
                {
                    if (item.ProcessName.ToLower().Contains("billcommon"))
                    {
                        item.Kill();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Releases only a subset of what the confirmed exit path releases: UDP, SSH, the bill feed
        /// and the two TCP servers. It aborts no threads, writes no exit record and sends no
        /// logout.
        /// </summary>
        private void MainClose()
        {
            if (uDPBase != null)
            {
                uDPBase.Close();
            }
            if (SSHConnection.IsConnection)
            {
                ///SSH关闭
                SSHConnection.Close();
            }
            if (usingPbxAll != null)
            {
                lock (usingPbxAll)
                {
                    usingPbxAll.CommuInterface.StopReceiveBill();
                }
            }
            if (tcpServer != null)
            {
                tcpServer.Dispose();
            }
            if (tcpServerControl != null)
            {
                tcpServerControl.Dispose();
            }
        }

        /// <summary>
        /// 退出事件
        /// </summary>
        /// <param name="obj"></param>
        private void formExitConfrim_EventConfrim(string obj)
        {
            // The expected form is "<connection>‖brand‖model". With fewer than three segments,
            // strArr[2] throws. Without the separator, nothing is changed. For example,
            // "a,b,c,d‖B‖M" gives obj "a,b,c,d", brand "B" and model "M".
            if (!string.IsNullOrEmpty(obj) && obj.Contains("‖"))
            {
                string[] strArr = obj.Split(new string[] { "‖" }, StringSplitOptions.None);
                obj = strArr[0];
                string brand = strArr[1]; string model = strArr[2];
                // Brand and model are stored for every event that contains the separator, not only
                // for the models tested next. OMStart later reads _TFJPBXBrand.
                _TFJPBXBrand = brand; _TFJPBXMode = model;
                if (brand == "Panasonic" && ((model == "KX-NS TPYEA") || (model == "KX-NS TPYEB") || (model == "KX-NS TPYEC")))
                {//增加panasonic后退出注销处理
                    #region Panasonic退出
                    // The waiting message appears in the main form's status area before the URL is
                    // built.
                    TELSALIA.BillCommon.BusinessLogic.Common.ShowMessageInMainForm.ShowExceptionInMainForm(TELSALIA.BillCommon.BusinessLogic.Common.DisplayLevel.General, "注销中请稍后......");
                    string ip = "";
                    if (obj.Length > 0 && obj.Contains(","))
                    {
                        string[] splitArr = obj.Split(',');
                        if (splitArr.Length >= 4)
                        {
                            ip = splitArr[0];
                        }
                    }

                    // The URL is only stored here. The actual POST happens in FormMain_FormClosing
                    // after the dialog returns OK.
                    _strUrl = string.Format("http://{0}/WebMC/users/logout", ip);
                    #endregion
                }
            }
        }

        /// <summary>
        /// Plain get/set wrapper over the field __isjdzjjmnb, with no checks or side effects.
        /// </summary>
        bool _isjdzjjmnb
        {
            get { return __isjdzjjmnb; }
            set { __isjdzjjmnb = value; }
        }
        /// <summary>
        /// Posts a logout for the configured brand and model. This happens only when isLoginSuccess
        /// is "true", which OMServer sets after its login post, and the model is one of the three
        /// listed.
        /// </summary>
        private void LogoutConnect()
        {
            string brand = appConfigManager.GetModel("TFJPBXBrand");
            string model = appConfigManager.GetModel("TFJPBXMode");
            if (isLoginSuccess == "true" && (brand == "Panasonic" && ((model == "KX-NS TPYEA") || (model == "KX-NS TPYEB") || (model == "KX-NS TPYEC"))))
            {
                bool isTFJ = false;
                List<Outputintegration> listOut = outputintegrationManager.GetModelList("");
                // Only the first integration row is read. If it is enabled (State 1) and
                // IsCheckInOut is 1, isTFJ becomes true. An empty list or any other State falls
                // back to the IsTFJ setting.
                if (listOut.Count > 0 && listOut[0].State == 1)//TFJ方案
                {
                    Outputintegration outputintegration = listOut[0];
                    if (outputintegration.IsCheckInOut == 1)//入住退房
                    {
                        //话单对接和入住退房
                        isTFJ = true;
                    }
                }
                else
                {
                    //如果主机是ippbx型号且有七星或万自的双第5模块，对接TFJ
                    string isTFJS = new AppConfigManager().GetModel("IsTFJ");
                    if (isTFJS == "true")
                    {
                        isTFJ = true;
                        // The third alternative matches any Model that contains an uppercase "P".
                        // When this condition holds, the method returns at the end of this block
                        // without posting a logout.
                        if (usingPbxAll != null && ((usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model == "S") || (usingPbxAll.Brand == "IPPBX" && usingPbxAll.Model == "IPPBX") || (usingPbxAll.Brand == "IPPBX" && usingPbxAll.Model.Contains("P"))))
                        {
                            bool isSAuthority = authorizedInfo.IsAuthority(TELSALIA.BillCommon.Models.CustomModel.Enums.AUTHORITYTYPE.WG_INTEGRATE);
                            bool isCSAuthority = authorizedInfo.IsAuthority(TELSALIA.BillCommon.Models.CustomModel.Enums.AUTHORITYTYPE.CHECK_IN_OUT);
                            if (isSAuthority || isCSAuthority)
                            {
                                // Each call that reaches this line adds one more handler to the
                                // event. The handler is attached only if either authority is
                                // granted.
                                usingPbxAll.CommuInterface.GetOriginBillRecordEvent += CommuInterface_GetOriginBillRecordEvent;
                            }
                            return;
                        }
                    }
                }
                if (isTFJ)
                {
                    // PBXConnection is read as a comma list whose first field is the host. Fewer
                    // than four fields leave the host empty.
                    string listStr = appConfigManager.GetModel("PBXConnection");
                    string ip = "";
                    if (listStr.Length > 0 && listStr.Contains(","))
                    {
                        string[] splitArr = listStr.Split(',');
                        if (splitArr.Length >= 4)
                        {
                            ip = splitArr[0];
                        }
                    }
                    // The same logout URL shape as the exit dialog, posted immediately with the
                    // brand and model read from configuration.
                    WebAutoLogin.PostPage(string.Format("http://{0}/WebMC/users/logout", ip), "", "true", brand, model);
                }
            }
        }
        private void LogoutsConnect()
        {
            // Only shows the waiting message; no request is sent.
            TELSALIA.BillCommon.BusinessLogic.Common.ShowMessageInMainForm.ShowExceptionInMainForm(TELSALIA.BillCommon.BusinessLogic.Common.DisplayLevel.General, "注销中请稍后......");
        }
        /// <summary>
        /// 登录按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiLogin_Click(object sender, EventArgs e)
        {
            // The second argument is passed as the string "true". On OK the main tab and logoff
            // button are enabled and loadLogin refreshes the PBX state.
            FormLogin formLogin = new FormLogin(usingPbxAll, "true");
            DialogResult dr = formLogin.ShowDialog();
            if (dr == DialogResult.OK)
            {
                tabMain.Enabled = true; pbLogoff.Enabled = true; pbLogin.Enabled = false;
                loadLogin();
            }
            // The name is read from the label whatever the dialog result, so a cancelled login
            // keeps the previous name. Single quotes are doubled before the name is embedded in
            // the filter string, and strTrueName changes only when a matching row is found.
            strLoginName = tslLoginName.Text;

            DataTable dt = new AdminManager().GetDataTable(string.Format(" UserName='{0}'", (strLoginName ?? string.Empty).Replace("'", "''")));
            if (dt != null && dt.Rows.Count > 0)
            {
                strTrueName = dt.Rows[0]["TrueName"].ToString();
            }

        }

        private void loadLogin()
        {
            // Re-runs the tab-change handler with null arguments to refresh the current tab after
            // login.
            tabMain_SelectedIndexChanged(null, null);
            usingpbxManager = new UsingpbxManager();
            // PBX information is loaded only when none is held. Later logins reuse usingPbxAll and
            // do not start CustomFun again.
            if (usingPbxAll == null)
            {
                pbx = new PBXCommon.PBX();
                usingPbxAll = new UsingPbxAllInfo();
                List<Usingpbx> ups1 = usingpbxManager.GetModelList("");
                // Only the first returned entry is used; a null first entry leaves the freshly
                // created empty object in place.
                var ups = pbx.GetUsingPbxAllInfo(ups1, "");
                System.ComponentModel.ComponentResourceManager res =
                    new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
                if (ups != null && ups.Count > 0)
                {
                    if (ups[0] != null)
                    {
                        usingPbxAll = ups[0];
                        if ((usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model == "S") || (usingPbxAll.Brand == "IPPBX" && usingPbxAll.Model == "IPPBX"))
                        {
                            // For the two listed brand and model pairs, _version comes from the
                            // fifth ‖-separated parameter, and only when more than four parameters
                            // exist.
                            string[] clist = usingPbxAll.CommuParamString.Split('‖');
                            if (clist.Length > 4)
                            {
                                _version = clist[4];
                            }
                        }
                        // Running and normal sets isDataStart and uses the form's own image.
                        // Running but abnormal, or not running, shows the warning image.
                        if (usingPbxAll.IsRunning == true)
                        {
                            if (usingPbxAll.IsNormal == true)
                            {
                                isDataStart = true;
                                tsslPBXState.ToolTipText = "正常";
                                tsslPBXState.Image = ((System.Drawing.Image)(res.GetObject("tsslPBXState.Image")));
                            }
                            else
                            {
                                tsslPBXState.ToolTipText = "异常";
                                tsslPBXState.Image = Properties.Resources.业务预警;
                            }
                        }
                        else
                        {
                            tsslPBXState.ToolTipText = "停止";
                            tsslPBXState.Image = Properties.Resources.业务预警;
                        }
                    }
                }
                else
                {
                    tsslPBXState.ToolTipText = "停止";
                    tsslPBXState.Image = Properties.Resources.业务预警;
                    // An empty list resets usingPbxAll to null even though an object was created
                    // above, so later null checks treat the PBX as absent.
                    usingPbxAll = null;
                }
                Action fun = new Action(CustomFun);
                // CustomFun runs through the delegate's asynchronous BeginInvoke. CompleteFun is
                // called when it finishes and receives the delegate as the state object.
                fun.BeginInvoke(new AsyncCallback(CompleteFun), fun);
            }
            // The keep-link thread starts only for two models of one brand, and only when both
            // IsAutoHangUp and IsSV8300Auto are the string "true". As a background thread it does
            // not keep the process alive on exit.
            if (upUsingPBX != null && upUsingPBX.Brand == "NEC" && (upUsingPBX.Mode == "SV8300" || upUsingPBX.Mode == "SV8500")
                    && CommMethod.GetConfigValue("IsAutoHangUp") == "true" && CommMethod.GetConfigValue("IsSV8300Auto") == "true")
            {
                Thread keeplink_thread = new Thread(new ThreadStart(SV8300Connect));
                keeplink_thread.Name = "SV8300 Thread";
                keeplink_thread.IsBackground = true;
                keeplink_thread.Start();
            }
            tslLoginName.Text = FormLogin.LoginName;
            pbLogin.Enabled = false;
            pbLogoff.Enabled = true;
            pbLogin.Image = Properties.Resources.gray;
            pbLogoff.Image = Properties.Resources.联系我们;
            // Enables the login controls and loads the user's permissions after the label shows
            // the login name.
            GetAdminAuthority();
        }

        private void sendToWakePBXCommon_SetJXTDSEvent(int obj)
        {
            // Stores the value raised by the wake event into JXTDS.
            JXTDS = obj;
        }

        private void SV8300Connect()
        {
            string ip = "";
            int port = 0;
            string user = "";
            string pwd = "";
            // WakePBXConnection is read as "host,port,user,password". An empty port field leaves
            // port at 0, and fewer than four fields leave every value at its default.
            string listStr = new AppConfigManager().GetModel("WakePBXConnection");
            if (listStr != null && listStr.Length > 0 && listStr.Contains(","))
            {
                string[] splitArr = listStr.Split(',');
                if (splitArr.Length >= 4)
                {
                    ip = splitArr[0];
                    if (splitArr[1].Length > 0)
                    { port = Convert.ToInt32(splitArr[1]); }
                    user = splitArr[2];
                    pwd = splitArr[3];
                }
            }
            // A failed ping or connect ends the thread at once, with no retry.
            if (!CommMethod.Ping(ip))
            { return; }
            if (!CommMethod.Connect(ip, user, pwd))
            { return; }
            string str;

            // Polls every 5 seconds forever. Every exception is swallowed, so one bad response
            // does not stop polling; the loop ends only when the process ends.
            while (true)
            {
                try
                {
                    Thread.Sleep(5000);
                    str = string.Format("method=gw.status.get&line_id=1&range=160&pass={0}", pwd);
                    string s = CommMethod.GetHttp_Post(str, ip, port);
                    if (s.Length > 0)
                    {
                        // Takes the text from the first "<value>" to the last "</value>" and turns
                        // each closing tag into a comma. For example,
                        // "<value>A</value><value>B</value>" becomes "A,B". A response with no
                        // "<value>" throws here and that round is skipped.
                        string newS = s.Substring(s.IndexOf("<value>"), s.LastIndexOf("</value>") - s.IndexOf("<value>")).Replace("<value>", "").Replace("</value>", ",");
                        string[] newS1 = newS.Split(',');
                        string[] strs;
                        foreach (string tempS in newS1)
                        {
                            // Only entries containing "FXO" or "IPTRK" are examined. They are
                            // split on '/', and those with fewer than eight fields are ignored.
                            if (tempS.Contains("FXO") || tempS.Contains("IPTRK"))
                            {
                                strs = tempS.Split('/');
                                if (strs.Length < 8)
                                { continue; }
                                if (strs[7].Trim().Length > 0)
                                {//话务量
                                    // The eighth field is parsed as an integer; a value above 110
                                    // queries the trunk named in the third field. A non-numeric
                                    // field throws and abandons the rest of that response.
                                    if (Convert.ToInt32(strs[7]) > 110)
                                    {
                                        //SV8300
                                        sendToWakePBXCommon.QueryTrunk(strs[2]);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void OMServer()
        {
            // Existing connections are closed first, so calling OMServer again rebuilds everything
            // from the current settings.
            OMClose();
            bool isTFJ = false;
            // Check-in/out authority sets the flag both here and in CommPBXISDowngrade, so both
            // places agree on whether that mode is active.
            bool isCSAuthority = authorizedInfo.IsAuthority(TELSALIA.BillCommon.Models.CustomModel.Enums.AUTHORITYTYPE.CHECK_IN_OUT);
            if (isCSAuthority)
            {
                isCheckInOut = true;
                CommPBXISDowngrade.isCheckInOut = true;
                isTFJ = true;
            }
            else
            {
                //SIP项目用到:关闭TCP，以防重启窗体后关闭过慢，导致新开启的TCP无效
                isCheckInOut = false;
                CommPBXISDowngrade.isCheckInOut = false;
                // Without that authority, any existing TCP server and both clients are closed.
                // isTFJ can still become true from the IsTFJ setting.
                if (asyncTcpServer != null)
                {
                    asyncTcpServer.Dispose();
                }
                if (asyncTcpClient != null)
                {
                    asyncTcpClient.Close();
                }
                if (asyncTcpClient_Two != null)
                {
                    asyncTcpClient_Two.Close();
                }
                string isTFJS = new AppConfigManager().GetModel("IsTFJ");
                if (isTFJS == "true")
                {
                    isTFJ = true;
                }
            }
            if (SIPRecording == "已授权" && IsSIP == "true")
            {
                OMStart();
            }
            else
            {
                OMStart();
            }
            if (isTFJ)
            {
                // Brand and model come from configuration, not from the loaded PBX, and select one
                // of the connection styles below.
                string brand = appConfigManager.GetModel("TFJPBXBrand");
                string model = appConfigManager.GetModel("TFJPBXMode");
                if (brand == "Galdevia" && model == "CM")
                {
                    #region Avaya项目
                    string listStr = appConfigManager.GetModel("PBXConnection");
                    int port = 0;
                    if (listStr.Length > 0 && listStr.Contains(","))
                    {
                        string[] splitArr = listStr.Split(',');
                        if (splitArr.Length >= 4)
                        {
                            // The listening port is the second field. It stays 0 if the field is
                            // not an integer or the list has fewer than four fields.
                            int.TryParse(splitArr[1], out port);
                        }
                    }
                    if (asyncTcpServer == null)
                    {
                        asyncTcpServer = new AsyncTcpServer();
                        asyncTcpServer.StartListen(port);
                    }
                    else
                    {
                        // An existing server is disposed and the same instance is told to listen
                        // again, rather than a new one being created.
                        asyncTcpServer.Dispose();
                        asyncTcpServer.StartListen(port);
                    }
                    #endregion
                }
                else if (brand == "Toshiba")//东芝项目
                {
                    #region 东芝执行连接命令
                    string listStr = appConfigManager.GetModel("PBXConnection");
                    string ip = ""; int port = 0;
                    if (listStr.Length > 0 && listStr.Contains(","))
                    {
                        string[] splitArr = listStr.Split(',');
                        if (splitArr.Length >= 4)
                        {
                            ip = splitArr[0];
                            int.TryParse(splitArr[1], out port);
                        }
                    }
                    // Both template files are looked up under PBXTemplate in the application's
                    // start-up folder.
                    string filepath = Application.StartupPath + @"\PBXTemplate\ChangeExtLevel.txt";
                    string filepath1 = Application.StartupPath + @"\PBXTemplate\ChangeExtName.txt";
                    // Because of ||, the connection is attempted only if Init succeeded. Either
                    // failure drops ctrlPBX; a later restart makes a new one.
                    if (ctrlPBX == null)
                    {
                        ctrlPBX = new ControlPBX();
                    }
                    if (ctrlPBX.Init(filepath, filepath1) == (int)Errocode.ANSER_ERROR || ctrlPBX.ConnectPBX(ip, port, CommMethod.GetConfigValue("WGIPAddress")) == (int)Errocode.ANSER_ERROR)
                    {
                        ctrlPBX = null;
                        Log.Error("Toshiba初始化命令参数失败");
                    }
                    else
                    {
                        Log.Error("Toshiba初始化命令参数成功");
                    }
                    #endregion
                }
                else if (CommMethod.isAsyncTcpClient(brand, model))
                {//AsyncTcpClient模式
                    string listStr = appConfigManager.GetModel("PBXConnection");
                    string ip = "";
                    int port = 0;
                    string ip1 = "";
                    int port1 = 0;
                    // A '|' inside the first two fields supplies a second host and port. For
                    // example, "A|B,5000|5001,x,y" gives ip "A", ip1 "B", port 5000 and port1
                    // 5001. TryParse first sets port to 0 on "5000|5001", then the split corrects
                    // it.
                    if (listStr.Length > 0 && listStr.Contains(","))
                    {
                        string[] splitArr = listStr.Split(',');
                        if (splitArr.Length >= 4)
                        {
                            ip = splitArr[0];
                            if (splitArr[0].Contains("|"))//双IP对接酒店SV8300系统
                            {
                                ip = splitArr[0].Split('|')[0];
                                ip1 = splitArr[0].Split('|')[1];
                            }
                            int.TryParse(splitArr[1], out port);
                            if (splitArr[1].Contains("|"))
                            {
                                int.TryParse(splitArr[1].Split('|')[0], out port);
                                int.TryParse(splitArr[1].Split('|')[1], out port1);
                            }
                        }
                    }
                    // The client is always replaced: an old one is closed and dropped. The data
                    // handler is attached to each new client before StartReceive with a 2048-byte
                    // buffer.
                    if (asyncTcpClient == null)
                    {
                        asyncTcpClient = new AsyncTcpClient();
                        asyncTcpClient.GetDataEvent += AsyncTcpClient_GetDataEvent;
                        asyncTcpClient.StartReceive(2048, ip, port);
                    }
                    else
                    {
                        asyncTcpClient.Close();
                        asyncTcpClient = null;
                        asyncTcpClient = new AsyncTcpClient();
                        asyncTcpClient.GetDataEvent += AsyncTcpClient_GetDataEvent;
                        asyncTcpClient.StartReceive(2048, ip, port);
                    }
                    // The second connection is made only for one concatenated brand-and-model
                    // string when a second host was given. No data handler is attached to it.
                    if (brand + model == "NECSV8300" && ip1.Length > 0)//连接第二IP NECSV8300
                    {
                        if (asyncTcpClient_Two == null)
                        {
                            asyncTcpClient_Two = new AsyncTcpClient();
                            //有些命令在第一IP返回，有些命令在第二IP返回
                            asyncTcpClient_Two.StartReceive(2048, ip1, port1);
                        }
                        else
                        {
                            asyncTcpClient_Two.Close();
                            asyncTcpClient_Two = null;
                            asyncTcpClient_Two = new AsyncTcpClient();
                            asyncTcpClient_Two.StartReceive(2048, ip1, port1);
                        }
                    }
                }
                else if (brand == "Alcatel" && (model == "OXO" || model == "OXE"))
                {
                    // Any running thread is aborted and cleared before loadTCPClient starts a new
                    // client for the given model.
                    if (AlcatelOXOThread != null)
                    {
                        AlcatelOXOThread.Abort();
                        AlcatelOXOThread = null;
                    }
                    loadTCPClient(model);
                }
                else if (brand == "Panasonic" && ((model == "KX-NS TPYEA") || (model == "KX-NS TPYEB") || (model == "KX-NS TPYEC")))
                {
                    #region Panasonic
                    // The whole file is read into one string with its line breaks removed. A
                    // missing file throws from Read.
                    _strPanasonic = Read(Application.StartupPath + "/Panasonic.txt");
                    string listStr = appConfigManager.GetModel("PBXConnection");
                    string ip = "";
                    if (listStr.Length > 0 && listStr.Contains(","))
                    {
                        string[] splitArr = listStr.Split(',');
                        if (splitArr.Length >= 4)
                        {
                            ip = splitArr[0];
                        }
                    }
                    // The login goes to the same host's login path with the password from
                    // PanasonicPwd. isLoginSuccess is set to "true" once PostPage returns, which
                    // later enables LogoutConnect.
                    WebAutoLogin.PostLogin(string.Format("http://{0}/WebMC/users/login", ip), "_method=POST&data[User][forcedLogin]=&data[User][readOnly]=&data[User][username]=427k=0=kUt422k=0=kTy417k=0=kBc416k=0=kOd435k=0=kIl424k=0=kSw424k=0=kSw431k=0=kRp418k=0=kEb&data[User][password]=" + CommMethod.GetConfigValue("PanasonicPwd"), brand, model);
                    isLoginSuccess = "true";
                    #endregion
                }
            }
        }

        #region Panasonic
        /// <summary>
        /// Lines are appended with no separator, so line breaks are lost. Decoding uses
        /// Encoding.Default.
        /// </summary>
        public string Read(string path)
        {
            StringBuilder sb = new StringBuilder();
            StreamReader sr = new StreamReader(path, Encoding.Default);
            string strLine;
            while ((strLine = sr.ReadLine()) != null)
            {
                sb.Append(strLine.ToString());
            }
            sr.Close();
            return sb.ToString();
        }
        #endregion

        public void OMStart()
        {
            // Both authority flags and the IsTFJ setting are read once and then used by both
            // branches below.
            bool isSAuthority = authorizedInfo.IsAuthority(TELSALIA.BillCommon.Models.CustomModel.Enums.AUTHORITYTYPE.WG_INTEGRATE);
            bool isCSAuthority = authorizedInfo.IsAuthority(TELSALIA.BillCommon.Models.CustomModel.Enums.AUTHORITYTYPE.CHECK_IN_OUT);
            string isTFJS = new AppConfigManager().GetModel("IsTFJ");
            // Because && binds tighter than ||, this is true when usingPbxAll matches one of the
            // two pairs, or when upUsingPBX has the listed brand and a Mode containing "P".
            if (usingPbxAll != null && ((usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model == "S") || (usingPbxAll.Brand == "IPPBX" && usingPbxAll.Model == "IPPBX")) || (upUsingPBX != null && upUsingPBX.Brand == "Yeastar" && upUsingPBX.Mode.Contains("P")))
            {//主机是ippbx型号且有七星或万自的双第5模块，对接TFJ
             //对接YeastarS且星网授权，或对接IPPBXIPPBX且星网授权，都进视霸开启星网服务
             //sip项目是不调用这里的，没到IsSIP里面
                if (isSAuthority || isCSAuthority || isTFJS == "true")
                {
                    // Adds the bill-record handler whenever any of the three conditions holds.
                    // Repeated calls add further handlers.
                    usingPbxAll.CommuInterface.GetOriginBillRecordEvent += CommuInterface_GetOriginBillRecordEvent;
                }
            }
            else
            {
                // Three more brand and model pairs of the loaded PBX get the same handler under
                // the same three conditions.
                if ((usingPbxAll != null && usingPbxAll.Brand == "三汇" && usingPbxAll.Model == "UC系列") || (usingPbxAll != null && usingPbxAll.Brand == "Alcatel" && usingPbxAll.Model == "SHAlcatel") || (usingPbxAll != null && usingPbxAll.Brand == "微铃" && usingPbxAll.Model == "VIP系列"))
                {
                    if (isSAuthority || isCSAuthority || isTFJS == "true")
                    {
                        usingPbxAll.CommuInterface.GetOriginBillRecordEvent += CommuInterface_GetOriginBillRecordEvent;
                    }
                }
                //增加SIP语音服务平台话务统计服务
                if (CommMethod.GetConfigValue("WGIPAddress").Length > 0 && CommMethod.GetConfigValue("WGPort").Length > 0
                    && (IsSIP == "true" || isSAuthority || isCSAuthority || isTrafficStation) && (_TFJPBXBrand != "星网锐捷" && _TFJPBXBrand != "鼎信通达" && _TFJPBXBrand != "Yeastar") && _TFJPBXBrand != "网经")//上面的几种模式不会进服务当中
                {
                    if (upUsingPBX != null)
                    {
                        string listStr = CommMethod.GetConfigValue("WakePBXConnection");
                        string ip = "";
                        if (listStr.Length > 0 && listStr.Contains(","))
                        {
                            string[] splitArr = listStr.Split(',');
                            if (splitArr.Length >= 4)
                            {
                                // The address becomes "host:port" built from the first two fields.
                                // It stays empty when there are fewer than four fields.
                                ip = splitArr[0] + ":" + splitArr[1];
                            }
                        }
                        // These settings are passed to the server only when upUsingPBX exists.
                        // Otherwise the server keeps whatever values it already had.
                        server.menucount = CommMethod.GetConfigValue("ExtensionBits");
                        server._listExcludeNum = _listExcludeNum;
                        server.IPAddressPort = ip;
                    }
                    // Each call adds another set of handlers to the same server object.
                    server.ReceiveEvent += server_ReceiveEvent;
                    server.ExceptionEvent += server_ExceptionEvent;
                    server.ConnectEvent += server_ConnectEvent;
                    int port = 0;
                    int.TryParse(CommMethod.GetConfigValue("WGPort"), out port);
                    // An unparsable port gives 0. IPAddress.Parse throws on a malformed address,
                    // and the exception propagates to the caller.
                    server.StartListen(IPAddress.Parse(CommMethod.GetConfigValue("WGIPAddress")), port);
                }
            }
        }
    }
}
