/*
 * Routes a selection from a LYENUM value to the matching settings, recording, query or statistics
 * screen, after an access check. userControlLY1_eventFrom walks an else-if chain on that value. In
 * every branch the login name "admin" passes at once; any other user needs _functionAuthority to
 * contain the one permission key shared by that branch's group. An allowed branch either builds a
 * form and shows it modally or calls an existing FormMain handler, and a refused one shows the
 * no-permission message. The switch-settings branch also reads _isInit, the collector branch reads
 * usingPbxAll, and any exception along the way is caught and dropped.
 */
using BillCommon.Reports;
using BillCommon.SystemSet;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.BLL.ClientSocketBLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.BusinessLogic.CommClass;
using TELSALIA.BillCommon.Models.CustomModel;
using TELSALIA.BillCommon.Models.CustomModel.Enums;
using TELSALIA.BillCommon.Models.CustomModel.RealTimeMonitor;
using TELSALIA.BillCommon.Models.DataModel;
using GS.LogLib;
using Interface;
using ProgramUtil;
using PublicAccount;
using System;
using System.Windows.Forms;

namespace BillCommon
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// obj selects at most one branch, because the chain stops at the first equal value; a
        /// value with no branch does nothing and shows no message. The permission keys split the
        /// branches into groups. "语音交换机LY" covers xitongshezhi, lujiacaishiji, zhongjidizhi,
        /// fenjimingchengshezhi, haomaganrao and huadanguolv. "网关LY" covers the two wangguan
        /// values. "录音LY" covers luyinchucheng, jiankongcanshushezhi and jiamijiluyinguanli. "系统LY"
        /// covers bumengshezhi through yuyanshezhi. "查询LY" covers luyinchaxun through
        /// diqutongjicishu.
        /// </summary>
        private void userControlLY1_eventFrom(LYENUM obj)
        {
          
            // The try spans the whole chain. An exception thrown while a dialog is built or shown,
            // or inside any called handler, ends in the empty catch at the bottom, and the method
            // returns with no message.
            try
            {
                //系统设置
                if (obj == LYENUM.xitongshezhi)
                {
                    //交换机设置
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("语音交换机LY"))
                    {
                        // Admin status alone is not enough here, because the switch settings also
                        // wait for _isInit, and only this branch tests it. Until _isInit is true
                        // the user gets the cache-not-loaded message and can try again later.
                        // Every other branch opens its screen whatever _isInit holds.
                        if (_isInit)
                        {
                            // Reached only when both the access check and _isInit pass.
                            tsmiPBXSetup_Click();
                        }
                        else
                        {
                            // Shown to admin as well, because this test comes after the access
                            // check has already passed.
                            MessageClass.ShowMessages("当前缓存没有加载完成 请稍后再试");
                        }
                    }
                    else
                    {
                        // Every branch shows this same refusal text, so the user is not told which
                        // permission key was missing.
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
  
                }
                else if (obj == LYENUM.lujiacaishiji)
                {
                    //录音采集机

                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("语音交换机LY"))
                    {
                        // The collector screen depends on the Brand of usingPbxAll, compared by
                        // exact, case-sensitive string equality. Each brand test checks for null
                        // first, so reading Brand never runs on a null usingPbxAll. With no switch
                        // loaded, or with a brand that matches neither string, control falls
                        // through to the generic form.
                        if (usingPbxAll != null && usingPbxAll.Brand == "星网锐捷")
                        {
                            // The first brand-specific form. ShowDialog blocks this method until
                            // the user closes it.
                            FormXWRecorderPBXCommunication f10 = new FormXWRecorderPBXCommunication();
                            f10.ShowDialog();
                        }
                        else if (usingPbxAll != null && usingPbxAll.Brand == "鼎信通达")
                        {
                            // The second brand-specific form, chosen only if the first brand
                            // string did not match.
                            FormDINSTARRecorderPBXCommunication f10 = new FormDINSTARRecorderPBXCommunication();
                            f10.ShowDialog();
                        }
                        else
                        {
                            // Fallback for a null usingPbxAll or any other Brand value, such as
                            // one of the two brands written with different letter case.
                            FormRecorderPBXCommunication f10 = new FormRecorderPBXCommunication();
                            f10.ShowDialog();
                        }
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                 
                }
                else if (obj == LYENUM.zhongjidizhi)
                {
                    //中继地址
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("语音交换机LY"))
                    {
                        // Hands off to the parameterless tsmiTrunk_Click instead of building a
                        // form here. The trunk screen therefore opens just as that handler opens
                        // it, including any checks the handler makes itself.
                        tsmiTrunk_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                 
                }
                else if (obj == LYENUM.fenjimingchengshezhi)
                {
                    //分机名称
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("语音交换机LY"))
                    {
                        // The literal "a" goes to tsmiExtension_Click unchanged; what it selects
                        // is decided inside that handler.
                        tsmiExtension_Click("a");
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                 
                }
                else if (obj == LYENUM.haomaganrao)
                {
                    //号码干扰设置
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("语音交换机LY"))
                    {
                        // Same pattern as the trunk branch: only the access check happens here,
                        // and everything else is left to the handler.
                        tsmiNumFilter_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.huadanguolv) {

                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("语音交换机LY"))
                    {
                        // Bill filtering uses the handler whose name starts with 话单过滤, and the
                        // name is used as it stands. This branch is guarded by the switch key, not
                        // the query key.
                        话单过滤ToolStripMenuItem_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.wangguanlujiecailuru)
                {
                    //网关录音采录介入参数设置
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("网关LY"))
                    {
                        // Gateway screens need "网关LY" instead of the switch key, so a user can
                        // hold one key without the other.
                        FormRecorderGateway f12 = new FormRecorderGateway();
                        // InitOutputParam_NEW of this form is attached before ShowDialog, so any
                        // InitOutputParamEvent the gateway form raises while open reaches
                        // FormMain. A new FormRecorderGateway is built on each selection, so each
                        // instance gets exactly one subscription from here.
                        f12.InitOutputParamEvent += new FormRecorderGateway.InitOutputParam_NEW(InitOutputParam_NEW);
                        f12.ShowDialog();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                  
                }
                else if (obj == LYENUM.wangguanlujiecaiguanli)
                {
                    //网关录音采录接口管理

                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("网关LY"))
                    {
                        // This gateway form gets no handler attached here, unlike the parameter
                        // form above.
                        FormRecorderInterface f13 = new FormRecorderInterface();
                        f13.ShowDialog();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                 
                }
                else if (obj == LYENUM.luyinchucheng)
                {
                    //录音数据存储

                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("录音LY"))
                    {
                        // The storage, monitor and encryption screens share the "录音LY" key, and
                        // each selection builds a new form that is shown modally.
                        FormRecorderStorage f15 = new FormRecorderStorage();
                        f15.ShowDialog();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                   
                }
                else if (obj == LYENUM.jiankongcanshushezhi)
                {
                    //监控器录音参数设置
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("录音LY"))
                    {
                        // New instance per selection, so no state set on a previous
                        // FormMonitorParameter is carried over by this code.
                        FormMonitorParameter f16 = new FormMonitorParameter();
                        f16.ShowDialog();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
               
                }
                else if (obj == LYENUM.jiamijiluyinguanli)
                {
                    //加密录音管理
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("录音LY"))
                    {
                        // Last branch under the recording key; the next branch starts the system
                        // group.
                        FormEncryptionParameter f17 = new FormEncryptionParameter();
                        f17.ShowDialog();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.bumengshezhi)
                {
                    //部门设置
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("系统LY"))
                    {
                        // From here the branches check "系统LY". Most of them hand off to existing
                        // FormMain handlers rather than create forms.
                        tsmiDeparment_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.yuangongshezhi)
                {
                    //员工设置
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("系统LY"))
                    {
                        // Employee settings use the same system key as departments, so one grant
                        // unlocks both screens.
                        tsmiEmployee_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                 
                }
                else if (obj == LYENUM.yujingxinxi)
                {
                    //预警信息
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("系统LY"))
                    {
                        // Delegates like the department branch; only the access check happens
                        // here.
                        tsmiWarning_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.guanliyuanshezhi)
                {
                    //管理员设置
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("系统LY"))
                    {
                        // Administrator settings are not limited to admin: any user whose
                        // _functionAuthority contains "系统LY" reaches this handler too.
                        tsmiAdmin_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.xitongcanshu)
                {
                    //系统参数
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("系统LY"))
                    {
                        // System parameters follow the same hand-off pattern, with no extra state
                        // check such as _isInit.
                        tsmiSysSetup_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                 
                }
                else if (obj == LYENUM.guhuadianhuahaoma)
                {
                    //固话电话号码

                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("系统LY"))
                    {
                        // Fixed-line number info goes through its own handler.
                        tsmiPhoneInfo_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                   
                }
                else if (obj == LYENUM.shoujihaoduanma)
                {
                    //手机号段码
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("系统LY"))
                    {
                        // The mobile number-segment screen follows the same pattern.
                        tsmiMobileInfo_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.mingganciguanli)
                {
                    //敏感词管理
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("系统LY"))
                    {
                        // This is the one system branch that builds its form directly instead of
                        // calling a FormMain handler.
                        FormSensitiveWords f114 = new FormSensitiveWords();
                        f114.ShowDialog();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.shujukuweihu)
                {
                    //数据库维护
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("系统LY"))
                    {
                        // The database maintenance handler has a Chinese name, used as it stands,
                        // and is called with no arguments.
                        数据库维护ToolStripMenuItem_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.yuyanshezhi)
                {
                    //语言设置
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("系统LY"))
                    {
                        // Language settings also go through a Chinese-named handler, the last one
                        // in the system group.
                        语言设置ToolStripMenuItem_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                 
                }
                else if (obj == LYENUM.luyinchaxun)
                {
                    //录音查询
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // From here every branch checks "查询LY". Recording search opens
                        // FormSoundSearchNew directly, while most of the later branches call
                        // FormMain handlers.
                        FormSoundSearchNew f29 = new FormSoundSearchNew();
                        f29.ShowDialog();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.tongxuluchaxun)
                {
                    //通话记录查询
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // Call record search is delegated, so only the access check happens in
                        // this method.
                        tsmiRecordSearch_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.rizhicaozuochaxun)
                {
                    //日志操作查询

                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // The operation-log query is delegated the same way.
                        tsmiOperateRecord_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.yuangongshutongjicishu)
                {
                    //员工呼叫次数
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // The employee statistics branches differ only in which handler they call;
                        // each keeps the same key and refusal text.
                        tsmiEmployeeCallNumCount_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                 
                }
                else if (obj == LYENUM.yuangongshutongjishichang)
                {
                    //员工通讯时长
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // Duration statistics per employee.
                        tsmiEmployeeCallLongCount_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
               
                }
                else if (obj == LYENUM.yuangongshutongjifeiyong)
                {
                    //员工话务费用统计

                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // Charge statistics per employee.
                        tsmiEmployeeCallChargeCount_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
             
                }
                else if (obj == LYENUM.yuangongcallsta)
                {
                    //员工话务时间统计
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // Time statistics per employee.
                        tsmiEmployeeCallTimeCount_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                
                }
                else if (obj == LYENUM.yuangonghuawupangpanghang)
                {
                    //员工话务排行旁
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // The employee ranking handler has a Chinese name, used as it stands.
                        员工话务排行旁ToolStripMenuItem_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                  
                }
                else if (obj == LYENUM.yuangongdanshishichanghuawu)
                {
                    //员工单次时长话务
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // Single-call duration per employee.
                        tsmiEmployeeSingleCallLong_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.yuangongdanshihuawufeiyong)
                {
                    //员工单次话务费用
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // Single-call charge per employee, the last of the employee branches.
                        tsmiEmployeeSingleCallCharge_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                  
                }
                else if (obj == LYENUM.bumengtongjicishu)
                {
                    //部门呼叫次数
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // The department statistics mirror the employee ones branch for branch,
                        // each calling the matching tsmiBranch handler.
                        tsmiBranchCallNumCount_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.bumengtongjishichang)
                {
                    //部门统计时长
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // Department counterpart of the employee duration branch.
                        tsmiBranchCallLongCount_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.bumengtongjifeiyong)
                {
                    //部门统计费用
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // Department counterpart of the employee charge branch.
                        tsmiBranchCallChargeCount_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.bumengcallsta)
                {
                    //部门话务时间统计
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // Department counterpart of the employee time branch.
                        tsmiBranchCallTimeCount_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                   
                }
                else if (obj == LYENUM.bumenhuawupangpanghang)
                {
                    //部门话务排行
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // The department ranking handler, like the employee one, has a Chinese
                        // name.
                        部门话务排行ToolStripMenuItem_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.bumendanshihuawu)
                {
                    //部门单次话务
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // Calls tsmiBranchSingleCallLong_Click_1, the name with the _1 suffix,
                        // while the employee counterpart calls a name without a suffix.
                        tsmiBranchSingleCallLong_Click_1();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.bumendanshihuawufeiyong)
                {
                    //部门单次话务费用
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // Last of the department branches.
                        tsmiBranchSingleCallCharge_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                  
                }
                else if (obj == LYENUM.jiuringdengjicangpan)
                {
                    //振铃对比统计
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // Ring comparison statistics go through their own handler under the query
                        // key.
                        tsmiCallRingCompareCount_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                 
                }
                else if (obj == LYENUM.gensuihaomazhongduandeng)
                {
                    //相同号码统计
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // Same-number statistics, again delegated.
                        tsmiCallSameCount_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.guangbokongzhi)
                {
                    //进出线记录
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // For the guangbokongzhi value this code opens FormCallInOutReord, built
                        // directly rather than through a handler.
                        FormCallInOutReord f121 = new FormCallInOutReord();
                        f121.ShowDialog();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }

                }
                else if (obj == LYENUM.jinxianguibaodici)
                {
                    //进线统计次数
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // Incoming-line count statistics.
                        tsmiCallInCount_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                 
                }
                else if (obj == LYENUM.diqutongjicishu)
                {
                    //地区呼入统计次数
                    if (FormLogin.LoginName.Equals("admin") || _functionAuthority.Contains("查询LY"))
                    {
                        // Last branch of the chain. A value that matches none of the branches
                        // leaves the if chain here, and the method returns without showing
                        // anything.
                        tsmiAreaCallCount_Click();
                    }
                    else
                    {
                        MessageClass.ShowMessages("没有当前权限 请联系管理员");
                    }
                
                }
            }
            catch
            {
            }
        }

    }

}
