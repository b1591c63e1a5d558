/*
 * Bridges a hotel-management middleware and the telephone switch: HandleSend_Wake turns a wake-up
 * request into a fixed-width text line, and HandleReceive_InOut cuts a fixed-width
 * check-in/check-out record into fields and pushes the resulting room state to the switch. Both
 * read a ';'-separated parameter string. Its first part is a comma list of field specs: a spec is
 * enabled by a 'T' before its last ']', has a name between '|' marks, an optional value between
 * '‖' marks and a width in '(...)' or '<...>'. SetStrSB pads each outgoing field.
 * GetDealwithPrefix maps room numbers to extension numbers by adding or removing a configured
 * prefix before the switch is addressed. On check-out the receive path also closes pending
 * wake-ups and sends a lights-off command, while guide shows the switch setup dialog and may start
 * bill reception afterwards.
 */
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.CustomModel;
using TELSALIA.BillCommon.Models.DataModel;
using GS.LogLib;
using Newtonsoft.Json;
using NPinyin;
using ProgramUtil;
using PublicAccount;
using PBXCommon;
using PBXInterface;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NAudio.Wave;

namespace BillCommon
{
    /// <summary>
    /// 监控通信界面
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// 中间件：获取或设置万里通增值模块参数
        /// </summary>
        private static string MiddleWareParameter
        {
            // Reads the static field _MiddleWareParameter, so every FormMain instance shares one
            // value; HandleSend_Wake needs it non-null, and a null value ends in its catch block
            // with an empty result.
            get { return _MiddleWareParameter; }
            set { _MiddleWareParameter = value; }
        }
        /// <summary>
        /// 跳转自动引导界面
        /// </summary>
        private void guide()
        {
            // FormPBX is shown modally, so the start prompt below runs only after the user closes
            // the setup dialog.
            FormPBX form = new FormPBX(usingPbxAll, true);
            form.ShowDialog();
            // The prompt is considered only when isPoint is set and at least one switch record
            // exists (GetModelList with an empty filter); otherwise isPoint keeps its value and
            // the next call checks again.
            if (isPoint && usingpbxManager.GetModelList("").Count > 0)
            {
                if (usingPbxAll != null)
                {
                    // Only a switch that is currently stopped is offered a start; a running one is
                    // left as it is.
                    if (usingPbxAll.IsRunning == false)
                    {
                        DialogResult result = ProgramUtil.MessageBox.Confrim("现在交换机处于停止状态，是否启动？");
                        if (result == DialogResult.Yes)
                        {
                            // The running flag is set in memory first, then converted to a
                            // Usingpbx record and persisted through usingpbxManager.Update, so the
                            // stored state is written before bill reception starts.
                            usingPbxAll.IsRunning = true;
                            Usingpbx up = pbx.GetUsingPbxFromUsingPbxAllInfo(usingPbxAll);
                            string strError = "";
                            usingpbxManager.Update(up, out strError);
                            // Starts bill reception through the switch's communication interface,
                            // then passes the new running and normal flags to
                            // formPBX_SetStartStopEvent so the form can reflect them.
                            usingPbxAll.CommuInterface.StartReceiveBill();
                            formPBX_SetStartStopEvent(usingPbxAll.IsRunning, usingPbxAll.IsNormal);
                        }
                    }
                }
                // Cleared after the check has run, so later calls skip the prompt until isPoint is
                // set again.
                isPoint = false;
            }
        }
        /// <summary>
        /// 中间件：处理发送叫醒数据（酒管=》数据库〔==》〕=》交换机）
        /// </summary>
        /// <param name="FJHM"></param>
        /// <param name="dt"></param>
        /// <param name="JSJG"></param>
        /// <returns></returns>
        private static string HandleSend_Wake(string FJHM, DateTime dt, string JSJG)
        {
            // Any exception, such as a null MiddleWareParameter or an enabled spec without '|'
            // marks (IndexOf gives -1 and Substring throws), is logged and yields an empty string
            // instead of a line.
            try
            {
                StringBuilder strValue = new StringBuilder();
                // An empty parameter, or one that does not split into exactly three ';' parts,
                // skips field building; the method then returns only the line ending.
                if (MiddleWareParameter.Length > 0)
                {
                    string[] MiddleWareParameterArr = MiddleWareParameter.Split(';');
                    if (MiddleWareParameterArr.Length == 3)
                    {
                        int BitWide = 0;
                        string Name = "";
                        // Only the first ';' part is used here; it is a comma list of field specs,
                        // emitted in list order.
                        string[] strSend = MiddleWareParameterArr[0].Split(',');
                        foreach (string item in strSend)
                        {
                            string strFormat = "";
                            if (item.Contains("[") && item.Contains("]"))
                            {
                                // A spec is used only when the character just before its last ']'
                                // is 'T'; any other flag skips the spec and nothing is written for
                                // it.
                                if (item.Substring(item.LastIndexOf(']') - 1, 1) == "T")
                                {
                                    // The text between the first and last '|' is mapped to a field
                                    // name by CommMethod.ComparisonWake_Name; the branches below
                                    // compare against that returned name, and a name matching none
                                    // of them writes nothing.
                                    Name = CommMethod.ComparisonWake_Name(item.Substring(item.IndexOf('|'), item.LastIndexOf('|') - item.IndexOf('|')).Replace("|", ""));
                                    //获取数据类型如yyyy-MM-dd
                                    if (item.Contains("‖"))
                                    {
                                        // The text between the '‖' marks is the format for the
                                        // date and time fields and the literal code for the
                                        // function-code field; without '‖' it stays empty.
                                        strFormat = item.Substring(item.IndexOf('‖'), item.LastIndexOf('‖') - item.IndexOf('‖')).Replace("‖", "");
                                    }
                                    if (Name == "功能码")
                                    {
                                        // For the function code, the '‖' text itself is the value
                                        // sent, padded to the spec width.
                                        SetStrSB(item, strFormat, BitWide, strValue);
                                    }
                                    else if (Name == "房间号码")
                                    {
                                        SetStrSB(item, FJHM, BitWide, strValue);
                                    }
                                    else if (Name == "叫醒日期")
                                    {
                                        string formatCurrent = "";
                                        if (strFormat.Trim().Length <= 0)
                                        {
                                            // Without a format the date is written as eight
                                            // digits, year first, then month and day.
                                            formatCurrent = dt.ToString("yyyyMMdd");
                                        }
                                        else
                                        {
                                            formatCurrent = dt.ToString(strFormat);
                                        }
                                        // A custom format is passed straight to DateTime.ToString,
                                        // so it follows .NET date format strings.
                                        SetStrSB(item, formatCurrent, BitWide, strValue);
                                    }
                                    else if (Name == "叫醒时间")
                                    {
                                        string formatCurrent = "";
                                        if (strFormat.Trim().Length <= 0)
                                        {
                                            // Without a format the time is 24-hour HH:mm, e.g.
                                            // 7:05 PM becomes "19:05".
                                            formatCurrent = dt.ToString("HH:mm");
                                        }
                                        else
                                        {
                                            formatCurrent = dt.ToString(strFormat);
                                        }
                                        SetStrSB(item, formatCurrent, BitWide, strValue);
                                    }
                                    else if (Name == "叫醒结果")
                                    {
                                        // JSJG is written as the result field without any
                                        // conversion, only padded.
                                        SetStrSB(item, JSJG, BitWide, strValue);
                                    }
                                }
                            }
                        }
                    }
                }
                // The CR/LF terminator is always added, so a configuration that matched no fields
                // still produces "\r\n".
                strValue.Append("\r\n");
                return strValue.ToString();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Error("中间件→酒管叫醒参数错误：" + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// 构造字符串
        /// </summary>
        /// <param name="item">字符</param>
        /// <param name="value">值</param>
        /// <param name="BitWide">长度</param>
        /// <param name="strValue">总叫醒参数拼串</param>
        private static void SetStrSB(string item, string value, int BitWide, StringBuilder strValue)
        {
            // The width is the number between '(' and ')'; a non-numeric width parses to 0 and no
            // padding is added. TryParse overwrites the BitWide argument, so the caller's value
            // has no effect. A value longer than the width is appended whole, not cut. With "[("
            // the spaces go before the value: width 6 and "201" give "   201".
            if (item.Contains("[("))//左对齐
            {
                int.TryParse(item.Substring(item.IndexOf('('), item.IndexOf(')') - item.IndexOf('(')).Replace("(", ""), out BitWide);
                if (value.Length < BitWide)
                {
                    for (int i = 0; i < BitWide - value.Length; i++)
                    {
                        strValue.Append(" ");
                    }
                }
                strValue.Append(value);
            }
            else if (item.Contains("("))//右对齐
            {
                // A plain "(" spec pads after the value instead: width 6 and "201" give "201   ".
                int.TryParse(item.Substring(item.IndexOf('('), item.IndexOf(')') - item.IndexOf('(')).Replace("(", ""), out BitWide);
                strValue.Append(value);
                if (value.Length < BitWide)
                {
                    for (int i = 0; i < BitWide - value.Length; i++)
                    {
                        strValue.Append(" ");
                    }
                }
            }
            else if (item.Contains("<"))//分隔符
            {
                // A '<' spec writes the value with no padding, and any width inside '<...>' is not
                // read here; a spec with none of "[(", "(" or "<" appends nothing at all.
                strValue.Append(value);
            }
        }

        /// <summary>
        /// 中间件：处理接收入住退房数据（交换机=》数据库=〔=〕=》酒管）
        /// </summary>
        /// <param name="strParameter">中间件模块的参数</param>
        /// <param name="strReceive">接收的字符</param>
        /// <param name="ParameterType">酒管类型-宾思-０；艾美-１；杰留-２；德安-３；杰美-４；深锋-５----上一个版本已经优化（写入到第三个参数里面）</param>
        /// <param name="isReturnInOut">是否需要反馈给酒管</param>
        /// <param name="ReturnValue">反馈给中间件的值</param>
        /// <returns></returns>
        private bool HandleReceive_InOut(string strParameter, string strReceive, int ParameterType, out string isReturnInOut, out string ReturnValue)
        {
            // Each of the seven fields keeps three values: the expected code from the spec's '‖'
            // text, its width (Size…) and its 1-based position in the spec list (…_Sum). Fields
            // missing from the list stay at width 0 and position 0.
            string GNM = "";
            string RZTF = "";
            string FJH = "";
            string FJDJ = "";
            string KRXM = "";
            string YY = "";
            string TDHM = "";
            int SizeGNM = 0;
            int SizeRZTF = 0;
            int SizeFJH = 0;
            int SizeFJDJ = 0;
            int SizeKRXM = 0;
            int SizeYY = 0;
            int SizeTDHM = 0;
            int GNM_Sum = 0;
            int RZTF_Sum = 0;
            int FJH_Sum = 0;
            int FJDJ_Sum = 0;
            int KRXM_Sum = 0;
            int YY_Sum = 0;
            int TDHM_Sum = 0;
            // These defaults are what the caller gets when the parameter is empty or malformed,
            // the record is too short, or nothing is sent.
            isReturnInOut = "false";
            ReturnValue = "";
            try
            {
                if (strParameter.Length > 0)
                {
                    string[] strParameterArr = strParameter.Split(';');
                    if (strParameterArr.Length == 3)
                    {
                        // The first ';' part lists the field specs; the second is copied to
                        // isReturnInOut, and the third becomes ReturnValue after a successful
                        // send.
                        string[] strReceiveStrSend = strParameterArr[0].Split(',');
                        int BitWide = 0;
                        string Name = "";
                        // Increment counts every spec, enabled or not, so positions follow list
                        // order; e.g. specs for function code, room and check-in/out get positions
                        // 1, 2 and 3.
                        int Increment = 1;
                        foreach (string item in strReceiveStrSend)
                        {
                            if (item.Contains("[") && item.Contains("]"))
                            {
                                if (item.Substring(item.LastIndexOf(']') - 1, 1) == "T")
                                {
                                    // The width comes from '(...)' for padded specs or from
                                    // '<...>' for delimiter specs; a failed parse sets BitWide to
                                    // 0, and a spec with none of these markers keeps the width
                                    // left by the previous spec.
                                    if (item.Contains("[("))//左对齐
                                    {
                                        int.TryParse(item.Substring(item.IndexOf('('), item.IndexOf(')') - item.IndexOf('(')).Replace("(", ""), out BitWide);
                                    }
                                    else if (item.Contains("("))//右对齐
                                    {
                                        int.TryParse(item.Substring(item.IndexOf('('), item.IndexOf(')') - item.IndexOf('(')).Replace("(", ""), out BitWide);
                                    }
                                    else if (item.Contains("<"))//分隔符
                                    {
                                        int.TryParse(item.Substring(item.IndexOf('<'), item.IndexOf('>') - item.IndexOf('<')).Replace("<", ""), out BitWide);
                                    }
                                    // CommMethod.ComparisonInOut_Name maps the '|' text to a field
                                    // name; a name matching none of the seven branches records
                                    // nothing but still uses up a position.
                                    Name = CommMethod.ComparisonInOut_Name(item.Substring(item.IndexOf('|'), item.LastIndexOf('|') - item.IndexOf('|')).Replace("|", ""));
                                    if (Name == "功能码")
                                    {
                                        SizeGNM = BitWide; GNM_Sum = Increment;
                                        // Every enabled, recognised spec must carry '‖' marks:
                                        // without them IndexOf returns -1, Substring throws, and
                                        // the catch below returns false.
                                        GNM = item.Substring(item.IndexOf('‖'), item.LastIndexOf('‖') - item.IndexOf('‖')).Replace("‖", "");
                                    }
                                    else if (Name == "入住/退房")
                                    {
                                        SizeRZTF = BitWide; RZTF_Sum = Increment;
                                        // For check-in/out the '‖' text holds both codes as
                                        // "inCode/outCode", which are split further down.
                                        RZTF = item.Substring(item.IndexOf('‖'), item.LastIndexOf('‖') - item.IndexOf('‖')).Replace("‖", "");
                                    }
                                    else if (Name == "房间号码")
                                    {
                                        SizeFJH = BitWide; FJH_Sum = Increment;
                                        FJH = item.Substring(item.IndexOf('‖'), item.LastIndexOf('‖') - item.IndexOf('‖')).Replace("‖", "");
                                    }
                                    else if (Name == "分机等级")
                                    {
                                        SizeFJDJ = BitWide; FJDJ_Sum = Increment;
                                        FJDJ = item.Substring(item.IndexOf('‖'), item.LastIndexOf('‖') - item.IndexOf('‖')).Replace("‖", "");
                                    }
                                    else if (Name == "客人姓名")
                                    {
                                        SizeKRXM = BitWide; KRXM_Sum = Increment;
                                        KRXM = item.Substring(item.IndexOf('‖'), item.LastIndexOf('‖') - item.IndexOf('‖')).Replace("‖", "");
                                    }
                                    else if (Name == "语言")
                                    {
                                        SizeYY = BitWide; YY_Sum = Increment;
                                        YY = item.Substring(item.IndexOf('‖'), item.LastIndexOf('‖') - item.IndexOf('‖')).Replace("‖", "");
                                    }
                                    else if (Name == "团队号码")
                                    {
                                        SizeTDHM = BitWide; TDHM_Sum = Increment;
                                        TDHM = item.Substring(item.IndexOf('‖'), item.LastIndexOf('‖') - item.IndexOf('‖')).Replace("‖", "");
                                    }
                                }
                            }
                            Increment += 1;
                        }
                        // This is set before the length check, so the configured feedback flag is
                        // returned even when the record is then rejected.
                        isReturnInOut = strParameterArr[1];

                        // The record must be at least as long as the sum of all widths; a shorter
                        // one skips decoding and the method returns false. Characters beyond the
                        // summed widths are ignored.
                        if ((SizeGNM + SizeRZTF + SizeFJH + SizeFJDJ + SizeKRXM + SizeYY + SizeTDHM) <= strReceive.Length)
                        {
                            string getName_GNM = "";
                            string getName_RZTF = "";
                            string getName_FJH = "";
                            string getName_FJDJ = "";
                            string getName_KRXM = "";
                            string getName_YY = "";
                            string getName_TDHM = "";
                            // A field's start offset is the sum of the widths of fields with a
                            // smaller position. Example: function code width 2 at position 1, room
                            // width 4 at position 2, check-in/out width 1 at position 3; the
                            // record "CK0801I" gives the code at 0 ("CK"), the room at 2 ("0801")
                            // and the flag at 6 ("I"). Absent fields have position 0 and width 0,
                            // so they add nothing and read as "".
                            int CurrentIndex = 0;
                            #region 功能码
                            if (GNM_Sum > RZTF_Sum)
                            {//入住/退房号码相对于功能码配置在前面
                                CurrentIndex = CurrentIndex + SizeRZTF;
                            }
                            if (GNM_Sum > FJH_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeFJH;
                            }
                            if (GNM_Sum > FJDJ_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeFJDJ;
                            }
                            if (GNM_Sum > KRXM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeKRXM;
                            }
                            if (GNM_Sum > YY_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeYY;
                            }
                            if (GNM_Sum > TDHM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeTDHM;
                            }
                            // Trim drops the padding spaces the sender added around each field.
                            getName_GNM = strReceive.Substring(CurrentIndex, SizeGNM).Trim();
                            #endregion
                            #region 入住/退房
                            CurrentIndex = 0;
                            if (RZTF_Sum > GNM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeGNM;
                            }
                            if (RZTF_Sum > FJH_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeFJH;
                            }
                            if (RZTF_Sum > FJDJ_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeFJDJ;
                            }
                            if (RZTF_Sum > KRXM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeKRXM;
                            }
                            if (RZTF_Sum > YY_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeYY;
                            }
                            if (RZTF_Sum > TDHM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeTDHM;
                            }
                            getName_RZTF = strReceive.Substring(CurrentIndex, SizeRZTF).Trim();
                            #endregion
                            #region 房间号码
                            CurrentIndex = 0;
                            if (FJH_Sum > GNM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeGNM;
                            }
                            if (FJH_Sum > RZTF_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeRZTF;
                            }
                            if (FJH_Sum > FJDJ_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeFJDJ;
                            }
                            if (FJH_Sum > KRXM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeKRXM;
                            }
                            if (FJH_Sum > YY_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeYY;
                            }
                            if (FJH_Sum > TDHM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeTDHM;
                            }
                            // The room number is trimmed here, and any inner spaces are removed
                            // when strExtension is built below.
                            getName_FJH = strReceive.Substring(CurrentIndex, SizeFJH).Trim();
                            #endregion
                            #region 房间等级
                            CurrentIndex = 0;
                            if (FJDJ_Sum > GNM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeGNM;
                            }
                            if (FJDJ_Sum > RZTF_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeRZTF;
                            }
                            if (FJDJ_Sum > FJH_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeFJH;
                            }
                            if (FJDJ_Sum > KRXM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeKRXM;
                            }
                            if (FJDJ_Sum > YY_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeYY;
                            }
                            if (FJDJ_Sum > TDHM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeTDHM;
                            }
                            // The grade and language values are matched by containment further
                            // down, so they need not equal a configured code exactly.
                            getName_FJDJ = strReceive.Substring(CurrentIndex, SizeFJDJ).Trim();
                            #endregion
                            #region 客人姓名
                            CurrentIndex = 0;
                            if (KRXM_Sum > GNM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeGNM;
                            }
                            if (KRXM_Sum > RZTF_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeRZTF;
                            }
                            if (KRXM_Sum > FJH_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeFJH;
                            }
                            if (KRXM_Sum > FJDJ_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeFJDJ;
                            }
                            if (KRXM_Sum > YY_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeYY;
                            }
                            if (KRXM_Sum > TDHM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeTDHM;
                            }
                            // Only the outer padding is removed from the guest name; inner spaces
                            // are kept and passed to the switch.
                            getName_KRXM = strReceive.Substring(CurrentIndex, SizeKRXM).Trim();
                            #endregion
                            #region 语言
                            CurrentIndex = 0;
                            if (YY_Sum > GNM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeGNM;
                            }
                            if (YY_Sum > RZTF_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeRZTF;
                            }
                            if (YY_Sum > FJH_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeFJH;
                            }
                            if (YY_Sum > FJDJ_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeFJDJ;
                            }
                            if (YY_Sum > KRXM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeKRXM;
                            }
                            if (YY_Sum > TDHM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeTDHM;
                            }
                            getName_YY = strReceive.Substring(CurrentIndex, SizeYY).Trim();
                            #endregion
                            #region 团队号码
                            CurrentIndex = 0;
                            if (TDHM_Sum > GNM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeGNM;
                            }
                            if (TDHM_Sum > RZTF_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeRZTF;
                            }
                            if (TDHM_Sum > FJH_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeFJH;
                            }
                            if (TDHM_Sum > FJDJ_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeFJDJ;
                            }
                            if (TDHM_Sum > KRXM_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeKRXM;
                            }
                            if (TDHM_Sum > YY_Sum)
                            {
                                CurrentIndex = CurrentIndex + SizeYY;
                            }
                            // The team number goes to the switch as read, after trimming.
                            getName_TDHM = strReceive.Substring(CurrentIndex, SizeTDHM).Trim();
                            #endregion
                            string strConfigValue = "";
                            string strState = "";
                            // strExtension is the room number with every space removed;
                            // GetDealwithPrefix maps it to an extension number before the switch
                            // is addressed.
                            string strExtension = getName_FJH.Replace(" ", "");
                            // ExtensionIOState stays empty unless a check-in or check-out code
                            // matches, and CallParty stays Chinese unless a language code matches.
                            string ExtensionIOState = "";
                            string CallParty = "中文";
                            // ParameterType 0 handles check-in/out, grade and language, and 1
                            // handles grade only; any other value leaves strState empty, so
                            // nothing is sent and false is returned.
                            if (ParameterType == 0)
                            {
                                //只处理宾思类
                                #region 入住/退房
                                if (getName_GNM == GNM)
                                {//收到东西了就是开通服务
                                    // RZTF is configured as "inCode/outCode": a match on the first
                                    // part sets check-in (FJRZ, "In"), and a match on the second
                                    // sets check-out (FJTF, "Out"). Without a '/' neither is set.
                                    if (RZTF.Contains("/"))
                                    {
                                        string[] RZTF_Str = RZTF.Split('/');
                                        if (getName_RZTF == RZTF_Str[0])
                                        {//入住
                                            strState = FJRZ; ExtensionIOState = "In";
                                        }
                                        else if (getName_RZTF == RZTF_Str[1])
                                        {//退房
                                            strState = FJTF; ExtensionIOState = "Out";
                                        }
                                    }
                                    #region 限制外线呼入
                                    // JGBMZ is a comma list of grade codes whose index selects the
                                    // class: 0 international, 1 domestic long distance, 2 local, 3
                                    // internal, 4 incoming outside calls barred, 5 all barred.
                                    // Every code contained in the received grade is checked in
                                    // order, and the last match wins. A match replaces the
                                    // check-in/out state but leaves ExtensionIOState as it is. A
                                    // list without a comma is skipped entirely.
                                    if (getName_FJDJ.Length > 0)
                                    {
                                        if (JGBMZ.Contains(','))
                                        {
                                            string[] JGBMZArr = JGBMZ.Split(',');
                                            for (int i = 0; i < JGBMZArr.Length; i++)
                                            {
                                                if (getName_FJDJ.Contains(JGBMZArr[i]))
                                                {
                                                    if (i == 0)
                                                    {
                                                        strState = "国际长途";
                                                    }
                                                    else if (i == 1)
                                                    {
                                                        strState = "国内长途";
                                                    }
                                                    else if (i == 2)
                                                    {
                                                        strState = "市话";
                                                    }
                                                    else if (i == 3)
                                                    {
                                                        strState = "内线";
                                                    }
                                                    else if (i == 4)
                                                    {
                                                        strState = "限制外线呼入";
                                                    }
                                                    else if (i == 5)
                                                    {
                                                        strState = "全部限制";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                    #region 语言
                                    // YYBMZ works the same way for language: index 0 Chinese, 1
                                    // English, 2 Japanese, and the last contained code wins.
                                    if (getName_YY.Length > 0)
                                    {
                                        if (YYBMZ.Contains(','))
                                        {
                                            string[] YYBMZArr = YYBMZ.Split(',');
                                            for (int i = 0; i < YYBMZArr.Length; i++)
                                            {
                                                if (getName_YY.Contains(YYBMZArr[i]))
                                                {
                                                    if (i == 0)
                                                    {
                                                        CallParty = "中文";
                                                    }
                                                    else if (i == 1)
                                                    {
                                                        CallParty = "英文";
                                                    }
                                                    else if (i == 2)
                                                    {
                                                        CallParty = "日文";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                }
                                #endregion
                            }
                            else if (ParameterType == 1)
                            {
                                //艾美类只处理入住
                                #region 入住/退房
                                if (getName_GNM == GNM)
                                {//收到东西了就是开通服务
                                    #region 限制外线呼入
                                    // Type 1 never sets check-in/out, so only a grade match gives
                                    // strState a value; unlike type 0, it does not first test the
                                    // grade field for emptiness.
                                    if (JGBMZ.Contains(','))
                                    {
                                        string[] JGBMZArr = JGBMZ.Split(',');
                                        for (int i = 0; i < JGBMZArr.Length; i++)
                                        {
                                            if (getName_FJDJ.Contains(JGBMZArr[i]))
                                            {
                                                if (i == 0)
                                                {
                                                    strState = "国际长途";
                                                }
                                                else if (i == 1)
                                                {
                                                    strState = "国内长途";
                                                }
                                                else if (i == 2)
                                                {
                                                    strState = "市话";
                                                }
                                                else if (i == 3)
                                                {
                                                    strState = "内线";
                                                }
                                                else if (i == 4)
                                                {
                                                    strState = "限制外线呼入";
                                                }
                                                else if (i == 5)
                                                {
                                                    strState = "全部限制";
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                }
                                #endregion
                            }
                            // With isReverse false the configured EqualBind direction is applied.
                            // The send below needs all three conditions: a switch record in
                            // upUsingPBX, a non-empty state, and CommPBXISDowngrade.ISDowngrade
                            // returning true, which also supplies strConfigValue for the send.
                            strExtension = GetDealwithPrefix(strExtension, false);
                            //只有当开关正常重启时才去处理交换机。
                            if (upUsingPBX != null && strState.Length > 0 && CommPBXISDowngrade.ISDowngrade(upUsingPBX.Brand, upUsingPBX.Mode, strExtension, out strConfigValue, strState, "false"))
                            {
                                // Do-not-disturb is cleared on check-out only for Yeastar model S
                                // or IPPBX switches, and only when the first employee record for
                                // the extension has MonthPercentWarning equal to 1.
                                bool IsClearNotDistrub = false;
                                if (usingPbxAll != null && ((usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model == "S") || (usingPbxAll.Brand == "IPPBX" && usingPbxAll.Model == "IPPBX")))
                                {
                                    // Single quotes are doubled because the extension is embedded
                                    // in a filter string; every lookup below escapes it the same
                                    // way.
                                    List<Employee> employees = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", strExtension.Replace("'", "''")));
                                    if (employees != null && employees.Count > 0)
                                    {
                                        if (employees[0].MonthPercentWarning == 1)
                                        {
                                            IsClearNotDistrub = true;
                                        }
                                    }
                                }
                                string statePBX = "";
                                if (ExtensionIOState.Length > 0)
                                {
                                    // The switch command gets the extension as "ext|In" or
                                    // "ext|Out", and the check-out steps below strip "|Out" to get
                                    // the bare extension back.
                                    strExtension = strExtension + "|" + ExtensionIOState;
                                }
                                CommMethod.LogWriteFunc("接收数据", "入住/退房接收:" + strReceive, "对接酒管日志");
                                // SetSendToPBX receives the config value, state, extension, guest
                                // name, language, in/out flag and team number; only when it
                                // succeeds does the method return true and set the reply to the
                                // third parameter part.
                                if (this.sendToPBXCommon.SetSendToPBX(true, strConfigValue, upUsingPBX, out statePBX, strState, false, strExtension, getName_KRXM, CallParty, ExtensionIOState, getName_TDHM, null))
                                {
                                    ReturnValue = strParameterArr[2];
                                    //这里延时，如果第一条叫醒和第二条接收挨着延时会失败
                                    if (ExtensionIOState == "Out")
                                    {//关电源
                                        // On check-out, the extension's wake records with an empty
                                        // result are marked "已关闭" and saved one by one.
                                        List<WakeRecord> wakeRecords = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}'  and WakeResult=''", strExtension.Replace("|Out", "").Replace("'", "''")));
                                        if (wakeRecords != null && wakeRecords.Count > 0)
                                        {
                                            foreach (var item in wakeRecords)
                                            {
                                                item.WakeResult = "已关闭";
                                                wakeRecordManager.Update(item, out statePBX);
                                            }
                                        }
                                        // The extension's wake cache rows are deleted, and
                                        // _WakeCacheRecords is reloaded a few lines later so the
                                        // in-memory list matches the table.
                                        wakeCacheRecordManager.Delete(string.Format("ExtensionNum='{0}'", strExtension.Replace("|Out", "").Replace("'", "''")), out statePBX);
                                        List<Employee> employees = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", strExtension.Replace("|Out", "").Replace("'", "''")));
                                        if (employees != null && employees.Count > 0)
                                        {
                                            // Only the first matching employee is changed: its
                                            // team number and wake date are cleared and written
                                            // back through Update_Wineshop.
                                            employees[0].TeamNumber = "";
                                            employees[0].WakeDate = null;
                                            employeeManager.Update_Wineshop(employees[0], out statePBX);
                                            if (IsClearNotDistrub)
                                            {
                                                // Do-not-disturb is switched off by passing a
                                                // "&&NoDisturb&&ext,false" message to
                                                // server_ReceiveEvent_New.
                                                server_ReceiveEvent_New(string.Format("&&NoDisturb&&{0},{1}", employees[0].ExtensionNum, "false"), null);
                                            }
                                        }
                                        _WakeCacheRecords = wakeCacheRecordManager.GetModelList("");
                                        try
                                        {
                                            // The lights-off command is the LightsoffCode setting
                                            // with "DN" replaced by the bare extension; any
                                            // failure here is swallowed, so the check-out still
                                            // returns true.
                                            Thread.Sleep(1000);
                                            string SendData = CommMethod.GetConfigValue("LightsoffCode").Replace("DN", strExtension.Replace("|Out", ""));
                                            sendToWakePBXCommon.SendToWakePBX(SendData, "", 2, out statePBX, "");
                                        }
                                        catch { }
                                    }
                                    // Reached for check-in and check-out alike once the switch
                                    // accepted the command.
                                    return true;
                                }
                            }
                        }
                    }
                }
                // Every path that did not send successfully ends here with false; isReturnInOut
                // may already hold the configured flag.
                return false;
            }
            catch (Exception ex)
            {
                // Exceptions, e.g. from an enabled spec without '‖' or '|' marks, are logged and
                // reported as false.
                LogWriter.Log.Error("处理接收数据(CheckIn/CheckOut交互)报错:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 分机绑定模式解析。
        /// 如：200=》2000;    2000=》200
        /// </summary>
        /// <param name="extensionNum">绑定分机的前数</param>
        /// <param name="isReverse">绑定分机的模式是否反转</param>
        /// <returns></returns>
        private static string GetDealwithPrefix(string extensionNum,bool isReverse=false)
        {
            // EqualBind selects the direction: "房间号码去前缀=分机号码" strips NumPrefix from the room
            // number, and "房间号码加前缀=分机号码" adds it.
            string EqualBind = appConfigManager.GetModel("EqualBind");
            if (isReverse)
            {
                // Reversal turns the strip setting into add, and any other value, including add,
                // into strip.
                EqualBind = (EqualBind == "房间号码去前缀=分机号码") ? "房间号码加前缀=分机号码" : "房间号码去前缀=分机号码";
            }
            // An empty number is returned unchanged.
            if (extensionNum.Length >= 1)
            {
                if (EqualBind == "房间号码去前缀=分机号码")
                {//去前缀
                    // Only the first character is compared, so a prefix is removed only when
                    // NumPrefix is one character: with "8", "8201" becomes "201", while "201"
                    // stays as it is.
                    string NumPrefix = appConfigManager.GetModel("NumPrefix");
                    //去除前缀（查看前缀.然后替换掉数组的设置为空字段）
                    if (extensionNum.Substring(0, 1) == NumPrefix)
                    {
                        extensionNum = extensionNum.Substring(1);
                    }
                }
                else if (EqualBind == "房间号码加前缀=分机号码")
                {//加前缀
                    // OtherNumberTable lists numbers, separated by commas or line breaks, that
                    // never get the prefix; 'X' marks any digit.
                    string OtherNumberTable = appConfigManager.GetModel("OtherNumberTable");
                    if (OtherNumberTable.Length > 0)
                    {
                        List<string> OtherNumberTableList = new List<string>(OtherNumberTable.Replace("\r\n", ",").Split(','));
                        foreach (var item in OtherNumberTableList)
                        {
                            // A pattern applies only to numbers of its own length, and its text
                            // with every 'X' removed must match the start of the number, e.g.
                            // "9XXX" leaves "9123" unchanged.
                            if (item.Length == extensionNum.Length)
                            {
                                string Prefix = item.Replace("X", "");
                                if (Prefix == extensionNum.Substring(0, Prefix.Length))
                                {
                                    return extensionNum;//指定的异常分机号。离港监控无需加前缀。
                                }
                            }
                        }
                        if (OtherNumberTableList.Contains(extensionNum))
                        {
                            return extensionNum;//指定的异常分机号。离港监控无需加前缀。
                        }
                    }
                    string NumPrefix = appConfigManager.GetModel("NumPrefix");
                    // When no entry matches, NumPrefix is prepended: with "8", "201" becomes
                    // "8201".
                    extensionNum = NumPrefix + extensionNum;
                }
            }
            // An EqualBind value matching neither mode leaves the number unchanged.
            return extensionNum;
        }
    }
}
