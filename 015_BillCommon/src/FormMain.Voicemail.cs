/*
 * Turns PBX call-detail records into saved voicemail entries and handles the outcome of automatic
 * wake-up calls for guest extensions. VoicemailWork parses one record and resolves the caller and
 * extension from it. It turns on the room light, downloads the recording and converts it to WAV,
 * copies the file on the PBX over SSH, and stores the entry. LoadWake updates the wake records and
 * the retry cache after each wake attempt, then reports the result to connected TCP clients and,
 * through DealwithGetWakeResult, to the hotel-management link. The remaining helpers build
 * voice-prompt names, strip number prefixes, locate recordings and escape values placed into SQL
 * filters and shell commands.
 */
using Renci.SshNet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.Models.DataModel;
using NAudio.Wave;

namespace BillCommon
{
    
    public partial class FormMain : Form
    {
        #region ==方法==

        /// <summary>
        /// Thread entry point that receives one raw CDR string as obj. Work is gated by
        /// semaphoreVoicemail, and the finally block always releases it, including on the early
        /// return for wake-up extensions. All Cdr elements write into one shared Voicemail object,
        /// so later elements overwrite earlier values, and at most one entry is saved after the
        /// loop.
        /// </summary>
        public void VoicemailWork(object obj)
        {
            semaphoreVoicemail.WaitOne();
            try
            {
                // Pauses three seconds before any parsing, while still holding the semaphore slot.
                Thread.Sleep(3000);
                string cdrStr = obj.ToString();
               
                Voicemail voicemail = new Voicemail();

                // The start and end markers are found on an upper-cased copy, so the match ignores
                // case. The slice runs from "<Cdr" up to, but not including, the closing tag; for
                // "xx<Cdr a='1'>..</Cdr>yy" it yields "<Cdr a='1'>..". The closing tag is then
                // re-appended as "</Cdr>", which only parses if the opening element is spelled
                // Cdr. A missing marker makes IndexOf return -1, and Substring throws into the
                // outer catch.
                string xmlstr = cdrStr.Substring(cdrStr.ToUpper().IndexOf("<CDR"), cdrStr.ToUpper().IndexOf("</CDR>") - cdrStr.ToUpper().IndexOf("<CDR"));
                xmlstr += "</Cdr>";

                XmlDocument doc = new XmlDocument();
                // With no resolver, XmlDocument will not fetch external DTDs or entities while
                // loading the record.
                doc.XmlResolver = null;
                doc.LoadXml(xmlstr);

                StringBuilder sb = new StringBuilder();
                string failurestatus = "";
                foreach (XmlNode xn in doc.GetElementsByTagName("Cdr"))
                {
                    // The visitor element's id becomes the key for the dicOther and
                    // dicOtherCallNumber lookups below. If the element is absent, the key stays an
                    // empty string.
                    if (((XmlElement)xn).GetElementsByTagName("visitor")[0] != null)
                    {
                        failurestatus = ((XmlElement)((XmlElement)xn).GetElementsByTagName("visitor")[0]).GetAttribute("id");
                    }
                    // This is a substring test on the whole XML text rather than an element check.
                    // If "CDPN" appears only as text, the [0] index returns null and the InnerText
                    // access throws.
                    if (xmlstr.Contains("CDPN"))
                    {
                        voicemail.CallNumber = ((XmlElement)xn).GetElementsByTagName("CDPN")[0].InnerText;

                        // A pending entry for this visitor id replaces the parsed called number
                        // and is removed, so each override is applied once.
                        if (dicOtherCallNumber.ContainsKey(failurestatus))
                        {
                            voicemail.CallNumber = dicOtherCallNumber[failurestatus];
                            dicOtherCallNumber.Remove(failurestatus);
                        }
                    }
                    if (xmlstr.Contains("CPN"))
                    {
                        voicemail.ExtensionNum = ((XmlElement)xn).GetElementsByTagName("CPN")[0].InnerText;

                        if (!string.IsNullOrEmpty(voicemail.ExtensionNum))
                        {
                            // _WakeNumber is a "|"-prefixed list of numbers. A record whose CPN is
                            // listed ends processing here, so no light is set and no voicemail is
                            // stored.
                            if (_WakeNumber.Contains("|" + voicemail.ExtensionNum))
                            {
                                return;
                            }
                        }
                        if (dicOther.ContainsKey(failurestatus))
                        {
                            // The stored override has every "&&" stripped before it becomes the
                            // extension.
                            voicemail.ExtensionNum = dicOther[failurestatus].Replace("&&", "");
                            dicOther.Remove(failurestatus);
                            if (string.IsNullOrEmpty(voicemail.CallNumber))
                            {
                                voicemail.CallNumber = ((XmlElement)xn).GetElementsByTagName("CPN")[0].InnerText;
                            }
                            if (dicOtherCallNumber.ContainsKey(failurestatus))
                            {
                                voicemail.CallNumber = dicOtherCallNumber[failurestatus];
                                dicOtherCallNumber.Remove(failurestatus);
                            }
                        }

                        
                    }
                    // For the brand and modes tested here, both numbers are first taken from CPN.
                    // The extension is then replaced by the CallNumber of the newest CallRecord
                    // for that extension, ordered by CallRecordID descending. If no record exists,
                    // the CPN value is kept.
                    if (upUsingPBX != null && upUsingPBX.Brand == "Galdevia" && (upUsingPBX.Mode == "IP Office" || upUsingPBX.Mode == "IP Office(R11)"))
                    {
                        if (xmlstr.Contains("CPN"))
                        {
                            voicemail.CallNumber = ((XmlElement)xn).GetElementsByTagName("CPN")[0].InnerText;
                            voicemail.ExtensionNum = ((XmlElement)xn).GetElementsByTagName("CPN")[0].InnerText;
                        }
                        //1.判断叫醒与留言(根据呼叫记录判断,呼入会有CallNumber/非内线,如果CallNumber内线接着判断是否为扩展转接过来的少一位数)
                        //2.根据ExtensionNum找出少一位的全数
                        List<CallRecord> lstCallRecord = callRecordManager.GetModelList("ExtensionNum='" + EscapeSqlValue(voicemail.ExtensionNum) + "' order by CallRecordID desc");
                        if (lstCallRecord != null && lstCallRecord.Count > 0)
                        {
                            voicemail.ExtensionNum = lstCallRecord[0].CallNumber;
                        }
                    }
                    else if (upUsingPBX != null && (upUsingPBX.Brand == "华为" || upUsingPBX.Brand == "亿联"))
                    {
                        //Huaweu
                        if (xmlstr.Contains("CPN"))
                        {
                            // For these brands the called party comes from CDPN and the extension
                            // from CPN, overriding anything set above.
                            voicemail.CallNumber = ((XmlElement)xn).GetElementsByTagName("CDPN")[0].InnerText;
                            voicemail.ExtensionNum = ((XmlElement)xn).GetElementsByTagName("CPN")[0].InnerText;
                        }
                    }

                    // Guest details are copied from the first employee whose ExtensionNum matches.
                    // If none match, the fields stay unset, but the entry is still saved.
                    List<Employee> lstEmployee = employeeManager.GetModelList("ExtensionNum='" + EscapeSqlValue(voicemail.ExtensionNum) + "'");
                    if (lstEmployee.Count > 0)
                    {
                        voicemail.EmployeeName = lstEmployee[0].EmployeeName;
                        voicemail.CheckInDate = lstEmployee[0].CheckInDate;
                        voicemail.RoomState = lstEmployee[0].RoomState;
                    }

                    // LightsWay "0" sends the configured LightingCode with every "DN" replaced by
                    // the extension through the wake PBX channel. Any other value goes through
                    // LightsSendToPBX with true. Either way this runs before the recording is
                    // handled and even when ExtensionNum is empty.
                    if (TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.GetConfigValue("LightsWay") == "0")
                    {
                        //执行叫醒串
                        string strLightCodeWake = TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.GetConfigValue("LightingCode").Replace("DN", voicemail.ExtensionNum);
                        string ssstr;
                        sendToWakePBXCommon.SendToWakePBX(strLightCodeWake, "", 2, out ssstr, "");
                    }
                    else
                    {
                        sendToPBXCommon.LightsSendToPBX(upUsingPBX, voicemail.ExtensionNum, true, "");
                    }

                    if (xmlstr.Contains("TimeStart"))
                    {
                        if (((XmlElement)xn).GetElementsByTagName("TimeStart")[0] != null)
                        {
                            // TimeStart must be exactly 14 digits in yyyyMMddHHmmss order, parsed
                            // with the invariant culture; any other shape throws into the outer
                            // catch.
                            voicemail.VoiceDate = DateTime.ParseExact(((XmlElement)xn).GetElementsByTagName("TimeStart")[0].InnerText, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                    if (xmlstr.Contains("Duration"))
                    {
                        int intDuration = Convert.ToInt32(((XmlElement)xn).GetElementsByTagName("Duration")[0].InnerText);
                        // The integer Duration is formatted by CommMethod.GetTime and then parsed
                        // back into a DateTime for VoiceDuration.
                        voicemail.VoiceDuration = Convert.ToDateTime(CommMethod.GetTime(intDuration));
                    }
                    if (xmlstr.Contains("Recording"))
                    {
                        string reservedfile_PBX = ((XmlElement)xn).GetElementsByTagName("Recording")[0].InnerText;
                        
                        #region ==保存通话录音==
                        // Recording values without "/" are ignored, so ReservedFile stays empty
                        // and neither download nor SSH copy happens.
                        if (reservedfile_PBX.Contains("/"))
                        {
                            try
                            {
                                // The PBX path is stored first, so it remains the saved value if
                                // the download or the conversion fails.
                                voicemail.ReservedFile = reservedfile_PBX;
                                string path = Application.StartupPath + @"\voicemail";

                                if (!Directory.Exists(path))
                                {
                                    Directory.CreateDirectory(path);
                                }

                                string[] arrRecording = reservedfile_PBX.Split('/');
                                string FileName = reservedfile_PBX;

                                // The local file name is the last segment of a two- or three-part
                                // path: "a/b/c.pcm" gives "c.pcm" and "b/c.pcm" gives "c.pcm". Any
                                // other number of parts keeps the whole string, slashes included.
                                if (arrRecording.Length == 3)
                                {
                                    FileName = arrRecording[2];
                                }
                                else if (arrRecording.Length == 2)
                                {
                                    FileName = arrRecording[1];
                                }

                                string filepath = path + @"\" + FileName;

                                string Recordpath = appConfigManager.GetModel("ExhaledNum");
                                // The URL is the ExhaledNum config value joined to the PBX path
                                // with "/".
                                string url = Recordpath + "/" + reservedfile_PBX;

                                HttpDldFile httpDldFile = new HttpDldFile();
                                if (httpDldFile.Download(url, filepath))
                                {
                                    //pcm转wav
                                    Stream stream = new FileStream(filepath, FileMode.Open);
                                    // The downloaded file is read as raw mu-law audio at 8000 Hz
                                    // mono, and NAudio decodes it to PCM inside a WAV file.
                                    WaveFormat waveFormat = WaveFormat.CreateMuLawFormat(8000, 1);
                                    RawSourceWaveStream reader = new RawSourceWaveStream(stream, waveFormat);
                                    using (WaveStream pcmStream = WaveFormatConversionStream.CreatePcmStream(reader))
                                    {
                                        WaveFileWriter.CreateWaveFile(filepath.Replace(".pcm", ".wav"), pcmStream);
                                    }
                                    // The input stream is closed before the raw file is deleted,
                                    // because the open handle would block File.Delete.
                                    stream.Close();
                                    if (File.Exists(filepath))
                                    {
                                        File.Delete(filepath);
                                    }
                                    // On success the entry points to the local .wav name only,
                                    // without the directory.
                                    voicemail.ReservedFile = FileName.Replace(".pcm", ".wav");
                                }
                            }
                            catch (Exception ex)
                            {
                                GS.LogLib.LogWriter.Log.Error("pcm转wav出错：" + ex.Message);
                            }

                            #region ==同步录音==
                            string ssh_ip = "";
                            string ssh_username = "";
                            string ssh_password = "";
                            string wakePBXConnection = new AppConfigManager().GetModel("WakePBXConnection");
                            // WakePBXConnection is read as a comma list with at least four fields:
                            // field 0 is the host, and fields 2 and 3 are read into the username
                            // and password variables. With fewer fields the host stays empty and
                            // Connect fails into the catch below.
                            if (wakePBXConnection != null && wakePBXConnection.Length > 0 && wakePBXConnection.Contains(","))
                            {
                                string[] arrayIP = wakePBXConnection.Split(',');
                                if (arrayIP.Length >= 4)
                                {
                                    ssh_ip = arrayIP[0];
                                    ssh_username = arrayIP[2];
                                    ssh_password = arrayIP[3];
                                }
                            }

                            // This copy step runs whether or not the download above succeeded. Its
                            // failures are only logged, so the voicemail is still saved.
                            var connectionInfo = new PasswordConnectionInfo(ssh_ip, 22, "operator", "<SSH_PASSWORD>");
                            connectionInfo.Timeout = TimeSpan.FromSeconds(30);
                            using (var client = new SshClient(connectionInfo))
                            {
                                try
                                {
                                    client.Connect();
                                    var t = client.IsConnected;
                                    if (t == true)
                                    {
                                        //客户端控制台
                                        ShellStream shellStream = client.CreateShellStream("customCommand", 80, 24, 800, 600, 1024);

                                        // The commands must run in this order: su, then the
                                        // password as the next input line, then the copy, which
                                        // runs with the elevated shell.
                                        var output1 = SendCommand(shellStream, "su root");

                                        var output2 = SendCommand(shellStream, "<SSH_PASSWORD>");
                                        //复制录音文件

                                        if (reservedfile_PBX.IndexOfAny(new[] { '\r', '\n', '\0' }) < 0)
                                        {
                                            var output3 = SendCommand(shellStream, "cp " + QuoteShellArgument("/media/sda1/Recorder/" + reservedfile_PBX) + " /media/sda1/ann");
                                        }
                                        else
                                        {
                                            GS.LogLib.LogWriter.Log.Error("ssh:录音路径无效");
                                        }
                                    }
                                    else
                                    {
                                        GS.LogLib.LogWriter.Log.Error("ssh:连接失败");
                                    }

                                    client.Disconnect();
                                }
                                catch (Exception ex)
                                {
                                    GS.LogLib.LogWriter.Log.Error("ssh:" + ex.Message);
                                }
                            }
                            #endregion
                        }
                        #endregion
                    }
                }

                // Only records that produced an extension are stored, marked "未听" (unheard).
                // SetListenStatus later changes this to "已听".
                if (!string.IsNullOrEmpty(voicemail.ExtensionNum))
                {
                    voicemail.ListenStatus = "未听";
                    string msg;
                    voicemailManager.Add(voicemail, out msg);
                }
            }
            catch (Exception ex)
            {
                GS.LogLib.LogWriter.Log.Error("VoicemailWork报错:" + ex.Message);
            }
            finally
            {
                semaphoreVoicemail.Release();
            }
        }

        //回应Wake
        public static void DealwithGetWakeResult(string num, DateTime dt, string wakeResult)
        {
            num = GetDealwithPrefix(num, true);//去除前缀再传

            if (enableUDP && outputUDPList_New.Count > 0)
            {
                #region UDP赋值发向中间件
                
                string msg = HandleSend_Wake(num, dt, wakeResult);

                // Encoding.Default is the system's ANSI code page on .NET Framework, so non-ASCII
                // text depends on the machine's locale.
                byte[] sendData = System.Text.Encoding.Default.GetBytes(msg);

                try
                {
                    if (TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.GetConfigValue("ConnectionType") == "UDP")
                    {
                        #region ==UDP==
                        string choicerOne = "One";

                        // The second UDP channel is used only when the guest's department name
                        // contains CommunicationTwo. If no employee matches, or CommunicationTwo
                        // is empty, the message goes to the first configured output. A missing
                        // department makes DepartmentName throw into the catch below.
                        List<Employee> lstEmployee = employeeManager.GetModelList("ExtensionNum='" + EscapeSqlValue(num) + "'");
                        if (lstEmployee.Count > 0)
                        {
                            Employee employee = lstEmployee[0];
                            if (CommunicationTwo.Length > 0 && employee != null)
                            {
                                Department department = new DepartmentManager().GetModel(employee.DepartmentID);
                                if (department.DepartmentName.Contains(CommunicationTwo))
                                {
                                    choicerOne = "Two";
                                }
                            }
                        }
                        if (choicerOne == "One")
                        {
                            if (client != null)
                            {
                                client.Send(sendData, sendData.Length, outputUDPList_New[0].RecordRemoteIP, outputUDPList_New[0].Port);
                                CommMethod.LogWriteFunc("发送数据", "向酒管发送叫醒数据:" + msg + " 成功", "对接酒管日志");
                            }
                            else
                            {
                                CommMethod.LogWriteFunc("发送数据", "向酒管发送叫醒数据:" + msg + " 失败", "对接酒管日志");
                            }
                        }
                        else if (choicerOne == "Two")
                        {
                            if (clientTwo != null)
                            {
                                clientTwo.Send(sendData, sendData.Length, remoteIPTwo, remotePortTwo);
                                CommMethod.LogWriteFunc("发送数据", "向酒管发送叫醒数据(Two):" + msg + " 成功", "对接酒管日志");
                            }
                            else
                            {
                                CommMethod.LogWriteFunc("发送数据", "向酒管发送叫醒数据(Two):" + msg + " 失败", "对接酒管日志");
                            }
                        }
                        #endregion
                    }
                    else if (TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.GetConfigValue("ConnectionType") == "TCP Client")
                    {
                        #region ==TCP Client==
                        if (tcpClient_New != null)
                        {
                            // If the client is not yet connected, receiving is started with a
                            // 2048-byte buffer before sending.
                            if (!tcpClient_New.Connecting)
                            {
                                tcpClient_New.StartReceive(2048);
                            }

                            tcpClient_New.Send(sendData);
                            CommMethod.LogWriteFunc("发送数据", "向酒管发送叫醒数据:" + msg + " 成功", "对接酒管日志");
                        }
                        else
                        {
                            CommMethod.LogWriteFunc("发送数据", "向酒管发送叫醒数据:" + msg + " 失败", "对接酒管日志");
                        }
                        #endregion
                    }
                    else if (TELSALIA.BillCommon.BusinessLogic.Common.CommMethod.GetConfigValue("ConnectionType") == "TCP Server")
                    {
                        #region ==TCP Server==

                        if (tcpServer_New != null)
                        {
                            if (tcpServer_New.ConnectingClients.Length > 0)
                            {
                                // Only the first connected client receives the message. The
                                // success line is logged in either case.
                                tcpServer_New.Send(msg, tcpServer_New.ConnectingClients[0]);
                            }
                            CommMethod.LogWriteFunc("发送数据", "向酒管发送叫醒数据:" + msg + " 成功", "对接酒管日志");
                        }
                        else
                        {
                            CommMethod.LogWriteFunc("发送数据", "向酒管发送叫醒数据:" + msg + " 失败", "对接酒管日志");
                        }
                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    CommMethod.LogWriteFunc("发送数据", "向酒管发送叫醒数据: 失败 原因：" + ex.Message, "对接酒管日志");
                }
                #endregion
            }
            // The COM message is rebuilt by a second HandleSend_Wake call rather than reusing msg.
            if (enableCOM && outputCOMList_New.Count > 0)
            {
                #region COM赋值发向中间件
                if (sp != null)
                {
                    sp.Write(HandleSend_Wake(num, dt, wakeResult));
                }
                #endregion
            }
        }

        /// <summary>
        /// 发送SSH命令
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="customCMD"></param>
        /// <returns></returns>
        static string SendCommand(ShellStream stream, string customCMD)
        {
            StringBuilder answer = new StringBuilder();

            StreamReader reader = new StreamReader(stream);
            StreamWriter writer = new StreamWriter(stream);

            // AutoFlush makes WriteLine push the command to the shell at once, which the wait loop
            // in WriteStream depends on.
            writer.AutoFlush = true;
            WriteStream(customCMD, writer, stream);
            answer.AppendLine(ReadStream(reader));

            string text = answer.ToString();

            return text.Trim();
        }

        /// <summary>
        /// 写入SSH命令并等待输出
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="writer"></param>
        /// <param name="stream"></param>
        private static void WriteStream(string cmd, StreamWriter writer, ShellStream stream)
        {
            writer.WriteLine(cmd);

            // Polls every 500 ms until the shell has output. If the shell never produces any, this
            // loop does not end.
            while (stream.Length == 0)
                Thread.Sleep(500);
        }

        /// <summary>
        /// 读取SSH输出
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static string ReadStream(StreamReader reader)
        {
            StringBuilder result = new StringBuilder();

            string line;
            // Reads until ReadLine returns null, so the result holds every line available from the
            // stream.
            while ((line = reader.ReadLine()) != null)
                result.AppendLine(line);

            return result.ToString();

        }

        #endregion
        /// <summary>
        /// Expects "extension‖seconds‖result". A seconds value of 0 means the wake call went
        /// unanswered, a positive value means it was answered that many seconds ago, and a negative
        /// or unparsable value skips both branches. The wake record and the cache row are found by
        /// the employee's current WakeDate. The cache row keeps that same time as text in
        /// ReservedFile, so both lookups must use the same "yyyy-MM-dd HH:mm:ss" format.
        /// </summary>
        private void LoadWake(object str)
        {
            string[] arrStr = str.ToString().Split('‖');
            string CALL = arrStr[0];
            int intOverTime = 0;
            // TryParse leaves 0 for a non-numeric field, so bad input is treated as unanswered. A
            // message with fewer than three parts throws on the array index.
            int.TryParse(arrStr[1], out intOverTime);
            string ssResult = arrStr[2];
            int monthPercentWarning = -1;
            if (intOverTime == 0)
            {
                WakeCacheRecord wakeCacheRecord = null;
                // When the guest has no WakeDate, the current time becomes the lookup key.
                DateTime dtUpWake= DateTime.Now;
                List<Employee> lstEmployee = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", EscapeSqlValue(CALL)));
                if (lstEmployee != null && lstEmployee.Count>0)
                {
                    monthPercentWarning = lstEmployee[0].MonthPercentWarning;
                    if (lstEmployee[0].WakeDate.HasValue)
                    {
                        dtUpWake= lstEmployee[0].WakeDate.Value;
                        CommMethod.LogWriteFunc("迅时", string.Format("dtUpWake:{0}", dtUpWake.ToString("yyyy-MM-dd HH:mm:ss")), "中间件-叫醒日志");
                    }
                    wakeCacheRecord = wakeCacheRecordManager.GetModel(string.Format("ExtensionNum='{0}' and ReservedFile='{1}'", EscapeSqlValue(CALL), dtUpWake.ToString("yyyy-MM-dd HH:mm:ss")));
                }

                WakeRecord wakeRecord = new WakeRecord();
                List<WakeRecord> wakeRecords = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}' and WakeDate='{1}' order by WakeRecordID Desc", EscapeSqlValue(CALL), dtUpWake.ToString("yyyy-MM-dd HH:mm:ss")));
                if (wakeRecords.Count > 0)
                {
                    wakeRecord = wakeRecords[0];

                    // WakeNum counts the remaining attempts. Above 1 the record is marked as
                    // waiting for a retry; otherwise it is final "未接". If no employee matched, no
                    // cache row was looked up, so the call is always final.
                    if (wakeCacheRecord != null && wakeCacheRecord.WakeNum > 1)
                    {
                        wakeRecord.WakeResult = "无应答待重呼";
                    }
                    else
                    {
                        wakeRecord.WakeResult = "未接";
                    }
                    string msg;
                    wakeRecordManager.Update(wakeRecord, out msg);
                }
                if (wakeCacheRecord != null && wakeCacheRecord.WakeNum > 1)
                {
                    CommMethod.LogWriteFunc("迅时", string.Format("叫醒接收:未接听-{1}({0})", ssResult, CALL), "中间件-叫醒日志");
                    string msg;
                    // A retry example: with WakeNum 3 and JGSJM 300, the row becomes WakeNum 2 and
                    // is due 300 seconds from now with WakeState 2. ReservedFile keeps the
                    // original wake time, so the next result finds the same rows.
                    wakeCacheRecord.WakeNum = wakeCacheRecord.WakeNum - 1;
                    wakeCacheRecord.WakeDate = DateTime.Now.AddSeconds(JGSJM);
                    wakeCacheRecord.WakeState = 2;
                    bool ssTrue = true;
                    wakeCacheRecord.ReservedFile = dtUpWake.ToString("yyyy-MM-dd HH:mm:ss");

                    wakeCacheRecordManager.Update(wakeCacheRecord, out msg);
                }
                else
                {
                    string msg;
                    wakeCacheRecordManager.Delete(string.Format("ExtensionNum in ('{0}') and ReservedFile='{1}'", EscapeSqlValue(CALL),dtUpWake.ToString("yyyy-MM-dd HH:mm:ss")),out msg);
                    CommMethod.LogWriteFunc("迅时", string.Format("叫醒弹屏:未接听-{1}({0})", ssResult, CALL), "中间件-叫醒日志");
                    if (lstEmployee != null && lstEmployee.Count>0)
                    {
                        // The employee's next WakeDate becomes the earliest-ID pending record
                        // (empty WakeResult) scheduled from now on, or null when none remain.
                        List<WakeRecord> lstWakeRecord = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}' and WakeResult='' and WakeDate>='{1}' order by WakeRecordID ", EscapeSqlValue(CALL), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                        DateTime? dtWakeDateZQ = null;
                        if (lstWakeRecord !=null && lstWakeRecord.Count>0)
                        {
                            dtWakeDateZQ = lstWakeRecord[0].WakeDate;
                        }

                        Employee employee = lstEmployee[0];
                        employee.WakeDate = dtWakeDateZQ;
                        monthPercentWarning = employee.MonthPercentWarning;
                        employeeManager.Update_Wineshop(employee, out msg);
                    }
                    if (tcpServer != null)
                    {
                        if (tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                        {
                            foreach (TcpClient tc in tcpServer.ConnectingClients)
                            {
                                //&WakeRecord&Demo,分机,叫醒日期,叫醒时间,回复日期,回复时间,结果
                                if (tc != null)
                                {
                                    CommMethod.LogWriteFunc("发送消息", string.Format("{0}---&Wake&NO&{1}", tc.Client.RemoteEndPoint.ToString().Split(':')[0], CALL), "客户端消息日志");
                                    // Every connected client gets "&Wake&NO&" plus the extension,
                                    // ending in CRLF.
                                    tcpServer.Send("&Wake&NO&" + CALL + "\r\n", tc);
                                }
                            }
                        }
                    }
                }

                // The comma-separated WakeRecord line is sent only for a final missed call, not
                // when a retry is pending.
                if (tcpServer != null && wakeRecord != null && wakeRecord.WakeResult=="未接")
                {
                    if (tcpServer.ConnectingClients != null && tcpServer.ConnectingClients.Length > 0)
                    {
                        foreach (TcpClient client in tcpServer.ConnectingClients)
                        {
                            StringBuilder msgMain = new StringBuilder();
                            msgMain.Append("&WakeRecord&");
                            msgMain.AppendFormat("{0},", wakeRecord.ExtensionNum);
                            msgMain.AppendFormat("{0},", wakeRecord.EmployeeName);
                            msgMain.AppendFormat("{0},", wakeRecord.WakeDate.ToString("yyyy-MM-dd"));
                            msgMain.AppendFormat("{0},", wakeRecord.WakeDate.ToString("HH:mm:ss"));

                            DateTime dateVoicemail = DateTime.Now;
                            // On parse failure TryParse sets dateVoicemail to DateTime.MinValue,
                            // not the current time, so the reply date prints as 0001-01-01.
                            DateTime.TryParse(wakeRecord.ReservedFile, out dateVoicemail);
                            msgMain.AppendFormat("{0},", dateVoicemail.ToString("yyyy-MM-dd"));
                            msgMain.AppendFormat("{0},", dateVoicemail.ToString("HH:mm:ss"));
                            msgMain.AppendFormat("{0}", wakeRecord.WakeResult);
                            CommMethod.LogWriteFunc("迅时", "叫醒打印发送：" + msgMain.ToString(), "中间件-叫醒日志");
                            if (msgMain.ToString().Length > 0)
                            {
                                tcpServer.Send(msgMain.ToString() + "\r\n", client);
                            }
                        }
                    }
                }

                DealwithGetWakeResult(CALL, DateTime.Now, "false");
            }
            else if (intOverTime > 0)
            {
                #region 回复记录
                WakeRecord wakeRecord = new WakeRecord();
                string msg;
                DateTime dateUpWake = DateTime.Now;
                List<Employee> lstEmployee = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", EscapeSqlValue(CALL)));
                if (lstEmployee != null && lstEmployee.Count > 0)
                {
                    List<WakeRecord> lstWakeRecord = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}' and WakeResult='' and WakeDate>='{1}' order by WakeRecordID ", EscapeSqlValue(CALL), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                    DateTime? dtWakeDateZQ = null;
                    if (lstWakeRecord != null && lstWakeRecord.Count > 0)
                    {
                        dtWakeDateZQ = lstWakeRecord[0].WakeDate;
                    }

                    Employee employee = lstEmployee[0];
                    if (employee.WakeDate.HasValue)
                    {
                        dateUpWake = employee.WakeDate.Value;
                    }

                    employee.WakeDate = dtWakeDateZQ;
                    monthPercentWarning = employee.MonthPercentWarning;
                    employeeManager.Update_Wineshop(employee, out msg);
                }
                List<WakeRecord> wakeRecords = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}' and WakeDate='{1}' order by WakeRecordID Desc", EscapeSqlValue(CALL), dateUpWake.ToString("yyyy-MM-dd HH:mm:ss")));
                if (wakeRecords.Count > 0)
                {
                    wakeRecord = wakeRecords[0];
                    wakeRecord.WakeResult = "已接";
                    // The answer time is counted back from now: with intOverTime 20 at 07:00:30,
                    // ReservedFile becomes "…07:00:10".
                    wakeRecord.ReservedFile = DateTime.Now.AddSeconds(-(Convert.ToInt32(intOverTime))).ToString("yyyy-MM-dd HH:mm:ss");
                    wakeRecordManager.Update(wakeRecord, out msg);
                }
                // An answered call removes the cache row for that wake time, so no retry follows.
                wakeCacheRecordManager.Delete(string.Format("ExtensionNum='{0}' and ReservedFile='{1}'", EscapeSqlValue(CALL), dateUpWake.ToString("yyyy-MM-dd HH:mm:ss")),out msg);
                CommMethod.LogWriteFunc("迅时", string.Format("叫醒接收:已经接听-{1}-{2}({0})", ssResult, CALL, dateUpWake.ToString("yyyy-MM-dd HH:mm:ss")), "中间件-叫醒日志");

                #endregion

                DealwithGetWakeResult(CALL, DateTime.Now, "true");
            }
            SendNoDisturbToPBXCommon sendNoDisturbToPBXCommon = new SendNoDisturbToPBXCommon();
            // An employee with MonthPercentWarning 1, read in either branch, gets a no-disturb
            // command for the extension.
            if (monthPercentWarning == 1)
            {
                sendNoDisturbToPBXCommon.SendNoDisturb(CALL, true,"");
            }
            // The in-memory cache list is reloaded after every result, so it reflects the updates
            // and deletes made above.
            _WakeCacheRecords = wakeCacheRecordManager.GetModelList("");
        }

        /// <summary>
        /// Splits a "dir/file" recording value into a directory and a file name. The file name gets
        /// "." plus _RecordFileType appended when it does not already contain that text. For mp3
        /// the path is ExhaledNum\_OMIPaddress\dir. For other types, each subdirectory of the
        /// Recorder share on _OMIPADDRESS is searched for an exact name match, falling back to
        /// Recorder\dir. Values without "/" return two empty strings. Errors during the search are
        /// swallowed, leaving the path as last assigned.
        /// </summary>
        private void GetPathOrName(string Recording, out string path, out string FileName)
        {
            path = "";
            FileName = "";

            if (Recording.Contains("/"))
            {
                string[] arrRecording = Recording.Split('/');

                path = string.Format("{0}\\{1}", ExhaledNum, arrRecording[0]);//以C#的方式,在前面加个@也可以
                FileName = arrRecording[1];//文件名

                //由于华为的pcm录音格式在pbx服务器上没有可供播放的文件格式，中间件需要拿pbx服务器上的录音文件来进行格式转换，才可以在web系统中播放
                if (!FileName.Contains(_RecordFileType))
                {
                    FileName = FileName + "." + _RecordFileType;
                }

                try
                {
                    string dizhi = "";
                    if (_RecordFileType == "mp3")
                    {
                        path = string.Format("{0}\\{1}\\{2}", ExhaledNum, _OMIPaddress, arrRecording[0]);
                    }
                    else
                    {
                        DirectoryInfo Rootdirectory = new DirectoryInfo(string.Format(@"\\{0}\share\builtin\Recorder", _OMIPADDRESS));//获取目录信息
                        foreach (DirectoryInfo Subdirectory in Rootdirectory.GetDirectories())
                        {
                            DirectoryInfo TongHuadirectory = new DirectoryInfo(Subdirectory.FullName);
                            foreach (FileInfo file in TongHuadirectory.GetFiles())
                            {
                                if (file.Name == FileName)
                                {
                                    dizhi = file.FullName;
                                    break;
                                }
                            }

                            //找到直接退出
                            if (dizhi.Length > 0) break;
                        }

                        if (dizhi.Length > 0)
                        {
                            // Removing the file name leaves the folder with a trailing backslash,
                            // which the next line drops.
                            path = dizhi.Replace(FileName, "");
                            path = path.Remove(path.Length - 1, 1);
                        }
                        else
                        {
                            path = string.Format(@"\\{0}\share\builtin\Recorder\{1}", _OMIPADDRESS, arrRecording[0]);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Applies the first matching rule from IncomingParameter, or from ExhaledNum when
        /// strParameter is "ExhaledNum". Rules take the form "HeadNum,NumLength,DelLength|…", and
        /// each entry needs all three comma fields. A match returns callNum minus its first
        /// DelLength digits; with no match callNum is returned unchanged.
        /// </summary>
        private string NumFilter(string callNum, string strParameter)
        {
            string ssnum = callNum;
            List<Numberfilter> numberfilters = new List<Numberfilter>();
            string ssResult = IncomingParameter;
            if (strParameter == "ExhaledNum")
            {
                ssResult = ExhaledNum;
            }
            if (!string.IsNullOrEmpty(ssResult))
            {
                string[] str = ssResult.Split('|');
                foreach (string str1 in str)
                {
                    string[] str2 = str1.Split(',');
                    Numberfilter _Numberfilter = new Numberfilter();
                    _Numberfilter.HeadNum = str2[0];
                    if (str2[1].Length > 0)
                    {
                        _Numberfilter.NumLength = Convert.ToInt32(str2[1]);
                    }
                    if (str2[2].Length > 0)
                    {
                        _Numberfilter.DelLength = Convert.ToInt32(str2[2]);
                    }
                    numberfilters.Add(_Numberfilter);
                }
            }
            if (numberfilters != null && numberfilters.Count > 0)
            {
                foreach (Numberfilter numberfilter in numberfilters)
                {
                    int NumLength = numberfilter.NumLength;
                    int DelLength = numberfilter.DelLength;
                    ssnum = "";//最终反回的数据
                    string sstr = "";//中间数据
                    if (callNum.Length >= DelLength)
                    {
                        if (callNum.Length >= NumLength)
                        {
                            if (callNum.Length >= numberfilter.HeadNum.Length)
                            {
                                string headnumber = callNum.Substring(0, NumLength);//截取报头长度
                                #region ==begin=增值处理=
                                // Each "N" in HeadNum is replaced by enough "X" wildcards to pad
                                // it to NumLength. For example, with rule "9N,4,1" and call
                                // "98765", HeadNum becomes "9XXX" and "9876" matches, so "8765" is
                                // returned. Every N gets the same padding, so a pattern with two
                                // Ns grows past NumLength.
                                if (numberfilter.HeadNum.Contains("N"))
                                {
                                    int intN = numberfilter.HeadNum.LastIndexOf("N");
                                    for (int i = 0; i < NumLength - numberfilter.HeadNum.Replace("N", "").Length; i++)
                                    {
                                        sstr += "X";
                                    }
                                    numberfilter.HeadNum = numberfilter.HeadNum.Replace("N", sstr);
                                }
                                #endregion ==end==

                                char[] charCallNum = headnumber.ToCharArray();//拆分成单个字符,好遍历
                                char[] charHeadNum = numberfilter.HeadNum.ToCharArray();

                                // A pattern shorter than the compared prefix leaves ssnum empty,
                                // which matches only when NumLength is 0. With an empty length
                                // field the prefix is empty, so every number long enough has
                                // DelLength digits removed.
                                if (charHeadNum.Length >= charCallNum.Length)
                                {
                                    for (int i = 0; i < charCallNum.Length; i++)
                                    {
                                        if (charHeadNum[i] == 'X' || charHeadNum[i] == charCallNum[i])
                                        {
                                            ssnum += charCallNum[i].ToString();
                                        }
                                    }
                                }

                                if (headnumber == ssnum)
                                {
                                    return callNum.Substring(DelLength, callNum.Length - DelLength);
                                }
                            }
                        }
                    }
                }
            }

            return callNum;
        }

        /// <summary>
        /// 设置留言通知包内容
        /// </summary>
        /// <param name="yXXXModel"></param>
        /// <param name="CALL"></param>
        private void SetVoicemail(YXXXModel yXXXModel, string CALL, out string VoicemailName, out string DTMFCount)
        {
            VoicemailName = "";
            DTMFCount = "1";
            //获取客房状态
            List<Employee> employees = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", EscapeSqlValue(CALL)));
            if (employees.Count > 0)
            {
                yXXXModel.ExtensionNum = CALL;
                yXXXModel.Employee = employees[0];
                Employee employee = employees[0];

                if (employee != null)
                {
                    yXXXModel.LanguageType = employee.LanguageType;
                    if (employee.ReservedFile == "入住")
                    {
                        // The VoicemailWhere config text is appended to the filter as is, after
                        // the date condition and before the ordering. Results come newest first.
                        yXXXModel.Voicemails = voicemailManager.GetModelList(string.Format("ExtensionNum='{0}' AND VoiceDate>'{1}' {2} order by VoicemailID desc", EscapeSqlValue(CALL), employee.CheckInDate, CommMethod.GetConfigValue("VoicemailWhere")));
                        
                        foreach (Voicemail voicemail in yXXXModel.Voicemails)
                        {
                            if (!string.IsNullOrEmpty(voicemail.ReservedFile))
                            {
                                if (voicemail.ReservedFile.Contains("/"))
                                {
                                    string[] arrReservedFile = voicemail.ReservedFile.Split('/');
                                    // Trimming to the last path segment changes only the in-memory
                                    // list; nothing is saved back.
                                    voicemail.ReservedFile = arrReservedFile[arrReservedFile.Length - 1];
                                }
                            }
                        }

                        yXXXModel.ID = 1;
                        VoicemailName = "user-voicemail1welcome+user-voicemail1listen+user-voicemail1password+user-voicemail1again";
                    }
                    else if (string.IsNullOrEmpty(employee.ReservedFile) || employee.ReservedFile == "退房")
                    {
                        yXXXModel.Voicemails = new List<Voicemail>();
                        VoicemailName = "user-voicemail5-1+user-voicemail5num";
                        DTMFCount = CommMethod.GetConfigValue("voicemailroomnumberlength");
                        yXXXModel.ID = 5;
                    }
                }
            }
            else
            {
                VoicemailName = "user-voicemail1-0";
                DTMFCount = CommMethod.GetConfigValue("voicemailroomnumberlength");
                yXXXModel.ID = 5;
            }
        }

        /// <summary>
        /// Builds the spoken-count prompt from tens and units clips. For example, 7 gives
        /// "user-voicemail2-7", 23 gives "user-voicemail2-20+user-voicemail2-3" and 40 gives
        /// "user-voicemail2-40". Zero and values of three or more digits return an empty string. A
        /// negative single digit throws, because "-" is not a number.
        /// </summary>
        private string GetVoicemailNameNUM(int count)
        {
            int iI = -1;
            int iJ = -1;
            char[] cci = count.ToString().ToCharArray();
            if (cci.Length == 1)
            {
                iI = Convert.ToInt32(cci[0].ToString());
            }
            else if (cci.Length == 2)
            {
                iI = Convert.ToInt32(cci[1].ToString());
                iJ = Convert.ToInt32(cci[0].ToString());
            }

            string ssstr = "";
            if (iJ == -1 && iI > 0)
            {
                ssstr = string.Format("user-voicemail2-{0}", iI);
            }
            else if (iJ > 0 && iI > 0)
            {
                ssstr = string.Format("user-voicemail2-{0}0+user-voicemail2-{1}", iJ, iI);
            }
            else if (iJ > 0 && iI == 0)
            {
                ssstr = string.Format("user-voicemail2-{0}0", iJ);
            }
            return ssstr;
        }

        /// <summary>
        /// 设置留言监听状态
        /// </summary>
        /// <param name="Voicemails"></param>
        /// <returns></returns>
        private void SetListenStatus(List<Voicemail> Voicemails, int i, string ExtensionNum)
        {
            // Only unheard messages are updated, so repeated plays do not write again. An index
            // outside the list throws.
            if (Voicemails[i].ListenStatus == "未听")
            {
                string msg;
                Voicemails[i].ListenStatus = "已听";
                
                voicemailManager.Update(Voicemails[i], out msg);
            }
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value stays inside the single-quoted literal of the
            // filter strings above; null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string QuoteShellArgument(string value)
        {
            // Wraps the value in single quotes and turns each inner quote into '\'' (close,
            // escaped quote, reopen), so the shell reads it as one literal argument.
            return "'" + value.Replace("'", "'\\''") + "'";
        }
    }
}
