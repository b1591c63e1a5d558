/*
 * Converts batches of JSON call-detail records into pipe-delimited text lines, appends each line
 * to a daily log file, and passes it to an inner PBXEdit object. Panel, configuration and disposal
 * calls go straight through to that inner object. InitialPBX must run before records arrive: it
 * copies ID, brand and model down and subscribes once to the inner bill event. Each bill the inner
 * object raises is stamped with this instance's brand, model and ID and raised again through
 * GenerateStandardBillEvent. YealinkCdr holds one deserialized record, with every field as text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TELSALIA.BillCommon.Models.DataModel;
using Newtonsoft.Json;
using PBXCommon;
using PBXInterface;

namespace PBXYealink
{
    /// <summary>
    /// Wraps a PBXEdit and adds the record conversion step; most members either delegate to that
    /// object or decorate what it returns.
    /// </summary>
    public class Yealink : IPBX, IDisposable
    {
        /// <summary>
        /// 总机商
        /// </summary>
        public string Brand
        {
            get
            {
                return "亿联";
            }
        }

        /// <summary>
        /// 型号集合
        /// </summary>
        public List<string> Model
        {
            get
            {
                // A new list is built on every read, so a caller that changes the returned list
                // does not change what later reads return.
                return new List<string>()
                {
                    "UME",
                };
            }
        }

        /// <summary>
        /// Copied into the inner object during InitialPBX and written onto every forwarded bill as
        /// PbxId.
        /// </summary>
        public int ID
        {
            get;
            set;
        }

        /// <summary>
        /// Copied into the inner object during InitialPBX and written onto every forwarded bill as
        /// Brand.
        /// </summary>
        public string CurrentBrand
        {
            get;
            set;
        }

        /// <summary>
        /// Copied into the inner object during InitialPBX and written onto every forwarded bill as
        /// Model.
        /// </summary>
        public string CurrentModel
        {
            get;
            set;
        }

        /// <summary>
        /// 向总机发送uac命令事件
        /// </summary>
        public event Action<string> SendToPBXEvent;

        /// <summary>
        /// 用于向界面传递标准话单数据
        /// </summary>
        public event Action<StandardBill> GenerateStandardBillEvent;

        /// <summary>
        /// 合并通话记录处理类
        /// </summary>
        private IPBX pbxCommon = new PBXEdit();

        /// <summary>
        /// 绑定计数
        /// </summary>
        private int bindCount = 0;

        /// <summary>
        /// 对原始话单进行处理
        /// </summary>
        /// <param name="originRecord">原始话单</param>
        public void ProcessOriginRecord(string originRecord)
        {
            // One try covers the whole batch, so an exception on any record stops the records
            // after it, while lines already handed on stay handed on.
            try
            {
                // An empty string is skipped. A null string throws here, and the catch below
                // traces it.
                if (originRecord.Length > 0)
                {
                    // Each occurrence of the marker sequence becomes a CRLF line break before
                    // parsing; the rest of the text is left as it is.
                    originRecord = originRecord.Replace("   @#@&", "\r\n");
                    // The input must be a JSON array of records; a literal JSON null gives a null
                    // list, and the foreach then throws and is traced below.
                    List<YealinkCdr> record = JsonConvert.DeserializeObject<List<YealinkCdr>>(originRecord);
                    foreach (var yealink in record)
                    {
                        //处理原始话单
                        StringBuilder convertRecord = new StringBuilder();

                        // One variable is shared by all three timestamp fields; each TryParse
                        // overwrites it, so no value carries over from one field to the next.
                        double timestamp = 0;
                        //标准的时间,yyyy-MM-dd HH:mm:ss,最小的单位为秒
                        if (double.TryParse(yealink.answerTimeStamp, out timestamp) && timestamp != 0)       // 接通时间
                        {
                            // The millisecond timestamp becomes a local time with second
                            // precision; text that does not parse, or a zero, falls to the else
                            // branch.
                            convertRecord.AppendFormat("{0}|", ConvertIntDateTime(timestamp).ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        else
                        {
                            // An empty field still ends with a separator, so every line has the
                            // same 59 pipe-terminated columns, including a trailing pipe.
                            convertRecord.Append("|");
                        }
                        // A null field formats as empty text, so absent JSON properties give empty
                        // columns. Columns follow the order of the field list in the region below.
                        convertRecord.AppendFormat("{0}|", yealink.billsec);
                        convertRecord.AppendFormat("{0}|", yealink.callId);
                        convertRecord.AppendFormat("{0}|", yealink.callResult);
                        convertRecord.AppendFormat("{0}|", yealink.callType);
                        convertRecord.AppendFormat("{0}|", yealink.calledChangeNo);
                        convertRecord.AppendFormat("{0}|", yealink.calleeDisplayName);
                        convertRecord.AppendFormat("{0}|", yealink.calleeGroupId);
                        convertRecord.AppendFormat("{0}|", yealink.calleeGroupName);
                        convertRecord.AppendFormat("{0}|", yealink.calleeGroupPath);
                        convertRecord.AppendFormat("{0}|", yealink.calleeIp);
                        convertRecord.AppendFormat("{0}|", yealink.calleeNamePinyinForSearch);
                        convertRecord.AppendFormat("{0}|", yealink.calleeNumber);
                        convertRecord.AppendFormat("{0}|", yealink.calleeNumberType);
                        convertRecord.AppendFormat("{0}|", yealink.calleePartyId);
                        convertRecord.AppendFormat("{0}|", yealink.calleeSubjId);
                        convertRecord.AppendFormat("{0}|", yealink.calleeType);
                        convertRecord.AppendFormat("{0}|", yealink.calleeUserAgent);
                        convertRecord.AppendFormat("{0}|", yealink.callerChangeNo);
                        convertRecord.AppendFormat("{0}|", yealink.callerDisplayName);
                        convertRecord.AppendFormat("{0}|", yealink.callerGroupId);
                        convertRecord.AppendFormat("{0}|", yealink.callerGroupName);
                        convertRecord.AppendFormat("{0}|", yealink.callerGroupPath);
                        convertRecord.AppendFormat("{0}|", yealink.callerIp);
                        convertRecord.AppendFormat("{0}|", yealink.callerNamePinyinForSearch);
                        convertRecord.AppendFormat("{0}|", yealink.callerNumber);
                        convertRecord.AppendFormat("{0}|", yealink.callerNumberType);
                        convertRecord.AppendFormat("{0}|", yealink.callerPartyId);
                        convertRecord.AppendFormat("{0}|", yealink.callerSubjId);
                        convertRecord.AppendFormat("{0}|", yealink.callerType);
                        convertRecord.AppendFormat("{0}|", yealink.callerUserAgent);
                        convertRecord.AppendFormat("{0}|", yealink.dId);
                        convertRecord.AppendFormat("{0}|", yealink.dOd);
                        convertRecord.AppendFormat("{0}|", yealink.dStrunk);
                        convertRecord.AppendFormat("{0}|", yealink.duration);
                        //结束时间
                        if (double.TryParse(yealink.endTimeStamp, out timestamp) && timestamp != 0)
                        {
                            // Same conversion as the answer time: a zero or unparseable end time
                            // leaves an empty column.
                            convertRecord.AppendFormat("{0}|", ConvertIntDateTime(timestamp).ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        else
                        {
                            convertRecord.Append("|");
                        }
                        convertRecord.AppendFormat("{0}|", yealink.hasRecord);
                        convertRecord.AppendFormat("{0}|", yealink.hasVoicemail);
                        convertRecord.AppendFormat("{0}|", yealink.historyId);
                        convertRecord.AppendFormat("{0}|", yealink.id);
                        convertRecord.AppendFormat("{0}|", yealink.mediaType);
                        convertRecord.AppendFormat("{0}|", yealink.pinCode);
                        convertRecord.AppendFormat("{0}|", yealink.reason);
                        convertRecord.AppendFormat("{0}|", yealink.recordFileId);
                        convertRecord.AppendFormat("{0}|", yealink.relationDelegateOperateType);
                        convertRecord.AppendFormat("{0}|", yealink.relationDelegatorName);
                        convertRecord.AppendFormat("{0}|", yealink.relationDelegatorNo);
                        convertRecord.AppendFormat("{0}|", yealink.relationDelegatorSubjId);
                        convertRecord.AppendFormat("{0}|", yealink.relationId);
                        convertRecord.AppendFormat("{0}|", yealink.relationName);
                        convertRecord.AppendFormat("{0}|", yealink.relationNo);
                        convertRecord.AppendFormat("{0}|", yealink.relationSubjId);
                        convertRecord.AppendFormat("{0}|", yealink.relationType);
                        convertRecord.AppendFormat("{0}|", yealink.routeRules);
                        convertRecord.AppendFormat("{0}|", yealink.srcTrunk);
                        // The local-time text is copied as received, while the start timestamp
                        // after it is converted from milliseconds.
                        convertRecord.AppendFormat("{0}|", yealink.startTime);
                        //开始时间戳
                        if (double.TryParse(yealink.startTimeStamp, out timestamp) && timestamp != 0)
                        {
                            convertRecord.AppendFormat("{0}|", ConvertIntDateTime(timestamp).ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        else
                        {
                            convertRecord.Append("|");
                        }
                        convertRecord.AppendFormat("{0}|", yealink.uptime);
                        convertRecord.AppendFormat("{0}|", yealink.uuid);

                        // The line is logged before it is processed. It stays in the daily file
                        // even if processing then throws and the exception is caught below.
                        LogWriteFunc(convertRecord.ToString());
                        // The inner object receives this exact column order, so adding, removing
                        // or reordering any Append above shifts every later column it reads.
                        pbxCommon.ProcessOriginRecord(convertRecord.ToString());

                        #region 原始话单对应格式
                        //answerTimestamp	Long	通话接通时间戳
                        //billsec	Integer	计费时长(秒，振铃时不计时)
                        //callId	Long	呼叫编号
                        //callResult	String	呼叫结果 @CallResultEnum
                        //callType	String	呼叫类型 @CallTypeEnum
                        //calledChangeNo	String	修改后的被叫号码，格式为”userpart@host”
                        //calleeDisplayName	String	被叫显示名
                        //calleeGroupId	String	被叫号码所属组ID
                        //calleeGroupName	String	被叫号码所属组名称
                        //calleeGroupPath	String	被叫组结构全路径
                        //calleeIp	String	被叫设备IP地址
                        //calleeNamePinyinForSearch	String	被叫显示名拼音（用于检索）
                        //calleeNumber	String	被叫号码
                        //calleeNumberType	String	被叫号码类型 @NumberTypeEnum
                        //calleePartyId	String	被叫当事人ID（用户ID，AGENT类型时可以不填）
                        //calleeSubjId	String	被叫当事类型（USER|AGENT）
                        //calleeType	String	被叫端类型
                        //calleeUserAgent	String	被叫设备厂家名称
                        //callerChangeNo	String	修改后的主叫号码
                        //callerDisplayName	String	主叫显示名
                        //callerGroupId	String	主叫号码所属组ID
                        //callerGroupName	String	主叫号码所属组名称
                        //callerGroupPath	String	主叫组结构全路径
                        //callerIp	String	主叫终端设备IP地址
                        //callerNamePinyinForSearch	String	主叫显示名拼音（用于检索）
                        //callerNumber	String	主叫号码
                        //callerNumberType	String	主叫号码类型 @NumberTypeEnum
                        //callerPartyId	String	主叫当事人ID（用户ID，AGENT类型时可以不填）
                        //callerSubjId	String	主叫当事类型（USER|AGENT）
                        //callerType	String	主叫端类型
                        //callerUserAgent	String	主叫设备厂家名称
                        //dId	String	来电号码(真实的外网来电号码)
                        //dOd	String	外呼号码(真实的外网外呼号码)
                        //dStrunk	String	入/出中继id
                        //endTimestamp	Long	通话结束时间戳
                        //hasRecord	Boolean	是否有录音
                        //hasVoicemail	Boolean	是否是通过留言接听，目前只有http api模式下才获取到真实值，cdr会填无效值
                        //historyId	String	呼叫记录id
                        //id	Long	id
                        //mediaType	String	媒体类型 @MediaTypeEnum
                        //pinCode	String	呼出工号，视频中选择的
                        //reason	String	呼叫挂断原因 @ReasonEnum
                        //recordFileId	String	电话录音id
                        //relationDelegateOperateType	String	关联关系功能类型 @RelationDelegateOperateTypeEnum
                        //relationDelegatorName	String	代接/指定接通人名称
                        //relationDelegatorNo	String	代接/指定接通人号码
                        //relationDelegatorSubjId	String	代接/指定接通当事人ID
                        //relationId	String	关联关系ID 
                        //relationName	String	呼出显示名/呼入号码名字
                        //relationNo	String	呼出/呼入号码
                        //relationSubjId	String	呼出显示号码/呼入当事人ID
                        //relationType	String	关联关系类型 @RelationTypeEnum
                        //routeRules	String	路由id
                        //srcTrunk	String	原呼叫的中继通道id
                        //startTime	String	通话开始时间（本地时间）
                        //startTimestamp	Long	通话开始时间戳
                        //uptime	String	数据更新时间（本地时间）
                        //uuid	String	呼叫uuid
                        #endregion
                    }

                }
            }
            catch (Exception ex)
            {
                // The trace holds the whole input batch, not only the record that failed, so the
                // failing record has to be found within it.
                Trace.TraceError("{0}{1}{2}", ex, Environment.NewLine, originRecord);
            }
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="str">日志字符</param>
        public static void LogWriteFunc(string str)
        {
            // Debug.WriteLine is compiled in only for builds that define DEBUG; the file write
            // after it happens in every build.
            Debug.WriteLine(str);
            // The folder is checked, and created if needed, on every call.
            string filePath = GetFilePath();
            // The date comes from the clock at write time, not from the call, so a batch that
            // crosses midnight is split across two files.
            string fileName = string.Format("亿联-UME转换后话单{0}.txt", DateTime.Now.ToString("yyyy-MM-dd"));
            Write(filePath, fileName, str);
        }

        /// <summary>
        /// 获取文件路径
        /// </summary>
        /// <returns>文件路径</returns>
        public static string GetFilePath()
        {
            string filePath = string.Empty;
            // The literal backslash makes a nested folder on Windows paths, under the
            // application's base directory.
            filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log\\亿联_UME");
            DirectoryInfo folder = new DirectoryInfo(filePath);
            // DirectoryInfo.Create also creates any missing parent folders; it does nothing if the
            // folder already exists.
            if (!folder.Exists)
            {
                folder.Create();
            }

            return filePath;
        }

        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="filePath">文件存放路径</param>
        /// <param name="fileName">文件名称</param>
        /// <param name="str">写入字符串</param>
        public static void Write(string filePath, string fileName, string str)
        {
            // Opened in append mode, so the file is created if it is absent and extended
            // otherwise; each call opens and closes the file for a single line.
            StreamWriter writer = new StreamWriter(filePath + "\\" + fileName, true);
            writer.WriteLine(str);
            writer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// Formats seconds as HH:mm:ss with zero padding. For example, 3725 gives 3725/3600 = 1,
        /// then 125 seconds remain, 125/60 = 2 and 125%60 = 5, so the result is "01:02:05". Hours
        /// are not wrapped at 24, and values of 100 or more print with three or more digits.
        /// </summary>
        private string GetTime(int Second)
        {
            string h = Second / 3600 >= 10 ? (Second / 3600).ToString() : "0" + (Second / 3600).ToString();
            int i = Second % 3600;
            string f = i / 60 >= 10 ? (i / 60).ToString() : "0" + (i / 60).ToString();
            string s = i % 60 >= 10 ? (i % 60).ToString() : "0" + (i % 60).ToString();
            return h + ":" + f + ":" + s;
        }

        /// <summary>
        /// Unix毫秒时间戳转为本地时间
        /// </summary>
        /// <param name="d">毫秒时间戳</param>
        /// <returns>本地时间</returns>
        public static DateTime ConvertIntDateTime(double d)
        {
            // The epoch value has Kind Unspecified, which ToLocalTime treats as UTC. For example,
            // 90000 ms becomes one and a half minutes past the epoch in UTC, then shifts into the
            // machine's local zone.
            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            time = time.AddMilliseconds(d).ToLocalTime();
            return time;
        }

        /// <summary>
        /// 当前面板
        /// </summary>
        public Panel CurrentPanel
        {
            // The property reads from the inner object each time, so it reflects whatever panel
            // that object currently holds.
            get { return pbxCommon.CurrentPanel; }
        }

        /// <summary>
        /// 参数信息
        /// </summary>
        /// <returns>参数</returns>
        public string[] GetConfig()
        {
            // Returns the inner object's configuration unchanged.
            return pbxCommon.GetConfig();
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)pbxCommon).Dispose();
        }

        /// <summary>
        /// 初始化通讯服务器
        /// </summary>
        /// <param name="para">参数</param>
        /// <param name="CommonPbxParam">服务端配置</param>
        /// <returns>返回值</returns>
        public int InitialPBX(string para, Commonpbxparam CommonPbxParam)
        {
            // The identity values are set before the inner InitialPBX call, so they are already in
            // place while it runs.
            pbxCommon.ID = ID;
            pbxCommon.CurrentBrand = CurrentBrand;
            pbxCommon.CurrentModel = CurrentModel;
            // The inner result is not passed on; this method returns 0 whatever the inner call
            // reports.
            pbxCommon.InitialPBX(para, CommonPbxParam);
            // The counter lets repeated InitialPBX calls subscribe the handler only once, so each
            // inner bill is forwarded a single time.
            if (bindCount == 0)
            {
                pbxCommon.GenerateStandardBillEvent += pbxCommon_GenerateStandardBillEvent;
                bindCount++;
            }
            return 0;
        }

        private void pbxCommon_GenerateStandardBillEvent(StandardBill obj)
        {
            // When nothing is subscribed, the bill is left unstamped and goes no further.
            if (GenerateStandardBillEvent != null)
            {
                // Brand, model and ID are read when the bill arrives, so values set after
                // InitialPBX still appear, and any values the inner object set are overwritten.
                obj.Brand = CurrentBrand;
                obj.Model = CurrentModel;
                obj.PbxId = ID;
                GenerateStandardBillEvent(obj);
            }
        }
    }

    /// <summary>
    /// 亿联原始话单数据
    /// </summary>
    public class YealinkCdr
    {
        /// <summary>
        /// Json.NET matches property names case-insensitively when there is no exact match, so a
        /// JSON key written as answerTimestamp fills this field. Numeric JSON values arrive here as
        /// text.
        /// </summary>
        public string answerTimeStamp;
        public string billsec;
        public string callId;
        public string callResult;
        public string callType;
        public string calledChangeNo;
        public string calleeDisplayName;

        public string calleeGroupId;

        public string calleeGroupName;

        public string calleeGroupPath;

        public string calleeIp;

        public string calleeNamePinyinForSearch;

        public string calleeNumber;

        public string calleeNumberType;

        public string calleePartyId;

        public string calleeSubjId;

        public string calleeType;

        public string calleeUserAgent;

        public string callerChangeNo;

        public string callerDisplayName;

        public string callerGroupId;

        public string callerGroupName;

        public string callerGroupPath;

        public string callerIp;

        public string callerNamePinyinForSearch;

        public string callerNumber;

        public string callerNumberType;

        public string callerPartyId;

        public string callerSubjId;

        public string callerType;

        public string callerUserAgent;

        public string dId;

        public string dOd;

        public string dStrunk;

        public string duration;

        /// <summary>
        /// Millisecond text; ProcessOriginRecord parses it with double.TryParse and leaves the
        /// column empty on failure or zero.
        /// </summary>
        public string endTimeStamp;

        public string hasRecord;

        public string hasVoicemail;

        public string historyId;

        public string id;

        public string mediaType;

        public string pinCode;

        public string reason;

        public string recordFileId;

        public string relationDelegateOperateType;

        public string relationDelegatorName;

        public string relationDelegatorNo;

        public string relationDelegatorSubjId;

        public string relationId;

        public string relationName;

        public string relationNo;

        public string relationSubjId;

        public string relationType;

        public string routeRules;

        public string srcTrunk;

        /// <summary>
        /// Local time text kept exactly as received; it is not parsed anywhere in
        /// ProcessOriginRecord.
        /// </summary>
        public string startTime;

        /// <summary>
        /// Millisecond text converted in the same way as the answer and end timestamps.
        /// </summary>
        public string startTimeStamp;

        /// <summary>
        /// Copied into the line as received, without any time conversion.
        /// </summary>
        public string uptime;

        public string uuid;
    }
}
