/*
 * Checks and saves the warning settings edited on this form: the mail server and proxy settings,
 * and, for each WarningType from 0 to 5, its receivers and one Warninginfo row. tsbSave_Click
 * first collects every validation message in one StringBuilder and stops if there are any.
 * Otherwise it calls ClearData to empty the Warninginfo, Warningreceiver and Warningsendset
 * tables, rebuilds them from the controls and updates some AppConfig keys. Every write appends its
 * error text to one buffer, and that buffer decides the final message. GetAdminInfo keeps picked
 * admins in a PictureBox Tag dictionary that the save reads later, and the many button handlers
 * pass the clicked button to CommMethod.InsertPostionText for one of four content boxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.Models.DataModel;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.CustomModel.Enums;

namespace BillCommon.SystemSet
{
    public partial class FormWarning : Form
    {
        /// <summary>
        /// Runs in two phases. All checks run first and add lines to strMsg. Only when no line was
        /// added does the delete-then-insert save run, so one invalid field stops every write.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            // Validation sink: each failed rule appends one line. A non-empty builder at the end
            // means nothing is deleted or saved, and all messages are shown together.
            StringBuilder strMsg = new StringBuilder();

            //判断邮件信息
            if (string.IsNullOrEmpty(txtYJFSAddress.Text.Trim()))
            {
                strMsg.AppendLine("邮件服务器地址不能为空");
            }
            if (string.IsNullOrEmpty(txtYJFSUserName.Text.Trim()))
            {
                strMsg.AppendLine("邮件用户名不能为空");
            }
            // An empty password is accepted only when cbAnonymous is checked. The same checkbox is
            // saved below as the MailAnonymous config value.
            if (string.IsNullOrEmpty(txtYJFSPwd.Text.Trim()) && !cbAnonymous.Checked)
            {
                strMsg.AppendLine("邮件密码不能为空");
            }
            //判断代理
            if (chkDL.Checked)
            {
                // Proxy host, user name and password are required only while chkDL is checked. The
                // proxy fields are still saved below when it is unchecked.
                if (string.IsNullOrEmpty(txtDLDataHost.Text.Trim()))
                {
                    strMsg.AppendLine("代理服务器地址不能为空");
                }
                if (string.IsNullOrEmpty(txtDLUserName.Text.Trim()))
                {
                    strMsg.AppendLine("代理用户名不能为空");
                }
                if (string.IsNullOrEmpty(txtDLPwd.Text.Trim()))
                {
                    strMsg.AppendLine("代理密码不能为空");
                }
            }

            //通话费用预警信息
            if (chkTHFYYJ.Checked)
            {
                // When the admin receiver option is on, the text box must hold something other
                // than whitespace. That box is filled by GetAdminInfo from the picked admins.
                if (chkTHFYYJGLY.Checked)
                {
                    if (string.IsNullOrEmpty(txtTHFYYJGLY.Text.Trim()))
                    {
                        strMsg.AppendLine("通话费用预警接收管理员不能为空");
                    }
                }
                if (chkTHFYYJQT.Checked)
                {
                    // A value equal to the prompt text counts as nothing entered, so that case
                    // reports an empty list instead of a bad address.
                    if (txtTHFYYJQT.GetTxtValue() == "请输入电子邮箱地址，多个地址用英文逗号分隔")
                    {
                        strMsg.AppendLine("通话费用预警接收其它人员不能为空");
                    }
                    else
                    {
                        bool IsEpt = true;
                        // Each comma-separated piece goes to CommValidate.IsEMail untrimmed. The
                        // loop stops at the first piece that fails, so only one format message is
                        // added however many addresses are bad.
                        string[] ArrEmail = txtTHFYYJQT.GetTxtValue().Split(',');
                        foreach (string item in ArrEmail)
                        {
                            if (!CommValidate.IsEMail(item))
                            {
                                IsEpt = false;
                                break;
                            }
                        }
                        if (!IsEpt)
                        {
                            strMsg.AppendLine("通话费用预警接收其它人员邮箱格式不正确");
                        }
                    }
                }
                // At least one of the four receiver kinds (admin, BMZG, YG, other) must be checked
                // while the THFYYJ warning is enabled.
                if (!chkTHFYYJGLY.Checked && !chkTHFYYJBMZG.Checked && !chkTHFYYJYG.Checked && !chkTHFYYJQT.Checked)
                {
                    strMsg.AppendLine("通话费用预警接收对象不能为空");
                }
            }

            //通讯异常预警信息
            if (chkTHSCYJ.Checked)
            {
                if (chkTHSCYJGLY.Checked)
                {
                    // Same rule as the THFYYJ admin check: the box must hold non-whitespace text
                    // when its admin option is checked.
                    if (string.IsNullOrEmpty(txtTHSCYJGLY.Text.Trim()))
                    {
                        strMsg.AppendLine("通讯异常预警接收管理员不能为空");
                    }
                }
                if (chkTHSCYJQT.Checked)
                {
                    // The THSCYJ section repeats the prompt-text and address checks of the THFYYJ
                    // section with its own controls.
                    if (txtTHSCYJQT.GetTxtValue() == "请输入电子邮箱地址，多个地址用英文逗号分隔")
                    {
                        strMsg.AppendLine("通讯异常预警接收其它人员不能为空");
                    }
                    else
                    {
                        bool IsEpt = true;
                        string[] ArrEmail = txtTHSCYJQT.GetTxtValue().Split(',');
                        foreach (string item in ArrEmail)
                        {
                            if (!CommValidate.IsEMail(item))
                            {
                                IsEpt = false;
                                break;
                            }
                        }
                        if (!IsEpt)
                        {
                            strMsg.AppendLine("通讯异常预警接收其它人员邮箱格式不正确");
                        }
                    }
                }
                // While THSCYJ is enabled, one of its four receiver checkboxes must be checked.
                if (!chkTHSCYJGLY.Checked && !chkTHSCYJBMZG.Checked && !chkTHSCYJYG.Checked && !chkTHSCYJQT.Checked)
                {
                    strMsg.AppendLine("通讯异常预警接收对象不能为空");
                }
            }

            //话单异常预警信息
            if (chkJSYCYJ.Checked)
            {
                if (chkJSYCYJGLY.Checked)
                {
                    // This check tests Text without Trim, unlike the two sections above, so a box
                    // holding only spaces passes here.
                    if (string.IsNullOrEmpty(txtJSYCYJGLY.Text))
                    {
                        strMsg.AppendLine("话单异常预警接收管理员不能为空");
                    }
                }
                if (chkJSYCYJQT.Checked)
                {
                    // The JSYCYJ other-receiver box gets the same prompt-text and address checks
                    // as the sections above.
                    if (txtJSYCYJQT.GetTxtValue() == "请输入电子邮箱地址，多个地址用英文逗号分隔")
                    {
                        strMsg.AppendLine("话单异常预警接收其它人员不能为空");
                    }
                    else
                    {
                        bool IsEpt = true;
                        string[] ArrEmail = txtJSYCYJQT.GetTxtValue().Split(',');
                        foreach (string item in ArrEmail)
                        {
                            if (!CommValidate.IsEMail(item))
                            {
                                IsEpt = false;
                                break;
                            }
                        }
                        if (!IsEpt)
                        {
                            strMsg.AppendLine("话单异常预警接收其它人员邮箱格式不正确");
                        }
                    }
                }
                // This section offers only two receiver kinds, admin and other, and one of them
                // must be checked.
                if (!chkJSYCYJGLY.Checked && !chkJSYCYJQT.Checked)
                {
                    strMsg.AppendLine("话单异常预警接收对象不能为空");
                }
                // At least one of checkBox1 to checkBox7 must be checked. The saved TakeEffectDay
                // does not come from them: it comes from GetJSYCCheckTakeEffectDay.
                if (checkBox1.Checked || checkBox2.Checked || checkBox3.Checked || checkBox4.Checked || checkBox5.Checked || checkBox6.Checked || checkBox7.Checked)
                {

                }
                else
                {
                    strMsg.AppendLine("话单异常预警生效日期不能为空");
                }
            }

            //集成异常预警信息
            if (chkJCYCYJ.Checked)
            {
                if (chkJCYCYJGLY.Checked)
                {
                    // As in the JSYCYJ section, Text is tested untrimmed.
                    if (string.IsNullOrEmpty(txtJCYCYJGLY.Text))
                    {
                        strMsg.AppendLine("集成异常预警接收管理员不能为空");
                    }
                }
                if (chkJCYCYJQT.Checked)
                {
                    // The JCYCYJ other-receiver box gets the same prompt-text and address checks.
                    if (txtJCYCYJQT.GetTxtValue() == "请输入电子邮箱地址，多个地址用英文逗号分隔")
                    {
                        strMsg.AppendLine("集成异常预警接收其它人员不能为空");
                    }
                    else
                    {
                        bool IsEpt = true;
                        string[] ArrEmail = txtJCYCYJQT.GetTxtValue().Split(',');
                        foreach (string item in ArrEmail)
                        {
                            if (!CommValidate.IsEMail(item))
                            {
                                IsEpt = false;
                                break;
                            }
                        }
                        if (!IsEpt)
                        {
                            strMsg.AppendLine("集成异常预警接收其它人员邮箱格式不正确");
                        }
                    }
                }
                // Only admin and other receivers exist for JCYCYJ, and one must be checked while
                // it is enabled.
                if (!chkJCYCYJGLY.Checked && !chkJCYCYJQT.Checked)
                {
                    strMsg.AppendLine("集成异常预警接收对象不能为空");
                }
            }

            // The GJDXYJ checks follow the JCYCYJ pattern: an untrimmed admin box, the prompt-text
            // and address checks, and admin or other required. The Steal section saved later as
            // WarningType 5 has no checks at all.
            if (chkGJDXYJ.Checked)
            {
                if (chkGJDXYJGLY.Checked)
                {
                    if (string.IsNullOrEmpty(txtGJDXYJGLY.Text))
                    {
                        strMsg.AppendLine("挂机短信预警接收管理员不能为空");
                    }
                }
                if (chkGJDXYJQT.Checked)
                {
                    if (txtGJDXYJQT.GetTxtValue() == "请输入电子邮箱地址，多个地址用英文逗号分隔")
                    {
                        strMsg.AppendLine("挂机短信预警接收其它人员不能为空");
                    }
                    else
                    {
                        bool IsEpt = true;
                        string[] ArrEmail = txtGJDXYJQT.GetTxtValue().Split(',');
                        foreach (string item in ArrEmail)
                        {
                            if (!CommValidate.IsEMail(item))
                            {
                                IsEpt = false;
                                break;
                            }
                        }
                        if (!IsEpt)
                        {
                            strMsg.AppendLine("挂机短信预警接收其它人员邮箱格式不正确");
                        }
                    }
                }
                if (!chkGJDXYJGLY.Checked && !chkGJDXYJQT.Checked)
                {
                    strMsg.AppendLine("挂机短信预警接收对象不能为空");
                }
            }
            // strErr is reused as the out parameter of every manager call. saveErr joins all of
            // their texts, so any single failure marks the whole save as failed.
            string strErr = string.Empty;
            StringBuilder saveErr = new StringBuilder();

            // Any collected message is shown as a warning, and the tables are left untouched.
            if (strMsg.Length > 0)
            {
                MessageClass.ShowWaringMessages(strMsg.ToString());
            }
            else
            {
                // ClearData empties the three warning tables first, so every save writes a full
                // fresh set of rows instead of editing existing ones. A non-empty result stops the
                // save before anything is inserted.
                if (!string.IsNullOrEmpty(ClearData()))
                {
                    MessageClass.ShowErrorMessages("保存失败");
                }
                else
                {
                    ////=====执行保存操作
                    ////预警发送设置
                    Warningsendset warningsendset = new Warningsendset();
                    // Builds the single Warningsendset row from the mail and proxy controls,
                    // trimming the text values.
                    warningsendset.ServerAddress = txtYJFSAddress.Text.Trim();
                    warningsendset.Port = (int)nuYJFSPort.Value;
                    warningsendset.UserName = txtYJFSUserName.Text.Trim();
                    warningsendset.PassWord = txtYJFSPwd.Text.Trim();
                    // Anonymous mail is stored outside Warningsendset, as the AppConfig key
                    // MailAnonymous with the literal text "true" or "false".
                    AppConfig appConfig = new AppConfig() { ItemKey = "MailAnonymous", ItemValue = cbAnonymous.Checked ? "true" : "false" };
                    appConfigManager.Update(appConfig, out strErr);
                    saveErr.Append(strErr);
                    AppConfig encryptionType = new AppConfig() { ItemKey = "EncryptionType", ItemValue = cbEncryptionType.Text };
                    // The EncryptionType key is written through a new AppConfigManager instance,
                    // not the appConfigManager field used for MailAnonymous and StealAreaCode. It
                    // stores the combo box text as it is.
                    new AppConfigManager().Update(encryptionType, out strErr);
                    saveErr.Append(strErr);
                    // IsProxy is 1 or 0. The proxy fields below are saved either way, so readers
                    // must check this flag.
                    warningsendset.IsProxy = chkDL.Checked ? 1 : 0;
                    // Maps the proxy type text to a code, for example "SOCKS" becomes 1. Any other
                    // text matches no case, and ProxyType keeps whatever value a new
                    // Warningsendset starts with.
                    switch (cbDLType.Text)
                    {
                        case "HTTP":
                            warningsendset.ProxyType = 0;
                            break;
                        case "SOCKS":
                            warningsendset.ProxyType = 1;
                            break;
                        case "用浏览器设置":
                            warningsendset.ProxyType = 2;
                            break;
                        default:
                            break;
                    }
                    warningsendset.ProxyServerAddress = txtDLDataHost.Text.Trim();
                    warningsendset.ProxyName = txtDLUserName.Text.Trim();
                    warningsendset.ProxyPassWord = txtDLPwd.Text.Trim();
                    warningsendset.ProxyPort = (int)nuDLPort.Value;
                    // Add runs after ClearData has removed the old settings row.
                    warningsendsetManager.Add(warningsendset, out strErr);
                    saveErr.Append(strErr);

                    //预警接收人
                    ////通话费用预警
                    if (picTHFYYJGLY.Tag != null && !string.IsNullOrEmpty(picTHFYYJGLY.Tag.ToString()))
                    {
                        Dictionary<string, string> dic = picTHFYYJGLY.Tag as Dictionary<string, string>;

                        foreach (var item in dic)
                        {
                            Warningreceiver model = new Warningreceiver();
                            model.AdminID = int.Parse(item.Key);
                            // WarningType 0 links these receiver rows to the model1 Warninginfo
                            // row saved below. The same number is used in each pair for this
                            // section.
                            model.WarningType = 0;
                            warningreceiverManager.Add(model, out strErr);
                            saveErr.Append(strErr);
                        }
                    }
                    if (!string.IsNullOrEmpty(txtTHFYYJQT.Text))
                    {
                        string[] otherEmail = txtTHFYYJQT.Text.Trim().Split(',');
                        foreach (string item in otherEmail)
                        {
                            Warningreceiver otherModel = new Warningreceiver();
                            otherModel.WarningType = 0;
                            otherModel.OtherEmail = item;
                            warningreceiverManager.Add(otherModel, out strErr);
                            saveErr.Append(strErr);
                        }
                    }

                    //预警日志表
                    Warninginfo model1 = new Warninginfo();
                    model1.WarningType = 0;
                    model1.IsStart = chkTHFYYJ.Checked ? 1 : 0;
                    // BalanceDay is always 1 for this type. The same constant is used for type 5.
                    model1.BalanceDay = 1;
                    model1.IsAdminReceive = chkTHFYYJGLY.Checked ? 1 : 0;
                    model1.IsDeptReceive = chkTHFYYJBMZG.Checked ? 1 : 0;
                    model1.IsEmployeeReceive = chkTHFYYJYG.Checked ? 1 : 0;
                    model1.IsOtherReceive = chkTHFYYJQT.Checked ? 1 : 0;
                    model1.Subject = txtTHFYYJTitle.Text.Trim();
                    model1.Content = txtTHFYYJContent.Text.Trim();
                    warninginfoManager.Add(model1, out strErr);
                    saveErr.Append(strErr);

                    ////通讯异常
                    if (pictureBox1.Tag != null && !string.IsNullOrEmpty(pictureBox1.Tag.ToString()))
                    {
                        Dictionary<string, string> dic = pictureBox1.Tag as Dictionary<string, string>;
                        foreach (var item in dic)
                        {
                            Warningreceiver model = new Warningreceiver();
                            model.AdminID = int.Parse(item.Key);
                            model.WarningType = 1;
                            warningreceiverManager.Add(model, out strErr);
                            saveErr.Append(strErr);
                        }
                    }
                    if (!string.IsNullOrEmpty(txtTHSCYJQT.Text))
                    {
                        string[] otherEmail = txtTHSCYJQT.Text.Trim().Split(',');
                        foreach (string item in otherEmail)
                        {
                            Warningreceiver otherModel = new Warningreceiver();
                            otherModel.WarningType = 1;
                            otherModel.OtherEmail = item;
                            warningreceiverManager.Add(otherModel, out strErr);
                            saveErr.Append(strErr);
                        }
                    }

                    //预警日志表
                    Warninginfo model2 = new Warninginfo();
                    model2.WarningType = 1;
                    model2.IsStart = chkTHSCYJ.Checked ? 1 : 0;
                    // The THSCYJ row takes its duration from nuJSYCWaringParamHour. The JSYCYJ row
                    // below reads the same control, so both types are saved with the same hour
                    // value.
                    model2.WarningDuration = (int)nuJSYCWaringParamHour.Value;
                    model2.IsAdminReceive = chkTHSCYJGLY.Checked ? 1 : 0;
                    model2.IsDeptReceive = chkTHSCYJBMZG.Checked ? 1 : 0;
                    model2.IsEmployeeReceive = chkTHSCYJYG.Checked ? 1 : 0;
                    model2.IsOtherReceive = chkTHSCYJQT.Checked ? 1 : 0;
                    model2.Subject = txtTHSCYJTitle.Text.Trim();
                    model2.Content = txtTHSCYJContent.Text.Trim();
                    warninginfoManager.Add(model2, out strErr);
                    saveErr.Append(strErr);

                    ////话单异常
                    if (picJSYCYJGLY.Tag != null && !string.IsNullOrEmpty(picJSYCYJGLY.Tag.ToString()))
                    {
                        Dictionary<string, string> dic = picJSYCYJGLY.Tag as Dictionary<string, string>;
                        foreach (var item in dic)
                        {
                            Warningreceiver model = new Warningreceiver();
                            model.AdminID = int.Parse(item.Key);
                            model.WarningType = 2;
                            warningreceiverManager.Add(model, out strErr);
                            saveErr.Append(strErr);
                        }
                    }
                    if (!string.IsNullOrEmpty(txtJSYCYJQT.Text))
                    {
                        string[] otherEmail = txtJSYCYJQT.Text.Trim().Split(',');
                        foreach (string item in otherEmail)
                        {
                            Warningreceiver otherModel = new Warningreceiver();
                            otherModel.WarningType = 2;
                            otherModel.OtherEmail = item;
                            warningreceiverManager.Add(otherModel, out strErr);
                            saveErr.Append(strErr);
                        }
                    }
                    //预警日志表
                    Warninginfo model3 = new Warninginfo();
                    model3.WarningType = 2;
                    model3.IsStart = chkJSYCYJ.Checked ? 1 : 0;
                    model3.WarningDuration = (int)nuJSYCWaringParamHour.Value;
                    model3.IsAdminReceive = chkJSYCYJGLY.Checked ? 1 : 0;
                    model3.IsOtherReceive = chkJSYCYJQT.Checked ? 1 : 0;
                    model3.Subject = txtJSYCYJTitle.Text.Trim();
                    model3.Content = txtJSYCYJContent.Text.Trim();
                    // Always receives the constant list of all seven weekdays, whatever checkBox1
                    // to checkBox7 show.
                    model3.TakeEffectDay = GetJSYCCheckTakeEffectDay();
                    model3.TakeEffectStartTime = dtpTakeEffecStartTime.Value;
                    model3.TakeEffectEndTime = dtpTakeEffecEndTime.Value;
                    warninginfoManager.Add(model3, out strErr);
                    saveErr.Append(strErr);

                    ////集成异常
                    if (picJCYCYJGLY.Tag != null && !string.IsNullOrEmpty(picJCYCYJGLY.Tag.ToString()))
                    {
                        Dictionary<string, string> dic = picJCYCYJGLY.Tag as Dictionary<string, string>;
                        foreach (var item in dic)
                        {
                            Warningreceiver model = new Warningreceiver();
                            model.AdminID = int.Parse(item.Key);
                            model.WarningType = 3;
                            warningreceiverManager.Add(model, out strErr);
                            saveErr.Append(strErr);
                        }
                    }
                    if (!string.IsNullOrEmpty(txtJCYCYJQT.Text))
                    {
                        string[] otherEmail = txtJCYCYJQT.Text.Trim().Split(',');
                        foreach (string item in otherEmail)
                        {
                            Warningreceiver otherModel = new Warningreceiver();
                            otherModel.WarningType = 3;
                            otherModel.OtherEmail = item;
                            warningreceiverManager.Add(otherModel, out strErr);
                            saveErr.Append(strErr);
                        }
                    }
                    //预警日志表
                    Warninginfo model4 = new Warninginfo();
                    model4.WarningType = 3;
                    model4.IsStart = chkJCYCYJ.Checked ? 1 : 0;

                    // The JCYCYJ duration has its own control, nuJCYJParamHour, and the JC pickers
                    // supply its time window.
                    model4.WarningDuration = (int)nuJCYJParamHour.Value;
                    model4.IsAdminReceive = chkJCYCYJGLY.Checked ? 1 : 0;
                    model4.IsOtherReceive = chkJCYCYJQT.Checked ? 1 : 0;
                    model4.Subject = txtJCYCYJTitle.Text.Trim();
                    model4.Content = txtJCYCYJContent.Text.Trim();
                    // Like the JSYCYJ value, this is the fixed seven-day list from
                    // GetJCYCCheckTakeEffectDay.
                    model4.TakeEffectDay = GetJCYCCheckTakeEffectDay();
                    model4.TakeEffectStartTime = dtpTakeEffectStartTimeJC.Value;
                    model4.TakeEffectEndTime = dtpTakeEffectEndTimeJC.Value;
                    warninginfoManager.Add(model4, out strErr);
                    saveErr.Append(strErr);

                    ////挂机短信预警
                    if (picGJDXYJGLY.Tag != null && !string.IsNullOrEmpty(picGJDXYJGLY.Tag.ToString()))
                    {
                        Dictionary<string, string> dic = picGJDXYJGLY.Tag as Dictionary<string, string>;
                        foreach (var item in dic)
                        {
                            Warningreceiver model = new Warningreceiver();
                            model.AdminID = int.Parse(item.Key);
                            model.WarningType = 4;
                            warningreceiverManager.Add(model, out strErr);
                            saveErr.Append(strErr);
                        }
                    }
                    if (!string.IsNullOrEmpty(txtGJDXYJQT.Text))
                    {
                        string[] otherEmail = txtGJDXYJQT.Text.Trim().Split(',');
                        foreach (string item in otherEmail)
                        {
                            Warningreceiver otherModel = new Warningreceiver();
                            otherModel.WarningType = 4;
                            otherModel.OtherEmail = item;
                            warningreceiverManager.Add(otherModel, out strErr);
                            saveErr.Append(strErr);
                        }
                    }

                    //预警日志表
                    Warninginfo hangingupsms = new Warninginfo();
                    hangingupsms.WarningType = 4;
                    hangingupsms.IsStart = chkGJDXYJ.Checked ? 1 : 0;
                    // For type 4, WarningDuration holds the value of nudGJDXSurplus. There is no
                    // time window or effect-day value.
                    hangingupsms.WarningDuration = (int)nudGJDXSurplus.Value;
                    hangingupsms.IsAdminReceive = chkGJDXYJGLY.Checked ? 1 : 0;
                    hangingupsms.IsOtherReceive = chkGJDXYJQT.Checked ? 1 : 0;
                    hangingupsms.Subject = txtGJDXYJTitle.Text.Trim();
                    hangingupsms.Content = txtGJDXYJContent.Text.Trim();
                    warninginfoManager.Add(hangingupsms, out strErr);
                    saveErr.Append(strErr);


                    ////疑似盗打
                    if (picStealGLY.Tag != null && !string.IsNullOrEmpty(picStealGLY.Tag.ToString()))
                    {
                        Dictionary<string, string> dic = picStealGLY.Tag as Dictionary<string, string>;
                        foreach (var item in dic)
                        {
                            Warningreceiver model = new Warningreceiver();
                            model.AdminID = int.Parse(item.Key);
                            model.WarningType = 5;
                            warningreceiverManager.Add(model, out strErr);
                            saveErr.Append(strErr);
                        }
                    }
                    if (!string.IsNullOrEmpty(txtStealQT.Text))
                    {
                        string[] otherEmail = txtStealQT.Text.Trim().Split(',');
                        foreach (string item in otherEmail)
                        {
                            Warningreceiver otherModel = new Warningreceiver();
                            otherModel.WarningType = 5;
                            otherModel.OtherEmail = item;
                            warningreceiverManager.Add(otherModel, out strErr);
                            saveErr.Append(strErr);
                        }
                    }

                    //预警日志表
                    Warninginfo model5 = new Warninginfo();
                    model5.WarningType = 5;
                    model5.IsStart = chkSteal.Checked ? 1 : 0;
                    // Like type 0, this row has a fixed BalanceDay of 1 and all four receiver
                    // flags.
                    model5.BalanceDay = 1;
                    model5.IsAdminReceive = chkStealGLY.Checked ? 1 : 0;
                    model5.IsDeptReceive = chkStealBMZG.Checked ? 1 : 0;
                    model5.IsEmployeeReceive = chkStealYG.Checked ? 1 : 0;
                    model5.IsOtherReceive = chkStealQT.Checked ? 1 : 0;
                    model5.Subject = txtStealTitle.Text.Trim();
                    model5.Content = txtStealContent.Text.Trim();
                    warninginfoManager.Add(model5, out strErr);
                    saveErr.Append(strErr);


                    //处理异常盗打区号
                    StringBuilder continentCodes = new StringBuilder();
                    StringBuilder countryCodes = new StringBuilder();
                    //添加数据
                    foreach (TreeNode item in tvCheck.Nodes)
                    {
                        // Only node texts containing '-' count. The part before the first '-' is
                        // wrapped in single quotes and the part after it is added as it is. For
                        // example nodes "A-1" and "B-2" give ",'A','B'" and ",1,2".
                        if (item != null && item.Text.Trim().Length > 0 && item.Text.Contains("-"))
                        {
                            continentCodes.AppendFormat(",'{0}'", item.Text.Split('-')[0]);
                            countryCodes.AppendFormat(",{0}", item.Text.Split('-')[1]);
                        }
                    }
                    if (continentCodes.Length > 0 && countryCodes.Length > 0)
                    {
                        // Drops the leading comma from each list. Continuing the example, the
                        // stored value becomes "'A','B'|1,2", with '|' between the two lists.
                        continentCodes.Remove(0, 1);
                        countryCodes.Remove(0, 1);
                        AppConfig config = new AppConfig();
                        config.ItemKey = "StealAreaCode";
                        config.ItemValue = string.Format("{0}|{1}", continentCodes.ToString(), countryCodes.ToString());
                        appConfigManager.Update(config, out strErr);
                        saveErr.Append(strErr);
                    }
                    else
                    {
                        // With no usable node the key is still written, as an empty string, so an
                        // earlier area list is replaced by nothing.
                        AppConfig config = new AppConfig();
                        config.ItemKey = "StealAreaCode";
                        config.ItemValue = "";
                        appConfigManager.Update(config, out strErr);
                        saveErr.Append(strErr);
                    }



                    // saveErr gathers the error text from every Add and Update call above.
                    if (saveErr.Length > 0)
                    {
                        // Any error text means failure is reported, although the rows added before
                        // that point stay in the tables.
                        MessageClass.ShowErrorMessages("保存失败");
                    }
                    else
                    {

                        // GetReceiver is called on a newly constructed FormMain, not on an
                        // existing main window.
                        FormMain fm = new FormMain();
                        fm.GetReceiver();
                        // Logs a save operation under the current login and true name taken from
                        // static FormMain fields, with the JFENUM.预警配置 category.
                        new OperaterecordlogManager().AddMethod(FormMain.strLoginName, FormMain.strTrueName, "保存", JFENUM.预警配置);
                        MessageClass.ShowWaringMessages("保存成功");
                    }
                }
            }
        }

        /// <summary>
        /// 获取话单异常预警的生效日期
        /// </summary>
        /// <returns></returns>
        private string GetJSYCCheckTakeEffectDay()
        {
            // Returns a constant string naming all seven weekdays, comma separated. No control on
            // the form is read.
            return "周一,周二,周三,周四,周五,周六,周日";
        }

        /// <summary>
        /// 获取集成异常预警的生效日期
        /// </summary>
        /// <returns></returns>
        private string GetJCYCCheckTakeEffectDay()
        {
            // Same constant as GetJSYCCheckTakeEffectDay, used for the JCYCYJ row.
            return "周一,周二,周三,周四,周五,周六,周日";
        }

        /// <summary>
        /// 清空各个表
        /// </summary>
        /// <returns></returns>
        private string ClearData()
        {
            // Each Delete receives an empty string as its argument and overwrites strErr. The
            // returned text is therefore only what the last call, on warningsendsetManager,
            // reported.
            string strErr = string.Empty;
            // Runs in the order Warninginfo, Warningreceiver, Warningsendset. tsbSave_Click relies
            // on an empty return to go on with the inserts.
            warninginfoManager.Delete("", out strErr);
            warningreceiverManager.Delete("", out strErr);
            warningsendsetManager.Delete("", out strErr);
            return strErr;
        }
        /// <summary>
        /// This handler and the others down to button11_Click pass the clicked button and
        /// txtTHFYYJContent to CommMethod.InsertPostionText. Each button differs only in the sender
        /// it forwards.
        /// </summary>
        private void btnXEDX_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHFYYJContent, sender);
        }

        private void btnxelx_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHFYYJContent, sender);
        }

        private void btnFJHM_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHFYYJContent, sender);
        }

        private void button7_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHFYYJContent, sender);

        }

        private void button8_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHFYYJContent, sender);
        }

        private void button9_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHFYYJContent, sender);

        }

        private void button10_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHFYYJContent, sender);

        }

        private void button11_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHFYYJContent, sender);

        }

        /// <summary>
        /// This handler and the others down to button34_Click forward the clicked button to
        /// InsertPostionText for txtTHSCYJContent.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHSCYJContent, sender);

        }

        private void button18_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHSCYJContent, sender);

        }

        private void button17_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHSCYJContent, sender);

        }

        private void button16_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHSCYJContent, sender);

        }

        private void button15_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHSCYJContent, sender);

        }

        private void button14_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHSCYJContent, sender);

        }

        private void button12_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHSCYJContent, sender);

        }

        private void button2_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHSCYJContent, sender);

        }

        private void button20_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHSCYJContent, sender);

        }
        private void button21_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHSCYJContent, sender);

        }

        private void button22_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHSCYJContent, sender);

        }

        private void button23_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHSCYJContent, sender);

        }

        private void button24_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHSCYJContent, sender);

        }

        private void button33_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHSCYJContent, sender);

        }

        private void button34_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtTHSCYJContent, sender);

        }

        /// <summary>
        /// This handler, button32_Click and button25_Click forward the clicked button to
        /// InsertPostionText for txtJSYCYJContent.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtJSYCYJContent, sender);

        }

        private void button32_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtJSYCYJContent, sender);

        }

        private void button25_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtJSYCYJContent, sender);

        }

        /// <summary>
        /// This handler and the others down to button26_Click forward the clicked button to
        /// InsertPostionText for txtJCYCYJContent.
        /// </summary>
        private void button30_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtJCYCYJContent, sender);

        }

        private void button31_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtJCYCYJContent, sender);

        }

        private void button29_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtJCYCYJContent, sender);

        }

        private void button28_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtJCYCYJContent, sender);

        }

        private void button27_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtJCYCYJContent, sender);

        }

        private void button26_Click(object sender, EventArgs e)
        {
            TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.InsertPostionText(txtJCYCYJContent, sender);

        }

        /// <summary>
        /// Shows form modally and, on OK, adds one admin to the dictionary in picControl.Tag. It
        /// then rewrites txtControl with all picked names, which tsbSave_Click later reads back as
        /// receiver rows.
        /// </summary>
        private void GetAdminInfo(Form form, PictureBox picControl, TextBox txtControl)
        {
            // If the Tag is not already a Dictionary<string, string>, dic is null and the dialog
            // result is ignored. The caller must put a dictionary in the Tag before this runs.
            Dictionary<string, string> dic = picControl.Tag as Dictionary<string, string>;
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Reads the public instance field returnStr of the dialog by reflection. The field
                // must exist and hold "ID;Name": for example "12;Admin" gives key "12" and value
                // "Admin". Text without ';' leaves no StrArr[1].
                string[] StrArr = form.GetType().GetField("returnStr").GetValue(form).ToString().Split(';');
                if (dic != null)
                {

                    // An admin ID that is already present is not added again. A repeat pick only
                    // refreshes the text box.
                    if (!dic.ContainsKey(StrArr[0]))
                    {
                        dic.Add(StrArr[0], StrArr[1]);
                        picControl.Tag = dic;
                    }

                    // Joins every stored name with commas, starting each with a comma that
                    // Remove(0, 1) then drops. For example the names Admin and Ops give
                    // "Admin,Ops".
                    StringBuilder strNames = new StringBuilder();
                    foreach (KeyValuePair<string, string> keyValue in dic)
                    {
                        strNames.AppendFormat(",{0}", keyValue.Value);
                    }
                    if (strNames.Length > 0)
                    {
                        txtControl.Text = strNames.Remove(0, 1).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Looks at one character and doubles it when it is a comma. Without a selection that
        /// character sits just before the caret; with a selection it is the first selected
        /// character.
        /// </summary>
        private void OperateKeyDown(TextBox txtControl)
        {
            string str = txtControl.SelectedText;
            int site = txtControl.SelectionStart;
            if (str.Length > 0)
            {
                // With text selected, site becomes SelectionStart + 1, so index site - 1 points at
                // the first selected character.
                site = txtControl.SelectionStart + 1;
            }
            // With site 0 (caret at the start, nothing selected) there is no character to test,
            // and the text is left unchanged.
            if (site > 0)
            {
                //获取最后一个字符
                string strValue = txtControl.Text.Remove(0, site - 1)[0].ToString();
                // Remove(0, site - 1)[0] is the character at index site - 1. For example, Text
                // "a,b" with the caret at 2 gives ',' and the text becomes "a,,b".
                if (strValue == ",")
                {
                    txtControl.Text = txtControl.Text.Insert(site - 1, ",");
                }
            }
        }
    }
}
