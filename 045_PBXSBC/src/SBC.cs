/*
 * Converts raw comma-separated call records from an SBC switch into the form a shared PBXEdit
 * processor expects, then relays the standard bills that processor produces. ProcessOriginRecord
 * strips double quotes, rewrites fields 10 to 12 from Unix epoch seconds to local time text, and
 * rounds field 13 to whole seconds. It then logs the converted line to a daily file and hands it
 * to pbxCommon. InitialPBX copies ID, brand and model into pbxCommon and subscribes once to its
 * bill event, so bills are forwarded only after InitialPBX has run. Each forwarded bill is stamped
 * with this instance's identity.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using TELSALIA.BillCommon.Models.DataModel;
using System.Xml;
using System.Windows.Forms;

namespace PBXSBC
{
    public class SBC : PBXInterface.IPBX, IDisposable
    {
        /// <summary>
        /// 交换机名称
        /// </summary>
        public string Brand
        {
            get
            {
                return "云联信通";
            }
        }
        /// <summary>
        /// 型号
        /// </summary>
        public List<string> Model
        {
            get
            {
                return new List<string>() { "SBC" };
            }
        }

        public int ID { get; set; }

        public string CurrentBrand { get; set; }

        public string CurrentModel { get; set; }

        /// <summary>
        /// 发送命令请求
        /// </summary>
        public event Action<string> SendToPBXEvent;
        /// <summary>
        /// 通知界面生成标准话单
        /// </summary>
        public event Action<StandardBill> GenerateStandardBillEvent;

        /// <summary>
        /// 处理原始话单
        /// </summary>
        /// <param name="originRecord"></param>
        public void ProcessOriginRecord(string originRecord)
        {
            // An empty record is ignored, with nothing logged or processed.
            if (originRecord.Length > 0)
            {
                originRecord = originRecord.Replace("\"", "");
                var args = originRecord.Split(',');
                StringBuilder strSum = new StringBuilder();
                double datetimeInt; double condTime;

                // Every field is written back followed by a comma, so the field count is kept and
                // the output gains a trailing comma: "a,b" becomes "a,b,".
                for (int i = 0; i < args.Length; i++)
                {
                    switch (i)
                    {
                        case 10:
                        case 11:
                        case 12:
                            {
                                // Values that don't parse, such as an empty field, pass through
                                // unchanged. For example, 86400 becomes 1970-01-02 00:00:00 UTC,
                                // shown in the machine's local zone.
                                if (double.TryParse(args[i], out datetimeInt))
                                {
                                    strSum.AppendFormat("{0},", ConvertIntDateTime(datetimeInt).ToString("yyyy-MM-dd HH:mm:ss"));
                                }
                                else
                                {
                                    strSum.AppendFormat("{0},", (args[i]));
                                }

                            }
                            break;
                        // 时间
                        case 13:
                            {
                                if (double.TryParse(args[i], out condTime))
                                {
                                    // Math.Round with no mode rounds halves to even, so 12.5 gives
                                    // 12 and 13.5 gives 14.
                                    double sessiontime = Math.Round(condTime, 0);
                                    strSum.AppendFormat("{0},", sessiontime);
                                }
                                else
                                {
                                    strSum.AppendFormat("{0},", (args[i]));
                                }
                            }
                            break;
                        default:
                            {
                                strSum.AppendFormat("{0},", (args[i]));
                            }
                            break;
                    }
                }
                // The converted line is logged before pbxCommon sees it, so it is kept even if
                // processing throws.
                LogWriteFunc(strSum.ToString());
                pbxCommon.ProcessOriginRecord(strSum.ToString());
            }
        }
        #region "工作中需要"
        public static void LogWriteFunc(string str)
        {
            System.Diagnostics.Debug.WriteLine(str);
            var logpath = GetFilePath();
            // The date in the name gives one file per local calendar day, and each call appends to
            // it.
            var filename = string.Format("云联信通转换后话单{0}.txt", System.DateTime.Now.ToString("yyyy-MM-dd"));
            Write(logpath, filename, str);
        }

        public static string GetFilePath()
        {
            string strPath = string.Empty;
            // The folder sits under the application base directory and is created on first use.
            strPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Log\\云联信通");

            DirectoryInfo dirLog = new DirectoryInfo(strPath);
            if (!dirLog.Exists)
            {
                dirLog.Create();
            }
            return strPath;
        }

        public static void Write(string filePath, string fileName, string str)
        {
            // The file is opened in append mode and closed for every line, so nothing stays
            // buffered between calls.
            StreamWriter sw = new StreamWriter(filePath + "\\" + fileName, true);
            sw.WriteLine(str);
            sw.Close();
            sw.Dispose();
        }

        public DateTime ConvertIntDateTime(double d)
        {
            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // The Unspecified-kind epoch is treated as UTC by ToLocalTime, so the result depends
            // on the host time zone.
            time = time.AddSeconds(d).ToLocalTime();
            return time;
        }
        /// <summary>
        /// Returns the value attribute of the first add element whose key matches exactly, or null
        /// when none does. The "//add" query searches the whole config file, not only appSettings.
        /// XmlResolver is set to null so external resources are not fetched.
        /// </summary>
        public static string GetConfigValue(string AppKey)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Application.ExecutablePath + ".config");
            XmlNode xNode = doc.SelectSingleNode("//appSettings"); // "注意大小写"。

            XmlElement xElem1 = null;
            foreach (XmlNode node in xNode.SelectNodes("//add"))
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.HasAttribute("key") && element.GetAttribute("key") == AppKey)
                {
                    xElem1 = element;
                    break;
                }
            }
            if (xElem1 != null)
                return xElem1.GetAttribute("value");
            else
                return null;
        }

        #endregion

        /// <summary>
        /// Parsing, configuration, the panel and disposal are all delegated to this single
        /// instance.
        /// </summary>
        PBXInterface.IPBX pbxCommon = new PBXCommon.PBXEdit();

        /// <summary>
        /// Counts handler subscriptions, so a repeated InitialPBX does not subscribe again and
        /// deliver each bill more than once.
        /// </summary>
        private int bindCount = 0;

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
            // These values are copied before pbxCommon.InitialPBX runs, so it sees this instance's
            // identity.
            pbxCommon.ID = ID;
            pbxCommon.CurrentBrand = CurrentBrand;
            pbxCommon.CurrentModel = CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam); //PBXCommon.PBXEdit 生成转换话单的参数
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += new Action<StandardBill>(pbxCommon_GenerateStandardBillEvent);//获取标准话单
                bindCount++;
            }
            return 0;
        }

        void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // With no subscriber, the bill is dropped without being stamped.
            if (GenerateStandardBillEvent != null)
            {
                // These assignments overwrite whatever brand, model and id pbxCommon set.
                obj.Brand = CurrentBrand;
                obj.Model = CurrentModel;
                obj.PbxId = ID;
                GenerateStandardBillEvent(obj);
            }
        }
    }
}
