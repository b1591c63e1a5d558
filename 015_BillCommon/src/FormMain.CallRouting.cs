/*
 * Handles call events and call-detail records that arrive as text from the phone exchange, and
 * steers incoming calls to attendant desks connected over TCP. Work parses one event line and
 * picks a branch by its attribute. It can block a blacklisted caller, transfer or queue an
 * incoming call, and send hang-up, answer and ring notices to desks, while keeping the shared
 * _callStateModels list in step with the call. GetCallQuque gives the caller's queue weight, which
 * decides whether only the display-queue desks are tried. sendClient maps a desk number to a
 * client IP through _listIPNumber, and loadOMCDR turns an XML record into a StandardBill for
 * charging.
 */
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.CustomModel;
using TELSALIA.BillCommon.Models.DataModel;
using PBXCommon;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using TcpServer_New;

namespace BillCommon
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Takes one raw line (obj is turned into a string) and acts only when the station flag is
        /// set and the line holds an Event element. Any exception, such as malformed XML or a
        /// non-numeric TimeOutS value, is caught and dropped, so the rest of that line is simply
        /// not handled. INCOMING and BYE exclude each other, while ANSWERED/ANSWER, ALERT and RING
        /// are checked as separate ifs after them. Values read by earlier branches (strExt,
        /// strcall, visitor) stay in these shared locals.
        /// </summary>
        private void Work(object obj)
        {
            try
            {
                string comingLine = obj.ToString();
                #region 接听规则老版本
                // When the station flag is off, every line is ignored and nothing reaches the
                // exchange or the desks.
                if (FormMain.isTrafficStation == true)
                {
                    // The search is case-insensitive; a line lacking either the opening or the
                    // closing Event tag is ignored.
                    if (comingLine.ToUpper().Contains("<EVENT") && comingLine.ToUpper().Contains("</EVENT>"))
                    {
                        // Upper-casing serves only the case-insensitive search. The cut runs from
                        // the start of the opening tag up to, but not including, the first closing
                        // tag, so for x<Event attribute="BYE">...</Event>y it yields <Event
                        // attribute="BYE">.... Any text after that closing tag, including a second
                        // event, is dropped.
                        string event_str = comingLine.Substring(comingLine.ToUpper().IndexOf("<EVENT"), comingLine.ToUpper().IndexOf("</EVENT>") - comingLine.ToUpper().IndexOf("<EVENT"));
                        // The closing tag is re-added with fixed casing, so the element must open
                        // as "<Event" for LoadXml to accept the text. Any other casing of the
                        // opening tag fails to parse, and the catch ends handling of the line.
                        event_str += "</Event>";
                        XmlDocument xd = new XmlDocument();
                        xd.LoadXml(event_str);
                        string nAttribute = "";
                        string strExt = "";
                        string visitor = "";
                        string strcall = "";
                        // Besides the root named Event, any nested Event elements would also be
                        // visited; a normal line gives a single pass.
                        foreach (XmlNode xn in xd.GetElementsByTagName("Event"))
                        {
                            #region

                            // These raw-text Contains checks guard the XML lookups that follow.
                            // GetAttribute returns an empty string when the attribute is absent,
                            // and an empty attribute matches none of the branches below.
                            if (event_str.Contains("attribute"))
                            {
                                nAttribute = ((XmlElement)xn).GetAttribute("attribute");
                            }

                            // visitor holds the call-leg id used for transfers and hang-ups, and
                            // strcall holds the caller number from the "from" attribute. Only the
                            // first visitor element is read.
                            if (event_str.Contains("visitor"))
                            {
                                if (((XmlElement)xn).GetElementsByTagName("visitor")[0] != null)
                                {
                                    visitor = ((XmlElement)((XmlElement)xn).GetElementsByTagName("visitor")[0]).GetAttribute("id");
                                }

                                if (((XmlElement)xn).GetElementsByTagName("visitor")[0] != null)
                                {
                                    strcall = ((XmlElement)((XmlElement)xn).GetElementsByTagName("visitor")[0]).GetAttribute("from");
                                }
                            }

                            // For an incoming call, the blacklist is checked first, and routing
                            // happens only when the trunk id is one of the configured service
                            // numbers.
                            if (nAttribute.ToUpper() == "INCOMING")//来电
                            {
                                // The blacklist lookup is skipped when the configured exchange
                                // brand equals either of these two values, so those exchanges get
                                // no blocking here.
                                if (_TFJPBXBrand != "华为" && _TFJPBXBrand != "Yeastar")
                                {
                                    // Single quotes in the caller number are doubled, which keeps
                                    // the number inside the quoted literal of the CallNumber='...'
                                    // filter.
                                    DataTable dtBlacklist = blacklistInfoManager.GetDataTable(string.Format("CallNumber='{0}'", strcall.Replace("'", "''")));
                                    if (dtBlacklist != null && dtBlacklist.Rows.Count > 0)
                                    {
                                        // With no blacklist voice configured, the caller is hung
                                        // up at once. Otherwise BlackListThread plays the voice
                                        // and hangs up later on its own thread, so this handler is
                                        // not held up by the sleep.
                                        if (string.IsNullOrEmpty(_BlackListVoice))
                                        {
                                            sendToWakePBXCommon.HangUp(visitor, "visitor", null, "visitor");
                                        }
                                        else
                                        {
                                            Thread thredBlackList = new Thread(new ParameterizedThreadStart(BlackListThread));
                                            thredBlackList.Start(visitor);
                                        }
                                        // A blacklisted call ends handling of the whole line here,
                                        // so no routing, state record or desk notice is made for
                                        // it.
                                        return;
                                    }
                                }
                                // For an incoming event, the service number comes from the trunk
                                // element's id, not from the visitor "to" attribute that the other
                                // branches use.
                                if (event_str.Contains("trunk"))
                                {
                                    if (((XmlElement)xn).GetElementsByTagName("trunk")[0] != null)
                                    {
                                        strExt = ((XmlElement)((XmlElement)xn).GetElementsByTagName("trunk")[0]).GetAttribute("id");
                                    }
                                }
                                // strExt stays empty when there is no trunk element, and the
                                // length test then stops routing; nothing is sent to the exchange
                                // or to the desks in that case.
                                if (strExt.Length > 0 && _SIPServiceNumber.Contains(strExt))
                                {
                                    string strShow = "";
                                    // strShow is optional display text tied to the service number
                                    // and is appended to the &Call& notices sent to desks.
                                    if (_dicNumberShow.ContainsKey(strExt))
                                    {
                                        strShow = _dicNumberShow[strExt];
                                    }

                                    string strUnusual = "";
                                    // strUnusual is the outside target for the call. It is filled
                                    // from the night number or from the time schedule, and stays
                                    // empty when neither applies.
                                    string strService = appConfigManager.GetModel("DNService");
                                    // In "Night" service mode the schedule is ignored and the
                                    // DNNUM value is used as it stands.
                                    if (strService == "Night")
                                    {
                                        strUnusual = appConfigManager.GetModel("DNNUM");
                                    }
                                    else
                                    {
                                        string strEffectiveSetup = appConfigManager.GetModel("EffectiveSetup");
                                        // With no schedule configured, no time-based target is
                                        // set and the call goes on to the routing below.
                                        if (strEffectiveSetup == null)
                                        {
                                            strEffectiveSetup = "";
                                        }
                                        string[] strValue;
                                        DateTime dateStart;
                                        DateTime dateEnd;
                                        string[] strTransfNum;
                                        // Schedule entries are separated by '‖', and each entry
                                        // has four ';' parts: an enabled flag, weekdays,
                                        // "start,end" times and a comma list of targets. For
                                        // example, "true;1,2,3;08:00,18:00;8001,8002" at 10:00, on
                                        // a day whose getWeek() text appears in "1,2,3", sets
                                        // strUnusual to "8001". A later matching entry overwrites
                                        // an earlier one, so the last match wins.
                                        foreach (string s in strEffectiveSetup.Split('‖'))
                                        {
                                            // Entries without exactly four parts, or with a flag
                                            // other than lower-case "true", are skipped.
                                            strValue = s.Split(';');
                                            if (strValue.Length == 4)
                                            {
                                                if (strValue[0] == "true")
                                                {
                                                    // Both bounds are placed on today's date and the
                                                    // comparison is inclusive, so 08:00-18:00 still
                                                    // matches at exactly 18:00. A start later than the
                                                    // end matches no time at all.
                                                    if (DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd") + " " + strValue[2].Split(',')[0], out dateStart)
                                                        && DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd") + " " + strValue[2].Split(',')[1], out dateEnd))
                                                    {
                                                        if (strValue[1].Contains(getWeek()) && DateTime.Now >= dateStart && DateTime.Now <= dateEnd)
                                                        {
                                                            // Only the first comma-separated target is taken,
                                                            // because the loop breaks right after its first
                                                            // element.
                                                            strTransfNum = strValue[3].Split(',');
                                                            foreach (string k in strTransfNum)
                                                            {
                                                                strUnusual = k;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // When IsPingYealink is false, the call goes to the
                                    // UnusualTransferNum config value whatever strUnusual holds
                                    // and whether or not a desk is free. The desk queue below runs
                                    // only when the flag is true and no outside target was found.
                                    if (IsPingYealink == false)
                                    {
                                        sendToWakePBXCommon.TransferCall(visitor, CommMethod.GetConfigValue("UnusualTransferNum"), strcall);
                                    }
                                    else if (strUnusual.Length > 0)
                                    {
                                        // ysteap is the outside-line access code. It is "9" unless
                                        // a trunk row matching the fixed TrunkPort filter supplies
                                        // its CallOutNum, in which case the first such row wins.
                                        string ysteap = "9";
                                        List<TELSALIA.BillCommon.Models.DataModel.Trunk> ystraStrunkList = new TrunkManager().GetModelList("TrunkPort='空'");
                                        if (ystraStrunkList != null && ystraStrunkList.Count > 0)
                                        {
                                            ysteap = ystraStrunkList[0].CallOutNum;
                                        }
                                        // An eleven-digit number starting with "1" is looked up in
                                        // the mobile area table, and a "0" is put in front when
                                        // the area name does not contain LocalAreaName. With
                                        // access code "9", a non-local "13800000000" becomes
                                        // "9013800000000" and a local one becomes "913800000000".
                                        // A number with no area row is treated as local.
                                        if (strUnusual.Substring(0, 1) == "1" && strUnusual.Length == 11)
                                        {
                                            Mobilarea mobile = new MobilareaManager().GetModelByCallNum(strUnusual);
                                            string localAreaName = appConfigManager.GetModel("LocalAreaName");
                                            if (mobile != null && !mobile.AreaName.Contains(localAreaName))
                                            {
                                                strUnusual = "0" + strUnusual;
                                            }
                                            strUnusual = ysteap + strUnusual;
                                        }
                                        else if (strUnusual.Length >= 7)
                                        {
                                            // Other numbers of seven or more digits get only the
                                            // access code; shorter ones are left as they are and
                                            // dialled without it.
                                            strUnusual = ysteap + strUnusual;
                                        }
                                        // A non-empty AttendantPrefix is joined to the number with
                                        // a comma: prefix "88" and "98001234567" give
                                        // "88,98001234567". An empty prefix leaves the number
                                        // unchanged.
                                        string ysapfix = appConfigManager.GetModel("AttendantPrefix");
                                        if (ysapfix.Length > 0)
                                        {
                                            ysapfix += ",";
                                        }
                                        strUnusual = ysapfix + strUnusual;
                                        sendToWakePBXCommon.TransferCall(visitor, strUnusual, strcall);
                                    }
                                    else
                                    {
                                        if (_listServiceNumber.Count > 0)
                                        {

                                            // The loops below remove and re-add entries in
                                            // _listServiceNumber to rotate it. Changing a list
                                            // while enumerating it throws, so the loops walk this
                                            // copy instead.
                                            List<string> strServiceNumber = new List<string>();
                                            foreach (string s in _listServiceNumber)
                                            {
                                                strServiceNumber.Add(s);
                                            }

                                            bool _canRemove = true;
                                            bool isPriority = false;//优先接听，是否不随机
                                            bool isStraightTransfer = false;//直接转接
                                            // A weight below 5 marks a priority caller, and a
                                            // lower number means a higher priority. Such callers
                                            // are offered only to the desks named in
                                            // _DisplayQueueNum, while weight-5 callers go through
                                            // the whole service list.
                                            int currentQueue = GetCallQuque(strcall);
                                            #region 随机
                                            if (currentQueue < 5)
                                            {
                                                isPriority = true;
                                                // The first display-queue desk that is also a
                                                // service desk and reports no active call gets the
                                                // call by direct transfer. A state record with state
                                                // "1" is written, and the desk moves to the end of
                                                // _listServiceNumber so that the next search starts
                                                // elsewhere. If _DisplayQueueNum is empty, a
                                                // priority caller gets neither a transfer nor a
                                                // notice.
                                                if (!string.IsNullOrEmpty(_DisplayQueueNum))
                                                {
                                                    string[] queueNum = _DisplayQueueNum.Split(',');
                                                    foreach (string q in queueNum)
                                                    {
                                                        if (strServiceNumber.Contains(q))
                                                        {
                                                            // A false result from QueryCallStateMode is what
                                                            // this code treats as a free desk.
                                                            if (!QueryCallStateMode(q))
                                                            {
                                                                GS.LogLib.LogWriter.Log.Error(strcall + "---" + q);
                                                                isStraightTransfer = true;
                                                                // The result of SetCallStateModel_Equal replaces
                                                                // strcall before the record is written and the
                                                                // transfer is sent, so the record, the transfer and
                                                                // any later desk notice all carry the same number.
                                                                strcall = SetCallStateModel_Equal(strcall);
                                                                SetCallStateModel(visitor, q, strcall, "1");
                                                                sendToWakePBXCommon.InTransfer(visitor, q, strcall);
                                                                _listServiceNumber.Remove(q);
                                                                _listServiceNumber.Add(q);
                                                                break;
                                                            }

                                                        }
                                                    }
                                                }
                                            }
                                            // Ordinary callers walk the copy in the current
                                            // rotation order. The first free desk takes the call
                                            // and moves to the back, and busy desks met before it
                                            // are also moved to the back, so the next call's
                                            // search starts past them.
                                            if (!isPriority)
                                            {

                                                foreach (string q in strServiceNumber)
                                                {
                                                    if (q.Length > 0 && !QueryCallStateMode(q))
                                                    {
                                                        GS.LogLib.LogWriter.Log.Error(strcall + "---" + q);
                                                        // _canRemove turns false once a desk has taken the
                                                        // call. It stays true only when every desk was busy,
                                                        // which leads to the broadcast below.
                                                        _canRemove = false;
                                                        strcall = SetCallStateModel_Equal(strcall);
                                                        SetCallStateModel(visitor, q, strcall, "1");
                                                        sendToWakePBXCommon.InTransfer(visitor, q, strcall);
                                                        _listServiceNumber.Remove(q);
                                                        _listServiceNumber.Add(q);
                                                        break;
                                                    }
                                                    if (QueryCallStateMode(q))
                                                    {
                                                        _listServiceNumber.Remove(q);
                                                        _listServiceNumber.Add(q);
                                                    }

                                                }
                                                // When no desk was free, the caller is put in menu
                                                // "2", a waiting record with no desk and state "0"
                                                // is written, and every connected client gets the
                                                // &Call& notice. Without a TCP server, nothing is
                                                // recorded or sent here.
                                                if (tcpServer != null && _canRemove)
                                                {
                                                    sendToWakePBXCommon.menuvisitor_id(visitor, "2");
                                                    strcall = SetCallStateModel_Equal(strcall);
                                                    SetCallStateModel(visitor, "", strcall, "0");
                                                    if (strShow.Length > 0)
                                                    {
                                                        // The separator is added once, before the client
                                                        // loop, so with show text "A" every desk gets "|A".
                                                        strShow = "|" + strShow;

                                                    }
                                                    // ConnectingClients is read once into an array, and
                                                    // null entries in it are skipped.
                                                    TcpClient[] clientList = tcpServer.ConnectingClients;
                                                    if (clientList != null && clientList.Length > 0)
                                                    {
                                                        foreach (TcpClient client in clientList)
                                                        {
                                                            if (client != null)
                                                            {
                                                                // Only the host part of the remote endpoint, the
                                                                // text before the first ':', goes into the log line.
                                                                CommMethod.LogWriteFunc("发送消息", string.Format("{0}---&Call&{1}", client.Client.RemoteEndPoint.ToString().Split(':')[0], strcall), "客户端消息日志");
                                                                // Each desk message is one line: "&Call&", the
                                                                // caller number and the optional "|" show text,
                                                                // ended by CRLF. For example, "&Call&8001|A\r\n".
                                                                tcpServer.Send("&Call&" + strcall + strShow + "\r\n", client);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else if (!isStraightTransfer)
                                            {
                                                // This path covers a priority caller with no free
                                                // display-queue desk. It uses the same menu "2" and
                                                // waiting record as the broadcast, but the notice
                                                // goes only to the display-queue desks, through
                                                // their IP mapping in sendClient.
                                                if (!string.IsNullOrEmpty(_DisplayQueueNum))
                                                {
                                                    sendToWakePBXCommon.menuvisitor_id(visitor, "2");
                                                    strcall = SetCallStateModel_Equal(strcall);
                                                    SetCallStateModel(visitor, "", strcall, "0");
                                                    string[] queueNum = _DisplayQueueNum.Split(',');
                                                    foreach (string q in queueNum)
                                                    {
                                                        sendClient(q, "&Call&" + strcall + strShow + "\r\n");
                                                    }
                                                }
                                            }
                                            #endregion
                                            // Logs how many entries _callStateModels holds after
                                            // routing; the message reads that count as trunk lines
                                            // in use.
                                            GS.LogLib.LogWriter.Log.Error("当前中继线路占用：" + _callStateModels.Count.ToString());
                                        }
                                        else
                                        {
                                            // With no service desks configured, the caller is sent
                                            // to menu "3" and no desk is notified.
                                            sendToWakePBXCommon.menuvisitor_id(visitor, "3");
                                        }
                                    }


                                }
                            }
                            else if (nAttribute.ToUpper() == "BYE")//来电挂断
                            {
                                // strbye decides the desk notice: "30true" sends &Bye& and "true"
                                // sends &EMissed&. It starts as "30true" and turns "true" when an
                                // outer leg is present. A menu element overrides both: id 25 gives
                                // "30true", and any other id gives "true".
                                string strbye = "30true";
                                // For the visitor leg of a hang-up, the "to" attribute becomes
                                // strExt and the "from" attribute becomes the caller.
                                if (event_str.Contains("visitor") && ((XmlElement)xn).GetElementsByTagName("visitor")[0] != null)
                                {
                                    visitor = ((XmlElement)((XmlElement)xn).GetElementsByTagName("visitor")[0]).GetAttribute("id");
                                    strExt = ((XmlElement)((XmlElement)xn).GetElementsByTagName("visitor")[0]).GetAttribute("to");
                                    strcall = ((XmlElement)((XmlElement)xn).GetElementsByTagName("visitor")[0]).GetAttribute("from");

                                    // For calls on a service number, the handler sleeps TimeOutS
                                    // milliseconds before removing the state. A value that is not
                                    // a whole number throws, and the catch in Work drops the
                                    // event.
                                    if (strExt.Length > 0 && _SIPServiceNumber.Contains(strExt))
                                    {
                                        string time = CommMethod.GetConfigValue("TimeOutS");
                                        int delayTime = Convert.ToInt32(time);
                                        Thread.Sleep(delayTime);
                                    }

                                    // The record found by leg id holds the caller number as saved
                                    // at routing time, after SetCallStateModel_Equal. That stored
                                    // number replaces the raw "from" value for the removal and the
                                    // desk notice. When no record matches, the raw number is
                                    // passed on instead.
                                    CallStateModel _callStateModel = _callStateModels.Find(c => c.om_id == visitor);
                                    if (_callStateModel != null)
                                    {
                                        strcall = _callStateModel.callNumber;//获取呼入最后的号码
                                    }
                                    RemoveCallStateModel(strcall);
                                }
                                // For an outer leg, the trunk attribute is the service number and
                                // the "to" attribute is the dialled party. The state record is
                                // matched by the outer id that the ANSWERED branch stored as
                                // om_id.
                                if (event_str.Contains("outer") && ((XmlElement)xn).GetElementsByTagName("outer")[0] != null)
                                {
                                    strbye = "true";
                                    string outerid = ((XmlElement)((XmlElement)xn).GetElementsByTagName("outer")[0]).GetAttribute("id");
                                    strExt = ((XmlElement)((XmlElement)xn).GetElementsByTagName("outer")[0]).GetAttribute("trunk");
                                    strcall = ((XmlElement)((XmlElement)xn).GetElementsByTagName("outer")[0]).GetAttribute("to");

                                    if (strExt.Length > 0 && _SIPServiceNumber.Contains(strExt))
                                    {
                                        string time = CommMethod.GetConfigValue("TimeOutS");
                                        int delayTime = Convert.ToInt32(time);
                                        Thread.Sleep(delayTime);
                                    }
                                    CallStateModel _callStateModel = _callStateModels.Find(c => c.om_id == outerid);
                                    if (_callStateModel != null)
                                    {
                                        strcall = _callStateModel.callNumber;//获取呼入最后的号码
                                    }
                                    RemoveCallStateModel(strcall);
                                }
                                if (event_str.Contains("menu id"))
                                {
                                    if (((XmlElement)xn).GetElementsByTagName("menu")[0] != null)
                                    {
                                        string menuid = ((XmlElement)((XmlElement)xn).GetElementsByTagName("menu")[0]).GetAttribute("id");
                                        if (menuid != "25")
                                        {
                                            strbye = "true";
                                        }
                                        else if (menuid == "25")
                                        {
                                            strbye = "30true";
                                        }
                                    }
                                }
                                // strExt here is whichever leg was read last, with the outer leg
                                // taking precedence over the visitor leg. The notice goes to every
                                // connected desk, not just one.
                                if (strExt.Length > 0 && _SIPServiceNumber.Contains(strExt))
                                {
                                    if (tcpServer != null)
                                    {
                                        TcpClient[] clientList = tcpServer.ConnectingClients;
                                        if (clientList != null && clientList.Length > 0)
                                        {
                                            foreach (TcpClient client in clientList)
                                            {
                                                if (client != null)
                                                {
                                                    string intdata = "";
                                                    if (strbye == "true")
                                                    {
                                                        intdata = "&EMissed&" + strcall;
                                                        CommMethod.LogWriteFunc("发送消息", client.Client.RemoteEndPoint.ToString().Split(':')[0] + "---" + intdata, "客户端消息日志");
                                                        tcpServer.Send(intdata + "\r\n", client);
                                                    }
                                                    else if (strbye == "30true")
                                                    {
                                                        intdata = "&Bye&" + strcall;
                                                        CommMethod.LogWriteFunc("发送消息", client.Client.RemoteEndPoint.ToString().Split(':')[0] + "---" + intdata, "客户端消息日志");
                                                        tcpServer.Send(intdata + "\r\n", client);
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Both spellings count as an answer, but only "ANSWERED" can trigger
                            // the interstitial voice below.
                            if (nAttribute.ToUpper() == "ANSWERED" || nAttribute.ToUpper() == "ANSWER")//摘机
                            {
                                if (event_str.Contains("outer"))
                                {
                                    if (((XmlElement)xn).GetElementsByTagName("outer")[0] != null)
                                    {
                                        // The handler waits 300 ms before reading the outer leg
                                        // and updating the call state.
                                        Thread.Sleep(300);
                                        string outerid = ((XmlElement)((XmlElement)xn).GetElementsByTagName("outer")[0]).GetAttribute("id");
                                        strExt = ((XmlElement)((XmlElement)xn).GetElementsByTagName("outer")[0]).GetAttribute("trunk");
                                        strcall = ((XmlElement)((XmlElement)xn).GetElementsByTagName("outer")[0]).GetAttribute("to");
                                        if (strExt.Length > 0 && _SIPServiceNumber.Contains(strExt))
                                        {
                                            string strResult = "";
                                            if (((XmlElement)xn).GetElementsByTagName("ext")[0] != null)
                                            {
                                                strResult = ((XmlElement)((XmlElement)xn).GetElementsByTagName("ext")[0]).GetAttribute("id");
                                                // The record is matched by caller number and takes
                                                // the answering extension, the outer leg id as om_id
                                                // (which BYE later uses to find it), state "1" and
                                                // the outgoing flag. Without an ext element,
                                                // strResult stays empty and sendClient reaches no
                                                // desk.
                                                CallStateModel _callStateModel = _callStateModels.Find(c => c.callNumber == strcall);
                                                if (_callStateModel != null)
                                                {
                                                    _callStateModel.ext = strResult;
                                                    _callStateModel.om_id = outerid;
                                                    _callStateModel.state = "1";
                                                    _callStateModel.isOutCall = true;
                                                }
                                            }
                                            // Only the desk whose IP is mapped to the answering
                                            // extension gets &outerANSWERED&, unlike ALERT, which
                                            // tells every desk.
                                            sendClient(strResult, "&outerANSWERED&" + outerid);
                                        }
                                    }
                                }
                                if (event_str.Contains("visitor"))
                                {
                                    if (((XmlElement)xn).GetElementsByTagName("visitor")[0] != null)
                                    {
                                        string visitorid = ((XmlElement)((XmlElement)xn).GetElementsByTagName("visitor")[0]).GetAttribute("id");
                                        strExt = ((XmlElement)((XmlElement)xn).GetElementsByTagName("visitor")[0]).GetAttribute("to");
                                        strcall = ((XmlElement)((XmlElement)xn).GetElementsByTagName("visitor")[0]).GetAttribute("from");
                                        // When the visitor leg is answered on a service number,
                                        // the record matched by caller number takes the extension,
                                        // the visitor leg id and state "1"; nothing changes when
                                        // no record matches.
                                        if (strExt.Length > 0 && _SIPServiceNumber.Contains(strExt))
                                        {
                                            string strResult = "";
                                            if (event_str.Contains("ext"))
                                            {
                                                if (((XmlElement)xn).GetElementsByTagName("ext")[0] != null)
                                                {
                                                    strResult = ((XmlElement)((XmlElement)xn).GetElementsByTagName("ext")[0]).GetAttribute("id");
                                                    CallStateModel _callStateModel = _callStateModels.Find(c => c.callNumber == strcall);
                                                    if (_callStateModel != null)
                                                    {
                                                        _callStateModel.ext = strResult;
                                                        _callStateModel.om_id = visitorid;
                                                        _callStateModel.state = "1";
                                                    }
                                                }
                                            }
                                            // The voice plays only when there is no outer leg,
                                            // IsInterstitialVoice is "true" and the attribute is
                                            // exactly ANSWERED. The voice is read from config
                                            // under "Phone" plus the extension id, so extension
                                            // "8001" reads key "Phone8001", and it is played to
                                            // the visitor leg.
                                            if (((XmlElement)xn).GetElementsByTagName("outer")[0] == null)
                                            {
                                                string isIntJianTing = CommMethod.GetConfigValue("IsInterstitialVoice");
                                                if (isIntJianTing == "true" && nAttribute.ToUpper() == "ANSWERED")
                                                {
                                                    strResult = appConfigManager.GetModel("Phone" + strResult);
                                                    sendToWakePBXCommon.PlayCall(visitor, strResult);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // On ALERT for an outer leg of a service trunk, every connected desk
                            // is sent &outerANSWERED& with the outer leg id.
                            if (nAttribute.ToUpper() == "ALERT")
                            {
                                if (event_str.Contains("outer"))
                                {
                                    if (((XmlElement)xn).GetElementsByTagName("outer")[0] != null)
                                    {
                                        string outerid = ((XmlElement)((XmlElement)xn).GetElementsByTagName("outer")[0]).GetAttribute("id");
                                        strExt = ((XmlElement)((XmlElement)xn).GetElementsByTagName("outer")[0]).GetAttribute("trunk");
                                        strcall = ((XmlElement)((XmlElement)xn).GetElementsByTagName("outer")[0]).GetAttribute("to");
                                        if (strExt.Length > 0 && _SIPServiceNumber.Contains(strExt))
                                        {
                                            if (tcpServer != null)
                                            {
                                                TcpClient[] clientList = tcpServer.ConnectingClients;
                                                if (clientList != null && clientList.Length > 0)
                                                {
                                                    foreach (TcpClient client in clientList)
                                                    {
                                                        if (client != null)
                                                        {
                                                            CommMethod.LogWriteFunc("发送消息", client.Client.RemoteEndPoint.ToString().Split(':')[0] + "---&outerANSWERED&" + outerid, "客户端消息日志");
                                                            tcpServer.Send("&outerANSWERED&" + outerid + "\r\n", client);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // On RING for a visitor leg of a service number, only the desk mapped
                            // to the ringing extension gets &visitorRING& with the visitor leg id.
                            // Without an ext element nothing is sent.
                            if (nAttribute.ToUpper() == "RING")
                            {
                                if (event_str.Contains("visitor"))
                                {
                                    if (((XmlElement)xn).GetElementsByTagName("visitor")[0] != null)
                                    {
                                        string visitorid = ((XmlElement)((XmlElement)xn).GetElementsByTagName("visitor")[0]).GetAttribute("id");
                                        strExt = ((XmlElement)((XmlElement)xn).GetElementsByTagName("visitor")[0]).GetAttribute("to");
                                        strcall = ((XmlElement)((XmlElement)xn).GetElementsByTagName("visitor")[0]).GetAttribute("from");
                                        if (strExt.Length > 0 && _SIPServiceNumber.Contains(strExt))
                                        {
                                            string strResult = "";
                                            if (event_str.Contains("ext"))
                                            {
                                                if (((XmlElement)xn).GetElementsByTagName("ext")[0] != null)
                                                {
                                                    strResult = ((XmlElement)((XmlElement)xn).GetElementsByTagName("ext")[0]).GetAttribute("id");
                                                    sendClient(strResult, "&visitorRING&" + visitorid);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
                #endregion
            }
            catch
            {
            }
        }
        /// <summary>
        /// 黑名单处理
        /// </summary>
        private void BlackListThread(object obj)
        {
            // obj is the visitor leg id passed by Work. The voice is played to that leg, the
            // thread sleeps, and then the leg is hung up; an empty id does nothing.
            string visitor = obj.ToString();
            if (!string.IsNullOrEmpty(visitor))
            {
                sendToWakePBXCommon.IVRVoiceSend(visitor, "visitor", "3", _BlackListVoice, "");
                // _BlackListSleep counts seconds, so a value of 5 waits 5000 ms before the
                // hang-up.
                Thread.Sleep(_BlackListSleep * 1000);
                sendToWakePBXCommon.HangUp(visitor, "visitor", null, "visitor");
            }
        }
        /// <summary>
        /// 话务客户端的 优先级呼转队列权重
        /// </summary>
        /// <param name="callNumber"></param>
        /// <returns></returns>
        private int GetCallQuque(string callNumber)
        {
            // Returns the caller's queue weight. 5 is the default and lowest priority, and Work
            // treats any smaller value as a priority caller.
            try
            {
                int weight5 = 0;
                int totalNum = 0;
                int weightEmployees5 = 0;
                int employeesNum = 0;
                if (XWAttendantCommonMethod._dtContactslist != null)
                {
                    DataRow[] dataRows = XWAttendantCommonMethod._dtContactslist.Select("ReservedFile='5'");
                    if (dataRows != null)
                    {
                        weight5 = dataRows.Length;
                    }
                    totalNum = XWAttendantCommonMethod._dtContactslist.Rows.Count;
                }
                weightEmployees5 = XWAttendantCommonMethod._listEmployees.FindAll(em => em.QueueWeight == "5").Count;
                employeesNum = XWAttendantCommonMethod._listEmployees.Count;
                // When every contact row and every employee has weight "5", the result is 5
                // without looking up the caller. This also covers no contacts and no employees,
                // since 0 + 0 equals 0 + 0.
                if (totalNum + employeesNum == weight5 + weightEmployees5)
                {
                    return 5;
                }
                //初始值5 最大
                int weight = 5;
                if (XWAttendantCommonMethod._dtContactslist != null)
                {
                    // The caller number is compared with each phone, portrait and email column of
                    // the contacts table, and only the first matching row is used.
                    DataRow[] dataRows = XWAttendantCommonMethod._dtContactslist.Select(string.Format("MobilePhone='{0}' or OfficePhone='{0}' or HomePhoneOne='{0}' or HomePhoneTwo='{0}' or MobilePhoneTwo='{0}' or MobilePhoneThree='{0}' or MobilePhoneFour='{0}' or PortraitureOne='{0}' or PortraitureTwo='{0}'  or MobileEmail='{0}' ", callNumber));
                    if (dataRows != null && dataRows.Length > 0)
                    {
                        if (dataRows[0]["ReservedFile"] != null && dataRows[0]["ReservedFile"].ToString().Length > 0)
                        {
                            // A ReservedFile that is not a number makes TryParse set weight to 0,
                            // which counts as the highest priority.
                            int.TryParse(dataRows[0]["ReservedFile"].ToString(), out weight);
                        }
                    }
                }
                // Employee weights are consulted only while the default 5 is still in place. An
                // employee matched by extension or number can lower the weight but never raise it:
                // with no contact match and an employee weight of "3", the result is 3.
                if (weight == 5)
                {
                    Employee employee = XWAttendantCommonMethod._listEmployees.Find(em => em.ExtensionNum == callNumber || em.CallNumber == callNumber);
                    if (employee != null && !string.IsNullOrEmpty(employee.QueueWeight))
                    {
                        int employeeQueueWeight = 5;
                        int.TryParse(employee.QueueWeight, out employeeQueueWeight);
                        if (employeeQueueWeight < weight)
                        {
                            weight = employeeQueueWeight;
                        }
                    }
                }
                return weight;
            }
            catch
            {
                // Any exception during the lookup gives the default 5, so the call is routed as an
                // ordinary one.
                return 5;
            }
        }

        /// <summary>
        /// Shuffles the given list in place by swapping each position with a randomly drawn one,
        /// and returns the same list object. A new Random is created on every call.
        /// </summary>
        private List<string> ListRandom(List<string> myList)
        {
            Random ran = new Random();
            int index = 0;
            string temp = "";
            for (int i = 0; i < myList.Count; i++)
            {
                index = ran.Next(0, myList.Count - 1);
                if (index != i)
                {
                    temp = myList[i];
                    myList[i] = myList[index];
                    myList[index] = temp;
                }
            }
            return myList;
        }
        /// <summary>
        /// 通过SIP号发送给客户端消息
        /// </summary>
        private void sendClient(string ext, string strSend)
        {
            // Sends one message to the desk whose client IP is registered for the number ext in
            // _listIPNumber. If ext has no entry, the IP to match is empty and no client receives
            // the message. Matching compares only the host part of the remote endpoint, so every
            // connection from that IP gets the message.
            if (tcpServer != null)
            {
                TcpClient[] clientList = tcpServer.ConnectingClients;
                if (clientList != null && clientList.Length > 0)
                {
                    foreach (TcpClient client in clientList)
                    {
                        OperatorIPNumber _operIPNumber = _listIPNumber.Find(o => o.number == ext);
                        string ipstring = "";
                        if (_operIPNumber != null)
                        {
                            ipstring = _operIPNumber.ip;
                        }
                        if (client != null && client.Client.RemoteEndPoint.ToString().Split(':')[0] == ipstring)
                        {
                            CommMethod.LogWriteFunc("发送消息", client.Client.RemoteEndPoint.ToString().Split(':')[0] + strSend, "客户端消息日志");
                            tcpServer.Send(strSend + "\r\n", client);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// XMl形式全球通话单
        /// </summary>
        private void loadOMCDR(string strData)
        {
            // Takes the first Cdr element from strData, works out the call direction from Type and
            // Route, and hands a StandardBill to the charge manager. Any failure, such as a
            // non-numeric Duration, drops the record silently.
            try
            {
                #region XML形式话单
                if (strData.ToUpper().Contains("<CDR") && strData.ToUpper().Contains("</CDR>"))
                {
                    // The element is cut out the same way Work cuts out events, and the closing
                    // tag is re-added as "</Cdr>".
                    string cdr_data = strData.Substring(strData.ToUpper().IndexOf("<CDR"), strData.ToUpper().IndexOf("</CDR>") - strData.ToUpper().IndexOf("<CDR"));
                    cdr_data += "</Cdr>";
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(cdr_data);
                    string strName = "";
                    string strCtime = "";
                    Dictionary<string, string> _dicExtState = new Dictionary<string, string>();
                    foreach (XmlNode xn in xd.GetElementsByTagName("Cdr"))
                    {
                        #region
                        // strDataCd is "Type,Route", so Type "OU" and Route "IP" give "OU,IP".
                        string strDataCd = "";
                        if (((XmlElement)xn).GetElementsByTagName("Type")[0] != null)
                        {
                            strDataCd = ((XmlElement)xn).GetElementsByTagName("Type")[0].InnerText + ",";
                        }
                        if (((XmlElement)xn).GetElementsByTagName("Route")[0] != null)
                        {
                            strDataCd += ((XmlElement)xn).GetElementsByTagName("Route")[0].InnerText;
                        }
                        // Membership is a substring test on the '‖'-joined list, so a record with
                        // a Type but no Route, such as "OU,", also matches the first list. In the
                        // first list CPN is the local extension and CDPN the other party; in the
                        // second list the roles swap.
                        if ("OU,IP‖OU,XO‖FW,IC".Contains(strDataCd))
                        {
                            #region
                            if (((XmlElement)xn).GetElementsByTagName("CPN")[0] != null)
                            {
                                strName = ((XmlElement)xn).GetElementsByTagName("CPN")[0].InnerText;
                            }
                            if (((XmlElement)xn).GetElementsByTagName("CDPN")[0] != null)
                            {
                                strCtime = ((XmlElement)xn).GetElementsByTagName("CDPN")[0].InnerText;
                            }
                            #endregion
                        }
                        else if ("IN,IP‖IN,XO‖OU,OP‖FI,IC‖LO,IC".Contains(strDataCd))
                        {
                            #region
                            if (((XmlElement)xn).GetElementsByTagName("CPN")[0] != null)
                            {
                                strCtime = ((XmlElement)xn).GetElementsByTagName("CPN")[0].InnerText;
                            }
                            if (((XmlElement)xn).GetElementsByTagName("CDPN")[0] != null)
                            {
                                strName = ((XmlElement)xn).GetElementsByTagName("CDPN")[0].InnerText;
                            }
                            #endregion
                        }
                        #region
                        // A record matching neither list leaves strName empty, so no bill is made
                        // for it, unless an earlier Cdr in the same text already set these shared
                        // variables.
                        if (strName.Length > 0)
                        {
                            CallRecord standingBook = new CallRecord();
                            standingBook.ExtensionNum = strName;
                            standingBook.CallNumber = strCtime;
                            
                            if (((XmlElement)xn).GetElementsByTagName("TimeStart")[0] != null)
                            {
                                string start = ((XmlElement)xn).GetElementsByTagName("TimeStart")[0].InnerText;
                                DateTime dtStart = DateTime.Now;
                                // TimeStart is read as yyyyMMddHHmmss, with its first 14
                                // characters split into date and time parts. Shorter text keeps
                                // DateTime.Now, and a parse failure leaves dtStart at
                                // DateTime.MinValue, because TryParse resets its out value.
                                if (start.Trim().Length > 0 && start.Length >= 14)
                                {
                                    DateTime.TryParse(string.Format("{0}-{1}-{2} {3}:{4}:{5}", start.Substring(0, 4), start.Substring(4, 2), start.Substring(6, 2), start.Substring(8, 2), start.Substring(10, 2), start.Substring(12, 2)), out dtStart);
                                }
                                // CallDate and StartTime come from the same value; without a
                                // TimeStart element both keep their defaults.
                                standingBook.CallDate = dtStart;
                                standingBook.StartTime = dtStart.ToString("HH:mm:ss");
                            }

                            if (((XmlElement)xn).GetElementsByTagName("TimeEnd")[0] != null)
                            {
                                string end = ((XmlElement)xn).GetElementsByTagName("TimeEnd")[0].InnerText;
                                // EndTime uses the same layout and fallback, and only the time of
                                // day is kept.
                                DateTime dtEnd = DateTime.Now;
                                if (end.Trim().Length > 0 && end.Length >= 14)
                                {
                                    DateTime.TryParse(string.Format("{0}-{1}-{2} {3}:{4}:{5}", end.Substring(0, 4), end.Substring(4, 2), end.Substring(6, 2), end.Substring(8, 2), end.Substring(10, 2), end.Substring(12, 2)), out dtEnd);
                                }
                                standingBook.EndTime = dtEnd.ToString("HH:mm:ss");
                            }

                            if (((XmlElement)xn).GetElementsByTagName("Duration")[0] != null)
                            {
                                // Duration is whole seconds. int.Parse throws on any other text,
                                // which ends handling of the record through the catch.
                                string duration = ((XmlElement)xn).GetElementsByTagName("Duration")[0].InnerText;
                                if (!string.IsNullOrEmpty(duration))
                                    standingBook.CallDuration = CommMethod.GetTime(int.Parse(duration));
                            }

                            if (((XmlElement)xn).GetElementsByTagName("TrunkNumber")[0] != null)
                            {
                                standingBook.TrunkNum = ((XmlElement)xn).GetElementsByTagName("TrunkNumber")[0].InnerText;
                            }

                            // The first list gives the outgoing label, the second the incoming
                            // label, and anything else is labelled internal.
                            if ("OU,IP‖OU,XO‖FW,IC".Contains(strDataCd))
                            {
                                standingBook.CallDirection = "去电";
                            }
                            else if ("IN,IP‖IN,XO‖OU,OP‖FI,IC‖LO,IC".Contains(strDataCd))
                            {
                                standingBook.CallDirection = "来电";
                            }
                            else
                            {
                                standingBook.CallDirection = "内线";
                            }

                            // A party number shorter than seven characters marks the call as
                            // internal. For an incoming record the two numbers are swapped first:
                            // CPN "801" and CDPN "802" end as ExtensionNum "801" and CallNumber
                            // "802".
                            if (strCtime.Length < 7)
                            {
                                if (standingBook.CallDirection == "来电")//内线互相呼叫的时候会强制交换话机和号码的位置
                                {
                                    standingBook.ExtensionNum = strCtime;
                                    standingBook.CallNumber = strName;
                                }

                                //呼叫类型：内线
                                standingBook.CallDirection = "内线";
                            }
                            standingBook.CallType = "普通";

                            // The PBX id, brand and model come from usingPbxAll, and
                            // RepeatCalculate false and the fixed call type go with the record.
                            // CallDate is formatted as yyyy-MM-dd HH:mm:ss.
                            StandardBill standardBill = new StandardBill()
                            {
                                PbxId = usingPbxAll.ID,
                                Brand = usingPbxAll.Brand,
                                Model = usingPbxAll.Model,

                                ExtensionNum = standingBook.ExtensionNum,
                                CallDate = standingBook.CallDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                StartTime = standingBook.StartTime,
                                EndTime = standingBook.EndTime,
                                CallTime = standingBook.CallDuration,
                                TrunkNum = standingBook.TrunkNum,
                                CallDirection = standingBook.CallDirection,
                                InitType = standingBook.CallType,
                                RepeatCalculate = false,
                                CallNum = standingBook.CallNumber,
                            };
                            // ChargeExternalManager.GetInstance() supplies the shared manager that
                            // receives each bill.
                            ChargeExternalManager.GetInstance().ChargeManager(standardBill);
                        }
                        #endregion
                        #endregion
                    }
                }
                #endregion
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends a GET request to url with a fixed user agent and reads the response body as UTF-8
        /// into a local string.
        /// </summary>
        private void CreateGetHttpResponse(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url); request.UserAgent = "MSIE6.0"; request.Method = "GET";
            HttpWebResponse response;
            try
            {
                 response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                // On an HTTP error status, GetResponse throws WebException, and the server's error
                // response is read in place of a success response.
                response = (HttpWebResponse)ex.Response;
            }
            //读取返回的内容
            StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                string strHtml = streamReader.ReadToEnd();
        }
    }
}
