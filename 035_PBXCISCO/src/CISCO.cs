/*
 * Takes raw Cisco call records, turns them into comma-separated records, passes each one to a
 * shared PBXCommon.PBXEdit instance and appends it to a daily log file. The record format depends
 * on CurrentModel: "CallManager" records are regrouped into 128-field blocks, "CallManager12.5"
 * records are split on "@#@&", and router records are passed through almost unchanged. For the two
 * CallManager models, fields 4, 47 and 48 are turned from epoch seconds into local times, and
 * field 8 can be replaced using the static listCdrCisco, which pairs values from earlier records;
 * because it is static, all instances share it. InitialPBX must run first: it loads
 * destDeviceName, copies ID, brand and model into the shared instance, and hooks up its bill
 * event. Bills raised by that event are stamped with this instance's brand, model and ID before
 * being raised again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PBXInterface;
using System.Windows.Forms;
using TELSALIA.BillCommon.Models.DataModel;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace PBXCISCO
{
    /// <summary>
    /// Cisco集成类
    /// </summary>
    public class CISCO : IPBX, IDisposable
    {
        public string Brand
        {
            get { return "Cisco"; }
        }

        public List<string> Model
        {
            // A new list is built on each read, so changing the returned list does not change the
            // supported models.
            get { return new List<string>() { "CallManager", "CallManager12.5", "路由器" }; }
        }

        public int ID { get; set; }

        public string CurrentBrand { get; set; }

        public string CurrentModel { get; set; }

        /// <summary>
        /// Counts how many times the common bill event has been hooked up, so repeated InitialPBX
        /// calls subscribe the handler only once.
        /// </summary>
        private int bindCount = 0;

        /// <summary>
        /// 绑定服务端消息Action
        /// </summary>
        public event Action<string> SendToPBXEvent;

        /// <summary>
        /// 绑定生成标准话单Action
        /// </summary>
        public event Action<StandardBill> GenerateStandardBillEvent;

        /// <summary>
        /// 公共方法集合
        /// </summary>
        private IPBX pbxCommon = new PBXCommon.PBXEdit();

        /// <summary>
        /// 原始话单处理
        /// </summary>
        /// <param name="originRecord"></param>
        public void ProcessOriginRecord(string originRecord)
        {
            // Any exception stops the rest of the current batch; records already handed to
            // pbxCommon and logged stay processed.
            try
            {
                #region CallManager
                if (CurrentModel == "CallManager")
                {
                    // The raw text is flattened: the "@#@&" markers and all spaces are removed and
                    // the text is split on commas. Records are then rebuilt from fixed runs of
                    // fields.
                    if (originRecord.Trim().Length > 0)
                    {
                        //处理重新整合字符串，使得@#@&在合适位置（备注1）
                        string[] arr = originRecord.Replace("@#@&", "").Replace(" ", "").Split(',');
                        StringBuilder sb = new StringBuilder();
                        //获取话单条数
                        int recordCount = arr.Length / 128;
                        // recordCount is a whole-number division, so leftover fields are dropped.
                        // Example: 300 fields gives 2 records; the inner loop covers indices
                        // 0..128 for the first and 128..256 for the second, and fields 257..299
                        // are not emitted.
                        for (int i = 1; i <= recordCount; i++)
                        {
                            for (int j = 128 * (i - 1); j <= 128 * i; j++)
                            {
                                if (arr.Length > j)
                                {
                                    sb.AppendFormat("{0},", arr[j]);
                                }
                            }
                            // Every rebuilt record ends with the "@#@&" marker, so the split below
                            // can separate the records again.
                            sb.Append("@#@&");
                        }
                        string sbStr = sb.ToString();
                        // Quotes, line breaks, spaces and the "VARCHAR(50)" text are removed from
                        // the rebuilt text before it is split into records.
                        sbStr = sbStr.Replace("VARCHAR(50)", "")
                            .Replace("\"", "")
                            .Replace("\r", "")
                            .Replace("\n", "")
                            .Replace(" ", "");
                        string[] str = sbStr.Split(new string[] { "@#@&" }, StringSplitOptions.RemoveEmptyEntries);
                        string[] item;
                        string result = "";
                        double doubleTime = 0;
                        foreach (string s in str)
                        {
                            if (s.Trim().Length > 0)
                            {
                                result = "";
                                item = s.Split(',');
                                // Only records whose first field parses as an integer are
                                // processed; all other rows are skipped without logging.
                                int intnum = 0;
                                if (int.TryParse(item[0], out intnum))  //null会导致for循环不能执行
                                {
                                    for (int i = 0; i < item.Length; i++)
                                    {
                                        if (i == 8)  //替换本机号码
                                        {
                                            string oriCallingPartyNumber = item[i];
                                            // Field 8 is looked up in listCdrCisco by field 2. If
                                            // several entries match, the value of the last one
                                            // wins, and only that entry is removed, so each stored
                                            // pair is used once in this branch.
                                            if (!String.IsNullOrEmpty(destDeviceName) && listCdrCisco.Count > 0)
                                            {
                                                string removevalue = "";
                                                foreach (string val in listCdrCisco)
                                                {
                                                    if (val.Split('|')[0] == item[2])
                                                    {
                                                        oriCallingPartyNumber = val.Split('|')[1];
                                                        removevalue = val;
                                                    }
                                                }
                                                if (removevalue.Length > 0)
                                                {
                                                    listCdrCisco.Remove(removevalue);
                                                }
                                            }
                                            result = result + oriCallingPartyNumber + ",";
                                        }
                                        else if (i == 4 || i == 47 || i == 48)  //起始时间格式化
                                        {

                                            // Non-numeric values and zero are copied unchanged.
                                            // Any other value is read as seconds since 1970, e.g.
                                            // 86400 becomes 1970-01-02 00:00:00 UTC, shown in
                                            // local time.
                                            if (double.TryParse(item[i].ToString(), out doubleTime) && doubleTime != 0)
                                            {
                                                result = result + ConvertIntDateTime(doubleTime).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                                            }
                                            else
                                            {
                                                result = result + item[i] + ",";
                                            }
                                        }
                                        else
                                        {
                                            result = result + item[i] + ",";
                                        }
                                    }
                                    result = result.Replace("\"", "");
                                    // The record goes to the common processor without the dashed
                                    // separator; the separator is only added to the logged copy.
                                    pbxCommon.ProcessOriginRecord(result);
                                    result += "--------------------------------------------------------------";
                                    LogWriteFunc(result);

                                    // The pair is stored after this record's own field 8 has been
                                    // built, so it can only affect records processed later. It is
                                    // stored only when field 57 starts with destDeviceName and is
                                    // longer than it.
                                    if (item.Length > 58 && !string.IsNullOrEmpty(destDeviceName))  //进行二次关联获取calledpartynumber备用
                                    {
                                        if (item[57].Length > destDeviceName.Length
                                            && destDeviceName == item[57].Substring(0, destDeviceName.Length))
                                        {
                                            listCdrCisco.Add(item[2] + "|" + item[30]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                #region CallManager12.5
                else if (CurrentModel == "CallManager12.5")
                {
                    if (originRecord.Trim().Length > 0)
                    {
                        // Unlike the CallManager branch, records here are already separated by
                        // "@#@&", so no regrouping into 128-field blocks is done.
                        string[] str = originRecord.Split(new string[] { "@#@&" }, StringSplitOptions.RemoveEmptyEntries);
                        string[] item;
                        string result = "";
                        double doubleTime = 0;
                        foreach (string s in str)
                        {
                            if (s.Trim().Length > 0)
                            {
                                result = "";
                                item = s.Split(',');
                                int intnum = 0;
                                if (int.TryParse(item[0], out intnum))  //null会导致for循环不能执行
                                {
                                    //进行二次关联获取calledpartynumber备用
                                    if (item.Length > 58 && !string.IsNullOrEmpty(destDeviceName))
                                    {
                                        // In this branch the pair is stored before field 8 is
                                        // built, so a record can take its own field 30 as its
                                        // field 8.
                                        if (item[57].Length > destDeviceName.Length
                                            && destDeviceName == item[57].Substring(0, destDeviceName.Length))
                                        {
                                            listCdrCisco.Add(item[2] + "|" + item[30]);
                                        }
                                    }
                                    //处理呼转到上级的话单
                                    if (item.Length > 32)
                                    {
                                        // When field 29 differs from field 30, field 29 becomes
                                        // field 8. The listCdrCisco lookup below can still
                                        // override it.
                                        if (item[29] != item[30])
                                        {
                                            item[8] = item[29];
                                        }
                                    }

                                    for (int i = 0; i < item.Length; i++)
                                    {
                                        if (i == 8)  //替换本机号码
                                        {
                                            string oriCallingPartyNumber = item[i];
                                            // Matching entries are not removed here, so
                                            // listCdrCisco keeps growing with each pair added in
                                            // this branch; the last matching entry wins.
                                            if (!String.IsNullOrEmpty(destDeviceName) && listCdrCisco.Count > 0)
                                            {
                                                foreach (string val in listCdrCisco)
                                                {
                                                    if (val.Split('|')[0] == item[2])
                                                    {
                                                        oriCallingPartyNumber = val.Split('|')[1];
                                                    }
                                                }
                                            }
                                            result = result + oriCallingPartyNumber + ",";
                                        }
                                        else if (i == 4 || i == 47 || i == 48)  //起始时间格式化
                                        {

                                            if (double.TryParse(item[i].ToString(), out doubleTime) && doubleTime != 0)
                                            {
                                                result = result + ConvertIntDateTime(doubleTime).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                                            }
                                            else
                                            {
                                                result = result + item[i] + ",";
                                            }
                                        }
                                        else
                                        {
                                            result = result + item[i] + ",";
                                        }
                                    }
                                    result = result.Replace("\"", "");
                                    pbxCommon.ProcessOriginRecord(result);
                                    result += "--------------------------------------------------------------";
                                    LogWriteFunc(result);
                                }
                            }
                        }
                    }
                }
                #endregion
                #region 路由器
                else if (CurrentModel == "路由器")
                {
                    if (originRecord.Trim().Length > 0)
                    {
                        // Each segment is only stripped of quotes. Empty or whitespace segments
                        // are not filtered out and are still passed on and logged.
                        string[] str = originRecord.Split(new string[] { "@#@&" }, StringSplitOptions.RemoveEmptyEntries);
                        string result;
                        foreach (string s in str)
                        {
                            result = s;
                            result = result.Replace("\"", "");
                            pbxCommon.ProcessOriginRecord(result);
                            result += "--------------------------------------------------------------";
                            LogWriteFunc(result);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The error is only traced and not rethrown, so the caller gets no signal that
                // part of the batch was lost.
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// 话单记录到日志中
        /// </summary>
        /// <param name="str"></param>
        public void LogWriteFunc(string str)
        {
            Debug.WriteLine(str);
            // The file name combines brand, model, ID and the local date, so each PBX instance
            // writes to a new file each day.
            string filePath = GetFilePath();
            string fileName = String.Format("{0}{1}-{2}原始话单{3}.txt", Brand, CurrentModel, ID, DateTime.Now.ToString("yyyy-MM-dd"));
            Write(filePath, fileName, str);
        }

        /// <summary>
        /// 话单日志文件 目录
        /// </summary>
        /// <returns></returns>
        public string GetFilePath()
        {
            string filePath = string.Empty;
            // The folder path is checked, and created if needed, on every log write.
            filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log\\Cisco");
            DirectoryInfo dinf = new DirectoryInfo(filePath);
            if (!dinf.Exists)
            {
                //如果不存在，则自动创建
                dinf.Create();
            }
            return filePath;
        }

        /// <summary>
        /// 话单写入到文件中
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <param name="str"></param>
        public void Write(String filePath, String fileName, String str)
        {
            // Each line opens the file in append mode and closes it again, so nothing stays
            // buffered between records.
            StreamWriter w = new StreamWriter(filePath + "\\" + fileName, true);
            w.WriteLine(str);
            w.Close();
            w.Dispose();
        }

        /// <summary>
        /// 时间戳转为C#格式时间
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static DateTime ConvertIntDateTime(double d)
        {
            // This DateTime has an unspecified kind; ToLocalTime treats such a value as UTC, so
            // the seconds are counted from 1970-01-01 UTC and then shifted to the machine's local
            // time zone.
            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            time = time.AddSeconds(d).ToLocalTime();
            return time;
        }

        /// <summary>
        /// CDR显示
        /// </summary>
        public Panel CurrentPanel
        {
            get
            {
                return pbxCommon.CurrentPanel;
            }
        }

        /// <summary>
        /// 获取配置内容
        /// </summary>
        /// <returns></returns>
        public string[] GetConfig()
        {
            return pbxCommon.GetConfig();
        }

        public void Dispose()
        {
            ((IDisposable)pbxCommon).Dispose();
        }

        /// <summary>
        /// 初始化公共定义
        /// </summary>
        /// <param name="para"></param>
        /// <param name="CommonPbxParam"></param>
        /// <returns></returns>
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            destDeviceName = GetConfigValue("destDeviceName");
            pbxCommon.ID = ID;
            pbxCommon.CurrentBrand = CurrentBrand;
            pbxCommon.CurrentModel = CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);
            // Because bindCount is checked, calling InitialPBX again re-initializes pbxCommon but
            // does not add a second handler, which would raise each bill twice.
            if (bindCount == 0)  //绑定公共的事件
            {
                pbxCommon.GenerateStandardBillEvent += pbxCommon_GenerateStandardBillEvent;
                bindCount++;
            }
            return 0;
        }

        private void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // When nothing subscribes to GenerateStandardBillEvent, the bill is dropped without
            // being stamped.
            if (GenerateStandardBillEvent != null)
            {
                //传值，以便标准话单可以保存到新表
                obj.Brand = CurrentBrand;
                obj.Model = CurrentModel;
                obj.PbxId = ID;
                GenerateStandardBillEvent(obj);
            }
        }

        /// <summary>  
        /// 获取配置项值  
        /// </summary>  
        /// <param name="AppKey">键</param>  
        /// <returns></returns>  
        public string GetConfigValue(string AppKey)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                // With the resolver set to null, loading the file does not fetch external DTDs or
                // entities.
                xDoc.XmlResolver = null;
                // Settings are read from BillCommon.exe.config in the application base directory,
                // not from this assembly's own config file.
                xDoc.Load(AppDomain.CurrentDomain.BaseDirectory.ToString() + "BillCommon.exe.config");
                XmlNode xNode = xDoc.SelectSingleNode("//appSettings");
                XmlElement xElem1 = null;
                // "//add" is an absolute XPath, so it matches add elements anywhere in the
                // document, not only under appSettings. The first one whose key matches wins. If
                // appSettings is missing, xNode is null, the call throws, and the method returns
                // "".
                foreach (XmlNode node in xNode.SelectNodes("//add"))
                {
                    XmlElement elem = node as XmlElement;
                    if (elem != null && elem.GetAttribute("key") == AppKey)
                    {
                        xElem1 = elem;
                        break;
                    }
                }
                if (xElem1 != null)
                    return xElem1.GetAttribute("value");
                else
                    return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Each entry has the form "field2|field30". Being static, the list is shared by all CISCO
        /// instances and persists across batches.
        /// </summary>
        static List<string> listCdrCisco = new List<string>();
        /// <summary>
        /// An empty value, which is also what GetConfigValue returns when the key is missing or the
        /// config cannot be read, turns off both storing and looking up calling-number pairs.
        /// </summary>
        static string destDeviceName = "";
    }
}
