using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace XMLFileDLL
{
    public class XMLFileWatcher : FileSystemWatcher
    {
        /// <summary>
        /// Flags for _lopen: read-write access plus share-deny-none, so the probe does not lock out
        /// the process still writing the file; combined they give 0x42.
        /// </summary>
        public const int OF_READWRITE = 2;
        public const int OF_SHARE_DENY_NONE = 0x40;
        /// <summary>
        /// _lopen signals failure by returning this handle value of -1.
        /// </summary>
        public readonly IntPtr HFILE_ERROR = new IntPtr(-1);
        [DllImport("Kernel32.dll")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);
        [DllImport("Kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);
        /// <summary>
        /// Each record string holds element names in angle brackets and text values each followed
        /// by a comma; for example, A containing B with text 5 gives "&lt;A&gt;&lt;B&gt;5,", since
        /// end tags add nothing.
        /// </summary>
        public event Action<string> GetNewRecordEvent;
        /// <summary>
        /// Raised when saving the new config in StartWatch fails, or when a GetNewRecordEvent
        /// handler throws an IOException.
        /// </summary>
        public event Action<Exception> ExceptionEvent;
        public event Action<Exception> NonIOExceptionEvent;

        /// <summary>
        /// Set while a read is under way; the resume point is only chosen when it is false.
        /// </summary>
        private bool isOpen = false;
        /// <summary>
        /// Line number of the last CallAccounting end tag delivered; this value is written to the
        /// config's index element.
        /// </summary>
        private int curIndex = 0;
        /// <summary>
        /// The config holds a time element, the creation time of the watched file, and an index
        /// element, the resume line.
        /// </summary>
        private string configFile = AppDomain.CurrentDomain.BaseDirectory.ToString() + "XMLFileDLL.dll.config";

        public Encoding FileStreamEncoding { get; set; }

        /// <summary>
        /// The path goes to the base watcher as the folder to watch; subfolders are included, and
        /// no events arrive until StartWatch.
        /// </summary>
        public XMLFileWatcher(string file, NotifyFilters filters)
            : base(file)
        {
            IncludeSubdirectories = true;
            NotifyFilter = filters;
            Changed += new FileSystemEventHandler(XMLFileWatcher_Changed);
            FileStreamEncoding = Encoding.Default;
        }

        public void StartWatch()
        {
            if (!File.Exists(configFile))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<configuration></configuration>");
                XmlNode root = doc.SelectSingleNode("configuration");
                XmlElement time = doc.CreateElement("time");
                XmlElement index = doc.CreateElement("index");
                time.InnerText = "1989-05-07 00:00:00";
                index.InnerText = "0";
                root.AppendChild(time);
                root.AppendChild(index);
                try
                {
                    doc.Save(configFile);
                }
                catch (Exception e)
                {
                    if (ExceptionEvent != null)
                    {
                        ExceptionEvent(e);
                    }
                }
            }
            // Events are enabled even when the config could not be saved.
            EnableRaisingEvents = true;
        }

        public void StopWatch()
        {
            EnableRaisingEvents = false;
        }

        private void XMLFileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // A change to a file that no longer exists is ignored.
            if (!File.Exists(e.FullPath))
            {
            }
            else
            {
                string path = System.IO.Path.GetFileName(e.FullPath);


                // Changes to any other file under the watched folder, including subfolders, are
                // ignored.
                if (path != "TicketCollector.xml") { return; }
               


                FileInfo fi = new FileInfo(e.FullPath);
                // The creation time is kept as text in the current culture's format and compared
                // as text with the stored value.
                string creatTime = fi.CreationTime.ToString();
                XmlDocument config_xml = new XmlDocument();
                config_xml.Load(configFile);
                XmlElement config_root = config_xml.DocumentElement;
                // These lookups rely on time being the first child and index the last, the order
                // StartWatch writes them in.
                XmlNode config_time = config_root.FirstChild;
                XmlNode config_index = config_root.LastChild;
                string str = "";

                string nextLine = config_time.InnerText;
                while (!isOpen)
                {
                    if (creatTime == nextLine)
                    {
                        curIndex = int.Parse(config_index.InnerText);
                    }
                    else
                    {
                        nextLine = creatTime;
                        config_time.InnerText = nextLine;
                        curIndex = 0;
                    }
                    isOpen = true;
                }


                // This retries after a pause until the file can be opened, and it blocks the event
                // thread while the phone system holds the file; a file that is gone ends this read.
                // The handle is only a probe and is closed at once, before the real read.
                IntPtr vHandle = _lopen(e.FullPath, OF_READWRITE | OF_SHARE_DENY_NONE);
                while (vHandle == HFILE_ERROR)
                {
                    if (!File.Exists(e.FullPath))
                    {
                        isOpen = false;
                        return;
                    }
                    System.Threading.Thread.Sleep(100);
                    vHandle = _lopen(e.FullPath, OF_READWRITE | OF_SHARE_DENY_NONE);
                    System.Diagnostics.Debug.WriteLine("被占用");
                }
                // Closing the probe first keeps it from blocking the StreamReader opened next.
                CloseHandle(vHandle);
                using (StreamReader sr = new StreamReader(e.FullPath))
                {
                    XmlTextReader reader = new XmlTextReader(sr);
                    // With no resolver, no external DTD or entity is fetched while parsing.
                    reader.XmlResolver = null;
                    bool flag = true;
                    // This copy keeps the skip boundary fixed while curIndex moves forward during
                    // the loop.
                    int startIndex = curIndex;

                    try
                    {
                    while (reader.Read())
                    {


                        // Progress is tracked by line number, not by record. Any node on a line at
                        // or before the index saved by the last read is skipped, so a record that
                        // starts on the line where that read's last record ended is never read.
                        if (reader.LineNumber > startIndex)
                        {
                            flag = false;
                            switch (reader.NodeType)
                            {
                                case XmlNodeType.Element:
                                    str += "<" + reader.Name + ">";
                                    break;
                                case XmlNodeType.Text:
                                    str += reader.Value + ",";
                                    break;
                                case XmlNodeType.EndElement:
                                    if (reader.Name == "CallAccounting")
                                    {
                                        curIndex = reader.LineNumber;
                                        if (GetNewRecordEvent != null)
                                        {
                                            // Handler errors are caught per record, so later
                                            // records are still read; curIndex has already moved
                                            // past the failed record.
                                            try
                                            {
                                                GetNewRecordEvent(str);
                                            }
                                            catch (IOException ex)
                                            {
                                                if (ExceptionEvent != null)
                                                {
                                                    ExceptionEvent(ex);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                if (NonIOExceptionEvent != null)
                                                {
                                                    NonIOExceptionEvent(ex);
                                                }
                                            }
                                        }
                                        // Text before the first CallAccounting end tag becomes
                                        // part of the first record; text of a record left
                                        // unfinished at the end of a read is dropped with this
                                        // local string.
                                        str = "";

                                    }
                                    break;
                                // Read never stops on attribute nodes, so attribute values never
                                // reach the record string.
                                case XmlNodeType.Attribute:
                                    break;
                            }
                        }
                    }
                    }
                    catch (XmlException)
                    {
                        // A record still being written ends this read; it is read again on the next change.
                    }

                    // flag stays true only when no node lies past startIndex. The resume point then
                    // becomes at least line 2.
                    if (flag && curIndex < 2) { curIndex = 2; }
                }

                // The new time, if one was set above, is saved only here along with the index, so
                // a read that returns early keeps the old config.
                isOpen = false;
                config_index.InnerText = curIndex.ToString();
                config_xml.Save(configFile);
            }
        }

        /// <summary>
        /// Creates the file if needed and appends the content plus a newline in the system default
        /// encoding; FileShare.Write lets other writers append at the same time.
        /// </summary>
        public void makeFile(string fileName, string content)
        {
            Stream fStream = null;
            StreamWriter sWriter = null;
            try
            {
                fStream = File.Open(fileName, FileMode.Append, FileAccess.Write, FileShare.Write);
                sWriter = new StreamWriter(fStream, Encoding.Default);
                sWriter.WriteLine(content);
                sWriter.Flush();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (sWriter != null)
                {
                    // Closing the writer also closes the underlying stream.
                    sWriter.Close();
                }
            }
        }
    }
}
