/*
 * Adapts 3CX call records to a shared record handler: ProcessOriginRecord rewrites each raw record
 * for the configured model and passes it to an internal PBXEdit instance, which does the parsing.
 * For the older model, lines can be buffered across several calls in str_List, with count deciding
 * when the joined text is forwarded. InitialPBX must run first: it copies ID, brand and model to
 * the inner handler and subscribes once to its bill event. Bills raised by the inner handler are
 * stamped with this wrapper's identity and raised again to this class's subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PBXInterface;
using System.Windows.Forms;
using PBXCommon;
using TELSALIA.BillCommon.Models.DataModel;

namespace PBX3CX
{
    public class CX : IPBX, IDisposable
    {
        #region IPBX接口定义的参数

        public string Brand
        {
            get
            {
                return "3CX";
            }
        }

        public List<string> Model
        {
            get
            {
                return new List<string> { "3CX Phone System", "3CX Phone System V15" };
            }
        }

        public int ID { get; set; }

        public string CurrentBrand { get; set; }

        public string CurrentModel { get; set; }

        public event Action<string> SendToPBXEvent;

        public event Action<StandardBill> GenerateStandardBillEvent;

        #endregion

        #region IPBX接口定义的方法

        /// <summary>
        /// Any exception is swallowed by the empty catch, so that record is dropped without notice.
        /// </summary>
        public void ProcessOriginRecord(string originRecord)
        {
             
            try
            {
                if (CurrentModel == "3CX Phone System")
                {
                    bool isTransfer = false;
                    string[] recordArray = originRecord.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string str in recordArray)
                    {
                        if (str.Trim().Length > 0)
                        {
                            str_List.AppendFormat("{0},", str);
                            // A nonblank line of at most two characters that parses as an integer
                            // becomes the number of further calls to collect, and this call only
                            // buffers. A failed TryParse still writes 0 to count.
                            if (str.Trim().Length <= 2)
                            {
                                if (int.TryParse(str, out count))
                                {
                                    isTransfer = true;
                                }
                            }
                        }
                    }
                    if (!isTransfer)
                    {
                        string rs = str_List.ToString();
                        // The buffer is cleared on a multi-line call or when count is 1 or less.
                        // Otherwise it keeps growing across calls.
                        if (recordArray.Length > 1 || count <= 1)
                        {
                            str_List = new System.Text.StringBuilder();
                        }
                        string[] strArray = rs.Split(',');
                        // For records of 37 or more fields, field 36 is moved onto the end of
                        // field 13 after a ';' and dropped from its own place. A blank field 2
                        // becomes 00:00:00.
                        if (strArray.Length >= 37)
                        {
                            rs = "";
                            int i = 0;
                            foreach (string str in strArray)
                            {
                                if (i == 2 && !(strArray[i].Trim().Length > 0))
                                {
                                    rs += "00:00:00,";
                                }
                                else if (i == 13)
                                {
                                    rs += str + ";" + strArray[36] + ",";
                                }
                                else if (i == 36)
                                {
                                    //不处理第37个字段
                                    i++;
                                    continue;
                                }
                                else
                                {
                                    rs += str + ",";
                                }
                                i++;
                            }
                        }
                        // For single-line calls, count is decremented and the text is forwarded
                        // only when count reaches 0. With count 3, the third following call sees
                        // count 1, clears the buffer and forwards the joined text.
                        if (recordArray.Length > 1)
                        {
                            count = 0;
                            pbxCommon.ProcessOriginRecord(rs);
                        }
                        else
                        {
                            count--;
                            if (count == 0)
                            {
                                pbxCommon.ProcessOriginRecord(rs);
                            }
                        }
                    }
                }
                else if (CurrentModel == "3CX Phone System V15")
                {
                    string[] strArray = originRecord.Split(',');
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        if (i == 2)
                        {
                            if (!(strArray[i].Trim().Length > 0))
                            {
                                sb.Append("00:00:00,");
                            }
                            else
                            {
                                sb.AppendFormat("{0},",strArray[i]);
                            }
                        }
                        else if(i==2||i==3||i==4||i==5)
                        {
                            DateTime time;
                            if (strArray[i].Trim().Length > 0 && DateTime.TryParse(strArray[i].Trim(), out time))
                            {
                                sb.AppendFormat("{0},", time.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                            else
                            {
                                sb.AppendFormat("{0},", strArray[i]);
                            }
                        }
                        else
                        {
                            sb.AppendFormat("{0},", strArray[i]);
                        }
                    }
                    // Drops the trailing comma added after the last field before forwarding.
                    if (sb.Length > 0)
                    {
                        sb.Remove(sb.Length - 1, 1);
                        pbxCommon.ProcessOriginRecord(sb.ToString());
                    }
                }
            }
            catch
            { }
            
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

        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            pbxCommon.ID = ID;
            pbxCommon.CurrentBrand = CurrentBrand;
            pbxCommon.CurrentModel = CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);

            // bindCount keeps repeated initialisation from subscribing twice, which would raise
            // each bill twice.
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += pbxCommon_GenerateStandardBillEvent;
                bindCount++;
            }

            return 0;
        }

        /// <summary>
        /// Overwrites Brand, Model and PbxId with this wrapper's values before raising the bill
        /// again. This only happens when something is subscribed.
        /// </summary>
        private void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            if (GenerateStandardBillEvent != null)
            {
                obj.Brand = CurrentBrand;
                obj.Model = CurrentModel;
                obj.PbxId = ID;
                GenerateStandardBillEvent(obj);
            }
        }

        #endregion

        #region 内部变量

        private int bindCount = 0;
        /// <summary>
        /// Handles parsing, configuration, the settings panel and disposal. This class only
        /// reshapes records and relays its bills.
        /// </summary>
        private IPBX pbxCommon = new PBXEdit();

        Dictionary<string, List<string>> DictionaryList;

        /// <summary>
        /// Holds comma-joined lines between calls for the older model. It is only reset inside
        /// ProcessOriginRecord.
        /// </summary>
        System.Text.StringBuilder str_List= new System.Text.StringBuilder();

        /// <summary>
        /// Shared between calls. It is set by a short numeric line and decremented per single-line
        /// call.
        /// </summary>
        private int count = 0;
        #endregion
    }
}
