/*
 * Watches a directory tree for changed files and reads each changed file as a run of fixed-length
 * binary records, turning every record into a comma-separated line of decimal numbers that is
 * raised through GetNewRecordEvent. The constructor fixes the record length and a comma-separated
 * format of bit fields, and StartWatch registers the watched file in an XML progress file before
 * turning events on. The Changed handler looks up that file's saved creation time, name and byte
 * offset, then resumes or restarts reading and writes the new offset back. ProcessOriginRecord
 * cuts each record into bit strings by the formats and renders the fields, with GetStartDigits and
 * GetLength parsing the numbers inside format tokens. Many errors are passed to ExceptionEvent or
 * NonIOExceptionEvent instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace BinaryFileDLL
{
    public class BinaryFileWatcher : FileSystemWatcher
    {
        /// <summary>
        /// fs and br carry the open file from the open loop to the read loop of the Changed
        /// handler, and both are closed at the end of each pass.
        /// </summary>
        FileStream fs;
        BinaryReader br;
        /// <summary>
        /// Buffer reused for every record and sized from the constructor's billLen. BillLen must
        /// not exceed its length, or br.Read with BillLen as the count throws.
        /// </summary>
        byte[] originRecord;
        string formatString = string.Empty;
        //记录字节流文件中数据格式的数组
        string[] formats;
        //是否已经打开文件
        private bool isOpen = false;
        //存储数据格式的集合，需要切割的结果也会保存在此集合中
        List<string> listFormats = new List<string>();
        //存储原始数据按照格式转换的中间值
        List<string> convertRecords = new List<string>();
        //保存原始数据的指针，从文件头开始为0
        int curIndex = 0;
        /// <summary>
        /// 指定字节的长度
        /// </summary>
        public int BillLen { get; set; }
        /// <summary>
        /// 指定要使用的字节格式
        /// </summary>
        public string FormatString
        {
            get { return formatString; }
            // Upper-casing lets format letters such as w, a, e, s, c and r be written in either
            // case. A null value throws here.
            set { formatString = value.ToUpper(); }
        }
        /// <summary>
        /// 指定要使用的字符编码
        /// </summary>
        public Encoding FileStreamEncoding { get; set; }
        //成功处理一条新记录的事件
        public event Action<string> GetNewRecordEvent;
        //读取过程中IO异常的事件
        public event Action<Exception> ExceptionEvent;
        //处理一条新记录过程中产生的事件
        public event Action<Exception> NonIOExceptionEvent;
        //基准文件的路径
        public string _configFile = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "BinaryFileDLL.dll.config";

        //存放接收的IP，用竖线隔开
        List<string> listIP = new List<string>();
        //监视文件是否创建或其他变动
        public BinaryFileWatcher(string file, NotifyFilters filters, int billLen, string formatstring)
            : base(file)
        {
            // Changes in subdirectories also reach the handler. Only the ReceiveIP list and the
            // path keys in the progress file narrow which files are read.
            this.IncludeSubdirectories = true;
            //订阅文件变动的事件
            this.NotifyFilter = filters;
            // All reading starts from Changed. NotifyFilter decides which kinds of change raise
            // it, and Created and Renamed are not subscribed.
            this.Changed += new FileSystemEventHandler(BinaryFileWatcher_Changed);
            //默认编码为UTF8
            FileStreamEncoding = Encoding.UTF8;
            //初始化
            BillLen = billLen;
            originRecord = new byte[billLen];
            FormatString = formatstring;
            // listFormats keeps only the tokens without S, in order, so its index i lines up with
            // the i-th entry that ProcessOriginRecord adds to convertRecords. Example: "4,8S,8W3"
            // gives listFormats ["4","8W3"].
            formats = FormatString.Split(',');
            foreach (string str in formats)
            {
                if (str.Contains("S"))
                {
                    continue;
                }
                listFormats.Add(str);
            }
        }

        //供调用的类启动新的接收------
        public void StartWatch(string strPath)
        {
            // ReceiveIP is read from BillCommon.exe.config, not from configFile. Its '|'-separated
            // values are added to listIP on every call.
            string IPs = GetConfigValue("ReceiveIP");
            if (!string.IsNullOrEmpty(IPs))
            {
                //接收IP不为空读取IP
                foreach (string str in IPs.Split('|'))
                    listIP.Add(str);
            }

            //将新启动文件的时间点和笔数点+路径写到配置文件中
            //在节点XML中添加新监听路劲的内容，避免文件不存在时直接退出-----------------------

            XmlDocument doc = new XmlDocument();
            // A fresh document is built each time, and saving it replaces the whole progress file.
            // For that reason the branch that loads an existing file copies the old entries into
            // it first.
            doc.LoadXml("<configuration></configuration>");
            XmlNode root = doc.SelectSingleNode("configuration");
            XmlElement time = doc.CreateElement("time");
            XmlElement index = doc.CreateElement("index");
            XmlElement path = doc.CreateElement("path");

            if (strPath != "")
            {
                string[] newStr = strPath.Split('\\');
                // Each entry has the form "path|value", and entries are joined with '‖'. For
                // C:\in\a.dat the index entry starts as C:\in\a.dat|0.
                string contStr = strPath + "|";

                if (!File.Exists(configFile))
                {
                    // A fixed start time is stored. The handler compares it as text with the
                    // file's CreationTime, and when they differ it takes the new-file path and
                    // reads from byte 0.
                    time.InnerText = contStr + "1989-05-07 00:00:00";
                    index.InnerText = contStr + "0";
                    path.InnerText = contStr + "";
                    root.AppendChild(time);
                    root.AppendChild(index);
                    root.AppendChild(path);
                    try
                    {
                        // The document is saved only when the last backslash-separated part of
                        // strPath contains a dot, that is, when it names a file. For a directory
                        // path the progress file is left as it is. Save errors go to
                        // ExceptionEvent.
                        if (strPath.Split('\\')[strPath.Split('\\').Length - 1].Contains("."))
                        {
                            doc.Save(configFile);
                        }
                    }
                    catch (Exception e)
                    {
                        if (ExceptionEvent != null)
                        {
                            ExceptionEvent(e);
                        }
                    }
                }
                else
                {
                    StreamReader sub = new StreamReader(configFile, Encoding.UTF8);
                    string strNew = sub.ReadToEnd();
                    sub.Close();
                    // An existing but blank progress file is treated like a missing one and
                    // overwritten with a single entry.
                    if (!(strNew.Trim().Length > 0))
                    {
                        time.InnerText = contStr + "1989-05-07 00:00:00";
                        index.InnerText = contStr + "0";
                        path.InnerText = contStr + "";
                        root.AppendChild(time);
                        root.AppendChild(index);
                        root.AppendChild(path);
                        try
                        {
                            if (strPath.Split('\\')[strPath.Split('\\').Length - 1].Contains("."))
                            {
                                doc.Save(configFile);
                            }
                        }
                        catch (Exception e)
                        {
                            if (ExceptionEvent != null)
                            {
                                ExceptionEvent(e);
                            }
                        }
                    }
                    else
                    {
                        XmlDocument doc2 = new XmlDocument();
                        doc2.XmlResolver = null;
                        // The progress file must be well-formed XML with time, index and path
                        // children. A load or lookup error here propagates out of StartWatch.
                        doc2.Load(configFile);
                        XmlElement xlmread = doc2.DocumentElement;
                        XmlNode time2 = xlmread.SelectSingleNode("time");
                        XmlNode index2 = xlmread.SelectSingleNode("index");
                        XmlNode path2 = xlmread.SelectSingleNode("path");

                        //记录配置文件的值都存储在config节点中
                        if (!time2.InnerText.Contains(contStr))
                        {
                            // This runs only when "strPath|" is absent from the time text. The new
                            // entry is appended to each of the three lists after '‖', and the
                            // document is saved. When the entry is already present nothing is
                            // written, so the saved offset is kept and reading later resumes
                            // there.
                            time.InnerText = time2.InnerText + "‖" + contStr + "1989-05-07 00:00:00";
                            index.InnerText = index2.InnerText + "‖" + contStr + "0";
                            path.InnerText = path2.InnerText + "‖" + contStr;
                            root.AppendChild(time);
                            root.AppendChild(index);
                            root.AppendChild(path);
                            try
                            {
                                if (strPath.Split('\\')[strPath.Split('\\').Length - 1].Contains("."))
                                {
                                    doc.Save(configFile);
                                }
                            }
                            catch (Exception e)
                            {
                                if (ExceptionEvent != null)
                                {
                                    ExceptionEvent(e);
                                }
                            }
                        }
                    }
                }
            }
            // Events are enabled even when strPath is empty or nothing was saved.
            EnableRaisingEvents = true;
        }

        //供调用的类停止监听------
        public void StopWatch()
        {
            EnableRaisingEvents = false;
        }

        /// <summary>
        /// 配置文件的路径
        /// </summary>
        public string configFile
        {
            get { return _configFile; }
            set { _configFile = value; }
        }

        //监听文件发生变动的委托----------------------
        private void BinaryFileWatcher_Changed(object sender,FileSystemEventArgs e)
        {
            //过滤备份文件等其他操作
            if (!File.Exists(e.FullPath))
            {
                return;
            }

            // With a ReceiveIP list, a file is read only if its full path contains at least one
            // listed string as a substring. With an empty list every existing changed file goes
            // on.
            if (listIP.Count > 0)
            {
                int b = 0;
                foreach (string str in listIP)
                {
                    if (e.FullPath.Contains(str))
                    {
                        b = 1;
                    }
                }
                //接收文件列表存在的包含文件，则过滤
                if (b == 0)
                {
                    return;
                }
            }

            FileInfo fileInfo = new FileInfo(e.FullPath);
            //文件的绝对路径
            string[] runPath = e.FullPath.Split('\\');
            string newPath = e.FullPath;
            //文件最近创建的时间
            string newTime = fileInfo.CreationTime.ToString();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            // The progress file must exist and hold time, index and path nodes. Otherwise Load or
            // the InnerText reads below throw out of the handler.
            xmlDoc.Load(configFile);
            XmlElement xlmRead = xmlDoc.DocumentElement;
            XmlNode time = xlmRead.SelectSingleNode("time");
            XmlNode index = xlmRead.SelectSingleNode("index");
            XmlNode path = xlmRead.SelectSingleNode("path");

            string strRunTime = "";
            string strRunPath = "";
            string strRunIndex = "";
            string[] timeStr = time.InnerText.Split('‖');
            string[] indexStr = index.InnerText.Split('‖');
            string[] pathStr = path.InnerText.Split('‖');

            // Each list is scanned for entries whose path part is a substring of the changed
            // file's path. If several match, the last one wins, and entries without '|' are
            // ignored.
            foreach (string stri in timeStr)
            {
                if (stri.Contains("|"))
                {
                    if (newPath.Contains(stri.Split('|')[0]))
                    {
                        strRunTime = stri.Split('|')[1];
                    }
                }
            }

            foreach (string stri in indexStr)
            {
                if (stri.Contains("|"))
                {
                    if (newPath.Contains(stri.Split('|')[0]))
                    {
                        strRunIndex = stri.Split('|')[1];
                    }
                }
            }

            foreach (string stri in pathStr)
            {
                if (stri.Contains("|"))
                {
                    if (newPath.Contains(stri.Split('|')[0]))
                    {
                        strRunPath = stri.Split('|')[1];
                    }
                }
            }

            string PathFileName = "";
            // Only the last path segment of the saved path is kept, for comparison with the
            // changed file's name.
            if (strRunPath.Length > 0)
            {
                String[] ss = strRunPath.Split('\\');
                PathFileName = ss[ss.Length - 1];
            }

            //等待文件处理结束
            while (!isOpen)
            {
                // isOpen is instance state. The loop retries until the file opens, and the flag is
                // reset only after the read loop. If it is already true on entry, the loop is
                // skipped and the fs and br fields are used as they stand.
                try
                {
                    //以读取方式打开文件，读共享方式打开或者写共享方式打开
                    fs = new FileStream(e.FullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    br = new BinaryReader(fs, FileStreamEncoding);
                    // Reading resumes only when both the creation time text and the file name
                    // equal the saved ones. Example: a saved index of 30 with BillLen 10 seeks to
                    // byte 30, the start of the fourth record. A non-numeric index makes int.Parse
                    // throw, and the catch below then ends the read.
                    if (newTime == strRunTime && PathFileName == runPath[runPath.Length - 1])
                    {
                        //如果是同一个文件，或是一个比当前记录文件创建时间更晚的文件，直接使用
                        curIndex = int.Parse(strRunIndex);
                        br.BaseStream.Seek(curIndex, SeekOrigin.Begin);
                    }
                    else
                    {
                        //是一个新文件，文件对应的节点内容都需要修改
                        strRunTime = newTime;
                        // The time and path lists are rebuilt in memory with the matching entries
                        // replaced, and they reach disk only with the final Save. Entries without
                        // '|' are dropped by the rebuild. The index list is left alone here and is
                        // rewritten from curIndex after reading.
                        StringBuilder sb = new StringBuilder();
                        foreach (string stri in timeStr)
                        {
                            if (stri.Contains("|"))
                            {
                                if (newPath.Contains(stri.Split('|')[0]))
                                {
                                    sb.AppendFormat("{0}‖", stri.Split('|')[0] + "|" + strRunTime);
                                }
                                else
                                {
                                    sb.AppendFormat("{0}‖", stri);
                                }
                            }
                        }
                        // The '‖' added after the last entry is removed. If nothing was appended,
                        // the node keeps its old text.
                        if (sb.Length > 0)
                            time.InnerText = sb.Remove(sb.ToString().LastIndexOf("‖"), 1).ToString();
                        //配置文件的值和实际接收的值必须保存一致
                        sb = new StringBuilder();
                        foreach (string stri in pathStr)
                        {
                            if (stri.Contains("|"))
                            {
                                if (newPath.Contains(stri.Split('|')[0]))
                                {
                                    sb.AppendFormat("{0}‖", stri.Split('|')[0] + "|" + e.FullPath);
                                }
                                else
                                {
                                    sb.AppendFormat("{0}‖", stri);
                                }
                            }
                        }
                        if (sb.Length > 0)
                            path.InnerText = sb.Remove(sb.ToString().LastIndexOf("‖"), 1).ToString();
                        //如果是一个新的文件，则从文件头部开始读取
                        curIndex = 0;
                    }
                    //进行到这步说明文件成功打开
                    isOpen = true;
                }
                catch (Exception ex)
                {
                    // The stream and reader are closed before a retry, so the next attempt opens a
                    // fresh handle.
                    if (br != null)
                    {
                        br.Close();
                    }
                    if (fs != null)
                    {
                        fs.Close();
                    }
                    // A file held by its writer is tried again after a pause; a file that is gone or
                    // a stored index that is not a number ends this read.
                    if (!(ex is IOException) || !File.Exists(e.FullPath))
                    {
                        if (ExceptionEvent != null)
                        {
                            ExceptionEvent(ex);
                        }
                        return;
                    }
                    // The loop pauses 100 ms between attempts and has no retry limit. It keeps
                    // waiting as long as the file exists and opening it raises IOException.
                    System.Threading.Thread.Sleep(100);
                }
            }

            //一旦打开文件，自己的销毁控制必须由自己负责，调用方无法控制，因此逻辑上未结束的导致异常的文件读写操作必须进行处理
            while (br.Read(originRecord, 0, BillLen) == BillLen)
            {
                //对每个原始数据字节块进行处理
                ProcessOriginRecord(originRecord, formats);
                //指针移动到原始数据最后
                curIndex += BillLen;
            }
            // The read loop above stops at the first read that returns fewer than BillLen bytes,
            // and curIndex advances only by whole records. Example: BillLen 10 and a 35-byte file
            // read from 0 give three records and curIndex 30, so the last 5 bytes are read again
            // from byte 30 on the next change.
            br.Close();
            fs.Close();
            // Clearing isOpen lets the next Changed event open the file again.
            isOpen = false;
            StringBuilder sb2 = new StringBuilder();
            foreach (string stri in indexStr)
            {
                if (stri.Contains("|"))
                {
                    if (newPath.Contains(stri.Split('|')[0]))
                    {
                        // Only the index entries whose path part matches are replaced with the new
                        // offset. The other entries are copied unchanged.
                        sb2.AppendFormat("{0}‖", stri.Split('|')[0] + "|" + curIndex.ToString());
                    }
                    else
                    {
                        sb2.AppendFormat("{0}‖", stri);
                    }
                }
            }
            if (sb2.Length > 0)
                index.InnerText = sb2.Remove(sb2.ToString().LastIndexOf("‖"), 1).ToString();
            // xmlDoc holds all three nodes, so this single write stores the time, path and offset
            // together.
            xmlDoc.Save(configFile);
        }
        //处理新记录
        private void ProcessOriginRecord(byte[] originRecord, string[] formats)
        {
            //Take整个字节块转化为字符表示
            StringBuilder sb = new StringBuilder();
            byte bit = 0;
            // Each byte becomes eight '0' or '1' characters, most significant bit first. Shifting
            // left by j, the cast back to byte drops the bits pushed above bit 7, so the right
            // shift by 7 leaves bit 7-j alone. Example: 0xA5 gives "10100101", so a record yields
            // BillLen*8 characters.
            for (int i = 0; i < originRecord.Length; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    bit = (byte)(originRecord[i] << j);
                    bit >>= 7;
                    sb.Append(bit);
                }
            }

            //依照数据格式分割原始数据，一一填充用List存储
            string start = string.Empty;
            string times = string.Empty;
            int starts = 0;
            int timess = 0;
            int oriStart = 0;
            string entry = string.Empty;
            foreach (string str in formats)
            {
                // Each token starts with its width in bits, and a '[' count multiplies it. Tokens
                // containing S only advance oriStart, so their bits are skipped. Example with
                // 2-byte records and "4,4S,8": bits 0-3 go to convertRecords[0], 4-7 are skipped
                // and 8-15 go to convertRecords[1]. A token without leading digits, such as "S4",
                // fails GetLength and ends the record with no event.
                start = GetStartDigits(str);
                if (!GetLength(start, out starts))
                {
                    return;
                }

                if (str.Contains("["))
                {
                    //包含重复量（即数组结构）
                    times = GetStartDigits(str.Substring(str.IndexOf("[") + 1));
                    if (!GetLength(times, out timess))
                    {
                        return;
                    }

                    // For "4[3" the slice is 12 bits. The widths together must not pass BillLen*8,
                    // or Substring throws.
                    starts *= timess;
                }

                if (!str.Contains("S"))
                {
                    entry = sb.ToString(oriStart, starts);
                    convertRecords.Add(entry);
                }
                oriStart += starts;
            }

            // This local shadows the formatString field and collects the output line for this
            // record only.
            string formatString = string.Empty;
            int bit2 = 0;
            int loopLimit = 0;
            // i indexes listFormats and convertRecords together, which works because both skip S
            // tokens in the same order. Values are parsed with Convert.ToInt32 in base 2, so a
            // field or array element can be at most 32 bits wide.
            for (int i = 0; i < listFormats.Count; i++)
            {
                //包含重复量（即数组结构）
                if (listFormats[i].Contains("["))
                {
                    int precision = 0;
                    string precisionString = string.Empty;
                    //处理用W说明的精度有效位问题
                    if (listFormats[i].Contains("W"))
                    {
                        // W followed by digits sets zero padding for each value. W3 gives format
                        // "D3", so 5 prints as 005, and W0 leaves no padding.
                        if (!GetLength(GetStartDigits(listFormats[i].Substring(listFormats[i].IndexOf("W") + 1)), out precision))
                        {
                            return;
                        }
                        //精度的控制符在C#中是：D+精确的位数
                        precisionString = (precision == 0) ? string.Empty : "D" + precision.ToString();
                    }

                    //每个字节单元分割一次，每次分割出来的数据分割完毕才能继续下一块，分割一次要切割多少包
                    if (!GetLength(GetStartDigits(listFormats[i]), out bit2))
                    {
                        return;
                    }
                    //截取“[”后面的数字
                    if (!GetLength(GetStartDigits(listFormats[i].Substring(listFormats[i].IndexOf("[") + 1)), out loopLimit))
                    {
                        return;
                    }
                    //每个字节块分割后的结果，用于判断是否要自动添加逗号
                    string[] strs = new string[loopLimit];

                    int process = 0;
                    for (int j = 0; j < loopLimit; j++)
                        //一共需要分割成loopLimit条数据，每条数据需要bit2个二进制位数
                    {
                        // Each element takes the next bit2 bits of the slice and is printed in
                        // decimal. Example: "4[3" on bits 000100101111 gives 1, 2 and 15.
                        string curStr = convertRecords[i].Substring(process, bit2);
                        strs[j] = Convert.ToInt32(curStr, 2).ToString(precisionString);
                        process += bit2;
                    }

                    //接着上一个循环，额外处理数组中“C”和“R”的逻辑
                    if (listFormats[i].Contains("C"))
                    {
                        // With C the elements are joined without commas. With R as well, joining
                        // stops at the first element whose text equals the R value, which is
                        // replaced by one comma. Example: "4[3CR2" on 1, 2, 15 gives "1,". Because
                        // the comparison is on text, a padded 02 does not equal 2.
                        if (listFormats[i].Contains("R"))//不添加剔除的数
                        {
                            int rejectValue = 0;
                            if (!GetLength(GetStartDigits(listFormats[i].Substring(listFormats[i].IndexOf("R") + 1)), out rejectValue))
                            {
                                return;
                            }
                            foreach (string strTemp in strs)
                            {
                                if (strTemp == rejectValue.ToString())
                                {
                                    formatString += ",";
                                    break;
                                }
                                formatString += strTemp;
                            }
                        }
                        else
                        {
                            foreach (string strTemp in strs)
                            {
                                formatString += strTemp;
                            }
                        }
                    }
                    else
                    {
                        // Without C every element is followed by a comma, as in "1,2,15,", so the
                        // check after the branch adds nothing.
                        foreach (string strTemp in strs)
                        //不包含C的原始逻辑为：123,43,21,9,分割完毕之后包行末尾包含逗号
                        {
                            formatString += strTemp;
                            formatString += ",";
                        }
                    }
                }
                else
                {
                    int precision = 0;
                    string precisionString = string.Empty;
                    // E marks a multi-byte field whose byte order is reversed. W and A are looked
                    // at only when E is absent, and A only when W is absent too.
                    if (!listFormats[i].Contains("E"))
                    {
                        //处理用W说明的精度有效位问题
                        if (listFormats[i].Contains("W"))
                        {
                            if (!GetLength(GetStartDigits(listFormats[i].Substring(listFormats[i].IndexOf("W") + 1)), out precision))
                            {
                                return;
                            }
                            precisionString = (precision == 0) ? string.Empty : "D" + precision.ToString();
                        }
                        else if (listFormats[i].Contains("A"))
                        {
                            //掩码条件，根据不同类型不同
                            int andNum;
                            // The mask after A is read as decimal digits and ANDed with the field
                            // value. The result is rewritten as exactly 8 bits, so only its low 8
                            // bits survive. Example: field 10110110 (182) with A15 gives 6, stored
                            // as 00000110.
                            if (!GetLength(GetStartDigits(listFormats[i].Substring(listFormats[i].IndexOf("A") + 1)), out andNum))
                            {
                                return;
                            }
                            //进行数组集合与掩码的按位与
                            int b = Convert.ToInt32(convertRecords[i], 2);
                            int andNum2 = b & andNum;
                            //将结果复制给集合当前下标的保存数据
                            string result = string.Empty;
                            for (int k = 7; k >= 0; k--)
                            {
                                result += ((andNum2 >> k) & 1);
                            }
                            convertRecords[i] = result;
                        }
                    }
                    else
                    {
                        List<string> strBytes = new List<string>();
                        // The field is cut into 8-bit groups and their order is reversed, reading
                        // the field as little-endian. Example: 00000001 00000010 becomes 00000010
                        // 00000001 and prints as 513. A width that is not a multiple of 8 makes
                        // Substring throw at the last group.
                        for (int k = 0; k < convertRecords[i].Length; k += 8)
                        {
                            strBytes.Add(convertRecords[i].Substring(k, 8));
                        }
                        //接收到的是按照小端机器保存的数据，按字节反转
                        strBytes.Reverse();
                        convertRecords[i] = string.Empty;
                        foreach (string str in strBytes)
                        {
                            convertRecords[i] += str;
                        }
                    }
                    //处理掩码的按位和后所有结果也是以字符形式转化为10进制
                    formatString += Convert.ToInt32(convertRecords[i], 2).ToString(precisionString);
                }
                // Scalars and C-joined arrays get their trailing comma here, while arrays without
                // C already end in one. Example: "4,4[3" can give "9,1,2,15,".
                if (formatString[formatString.Length - 1] != ',')
                {
                    formatString += ",";
                }
            }
            // convertRecords is emptied here, after the record has been fully rendered, so the
            // next record starts its indexes at 0.
            convertRecords.Clear();
            if (GetNewRecordEvent != null)
            {
                try
                {
                    // Handler exceptions are split by type: IOException goes to ExceptionEvent and
                    // anything else to NonIOExceptionEvent. A failing handler therefore does not
                    // stop the handler's read loop.
                    GetNewRecordEvent(formatString);
                }
                catch (IOException e)
                {
                    if (ExceptionEvent != null)
                    {
                        ExceptionEvent(e);
                    }
                }
                catch (Exception e)
                {
                    if (NonIOExceptionEvent != null)
                    {
                        NonIOExceptionEvent(e);
                    }
                }
            }
        }
        //获得解析的长度
        private bool GetLength(string strLen, out int len)
        {
            // An empty or non-numeric string fails TryParse, leaving len as 0. Each caller then
            // abandons the current record once ExceptionEvent has been raised.
            bool tryLen = int.TryParse(strLen, out len);
            if (!tryLen)
            {
                if (ExceptionEvent != null)
                {
                    ExceptionEvent(new Exception("分离参数错误"));
                }
            }
            return tryLen;
        }
        //获得数字前缀
        private string GetStartDigits(string str)
        {
            string strWithDigit = string.Empty;
            string forSearchStr = str;
            // Collects ASCII digits from the start up to the first non-digit. For example, "12[3"
            // gives "12", while "[3" and "S4" give "".
            for (int i = 0; i < forSearchStr.Length; i++)
            {
                char tmp = forSearchStr[i];
                if ((tmp >= '0') && (tmp <= '9'))
                {
                    strWithDigit += tmp;
                }
                else
                {
                    break;
                }
            }
            return strWithDigit;
        }
        //读取XML配置文件
        public string GetConfigValue(string AppKey)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // Settings are read from BillCommon.exe.config in the base directory,
                // independently of configFile.
                doc.Load(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "BillCommon.exe.config");

                XmlNode xNode;
                XmlElement xElem1 = null;
                xNode = doc.SelectSingleNode("//appSettings");
                // The //add query searches the whole document, not only appSettings. The first add
                // element with a matching key attribute wins.
                foreach (XmlNode node in xNode.SelectNodes("//add"))
                {
                    XmlElement element = node as XmlElement;
                    if (element != null && element.GetAttribute("key") == AppKey)
                    {
                        xElem1 = element;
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
                // Any failure, including a missing file or no appSettings node, returns an empty
                // string, which StartWatch treats as no IP filter.
                return "";
            }
        }
    }
}
