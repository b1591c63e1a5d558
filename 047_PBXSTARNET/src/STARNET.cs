/*
 * Turns raw call records from the SU系列 and SU系列-API switch models into pipe-delimited lines,
 * writes each line to a daily log file, and passes it to a shared PBXEdit parser. The parser
 * raises its own bill event, which this class relays after stamping the bill with this instance's
 * brand, model and ID. InitialPBX must run before any bills are relayed, because that is where the
 * relay handler is attached. It also copies ID, brand and model into the parser before the parser
 * initialises.
 */
using TELSALIA.BillCommon.Models.DataModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PBXCommon;
using PBXInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PBXSTARNET
{
    /// <summary>
    /// 星网锐捷解析
    /// </summary>
    public class STARNET : IPBX, IDisposable
    {
        /// <summary>
        /// 厂商
        /// </summary>
        public string Brand { get { return "星网锐捷"; } }
        /// <summary>
        /// 先型号
        /// </summary>
        public List<string> Model
        {
            get
            {
                // A new list is built on every read, so callers can change their copy without
                // affecting later reads.
                return new List<string>() { "SU系列", "SU系列-API" };
            }
        }
        /// <summary>
        /// 话务台 ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 话务台品牌
        /// </summary>
        public string CurrentBrand { get; set; }
        /// <summary>
        /// 话务台型号
        /// </summary>
        public string CurrentModel { get; set; }
        /// <summary>
        /// 服务器加密转发
        /// </summary>
        public event Action<string> SendToPBXEvent;
        /// <summary>
        /// 标准话单接口 每个成功解析的话单 以此事件抛出
        /// </summary>
        public event Action<StandardBill> GenerateStandardBillEvent;


        /// <summary>
        /// Shared parser that receives every reformatted line; setup, configuration, the panel and
        /// disposal are all delegated to it.
        /// </summary>
        PBXInterface.IPBX pbxCommon = new PBXCommon.PBXEdit();

        /// <summary>
        /// Counts handler subscriptions so that repeated InitialPBX calls attach the relay only
        /// once and bills are not raised twice.
        /// </summary>
        int bindCount = 0;

        /// <summary>
        /// 处理电话系统原始话单
        /// </summary>
        /// <param name="originRecord">话单</param>
        public void ProcessOriginRecord(string originRecord)
        {
            // Any exception, including a null record failing at Trim, ends the whole batch
            // silently; records later in the same call are not processed.
            try
            {
                if (originRecord.Trim().Length > 0)
                {
                    if (CurrentModel == "SU系列")
                    {
                        // Each "   @#@&" marker is swapped for ‖ so that the batch can be split on
                        // a single character into one string per call.
                        string[] records = originRecord.Replace("   @#@&", "‖").Split(new char[] { '‖' });//拆分话单  一次话单的次数
                        
                        foreach (string record in records)
                        {
                            //核心数据提取 
                            string[] dataArray = record.Replace("\",", "‖").Split(new char[] { '‖' });
                            // Fields are separated by a closing quote and comma, so each field
                            // keeps only its opening quote until quotes are stripped below.
                            if (dataArray.Length > 8)//必须超过8个数组才能说明有数据
                            {
                            StringBuilder sb = new StringBuilder();
                            
                            for (int index = 0; index < dataArray.Length; index++)
                                {
                                switch (index)
                                {
                                    // Keeps the text after "trk/", e.g. "x trk/3" gives "|3";
                                    // without the marker an empty field is written, so the column
                                    // count does not change.
                                    case 12://入中继
                                        if (dataArray[index].Contains("trk/"))
                                        {
                                            sb.AppendFormat("|{0}", dataArray[index].Substring(dataArray[index].IndexOf("trk/")).Replace("trk/", ""));
                                        }
                                        else
                                        {
                                            sb.Append("|");
                                        }
                                        break;
                                    // Keeps the text after the last "@", e.g. "a@b" gives "|b";
                                    // otherwise an empty field is written.
                                    case 13://出中继
                                        if (dataArray[index].Contains("@"))
                                        {
                                            sb.AppendFormat("|{0}", dataArray[index].Substring(dataArray[index].LastIndexOf("@")).Replace("@", ""));
                                        }
                                        else
                                        {
                                            sb.Append("|");
                                        }
                                        break;
                                    default:
                                        // Every other field is copied as-is, so field N of the
                                        // record stays column N of the output line.
                                        sb.AppendFormat("|{0}", dataArray[index]);
                                        break;
                                }



                            }
                            // Each field is written with a leading pipe and one closing pipe is
                            // added, so three fields give "|a|b|c|".
                            sb.Append("|");
                            // Logging happens before processing, so a file error stops this record
                            // from reaching the parser.
                            LogWriteFunc(sb.ToString().Replace("\"", ""));
                            //处理
                            pbxCommon.ProcessOriginRecord(sb.ToString().Replace("\"", ""));//通用处理

                        }
                        }
                    }
                    else if (CurrentModel == "SU系列-API")
                    {
                        // A break is put before each "{" and each "}," becomes a break, so every
                        // JSON object ends up on its own line; only the last object keeps its
                        // closing brace.
                        string[] records = originRecord.Replace("{", "\r\n{").Replace("},", "\r\n").Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string record in records)
                        {
                            // Skips fragments of ten characters or fewer and text outside the
                            // objects.
                            if (record.Length > 10 && record.Contains("{"))
                            {
                                string _record = record;
                                if (!record.Contains("}"))
                                {
                                    // Puts back the brace that the "}," split removed so the
                                    // object parses.
                                    _record = record + "}";
                                }
                                object jsonData = JsonConvert.DeserializeObject(_record);//将Json数据转换为动态数据集
                                //{ "node":"PS_NODE_MANAGE","item":"CTI_VIRTUAL_ID","value":"8014","extension":"","extvalue":"","timestamp":"2020-02-11 09:35:09","inner_seqno":"   1"}
                                var sb = new StringBuilder();
                                // A non-object JSON value gives null here, and the exception that
                                // follows is swallowed by the outer catch.
                                foreach (JProperty item in (jsonData as JObject).Properties())
                                {
                                    // Values are joined in the order the properties appear, with
                                    // names dropped, e.g. {"a":"x","b":""} gives "|x||".
                                    sb.AppendFormat("|{0}", item.Value);
                                }
                                sb.Append("|");
                                LogWriteFunc(sb.ToString());
                                
                                pbxCommon.ProcessOriginRecord(sb.ToString());//通用处理
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="str">内容</param>
        public static void LogWriteFunc(string str)
        {
            Debug.WriteLine(str);
            // The log file is named by the local date, so each day's lines go to a separate file.
            string filePath = GetFilePath();
            string fileName = string.Format("{0}.txt", DateTime.Now.ToString("yyyy-MM-dd"));
            Write(filePath, fileName, str);
        }
        /// <summary>
        ///获取文件路径
        /// </summary>
        /// <returns></returns>
        public static string GetFilePath()
        {
            string filePath = string.Empty;
            // The folder sits under the application base directory and is created on first use.
            filePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log\\SU系列转换后话单");
            DirectoryInfo dir = new DirectoryInfo(filePath);
            if (!dir.Exists)
            {
                dir.Create();//自动创建
            }
            return filePath;
        }
        /// <summary>
        /// 写数据
        /// </summary>
        /// <param name="filePath">路径</param>
        /// <param name="fileName">文件名</param>
        /// <param name="str">字符</param>
        public static void Write(string filePath, string fileName, string str)
        {
            //初始化文件流 写入数据
            StreamWriter sw = new StreamWriter(filePath + "\\" + fileName, true);
            // The writer was opened in append mode, so each call adds one line to the end of any
            // existing file.
            sw.WriteLine(str);
            sw.Close();
            sw.Dispose();
        }
        /// <summary>
        /// 时间戳 转 标准格式
        /// </summary>
        /// <param name="d">时间戳 [秒] 例如 1475119289</param>
        /// <returns></returns>
        public static DateTime ConvertIntDateTime(double d)
        {
            // Unix epoch; the value d is counted in seconds from it.
            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // DateTime.ToLocalTime treats an Unspecified Kind as UTC, so d = 3600 gives one hour
            // after the epoch, shifted to the machine's time zone.
            time = time.AddSeconds(d).ToLocalTime();
            return time;
        }


        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <returns></returns>
        public string[] GetConfig()
        {
            return pbxCommon.GetConfig();
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)pbxCommon).Dispose();
        }
        /// <summary>
        /// 当前的页面
        /// </summary>
        public Panel CurrentPanel
        {
            get
            {
                return pbxCommon.CurrentPanel;
            }
        }
        /// <summary>
        /// 初始化设备
        /// </summary>
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            // Identity is copied before the parser's own initialisation so that the parser can use
            // it during setup.
            pbxCommon.ID = ID;
            pbxCommon.CurrentBrand = this.CurrentBrand;
            pbxCommon.CurrentModel = this.CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += pbxCommon_GenerateStandardBillEvent;
                bindCount++;
            }
            // Always reports 0; failures inside the parser's initialisation are not reflected
            // here.
            return 0;
        }

        private void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // Bills raised when nobody is subscribed are dropped without being stamped.
            if (GenerateStandardBillEvent != null)
            {
                // Overwrites whatever brand, model and switch ID the parser set with this
                // instance's values.
                obj.Brand = this.CurrentBrand;
                obj.Model = this.CurrentModel;
                obj.PbxId = this.ID;

                GenerateStandardBillEvent(obj);
            }
        }


    }
}
