/*
 * Turns Sonus SBC accounting text into pipe-delimited rows for a shared PBXCommon.PBXEdit instance
 * to parse, and passes the bills it produces on with this adapter's brand, model and ID.
 * InitialPBX copies the identity onto that instance, initializes it and subscribes once to its
 * bill event. ProcessOriginRecord then splits the raw text into records and keeps only Stop
 * records. From those it takes the listed fields, turns epoch times into local timestamps, logs
 * each row to a daily file and hands the row to the shared instance. Panel, config and disposal
 * also go to that instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using PBXInterface;
using TELSALIA.BillCommon.Models.DataModel;
using System.Windows.Forms;




namespace PBXSonus
{
    public class Sonus : IPBX, IDisposable
    {
        #region 声明变量
        /// <summary>
        /// Counts event subscriptions so that repeated InitialPBX calls attach the bill handler
        /// only once.
        /// </summary>
        int bindCount = 0;
        IPBX pbxCommon = new PBXCommon.PBXEdit();
       
        public string Brand
        {
            get
            {
                return "Sonus";
            }
        }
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
        #endregion

        #region 事件

        public event Action<string> SendToPBXEvent;
        public event Action<StandardBill> GenerateStandardBillEvent;
       
        public  void ProcessOriginRecord(string originRecord)
        {
            try
            {

                if (originRecord.Trim().Length > 0)
                {
                    // Keys are compared after tabs, newlines and spaces are removed. Output
                    // columns follow their order in the record, not the order of this array.
                    string[] sourceFiels = new string[] { @"NET-Ingress-Channel-Number", @"NET-Egress-Channel-Number", "NET-Call-Origin",
                                                   @"NET-Call-Type", @"NET-Disconnect-Cause", "NET-Calling-Number", "NET-Called-Number",
                                                   @"NET-Setup-Time", @"NET-Alert-Time", @"NET-Connect-Time",
                                                    @"NET-Disconnect-Time", @"NET-Call-Duration" };
                    //源话单回车用3个空格 @#@&代替
                    //源话单字段间以 3个空格 @#@&@#@&替换 
                    string[] records = originRecord.Replace("   @#@&   @#@&", "|").Replace("   @#@&", "‖").Split('|');

                    foreach (var record in records)
                    {
                        if (!string.IsNullOrEmpty(record)&&record.Contains("Acct-Status-Type = Stop"))
                        {
                            int i = 0;
                            string[] columns = record.Split('‖');
                            // Records split into five or fewer lines produce no row.
                            if (columns.Length > 5)
                            {
                                StringBuilder sbRows = new StringBuilder();
                                foreach (var column in columns)
                                {
                                    // i only grows on matched fields, so a Timestamp line is
                                    // skipped only until the first field matches.
                                    if (i == 0 && column.Contains("Timestamp"))
                                        continue;//排除原话单第一行Timestamp
                                    if (column.Contains("=") && sourceFiels.Contains(column.Split('=')[0].Replace("\t", "").Replace("\n", "").Replace(" ", "")))
                                    {
                                        // The value is the text between the first and second '=',
                                        // with spaces and double quotes removed.
                                        string temp=column.Split('=')[1].Replace(" ", "").Replace("\"", "");//源话单可能有 " "
                                        double stdatetime;
                                        if (column.Contains(@"NET-Setup-Time") || column.Contains(@"NET-Alert-Time") || column.Contains(@"NET-Connect-Time")
                                            || column.Contains(@"NET-Disconnect-Time"))
                                        {
                                            // A zero or unparsable time still appends an empty
                                            // column, so later columns keep their positions.
                                            if (double.TryParse(temp, out stdatetime) && stdatetime != 0)
                                            {
                                                 sbRows.AppendFormat("{0}|", ConvertIntDateTime(stdatetime).ToString("yyyy-MM-dd HH:mm:ss"));
                                            }
                                             else
                                                 sbRows.Append("|");                                           
                                        }
                                        else
                                            sbRows.AppendFormat("{0}|",temp);
                                        i++;
                                    }
                                }

                                if (sbRows.Length > 0)
                                {
                                    //记录原始话单处理后是否正常
                                    LogWriteFunc("|"+sbRows.ToString());
                                    //将原始话单转化成GBS格式交由公共程序来处理
                                    pbxCommon.ProcessOriginRecord("|"+sbRows.ToString());
                                }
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

        /// 写文件

        /// </summary>

        /// <param name="str">写入文件内容</param>

        public static void LogWriteFunc(string str)
        {
            Debug.WriteLine(str);
            // Appends to a file named for today's local date, so each day gets its own log.
            Write(GetFilePath(), string.Format("Sonus转换后话单{0}.txt",DateTime.Now.ToString("yyyy-MM-dd")), str);
        }

        public static string GetFilePath()
        {
            string basePath = string.Empty;

            // The log folder is Log\Sonus under the application base directory. It is created on
            // first use.
            basePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log" + "\\" + "Sonus");
            DirectoryInfo dir = new DirectoryInfo(basePath);

            if (!dir.Exists)
                dir.Create();
            return basePath;
        }
        public static void Write(string filePath, string fileName, string str)
        {

            StreamWriter sw = new StreamWriter(filePath + "\\" + fileName, true);

            sw.WriteLine(str);

            sw.Close(); sw.Dispose();

        }
        

        /// <summary>
        /// Treats d as seconds since 1970-01-01 UTC and returns local time. For example, 0 gives
        /// the UTC epoch moved to the local time zone.
        /// </summary>
        public static DateTime ConvertIntDateTime(double d)
        {
            DateTime time1 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            time1 = time1.AddSeconds(d).ToLocalTime();
            return time1;
        }
        #endregion

        #region 方法
        public Panel CurrentPanel
        {
            get
            {
                return pbxCommon.CurrentPanel;
            }
        }

        public string[] GetConfig()
        {
            return pbxCommon.GetConfig();
        }

        public void Dispose()
        {
            pbxCommon.Dispose();
        }
        #endregion
        #region 解析话单
        /// <summary>
        /// 初始化方法用于PBX的初始化，返回成功或失败值
        /// </summary>
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            // Identity is copied before initialization so the shared instance starts with this
            // adapter's ID, brand and model.
            pbxCommon.ID = ID;
            pbxCommon.CurrentBrand = CurrentBrand;
            pbxCommon.CurrentModel = CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);

            if(bindCount==0)
            {
                pbxCommon.GenerateStandardBillEvent += new Action<StandardBill>(pbxCommon_GenerateStandardBillEvent);
                bindCount++;
            }
            return 0;
        }

        /// <summary>
        /// When nobody subscribes, the bill is dropped unchanged. Otherwise its brand, model and
        /// PBX ID are overwritten with this adapter's values before it is passed on.
        /// </summary>
        void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            if (GenerateStandardBillEvent != null)
            {
                obj.Brand = this.CurrentBrand;
                obj.Model = this.CurrentModel;
                obj.PbxId = this.ID;
                GenerateStandardBillEvent.Invoke(obj);
            }
        }
      #endregion
    }
}
