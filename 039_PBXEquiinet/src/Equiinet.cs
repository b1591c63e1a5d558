/*
 * Turns raw call-detail text from two PBX models into one pipe-delimited line and passes it to the
 * inner IPBX held in pbxCommon, a PBXCommon.PBXEdit. Bills that object raises through
 * GenerateStandardBillEvent are relayed outward with this instance's brand, model and id stamped
 * on them. JustINA input is "Event"/"Cdr" key-value text whose labels are stripped; SINA input is
 * URL-encoded XML from which selected elements are pulled. InitialPBX should run before records
 * arrive so the inner object gets its identity and the bill subscription. Converted lines and
 * error messages are appended to daily text files under a Log folder in the application base
 * directory.
 */
using System;
using PBXInterface;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Web;
using TELSALIA.BillCommon.Models.DataModel;
using System.Diagnostics;

namespace PBXEquiinet
{
    /// <summary>
    /// Panel, config and disposal are forwarded to pbxCommon; this class adds only model-specific
    /// record conversion and bill relaying.
    /// </summary>
    public class Equiinet : PBXInterface.IPBX, IDisposable
    {
        public string Brand
        {
            get { return "Equiinet"; }
        }

        public List<string> Model
        {
            get { return new List<string>() { "JustINA", "SINA" }; }
        }
        public int ID { get; set; }

        public string CurrentBrand { get; set; }

        public string CurrentModel { get; set; }

        /// <summary>
        /// Counts subscriptions so the relay handler is attached once even if InitialPBX is called
        /// repeatedly; a second attachment would raise each bill twice.
        /// </summary>
        private int bindCount = 0;
        private IPBX pbxCommon = new PBXCommon.PBXEdit();

        public event System.Action<string> SendToPBXEvent;
        public event Action<StandardBill> GenerateStandardBillEvent;

