/*
 * Turns XML call-detail records from a PBX into flat comma-separated lines and passes them to a
 * shared PBXEdit processor. ProcessOriginRecord cuts each Cdr fragment out of the incoming text,
 * filters out unwanted calls and flattens the fields it keeps. The inner processor turns those
 * lines into StandardBill objects and raises its own event, which this class relays after stamping
 * brand, model and PBX id. Bills are relayed only after InitialPBX has subscribed to that event.
 * The panel, configuration and disposal are handed to the same inner instance, and the filter
 * numbers come from appSettings in the executable's config file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PBXInterface;
using System.Windows.Forms;
using System.Xml;
using TELSALIA.BillCommon.Models.DataModel;
namespace PBXNewRock
{
    public class NewRock : IPBX, IDisposable
    {


        /// <summary>
        /// A fixed brand name; it does not depend on CurrentBrand.
        /// </summary>
        public string Brand
        {
            get
            {
                return "迅时";
            }
        }

        /// <summary>
        /// Builds a new list on each read, so a caller that changes the returned list does not
        /// affect later reads.
        /// </summary>
        public List<string> Model
        {
            get { return new List<string> {"OM", "WROC"}; }
        }



        public int ID { get; set; }

        public string CurrentBrand { get; set; }

        public string CurrentModel { get; set; }

        public event Action<string> SendToPBXEvent;

        public event Action<StandardBill> GenerateStandardBillEvent;
        /// <summary>
        /// The shared processor that does the real parsing and bill building, created per instance
        /// and typed through the same interface this class implements.
        /// </summary>
        IPBX pbxCommon = new PBXCommon.PBXEdit();

        /// <summary>
        /// Handles two input shapes: a batch marked with "@#@&amp;" holding several Cdr fragments,
        /// or a single fragment. Each kept call reaches pbxCommon as
        /// "id,callid,TimeStart,Type,Route,CPN,CDPN,TimeEnd,Duration,TrunkNumber[|Recording],".
        /// </summary>
        public void ProcessOriginRecord(string originRecord)
        {
            if (originRecord.Contains("@#@&"))
            {
                try
                {
                    // Turning each "</Cdr>" into '‖' makes Split yield one piece per record; the
                    // closing tag is added back to each piece before parsing.
                    originRecord = originRecord.Replace("@#@&", "").Replace("</Cdr>", "‖");
                    string[] arrayAddToDatas = originRecord.Split(new char[] { '‖' });
                    foreach (string strOneLineData in arrayAddToDatas)
                    {
                        try
                        {
                            string strOrign = strOneLineData + "</Cdr>";

                            // Pieces with no opening tag, such as the empty text after the last
                            // "</Cdr>", fail this test and are skipped.
                            if (strOrign.ToUpper().Contains("<CDR") && strOrign.ToUpper().Contains("</CDR>"))
                            {
                                // Read from the config file again for every piece. A missing key
                                // gives null, which never equals a CDPN text, so nothing is
                                // filtered on that number.
                                string comingnum = GetConfigValue("comingnum");
                                string voicemailcomingnum = GetConfigValue("voicemailcomingnum");
                                // Takes the text from the first "<CDR" (any case) up to but not
                                // including the first "</CDR>", then closes it as "</Cdr>". For
                                // "xx<Cdr id='7'>…</Cdr>yy" this yields "<Cdr id='7'>…</Cdr>". If
                                // the closing tag comes first, the length is negative and
                                // Substring throws, which the catch below reports.
                                string xmlStr = strOrign.Substring(strOrign.ToUpper().IndexOf("<CDR"), strOrign.ToUpper().IndexOf("</CDR>") - strOrign.ToUpper().IndexOf("<CDR"));
                                xmlStr += "</Cdr>";
                                XmlDocument doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.LoadXml(xmlStr);
                                var record = new StringBuilder();
                                bool skipRecord = false;
                                // The root element is itself a Cdr, so it is always visited. Any
                                // nested Cdr elements would be appended to the same record.
                                foreach (XmlNode node in doc.GetElementsByTagName("Cdr"))
                                {
                                    //备份问题的号码与话务所在的通道
                                    if (comingnum == ((XmlElement)node).GetElementsByTagName("CDPN")[0].InnerText || voicemailcomingnum == ((XmlElement)node).GetElementsByTagName("CDPN")[0].InnerText)
                                    {
                                        // Breaking leaves a partly built record, but skipRecord
                                        // keeps it from being forwarded.
                                        skipRecord = true;
                                        break;
                                    }


                                    // Example output: id 7, callid c1, type OUT, trunk 2,
                                    // recording r.wav gives
                                    // "7,c1,T1,OUT,R,801,9123,T2,30,2|r.wav,".
                                    record.AppendFormat("{0},", ((XmlElement)node).GetAttribute("id"));
                                    if (((XmlElement)node).GetElementsByTagName("callid")[0] != null)
                                        record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("callid")[0].InnerText);
                                    if (((XmlElement)node).GetElementsByTagName("TimeStart")[0] != null)
                                        record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("TimeStart")[0].InnerText);
                                    if (((XmlElement)node).GetElementsByTagName("Type")[0] != null)
                                    {
                                        // Calls of type LO are dropped in the batch path only.
                                        if (((XmlElement)node).GetElementsByTagName("Type")[0].InnerText == "LO")
                                        {
                                            skipRecord = true;
                                            break;
                                        }
                                        record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("Type")[0].InnerText);
                                    }
                                    // A missing element makes the index return null; the record is
                                    // then reported through Trace and dropped.
                                    record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("Route")[0].InnerText);
                                    record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("CPN")[0].InnerText);
                                    record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("CDPN")[0].InnerText);
                                    record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("TimeEnd")[0].InnerText);
                                    record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("Duration")[0].InnerText);
                                    record.AppendFormat("{0}", ((XmlElement)node).GetElementsByTagName("TrunkNumber")[0].InnerText);
                                    if (((XmlElement)node).GetElementsByTagName("Recording")[0] != null)
                                    {
                                        // A recording path containing "voicemail" drops the call
                                        // in the batch path.
                                        if (((XmlElement)node).GetElementsByTagName("Recording")[0].InnerText.Contains("voicemail"))
                                        {
                                            skipRecord = true;
                                            break;
                                        }
                                        record.AppendFormat("|{0}", ((XmlElement)node).GetElementsByTagName("Recording")[0].InnerText);
                                    }
                                    record.Append(",");
                                    // An incoming call with an empty caller number is dropped.
                                    // This is checked only after the whole line has been built.
                                    if (((XmlElement)node).GetElementsByTagName("Type")[0].InnerText == "IN" && ((((XmlElement)node).GetElementsByTagName("CPN")[0].InnerText).Length <= 0))
                                    {
                                        skipRecord = true;
                                        break;
                                    }
                                }
                                if (!skipRecord)
                                    pbxCommon.ProcessOriginRecord(record.ToString());

                            }
                        }
                        catch (Exception ex)
                        {
                            // A record that fails is reported through Trace and the rest of the batch goes on.
                            System.Diagnostics.Trace.TraceError("{0}{1}{2}", ex, Environment.NewLine, strOneLineData);
                        }
                    }
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    // Single-record path: it filters only on comingnum, does not check LO or
                    // voicemail, and treats every field except Recording as required.
                    if (originRecord.ToUpper().Contains("<CDR") && originRecord.ToUpper().Contains("</CDR>"))
                    {

                        string comingnum = GetConfigValue("comingnum");
                        string xmlStr = originRecord.Substring(originRecord.ToUpper().IndexOf("<CDR"), originRecord.ToUpper().IndexOf("</CDR>") - originRecord.ToUpper().IndexOf("<CDR"));
                        xmlStr += "</Cdr>";
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.LoadXml(xmlStr);
                        var record = new StringBuilder();
                        // Skipping here uses continue, so a later Cdr element in the same document
                        // can still be added.
                        foreach (XmlNode node in doc.GetElementsByTagName("Cdr"))
                        {
                            //备份问题的号码与话务所在的通道
                            if (comingnum == ((XmlElement)node).GetElementsByTagName("CDPN")[0].InnerText)
                                continue;

                            record.AppendFormat("{0},", ((XmlElement)node).GetAttribute("id"));
                            record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("callid")[0].InnerText);
                            record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("TimeStart")[0].InnerText);
                            record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("Type")[0].InnerText);
                            record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("Route")[0].InnerText);
                            record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("CPN")[0].InnerText);
                            record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("CDPN")[0].InnerText);
                            record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("TimeEnd")[0].InnerText);
                            record.AppendFormat("{0},", ((XmlElement)node).GetElementsByTagName("Duration")[0].InnerText);
                            record.AppendFormat("{0}", ((XmlElement)node).GetElementsByTagName("TrunkNumber")[0].InnerText);
                            if (((XmlElement)node).GetElementsByTagName("Recording")[0] != null)
                            {
                                record.AppendFormat("|{0}", ((XmlElement)node).GetElementsByTagName("Recording")[0].InnerText);
                            }
                            record.Append(",");
                            if (((XmlElement)node).GetElementsByTagName("Type")[0].InnerText == "IN" && ((((XmlElement)node).GetElementsByTagName("CPN")[0].InnerText).Length <= 0))
                            {
                                // Returning here drops the whole fragment, including anything
                                // already appended for earlier elements.
                                return;
                            }

                        }
                        // Any exception in this path is swallowed without a trace, so a bad
                        // fragment vanishes silently.
                        pbxCommon.ProcessOriginRecord(record.ToString());

                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Loads the config file from disk on every call and returns the value attribute of the
        /// matching add element, or null if there is none.
        /// </summary>
        public static string GetConfigValue(string AppKey)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(Application.ExecutablePath + ".config");
            XmlNode xNode;
            XmlElement xElem1;
            xNode = xDoc.SelectSingleNode("//appSettings");
            // The XPath begins with "//", so it matches an add element with this key anywhere in
            // the document, not only under appSettings.
            xElem1 = (XmlElement)xNode.SelectSingleNode("//add[@key='" + AppKey + "']");
            if (xElem1 != null) return xElem1.GetAttribute("value");
            return null;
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
            pbxCommon.Dispose();
        }
        /// <summary>
        /// Counts subscriptions so that repeated InitialPBX calls attach the relay handler to
        /// pbxCommon only once.
        /// </summary>
        int bindCount = 0;
        /// <summary>
        /// Copies identity onto the inner processor before initializing it, and always returns 0.
        /// </summary>
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            pbxCommon.ID = this.ID;
            pbxCommon.CurrentBrand = CurrentBrand;
            pbxCommon.CurrentModel = CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);
            // Without this guard, each re-initialization would add another handler and every bill
            // would be relayed once per call.
            if (bindCount == 0)
            { 
                pbxCommon.GenerateStandardBillEvent += pbxCommon_GenerateStandardBillEvent;
                bindCount++;
            }
               
            
            return 0;
        }

        /// <summary>
        /// Overwrites Brand, Model and PbxId on the bill with this adapter's values before raising
        /// it to outside subscribers.
        /// </summary>
        void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // With no subscribers the bill is neither stamped nor passed on.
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
