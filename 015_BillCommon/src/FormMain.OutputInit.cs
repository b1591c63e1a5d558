/*
 * Rebuilds the program's file, UDP and serial outputs from the stored output integration records,
 * and supplies the helpers that build hotel-management reply frames. Both init methods first close
 * any existing client, clientTwo, tcpClient_New, tcpServer_New and sp objects, then split the
 * records into per-channel lists. Each channel's enable flag is set from the State of that list's
 * first record, and the UDP and COM handlers run only when that flag is set. They then reload
 * JGBMZ and YYBMZ, the comma-separated code lists that getLanguageBM and getExtensionGradeBM match
 * against by position. InitFileUDPCOMOutput can also start the two Ware threads and their timer
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TcpBaseClient_New;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.DataModel;
using TELSALIA.BillCommon.Models.CustomModel;
using GS.LogLib;
using SafeNetAuthorized;
using BillCommon.CallTimer;
using System.Net.Sockets;
using TapiInterface;
using PBXCommon;
using PBXInterface;
using ProgramUtilData;
using System.Net.Http;

namespace BillCommon {
    public partial class FormMain : Form {
        /// <summary>
        /// 初始化文件、UDP、COM 输出
        /// </summary>
        private void InitFileUDPCOMOutput() {
            try {
                // The threads are created only while WareThread is null, so later calls to this
                // method never start a second pair.
                if (WareThread == null) {
                    string FJMAC = appConfigManager.GetModel("TFJPBXBrand");
                    // The brand checks sit inside the usingPbxAll != null conjunction. A null
                    // usingPbxAll therefore always reaches the else branch, even when TFJPBXBrand
                    // matches one of the three listed values. A match leaves the threads
                    // unstarted.
                    if (usingPbxAll != null && (usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model == "S" ||
                        usingPbxAll.Brand == "IPPBX" && usingPbxAll.Model == "IPPBX" ||
                        usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model.Contains("P") ||
                        FJMAC == "鼎信通达" ||
                        FJMAC == "星网锐捷" ||
                        FJMAC == "网经")) {
                    }
                    else {
                        string key = appConfigManager.GetModel("SafeNetNumber");
                        // Both threads are background threads, so they do not keep the process
                        // alive when the form closes.
                        if (key != "接口") {
                            WareThread = new Thread(WareConnect);
                            WareThread.Name = "Ware Thread";
                            WareThread.IsBackground = true;
                            WareThread.Start();
                            WareThreadTwo = new Thread(WareConnectTwo);
                            WareThreadTwo.Name = "WareTwo Thread";
                            WareThreadTwo.IsBackground = true;
                            WareThreadTwo.Start();
                            StartTimerWare("");
                        }
                    }
                }

                // Existing connections are closed before the configuration is re-read, so the
                // handlers below work with a new configuration. The references themselves are not
                // set to null here.
                if (client != null) {
                    client.Close();
                }
                if (clientTwo != null) {
                    clientTwo.Close();
                }
                if (tcpClient_New != null) {
                    tcpClient_New.Close();
                }
                if (tcpServer_New != null) {
                    tcpServer_New.Dispose();
                }
                if (sp != null) {
                    sp.Close();
                }
                List<Outputintegration> Outputintegrations = outputintegrationManager.GetModelList("");

                //输出文件
                outputFileList_New = Outputintegrations.FindAll(o => o.IsStartFileOutput == 1);
                // Only the first matching record's State decides the flag. When no record enables
                // file output, enableFile keeps whatever value it already had.
                if (outputFileList_New.Count > 0) {
                    if (outputFileList_New[0].State == 1) {
                        enableFile = true;
                    }
                    else {
                        enableFile = false;
                    }
                }

                //UDP输出
                outputUDPList_New = Outputintegrations.FindAll(o => o.IsStartUDP == 1);
                if (outputUDPList_New.Count > 0) {
                    if (outputUDPList_New[0].State == 1) {
                        enableUDP = true;
                        // DealOutputUDP_New runs only when the first UDP record has State 1.
                        DealOutputUDP_New();
                    }
                    else {
                        enableUDP = false;
                    }
                }
                //串口输出
                outputCOMList_New = Outputintegrations.FindAll(o => o.IsStartCOM == 1);
                if (outputCOMList_New.Count > 0) {
                    if (outputCOMList_New[0].State == 1) {
                        enableCOM = true;
                        DealOutputCOM_New();
                    }
                    else {
                        enableCOM = false;
                    }
                }
                // These two lines create fresh AppConfigManager instances, whereas
                // InitOutputParam_NEW reads the same keys through the shared appConfigManager.
                JGBMZ = new AppConfigManager().GetModel("酒管编码值");
                YYBMZ = new AppConfigManager().GetModel("语言编码值");
            }
            catch (Exception ex) {
                // Any exception in the block lands here. Steps after the failing one are skipped,
                // so some flags may already be updated while others are not.
                LogWriter.Log.Error("输出集成的配置参数有误，请检查数据库！");
                ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Blocker, "输出集成的配置参数有误，" + ex.Message);
            }
        }
        /// <summary>
        /// 转换串口校验位、停止位名称
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private string GetOpinion(string name) {
            // Parity names and stop-bit names share one switch, and the results match the member
            // names of the Parity and StopBits enums. Any unknown name returns an empty string.
            string strOpinion = "";
            switch (name) {
                case "无":
                    strOpinion = "None";
                    break;
                case "奇校验":
                    strOpinion = "Odd";
                    break;
                case "偶校验":
                    strOpinion = "Even";
                    break;
                case "标志":
                    strOpinion = "Mark";
                    break;
                case "空格":
                    strOpinion = "Space";
                    break;
                case "1":
                    strOpinion = "One";
                    break;
                case "2":
                    strOpinion = "Two";
                    break;
                case "1.5":
                    strOpinion = "OnePointFive";
                    break;
            }
            return strOpinion;
        }

        /// <summary>
        /// 获取酒管iser包发送数据的编码
        /// </summary>
        /// <param name="language"></param>
        /// <returns></returns>
        private string getLanguageBM(string language) {
            // Without a comma in YYBMZ the result is always "". The position of the first entry
            // contained in language picks the result. For example, YYBMZ "zh,en,ja" with language
            // "en-US" matches at index 1 and returns "英文". Entries past index 2 can match but
            // return nothing.
            if (YYBMZ.Contains(",")) {
                int i = 0;
                foreach (string s in YYBMZ.Split(',')) {
                    if (language.Contains(s)) {
                        if (i == 0) {
                            return "中文";
                        }
                        else if (i == 1) {
                            return "英文";
                        }
                        else if (i == 2) {
                            return "日文";
                        }
                    }
                    i++;
                }
            }
            return "";
        }
        /// <summary>
        /// 获取酒管iser包发送数据的编码
        /// </summary>
        /// <param name="ExtensionGrade"></param>
        /// <returns></returns>
        private string getExtensionGradeBM(string ExtensionGrade) {
            // A null or empty grade returns "" before JGBMZ is consulted.
            if (string.IsNullOrEmpty(ExtensionGrade)) {
                return "";
            }
            if (JGBMZ.Contains(",")) {
                int i = 0;
                // The matching works like getLanguageBM, but with six positions. For example,
                // JGBMZ "A,B,C,D,E,F" with grade "D" reaches index 3 and returns "内线". Because
                // matching is by substring, an earlier short entry can shadow a later one.
                foreach (string s in JGBMZ.Split(',')) {
                    if (ExtensionGrade.Contains(s)) {
                        if (i == 0) {
                            return "国际长途";
                        }
                        else if (i == 1) {
                            return "国内长途";
                        }
                        else if (i == 2) {
                            return "市话";
                        }
                        else if (i == 3) {
                            return "内线";
                        }
                        else if (i == 4) {
                            return "限制外线呼入";
                        }
                        else if (i == 5) {
                            return "全部限制";
                        }
                    }
                    i++;
                }
            }
            return "";
        }

        /// <summary>
        /// 获取返回酒管iser包的字符串
        /// </summary>
        /// <param name="ext"></param>
        /// <param name="str3"></param>
        /// <returns></returns>
        private string setReturnStr(string ext, string str3) {
            // The extension is passed through GetDealwithPrefix with true before it is padded, so
            // the frame carries the processed number.
            ext = GetDealwithPrefix(ext, true);
            string Address = "R";
            // For example, "801" becomes "801  ", which gives the 6-character payload "R801  "
            // before hex encoding.
            string formatExt = CommMethod.FillinSpace_After(ext, 5);    //将传入的字符串转换为长度为5位的字符串，若不足5位补空格
            string strPack = CommMethod.ToHex(string.Format("{0}{1}", Address, formatExt), "gb2312", true);   //将拼接后的字符串转换为hex编码样式，R + 5位长度字符串
            strPack = strPack.ToUpper() + " " + str3;   //字母大写，加上str3
            // The checksum is taken over the uppercased hex text plus str3, so uppercasing must
            // happen first or the checksum would change.
            string verify = CommMethod.GetVerify(strPack);  //获取校验码
            char[] verArr = verify.ToCharArray();
            string verifyStr = "";
            foreach (char v in verArr) {
                // Each checksum character is hex-encoded as UTF-8. Because of the format string,
                // verifyStr starts with a space, which separates it from strPack in the frame
                // below.
                verifyStr = string.Format("{0} {1}", verifyStr, CommMethod.ToHex(v.ToString(), "utf-8", false));    //为校验码增加编码样式
            }
            // The frame reads "02 <payload hex> <str3> <checksum hex> 03". It is returned as a hex
            // text string, not as raw bytes.
            string retString = string.Format("{0} {1}{2} {3}", "02", strPack, verifyStr, "03"); //组合数据+校验码 02为STX，03为ETX
            return retString;
        }


        /// <summary>
        /// 初始化输出集成设置
        /// </summary>
        /// <param name="Outputintegrations"></param>
        private void InitOutputParam_NEW(List<Outputintegration> Outputintegrations) {
            // A null or empty list skips closing and rebuilding entirely, but the code lists are
            // still reloaded and OMServer still runs.
            if (Outputintegrations != null && Outputintegrations.Count > 0) {
                if (client != null) {
                    client.Close();
                }
                if (clientTwo != null) {
                    clientTwo.Close();
                }
                if (tcpClient_New != null) {
                    tcpClient_New.Close();
                }
                if (tcpServer_New != null) {
                    tcpServer_New.Dispose();
                }
                if (sp != null) {
                    sp.Close();
                }
                //输出文件
                outputFileList_New = Outputintegrations.FindAll(o => o.IsStartFileOutput == 1);
                //UDP输出
                outputUDPList_New = Outputintegrations.FindAll(o => o.IsStartUDP == 1);
                //串口输出
                outputCOMList_New = Outputintegrations.FindAll(o => o.IsStartCOM == 1);

                //输出文件
                if (outputFileList_New.Count > 0) {
                    // As in InitFileUDPCOMOutput, only the first record per channel is consulted,
                    // and an empty list leaves the previous flag unchanged.
                    if (outputFileList_New[0].State == 1) {
                        enableFile = true;
                    }
                    else {
                        enableFile = false;
                    }
                }
                //UDP输出
                if (outputUDPList_New.Count > 0) {
                    if (outputUDPList_New[0].State == 1) {
                        enableUDP = true;
                        // The UDP handler runs after the old connections were closed above, so it
                        // does not coexist with the previous ones.
                        DealOutputUDP_New();
                    }
                    else {
                        enableUDP = false;
                    }
                }
                //串口输出
                if (outputCOMList_New.Count > 0) {
                    if (outputCOMList_New[0].State == 1) {
                        enableCOM = true;
                        // DealOutputCOM_New is reached only after sp has been closed, so a port
                        // left open by the earlier configuration is released before this runs.
                        DealOutputCOM_New();
                    }
                    else {
                        enableCOM = false;
                    }
                }
            }
            //每次重新进入设置界面刷新入酒管参数配置
            JGBMZ = appConfigManager.GetModel("酒管编码值");
            YYBMZ = appConfigManager.GetModel("语言编码值");

            // OMServer is always called last, whatever the list contained, after the flags and
            // code lists are in place.
            OMServer();
        }


    }
}
