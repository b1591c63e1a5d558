/*
 * Adapts DSCOM call-record feeds to a shared PBX parser. ProcessOriginRecord picks a format by
 * CurrentModel, flattens DS-1800 XML Cdr elements or HWD JSON data entries into pipe-terminated
 * text, and hands that text to the PBXCommon.PBXEdit instance held in pbxCommon. That instance
 * also supplies the configuration panel, config strings and disposal. InitialPBX should run first:
 * it copies ID, brand and model to pbxCommon and subscribes to its bill event. Each bill raised
 * there is stamped with this adapter's brand, model and ID and then re-raised. Static helpers
 * append raw text to a per-day log file under the application's Log\DSCOM folder.
 */
using TELSALIA.BillCommon.Models.DataModel;
using Newtonsoft.Json;
using PBXInterface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace PBXDSCOM
{
    public class DSCOM : IPBX, IDisposable
    {
        public string Brand
        {
            get { return "DSCOM"; }
        }
        public List<string> Model
        {
            get
            {
                // A new list is built on every read, so callers may change it without affecting
                // later reads.
                return new List<string>() { "DS-1800", "HWD" };
            }
        }

        public int ID
        {
            get;
            set;
        }
        public string CurrentBrand
        {
            get;
            set;
        }

        public string CurrentModel
        {
            get;
            set;
        }

        /// <summary>
        /// Counts subscriptions to pbxCommon's bill event so InitialPBX attaches the handler once.
        /// </summary>
        private int bindCount = 0;
        IPBX pbxCommon = new PBXCommon.PBXEdit();

        public event Action<StandardBill> GenerateStandardBillEvent;
        public event Action<string> SendToPBXEvent;

        /// <summary>
        /// Whitespace-only input and models other than the two listed are ignored, and any
        /// exception from parsing or from pbxCommon is swallowed by the catch below.
        /// </summary>
        public void ProcessOriginRecord(string originRecord)
        {
            try
            {
                if (originRecord.Trim().Length > 0)
                {
                    if (this.CurrentModel == "DS-1800")
                    {
                        if (originRecord.ToUpper().Contains("<CDR"))
                        {
                            // Drops any text before the first "<CDR", matched case-insensitively,
                            // so LoadXml sees the element as the root, e.g. "xx<Cdrs>…" becomes
                            // "<Cdrs>…".
                            originRecord = originRecord.Substring(originRecord.ToUpper().IndexOf("<CDR"));

                            XmlDocument doc = new XmlDocument();
                            // With no resolver, external DTDs and entities in the incoming XML are
                            // not fetched.
                            doc.XmlResolver = null;
                            doc.LoadXml(originRecord);

                            // This match is case-sensitive, so only elements named exactly "Cdr"
                            // are read.
                            XmlNodeList cdrList = doc.GetElementsByTagName("Cdr");

                            System.Text.StringBuilder strMsg = new System.Text.StringBuilder();
                            // Every Cdr element adds twelve pipe-terminated fields to one buffer,
                            // so a batch of records reaches pbxCommon in a single call.
                            foreach (XmlNode node in cdrList)
                            {
                                var elmt = ((XmlElement)node);
                                strMsg.AppendFormat("{0}|", elmt.GetAttribute("id"));//0
                                // Indexing [0] throws when a child element is missing, and the
                                // catch then drops the whole batch.
                                strMsg.AppendFormat("{0}|", elmt.GetElementsByTagName("Caller")[0].InnerText);//1
                                strMsg.AppendFormat("{0}|", elmt.GetElementsByTagName("Called")[0].InnerText);
                                strMsg.AppendFormat("{0}|", elmt.GetElementsByTagName("Callid")[0].InnerText);
                                strMsg.AppendFormat("{0}|", elmt.GetElementsByTagName("TimeStart")[0].InnerText);
                                strMsg.AppendFormat("{0}|", elmt.GetElementsByTagName("TimeAnswer")[0].InnerText);//5
                                strMsg.AppendFormat("{0}|", elmt.GetElementsByTagName("TimeEnd")[0].InnerText);
                                strMsg.AppendFormat("{0}|", elmt.GetElementsByTagName("Duration")[0].InnerText);
                                strMsg.AppendFormat("{0}|", elmt.GetElementsByTagName("BillSec")[0].InnerText);
                                strMsg.AppendFormat("{0}|", elmt.GetElementsByTagName("Type")[0].InnerText);
                                strMsg.AppendFormat("{0}|", elmt.GetElementsByTagName("Trunknumber")[0].InnerText);//10
                                strMsg.AppendFormat("{0}|", elmt.GetElementsByTagName("Recording")[0].InnerText);
                            }

                            pbxCommon.ProcessOriginRecord(strMsg.ToString());
                        }
                    }
                    else if (this.CurrentModel == "HWD")
                    {
                        // A body that fails to deserialize throws and is swallowed, and a null or
                        // empty data list produces no output.
                        var json = JsonConvert.DeserializeObject<CDR>(originRecord);
                        if (json != null && json.data != null && json.data.Count > 0)
                        {
                            foreach (Data bill in json.data)
                            {
                                // Each data entry gets its own buffer and its own pbxCommon call,
                                // with 22 pipe-terminated fields in this fixed order. A null
                                // property formats as an empty field.
                                System.Text.StringBuilder strMsg = new System.Text.StringBuilder();
                                strMsg.AppendFormat("{0}|", bill.calldate);
                                strMsg.AppendFormat("{0}|", bill.clid);
                                strMsg.AppendFormat("{0}|", bill.src);
                                strMsg.AppendFormat("{0}|", bill.dnid);
                                strMsg.AppendFormat("{0}|", bill.dst);
                                strMsg.AppendFormat("{0}|", bill.dcontext);
                                strMsg.AppendFormat("{0}|", bill.channel);
                                strMsg.AppendFormat("{0}|", bill.dstchannel);
                                strMsg.AppendFormat("{0}|", bill.lastapp);
                                strMsg.AppendFormat("{0}|", bill.lastdata);
                                strMsg.AppendFormat("{0}|", bill.start);
                                strMsg.AppendFormat("{0}|", bill.answer);
                                strMsg.AppendFormat("{0}|", bill.end);
                                strMsg.AppendFormat("{0}|", bill.duration);
                                strMsg.AppendFormat("{0}|", bill.billsec);
                                strMsg.AppendFormat("{0}|", bill.disposition);
                                strMsg.AppendFormat("{0}|", bill.uniqueid);
                                strMsg.AppendFormat("{0}|", bill.linkedid);
                                strMsg.AppendFormat("{0}|", bill.billingid);
                                strMsg.AppendFormat("{0}|", bill.recording);
                                strMsg.AppendFormat("{0}|", bill.direction);
                                strMsg.AppendFormat("{0}|", bill.hangupsource);
                                pbxCommon.ProcessOriginRecord(strMsg.ToString());
                            }
                        }
                    }
                }
            }
            catch { }
        }

        public static void LogWriteFunc(string str)
        {
            System.Diagnostics.Debug.WriteLine(str);

            string path = GetFilePath();
            // The date in the name starts a new file each day, and all writes on the same day go
            // to the same file.
            string fileName = string.Format("DSCOM原始话单{0}.txt", DateTime.Now.ToString("yyyy-MM-dd"));
            Write(path, fileName, str);
        }

        public static string GetFilePath()
        {
            string path = string.Empty;

            // Creates the folder when it does not exist, so Write can open a file inside it.
            path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Log\DSCOM");
            DirectoryInfo dir = new DirectoryInfo(path);
            if (!dir.Exists)
            {
                dir.Create();
            }

            return path;
        }

        public static void Write(string filePath, string fileName, string str)
        {
            // The append flag adds to an existing file and creates it when absent.
            StreamWriter sw = new StreamWriter(filePath + "\\" + fileName, true);
            sw.WriteLine(str);
            sw.Close();
            sw.Dispose();
        }

        public Panel CurrentPanel
        {
            get
            {
                return pbxCommon.CurrentPanel;
            }
        }

        public string[] GetConfig()
        {

            return pbxCommon.GetConfig();
        }

        public void Dispose()
        {
            pbxCommon.Dispose();
        }

        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            // Identity must be copied before pbxCommon.InitialPBX so the shared parser starts with
            // this adapter's values.
            pbxCommon.ID = this.ID;
            pbxCommon.CurrentBrand = this.CurrentBrand;
            pbxCommon.CurrentModel = this.CurrentModel;

            pbxCommon.InitialPBX(para, CommonPbxParam);

            // Repeated InitialPBX calls would otherwise add the handler again and raise each bill
            // several times.
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += pbxCommon_GenerateStandardBillEvent;
                bindCount++;
            }

            // Always returns 0, whatever pbxCommon.InitialPBX returned.
            return 0;
        }

        void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // With no subscriber the bill is left unstamped and dropped, and when a subscriber
            // exists it always receives this adapter's brand, model and ID.
            if (null != GenerateStandardBillEvent)
            {
                obj.Brand = this.CurrentBrand;
                obj.Model = this.CurrentModel;
                obj.PbxId = ID;
                GenerateStandardBillEvent(obj);
            }
        }
    }
}
