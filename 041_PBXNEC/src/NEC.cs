/*
 * Adapts NEC call records to a generic PBX handler (PBXEdit) that this class owns and delegates
 * its panel, configuration, disposal and record processing to. Incoming transfer records are
 * rewritten into inbound or outbound transfer types by looking up the last record stored under the
 * same key. Standard bills produced by the handler return through an event, get this adapter's ID,
 * brand and model, and are re-raised. InitialPBX must run before bills flow, because it copies
 * identity to the handler and subscribes to the handler's bill event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PBXInterface;
using TELSALIA.BillCommon.Models.DataModel;
using PBXCommon;
namespace PBXNEC
{
    public class NEC : IPBX, IDisposable
    {
        public string Brand
        {
            get
            {
                return "NEC";
            }
        }
        public List<string> Model
        {
            get
            {
                return new List<string>() { "SL1000","SV8100","SV9100","SL2100" };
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
        public event Action<string> SendToPBXEvent;

        /// <summary>
        /// Counts subscriptions to the handler's bill event, so repeated InitialPBX calls attach
        /// the handler only once.
        /// </summary>
        private int bindCount = 0;
        private IPBX pbxCommon = new PBXEdit();
        public event Action<StandardBill> GenerateStandardBillEvent;
        /// <summary>
        /// Maps the trimmed 17 characters at offset 46 to the latest non-transfer record with that
        /// key; it is also the lock object for record processing.
        /// </summary>
        Dictionary<string, string> billDic = new Dictionary<string, string>();
        /// <summary>
        /// 上传原始话单
        /// </summary>
        /// <param name="originRecord">原始话单</param>
        public void ProcessOriginRecord(string originRecord)
        {
            try
            {
                lock (billDic)
                {
                    // Shorter records are dropped; length above 68 also keeps Substring(46, 17),
                    // which ends at index 62, in range.
                    if (originRecord.Length > 68)
                    {
                        string rec = originRecord;
                        String key = originRecord.Substring(46, 17).Trim();
                        // The 4-character type at offset 3 identifies transfer records, which take
                        // their direction from the stored record under the same key.
                        if (originRecord.Substring(3, 4) == "PTRS" || originRecord.Substring(3, 4) == "ITRS")
                        {
                            if (billDic.ContainsKey(key))
                            {
                                if ((billDic[key].Substring(3, 4) == "IVOT") || (billDic[key].Substring(3, 4) == "IDOT") || (billDic[key].Substring(3, 4) == "POTW"))
                                {
                                    // Replace swaps every occurrence of the type text in the
                                    // record, not only the one at offset 3; for example, a stored
                                    // IVOT record turns a PTRS record into TORS.
                                    rec = originRecord.Replace(originRecord.Substring(3, 4), "TORS");
                                }
                                else if ((billDic[key].Substring(3, 4) == "IVIN") || (billDic[key].Substring(3, 4) == "IDIN"))
                                {
                                    rec = originRecord.Replace(originRecord.Substring(3, 4), "TIRS");
                                }
                                else
                                {
                                    // Only "PTRS" is replaced in this fallback, so an ITRS record
                                    // passes through unchanged.
                                    if (billDic[key].Substring(3, 3) == "PIN")
                                    {
                                        rec = originRecord.Replace("PTRS", "TIRS");
                                    }
                                    else
                                    {
                                        rec = originRecord.Replace("PTRS", "TORS");
                                    }
                                }
                            }
                            // Removal means a later transfer with the same key passes through
                            // unchanged unless a new record is stored first.
                            billDic.Remove(key);
                        }
                        else
                        {
                            // Records with an empty key are forwarded but never stored; a newer
                            // record replaces the older one under its key.
                            if (!String.IsNullOrEmpty(key))
                            {
                                if (billDic.ContainsKey(key))
                                {
                                    billDic.Remove(key);
                                }
                                billDic.Add(key, originRecord);
                            }
                        }
                        pbxCommon.ProcessOriginRecord(rec);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Identity is stamped only when someone is subscribed, overwriting what the handler set.
        /// </summary>
        private void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            if (GenerateStandardBillEvent != null)
            {
                obj.Brand = this.CurrentBrand;
                obj.Model = this.CurrentModel;
                obj.PbxId = ID;
                GenerateStandardBillEvent(obj);
            }
        }
        /// <summary>
        /// PBX配置面板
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

        /// <summary>        
        /// 初始化PBX
        /// </summary>
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            // Identity is copied before initialization so the handler starts with this adapter's
            // values.
            pbxCommon.ID = this.ID;
            pbxCommon.CurrentBrand = this.CurrentBrand;
            pbxCommon.CurrentModel = this.CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += new Action<StandardBill>(pbxCommon_GenerateStandardBillEvent);
                bindCount++;
            }
            return 0;
        }
    }
}
