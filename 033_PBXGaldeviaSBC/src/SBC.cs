/*
 * Converts raw call-record text into standard bills by filtering it line by line and handing each
 * accepted line to an inner PBX handler. ProcessOriginRecord splits the input into lines and drops
 * blank lines, header lines and short lines. It appends each remaining line to a daily log file,
 * then forwards it. InitialPBX must run first: it copies ID, brand and model to the inner handler,
 * initialises it and subscribes once to its bill event. Bills from the inner handler are stamped
 * with this object's brand, model and ID and re-raised; panel, config and disposal also pass
 * through to the inner handler.
 */
using System;
using System.Windows.Forms;
using PBXInterface;
using TELSALIA.BillCommon.Models;
using System.Collections.Generic;
using TELSALIA.BillCommon.Models.DataModel;
using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace PBXGaldeviaSBC
{
    public class SBC : IPBX, IDisposable
    {

        #region IPBX 成员
        public string Brand
        {
            get
            { return "Galdevia"; }
        }

        public List<string> Model
        {
            get { return new List<string> { "SBC" }; }
        }


        /// <summary>
        /// Panel对象ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 程控机品牌
        /// </summary>
        public string CurrentBrand { get; set; }

        /// <summary>
        /// 程控机型号
        /// </summary>
        public string CurrentModel { get; set; }

        /// <summary>
        /// 发送数据到PBX，返回发送结果
        /// </summary>
        public event Action<string> SendToPBXEvent;

        /// <summary>
        /// 传送标准话单
        /// </summary>
        public event Action<StandardBill> GenerateStandardBillEvent;

        /// <summary>
        /// A line that throws is reported through Trace and does not stop the remaining lines.
        /// </summary>
        public void ProcessOriginRecord(string originRecord)
        {
            try
            {
                // Empty input is ignored and produces no log entry or bill.
                if (originRecord.Length > 0)
                {

                    // Records that arrive joined on one line by this marker become separate lines,
                    // so the split below handles both forms.
                    originRecord = originRecord.Replace("   @#@&", "\r\n");//单行话单处理
                    // Only the full "\r\n" pair separates lines; a lone "\n" leaves text on the
                    // same line.
                    string[] strLineAry = Regex.Split(originRecord, "\r\n", RegexOptions.IgnoreCase);

                    if (strLineAry.Length >= 1)
                    {
                        string[] strItemAry;
                        for (int i = 0; i < strLineAry.Length; i++)
                        {
                            // Skips blank lines and any line containing "Session Id", which marks
                            // a header rather than a call record.
                            if (strLineAry[i].Trim().Length > 0 && !strLineAry[i].Contains("Session Id"))
                            {
                                strItemAry = strLineAry[i].Split(',');
                                // A record needs at least 30 comma-separated fields with a
                                // non-blank 30th field (index 29); for example, a line with 29
                                // commas has exactly 30 fields.
                                if (strItemAry.Length >= 30 && strItemAry[29].Trim().Length > 0)
                                {
                                    // The try sits inside the loop so that one failing line does
                                    // not stop the lines after it.
                                    try
                                    {
                                        // The line is logged before it is forwarded, so a line
                                        // that later throws is still in the log.
                                        LogWriteFunc(strLineAry[i]);
                                        pbxCommon.ProcessOriginRecord(strLineAry[i]);
                                    }
                                    catch (Exception ex)
                                    {
                                        Trace.TraceError("{0}{1}{2}", ex, Environment.NewLine, strLineAry[i]);
                                    }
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
        /// 话单日志记录
        /// </summary>
        /// <param name="str"></param>
        public static void LogWriteFunc(string str)
        {
            Debug.WriteLine(str);
            string path = GetFilePath();
            // The date in the name gives one file per day; later calls on the same day append to
            // it.
            string fileName = string.Format("Galdevia-SBC转换后话单{0}.txt", DateTime.Now.ToString("yyyy-MM-dd"));
            Write(path, fileName, str);
        }

        public static string GetFilePath()
        {
            string path = string.Empty;
            // The folder is under the application's base directory, so the log location does not
            // depend on the current working directory.
            path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log\\Galdevia_SBC");
            DirectoryInfo dir = new DirectoryInfo(path);
            if (!dir.Exists)
            {
                dir.Create();
            }
            return path;
        }

        /// <summary>
        /// 将内容写入TXT文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <param name="str"></param>
        public static void Write(string filePath, string fileName, string str)
        {
            // The second argument opens the file in append mode, and the path is joined with a
            // backslash.
            StreamWriter sw = new StreamWriter(filePath + @"\" + fileName, true);
            sw.WriteLine(str);
            sw.Close();
            sw.Dispose();
        }



        /// <summary>
        /// Formats seconds as hh:mm:ss with two-digit padding; for example, 3725 gives 1 hour, 125
        /// seconds left, 2 minutes and 5 seconds, so "01:02:05". Hours of 100 or more print in
        /// full.
        /// </summary>
        private string GetTime(int Second)
        {
            string rs = Second / 3600 >= 10 ? (Second / 3600).ToString() : "0" + (Second / 3600).ToString();
            int middle = Second % 3600;
            string fs = middle / 60 >= 10 ? (middle / 60).ToString() : "0" + (middle / 60).ToString();
            string ms = middle % 60 >= 10 ? (middle % 60).ToString() : "0" + (middle % 60).ToString();

            return rs + ":" + fs + ":" + ms;
        }

        public Panel CurrentPanel
        {
            get { return pbxCommon.CurrentPanel; }
        }

        /// <summary>
        /// 获取系统参数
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


        #endregion

        /// <summary>
        /// Counts event bindings so that repeated InitialPBX calls subscribe the bill handler only
        /// once.
        /// </summary>
        int bindCount = 0;

        /// <summary>
        /// The inner handler does the record parsing, configuration and panel work that this class
        /// delegates to it.
        /// </summary>
        PBXInterface.IPBX pbxCommon = new PBXCommon.PBXEdit();

        /// <summary>
        /// 1.字符串参数：para = ip:port
        /// 2.公共参数：CommonPbxParam
        /// </summary>
        /// <param name="para"></param>
        /// <param name="CommonPbxParam"></param>
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            // These values are copied before InitialPBX so the inner handler has them while it
            // initialises.
            pbxCommon.ID = ID;
            pbxCommon.CurrentBrand = CurrentBrand;
            pbxCommon.CurrentModel = CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);
            // A second InitialPBX call re-initialises the inner handler without adding a second
            // handler, so each bill is raised once.
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += new Action<StandardBill>(pbxCommon_GenerateStandardBillEvent);
                bindCount++;
            }

            // The result is 0 whatever the inner initialisation does.
            return 0;
        }

        private void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // With no subscriber, the bill is dropped without being stamped.
            if (GenerateStandardBillEvent != null)
            {
                // These assignments overwrite any brand, model or ID the inner handler set.
                obj.Brand = CurrentBrand;
                obj.Model = CurrentModel;
                obj.PbxId = ID;
                GenerateStandardBillEvent(obj);
            }
        }
    }
}
