/*
 * Static helpers shared by communication methods and interfaces: a JSON POST over HTTP, MD5 hex
 * digests, top-level JSON lookups, appSettings reads, daily append-only text logs, and label
 * translation. The only state is the label table, which is built once on first use.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using TELSALIA.BillCommon.Models.CustomModel.Enums;

namespace TELSALIA.BillCommon.BusinessLogic.Common
{
    /// <summary>
    /// 通讯方法与接口共用的方法
    /// </summary>
    public static class CommMethod
    {
        /// <summary>
        /// 以POST方式向设备发送JSON，返回应答正文
        /// </summary>
        public static string PostJson(string url, string json)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json";
            byte[] data = Encoding.UTF8.GetBytes(json);
            // ContentLength is the UTF-8 byte count, not the character count, and it must be set
            // before the request stream is opened.
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            // GetResponse throws WebException for error status codes, so those responses never
            // reach the reader.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// UTF-8文本的MD5，32位小写十六进制
        /// </summary>
        public static string Md5Hash(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    // The x2 format gives two lower-case hex digits per byte, so the 16-byte hash
                    // becomes 32 characters.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// JSON对象第一层中key的值，没有时为null
        /// </summary>
        public static string JsonString(string json, string key)
        {
            // Throws if the text is not a JSON object; a nested object or array comes back as its
            // JSON text.
            JToken value = JObject.Parse(json)[key];
            return value == null ? null : value.ToString();
        }

        /// <summary>
        /// 程序配置文件appSettings中key的值
        /// </summary>
        public static string GetConfigValue(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// 在程序目录Log\pathName下按天的文件“name日期.txt”中追加一行
        /// </summary>
        public static void LogWriteFunc(string name, string str, string pathName)
        {
            System.Diagnostics.Debug.WriteLine(str);
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format(@"Log\{0}", pathName));
            Directory.CreateDirectory(path);
            // The date in the file name starts a new file each day, and the file is reopened and
            // closed for every line.
            string fileName = string.Format("{0}{1}.txt", name, DateTime.Now.ToString("yyyy-MM-dd"));
            using (StreamWriter sw = new StreamWriter(path + "\\" + fileName, true))
            {
                sw.WriteLine(str);
            }
        }

        /// <summary>
        /// 界面文字的繁体与英文：MenuLabels.txt中每行“简体|繁体|英文”
        /// </summary>
        private static Dictionary<string, string[]> labels;

        /// <summary>
        /// 把简体的界面文字转换为繁体或英文；表中没有的文字原样返回
        /// </summary>
        public static string ChineseConverter_Method(string text, LanguageTypeENUM languageType)
        {
            if (labels == null)
            {
                Dictionary<string, string[]> table = new Dictionary<string, string[]>();
                // If the resource is missing, the stream is null and the StreamReader constructor
                // throws.
                using (Stream stream = typeof(CommMethod).Assembly.GetManifestResourceStream("TELSALIA.BillCommon.BusinessLogic.MenuLabels.txt"))
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] columns = line.Split('|');
                        // A later line with the same simplified text replaces the earlier one; a
                        // line with fewer than two separators leaves the row too short, and the
                        // lookup below then throws.
                        table[columns[0]] = columns;
                    }
                }
                labels = table;
            }
            string[] row;
            if (text == null || !labels.TryGetValue(text, out row))
            {
                return text;
            }
            // Any language other than 繁体 gets the English column, so a row "设置|設置|Settings" gives
            // "設置" for 繁体 and "Settings" otherwise.
            return languageType == LanguageTypeENUM.繁体 ? row[1] : row[2];
        }
    }
}
