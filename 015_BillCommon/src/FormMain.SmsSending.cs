/*
 * Processes call records taken from the shared bufferPool queue, one record per call to
 * PreBufferPool, while holding a lock on that queue. For numbers that have no entry in the
 * telephone-area table, it may send a hang-up SMS, either through the template path with its two
 * gateways or through the older GBK form post, and it stores a HangUpSmsSendRecord for each
 * result. The template path also puts the newest results at the top of the dgvGJDX grid. The same
 * record can then trigger WeChat template messages for the call and a low-balance warning for the
 * extension's employee. PostWebRequest and GetHtmlFromUrl carry the HTTP traffic, and
 * InitAllUsingPbx connects PBX bill events to the charge manager.
 */
using TELSALIA.BillCommon.Models.DataModel;
using PBXCommon;
using TELSALIA.BillCommon.Models.CustomModel;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using System.Text.RegularExpressions;

namespace BillCommon
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Handles at most one queued CallRecord per call; obj is not read.
        /// </summary>
        private void PreBufferPool(object obj)
        {
            // The lock is held for the whole method, including the SMS and WeChat network calls
            // below, so any other code that locks bufferPool waits until this record is fully
            // handled.
            lock (bufferPool)
            {
                // An empty queue returns at once, so calling this with nothing queued does
                // nothing.
                if (bufferPool.Count <= 0)
                    return;
                bool isSend = false;
                // The record is removed from the queue before any checks run, so a record that
                // fails or is skipped is not retried.
                CallRecord c = bufferPool.Dequeue();
                try
                {
                    // A return inside this try leaves the whole method, so records with no number
                    // also skip the WeChat section below.
                    if (string.IsNullOrEmpty(c.CallNumber)) return;
                    // Only one leading '0' is removed. A number such as "0012..." keeps one '0'
                    // and then takes the landline branch below.
                    if (c.CallNumber.Substring(0, 1) == "0")//去掉手机卡上前000
                        c.CallNumber = c.CallNumber.Substring(1);
                    // Recalculated records send nothing and also skip the WeChat section, because
                    // this return leaves the method.
                    if (c.RepeatCalculate)
                    {
                        return;
                    }
                    // An SMS is considered only when the area lookup finds nothing. A number with
                    // an area entry leaves isSend false.
                    Telephonearea info = telephoneareaManager.GetModelByCallNum(c.CallNumber);
                    if (info != null)
                    {
                    }
                    else
                    {
                        // After the strip above, a number longer than one digit that still starts
                        // with '0' is treated as a landline. An 11-digit number starting with '1'
                        // is treated as a mobile. Anything else sends nothing.
                        if (c.CallNumber.Length > 1 && c.CallNumber.Substring(0, 1) == "0")
                        {//座机
                            isSend = true;
                        }
                        else if (c.CallNumber.Length == 11 && c.CallNumber.Substring(0, 1) == "1")
                        {
                            isSend = true;
                        }
                        else
                        {//网落登录账号
                        }
                    }
                    #region 发送挂机短信
                    // Everything from here to the end of the region runs only for the two number
                    // shapes accepted above.
                    if (isSend)
                    {
                        string errInfo = string.Empty;
                        // The check ignores case, so "True" or "TRUE" also switch SMS sending on.
                        if (appConfigManager.GetModel("IsMsgOpen").ToLower() == "true")
                        {
                            // The industry-SMS value selects the template path. Any other MsgType
                            // value falls through to the older single-message form post.
                            if (appConfigManager.GetModel("MsgType") == "行业短信业务")
                            {
                                // The caller's number is saved here because c.CallNumber can be
                                // replaced by an employee's own number further down.
                                string receiveNumber = c.CallNumber;
                                // Every template is loaded and tested against this call, so one
                                // call can send several messages.
                                List<Smstemplate> smsModel = smstemplateManager.GetModelList("");
                                foreach (var item in smsModel)
                                {
                                    // isMsg decides whether this template applies, and callType is
                                    // what the send record stores as its direction.
                                    bool isMsg = false;
                                    string callType = "";
                                    //通话方向来电
                                    if (item.CallInMsg > 0 && c.CallDirection == "来电")
                                    {
                                        callType = "来电";
                                        //未接
                                        if (c.CallType == "未接")
                                        {
                                            callType = "未接";
                                        }
                                        // For incoming calls, CallInMsg 1 means answered calls
                                        // only, 2 means missed calls only and 3 means both. Any
                                        // other positive value matches nothing.
                                        if (item.CallInMsg == 1 && c.CallType != "未接")
                                        {
                                            isMsg = true;
                                        }
                                        else if (item.CallInMsg == 2 && c.CallType == "未接")
                                        {
                                            isMsg = true;
                                        }
                                        else if (item.CallInMsg == 3)
                                        {
                                            isMsg = true;
                                        }
                                    }
                                    else if (item.CallOutMsg > 0 && c.CallDirection == "去电")
                                    {
                                        // Any positive CallOutMsg matches every outgoing call,
                                        // whether it was answered or not.
                                        callType = "去电";
                                        isMsg = true;
                                    }
                                    // isTelSure marks the missed-call case, where the text goes to
                                    // the extension's owner and not to the caller.
                                    bool isTelSure =false;
                                    if (isMsg)
                                    {
                                        // For a missed incoming call whose extension belongs to an
                                        // employee, the template's text is replaced with a notice
                                        // giving the extension, time and caller. The recipient
                                        // becomes that employee's number.
                                        if (c.CallType == "未接" && c.CallDirection == "来电")
                                        {
                                            // Single quotes are doubled so the extension value
                                            // stays inside the quoted literal of the filter.
                                            var employees = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", (c.ExtensionNum ?? "").Replace("'", "''")));
                                            if (employees.Count > 0)
                                            {
                                                item.MsgContent = string.Format("您的分机{0}有一个未接来电，来电时间：{1}，来电号码：{2}，请您及时回电！",
                                                                                c.ExtensionNum, c.CallDate.ToString("HH:mm"), receiveNumber);
                                                // c.CallNumber keeps the employee's number after
                                                // this point, so the later templates in this loop
                                                // and the WeChat keyword4 field also see it.
                                                c.CallNumber = employees[0].CallNumber;
                                                isTelSure = true;
                                            }
                                        }
                                        // Empty id lists become "0" so that the "in (...)" clauses
                                        // below always have at least one value.
                                        if (string.IsNullOrEmpty(item.DepartmentId))
                                        {
                                            item.DepartmentId = "0";
                                        }
                                        if (string.IsNullOrEmpty(item.EmployeeId))
                                        {
                                            item.EmployeeId = "0";
                                        }
                                        // Employees are selected when their department or their
                                        // own id appears in the template's lists.
                                        var employeeList = employeeManager.GetModelList(string.Format("DepartmentId in ({0}) or employeeId in({1})", item.DepartmentId, item.EmployeeId));
                                        List<string> numbers = new List<string>();
                                        foreach (var employee in employeeList)
                                        {
                                            // Only employees on the call's own extension go on to
                                            // a send. With no match, this template sends nothing.
                                            if (employee.ExtensionNum == c.ExtensionNum)
                                            {
                                                // The first template returned by the same
                                                // department/employee filter supplies the
                                                // send-frequency rule and, on the non-missed path,
                                                // the recorded text.
                                                var modelList = smstemplateManager.GetModelList(string.Format("DepartmentId in ({0}) or employeeId in({1})", item.DepartmentId, item.EmployeeId));
                                                if (modelList.Count > 0)
                                                {
                                                    string signName = string.Empty;

                                                    Smstemplate model = modelList[0];

                                                    //一天发一次；
                                                    object dateTemp = hangUpSmsSendRecordManager.GetObject("max(SendDate)", "ReceiveNumber='" + (c.CallNumber ?? "").Replace("'", "''") + "'");

                                                    // MsgSendType 1 allows one message per calendar day
                                                    // to the same receiver. If the last SendDate is
                                                    // today, the difference is 0 days and sending is
                                                    // stopped. If it was yesterday, the difference is 1
                                                    // day and sending goes ahead.
                                                    if (model.MsgSendType == 1)//天
                                                    {
                                                        if (dateTemp != null && dateTemp.ToString().Length > 0)
                                                        {
                                                            DateTime dateTemp_t = DateTime.Now.Date;
                                                            if ((dateTemp_t.Subtract(DateTime.Parse(dateTemp.ToString()).Date).TotalDays) < 1)
                                                            {
                                                                isMsg = false;
                                                            }
                                                        }
                                                    }
                                                    else if (model.MsgSendType == 2)//周
                                                    {
                                                        if (dateTemp != null && dateTemp.ToString().Length > 0)
                                                        {
                                                            DateTime dateTemp_t = DateTime.Now.Date;
                                                            // MsgSendType 2 needs at least 7 whole days since
                                                            // the last send. For example, a gap of 6 days blocks
                                                            // the message and a gap of 7 days allows it. Any
                                                            // other type has no limit.
                                                            if ((dateTemp_t.Subtract(DateTime.Parse(dateTemp.ToString()).Date).TotalDays) < 7) //周
                                                            {
                                                                isMsg = false;
                                                            }
                                                        }
                                                    }
                                                }

                                                // Once the frequency check clears isMsg, it stays
                                                // false for the remaining employees of this
                                                // template.
                                                if (isMsg)
                                                {
                                                    // Each field is appended with a leading '&', and the
                                                    // first '&' is removed afterwards to form the body.
                                                    System.Text.StringBuilder postData = new System.Text.StringBuilder();
                                                    postData.AppendFormat("&apName={0}", msgUserName);//用户名
                                                    postData.AppendFormat("&apPassword={0}", msgPwd);//密码
                                                    postData.AppendFormat("&srcId={0}", "");//签名
                                                    postData.AppendFormat("&ServiceId={0}", "");//服务标识
                                                    postData.AppendFormat("&calledNumber={0}", c.CallNumber);//被叫号码
                                                    // The message body is the template's sign name
                                                    // followed by its content, which is the rewritten
                                                    // notice in the missed-call case.
                                                    postData.AppendFormat("&content={0}{1}", item.SignName, item.MsgContent);//短信内容
                                                    postData.AppendFormat("&sendTime={0}", "");//定时发送时间
                                                    postData = postData.Remove(0, 1);

                                                    // SMSType "0" posts the form to MsgURL. Any other
                                                    // value uses the GET gateway below, whose reply is a
                                                    // number.
                                                    string smsType=CommMethod.GetConfigValue("SMSType");
                                                    int smsCount = 0;


                                                    try
                                                    {
                                                        string msgSendStaus = "";
                                                        if (smsType == "0")
                                                        {
                                                            // If the request fails, PostWebRequest returns an
                                                            // empty string. LoadXml below then throws, and the
                                                            // catch records a failed send.
                                                            msgSendStaus = PostWebRequest(CommMethod.GetConfigValue("MsgURL"),
                                                            postData.ToString(),
                                                            Encoding.UTF8);//请求短信平台，获取xml
                                                        }
                                                        else
                                                        {
                                                            string Key = CommMethod.GetConfigValue("SMSKey");
                                                            // The sign name and content are placed into the
                                                            // query string as they are. The reply is read as
                                                            // text.
                                                            msgSendStaus=GetHtmlFromUrl("http://utf8.api.smschinese.cn/?Uid=" + msgUserName + "&Key=" + Key + "&smsMob=" + c.CallNumber + "&smsText=" + item.SignName + item.MsgContent);
                                                            // A positive reply is taken as a message count. A
                                                            // reply that is not a number, including a null from
                                                            // GetHtmlFromUrl, leaves smsCount at 0.
                                                            int.TryParse(msgSendStaus, out smsCount);
                                                            // Both gateways are turned into the same shape,
                                                            // <response><error>…</error></response>, where "0"
                                                            // means success. For example, a gateway reply of "2"
                                                            // becomes error 0 with smsCount 2, and a reply of
                                                            // "-4" becomes error -4.
                                                            if (smsCount > 0)
                                                            {
                                                                msgSendStaus = "<response><error>0</error></response>";
                                                            }
                                                            else
                                                            {
                                                                // A null reply formats as an empty element, so
                                                                // InnerText is "" and the send is recorded as
                                                                // failed.
                                                                msgSendStaus = string.Format("<response><error>{0}</error></response>", msgSendStaus);
                                                            }
                                                        }

                                                        XmlDocument xml = new System.Xml.XmlDocument();
                                                        xml.LoadXml(msgSendStaus);
                                                        // The node is read further down to decide
                                                        // SendResult. A reply without this element makes
                                                        // node null, and that path ends in the catch.
                                                        XmlNode node = xml.SelectSingleNode("response/error");

                                                        // In the missed-call case, the record stores the
                                                        // text that was actually built from item. The other
                                                        // case below stores the first matching template's
                                                        // text.
                                                        if (isTelSure)//漏接电话
                                                        {
                                                            HangUpSmsSendRecord sRecord = new HangUpSmsSendRecord();
                                                            sRecord.SendDate = DateTime.Now.ToString("yyyy-MM-dd");
                                                            sRecord.SendTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                            sRecord.ReceiveNumber = c.CallNumber;
                                                            sRecord.MsgContent = item.SignName + item.MsgContent;
                                                            sRecord.MsgWordsCount = item.SignName.Length + item.MsgContent.Length;
                                                            sRecord.CallDirection = callType;

                                                            if (smsType == "0")
                                                            {
                                                                // For the form gateway, up to 70 characters count as
                                                                // one message. Longer text counts as length/67+1, so
                                                                // 71 characters give 2 messages and 140 give 3.
                                                                // Other SMSType values leave MsgCount at its
                                                                // default.
                                                                if (sRecord.MsgWordsCount > 70)
                                                                {
                                                                    sRecord.MsgCount = sRecord.MsgWordsCount / 67 + 1;
                                                                }
                                                                else
                                                                {
                                                                    sRecord.MsgCount = 1;
                                                                }
                                                            }
                                                            else if (smsType == "1")
                                                            {
                                                                // The GET gateway's own count is stored as it is, so
                                                                // a failed send records 0 here.
                                                                sRecord.MsgCount = smsCount;
                                                            }

                                                            // SendResult 0 means success and 1 means failure.
                                                            // The raw reply is logged only on failure.
                                                            if (node.InnerText == "0")
                                                            {
                                                                sRecord.SendResult = 0;
                                                            }
                                                            else
                                                            {
                                                                sRecord.SendResult = 1;
                                                                TELSALIA.LogLib.LogWriter.Log.Error("挂机短信获取到的XML信息：" + msgSendStaus);
                                                            }

                                                            // Add returning non-zero means the insert failed. In
                                                            // that case the failure is logged and the grid is
                                                            // not updated.
                                                            if (hangUpSmsSendRecordManager.Add(sRecord, out errInfo) != 0)
                                                            {
                                                                TELSALIA.LogLib.LogWriter.Log.Error(string.Format("短信记录添加失败:{0}", errInfo));
                                                            }
                                                            else
                                                            {

                                                                // The new row is inserted at the top, so row 0 is
                                                                // always the latest send.
                                                                this.dgvGJDX.Rows.Insert(0, 1);
                                                                dgvGJDX.Rows[0].Cells[0].Value = sRecord.SendDate;
                                                                dgvGJDX.Rows[0].Cells[1].Value = Convert.ToDateTime(sRecord.SendTime).ToString("HH:mm:ss");
                                                                dgvGJDX.Rows[0].Cells[2].Value = sRecord.ReceiveNumber;
                                                                dgvGJDX.Rows[0].Cells[3].Value = sRecord.MsgContent;
                                                                dgvGJDX.Rows[0].Cells[4].Value = sRecord.MsgWordsCount;
                                                                dgvGJDX.Rows[0].Cells[5].Value = sRecord.MsgCount;
                                                                dgvGJDX.Rows[0].Cells[6].Value = sRecord.SendResult == 0 ? "成功" : "失败";

                                                                // Removing index 30 drops the bottom row and keeps
                                                                // the grid at no more than 30 rows.
                                                                if (dgvGJDX.Rows.Count > 30)
                                                                {
                                                                    dgvGJDX.Rows.RemoveAt(30);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Without a matching template nothing is recorded,
                                                            // even though the message was sent.
                                                            if (modelList.Count > 0)
                                                            {
                                                                Smstemplate model2 = modelList[0];
                                                                HangUpSmsSendRecord sRecord = new HangUpSmsSendRecord();
                                                                sRecord.SendDate = DateTime.Now.ToString("yyyy-MM-dd");
                                                                sRecord.SendTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                                sRecord.ReceiveNumber = c.CallNumber;
                                                                sRecord.MsgContent = model2.SignName + model2.MsgContent;
                                                                sRecord.MsgWordsCount = model2.SignName.Length + model2.MsgContent.Length;
                                                                sRecord.CallDirection = callType;

                                                                if (smsType == "0")
                                                                {
                                                                    if (sRecord.MsgWordsCount > 70)
                                                                    {
                                                                        sRecord.MsgCount = sRecord.MsgWordsCount / 67 + 1;
                                                                    }
                                                                    else
                                                                    {
                                                                        sRecord.MsgCount = 1;
                                                                    }
                                                                }
                                                                else if (smsType == "1")
                                                                {
                                                                    sRecord.MsgCount = smsCount;
                                                                }

                                                                if (node.InnerText == "0")
                                                                {
                                                                    sRecord.SendResult = 0;
                                                                }
                                                                else
                                                                {
                                                                    sRecord.SendResult = 1;
                                                                    TELSALIA.LogLib.LogWriter.Log.Error("挂机短信获取到的XML信息：" + msgSendStaus);
                                                                }

                                                                if (hangUpSmsSendRecordManager.Add(sRecord, out errInfo) != 0)
                                                                {
                                                                    TELSALIA.LogLib.LogWriter.Log.Error(string.Format("短信记录添加失败:{0}", errInfo));
                                                                }
                                                                else
                                                                {
                                                                    this.dgvGJDX.Rows.Insert(0, 1);
                                                                    dgvGJDX.Rows[0].Cells[0].Value = sRecord.SendDate;
                                                                    dgvGJDX.Rows[0].Cells[1].Value = Convert.ToDateTime(sRecord.SendTime).ToString("HH:mm:ss");
                                                                    dgvGJDX.Rows[0].Cells[2].Value = sRecord.ReceiveNumber;
                                                                    dgvGJDX.Rows[0].Cells[3].Value = sRecord.MsgContent;
                                                                    dgvGJDX.Rows[0].Cells[4].Value = sRecord.MsgWordsCount;
                                                                    dgvGJDX.Rows[0].Cells[5].Value = sRecord.MsgCount;
                                                                    dgvGJDX.Rows[0].Cells[6].Value = sRecord.SendResult == 0 ? "成功" : "失败";

                                                                    if (dgvGJDX.Rows.Count > 30)
                                                                    {
                                                                        dgvGJDX.Rows.RemoveAt(30);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // Any exception from sending or parsing is recorded
                                                        // as a failed send when a matching template exists.
                                                        // The message text is logged in place of the reply.
                                                        if (modelList.Count > 0)
                                                        {
                                                            Smstemplate model2 = modelList[0];
                                                            HangUpSmsSendRecord sRecord = new HangUpSmsSendRecord();
                                                            sRecord.SendDate = DateTime.Now.ToString("yyyy-MM-dd");
                                                            sRecord.SendTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                            sRecord.ReceiveNumber = c.CallNumber;
                                                            sRecord.MsgContent = model2.SignName + model2.MsgContent;
                                                            sRecord.MsgWordsCount = model2.SignName.Length + model2.MsgContent.Length;
                                                            sRecord.CallDirection = callType;

                                                            if (smsType == "0")
                                                            {
                                                                if (sRecord.MsgWordsCount > 70)
                                                                {
                                                                    sRecord.MsgCount = sRecord.MsgWordsCount / 67 + 1;
                                                                }
                                                                else
                                                                {
                                                                    sRecord.MsgCount = 1;
                                                                }
                                                            }
                                                            else if (smsType == "1")
                                                            {
                                                                sRecord.MsgCount = smsCount;
                                                            }

                                                            // This path always records a failure, whatever the
                                                            // gateway may have done.
                                                            sRecord.SendResult = 1;
                                                            TELSALIA.LogLib.LogWriter.Log.Error("挂机短信获取到的XML信息：" + ex.Message);
                                                            if (hangUpSmsSendRecordManager.Add(sRecord, out errInfo) != 0)
                                                            {
                                                                TELSALIA.LogLib.LogWriter.Log.Error(string.Format("短信记录添加失败:{0}", errInfo));
                                                            }

                                                            // Unlike the normal paths, the row is added to the
                                                            // grid even when Add fails.
                                                            this.dgvGJDX.Rows.Insert(0, 1);
                                                            dgvGJDX.Rows[0].Cells[0].Value = sRecord.SendDate;
                                                            dgvGJDX.Rows[0].Cells[1].Value = Convert.ToDateTime(sRecord.SendTime).ToString("HH:mm:ss");
                                                            dgvGJDX.Rows[0].Cells[2].Value = sRecord.ReceiveNumber;
                                                            dgvGJDX.Rows[0].Cells[3].Value = sRecord.MsgContent;
                                                            dgvGJDX.Rows[0].Cells[4].Value = sRecord.MsgWordsCount;
                                                            dgvGJDX.Rows[0].Cells[5].Value = sRecord.MsgCount;
                                                            dgvGJDX.Rows[0].Cells[6].Value = sRecord.SendResult == 0 ? "成功" : "失败";

                                                            if (dgvGJDX.Rows.Count > 30)
                                                            {
                                                                dgvGJDX.Rows.RemoveAt(30);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                #region 老版本发送短信

                                // This path sends one fixed message from configuration to
                                // c.CallNumber and does not use the templates.
                                Encoding encoding = Encoding.GetEncoding("GBK");
                                // Each name and value is URL-encoded as GBK, so non-ASCII text
                                // becomes %XX escapes of its GBK bytes.
                                string paramData = HttpUtility.UrlEncode("apName", encoding) + "=" + HttpUtility.UrlEncode(appConfigManager.GetModel("MsgUserName"), encoding) + "&" + HttpUtility.UrlEncode("apPassword", encoding) + "=" + HttpUtility.UrlEncode(appConfigManager.GetModel("MsgPassword"), encoding) + "&" + HttpUtility.UrlEncode("taskName", encoding) + "=" + HttpUtility.UrlEncode("", encoding) + "&" + HttpUtility.UrlEncode("calledNumber", encoding) + "=" + HttpUtility.UrlEncode(c.CallNumber, encoding) + "&" + HttpUtility.UrlEncode("content", encoding) + "=" + HttpUtility.UrlEncode(appConfigManager.GetModel("MsgSignName") + appConfigManager.GetModel("MsgCallInContent"), encoding) + "&" + HttpUtility.UrlEncode("sendTime", encoding) + "=" + HttpUtility.UrlEncode("", encoding) + "&" + HttpUtility.UrlEncode("priority", encoding) + "=" + HttpUtility.UrlEncode("10", encoding) + "&" + HttpUtility.UrlEncode("sendType", encoding) + "=" + HttpUtility.UrlEncode("234", encoding) + "&" + HttpUtility.UrlEncode("longSms", encoding) + "=" + HttpUtility.UrlEncode("", encoding);

                                // ASCII is enough for the body because the encoded string above
                                // contains only ASCII characters.
                                string responseString = PostWebRequest(
                               CommMethod.GetConfigValue("MMsgURL"),
                               paramData,
                               Encoding.ASCII);
                                // An empty reply, which also covers a failed request, records
                                // nothing.
                                if (!string.IsNullOrEmpty(responseString))
                                {
                                    HangUpSmsSendRecord sRecord = new HangUpSmsSendRecord();
                                    // SendDate is the call's date at midnight, and SendTime puts
                                    // the current clock time on a fixed 1900-01-01 date.
                                    sRecord.SendDate = c.CallDate.ToString("yyyy-MM-dd 00:00:00");
                                    sRecord.SendTime = DateTime.Now.ToString("1900-01-01 HH:mm:ss");
                                    sRecord.ReceiveNumber = c.CallNumber;
                                    // The stored text comes from the msgSignName and
                                    // msgCallInContent fields, not from the configuration values
                                    // posted above.
                                    sRecord.MsgContent = msgSignName + msgCallInContent;
                                    sRecord.MsgWordsCount = msgSignName.Length + msgCallInContent.Length;
                                    // Counts here use length/60+1, so 59 characters give 1 message
                                    // and 60 give 2.
                                    sRecord.MsgCount = sRecord.MsgWordsCount / 60 + 1;

                                    if (responseString.Contains("<SubmitSmsResult>"))
                                    {
                                        // The XML is taken from the part of the reply that follows
                                        // the first "result=" marker, matched without regard to
                                        // case.
                                        string[] srcs = Regex.Split(responseString, "result=", RegexOptions.IgnoreCase);
                                        XmlDocument xml2 = new System.Xml.XmlDocument();
                                        xml2.LoadXml(srcs[1]);
                                        // Success is read from the state attribute of ResultItem,
                                        // where "1" means sent.
                                        XmlNode node = xml2.SelectSingleNode("SubmitSmsResult/ResultItem/@state");

                                        if (node.InnerText == "1")
                                        {
                                            sRecord.SendResult = 0;
                                        }
                                        else
                                        {
                                            sRecord.SendResult = 1;
                                        }
                                    }
                                    else
                                    {
                                        // A reply without a SubmitSmsResult element is treated as
                                        // a failure and logged in full.
                                        sRecord.SendResult = 1;
                                        TELSALIA.LogLib.LogWriter.Log.Error(string.Format("~~~~~~~~~~~~~~~~~~~~~短信接口反馈的错误信息~~~~~~~~~~~~~~~~~~:{0}", responseString));
                                    }


                                    if (hangUpSmsSendRecordManager.Add(sRecord, out errInfo) != 0)
                                    {
                                        TELSALIA.LogLib.LogWriter.Log.Error(string.Format("短信记录添加失败:{0}", errInfo));
                                    }
                                }

                                #endregion
                            }
                        }




                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Only SMS errors are caught here, so the WeChat section below still runs for
                    // this record.
                    TELSALIA.LogLib.LogWriter.Log.Error(string.Format("短信发送失败，原因是:{0}", ex.Message));
                }

                #region 微信群发

                // The WeChat settings come from a cache and are read once for each record.
                WeiXinIntegration wei = weiXinIntegrationManager.GetModelByCache();
                try
                {
                    // IsStart must be positive before either the call notice or the balance
                    // warning is sent.
                    if (wei != null && wei.IsStart > 0)
                    {
                        bool isWeiXinMsg = false;
                        if (c.CallDirection == "去电")
                        {
                            // When IsMissCall is set, it overrides IsCallOut and IsCallIn. Only
                            // missed calls notify, and answered calls never do.
                            if (wei.IsMissCall > 0)
                            {
                                isWeiXinMsg = c.CallType == "未接" ? true : false;
                            }
                            else if (wei.IsCallOut > 0)
                            {
                                isWeiXinMsg = true;
                            }
                        }
                        else if (c.CallDirection == "来电")
                        {
                            if (wei.IsMissCall > 0)
                            {
                                isWeiXinMsg = c.CallType == "未接" ? true : false;
                            }
                            else if (wei.IsCallIn > 0)
                            {
                                isWeiXinMsg = true;
                            }
                        }

                        if (isWeiXinMsg)
                        {
                            // The remark is the call's traffic type, with a missed marker added
                            // when the call was not answered.
                            string callType = string.Empty;
                            if (c.CallType == "未接")
                            {
                                callType = c.TelephoneTrafficType + " (未接)";
                            }
                            else
                            {
                                callType = c.TelephoneTrafficType;
                            }

                            string templeID = "YOUR_CALL_NOTICE_TEMPLATE_ID";
                            // Each entry is a template field name, its value and its display
                            // colour. The charge is shown with three decimals.
                            var para = new[]
                            {
                            new Tuple<string, string, System.Drawing.Color>("first", "电话计费提醒", Color.Blue),
                            new Tuple<string, string, System.Drawing.Color>("keyword1", c.CallDate.ToString(), Color.Black),
                            new Tuple<string, string, System.Drawing.Color>("keyword2", c.CallDirection, Color.Blue),
                            new Tuple<string, string, System.Drawing.Color>("keyword3", c.ExtensionNum, Color.Black),
                            new Tuple<string, string, System.Drawing.Color>("keyword4", c.CallNumber, Color.Black),
                            new Tuple<string, string, System.Drawing.Color>("keyword5", c.Charge.ToString("0.000"), Color.Red),
                            new Tuple<string, string, System.Drawing.Color>("remark", callType, Color.Black)
                        };


                            //发送微信消息
                            var web = new WeChatWebService.WebService();
                            // The recipient is looked up by company and extension. An extension
                            // with no linked open id is skipped without logging.
                            var openId = web.GetUserOpenId(wei.CompanyID, c.ExtensionNum);
                            if (!string.IsNullOrEmpty(openId))
                            {
                                xrwang.weixin.PublicAccount.ErrorMessage error;
                                var flag = xrwang.weixin.PublicAccount.TemplateMessage.Send("pbx_service", openId, templeID, "", Color.Black, para, out error);
                                // Send failures are only logged. Nothing is retried.
                                if (!error.IsSuccess)
                                {
                                    TELSALIA.LogLib.LogWriter.Log.Error("微信公众号发送模版消息失败，原因是:" + error.ToString());
                                }
                            }
                        }


                        //出局欠费
                        if (wei.IsWarning == 1)
                        {
                            // Only employees with PaymentMode 1 are checked.
                            if (c.Employee != null && c.Employee.PaymentMode == 1)
                            {
                                //账户余额信息
                                decimal days = 0;
                                // computeMonthBalance returns the balance and passes a day count
                                // out through days, which is used in the threshold below.
                                decimal decBalance = CommMethod.computeMonthBalance(ChargeExternalManager.dtRechargeLog, c.Employee, out days);
                                // The warning is sent when the balance is at or below zero, or at
                                // or below days × BalanceWarning/100. For example, with days 30
                                // and BalanceWarning 10, the threshold is 3.00, so a balance of
                                // 2.50 is warned.
                                if (decBalance <= 0 || decBalance <= days * (0.01m * c.Employee.BalanceWarning))
                                {
                                    string templeID = "YOUR_BALANCE_WARNING_TEMPLATE_ID";
                                    var para = new[]
                                    {
                                        new Tuple<string, string, Color>("first", "您当前账户余额不足，希望您尽快充值!", Color.Red),
                                        new Tuple<string, string, Color>("keyword1", string.Format("{0}({1})", c.EmployeeName, c.ExtensionNum), Color.Black),
                                        new Tuple<string, string, Color>("keyword2", decBalance.ToString("0.000"), Color.Red),
                                        new Tuple<string, string, Color>("remark", "感谢您的使用。", Color.Black)
                                    };

                                    //发送微信消息
                                    var web = new WeChatWebService.WebService();
                                    // The open id is looked up in the same way as for the call
                                    // notice, and an empty one skips the warning.
                                    var openId = web.GetUserOpenId(wei.CompanyID, c.ExtensionNum);
                                    if (!string.IsNullOrEmpty(openId))
                                    {
                                        xrwang.weixin.PublicAccount.ErrorMessage error;
                                        var flag = xrwang.weixin.PublicAccount.TemplateMessage.Send("pbx_service", openId, templeID, "", Color.Black, para, out error);
                                        if (!error.IsSuccess)
                                        {
                                            TELSALIA.LogLib.LogWriter.Log.Error("微信公众号发送模版消息失败，原因是:" + error.ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any WeChat or balance error is logged here and is not passed on, so the lock
                    // is released normally.
                    TELSALIA.LogLib.LogWriter.Log.Error("微信公众号发送线程错误，原因是:" + ex.Message);
                }

                #endregion
            }
        }
        #region 短信类通用函数
        /// <summary>
        /// 向URL发送请求并返回数据
        /// </summary>
        /// <param name="postUrl">短信提交 http://127.0.0.1:8020/SubmitSms.aspx；短信余额 http://127.0.0.1:8020/GetBalance.aspx</param>
        /// <param name="paramData">需要post的数据</param>
        /// <param name="dataEncode">编码方式，如UTF8</param>
        /// <returns>URL请求返回的数据</returns>
        private string PostWebRequest(string postUrl, string paramData, Encoding dataEncode)
        {
            // Errors are logged and return an empty string, so callers cannot tell a
            // failed request from an empty reply. On this path, the response XML parse then
            // throws.
            string ret = string.Empty;
            // Sends paramData as a form POST and returns the whole response body as text.
            try
            {
                // The body is encoded with the caller's encoding, and ContentLength is set from
                // that byte count, not from the string length.
                byte[] byteArray = dataEncode.GetBytes(paramData); //转化
                HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(new Uri(postUrl));
                webReq.Method = "POST";
                webReq.ContentType = "application/x-www-form-urlencoded";

                // ContentLength has to be set before GetRequestStream is called, while the request
                // headers can still be changed.
                webReq.ContentLength = byteArray.Length;
                Stream newStream = webReq.GetRequestStream();
                newStream.Write(byteArray, 0, byteArray.Length);//写入参数
                newStream.Close();
                // GetResponse throws for HTTP error statuses, so those also end in the catch and
                // produce an empty result.
                HttpWebResponse response = (HttpWebResponse)webReq.GetResponse();
                // The reply is decoded with the system default code page, whatever encoding was
                // used for the request.
                StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.Default);
                ret = sr.ReadToEnd();
                sr.Close();
                response.Close();
                newStream.Close();
            }
            catch (Exception ex)
            {
                TELSALIA.LogLib.LogWriter.Log.Error(string.Format("短信平台请求失败，原因是:{0}", ex.ToString()));
            }
            // Returns the response text, or an empty string after a logged error.
            return ret;
        }
        #endregion

        #region 获取网页代码
        /// <summary>
        /// Fetches a URL with GET and returns the body, or null when the URL is null or blank, or
        /// when the request throws.
        /// </summary>
        public string GetHtmlFromUrl(string url)
        {
            string strRet = null;
            // A URL made only of whitespace is treated the same as null.
            if (url == null || url.Trim().ToString() == "")
            {
                return strRet;
            }
            string targeturl = url.Trim().ToString();
            try
            {
                HttpWebRequest hr = (HttpWebRequest)WebRequest.Create(targeturl);
                // A fixed browser-style user agent is sent with every request.
                hr.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";
                hr.Method = "GET";
                // 30 × 60 × 1000 = 1,800,000 ms, so a stalled request can block for up to 30
                // minutes. In PreBufferPool the queue lock is held for that whole time.
                hr.Timeout = 30 * 60 * 1000;
                WebResponse hs = hr.GetResponse();
                Stream sr = hs.GetResponseStream();
                // The body is decoded with the system default code page.
                StreamReader ser = new StreamReader(sr, Encoding.Default);
                strRet = ser.ReadToEnd();
            }
            catch (Exception)
            {
                // Errors are not logged here. The caller sees only null.
                strRet = null;
            }
            return strRet;
        }
        #endregion

        /// <summary>
        /// Connects the PBX bill event to the charge manager, then initialises the PBX with that
        /// configuration.
        /// </summary>
        public void InitAllUsingPbx()
        {
            // Without a PBX configuration, no handler is added and no initialisation is done.
            if (usingPbxAll == null) return;

            // The handler is added before InitUsingPbx runs, so any bill event raised from that
            // point reaches it. A second call adds the handler again, and each event would then
            // reach it twice.
            usingPbxAll.PbxInterface.GenerateStandardBillEvent += ChargeExternalManager.GetInstance().ChargeManager;
           
            pbx.InitUsingPbx(usingPbxAll);
        }

        public void ShowMenu()
        {
            // Sets only the _isInit flag.
            _isInit = true;

        }

    }
}
