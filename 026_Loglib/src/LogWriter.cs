/*
 * Keeps one shared logger that appends timestamped entries to daily text files, with a separate
 * folder for each category under the application's base directory. Callers get the instance
 * through Log and then call Error or WriteLog. The overloads that take a category call GetLogPath,
 * which makes sure the folder tree exists and builds today's file name. The overload that takes a
 * path writes to that path as given. One static lock covers creating the instance and every file
 * write, and any exception is rethrown to the caller.
 */
using System;
using System.IO;

namespace Loglib
{
    public class LogWriter
    {

        /// <summary>
        /// This one object guards both the lazy creation of the instance and each file write, so
        /// entries written through this class from different threads never interleave inside a
        /// file.
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// Log对象
        /// </summary>
        private static LogWriter _logWriter = null;

        /// <summary>
        /// 获取当前类对象实例
        /// </summary>
        public static LogWriter Log
        {
            get
            {
                // Every access takes the lock, so only one instance is ever created; later calls
                // return that same object.
                lock (_lock)
                {
                    if (_logWriter == null)
                    {
                        _logWriter = new LogWriter();
                    }
                }
                return _logWriter;
            }
        }

        /// <summary>
        /// 写txt文件的操作对象
        /// </summary>
        private StreamWriter _streamWriter = null;
        /// <summary>
        /// 默认情况下log日志的存储路径
        /// </summary>
        private readonly string _defaultPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// log日志中分割线
        /// </summary>
        private readonly string _lineSign = "---------------";

        /// <summary>
        /// The value picks both the subfolder and the file name prefix in GetLogPath. Warn, Process
        /// and DataBase get an "[...Error]" prefix, while the last three use their own name.
        /// </summary>
        public enum LogType
        {
            Warn,
            Process,
            DataBase,
            Debug,
            IncludeStackTrace,
            Error
        }
        /// <summary>
        /// 写入Error日志
        /// </summary>
        /// <param name="ErrorInfo">错误信息</param>
        public void Error(string ErrorInfo)
        {
            WriteLog(ErrorInfo, LogType.Error);
        }
        /// <summary>
        /// 写入异常及其调用堆栈到Error日志
        /// </summary>
        /// <param name="exception">异常类</param>
        /// <param name="stackTrace">调用堆栈</param>
        public void Error(Exception exception, System.Diagnostics.StackTrace stackTrace)
        {
            // The caller's StackTrace is written, not the exception's own trace. String
            // concatenation turns it into text, and a null exception throws before anything is
            // written.
            WriteLog("[Message]:" + exception.Message + Environment.NewLine + "[StackTrace]:" + stackTrace, LogType.Error);
        }
        /// <summary>
        /// txt文本中写入错误Log日志
        /// </summary>
        /// <param name="ErrorInfo">错误信息</param>
        /// <param name="logType">Error日志类别</param>        
        public void WriteLog(string ErrorInfo, LogType logType)
        {
            try
            {
                // The path is resolved and the folders are created outside the lock.
                // CreateDirectory does nothing when a folder already exists, so concurrent calls
                // do not conflict.
                string path = GetLogPath(logType);
                lock (_lock)
                {
                    // The append flag creates the file on the first write of the day and adds to
                    // it afterwards. The writer is closed inside the lock whether or not the write
                    // succeeds, so the file is released after every entry.
                    using (_streamWriter = new StreamWriter(path, true))
                    {
                        _streamWriter.WriteLine(_lineSign + DateTime.Now.ToString("HH:mm:ss") + _lineSign);
                        _streamWriter.WriteLine(ErrorInfo);
                        _streamWriter.Flush();
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// txt文本中写入错误Log日志
        /// </summary>
        /// <param name="exception">异常类</param>
        /// <param name="logType">Error日志类别</param>
        public void WriteLog(Exception exception, LogType logType)
        {
            try
            {
                string path = GetLogPath(logType);
                lock (_lock)
                {
                    using (_streamWriter = new StreamWriter(path, true))
                    {
                        _streamWriter.WriteLine(_lineSign + DateTime.Now.ToString("HH:mm:ss") + _lineSign);
                        // Each field goes on its own labelled line. A null Source, StackTrace or
                        // TargetSite leaves an empty value after its label.
                        _streamWriter.WriteLine("[Message]:" + exception.Message);
                        _streamWriter.WriteLine("[Source]:" + exception.Source);
                        _streamWriter.WriteLine("[StackTrace]:" + exception.StackTrace);
                        _streamWriter.WriteLine("[TargetSite]:" + exception.TargetSite);
                        _streamWriter.Flush();
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// txt文本中写入指定的Log日志
        /// </summary>
        /// <param name="LogInfo">Log日志信息</param>
        /// <param name="SavePath">Log日志存储路径</param>
        public void WriteLog(string LogInfo, string SavePath)
        {
            try
            {
                lock (_lock)
                {
                    // SavePath is used as given and CreateFile is not run, so its folder must
                    // already exist or StreamWriter throws.
                    using (_streamWriter = new StreamWriter(SavePath, true))
                    {
                        _streamWriter.WriteLine(_lineSign + DateTime.Now.ToString("HH:mm:ss") + _lineSign);
                        _streamWriter.WriteLine(LogInfo);
                        _streamWriter.Flush();
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// 创建Log文件夹
        /// </summary>        
        private void CreateFile()
        {
            try
            {
                // The first four folders are checked before they are created. The loop below skips
                // the check because CreateDirectory does nothing for an existing folder.
                if (!Directory.Exists(_defaultPath + "Log"))
                {
                    Directory.CreateDirectory(_defaultPath + "Log");
                }
                if (!Directory.Exists(_defaultPath + "Log\\Warn"))
                {
                    Directory.CreateDirectory(_defaultPath + "Log\\Warn");
                }
                if (!Directory.Exists(_defaultPath + "Log\\Process"))
                {
                    Directory.CreateDirectory(_defaultPath + "Log\\Process");
                }
                if (!Directory.Exists(_defaultPath + "Log\\DataBase"))
                {
                    Directory.CreateDirectory(_defaultPath + "Log\\DataBase");
                }
                foreach (string folder in new[] { "Debug", "IncludeStackTrace", "Error" })
                {
                    Directory.CreateDirectory(_defaultPath + "Log\\" + folder);
                }
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// 根据Error类别，获取Log文件路径
        /// </summary>
        private string GetLogPath(LogType logType)
        {
            // This runs on every write, so a Log folder deleted while the program runs is
            // recreated before the next entry.
            CreateFile();
            string path = "";
            // The eight-digit year-month-day stamp changes at midnight, so each category starts a
            // new file every day.
            string filename = DateTime.Now.ToString("yyyyMMdd") + ".log";
            switch (logType)
            {
                case LogType.Warn:
                    path = _defaultPath + "Log\\Warn\\[WarnError]" + filename;
                    break;
                case LogType.Process:
                    path = _defaultPath + "Log\\Process\\[ProcessError]" + filename;
                    break;
                case LogType.DataBase:
                    path = _defaultPath + "Log\\DataBase\\[DataBaseError]" + filename;
                    break;
                case LogType.Debug:
                case LogType.IncludeStackTrace:
                case LogType.Error:
                    // An enum concatenated into a string gives its name, so Debug gives
                    // Log\Debug\[Debug] followed by the date and .log.
                    path = _defaultPath + "Log\\" + logType + "\\[" + logType + "]" + filename;
                    break;
            }
            // A value not listed above leaves the path empty, and StreamWriter rejects an empty
            // path with an ArgumentException.
            return path;
        }
    }
}
