/*
 * Adapts one PBX model to the IPBX interface by wrapping a PBXCommon.PBXEdit instance, which does
 * the real work. Raw uploaded call records are reshaped into pipe-separated values and handed to
 * that instance. Config and panel requests are forwarded to it as well. Standard bills it raises
 * come back out through this class, stamped with this adapter's brand, model and ID. InitialPBX
 * must run first, because it copies those identity values inward and subscribes to the inner bill
 * event.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TELSALIA.BillCommon.Models.DataModel;
using PBXInterface;

namespace PBXZYCOO
{
    public class ZYCOO : IPBX, IDisposable
    {
        private Action<string> sendToPBXEvent;  //处理话单事件，目前需要话单精处理输出格式化话单即可
        private Action<StandardBill> generateStandardBillEvent;  //处理话单事件，目前需要话单精处理输出格式化话单即可                

        public string Brand
        {
            get { return "智科"; }
        }

        public List<string> Model
        {
            get
            {
                List<string> modelList = new List<string>();
                modelList.Add("CooVox U20");
                return modelList;
            }
        }

        public int ID { get; set; }
        public string CurrentBrand { get; set; }
        public string CurrentModel { get; set; }

        /// <summary>
        /// 获取处理过的话单，供话单精处理模块使用
        /// </summary>
        public event Action<string> SendToPBXEvent
        {
            add { sendToPBXEvent += value; }
            remove { if (sendToPBXEvent != null) sendToPBXEvent -= value; }
        }

        /// <summary>
        /// 获取标准话单，供话单管理程序使用
        /// </summary>
        public event Action<StandardBill> GenerateStandardBillEvent
        {
            add { generateStandardBillEvent += value; }
            remove { if (generateStandardBillEvent != null) generateStandardBillEvent -= value; }
        }

        /// <summary>
        /// 处理上传话单
        /// </summary>
        /// <param name="originRecord"></param>
        public void ProcessOriginRecord(string originRecord)
        {
            try
            {
                // Only non-empty records containing "cdr" in any letter case are processed;
                // anything else, including a null record whose exception the empty catch swallows,
                // is silently dropped.
                if (originRecord.Length > 0 && originRecord.ToLower().Contains("cdr"))
                {                    
                    StringBuilder sBuilder = new StringBuilder();
                    // Each CRLF-terminated line becomes one pipe-separated segment.
                    originRecord = originRecord.Replace("\r\n", "|");
                    // With no pipe after replacement, the builder stays empty and an empty string
                    // is passed on.
                    if (originRecord.Contains("|"))
                    {
                        foreach (string txt in originRecord.Split('|'))
                        {
                            if (txt.Contains(":"))
                            {
                                // Keeps the text from the first colon onward, then strips every
                                // colon and space, so "Src: 801" yields "801|" and "Time: 12:30"
                                // yields "1230|".
                                sBuilder.AppendFormat("{0}|",txt.Substring(txt.IndexOf(':'), txt.Length - txt.IndexOf(':')).Replace(":", "").Replace(" ", "")); 
                            }
                            else
                            {
                                sBuilder.AppendFormat("{0}|", txt);
                            }
                        }
                    }
                    pbxCommon.ProcessOriginRecord(sBuilder.ToString());
                }
            }catch{}
        }

        /// <summary>
        /// Guards against subscribing the relay handler more than once when InitialPBX is called
        /// repeatedly.
        /// </summary>
        private int bindCount = 0;
        private IPBX pbxCommon = new PBXCommon.PBXEdit();

        /// <summary>
        /// 返回参数表
        /// </summary> 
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

        public int InitialPBX(string para, TELSALIA.BillCommon.Models.DataModel.Commonpbxparam CommonPbxParam)
        {
            pbxCommon.ID = this.ID;
            pbxCommon.CurrentBrand = this.CurrentBrand;
            pbxCommon.CurrentModel = this.CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += new Action<StandardBill>(pbxCommon_GenerateStandardBillEvent);
                bindCount++;
            }
            // Returns 0 whatever the inner initialisation did.
            return 0;
        }
      
        /// <summary>
        /// Without a subscriber the bill is neither stamped nor passed on; with one, its identity
        /// fields are overwritten before relaying.
        /// </summary>
        private void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            if (generateStandardBillEvent != null)
            {
                obj.Brand = CurrentBrand;
                obj.Model = CurrentModel;
                obj.PbxId = ID;
                generateStandardBillEvent(obj);
            }
        }                
    }
}
