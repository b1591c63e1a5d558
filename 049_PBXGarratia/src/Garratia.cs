/*
 * Turns raw PBX output made of XML bill fragments into pipe-delimited lines and passes each line
 * to an inner PBXCommon.PBXEdit, which does the rest of the bill handling. InitialPBX copies this
 * object's ID, brand and model to the inner object and subscribes once to its bill event. Bills
 * raised by the inner object are stamped with this object's brand, model and ID and then raised
 * again to this object's listeners. The panel, the config and disposal are all passed through to
 * the inner object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TELSALIA.BillCommon.Models.DataModel;
using System.Xml;
using System.Windows.Forms;
using PBXInterface;

namespace PBXGarratia
{
    public class Garratia : PBXInterface.IPBX, IDisposable
    {
      
        /// <summary>
        /// Counts event subscriptions so that calling InitialPBX more than once attaches the
        /// handler only once; otherwise each bill would be raised again once per call.
        /// </summary>
        private int bindCount = 0;
        private PBXInterface.IPBX pbxCommon = new PBXCommon.PBXEdit();
       
        
        #region Interface
        public string Brand
        {
            get
            {
                return "泰合";
            }
        }

        public List<string> Model
        {
            get
            {
                List<string> tmpList = new List<string>();
                tmpList.Add("US560");
                return tmpList;
            }
        }

        public int ID{get;set;}
        public string CurrentBrand { get; set; }
        public string CurrentModel { get; set; }
        public event Action<string> SendToPBXEvent;
        public event Action<StandardBill> GenerateStandardBillEvent;

        public void ProcessOriginRecord(string originRecord)
        {
            try
            {
                if (originRecord.Contains("<root>"))
                {
                    // Each "</root>" becomes a split point and is appended back below, so
                    // "<root>..</root><root>..</root>" yields two complete documents. Whatever
                    // follows the last "</root>" is either empty and skipped, or incomplete and
                    // dropped when parsing fails.
                    string[] billList = originRecord.Replace("</root>", "|").Split(new char[] { '|' });
                    foreach (string xmlBill in billList)
                    {
                        if (xmlBill.Trim().Length > 0)
                        {
                            string sBPath = xmlBill + "</root>";
                            XmlDocument xDoc = new XmlDocument();
                            try
                            {
                                xDoc.LoadXml(sBPath);
                            }
                            catch (XmlException)
                            {
                                // An unparseable fragment only skips that bill; the remaining
                                // fragments in the record are still processed.
                                continue;
                            }
                            StringBuilder sb = new StringBuilder();
                            // Child elements are read in document order, and each adds "|value",
                            // so children a, b, c give "|a|b|c|" once the closing pipe is
                            // appended. The inner object therefore depends on the field order used
                            // by the PBX.
                            foreach (XmlNode xnode in xDoc.SelectSingleNode("//root"))
                            {
                                if (xnode.Name == "billmsec")
                                {
                                    int iBillMsec = 0;
                                    // Converts milliseconds to whole seconds, rounding up any
                                    // fraction: 61500 gives 61 + 1 = 62, and 61000 gives 61. A
                                    // value that is zero or not numeric becomes 0.
                                    if (Int32.TryParse(xnode.InnerText, out iBillMsec) && iBillMsec != 0)
                                    {
                                        int add = 0;
                                        if (iBillMsec % 1000 > 0)
                                        {
                                            add = 1;
                                        }

                                        sb.AppendFormat("|{0}", (iBillMsec / 1000 + add));
                                    }
                                    else
                                    {
                                        sb.AppendFormat("|{0}", 0);
                                    }
                                }
                                else
                                {
                                    sb.AppendFormat("|{0}", xnode.InnerText);
                                }
                            }
                            if (sb.Length > 0)
                            {
                                sb.Append("|");
                            }

                            if (sBPath.Trim() != "")
                            {
                                pbxCommon.ProcessOriginRecord(sb.ToString());
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private string GetTime(int Second)
        {
            string sh = Second / 3600 >= 10 ? Second / 3600 + "" : "0" + Second / 3600;

            int leftsecond = Second % 3600;

            string sm = leftsecond / 60 >= 10 ? leftsecond / 60 + "" : "0" + leftsecond / 60;

            string ss = leftsecond % 60 >= 10 ? leftsecond % 60 + "" : "0" + leftsecond % 60;

            return sh + ":" + sm + ":" + ss;
        }

        public Panel CurrentPanel
        {
            get { return pbxCommon.CurrentPanel; }
        }

        public string[] GetConfig()
        {
            return pbxCommon.GetConfig();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            ((IDisposable)pbxCommon).Dispose();
        }

        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            pbxCommon.ID = ID;
            pbxCommon.CurrentBrand = CurrentBrand;
            pbxCommon.CurrentModel = CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);
            // This subscription happens after the inner object has been initialised.
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += new Action<StandardBill>(pbxCommon_GenerateStandardBillEvent);
                bindCount++;
            }
            return 0;
        }

        void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // The incoming bill is changed in place, and only when someone is listening, so the
            // inner object's own brand, model and ID are replaced with this wrapper's values.
            if(GenerateStandardBillEvent != null){
                obj.Brand = CurrentBrand;
                obj.Model = CurrentModel;
                obj.PbxId = ID;
                GenerateStandardBillEvent(obj);
            }
        }
        #endregion
    }


}
