/*
 * Adapts a shared PBX bill processor to the Unify brand by forwarding configuration, the settings
 * panel and raw call-record batches to an inner PBXCommon.PBXEdit instance. Bills are relayed to
 * subscribers only after InitialPBX has run, because that is where ID, brand and model are copied
 * into the inner processor and its bill event is hooked. Raw batches are split into records, and
 * each record is handed to the inner processor and then appended to a daily log file. Bills raised
 * by the inner processor are stamped with this instance's brand, model and ID before they reach
 * subscribers.
 */
#pragma warning disable 1591

using System;
using System.IO;

namespace PBXUnify
{
    public class Unify : PBXInterface.IPBX, System.IDisposable
    {
        #region IPBX 成员
        private System.Action<string> myEvent;
        private System.Action<TELSALIA.BillCommon.Models.DataModel.StandardBill> myEvent1;

        public string Brand
        {
            get
            {
                return "Unify";
            }
        }

        /// <summary>
        /// Builds a new list on each read, so changes a caller makes to the returned list do not
        /// persist.
        /// </summary>
        public System.Collections.Generic.List<string> Model
        {
            get 
            {
                System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
                list.Add("OSV");
                return list;
            }
        }

        private int id;
        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        private string currentBrand;
        public string CurrentBrand
        {
            get
            {
                return currentBrand;
            }
            set
            {
                currentBrand = value;
            }
        }

        private string currentModel;
        public string CurrentModel
        {
            get
            {
                return currentModel;
            }
            set
            {
                currentModel = value;
            }
        }
        private PBXInterface.IPBX pbxCommon = new PBXCommon.PBXEdit();
        public event Action<string> SendToPBXEvent
        {
            add { this.myEvent += value; }
            remove { this.myEvent -= value; }
        }

        public event Action<TELSALIA.BillCommon.Models.DataModel.StandardBill> GenerateStandardBillEvent
        {
            add { this.myEvent1 += value; }
            remove { this.myEvent1 -= value; }
        }

        public void ProcessOriginRecord(string originRecord)
        {
            // A null batch is swallowed. A record that fails is reported through Trace and the rest
            // of the batch goes on.
            // Items already handed to the converter stay handed over.
            try
            {
                // Both "@#@&" and "‖" act as record separators. Consecutive or trailing separators
                // yield empty strings, and these are passed to the converter like any other
                // record.
                originRecord = originRecord.Replace("@#@&", "‖");
                foreach (var item in originRecord.Split('‖'))
                {
                    try
                    {
                        pbxCommon.ProcessOriginRecord(item);
                        // Runs only after the converter returns without throwing.
                        LogWriteFunc("转换后话单", item, "Unify_OSV");
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.TraceError("{0}{1}{2}", ex, Environment.NewLine, item);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Writes to the debug output and also appends to Log\pathName\name plus the current date
        /// in yyyy-MM-dd form and .txt, so each name gets one file per day.
        /// </summary>
        public static void LogWriteFunc(string name, string str, string pathName)
        {
            System.Diagnostics.Debug.WriteLine(str);
            string path = GetFilePath(pathName);
            string fileStr = string.Format("{0}{1}.txt", name, DateTime.Now.ToString("yyyy-MM-dd"));
            Write(path, fileStr, str);
        }
        public static string GetFilePath(string pathName)
        {
            string filepath = string.Empty;
            // The path is relative to the application base directory and uses backslash
            // separators. DirectoryInfo.Create also creates any missing parent folders.
            filepath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format(@"Log\{0}", pathName));
            DirectoryInfo dirInfo = new DirectoryInfo(filepath);
            if (!dirInfo.Exists)
            {
                dirInfo.Create();
            }
            return filepath;
        }
        public static void Write(string filePath, string fileName, string str)
        {
            // The true argument opens the file in append mode and creates it if it is absent.
            using (StreamWriter sw = new StreamWriter(filePath + "\\" + fileName, true))
            {
                sw.WriteLine(str);
                sw.Close();
                sw.Dispose();
            }
        }
        /// <summary>
        /// Counts hook-ups of the inner bill event, so repeated InitialPBX calls subscribe the
        /// handler only once and each bill is not relayed twice.
        /// </summary>
        int bindCount = 0;
        private void pbxCommon_GenerateStandardBillEvent(TELSALIA.BillCommon.Models.DataModel.StandardBill obj)
        {
            // With no subscribers, the bill is left unstamped and dropped.
            if (myEvent1 != null)
            {
                obj.Brand = CurrentBrand;
                obj.Model = CurrentModel;
                obj.PbxId = ID;
                myEvent1(obj);
            }
        }
        /// <summary>
        /// Formats a count of seconds as zero-padded HH:MM:SS; for example, 3725 gives 01:02:05.
        /// Hours are not wrapped, so 90000 gives 25:00:00.
        /// </summary>
        private string GetTime(int Second)
        {
            string hour = Second / 3600 >= 10 ? (Second / 3600).ToString() : "0" + (Second / 3600).ToString();
            int tmpSecond = Second % 3600;
            string minute = tmpSecond / 60 >= 10 ? (tmpSecond / 60).ToString() : "0" + (tmpSecond / 60).ToString();
            string second = tmpSecond % 60 >= 10 ? (tmpSecond % 60).ToString() : "0" + (tmpSecond % 60).ToString();

            return hour + ":" + minute + ":" + second;
        }

        public System.Windows.Forms.Panel CurrentPanel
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
            ((System.IDisposable)pbxCommon).Dispose();
        }

        public int InitialPBX(string para, TELSALIA.BillCommon.Models.DataModel.Commonpbxparam CommonPbxParam)
        {
            // These properties must be set on this object before the call, because they are copied
            // into the inner processor here.
            pbxCommon.ID = ID;
            pbxCommon.CurrentBrand = CurrentBrand;
            pbxCommon.CurrentModel = CurrentModel;
            pbxCommon.InitialPBX(para, CommonPbxParam);
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += pbxCommon_GenerateStandardBillEvent;
                bindCount++;
            }
            // Returns 0 regardless of what the inner InitialPBX did.
            return 0;
        }
        #endregion
    }
}

#pragma warning restore 1591
