/*
 * Turns AudioCodes call-record text into bills by adjusting it and handing it to a wrapped PBXEdit
 * processor. ProcessOriginRecord keeps only CALL_END records, rewrites month abbreviations as
 * numbers, fills fields 34 and 35 from field 33 when field 34 is blank, and passes the result on.
 * InitialPBX copies this object's ID, brand and model to the wrapped processor, initialises it and
 * subscribes once to its bill event. Each bill it raises gets those values stamped on and is
 * re-raised from here, so InitialPBX must run before records are processed for bills to reach
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using PBXInterface;
using PBXCommon;
using TELSALIA.BillCommon.Models.DataModel;

namespace PBXAudioCodes
{
    public class ACMP : IPBX, IDisposable
    {
        PBXInterface.IPBX pbxCommon = new PBXEdit();
        private int bindCount = 0;
        #region Dictionary < SipParty, string >
        private Dictionary<string, List<string>> DictionaryList;
        #endregion
        #region IPBX 成员
        StringBuilder str_List = new StringBuilder();
        int count = 0;
        public void ProcessOriginRecord(string originRecord)
        {
            try
            {
                // Records without CALL_END are dropped, and any exception thrown while processing
                // a record is discarded by the empty catch.
                if (originRecord.Contains("CALL_END"))
                {
                    //处理原始话单
                    originRecord = DealRecord(originRecord);
                    string[] recordList = originRecord.Split('|');
                    // At least 36 fields are needed so that indexes 34 and 35 exist; shorter
                    // records are passed on unchanged apart from the month rewrite.
                    if (recordList.Length > 35)
                    {
                        StringBuilder str_recordList = new StringBuilder();
                        for (int i = 0; i < recordList.Length; i++)
                        {
                            // If field 34 is blank, both 34 and 35 take field 33's value: 33="A",
                            // 34="", 35="B" becomes A|A|A. If field 34 has text, both fields are
                            // kept as they are, even when 35 is blank.
                            if (i == 34 || i == 35)
                            {
                                if (recordList[34].Trim().Length > 0)
                                {
                                    str_recordList.AppendFormat("{0}|", recordList[i]);
                                }
                                else
                                {
                                    str_recordList.AppendFormat("{0}|", recordList[33]);
                                }
                            }
                            else
                            {
                                str_recordList.AppendFormat("{0}|", recordList[i]);
                            }
                        }
                        //去掉最后一个连接符
                        if (str_recordList.Length > 0)
                        {
                            // Each field was followed by a separator, so dropping the trailing '|'
                            // gives back the original field count.
                            str_recordList.Remove(str_recordList.Length - 1, 1);
                            originRecord = str_recordList.ToString();
                        }
                    }
                    pbxCommon.ProcessOriginRecord(originRecord);
                }
            }
            catch { }
        }
        //处理话单
        private string DealRecord(string originRecord)
        {
            // The case-sensitive replacement runs over the whole record, not only the date field,
            // so "Mar" in any field becomes " 03".
            return originRecord.Replace("Jan", " 01")
                                .Replace("Feb", " 02")
                                .Replace("Mar", " 03")
                                .Replace("Apr", " 04")
                                .Replace("May", " 05")
                                .Replace("Jun", " 06")
                                .Replace("Jul", " 07")
                                .Replace("Aug", " 08")
                                .Replace("Sep", " 09")
                                .Replace("Oct", " 10")
                                .Replace("Nov", " 11")
                                .Replace("Dec", " 12");
        }
        public event Action<string> SendToPBXEvent;
        public event Action<StandardBill> GenerateStandardBillEvent;
        public System.Windows.Forms.Panel CurrentPanel
        {
            get {
                return pbxCommon.CurrentPanel;
            }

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
        /// Always returns 0; the identity values are set before the wrapped InitialPBX runs.
        /// </summary>
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            pbxCommon.ID = this.ID;
            pbxCommon.CurrentBrand = this.CurrentBrand;
            pbxCommon.CurrentModel = this.CurrentModel;

            pbxCommon.InitialPBX(para, CommonPbxParam);
            // The counter keeps repeated InitialPBX calls from adding the handler again, which
            // would raise each bill more than once.
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += new Action<StandardBill>(pbxCommon_GenerateStandardBillEvent);
                bindCount++;
            }
            return 0;
        }

        void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // With no subscriber the bill is neither stamped nor forwarded.
            if (GenerateStandardBillEvent != null)
            {
                obj.Brand = CurrentBrand;
                obj.Model = CurrentModel;
                obj.PbxId = ID;
                GenerateStandardBillEvent(obj);
            }
        }
        #endregion

        #region ICommon 成员
        public string Brand
        {
            get { return "AudioCodes"; }
        }

        public List<string> Model
        {
            // A new list is built on each read, so changes made to it are not kept.
            get { return new List<string> { "MediaPack", "Mediant" }; }
        }

        #endregion

        #region ICommon\
        public int ID { get; set; }

        public string CurrentBrand { get; set; }

        public string CurrentModel { get; set; }
        #endregion
    }
}
