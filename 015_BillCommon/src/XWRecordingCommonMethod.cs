/*
 * Records phone calls by asking a call-control platform over HTTP to stream a call's RTP audio to
 * two local UDP ports, then mixing both directions into a WAV file. RecordStart picks what to do
 * for each call: note the call, play a prompt, or call rtp_record_start. That method reserves two
 * ports with GetPort, and OpenDicXW opens both listeners and registers them under call_id in
 * _dicXW before a thread posts the start request. Each packet raises a receive event, which
 * decodes it into that direction's buffer; the output side writes the mixed audio. Close flushes
 * what is left, finalizes the file, optionally converts it to MP3, stores a record row and removes
 * the call's entry.
 */
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.DataModel;
using NAudio.MediaFoundation;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using System.IO;
using System.Net.NetworkInformation;

namespace BillCommon
{
    /// <summary>
    /// All state is static, so every call handled by the process shares the same dictionaries,
    /// lists and settings.
    /// </summary>
    public class XWRecordingCommonMethod
    {
        //录音服务器IP
        public static string _IPAddress = "";
        //录音服务器IP转换成地址
        public static IPAddress _addr = null;
        /// <summary>
        /// The string "false" turns the prompt off; any other value is added as a file name to the
        /// sound path sent in play_message.
        /// </summary>
        public static string _IsInterstitialVoice = "false";
        public static string _RecordingDTMF = "";
        //存储XW本地和远程的端口和录音流
        public static Dictionary<string, List<XWUDPBase>> _dicXW = new Dictionary<string, List<XWUDPBase>>();
        //录音存放默认路径
        public static string _DefaultPath = "";

        /// <summary>
        /// Maps an extension to its call number plus "&amp;"; only RecordStart with type 11 adds to
        /// it.
        /// </summary>
        public static Dictionary<string, string> _dicNeeded = new Dictionary<string, string>();
        /// <summary>
        /// Extensions a prompt has already been started for, so RecordStart plays it at most once
        /// while the extension stays listed.
        /// </summary>
        public static List<string> _listPlay = new List<string>();

        /// <summary>
        /// Only the exact value "mp3" makes Close convert the finished WAV; any other value keeps
        /// the WAV.
        /// </summary>
        public static string _RecordFileType = "";


