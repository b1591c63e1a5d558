/*
 * Receives call recordings posted as form-data to an HTTP listener and turns each upload into a
 * stored call record. HttpListerner attaches the handlers and starts listening when it is given a
 * non-empty URL. The form-data handler then walks the posted parts. Text parts fill in the caller,
 * called number and times, and file parts are written under a per-day Record folder. When
 * _RecordFileType is "mp3", the saved wav is re-encoded and the wav is removed. The file is then
 * backed up and a record is added. Both fields are static and shared by every upload.
 */
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.DataModel;
using GS.LogLib;
using System;
using System.Collections.Generic;
using System.Text;

namespace BillCommon
{
    public class DINSTARRecordingCommonMethod
    {
        public static HttpListernerUrl httpListernerUrl = new HttpListernerUrl();
        /// <summary>
        /// Only the exact value "mp3" triggers conversion. Any other value keeps the uploaded file
        /// as written.
        /// </summary>
        public static string _RecordFileType = "";//录音格式
        //数据监听设置
        public static void HttpListerner(string url)
        {
            // An empty or null URL leaves the listener without handlers and not listening.
            if (!string.IsNullOrEmpty(url))
            {
                //监听格式
                httpListernerUrl.RequestMode = "form-data";
                httpListernerUrl.ReceiveFormDataEvent += HttpListernerUrl_ReceiveFormDataEvent;//数据类型的接收
                httpListernerUrl.ReceiveEvent += server_ReceiveEvent;
                httpListernerUrl.ExceptionEvent += server_ExceptionEvent;
                httpListernerUrl.ConnectEvent += server_ConnectEvent;
                httpListernerUrl.StartListen(url);//启动监听
            }
        }
        #region 常用方法
        /// <summary>
        /// 接收数据类型的录音信息日志
        /// </summary>
        /// <param name="obj"></param>
        static void HttpListernerUrl_ReceiveFormDataEvent(List<HttpListenerPostValue> obj)
        {
            try
            {
                if (obj == null) return;
                // One record object serves every part of a single post and is saved when a file
                // part is handled. Text parts therefore have to come before the file part to be
                // included, and each extra file part adds the same object again.
                RecordCDRInfo t_info = new RecordCDRInfo();
                foreach (HttpListenerPostValue hlpv in obj)
                {
                    if (hlpv.datas != null)
                    {
                        if (hlpv.type == 0)
                        {
                            // Text parts are decoded as UTF-8, and every CRLF pair is removed
                            // before the names are compared.
                            string sTest = System.Text.Encoding.UTF8.GetString(hlpv.datas).Replace("\r\n", "");
                            if (hlpv.name == "caller") t_info.ExtensionNum = sTest;
                            if (hlpv.name == "called") t_info.CallNumber = sTest;

                            if (hlpv.name == "start_time")
                            {
                                DateTime a;
                                // A value that cannot be parsed leaves the time field unchanged
                                // rather than failing the upload.
                                if (DateTime.TryParse(sTest, out a)) t_info.StartTime = a;
                            }
                            if (hlpv.name == "end_time")
                            {
                                DateTime a;
                                if (DateTime.TryParse(sTest, out a)) t_info.EndTime = a;
                            }
                        }
                        if (hlpv.type == 1)
                        {
                            if (!string.IsNullOrEmpty(hlpv.filename))
                            {
                                // The folder is the startup path plus Record plus a yyyyMMdd
                                // folder for the current local day, and it is created on first use
                                // that day.
                                string spath = System.Windows.Forms.Application.StartupPath + "\\Record\\" + DateTime.Now.ToString("yyyyMMdd") + "\\";
                                if (!System.IO.Directory.Exists(spath)) System.IO.Directory.CreateDirectory(spath);

                                // GetFileName keeps only the last segment of the client-supplied
                                // name, so "a/b/x.wav" is saved as "x.wav".
                                string sFileName = System.IO.Path.GetFileName(hlpv.filename);
                                string sAllFile = spath + sFileName;
                                // A name made only of dots, such as "..", trims to empty and is
                                // skipped.
                                if ((hlpv.name == "file" || hlpv.name == "File") && sFileName.Trim('.').Length > 0)
                                {
                                    // FileMode.Create overwrites a file with the same name saved
                                    // earlier the same day.
                                    System.IO.FileStream fs = new System.IO.FileStream(sAllFile, System.IO.FileMode.Create);//检查文件是否存在,如果不存在创建文件
                                    fs.Write(hlpv.datas, 0, hlpv.datas.Length);//写入Buffer
                                    fs.Close();
                                    fs.Dispose();

                                    if (_RecordFileType == "mp3")
                                    {
                                        try
                                        {
                                            if (System.IO.File.Exists(sAllFile))
                                            {
                                                NAudio.MediaFoundation.MediaFoundationApi.Startup();
                                                using (NAudio.Wave.WaveFileReader wfr = new NAudio.Wave.WaveFileReader(sAllFile))
                                                {
                                                    // The output path swaps ".wav" for ".mp3"
                                                    // (case-sensitive), so "x.wav" becomes "x.mp3",
                                                    // encoded at 192000 bits per second.
                                                    NAudio.Wave.MediaFoundationEncoder.EncodeToMp3(wfr, sAllFile.Replace(".wav", ".mp3"), 192000);
                                                }
                                                string filePath = sAllFile.Replace(".wav", ".mp3");
                                                // The wav is deleted only when the mp3 is actually
                                                // present afterwards.
                                                if (System.IO.File.Exists(filePath)) System.IO.File.Delete(sAllFile);
                                                sAllFile = filePath;
                                            }

                                        }
                                        catch (Exception E)
                                        {
                                            // A conversion failure is logged here, and processing
                                            // continues to the backup. If the failure happened
                                            // before the path switch, the wav path is kept.
                                            StringBuilder sb_ = new StringBuilder();
                                            sb_.AppendLine(string.Format("wav转mp3:{0}", E.Message));
                                            sb_.AppendLine("异常种类" + E.GetType().Name.ToString());
                                            sb_.AppendLine("系统信息" + E.Message.ToString());
                                            sb_.AppendLine("系统调用信息" + E.StackTrace);
                                            sb_.AppendLine("异常对象或者程序名称" + E.Source);
                                            sb_.AppendLine("异常方法名称" + E.TargetSite?.ToString());
                                            FormMain._req.WriteLog("录音日志", sb_.ToString());
                                        }
                                    }

                                    RecordingCommonMethod _rcm = new RecordingCommonMethod();
                                    // Whatever path Backup returns, not the local save path,
                                    // becomes the record's recording path.
                                    t_info.RecordingPath = _rcm.Backup(sAllFile, "XW");

                                    string strResult = "";
                                    // The result message is not checked, so a failed insert goes
                                    // unnoticed here.
                                    new RecordCDRManager().ADD(t_info, out strResult);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception E)
            {
                // Any other failure is logged with its time, and the remaining parts of that post
                // are skipped.
                StringBuilder sb_ = new StringBuilder();
                sb_.AppendLine(string.Format("{0}-HttpListernerUrl_ReceiveFormDataEvent:{1}", DateTime.Now, E.Message));
                sb_.AppendLine("异常种类" + E.GetType().Name.ToString());
                sb_.AppendLine("系统信息" + E.Message.ToString());
                sb_.AppendLine("系统调用信息" + E.StackTrace);
                sb_.AppendLine("异常对象或者程序名称" + E.Source);
                sb_.AppendLine("异常方法名称" + E.TargetSite?.ToString());
                GS.LogLib.LogWriter.Log.Error(sb_.ToString());
            }
        }
        /// <summary>
        /// Raw string receipts are ignored, since uploads are handled through the form-data event.
        /// </summary>
        private static void server_ReceiveEvent(string receive)
        {
        }
        private static void server_ExceptionEvent(Exception obj)
        {
            // Listener errors are only logged under the recording log category and do not stop the
            // process.
            CommMethod.LogWriteFunc("", "Http Listener通讯异常:" + obj.Message, "录音日志");
        }
        private static void server_ConnectEvent(string str)
        {
            CommMethod.LogWriteFunc("", str, "录音日志");
        }
        #endregion
    }
}
