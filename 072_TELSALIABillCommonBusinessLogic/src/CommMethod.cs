using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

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
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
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
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
