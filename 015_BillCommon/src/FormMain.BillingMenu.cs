/*
 * Routes the feature buttons of two embedded menu controls, one for the billing module and one for
 * the hang-up SMS module, to the FormMain handlers and dialogs that implement each feature. Each
 * route first checks a permission key against the logged-in user, and a few routes also require
 * the cache flag `_isInit`. Switching the main tab records which module is current in
 * `MainTypeEnum` and points the message output objects at that tab's rich text box. Selecting the
 * recording tab also fills a monitor page through `RealTimeMonitor`, which sizes the pager to a
 * grid of fixed tiles before binding employee rows.
 */
using System;
using System.Windows.Forms;
using NSDSClientControl;
using TcpServer_New;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using ObtaTra;
using TELSALIA.BillCommon.Models.DataModel;
using TELSALIA.BillCommon.Models.CustomModel.Enums;

namespace BillCommon
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Handles a selection from the billing (JF) menu control, which passes the chosen JFENUM
        /// value. The if/else chain tests the value against one enum member per branch, and an
        /// unmatched value falls through with no effect. The branches form three groups by
        /// permission key: the switch, trunk, extension and filter entries check "语音交换机JF", the
        /// setup entries from 部门 to 语言设置 check "系统JF", and the query and report entries from 记录查询
        /// onward check "查询JF". Most branches call an existing menu-item handler, so the control
        /// and the main menu share one code path.
        /// </summary>
        private void userControlJF1_eventFrom(JFENUM obj)
        {
            // Any exception in a branch is caught by the empty catch at the end and discarded, so
            // a failing feature leaves no message. This includes a null `FormLogin.LoginName`,
            // since `.Equals` is called on it.
            try
            {
                if (obj == JFENUM.语音交换机)
                {
                    // The login name "admin" skips the permission test. `string.Equals` is ordinal
                    // and case-sensitive, so "Admin" does not match and must hold the key in
                    // `_functionAuthority` like any other user. Without the right, the user gets a
                    // no-permission message and the branch returns before anything opens.
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("语音交换机JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }

                    // The permission check runs before this cache check, so a user without rights
                    // sees the permission message even while `_isInit` is still false. Only this
                    // entry and 库号配置 wait for the cache, which suggests their handlers read the
                    // loaded cache.
                    if (!_isInit)
                    {
                        MessageClass.ShowMessages("当前缓存没有加载完成 请稍后再试");
                        return;
                    }


                    // The handlers are called with no sender or event arguments, so they must not
                    // depend on a click event's parameters.
                    tsmiPBXSetup_Click();
                }
                else if (obj == JFENUM.中继)
                {
                    // 中继, 分机, 过滤号码 and 话单过滤 reuse the switch key "语音交换机JF" and do not test
                    // `_isInit`. A user who holds that key can open all five entries of this
                    // group.
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("语音交换机JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiTrunk_Click();
                }
                else if (obj == JFENUM.分机)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("语音交换机JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    // An empty string is passed as the handler's single argument, so the extension
                    // view opens without a preset value.
                    tsmiExtension_Click("");
                }
                else if (obj == JFENUM.过滤号码)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("语音交换机JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiNumFilter_Click();
                }
                else if (obj == JFENUM.话单过滤)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("语音交换机JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    话单过滤ToolStripMenuItem_Click();
                }
                else if (obj == JFENUM.部门)
                {
                    // From here through 语言设置, every branch checks the "系统JF" key with the same
                    // admin bypass.
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiDeparment_Click();
                }
                else if (obj == JFENUM.员工)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiEmployee_Click();
                }
                else if (obj == JFENUM.后付费员工)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    后付费员工ToolStripMenuItem_Click();
                }
                else if (obj == JFENUM.预付费员工)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    预付费员工ToolStripMenuItem_Click();
                }
                else if (obj == JFENUM.库号配置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    // As with the switch entry, the cache test comes after the permission test.
                    // Both failures return before `tsmiCommunicationCompany_Click` runs.
                    if (!_isInit)
                    {
                        MessageClass.ShowMessages("当前缓存没有加载完成 请稍后再试");
                        return;
                    }
                    tsmiCommunicationCompany_Click();
                }
                else if (obj == JFENUM.重复计费)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiRepeatCalculate_Click();
                }
                else if (obj == JFENUM.直接挂机配置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    toolStripMenuItem2_Click();
                }
                else if (obj == JFENUM.预警设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiWarning_Click();
                }
                else if (obj == JFENUM.广告计费)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    // The advertising, WeChat, billing-record and unified-analysis entries create
                    // a new dialog each time and show it modally. Each call blocks until the
                    // dialog closes, and the instance is not kept afterwards.
                    FormBillingAD form1 = new FormBillingAD();
                    form1.ShowDialog();
                }
                else if (obj == JFENUM.微信配置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    FormBillingWeChat form2 = new FormBillingWeChat();
                    form2.ShowDialog();
                }
                else if (obj == JFENUM.计费预警设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    FormBillingRecord form3 = new FormBillingRecord();
                    form3.ShowDialog();
                }
                else if (obj == JFENUM.计费停机配置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    FormBillingStopmachine form4 = new FormBillingStopmachine();
                    // The handler must be attached before `ShowDialog`, because `ShowDialog` does
                    // not return until the form closes. Only events raised while the dialog is
                    // open reach `InitOutputParam_NEW` in FormMain.
                    form4.InitOutputParamEvent += new FormBillingStopmachine.InitOutputParam_NEW(InitOutputParam_NEW);
                    form4.ShowDialog();
                }
                else if (obj == JFENUM.统一计费)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    FormBillingUnifiedAnalysis form5 = new FormBillingUnifiedAnalysis();
                    form5.ShowDialog();
                }
                else if (obj == JFENUM.管理员管理)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiAdmin_Click();
                }
                else if (obj == JFENUM.系统设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiSysSetup_Click();
                }
                else if (obj == JFENUM.固话分区设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiPhoneInfo_Click();
                }
                else if (obj == JFENUM.手机号段配置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiMobileInfo_Click();
                }
                else if (obj == JFENUM.数据库维护)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    数据库维护ToolStripMenuItem_Click();
                }
                else if (obj == JFENUM.语言设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    语言设置ToolStripMenuItem_Click();
                }
                else if (obj == JFENUM.记录查询)
                {
                    // From here to the end of the chain, every report and query entry checks the
                    // "查询JF" key.
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiRecordSearch_Click();
                }
                else if (obj == JFENUM.部门话单汇总表)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiDepartmentRecordTotal_Click();
                }
                else if (obj == JFENUM.未知区域通话统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiUnKnowArea_Click();
                }
                else if (obj == JFENUM.冲话费额度)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiCallChargeQuota_Click();
                }
                else if (obj == JFENUM.未接接听异常)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiInceptException_Click();
                }
                else if (obj == JFENUM.操作记录)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiOperateRecord_Click();
                }
                else if (obj == JFENUM.员工拨出次数统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiEmployeeCallNumCount_Click();
                }
                else if (obj == JFENUM.员工拨出时间统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiEmployeeCallLongCount_Click();
                }
                else if (obj == JFENUM.员工拨出费用统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiEmployeeCallChargeCount_Click();
                }
                else if (obj == JFENUM.员工拨出次数时间统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiEmployeeCallTimeCount_Click();
                }
                else if (obj == JFENUM.员工话务排行)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    员工话务排行旁ToolStripMenuItem_Click();
                }
                else if (obj == JFENUM.员工单次通话时间排名)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiEmployeeSingleCallLong_Click();
                }
                else if (obj == JFENUM.员工单次通话费用排名)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiEmployeeSingleCallCharge_Click();
                }
                else if (obj == JFENUM.部门拨出次数统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiBranchCallNumCount_Click();
                }
                else if (obj == JFENUM.部门拨出时间统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiBranchCallLongCount_Click();
                }
                else if (obj == JFENUM.部门拨出费用统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiBranchCallChargeCount_Click();
                }
                else if (obj == JFENUM.部门拨出次数时间统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiBranchCallTimeCount_Click();
                }
                else if (obj == JFENUM.部门话务排行)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    部门话务排行ToolStripMenuItem_Click();
                }
                else if (obj == JFENUM.部门单次通话时间排名)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiBranchSingleCallLong_Click_1();
                }
                else if (obj == JFENUM.部门单次通话费用排名)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiBranchSingleCallCharge_Click();
                }
                else if (obj == JFENUM.呼入呼出次数比较统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiCallRingCompareCount_Click();
                }
                else if (obj == JFENUM.联系人第一次通话时间统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiCallSameCount_Click();
                }
                else if (obj == JFENUM.呼入呼出次数趋势图)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    // This entry and 拨出带密码话单 build forms from the Reports namespace directly
                    // instead of calling a menu handler. Both are shown modally and dropped when
                    // closed.
                    Reports.FormCallInOutReord callInOutReport = new Reports.FormCallInOutReord();
                    callInOutReport.ShowDialog();
                }
                else if (obj == JFENUM.呼入次数统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiCallInCount_Click();
                }
                else if (obj == JFENUM.地区通话次数统计)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiAreaCallCount_Click();
                }
                else if (obj == JFENUM.拨出带密码话单)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询JF"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    Reports.FormCarryPasswordCallChargeRanking form = new Reports.FormCarryPasswordCallChargeRanking();
                    form.ShowDialog();
                }

            }
            catch
            { }
        }

        /// <summary>
        /// Handles a selection from the hang-up SMS (GJDX) menu control. It follows the JF method's
        /// pattern: admin bypass, then a key test in `_functionAuthority`, then a call to a shared
        /// handler or a modal dialog. The keys here end in "GJDX" and are separate from the JF
        /// keys, so the switch, department and admin screens need a separate grant in each module.
        /// The keys are "语音交换机GJDX" for switch, trunk and extension, "网关GJDX" for the gateway and
        /// template dialogs, "系统GJDX" for setup, and "查询GJDX" for the two record views. Exceptions
        /// are swallowed by the empty catch as before.
        /// </summary>
        private void userControlGJDX1_eventFrom(GJDXENUM obj)
        {
            try
            {
                if (obj == GJDXENUM.语音交换机)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("语音交换机GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    // Only the switch entry in this module waits for `_isInit`. Trunk and
                    // extension open even before the cache has loaded.
                    if (!_isInit)
                    {
                        MessageClass.ShowMessages("当前缓存没有加载完成 请稍后再试");
                        return;
                    }
                    tsmiPBXSetup_Click();
                }
                else if (obj == GJDXENUM.中继)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("语音交换机GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiTrunk_Click();
                }
                else if (obj == GJDXENUM.分机)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("语音交换机GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiExtension_Click("");
                }
                else if (obj == GJDXENUM.网关)
                {
                    // The gateway and template entries share the "网关GJDX" key.
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("网关GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    
                    // `ShowDialog` blocks, so the four message settings below are read only after
                    // the gateway dialog has closed.
                    FormHangUpMessagesGateway form = new FormHangUpMessagesGateway();
                    form.ShowDialog();
                    // The fields `msgUserName`, `msgPwd`, `msgSignName` and `msgCallInContent` are
                    // refreshed from the stored configuration. Any values changed in the dialog
                    // then take effect for later sends without a restart. The keys are read
                    // exactly as written, including the lower-case "msgCallInContent".
                    msgUserName = appConfigManager.GetModel("MsgUserName");
                    msgPwd = appConfigManager.GetModel("MsgPassword");
                    msgSignName = appConfigManager.GetModel("MsgSignName");
                    msgCallInContent = appConfigManager.GetModel("msgCallInContent");
                }
                else if (obj == GJDXENUM.模板)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("网关GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }

                    // The template dialog reloads the same four settings after it closes, as the
                    // gateway branch does.
                    FormHangUpTemplate form = new FormHangUpTemplate();
                    form.ShowDialog();
                    msgUserName = appConfigManager.GetModel("MsgUserName");
                    msgPwd = appConfigManager.GetModel("MsgPassword");
                    msgSignName = appConfigManager.GetModel("MsgSignName");
                    msgCallInContent = appConfigManager.GetModel("msgCallInContent");
                }
                else if (obj == GJDXENUM.部门)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiDeparment_Click();
                }
                else if (obj == GJDXENUM.员工)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiEmployee_Click();
                }
                else if (obj == GJDXENUM.预警设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiWarning_Click();
                }
                else if (obj == GJDXENUM.管理员管理)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiAdmin_Click();
                }
                else if (obj == GJDXENUM.系统设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiSysSetup_Click();
                }
                else if (obj == GJDXENUM.固话分区设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiPhoneInfo_Click();
                }
                else if (obj == GJDXENUM.手机号段配置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    tsmiMobileInfo_Click();
                }
                else if (obj == GJDXENUM.数据库维护)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    数据库维护ToolStripMenuItem_Click();
                }
                else if (obj == GJDXENUM.语言设置)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("系统GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    语言设置ToolStripMenuItem_Click();
                }
                else if (obj == GJDXENUM.发送记录)
                {
                    // The send-record and warning-record views are the only entries gated by
                    // "查询GJDX".
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    挂机短信发送记录ToolStripMenuItem_Click();
                }
                else if (obj == GJDXENUM.预警记录)
                {
                    if (!FormLogin.LoginName.Equals("admin") && !_functionAuthority.Contains("查询GJDX"))
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                        return;
                    }
                    挂机短信预警记录ToolStripMenuItem_Click();
                }
            }
            catch
            { }
        }

        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reacts to a main-tab switch by setting `MainTypeEnum` to the module whose tab is now
        /// selected. It also directs output to that tab's message box by building both
        /// ShowMessageInMainForm variants on it. The work is skipped when another window is on top
        /// of the open-form list. Any exception, such as a null `SelectedTab` or a failed enum
        /// parse, is swallowed.
        /// </summary>
        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Proceeds only when no form is open or the last opened form has the caption
                // compared below. When a child dialog is still open, tab switches leave the module
                // state and message target unchanged.
                Form form = GetActiveForm();
                if (form == null || form.Text == "交换机通讯管理系统")
                {
                    // `"Normal".ToUpper()` gives "NORMAL". `Enum.Parse` without the ignore-case
                    // flag matches names exactly, so both DisplayLevel enums must declare a member
                    // spelled NORMAL. Otherwise the parse throws and the whole handler exits
                    // through the catch.
                    DisplayLevel curLevel = (DisplayLevel)Enum.Parse(typeof(DisplayLevel),
                        "Normal".ToUpper());
                    ProgramUtil.DisplayLevel programUtilDisplayLevel = (ProgramUtil.DisplayLevel)Enum.Parse(typeof(ProgramUtil.DisplayLevel), "Normal".ToUpper());


                    // Tabs are matched by their trimmed caption text, so renaming a tab's caption
                    // breaks its case here. A caption that matches none of the four leaves
                    // `MainTypeEnum` as it was.
                    if (tabMain.SelectedTab.Text.Trim() == "中间件")
                    {
                        MainTypeEnum = MainTypeENUM.ZJJ;
                        // Both message helpers are built on the same box and not stored here, so
                        // their effect must come from construction. The two calls keep the local
                        // and the ProgramUtil output paths writing to the same tab.
                        new ShowMessageInMainForm(rtxMessage, curLevel); //信息窗体方法调用
                        new ProgramUtil.ShowMessageInMainForm(rtxMessage, programUtilDisplayLevel);
                    }
                    else if (tabMain.SelectedTab.Text.Trim() == "录音")
                    {
                        MainTypeEnum = MainTypeENUM.LY;
                        new ShowMessageInMainForm(rtxMessageLY, curLevel); //信息窗体方法调用
                        new ProgramUtil.ShowMessageInMainForm(rtxMessageLY, programUtilDisplayLevel);
                        // Only the recording tab refreshes data on selection. Each switch to it
                        // re-runs `RealTimeMonitor` with no search text, which resizes and rebinds
                        // the monitor pager.
                        RealTimeMonitor();
                    }
                    else if (tabMain.SelectedTab.Text.Trim() == "话单管理")
                    {
                        MainTypeEnum = MainTypeENUM.JF;
                        new ShowMessageInMainForm(rtxMessageJF, curLevel); //信息窗体方法调用
                        new ProgramUtil.ShowMessageInMainForm(rtxMessageJF, programUtilDisplayLevel);
                    }
                    else if (tabMain.SelectedTab.Text.Trim() == "挂机短信")
                    {
                        MainTypeEnum = MainTypeENUM.GJDX;
                        new ShowMessageInMainForm(rtxMessageGJDX, curLevel); //信息窗体方法调用
                        new ProgramUtil.ShowMessageInMainForm(rtxMessageGJDX, programUtilDisplayLevel);
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Returns the last entry of `Application.OpenForms`, which is the most recently opened
        /// form still open and not necessarily the one with focus. Returns null when the collection
        /// is empty. It is static, so any code can call it without a FormMain instance.
        /// </summary>
        public static Form GetActiveForm()
        {
            if (Application.OpenForms.Count > 0)
                return Application.OpenForms[Application.OpenForms.Count - 1];
            else
                return null;
        }

        /// <summary>
        /// 实时监听
        /// </summary>
        private void RealTimeMonitor(string strSearch = "")
        {
            // The panel's current client size decides how many monitor tiles fit on one page.
            // Calling this after a resize gives a different page size.
            int width = this.panMonitor.Width;
            int height = this.panMonitor.Height;

            // Each tile is assumed to take 132 by 66 pixels. The page holds as many whole tiles as
            // fit in each direction.
            int pageWidth = 132;
            int pageHeight = 66;

            // Integer division drops partial tiles. For a 700 by 300 panel, 300 / 66 = 4 rows and
            // 700 / 132 = 5 columns, so `PageSize` becomes 20. A panel narrower than 132 or
            // shorter than 66 pixels gives 0.
            var intBij = height / pageHeight;
            var intCon = width / pageWidth;

            this.pager.PageSize = intBij * intCon;
            // Each call gives the pager a fresh DataGridView that is not added to any container
            // here, so the grid only serves as the pager's data holder. The visible tiles are laid
            // out by `SetTLP`.
            this.pager.dataGridView = new DataGridView();
            // The pager queries table `d_Employee` with `ExtensionNum` as both main field and sort
            // order, and selects all columns with "*". Tiles therefore appear in extension-number
            // order.
            this.pager.TableName = "d_Employee";
            this.pager.MostlyField = "ExtensionNum";
            string text = "*";
            this.pager.ShowField = text;
            this.pager.OrderField = "ExtensionNum";

            // `strSearch` is appended directly after the fixed IsRecording filter with no
            // connector added. A caller must start it with its own operator, for example " and
            // ExtensionNum like '8%'". The default empty string keeps only employees with
            // IsRecording set to 'true'.
            pager.Condition = " IsRecording='true' " + strSearch; ;
            // Binding happens after every pager property is set, because `DataBind` uses the page
            // size, table, fields, order and condition assigned above.
            this.pager.DataBind(null);

            // `SetTLP` runs after `DataBind`, so it works with the page the pager has just loaded.
            SetTLP();
        }

    }
}