        /// <summary>
        /// Returns true only when recording was actually requested. Type 11 just notes the call, a
        /// configured prompt plays it, and otherwise recording starts; both other branches return
        /// false.
        /// </summary>
        public static bool RecordStart(string ext, string call_id,int? RecordingType,string callNumber="")
        {
            if ((int?)RecordingType == 11)
            {
                // A repeated extension is ignored, so the first call number stored for it is kept.
                if (!_dicNeeded.ContainsKey(ext))
                    _dicNeeded.Add(ext, callNumber+"&");
                return false;
            }
            else if (_IsInterstitialVoice == "false")
            {
                rtp_record_start(ext, call_id);
                return true;
            }
            else
            {
                if (!_listPlay.Contains(ext))
                {
                    _listPlay.Add(ext);
                    string[] obj = new string[] { call_id, callNumber, ext };
                    var sendThread = new Thread(new ParameterizedThreadStart(play_messageThread));
                    sendThread.Start(obj);
                }
                return false;
            }
        }
        /// <summary>
        /// Runs on its own thread started by RecordStart, so the caller returns before either HTTP
        /// post finishes.
        /// </summary>
        static void play_messageThread(object obj)
        {
            var objs = (string[])obj;
            var call_id = objs[0];
            var Calleid = objs[1];
            var device_id = objs[2];
            // The first prompt goes to the device named by the extension.
            string info = "{\"dialog_id\":\"" + FormMain._req.Session + "\",\"type\":\"File\",\"message_to_be_played\":\"/starnet/usr/share/mp/sounds/cn/ivr/user/" + _IsInterstitialVoice + "\",\"over_connection\":{\"call_id\":\"" + call_id + "\",\"device_id\":\"" + device_id + "\"},\"termination\":\"end_of_message_detected\"}";
            FormMain._req.HttpPost("http://" + FormMain._req.IpOrPort + "/papi/v1/call/play_message", info);
            // The second prompt sends the same file to the device named by the call number.
            info = "{\"dialog_id\":\"" + FormMain._req.Session + "\",\"type\":\"File\",\"message_to_be_played\":\"/starnet/usr/share/mp/sounds/cn/ivr/user/" + _IsInterstitialVoice + "\",\"over_connection\":{\"call_id\":\"" + call_id + "\",\"device_id\":\"" + Calleid + "\"},\"termination\":\"end_of_message_detected\"}";
            FormMain._req.HttpPost("http://" + FormMain._req.IpOrPort + "/papi/v1/call/play_message", info);
        }
        /// <summary>
        /// Port search starts above 4000. With nothing in use, GetPort(4000) returns 4001 for
        /// receive and GetPort(4001) returns 4002 for transmit; GetPort always adds one first, so
        /// Tport is above Rport.
        /// </summary>
        public static void rtp_record_start(string ext, string call_id)
        {
            //查找正在使用的端口
            int k = 4000;
            //获取一个可用的端口
            var Rport= GetPort(k);
            //在使用的端口号加一
            k = Rport;
            var  Tport= GetPort(k);
            //存储端口和录音流
            if (OpenDicXW(ext, call_id, Rport, Tport))
            {
                // The platform is asked to send audio only after OpenDicXW has opened both
                // listeners and registered the call.
                string[] obj = new string[] { call_id, ext, Rport.ToString(), Tport.ToString() };
                var sendThread = new Thread(new ParameterizedThreadStart(rtp_record_startThread));
                sendThread.Start(obj);
            }
        }
        /// <summary>
        /// Sends the rtp_record_start request with _IPAddress and both ports. The rx port feeds the
        /// input listener and the tx port feeds the output listener.
        /// </summary>
        static void rtp_record_startThread(object obj)
        {
            var objs = (string[])obj;
            var call_id = objs[0];
            var device = objs[1];
            var Rport = objs[2];
            var Tport = objs[3];
            string info = "{\"dialog_id\":\"" + FormMain._req.Session + "\",\"connection_to_recorded\":{\"call_id\":\"" + call_id + "\",\"device_id\":\"" + device + "\"},\"record_address\":\"" + _IPAddress + "\",\"record_port_rx\":\"" + Rport + "\",\"record_port_tx\":\"" + Tport + "\"}";
            FormMain._req.HttpPost("http://" + FormMain._req.IpOrPort + "/papi/v1/call/rtp_record_start", info);
        }
        /// <summary>
        /// Returns false without opening anything when there is no request object, no parsed
        /// address, or call_id is already registered. Exceptions are logged and also give false.
        /// </summary>
        public static bool OpenDicXW(string ext, string call_id, int Rport, int Tport)
        {
            try
            {
                if (FormMain._req != null && _addr != null && !_dicXW.ContainsKey(call_id))
                {
                    // Taken once so that the folder date and the file timestamp agree.
                    DateTime time = DateTime.Now;
                    //存储本地端口和远程端口和录音流
                    List<XWUDPBase> list = new List<XWUDPBase>();

                    XWUDPBase RUDPBase = new XWUDPBase(_addr, Rport, ext, call_id, Encoding.Default);
                    RUDPBase.RTPName = "输入";
                    RUDPBase.ReceiveEvent += new XWUDPBase.ReceiveDelegate(RUDPBase_ReceiveEvent);
                    RUDPBase.CatchExceptionEvent += new XWUDPBase.CatchExceptionDelegate(UDPBase_CatchExceptionEvent);
                    RUDPBase.Init();
                    list.Add(RUDPBase);

                    XWUDPBase TUDPBase;
                    
                    // File.Exists is false for a directory, so CreateDirectory runs each time; it
                    // does nothing if the folder already exists.
                    string path = _DefaultPath + "\\" + time.ToString("yyyyMMdd");//日期年月 
                    if (!File.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    TUDPBase = new XWUDPBase(_addr, Tport, ext, call_id, Encoding.Default);
                    // Only the output listener gets the writer. For extension 8001 the file is
                    // named 8001_ followed by a yyyyMMddHHmmss timestamp and .wav.
                    TUDPBase.record = new WaveFileWriter(path + "\\" + ext + "_" + time.ToString("yyyyMMddHHmmss") + ".wav", XWUDPBase.codec.RecordFormat);
                    // The mixer reads both listeners' buffers, so a mixed chunk holds both sides
                    // of the call.
                    TUDPBase.streamProvider = new MixingSampleProvider(new ISampleProvider[]
                    {
                        RUDPBase.WaveProvider.ToSampleProvider(),
                        TUDPBase.WaveProvider.ToSampleProvider()
                    });
                    TUDPBase.RTPName = "输出";
                    TUDPBase.ReceiveEvent += new XWUDPBase.ReceiveDelegate(TUDPBase_ReceiveEvent);
                    TUDPBase.CatchExceptionEvent += new XWUDPBase.CatchExceptionDelegate(UDPBase_CatchExceptionEvent);
                    TUDPBase.Init();
                    list.Add(TUDPBase);

                    // The call is registered only after both Init calls succeed; close matching
                    // and port skipping depend on this entry.
                    _dicXW.Add(call_id, list);

                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                StringBuilder LogMsg = new StringBuilder();
                LogMsg.AppendLine(string.Format("OpenDicXW:{0}", ex.Message));
                LogMsg.AppendLine("异常种类" + ex.GetType().Name);
                LogMsg.AppendLine("系统信息" + ex.Message.ToString());
                LogMsg.AppendLine("系统调用信息" + ex.StackTrace);
                LogMsg.AppendLine("异常对象或者程序名称" + ex.Source);
                LogMsg.AppendLine("异常方法名称" + ex.TargetSite);
                FormMain._req.WriteLog("录音日志", LogMsg.ToString());
                return false;
            }
        }

        static void UDPBase_CatchExceptionEvent(Exception ex)
        {
            FormMain._req.WriteLog("录音日志", ex.Message);
        }
        /// <summary>
        /// Strips the RTP header, decodes the payload with the shared codec, and appends it to the
        /// buffer of the listener whose port received it. Any exception drops that packet silently.
        /// </summary>
        static void RUDPBase_ReceiveEvent(byte[] receive, string ext, string call_id, int port)
        {
            try
            {
                receive = RtpPacket.Parse(receive, receive.Length).Data;
                receive = XWUDPBase.codec.Decode(receive, 0, receive.Length);


                if (_dicXW.ContainsKey(call_id))
                {
                    XWUDPBase xud;
                    xud = _dicXW[call_id].Find(xw => xw.localPort == port);
                    if (xud != null)
                        xud.WaveProvider.AddSamples(receive, 0, receive.Length);
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Appends the decoded packet to its own buffer, then writes to the file only as much mixed
        /// audio as both directions have buffered.
        /// </summary>
        static void TUDPBase_ReceiveEvent(byte[] receive, string ext, string call_id, int port)
        {
            try
            {
                receive = RtpPacket.Parse(receive, receive.Length).Data;
                receive = XWUDPBase.codec.Decode(receive, 0, receive.Length);


                if (_dicXW.ContainsKey(call_id))
                {
                    // These empty placeholders stay at 0 bytes when a listener is not found, which
                    // stops the write below.
                    var Rrud = new BufferedWaveProvider(XWUDPBase.codec.RecordFormat);
                    var Trud = new BufferedWaveProvider(XWUDPBase.codec.RecordFormat);
                    XWUDPBase xud;
                    // The other direction is found by port inequality, which relies on each call
                    // having exactly two listeners.
                    xud = _dicXW[call_id].Find(xw => xw.localPort != port);
                    if (xud != null)
                        Rrud = xud.WaveProvider;
                    xud = _dicXW[call_id].Find(xw => xw.localPort == port);
                    if (xud != null && xud.record != null && xud.streamProvider != null)
                    {
                        xud.WaveProvider.AddSamples(receive, 0, receive.Length);
                        Trud = xud.WaveProvider;

                        byte[] buffer = null;

                        // Example: input holds 320 bytes and output holds 480. Then 320 bytes are
                        // read from the mix and written, and 160 output bytes wait for the next
                        // packet. Using the smaller count keeps the mix from padding the emptier
                        // side with silence.
                        if (Rrud.BufferedBytes > 0 && Trud.BufferedBytes > 0)
                        {
                            buffer = new byte[(new[] { Rrud.BufferedBytes, Trud.BufferedBytes }).Min()];
                            xud.streamProvider.ToWaveProvider16().Read(buffer, 0, buffer.Length);
                            xud.record.Write(buffer, 0, buffer.Length);
                        }
                    }
                }
            }
            catch
            { }
        }



        /// <summary>
        /// Does nothing for an unknown call_id. Otherwise it writes the remaining audio, finalizes
        /// and maybe converts the file, saves a record, closes both listeners and drops the entry.
        /// </summary>
        public static void Close(string ext, string call_id)
        {
            try
            {
                if (_dicXW.ContainsKey(call_id))
                {
                    var rud = new BufferedWaveProvider(XWUDPBase.codec.RecordFormat);
                    var xud = new BufferedWaveProvider(XWUDPBase.codec.RecordFormat);
                    XWUDPBase Rud;
                    Rud = _dicXW[call_id].Find(xw => xw.RTPName == "输入");
                    if (Rud != null)
                        rud = Rud.WaveProvider;
                    XWUDPBase Tud;
                    Tud = _dicXW[call_id].Find(xw => xw.RTPName == "输出");
                    if (Tud != null && Tud.record != null && Tud.streamProvider != null)
                    {
                        var fillpath = Tud.record.Filename;
                        xud = Tud.WaveProvider;
                        // Max is used so the longer side is written in full; BufferedWaveProvider
                        // pads the shorter side with silence by default.
                        byte[] buffer = new byte[(new[] { rud.BufferedBytes, xud.BufferedBytes }).Max()];
                        Tud.streamProvider.ToWaveProvider16().Read(buffer, 0, buffer.Length);
                        Tud.record.Write(buffer, 0, buffer.Length);

                        // Disposing writes the final WAV header, so the file is complete before it
                        // is read for conversion.
                        Tud.record.Dispose();

                        RecordCDRInfo recordinfo = new RecordCDRInfo();
                        // CallNumber and ExtensionNum both get the extension, and start and end
                        // time are the same moment.
                        recordinfo.CallNumber = ext;
                        recordinfo.ExtensionNum = ext;
                        DateTime datetime = DateTime.Now;
                        recordinfo.StartTime = datetime;
                        recordinfo.EndTime = datetime;
                        if (_RecordFileType == "mp3")
                        {
                            try
                            {
                                if (File.Exists(fillpath))
                                {
                                    // Media Foundation must be started before
                                    // MediaFoundationEncoder can write MP3.
                                    MediaFoundationApi.Startup();

                                    using (var rd = new WaveFileReader(fillpath))
                                    {
                                        // Encodes at 192 kbps next to the WAV, changing only the
                                        // extension in the path.
                                        MediaFoundationEncoder.EncodeToMp3(rd, fillpath.Replace(".wav", ".mp3"), 192000);
                                    }
                                    var mp3Path = fillpath.Replace(".wav", ".mp3");
                                    // The WAV is deleted only when the MP3 exists. If conversion
                                    // throws, fillpath still points at the WAV, which is stored
                                    // instead.
                                    if (File.Exists(mp3Path))
                                    {
                                        File.Delete(fillpath);
                                    }
                                    fillpath = mp3Path;
                                }
                            }
                            catch (Exception ex)
                            {
                                StringBuilder LogMsg = new StringBuilder();
                                LogMsg.AppendLine(string.Format("wav转mp3:{0}", ex.Message));
                                LogMsg.AppendLine("异常种类" + ex.GetType().Name);
                                LogMsg.AppendLine("系统信息" + ex.Message.ToString());
                                LogMsg.AppendLine("系统调用信息" + ex.StackTrace);
                                LogMsg.AppendLine("异常对象或者程序名称" + ex.Source);
                                LogMsg.AppendLine("异常方法名称" + ex.TargetSite);
                                FormMain._req.WriteLog("录音日志", LogMsg.ToString());
                            }
                        }
                        RecordingCommonMethod rcm = new RecordingCommonMethod();
                        // The path returned by Backup, with the tag "XW", is the one saved in the
                        // record.
                        recordinfo.RecordingPath = rcm.Backup(fillpath, "XW");
                        recordinfo.ReservedFile = call_id;
                        string errorinfo = "";
                        new RecordCDRManager().ADD(recordinfo, out errorinfo);
                    }
                    // The listeners are closed only when both were found.
                    if (Rud != null && Tud != null)
                    {
                        Rud.Close();
                        Tud.Close();
                    }
                    // The entry is removed even when no file was written, so the same call_id can
                    // be opened again.
                    _dicXW.Remove(call_id);
                }
            }
            catch (Exception ex)
            {
                StringBuilder LogMsg = new StringBuilder();
                LogMsg.AppendLine(string.Format("Close:{0}", ex.Message));
                LogMsg.AppendLine("异常种类" + ex.GetType().Name);
                LogMsg.AppendLine("系统信息" + ex.Message.ToString());
                LogMsg.AppendLine("系统调用信息" + ex.StackTrace);
                LogMsg.AppendLine("异常对象或者程序名称" + ex.Source);
                LogMsg.AppendLine("异常方法名称" + ex.TargetSite);
                FormMain._req.WriteLog("录音日志", LogMsg.ToString());
            }
        }

        /// <summary>
        /// Starts at port+1 and steps past ports that have active UDP listeners. Then it makes one
        /// pass over registered listeners, adding one for each matching port. Example: from 4000,
        /// with 4001 busy in the system and 4002 held by a call, it returns 4003.
        /// </summary>
        public static int GetPort(int port)
        {
            port++;
            while(PortInUse(port))
            {
                port++;
            }
            List<XWUDPBase> list = new List<XWUDPBase>();
            foreach (var item in _dicXW.Keys)
            {
                list= _dicXW[item];
                foreach (var udp in list)
                {
                    if (udp != null)
                        if (port == udp.localPort)
                            port++;
                }
            }
            return port;
        }

        /// <summary>
        /// Checks only active UDP listeners. Any exception while querying makes the port count as
        /// free.
        /// </summary>
        static bool PortInUse(int portno)
        {
            try
            {
                bool isUsed = false;
                IPGlobalProperties ipGP = IPGlobalProperties.GetIPGlobalProperties();
                IPEndPoint[] ConnectionEndPoints = null;
                ConnectionEndPoints = ipGP.GetActiveUdpListeners();
                foreach (IPEndPoint endPoint in ConnectionEndPoints)
                {
                    if (endPoint.Port == portno)
                    {
                        isUsed = true;
                        break;
                    }
                }
                ConnectionEndPoints = null;
                ipGP = null;
                return isUsed;
            }
            catch
            {
                return false;
            }
        }
    }
}
