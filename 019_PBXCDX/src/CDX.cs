/*
 * Adapts raw call records from one PBX model to a shared PBXEdit processor. Each record is
 * reshaped into a fixed 26-character head plus a condensed tail and handed on. InitialPBX copies
 * this instance's identity to the inner processor and subscribes once to its bill event, which is
 * re-raised with brand, model and ID stamped on it.
 */
using System;
using System.Collections.Generic;
using PBXInterface;
using PBXCommon;
using System.Xml;
using System.Windows.Forms;
using TELSALIA.BillCommon.Models.DataModel;

namespace PBXCDX
{
    public class CDX : IPBX
    {
        public string Brand
        {
            get
            {
                return "昌德讯";
            }
        }

        public List<string> Model
        {
            get { return new List<string>() {"CDX8000-D256B" }; }
        }

        public int ID
        {
            get;
            set;
        }

        public String CurrentBrand
        {
            get;
            set;
        }

        public String CurrentModel
        {
            get;
            set;
        }

        public event Action<string> SendToPBXEvent;

        public event Action<StandardBill> GenerateStandardBillEvent;

        public void ProcessOriginRecord(string originRecord)
        {
            // Any exception is swallowed, so a malformed record is skipped.
            try
            {
                originRecord = originRecord.Replace("\r", "").Replace("\n", "");
                // Records of 26 characters or fewer are dropped.
                if (originRecord.Length > 26) {
                    string str = originRecord.Substring(26, originRecord.Length - 26);
                    str = str.Replace(" ", "");
                    if (str.Length > 7)
                    {
                        // The tail loses its spaces and its last 7 characters, e.g. "12 34
                        // 567890ABC" becomes "1234567890ABC" (13 chars), then "123456".
                        str = str.Substring(0, str.Length - 7);
                    }
                    else if (str.Length == 7)
                    {
                        // A tail of exactly 7 characters becomes empty, while a shorter one is
                        // kept whole.
                        str = "";
                    }
                    // The inner processor receives "head,tail,".
                    originRecord = originRecord.Substring(0, 26) + "," + str + ",";
                    pbxCommon.ProcessOriginRecord(originRecord);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the executable's .config file and returns the value of the matching add element,
        /// or null if none matches. The "//add" path searches the whole document.
        /// </summary>
        public static String GetConfigValue(String AppKey)        
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Application.ExecutablePath + ".config");

            XmlNode node;
            node = doc.SelectSingleNode(@"//appSettings");

            XmlElement element = (XmlElement)node.SelectSingleNode("//add[@key='" + AppKey + "']");
            if (element != null)
            {
                return element.GetAttribute("value");
            }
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
        /// Keeps the inner handler subscribed only once, even if InitialPBX is called again.
        /// </summary>
        private int bindCount = 0;
        private IPBX pbxCommon = new PBXEdit();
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

            // Returns 0 whatever the inner InitialPBX returns.
            return 0;
        }

        private void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // With no subscriber, the bill is dropped unstamped.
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