        public void ProcessOriginRecord(string originRecord)
        {
            try
            {
                if (CurrentModel == "JustINA")
                {
                    // Turning every "Event" into "|" makes the split below yield one chunk per
                    // event; the word is added back at the start of the chunk before its labels
                    // are stripped.
                    originRecord = originRecord.Replace("Event", "|")
                                                .Replace("@", "");
                    string[] rawDate = originRecord.Split('|');
                    string resutl;
                    StringBuilder sbOTemp = new StringBuilder();
                    foreach (var str in rawDate)
                    {
                        // Only chunks that mention "Cdr" are converted; every other event is
                        // ignored.
                        if (str.Contains("Cdr"))
                        {
                            resutl = "";
                            sbOTemp = new StringBuilder();
                            // The CRLF-separated "Label: value" lines become pipe-separated
                            // values. "DestinationChannel: " is removed before "Channel: " because
                            // the shorter label is contained in the longer one and would otherwise
                            // leave a stray "Destination". Source, Destination and LastData are
                            // left for the conditional handling below.
                            resutl = ("Event" + str).Replace("\r\n", "|")
                                                .Replace("Event: ", "")
                                                .Replace("Privilege: ", "")
                                                .Replace("AccountCode: ", "")
                                                .Replace("DestinationContext: ", "")
                                                .Replace("CallerID: ", "")
                                                .Replace("DestinationChannel: ", "")
                                                .Replace("Channel: ", "")
                                                .Replace("LastApplication: ", "")
                                                .Replace("StartTime: ", "")
                                                .Replace("AnswerTime: ", "")
                                                .Replace("EndTime: ", "")
                                                .Replace("Duration: ", "")
                                                .Replace("BillableSeconds: ", "")
                                                .Replace("Disposition: ", "")
                                                .Replace("AMAFlags: ", "")
                                                .Replace("UniqueID: ", "")
                                                .Replace("UserField: ", "");

                            string[] list = resutl.Split('|');
                            // calltag is set once per record and is not reset between fields, so a
                            // LastData field after the Source or Destination check is rewritten.
                            bool calltag = false;
                            // The loop walks the fields as split before any rewrite, even though
                            // resutl is changed inside it.
                            foreach (var s in list)
                            {
                                if (s.Contains("Source: "))
                                {
                                    // A source longer than four characters, such as "88123456"
                                    // against "8001", marks the record as a call, and a
                                    // destination "s" becomes "call".
                                    if (s.Replace("Source: ", "").Trim().Length > 4)
                                    {
                                        resutl = resutl.Replace("Source: ", "").Replace("Destination: s", "call");
                                        calltag = true;
                                    }
                                }
                                else if (s.Contains("Destination: "))
                                {

                                    if (s.Contains("call"))
                                    {
                                        calltag = true;
                                    }
                                }
                                if (calltag)
                                {
                                    if (s.Contains("LastData: "))
                                    {
                                        // Fields with fewer than four characters after the last
                                        // '/' are left unchanged.
                                        if (s.Length < s.LastIndexOf('/') + 1 + 4)
                                        {
                                            continue;
                                        }
                                        // Keeps the four characters after the last '/'. For
                                        // example, "LastData: SIP/trunk/8001x" becomes "8001".
                                        var u = s.Substring(s.LastIndexOf('/') + 1, 4);
                                        resutl = resutl.Replace(s, u);
                                    }
                                }
                            }

                            // Any labels still present are dropped, so the line holds values only.
                            resutl = resutl.Replace("Source: ", "").Replace("Destination: ", "").Replace("LastData: ", "");
                            pbxCommon.ProcessOriginRecord(resutl);
                            LogWriteFunc("转换后话单", resutl, "安科耐特_justINA");
                        }
                    }
                }
                else if (CurrentModel == "SINA")
                {
                    // Decodes as UTF-8, turning '+' into a space, and then unescapes any percent
                    // sequences left over.
                    var resutl = UrlDecode(originRecord);
                    resutl = System.Uri.UnescapeDataString(resutl);
                    LogWriteFunc("转换前话单", resutl, "安科耐特_SINA");

                    // Input without both an opening and a closing cdr tag produces no output and
                    // no log entry.
                    if (resutl.ToUpper().Contains("<CDR") && resutl.ToUpper().Contains("</CDR>"))
                    {
                        // Removes "<sip:" and ">;" because "<sip:" would read as a malformed
                        // element start when the fragments are loaded as XML.
                        resutl = resutl.Replace("<sip:", "").Replace(">;", "");
                        StringBuilder sbOTemp = new StringBuilder();
                        // The output starts with "|", so the first field is empty when split.
                        // After it come duration, billsec, caller, callee, direction, source,
                        // context, channel name, an empty user-level field, start, answer and end.
                        sbOTemp.AppendFormat("|{0}", getValue(resutl, "duration"));//1
                        sbOTemp.AppendFormat("|{0}", getValue(resutl, "billsec"));//2

                        // Cuts from the opening tag to the start of the closing tag, then appends
                        // the closing tag to form a standalone fragment. A missing tag gives
                        // IndexOf -1 and Substring throws, which the catch below logs.
                        string channel_data = resutl.Substring(resutl.ToLower().IndexOf("<channel_data"), resutl.ToLower().IndexOf("</channel_data>") - resutl.ToLower().IndexOf("<channel_data"));
                        channel_data += "</channel_data>";
                        string caller_profile = resutl.Substring(resutl.ToLower().IndexOf("<caller_profile"), resutl.ToLower().IndexOf("</caller_profile>") - resutl.ToLower().IndexOf("<caller_profile"));
                        caller_profile += "</caller_profile>";
                        var doc = new XmlDocument();
                        doc.LoadXml(caller_profile);
                        XmlNode root = doc.DocumentElement;
                        // SelectSingleNode returns null for a missing element, so reading
                        // InnerText throws and the record is dropped through the catch.
                        sbOTemp.AppendFormat("|{0}", root.SelectSingleNode("caller_id_number").InnerText);//3
                        sbOTemp.AppendFormat("|{0}", root.SelectSingleNode("callee_id_number").InnerText);//4
                        sbOTemp.AppendFormat("|{0}", getValue(channel_data, "direction"));//5 callflow
                        sbOTemp.AppendFormat("|{0}", root.SelectSingleNode("origination/origination_caller_profile/source").InnerText);
                        sbOTemp.AppendFormat("|{0}", root.SelectSingleNode("origination/origination_caller_profile/context").InnerText);
                        sbOTemp.AppendFormat("|{0}", root.SelectSingleNode("origination/origination_caller_profile/chan_name").InnerText);//6
                        sbOTemp.Append("|"); //普通用户等级
                        sbOTemp.AppendFormat("|{0}", getValue(resutl, "start_stamp"));//7
                        // Without an answer_stamp an empty field is written, so the end time stays
                        // in the same position.
                        if (resutl.Contains("answer_stamp"))
                            sbOTemp.AppendFormat("|{0}", getValue(resutl, "answer_stamp"));//8
                        else
                            sbOTemp.Append("|");//8
                        sbOTemp.AppendFormat("|{0}", getValue(resutl, "end_stamp"));//9
                        LogWriteFunc("转换后话单", sbOTemp.ToString(), "安科耐特_SINA");
                        pbxCommon.ProcessOriginRecord(sbOTemp.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during conversion is logged by message only, and the record is not
                // passed on.
                LogWriteFunc("转换后话单", "出错：" + ex.Message, "安科耐特_SINA");
            }
        }

        public static string UrlDecode(string html)
        {
            return HttpUtility.UrlDecode(html, System.Text.Encoding.UTF8);


        }
        /// <summary>
        /// Extracts the text of the first element whose tag starts with title. For
        /// "&lt;duration&gt;35&lt;/duration&gt;", the substring "&lt;duration&gt;35" plus the
        /// appended closing tag loads as XML, and "35" is returned. Indexes come from the
        /// lowercased copy but are applied to the original; this relies on ToLower keeping the
        /// length unchanged, which holds for ASCII.
        /// </summary>
        private string getValue(string cdr, string title)
        {
            string common = cdr.Substring(cdr.ToLower().IndexOf("<" + title + ""), cdr.ToLower().IndexOf("</" + title + ">") - cdr.ToLower().IndexOf("<" + title + ""));
            common = common + "</" + title + ">";
            var doc = new XmlDocument();
            doc.LoadXml(common);
            XmlNode root = doc.DocumentElement;
            return root.InnerText;
        }

        /// <summary>
        /// log输出
        /// </summary>
        public static void LogWriteFunc(string name, string str, string pathName)
        {

            System.Diagnostics.Debug.WriteLine(str);
            string path = GetFilePath(pathName);
            // The file name is name followed by the current date in yyyy-MM-dd format, so each
            // name gets one file per day.
            string fileName = string.Format("{0}{1}.txt", name, System.DateTime.Now.ToString("yyyy-MM-dd"));

            Write(path, fileName, str);

        }
        public static string GetFilePath(string pathName)
        {
            string rootFilePath = string.Empty;
            // The log folder is Log\pathName under the application base directory and is created
            // when it does not exist.
            rootFilePath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,
                              string.Format("Log\\{0}", pathName));

            System.IO.DirectoryInfo df = new System.IO.DirectoryInfo(rootFilePath);

            if (!df.Exists)
            {
                df.Create();
            }
            return rootFilePath;
        }
        public static void Write(string filePath, string fileName, string str)
        {
            // The second StreamWriter argument, true, opens the file in append mode, so each call
            // adds one line.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath + "\\" + fileName, true))
            {
                sw.WriteLine(str);
                sw.Close();
                sw.Dispose();
            }
        }

        public Panel CurrentPanel
        {
            get { return pbxCommon.CurrentPanel; }
        }

        public string[] GetConfig()
        {
            return pbxCommon.GetConfig();
        }

        public void Dispose()
        {
            ((IDisposable)pbxCommon).Dispose();
        }

        /// <summary>
        /// Identity is copied to the inner object before its InitialPBX runs, and the result is
        /// always 0 whatever the inner call does.
        /// </summary>
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            pbxCommon.ID = ID;
            pbxCommon.CurrentBrand = CurrentBrand;
            pbxCommon.CurrentModel = CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += new Action<StandardBill>(pbxCommon_GenerateStandardBillEvent);
                bindCount++;
            }
            return 0;
        }

        void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // Bills are relayed only when a subscriber exists. Brand, Model and PbxId are
            // overwritten with this wrapper's values, replacing whatever the inner object set.
            if (GenerateStandardBillEvent != null)
            {
                obj.Brand = CurrentBrand;
                obj.Model = CurrentModel;
                obj.PbxId = ID;
                GenerateStandardBillEvent(obj);
            }
        }
    }
}
