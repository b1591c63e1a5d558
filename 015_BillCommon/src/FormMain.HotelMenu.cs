/*
 * Routes each selection raised by userControlJG1 as a JDTXZJJENUM value to the matching settings,
 * connection or report screen of the main form. Before opening anything, it checks that the user
 * is logged in as "admin" or holds the permission string for that area. Most entries call an
 * existing menu click handler. The rest open a dialog modally and, once it closes, re-read
 * settings from appConfigManager into FormMain fields, so the running form picks up what the
 * dialog saved. The attendant-console entry picks its dialog by the Brand and Model of
 * usingPbxAll, and its default dialog can raise SendEvent, which leads to DayNightService: that
 * method reloads the effective setting, regroups extensions and replaces the background thread
 * running GaldeviaR11GroupConnect.
 */
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.CustomModel;
using Pager.ImplatmentPager2;
using PBXCommon;
using PBXInterface;
using PublicAccount;
using System;
using System.Linq;
using System.Net.Sockets;
using System.IO.Ports;
using System.Threading;
using System.Timers;
using System.Web;
using System.Web.Services;
using System.Windows.Forms;
using txtControl;
using ProgramUtil;
using ProgramUtil.ViewsNew;
using System.Security.Cryptography;
using SerialPortDLL_New.SerialPort_NEW;
using TELSALIA.BillCommon.BusinessLogic.Common.HaspClass;
using Easyui.UEditor;
using Newtonsoft.Json;
using BillCommon.Views;
using Telnet;
using System.Management;
using BillCommon.InterfaceUrl;
using TELSALIA.BillCommon.Models.DataModel;
using TELSALIA.BillCommon.Models.CustomModel.Enums;
using OneXAdapterSample;
using GS.LogLib;
using Telnet2;
namespace BillCommon
{
    public partial class FormMain
    {
        /// <summary>
        /// Handles one selection per call through an if/else-if chain in which at most one branch
        /// runs; a value that matches no branch does nothing. Each branch first tests a permission
        /// group: voice-switch entries use "语音交换机JG", the two communication entries use "网关JG",
        /// hotel-management entries use "酒管JG", the setup entries use "系统JG", and the statistics
        /// and query entries use "查询JG". Dialogs are opened with ShowDialog, so the code after them
        /// runs only once the user closes the dialog.
        /// </summary>
        private void userControlJG1_eventFrom(JDTXZJJENUM obj)
        {
            // Any exception thrown in a branch, including one from a dialog or a menu handler, is
            // caught at the end of the method and discarded without a message, so the event never
            // propagates an exception to userControlJG1.
            try
            {
                // PBX setup needs both the permission and _isInit. The permission is tested first,
                // so a user without rights sees the permission message even while the cache is
                // still loading.
                if (obj == JDTXZJJENUM.PBX设置)
                {
                    // Only the exact login name "admin" skips the permission lookup. String.Equals
                    // here is ordinal and case-sensitive, so "Admin" goes through the
                    // _functionAuthority check like any other user. The message tells the user
                    // they lack the permission and should contact the administrator.
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("语音交换机JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }

                    // _isInit gates handlers that depend on cached data. While it is false, the
                    // user is told the cache has not finished loading and to retry later, and
                    // nothing is opened.
                    if (!_isInit)
                    {
                        MessageClass.ShowMessages("当前缓存没有加载完成 请稍后再试");
                        return;
                    }

                    tsmiPBXSetup_Click();
                }
                else if (obj == JDTXZJJENUM.语音交换机连接)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("语音交换机JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    // The dialog's InitOutputParamEvent is wired to InitOutputParam_NEW before
                    // ShowDialog, so events the dialog raises while open reach this form. Each
                    // selection creates a new dialog instance with its own subscription.
                    FormIntegrationCheckInOut frm = new FormIntegrationCheckInOut();
                    frm.InitOutputParamEvent += InitOutputParam_NEW;
                    frm.ShowDialog();
                }
                else if (obj == JDTXZJJENUM.中继组设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("语音交换机JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiTrunk_Click();
                }
                else if (obj == JDTXZJJENUM.分机设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("语音交换机JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    // The extension handler is called with an empty string argument.
                    tsmiExtension_Click("");
                }
                else if (obj == JDTXZJJENUM.号码过滤组设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("语音交换机JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiNumFilter_Click();
                }
                else if (obj == JDTXZJJENUM.话单过滤组设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("语音交换机JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    话单过滤ToolStripMenuItem_Click();
                }
                else if (obj == JDTXZJJENUM.网关通讯)
                {
                    // The gateway communication entry is checked against "网关JG", the same
                    // permission group as the attendant-console entry below.
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("网关JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    FormIntegrationCommunication frm = new FormIntegrationCommunication();
                    frm.InitOutputParamEvent += InitOutputParam_NEW;
                    frm.ShowDialog();
                }
                else if (obj == JDTXZJJENUM.话务台通讯)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("网关JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    // Brand and Model select the console dialog, and the first matching condition
                    // wins. The first brand string paired with Model exactly "S", or Brand and
                    // Model both "IPPBX", takes this branch. A Model such as "S20" fails this
                    // equality and is tested against the later Contains checks instead. If
                    // usingPbxAll is null, every condition is false and the default dialog at the
                    // end is used.
                    if (usingPbxAll != null && ((usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model == "S") || (usingPbxAll.Brand == "IPPBX" && usingPbxAll.Model == "IPPBX")))
                    {
                        FormIntegrationMNBYeastarS frm = new FormIntegrationMNBYeastarS();
                        // Only this dialog and the default one have SendEvent wired; here it goes
                        // to server_ReceiveEvent_New.
                        frm.SendEvent += server_ReceiveEvent_New;
                        frm.ShowDialog();
                    }
                    else if (usingPbxAll != null && usingPbxAll.Brand == "星网锐捷")
                    {
                        // This dialog gets no event subscriptions, and no settings are reloaded
                        // after it closes.
                        FormIntegrationMNBXW frm = new FormIntegrationMNBXW();
                        frm.ShowDialog();
                    }
                    else if (usingPbxAll != null && usingPbxAll.Brand == "鼎信通达" && usingPbxAll.Model == "UC")
                    {
                        // This branch and the next two differ from the default branch only in the
                        // dialog shown, in not wiring SendEvent, and in not reloading the ringing
                        // and queue settings.
                        FormIntegrationMNBDINSTAR frm = new FormIntegrationMNBDINSTAR();
                        frm.ShowDialog();
                        // After the dialog closes, the console-related fields are reset and
                        // reloaded from configuration, so values the dialog saved take effect
                        // without a restart. _ServiceNumber is the comma-joined
                        // _listServiceNumber, taken after GetServiceNumber returns. For entries
                        // 8001 and 8002 it becomes "8001,8002", and an empty list gives an empty
                        // string.
                        _agents = "-1";
                        _DNNUM = appConfigManager.GetModel("DNNUM");
                        _DNService = appConfigManager.GetModel("DNService");
                        _EffectiveSetup = appConfigManager.GetModel("EffectiveSetup");
                        GetServiceNumber();
                        _ServiceNumber = string.Join(",", _listServiceNumber.ToArray());
                    }
                    else if (usingPbxAll != null && usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model.Contains("P"))
                    {
                        FormIntegrationMNBYeastarP frm = new FormIntegrationMNBYeastarP();
                        frm.ShowDialog();
                        _agents = "-1";
                        _DNNUM = appConfigManager.GetModel("DNNUM");
                        _DNService = appConfigManager.GetModel("DNService");
                        _EffectiveSetup = appConfigManager.GetModel("EffectiveSetup");
                        GetServiceNumber();
                        _ServiceNumber = string.Join(",", _listServiceNumber.ToArray());
                    }
                    else if (usingPbxAll != null && usingPbxAll.Brand == "网经" && usingPbxAll.Model.Contains("OfficeTen"))
                    {
                        FormIntegrationMNBItibia frm = new FormIntegrationMNBItibia();
                        frm.ShowDialog();
                        _agents = "-1";
                        _DNNUM = appConfigManager.GetModel("DNNUM");
                        _DNService = appConfigManager.GetModel("DNService");
                        _EffectiveSetup = appConfigManager.GetModel("EffectiveSetup");
                        GetServiceNumber();
                        _ServiceNumber = string.Join(",", _listServiceNumber.ToArray());
                    }
                    else
                    {
                        // This is the fallback for every other brand and for a null usingPbxAll;
                        // the dialog is constructed with an empty string.
                        FormIntegrationMNB frm = new FormIntegrationMNB("");
                        // SendEvent here reaches FormIntegrationMNB_SendEvent, which runs
                        // DayNightService while the dialog is still open, before the reloads
                        // below.
                        frm.SendEvent += FormIntegrationMNB_SendEvent;
                        frm.ShowDialog();
                        _agents = "-1";
                        _DNNUM = appConfigManager.GetModel("DNNUM");
                        _DNService = appConfigManager.GetModel("DNService");
                        _EffectiveSetup = appConfigManager.GetModel("EffectiveSetup");
                        GetServiceNumber();
                        _ServiceNumber = string.Join(",", _listServiceNumber.ToArray());
                        // Besides the values reloaded by the other branches, this one refreshes
                        // DisplayQueueNum and the ringing mode. The stored ringing value is passed
                        // through XWAttendantCommonMethod.GetRingingMode before it is kept in
                        // _RingingMode.
                        _RingingMode = appConfigManager.GetModel("RingingMode");
                        _RingingMode = XWAttendantCommonMethod.GetRingingMode(_RingingMode);
                        _DisplayQueueNum = appConfigManager.GetModel("DisplayQueueNum");

                    }


                }
                else if (obj == JDTXZJJENUM.酒管连接)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("酒管JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    // The hotel-management connection dialog reports through the same
                    // InitOutputParam_NEW handler as the switch and gateway dialogs.
                    FormIntegrationCommunicationConnection frm = new FormIntegrationCommunicationConnection();
                    frm.InitOutputParamEvent += InitOutputParam_NEW;
                    frm.ShowDialog();
                }
                else if (obj == JDTXZJJENUM.酒管字段匹配设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("酒管JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    // Field matching needs a saved connection. Only the first record returned by
                    // GetModelList("") is consulted, and it must have State 1. With a null list,
                    // no records or another State, the user is told to set up the hotel-management
                    // communication connection first.
                    var model = outputintegrationManager.GetModelList("");
                    if (model != null && model.Count > 0 && model[0].State == 1)
                    {
                        // connectionMode names the transport as file, network port or serial port,
                        // taking the first flag equal to 1 in that order. With IsStartFileOutput
                        // 0, IsStartUDP 1 and IsStartCOM 1, the result is "网口". If no flag equals
                        // 1, the dialog receives an empty string.
                        string connectionMode = "";
                        if (model[0].IsStartFileOutput == 1)
                        {
                            connectionMode = "文件";
                        }
                        else if (model[0].IsStartUDP == 1)
                        {
                            connectionMode = "网口";
                        }
                        else if (model[0].IsStartCOM == 1)
                        {
                            connectionMode = "串口";
                        }

                        // The chosen mode goes into the field-matching dialog's constructor, and
                        // its InitOutputParamEvent is wired to InitOutputParam_NEW like the
                        // connection dialogs.
                        FormIntegrationField frm = new FormIntegrationField(connectionMode);
                        frm.InitOutputParamEvent += InitOutputParam_NEW;
                        frm.ShowDialog();
                    }
                    else
                    {
                        MessageClass.ShowMessages("请先设置酒管设置的通讯连接");
                    }
                }
                else if (obj == JDTXZJJENUM.部门设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiDeparment_Click();
                }
                else if (obj == JDTXZJJENUM.员工设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiEmployee_Click();
                }
                else if (obj == JDTXZJJENUM.通讯公司设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    // Like PBX setup, the carrier setup needs the cache to be loaded, and this is
                    // checked only after the permission.
                    if (!_isInit)
                    {
                        MessageClass.ShowMessages("当前缓存没有加载完成 请稍后再试");
                        return;
                    }

                    tsmiCommunicationCompany_Click();
                }
                else if (obj == JDTXZJJENUM.重复计费规则设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiRepeatCalculate_Click();
                }
                else if (obj == JDTXZJJENUM.酒店设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    // After the hotel settings dialog closes, the four values it may have changed
                    // are read back from appConfigManager in a fixed order: CSCS, JGSJM, FJRZ,
                    // then FJTF.
                    FormMainWineshop frm = new FormMainWineshop();
                    frm.ShowDialog();
                    //获取参数
                    var cscs_model = appConfigManager.GetModel("CFCS_Wineshop");
                    // An empty or null stored value keeps the current CSCS. A non-numeric value
                    // makes Convert.ToInt32 throw FormatException; the outer catch then ends the
                    // handler, and JGSJM, FJRZ and FJTF are not reloaded.
                    if (!string.IsNullOrEmpty(cscs_model))
                    {
                        CSCS = Convert.ToInt32(cscs_model);
                    }
                    var jgsjm_model = appConfigManager.GetModel("JGSJ_Wineshop");
                    // The same rule holds for JGSJM: empty keeps the old number, and a value such
                    // as "30" becomes 30.
                    if (!string.IsNullOrEmpty(jgsjm_model))
                    {
                        JGSJM = Convert.ToInt32(jgsjm_model);
                    }
                    // FJRZ and FJTF take the stored strings directly, with no empty check.
                    FJRZ = appConfigManager.GetModel("FJDZ_CheckIn_Wineshop");
                    FJTF = appConfigManager.GetModel("FJDZ_CheckOut_Wineshop");
                }
                else if (obj == JDTXZJJENUM.第三方中间件)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    // Both third-party dialogs are opened without event wiring, and no settings
                    // are reloaded after they close.
                    FormDHFZPYJ frm = new FormDHFZPYJ();
                    frm.ShowDialog();
                }
                else if (obj == JDTXZJJENUM.第三方数据库)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    FormDHFSRYJ frm = new FormDHFSRYJ();
                    frm.ShowDialog();
                }
                else if (obj == JDTXZJJENUM.管理员设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiAdmin_Click();
                }
                else if (obj == JDTXZJJENUM.系统参数设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiSysSetup_Click();
                }
                else if (obj == JDTXZJJENUM.固话修正板设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiPhoneInfo_Click();
                }
                else if (obj == JDTXZJJENUM.手机修正板设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiMobileInfo_Click();
                }
                else if (obj == JDTXZJJENUM.数据库维护)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    数据库维护ToolStripMenuItem_Click();
                }
                else if (obj == JDTXZJJENUM.语言设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    语言设置ToolStripMenuItem_Click();
                }
                else if (obj == JDTXZJJENUM.话单查询)
                {
                    // Every query and statistics entry from here to the end of the chain shares
                    // the "查询JG" permission.
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiRecordSearch_Click();
                }
                else if (obj == JDTXZJJENUM.员工操作记录)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiOperateRecord_Click();
                }
                else if (obj == JDTXZJJENUM.员工通话次数统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiEmployeeCallNumCount_Click();
                }
                else if (obj == JDTXZJJENUM.员工通话时长统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiEmployeeCallLongCount_Click();
                }
                else if (obj == JDTXZJJENUM.员工通话费用统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiEmployeeCallChargeCount_Click();
                }
                else if (obj == JDTXZJJENUM.员工通话时间统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiEmployeeCallTimeCount_Click();
                }
                else if (obj == JDTXZJJENUM.员工话务排行榜)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    员工话务排行旁ToolStripMenuItem_Click();
                }
                else if (obj == JDTXZJJENUM.员工单个通话时长)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiEmployeeSingleCallLong_Click();
                }
                else if (obj == JDTXZJJENUM.员工单个通话费用)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiEmployeeSingleCallCharge_Click();
                }
                else if (obj == JDTXZJJENUM.部门通话次数统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiBranchCallNumCount_Click();
                }
                else if (obj == JDTXZJJENUM.部门通话时长统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiBranchCallLongCount_Click();
                }
                else if (obj == JDTXZJJENUM.部门通话费用统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiBranchCallChargeCount_Click();
                }
                else if (obj == JDTXZJJENUM.部门通话时间统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiBranchCallTimeCount_Click();
                }
                else if (obj == JDTXZJJENUM.部门话务排行榜)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    部门话务排行ToolStripMenuItem_Click();
                }
                else if (obj == JDTXZJJENUM.部门单个通话时长)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiBranchSingleCallLong_Click_1();
                }
                else if (obj == JDTXZJJENUM.部门单个通话费用)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiBranchSingleCallCharge_Click();
                }
                else if (obj == JDTXZJJENUM.话务应答比对统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiCallRingCompareCount_Click();
                }
                else if (obj == JDTXZJJENUM.话务相同号码统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiCallSameCount_Click();
                }
                else if (obj == JDTXZJJENUM.话务来去分析)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    // Two report entries create their forms from the Reports namespace directly
                    // instead of going through a menu handler.
                    Reports.FormCallInOutReord frm = new Reports.FormCallInOutReord();
                    frm.ShowDialog();

                }
                else if (obj == JDTXZJJENUM.呼入方向来电地区统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiCallInCount_Click();
                }
                else if (obj == JDTXZJJENUM.单方向区域通讯统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiAreaCallCount_Click();
                }
                else if (obj == JDTXZJJENUM.区域费用排行榜)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JG"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    Reports.FormCarryPasswordCallChargeRanking frm = new Reports.FormCarryPasswordCallChargeRanking();
                    frm.ShowDialog();
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// This handles the default console dialog's SendEvent. The string payload is not used, so
        /// any text the dialog sends triggers the same DayNightService restart.
        /// </summary>
        private void FormIntegrationMNB_SendEvent(string obj)
        {
            DayNightService();
        }
        /// <summary>
        /// Reloads the effective day/night setting, regroups the extensions, and restarts the
        /// group-monitoring thread. The old thread is aborted before the new one is created, so at
        /// most one GaldeviaR11GroupConnect thread runs through this field at a time.
        /// </summary>
        private void DayNightService()
        {
            // The setting is reloaded before groupExt and before the new thread starts, so both
            // run after _EffectiveSetup holds the latest saved value.
            _EffectiveSetup = appConfigManager.GetModel("EffectiveSetup");
            groupExt();
            // The first call finds the field null and only starts a thread. Later calls, such as
            // each SendEvent from the console dialog, abort the running thread first.
            if (galdeviaR11GroupThread != null)
            {
                // Thread.Abort raises ThreadAbortException inside GaldeviaR11GroupConnect at whatever
                // point it has reached, so that method must tolerate being stopped mid-step.
                galdeviaR11GroupThread.Abort();
                galdeviaR11GroupThread = null;
            }
            galdeviaR11GroupThread = new Thread(GaldeviaR11GroupConnect);
            // The name identifies this thread in debugger thread lists.
            galdeviaR11GroupThread.Name = "galdeviaR11Group Thread";
            // As a background thread it does not keep the process alive once the foreground
            // threads have exited.
            galdeviaR11GroupThread.IsBackground = true;
            galdeviaR11GroupThread.Start();

        }
    }
}
