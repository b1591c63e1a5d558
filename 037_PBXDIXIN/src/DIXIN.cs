/*
 * Wraps a shared PBX processor and adds record splitting, daily logging and bill stamping around
 * it. Raw text is cut into individual records, and each one is logged to a daily file and then
 * handed to the wrapped processor. Standard bills raised by that processor are stamped with this
 * object's brand, model and ID and raised again to subscribers. InitialPBX must run before any
 * bills reach subscribers, because it copies the identity values and attaches the relay handler.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using TELSALIA.BillCommon.Models.DataModel;
using System.Diagnostics;
using System.IO;
using PBXInterface;

namespace PBXDIXIN
{
    public class DIXIN : IPBX, IDisposable
    {
        /// <summary>
        /// Every processing, config, panel and dispose call is forwarded to this instance.
        /// </summary>
        PBXInterface.IPBX pbxCommon = new PBXCommon.PBXEdit();
        #region Properties

        public string Brand
        {
            get { return "帝信"; }
        }

        public List<string> Model
        {
            get
            {
                return new List<string>() { "S1" };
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

        #endregion

        #region Events

        public event Action<String> SendToPBXEvent;

        public event Action<StandardBill> GenerateStandardBillEvent;

        #endregion

        #region Public functions

        public void ProcessOriginRecord(string originRecord)
        {
            try
            {
                if (originRecord.Trim().Length > 0)
                {
                    // Turns each delimiter into a pipe before splitting, so "a   @#@&b" becomes
                    // the pieces "a" and "b".
                    string[] sArray = originRecord.Replace("   @#@&","|").Split('|');
                    foreach (string s in sArray)
                    {
                        // Pieces of five or fewer characters after trimming are skipped, and the
                        // check runs before quotes are removed.
                        if (s.Trim().Length > 5)
                        {
                            // Double quotes are stripped and a leading comma is added, and the
                            // logged text is exactly what gets forwarded.
                            LogWriteFunc("," + s.Replace("\"", ""));
                            pbxCommon.ProcessOriginRecord("," + s.Replace("\"", ""));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The file name carries the local date, so all lines written on the same day are appended
        /// to one file.
        /// </summary>
        public static void LogWriteFunc(string str)
        {
            Debug.WriteLine(str);
            string filePath = GetFilePath();
            string fileName = string.Format("帝信转换后话单{0}.txt", DateTime.Now.ToString("yyyy-MM-dd"));
            Write(filePath, fileName, str);
        }
        /// <summary>
        /// 获取当前路径
        /// </summary>
        /// <returns></returns>
        public static string GetFilePath()
        {
            string filePath = string.Empty;
            // Resolved under the application base directory on every call, and created if it does
            // not exist.
            filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log\\SV");
            DirectoryInfo diren = new DirectoryInfo(filePath);
            if (!diren.Exists)
            {
                diren.Create();
            }
            return filePath;
        }
        /// <summary>
        /// 写log
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <param name="str"></param>
        public static void Write(string filePath, string fileName, string str)
        {
            // Opened in append mode and closed after each line, so no handle stays open between
            // writes.
            StreamWriter sw = new StreamWriter(filePath + "\\" + fileName, true);
            sw.WriteLine(str);
            sw.Close();
            sw.Dispose();
        }
        /// <summary>
        /// Converts Unix seconds to local time; ToLocalTime treats this Unspecified value as UTC,
        /// so 0 gives midnight 1 January 1970 UTC in local time.
        /// </summary>
        public static DateTime ConvertIntDateTime(double d)
        {
            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            time = time.AddSeconds(d).ToLocalTime();
            return time;
        }

        public Panel CurrentPanel
        {
            get { return pbxCommon.CurrentPanel; }
        }

        /// <summary>
        /// 获得所有配置
        /// </summary>
        /// <returns></returns>
        public string[] GetConfig()
        {
            return pbxCommon.GetConfig();
        }

        /// <summary>
        /// 清除所有窗体配置信息
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)pbxCommon).Dispose();
        }

        #endregion

        #region 私有函数
        /// <summary>
        /// Keeps the relay handler attached only once, so repeated InitialPBX calls do not raise
        /// each bill more than once.
        /// </summary>
        private int bindCount = 0;

        /// <summary>
        /// 初始化程控设备为自定格式
        /// </summary>
        /// <param name="para"></param>
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            // Copied first, so the wrapped object already holds these values when its own
            // InitialPBX runs.
            pbxCommon.ID = this.ID;
            pbxCommon.CurrentBrand = this.CurrentBrand;
            pbxCommon.CurrentModel = this.CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);
            //绑定
            if (this.bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += new Action<TELSALIA.BillCommon.Models.DataModel.StandardBill>(pbxCommon_GenerateStandardBillEvent);
                bindCount++;
            }
            // Always returns 0, whatever the wrapped initialisation did.
            return 0;
        }

        /// <summary>
        /// 通知上层处理标准话单方法
        /// </summary>
        /// <param name="obj"></param>
        void pbxCommon_GenerateStandardBillEvent(TELSALIA.BillCommon.Models.DataModel.StandardBill obj)
        {
            // With no subscriber, the bill is dropped without being stamped.
            if (GenerateStandardBillEvent != null)
            {
                //这里继续设置，必须的参数
                obj.Brand = this.CurrentBrand;
                // Overwrites any brand, model or ID the wrapped processor set.
                obj.Model = this.CurrentModel;
                obj.PbxId = this.ID;
                //上层处理方法
                this.GenerateStandardBillEvent(obj);
            }
        }
        #endregion

    }
}
