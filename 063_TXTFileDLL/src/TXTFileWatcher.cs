/*
 * Watches a directory tree and, on each change to a file, reads only the lines added since the
 * last read and hands them to subscribers as one string. Progress is kept in an XML config file in
 * the application base directory: the creation time and path of the file last read and how many of
 * its lines were already consumed. StartWatch must run first; it writes that config with default
 * values when it is missing or lacks a path, then turns on events. The Changed handler loads the
 * config, resumes or resets the line count, reads, raises GetNewRecordEvent and saves the new
 * count.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace TXTFileDLL
{
    public class TXTFileWatcher : FileSystemWatcher
    {
        /// <summary>
        /// Gets each new line followed by "   @#@&amp;", so a consumer splits on that marker; it is
        /// raised with an empty string when no new lines were found.
        /// </summary>
        public event Action<string> GetNewRecordEvent;

        /// <summary>
        /// Raised when StartWatch cannot save the config, when a read fails for a non-IO reason or
        /// because the file is gone, and when a GetNewRecordEvent subscriber throws an IOException.
        /// </summary>
        public event Action<Exception> ExceptionEvent;

        /// <summary>
        /// Raised only when a GetNewRecordEvent subscriber throws something other than an
        /// IOException.
        /// </summary>
        public event Action<Exception> NonIOExceptionEvent;

        [DllImport("Kernel32.dll")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);

        [DllImport("Kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);

        public const int OF_READWRITE = 2;
        public const int OF_SHARE_DENY_NONE = 0x40;
        public readonly IntPtr HFILE_ERROR = new IntPtr(-1);
        /// <summary>
        /// Set once the stream has opened; the handler's retry loop runs while it is false, and it
        /// is cleared after each read or when a read is abandoned.
        /// </summary>
        private bool isOpen = false;
        /// <summary>
        /// Lines already delivered from the current file; loaded from and saved to the config's
        /// index element.
        /// </summary>
        private int curIndex = 0;
        private FileStream fs;
        private StreamReader sr;
        private string configFile = AppDomain.CurrentDomain.BaseDirectory.ToString() + "TXTFileDLL.dll.config";
        private IContainer components = null;
        public System.Text.Encoding FileStreamEncoding { get; set; }

        /// <summary>
        /// The path goes to the base watcher; subdirectories are included, only the given filters
        /// raise events, and UTF-8 is used unless FileStreamEncoding is changed.
        /// </summary>
        public TXTFileWatcher(string file, NotifyFilters filters)
            : base(file)
        {
            this.IncludeSubdirectories = true;
            this.NotifyFilter = filters;
            this.Changed += TXTFileWatcher_Changed;
            FileStreamEncoding = Encoding.UTF8;
        }

        public void StartWatch()
        {
            string init = "false";
            if (!File.Exists(configFile))
            {
                init = "true";
            }
            else
            {
                // The check below is a plain substring test, so "path" appearing anywhere in the
                // text counts as a valid config.
                StreamReader sr = new StreamReader(configFile, Encoding.Default);
                string cf = sr.ReadToEnd();
                if (!cf.Contains("path"))
                {
                    init = "true";
                }
                sr.Close();
            }
            if (init == "true")
            {
                // With these defaults, a file whose creation time and path do not match is read
                // from its first line.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<configuration></configuration>");
                XmlNode root = doc.SelectSingleNode("configuration");
                XmlElement time = doc.CreateElement("time");
                XmlElement index = doc.CreateElement("index");
                XmlElement path = doc.CreateElement("path");
                time.InnerText = "1989-05-07 00:00:00";
                index.InnerText = "0";
                path.InnerText = "";
                root.AppendChild(time);
                root.AppendChild(index);
                root.AppendChild(path);
                try
                {
                    doc.Save(configFile);
                }
                catch (Exception ex)
                {
                    if (ExceptionEvent != null)
                    {
                        ExceptionEvent(ex);
                    }
                }

            }
            // Events start only after the config exists, because the handler loads it
            // unconditionally.
            this.EnableRaisingEvents = true;
        }


        public void StopWatch()
        {
            this.EnableRaisingEvents = false;
        }

        void TXTFileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Nothing is read when the changed path no longer exists.
            if (!File.Exists(e.FullPath))
            {
                return;
            }
            FileInfo fileInfo = new FileInfo(e.FullPath);
            // 获取最开始产生文件的时间戳
            string cre = fileInfo.CreationTime.ToString();
            XmlDocument doc = new XmlDocument();
            // Loading without a resolver keeps external references in the config from being
            // fetched.
            doc.XmlResolver = null;
            doc.Load(configFile);

            XmlElement root = doc.DocumentElement;
            XmlNode node1 = root.SelectSingleNode("time");
            XmlNode node2 = root.SelectSingleNode("index");
            XmlNode node3 = root.SelectSingleNode("path");
            string result = "";
            string chrono = node1.InnerText;
            string pre_path = node3.InnerText;
            // This keeps trying until the file opens. A failed open or read closes whatever was
            // opened and the loop tries again after a pause, so a file held open by another process
            // makes this handler wait; a file that is gone or a saved index that is not a number
            // ends this read.
            while (!isOpen)
            {
                try
                {
                    fs = new FileStream(e.FullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    if (cre == chrono && pre_path == e.FullPath)
                    {
                        // A non-numeric index throws a FormatException, which is not an
                        // IOException, so the read is reported and abandoned.
                        curIndex = int.Parse(node2.InnerText);
                    }
                    else
                    {
                        chrono = cre;
                        node1.InnerText = chrono;
                        node3.InnerText = e.FullPath;
                        curIndex = 0;
                    }
                    isOpen = true;
                    int i = 0;
                    // The field sr is set as well so the catch block can close it.
                    using (StreamReader s = sr = new StreamReader(fs,FileStreamEncoding))
                    {
                        while (sr.Peek() >= 0)
                        {
                            i++;
                            // Lines are counted from 1. With a saved index of 3, line 4 and every
                            // later line go into the result, and lines 1 to 3 are read and thrown
                            // away.
                            if (i > curIndex)
                            {
                                result += (sr.ReadLine() + "   @#@&");
                            }
                            else
                            {
                                sr.ReadLine();
                            }
                        }
                    }
                    // If the file shrank, e.g. saved index 5 and now 3 lines, nothing is delivered
                    // and the index becomes 3.
                    curIndex = i;
                }
                catch (Exception ex)
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }
                    if (fs != null)
                    {
                        fs.Close();
                    }
                    // An IOException on a file that still exists is taken as a lock, so the loop
                    // sleeps 100 ms and retries; any other failure returns without saving the
                    // config.
                    if (!(ex is IOException) || !File.Exists(e.FullPath))
                    {
                        isOpen = false;
                        if (ExceptionEvent != null)
                        {
                            ExceptionEvent(ex);
                        }
                        return;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }


            if (GetNewRecordEvent != null)
            {
                try
                {
                    GetNewRecordEvent(result);
                }
                catch (IOException ex)
                {
                    if (ExceptionEvent != null)
                    {
                        this.ExceptionEvent(ex);
                    }

                }
                catch (Exception ex1)
                {
                    if (NonIOExceptionEvent != null)
                    {
                        this.NonIOExceptionEvent(ex1);
                    }
                }

            }

            sr.Close();
            fs.Close();
            isOpen = false;
            // The count is saved only here, after subscribers ran, so an abandoned read leaves the
            // old index and those lines are offered again next time.
            node2.InnerText = curIndex.ToString();
            doc.Save(configFile);
        }

        /// <summary>
        /// Appends content as one line using Encoding.Default; any exception is rethrown after the
        /// writer, and with it the stream, is closed.
        /// </summary>
        public void makeFile(string fileName, string content)
        {
            Stream stream = File.Open(fileName, FileMode.Append, FileAccess.Write, FileShare.Write);
            StreamWriter fileWriter = new StreamWriter(stream, Encoding.Default);
            try
            {
                fileWriter.WriteLine(content);
                fileWriter.Flush();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (fileWriter != null)
                {
                    fileWriter.Close();
                }
            }
        }

        /// <summary>
        /// Disposes the components container when there is one, then the base watcher.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

    }
}
