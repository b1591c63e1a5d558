/*
 * Turns raw call records from two device models into the input format of a shared PBXEdit
 * instance, which handles configuration, the panel, disposal and bill generation.
 * ProcessOriginRecord picks a branch by CurrentModel: "MyPBX" text is cut into
 * blank-line-separated blocks, and the field values of each CDR event are joined with '|'. For "S"
 * text, each line mentioning newcdr is parsed as JSON into a CDR and rebuilt as a comma-separated
 * string. InitialPBX copies ID, brand and model to the delegate and subscribes once to its bill
 * event, which this class raises again after stamping its own identity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TELSALIA.BillCommon.Models.DataModel;
using PBXInterface;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;
using PBXCommon;

namespace PBXMyPBX
{
    public class MyPBX : IPBX
    {
        /// <summary>
        /// Counts event subscriptions so that repeated InitialPBX calls attach the handler only
        /// once; without it, each bill would be raised again once per call.
        /// </summary>
        int bindCount = 0;

        /// <summary>
        /// Every interface member not handled here is passed on to this instance.
        /// </summary>
        IPBX pbxCommon = new PBXEdit();
        /// <summary>
        /// 品牌型号
        /// </summary>
        public string Brand
        {
            get
            {
                return "朗视";
            }
        }
        public List<string> Model
        {
            get
            {
                return new List<string>{
                    "MyPBX",
                    "S"
                };
            }
        }

        public int ID
        {
            get;
            set;
        }

        public string CurrentBrand//当前品牌
        {
            get;
            set;
        }

        public string CurrentModel//当前型号
        {
            get;
            set;
        }
        /// <summary>
        /// 从话单服务器发数据给PBX
        /// </summary>
        public event Action<string> SendToPBXEvent;
        /// <summary>
        /// 处理原始话单
        /// </summary>
        /// <param name="originRecord"></param>
        public void ProcessOriginRecord(string originRecord)
        {
            try
            {
                // The comparison is case-sensitive, and any other model value drops the input
                // without notice.
                if(CurrentModel == "MyPBX")
                {
                    // The whole input is lowercased, so every value passed on is lowercase; each
                    // blank line "\r\n\r\n" becomes the single character '‖' so Split can cut the
                    // text into one block per event.
                    string[] str = originRecord.ToLower().Replace("\r\n\r\n", "‖").Split('‖');
                    foreach(string item in str)
                    {
                        // Only CDR event blocks go on; every other event block is ignored.
                        if(item.ToLower().Contains("event: cdr") || item.ToLower().Contains("event:cdr"))
                        {
                            string originStr = item.Replace("\r\n", "|");
                            StringBuilder itemRecord = new StringBuilder();
                            string[] handleStr = originStr.Split('|');
                            foreach (string rec in handleStr)
                            {
                                if (rec.Contains(":"))
                                {
                                    // Keeps the trimmed text after the first colon and skips lines
                                    // without one, so "event: cdr\r\ncallid: 12\r\nstart:
                                    // 10:20:30" becomes "cdr|12|10:20:30|", with the inner colons
                                    // of the value kept.
                                    itemRecord.AppendFormat("{0}|", rec.Substring(rec.IndexOf(':') + 1, rec.Length - (rec.IndexOf(':') + 1)).Trim());
                                }
                            }
                            pbxCommon.ProcessOriginRecord(itemRecord.ToString());
                        }
                    }
                }
                else if(CurrentModel == "S")
                {
                    // In this model each line holds one JSON object.
                    string[] str = originRecord.Split(new string[]{ "\r\n"}, StringSplitOptions.None);
                    foreach(string item in str)
                    {
                        if(item.ToLower().Contains("newcdr"))
                        {                            
                            // A line that fails to parse is skipped here without stopping the
                            // lines after it.
                            try
                            {
                                CDR cdr = JsonConvert.DeserializeObject<CDR>(item);
                                if (cdr != null)
                                {
                                    // Twelve fields in fixed order, each followed by a comma, so
                                    // the string always ends with a trailing comma; null
                                    // properties come out empty.
                                    string strtest = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},", cdr.action, cdr.callid, cdr.timestart, cdr.callfrom, cdr.callto, cdr.callduraction, cdr.talkduraction, cdr.srctrunkname, cdr.dstrunkname, cdr.status, cdr.type, cdr.pincode);
                                    // The check is case-sensitive and covers the whole line; when
                                    // it matches, "Inbound" becomes "Outbound" and everything from
                                    // the first '(' through the first ')' is cut, so "a,b(c)d,"
                                    // becomes "a,bd,".
                                    if (strtest.Contains("from"))
                                    {
                                        strtest = strtest.Replace("Inbound", "Outbound");
                                        strtest = strtest.Substring(0, strtest.IndexOf('(')) + strtest.Substring(strtest.IndexOf(')') + 1);
                                    }
                                    // Goes to a daily file under Log\朗视_S.
                                    LogWriteFunc("处理后话单", strtest, "朗视_S");
                                    pbxCommon.ProcessOriginRecord(strtest);
                                }
                            }
                            catch
                            {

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
        /// Static, so every MyPBX instance shares one lock and lines written at the same moment do
        /// not mix in a shared file.
        /// </summary>
        private static readonly object locker = new object();
        /// <summary>
        /// 写日志函数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="str"></param>
        /// <param name="pathName"></param>
        public void LogWriteFunc(string name, string str, string pathName)
        {
            lock (locker)
            {
                try
                {
                    Debug.WriteLine(str);
                    string filePath = GetFilePath(pathName);
                    // Adding the date to the name starts a new file each day.
                    string fileName = string.Format("{0}{1}.txt", name, DateTime.Now.ToString("yyyy-MM-dd"));
                    Write(filePath, fileName, str);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// 获取文件路径
        /// </summary>
        /// <param name="pathName">标签</param>
        public string GetFilePath(string pathName)
        {
            try
            {
                string result = string.Empty;
                // The folder sits under Log in the application base directory and is created on
                // first use.
                result = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, string.Format(@"Log\{0}", pathName));
                DirectoryInfo theFolder = new DirectoryInfo(result);
                if (!theFolder.Exists)
                {
                    theFolder.Create();
                }
                return result;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <param name="str"></param>
        public void Write(string filePath, string fileName, string str)
        {
            try
            {
                // Opened in append mode; each entry is one line starting with the time of day.
                using (StreamWriter sw = new StreamWriter(filePath + "\\" + fileName, true))
                {
                    sw.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "  " + str);
                    sw.Close();
                    sw.Dispose();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 当前使用的panel
        /// </summary>
        public Panel CurrentPanel
        {
            get { return pbxCommon.CurrentPanel; }
        }
        /// <summary>
        /// 获取配置
        /// </summary>
        public string[] GetConfig()
        {
            return pbxCommon.GetConfig();
        }

        /// <summary>
        /// 话务分析模块生成一条通话记录之后触发该事件
        /// </summary>
        public event Action<StandardBill> GenerateStandardBillEvent;
        /// <summary>
        /// 资源释放
        /// </summary>
        public void Dispose()
        {
            pbxCommon.Dispose();
        }
        /// <summary>
        /// 初始化pbx信息
        /// </summary>
        /// <param name="para"></param>
        public int InitialPBX(string para,Commonpbxparam CommonPbxParam)
        {
            // Identity is copied before the delegate's own initialization, so that code already
            // sees this brand, model and ID.
            pbxCommon.ID = ID;
            pbxCommon.CurrentBrand = CurrentBrand;
            pbxCommon.CurrentModel = CurrentModel;
            pbxCommon.InitialPBX(para,CommonPbxParam);
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += pbxCommon_GenerateStandardBillEvent;
                bindCount++;
            }
            // Always returns 0, whatever the delegate reports.
            return 0;
        }

        private static string uPCallNumber;

        /// <summary>
        /// Overwrites brand, model and PBX id with this wrapper's values before raising the event;
        /// with no subscriber the bill is left untouched.
        /// </summary>
        void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            if (GenerateStandardBillEvent != null)
            {
                obj.Brand = CurrentBrand;
                obj.Model = CurrentModel;
                obj.PbxId = ID;
                GenerateStandardBillEvent(obj);
            }
        }
    }
}
