/*
 * Converts call records that arrive as JSON objects into pipe-delimited lines and passes them to a
 * wrapped PBXEdit instance for parsing. ProcessOriginRecord splits the raw text into separate
 * objects, joins each object's values in field order, logs the resulting line to a per-day file,
 * and forwards it. The panel, configuration, disposal and initialization calls all go to the same
 * wrapped instance. Bills that the instance raises get this adapter's brand, model and ID before
 * being raised again through GenerateStandardBillEvent.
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

namespace PBXWEILING
{
    public class WEILING:PBXInterface.IPBX
    {
        public string Brand
        {
            get { return "微铃"; }
        }

        public List<string> Model
        {
            get { return new List<string> { "VIP系列" }; }
        }

        public event Action<String> SendToPBXEvent;
        public event Action<StandardBill> GenerateStandardBillEvent;

        /// <summary>
        /// This counter makes sure the handler is attached only once, so calling InitialPBX again
        /// does not raise each bill twice.
        /// </summary>
        int bindCount = 0;

        IPBX pbxCommon = new PBXEdit();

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

        public void ProcessOriginRecord(string originRecord)
        {
            try
            {
                if (originRecord.Trim().Length > 0)
                {
                    // If CurrentModel holds any other value, the input is ignored without a log
                    // entry.
                    if (CurrentModel == "VIP系列")
                    {
                        // The input {"src":"801"},{"src":"802"} splits into {"src":"801" and
                        // {"src":"802"}. The first segment loses its closing brace here, and the
                        // check below puts it back.
                        string[] RecordsArray = originRecord.Replace("{", "\r\n{").Replace("},", "\r\n").Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                        foreach (string record in RecordsArray)
                        {
                            // Segments of 10 characters or fewer are dropped, as are segments with
                            // no opening brace.
                            if (record.Length > 10 && record.Contains("{"))
                            {
                                string item = record;
                                if (!record.Contains("}"))
                                {
                                    item = record + "}";
                                }

                                //JSON解析方式
                                object jsonmodel = JsonConvert.DeserializeObject(item);
                                StringBuilder sb1 = new StringBuilder();

                                // Keys are discarded, so the wrapped parser depends only on the
                                // order of the values. For example, {"src":"801","dst":"802"}
                                // becomes |801|802|.
                                foreach (KeyValuePair<string, JToken> jvalue in (jsonmodel as JObject))
                                {
                                    sb1.AppendFormat("|{0}", jvalue.Value);
                                }
                                sb1.Append("|");

                                LogWriteFunc(sb1.ToString());
                                pbxCommon.ProcessOriginRecord(sb1.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including malformed JSON, ends processing of this call's
                // remaining segments. The exception is logged and not rethrown.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(string.Format("{0}-ProcessOriginRecord(发生异常):{1}", DateTime.Now, ex.Message));
                sb.AppendLine("异常种类" + ex.GetType().Name.ToString());
                sb.AppendLine("系统信息" + ex.Message.ToString());
                sb.AppendLine("系统调用信息" + ex.StackTrace);
                sb.AppendLine("异常对象或者程序名称" + ex.Source);
                sb.AppendLine("异常方法名称" + ex.TargetSite?.ToString());

                LogWriteFunc(sb.ToString());

            }
        }

        /// <summary>
        /// 调试记录日志
        /// </summary>
        public static void LogWriteFunc(string str)
        {
            Debug.WriteLine(str);

            // This call also creates the log directory if it is missing.
            string fileLinePath = GetFilePath();
            //LogWrite 将字符串写到指定文件的末尾
            string fileName = string.Format("{0}.txt", DateTime.Now.ToString("yyyy-MM-dd"));
            // The name of each day's file comes from the local date, so lines written on the same
            // day go to one file.
            Write(fileLinePath, fileName, str);
        }

        /// <summary>
        /// 取出文件路径
        /// </summary>
        /// <returns>文件路径</returns>
        static public string GetFilePath()
        {
            string filePath = string.Empty;
            filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Log\VIP系列转换后话单");

            DirectoryInfo directoryInfo = new DirectoryInfo(filePath);
            if (!directoryInfo.Exists) directoryInfo.Create();

            return filePath;
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="filePath">日志路径</param>
        /// <param name="fileName">日志文件名</param>
        /// <param name="str">日志内容</param>
        public static void Write(string filePath, string fileName, string str)
        {
            // The file is opened in append mode and closed after each line, so nothing stays open
            // between calls.
            StreamWriter sw = new StreamWriter(filePath + @"\" + fileName, true);
            sw.WriteLine(str);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// 时间戳转为C#格式时间
        /// </summary>
        /// <param name="d">Unix时间戳格式</param>
        /// <returns>C#格式时间</returns>
        static public DateTime ConvertIntDateTime(double d)
        {
            // The epoch value has an unspecified Kind, so ToLocalTime treats it as UTC. With d =
            // 3600, the result is one hour after the epoch, shifted into the local time zone.
            DateTime dateStart = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            //定义1970的时间  日期
            dateStart = dateStart.AddSeconds(d).ToLocalTime();
            return dateStart;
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
        /// The brand, model and ID must be copied before the wrapped InitialPBX runs so that it
        /// starts with this adapter's settings. The method returns 0 in every case.
        /// </summary>
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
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


            return 0;
        }

        /// <summary>
        /// If nothing is subscribed, the bill is discarded without being changed.
        /// </summary>
        void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            if (GenerateStandardBillEvent != null)
            {
                obj.Brand = this.CurrentBrand;
                obj.Model = this.CurrentModel;
                obj.PbxId = this.ID;
                GenerateStandardBillEvent(obj);
            }
        }

    }


}
