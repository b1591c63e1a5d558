/*
 * Appends timestamped error lines to a per-day log file under Log\Database in the application base
 * directory, creating that directory when it is missing; every append goes through one shared
 * lock.
 */
using System;

namespace FactoryDataBase
{
    /// <summary>
    /// 记录数据的日志类
    /// </summary>
    public class LogHelper
    {        
        /// <summary>
        /// 写入日志文件
        /// </summary>
        /// <param name="str"></param>
        public static void LogWriteFunc(string str)
        {
            string tempPath = GetDirPath();
            //创建文件名前部分
            string tempInfo = string.Format("{0}DatabaseError.log", DateTime.Now.ToString("yyyyMMdd"));
            Write(tempPath, tempInfo, str);
        }
        public static string GetDirPath()
        {
            string tempPath = string.Empty;
            tempPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log\\Database");
            System.IO.DirectoryInfo tempDirInfo = new System.IO.DirectoryInfo(tempPath); //创建目录信息
            if (!tempDirInfo.Exists)
            {
                tempDirInfo.Create();
            }
            return tempPath;
        }
        /// <summary>
        /// 写log的并发
        /// </summary>
        public static object obj = new object();
        public static void Write(string filePath, string fileName, string str)
        {
            // The static lock makes appends from threads in this process take turns, so lines from
            // concurrent calls are not mixed inside the file.
            lock (obj)
            {
                // Passing true opens the file for appending and creates it when it does not exist.
                System.IO.StreamWriter log = new System.IO.StreamWriter(filePath + "\\" + fileName, true);
                log.WriteLine(DateTime.Now.ToString("HH:mm:ss") + "  " + str);
                log.Close();
            }
        }
    }
}
