/*
 * Reads a fixed-width incoming message by a configurable format, pulls out a function code, a set
 * or cancel code, room numbers, a date, a time, a repeat count and a team number, then sets or
 * cancels wake-up calls. The configured switch brand and model choose the route: HTTP requests
 * with JSON bodies, a TCP text command, an event call, SetAddWake or SetDeleteWake, or local rows
 * only. Every route keeps wake records, wake cache rows and the employee's WakeDate in step, and
 * cancel routes find rows by the same time texts that set routes stored. The in-memory
 * _WakeCacheRecords list is reloaded after any set or cancel.
 */
using BillCommon;
using GrandstreamInterface;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.CustomModel;
using TELSALIA.BillCommon.Models.DataModel;
using GS.LogLib.LogWriter;
using TELSALIA.BillCommon;
using GS.UC;
using hasp_net_windows;
using MainControlTOP;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using NAudio.Wave;
using Newtonsoft.Json;
using ProgramUtil;
using PublicAccount;
using Renci.SshNet;
using SafeNetAuthorized;
using SerialPortDLL_New;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Windows.Forms;
using ITapi3;
using System.Collections.Concurrent;
using ICSharpCode.SharpZipLib.Zip;
using TcpServer;
using TapiInterface;


namespace BillCommon
{
    public partial class FormMain : Form
    {

        /// <summary>
        /// 处理接收数据(设置叫醒)
        /// </summary>
        /// <param name="strParameter">参数</param>
        /// <param name="strReceive">接收报文</param>
        /// <param name="isReturnInOut">按名返回有效性"true"或"false"或"null"</param>
        /// <param name="ReturnValue">按名返回数据</param>
        /// <returns></returns>
        private bool HandleReceive_Wake(string strParameter, string strReceive, out string isReturnInOut, out string ReturnValue)
        {
            // These strings hold the value written between the '‖' marks of each field item in the
            // format. FunctionCode is later compared with the code cut from the message, and
            // SetCancel supplies the set and cancel codes. The values for the other fields are
            // captured from the format in the same way, and each starts empty, so a field the
            // format never names keeps "" here.
            string FunctionCode = "";               // 功能码
            string SetCancel = "";                  // 设置/取消
            string RoomNumber = "";                 // 房间号码
            string WakeDate = "";                   // 叫醒日期
            string Time = "";                       // 叫醒时间
            string RepetitionNumber = "";           // 重复次数
            string GroupNumber = "";                // 团队号码

            // Widths come from the bracketed number in each field item. A field that the format
            // never names keeps width 0. It then adds nothing to the total length checked against
            // the message, adds nothing to any other field's start offset, and reads back as an
            // empty string from Substring with length 0.
            int len功能码 = 0, len设置取消 = 0, len房间号码 = 0, len叫醒日期 = 0, len叫醒时间 = 0, len重复次数 = 0, len团队号码 = 0;
            // Positions are one-based places in the comma-separated format list, so every
            // configured field has a position of at least 1. A field that is not configured stays
            // at 0. That sorts it before every configured field in the strict greater-than
            // comparisons below, but because its width is also 0 it never shifts another field.
            int pos功能码 = 0, pos设置取消 = 0, pos房间号码 = 0, pos叫醒日期 = 0, pos叫醒时间 = 0, pos重复次数 = 0, pos团队号码 = 0;

            // Both out parameters get their defaults before the try block, so every return path,
            // including the catch, leaves them assigned. isReturnInOut is a text flag, not a bool:
            // it starts as "false" and later takes whatever text the second part of strParameter
            // holds.
            isReturnInOut = "false";
            ReturnValue = "";
            // All the parsing and all the switch work run inside this one try block. A Substring
            // call that gets a bad index from a malformed format item, or an exception thrown by a
            // manager or request call, ends the whole method in the catch, and later extensions in
            // a loop are then not processed.
            try
            {
                // An empty parameter string means there is no format, so the method returns false.
                if (strParameter.Length > 0)
                {
                    // strParameter holds three parts in order: the format list, the text returned
                    // through isReturnInOut, and the text returned through ReturnValue. The format
                    // list therefore cannot contain ';', because any extra ';' changes the part
                    // count and makes the method return false.
                    string[] strArrData = strParameter.Split(';');
                    // Exactly three ';'-separated parts are required. Any other count returns
                    // false.
                    if (strArrData.Length == 3)
                    {
                        // Items are separated by ',', so a field item cannot contain a comma of
                        // its own. Items without both brackets are not parsed, but they still
                        // count toward the positions.
                        string[] strArrFormat = strArrData[0].Split(',');
                        // iTempData is shared by every item in the loop. When a field item has
                        // none of the three bracket forms, no parse runs, and the item keeps the
                        // width left by an earlier field item.
                        int iTempData = 0;
                        // strName is overwritten for every field item. The text between the first
                        // and last '|' is passed through CommMethod.ComparisonWake_Name, and only
                        // the result is compared with the seven names below.
                        string strName = "";
                        // Positions start at 1 and count every comma-separated item, including
                        // items without brackets, so a field's position is its place in the format
                        // list, not among the bracketed fields only.
                        int iTempPos = 1;   // 串口按位来做
                        // The loop walks the format list once, in order. Width, position and
                        // configured value are all captured in this single pass, and nothing is
                        // read from the message until the loop ends.
                        foreach (string strVal in strArrFormat)
                        {
                     
                            // Besides the two brackets, an item must have 'T' as the character
                            // just before its last ']'. An item with any other letter there is
                            // skipped like an unbracketed item and only takes up a position.
                            if (strVal.Contains("[")
                                && strVal.Contains("]"))
                            {
                                //[M(A)|功能码|‖AA‖]
                                // 取得数据类型是否为字符 H 或 T
                                if (strVal.Substring(strVal.LastIndexOf(']') - 1, 1) == "T")
                                {
                                    // 取得 宽度值
                                    if (strVal.Contains("[("))// 项目值带框格式（用小括号控制）
                                    {
                                        // The width is the number between '(' and ')'. TryParse
                                        // leaves iTempData unchanged when the text is not a
                                        // number.
                                        int.TryParse(strVal.Substring(strVal.IndexOf('('), strVal.IndexOf(')') - strVal.IndexOf('(')).Replace("(", ""), out iTempData);
                                    }
                                    else if (strVal.Contains("("))// 项目值带框格式（用小括号控制）
                                    {
                                        // This branch parses the same text as the "[(" branch.
                                        // Both take everything from the first '(' up to the first
                                        // ')' and then strip the '('. For example, an item holding
                                        // "(4)" gives "(4" from Substring, then "4", so the width
                                        // is 4.
                                        int.TryParse(strVal.Substring(strVal.IndexOf('('), strVal.IndexOf(')') - strVal.IndexOf('(')).Replace("(", ""), out iTempData);
                                    }
                                    else if (strVal.Contains("<"))// 项目值带框格式（用大括号控制）
                                    {
                                        // The same width rule applies when angle brackets are used
                                        // instead of parentheses.
                                        int.TryParse(strVal.Substring(strVal.IndexOf('<'), strVal.IndexOf('>') - strVal.IndexOf('<')).Replace("<", ""), out iTempData);
                                    }
                                    // 取得 名字(要求要为英文)
                                    strName = CommMethod.ComparisonWake_Name(strVal.Substring(strVal.IndexOf('|'), strVal.LastIndexOf('|') - strVal.IndexOf('|')).Replace("|", ""));

                                    // A name that matches none of the seven checks is ignored. If
                                    // the format names the same field twice, the later item
                                    // overwrites its width, position and configured value, because
                                    // every branch assigns without checking for an earlier value.
                                    if (strName == "功能码")
                                    {
                                        // 长度
                                        len功能码 = iTempData;
                                        // 位置
                                        pos功能码 = iTempPos;
                                        // The configured value between the '‖' marks is what the
                                        // function code field in the message must equal for the
                                        // message to be handled.
                                        FunctionCode = strVal.Substring(strVal.IndexOf('‖'), strVal.LastIndexOf('‖') - strVal.IndexOf('‖')).Replace("‖", "");

                                    }
                                    else if (strName == "设置/取消")
                                    {
                                        // 取得值(注:按理这个在叫醒里不会变化,可以不处理)
                                        len设置取消 = iTempData;
                                        // Each branch records the same three things for its field:
                                        // the width, the position and the configured value. The
                                        // set/cancel width decides how many characters of the
                                        // message are compared with the two codes split from
                                        // SetCancel.
                                        pos设置取消 = iTempPos;
                                        // The configured value holds the set and cancel codes
                                        // separated by '/'. It is split below, and its first part
                                        // means set and its second part means cancel.
                                        SetCancel = strVal.Substring(strVal.IndexOf('‖'), strVal.LastIndexOf('‖') - strVal.IndexOf('‖')).Replace("‖", "");
                                    }
                                    else if (strName == "房间号码")
                                    {
                                        // 取得值
                                        len房间号码 = iTempData;
                                        pos房间号码 = iTempPos;
                                        // The value is the text between the first and last '‖'. A
                                        // field item without any '‖' gives an index of -1, and
                                        // Substring then throws, which sends the whole call to the
                                        // catch and returns false.
                                        RoomNumber = strVal.Substring(strVal.IndexOf('‖'), strVal.LastIndexOf('‖') - strVal.IndexOf('‖')).Replace("‖", "");
                                    }
                                    else if (strName == "叫醒日期")
                                    {
                                        // 取得值
                                        len叫醒日期 = iTempData;
                                        pos叫醒日期 = iTempPos;
                                        // The date and time are kept as separate fields here. They
                                        // are joined only later, and only when both are non-empty
                                        // after trimming.
                                        WakeDate = strVal.Substring(strVal.IndexOf('‖'), strVal.LastIndexOf('‖') - strVal.IndexOf('‖')).Replace("‖", "");
                                    }
                                    else if (strName == "叫醒时间")
                                    {
                                        // 取得值
                                        len叫醒时间 = iTempData;
                                        pos叫醒时间 = iTempPos;
                                        Time = strVal.Substring(strVal.IndexOf('‖'), strVal.LastIndexOf('‖') - strVal.IndexOf('‖')).Replace("‖", "");
                                    }
                                    else if (strName == "重复次数")
                                    {
                                        // 取得值
                                        len重复次数 = iTempData;
                                        pos重复次数 = iTempPos;
                                        // This branch captures the repeat-count width and position
                                        // in the same way as the other fields, so the repeat count
                                        // is read from the message by the same offset rule.
                                        RepetitionNumber = strVal.Substring(strVal.IndexOf('‖'), strVal.LastIndexOf('‖') - strVal.IndexOf('‖')).Replace("‖", "");
                                    }
                                    else if (strName == "团队号码")
                                    {
                                        // 取得值
                                        len团队号码 = iTempData;
                                        pos团队号码 = iTempPos;
                                        // The team number read from the message later selects
                                        // employees by TeamNumber. GroupNumber only keeps what the
                                        // format has between the '‖' marks for this field.
                                        GroupNumber = strVal.Substring(strVal.IndexOf('‖'), strVal.LastIndexOf('‖') - strVal.IndexOf('‖')).Replace("‖", "");
                                    }

                                }
                            }

                            // This advances for every item, bracketed or not, which keeps each
                            // position equal to the item's place in the format list.
                            ++iTempPos;
                        }

                        // The first part is the format, the second is returned as the validity
                        // flag and the third as the return data. isReturnInOut is set here once
                        // the format is read, even if the message then turns out too short or does
                        // not match.
                        isReturnInOut = strArrData[1];
                        //strReceive.Length 要大于等于截取的长度 ，不然会报错
                        if (len功能码 + len设置取消 + len房间号码 + len叫醒日期 + len叫醒时间 + len重复次数 + len团队号码 <= strReceive.Length)
                        {
                            // Each field's offset is a sum of the widths of other fields, so its
                            // offset plus its own width never exceeds the total checked above.
                            // None of the Substring calls below can therefore run past the
                            // message. Any characters after the last configured field are ignored.
                            string str功能码 = "";
                            string str设置取消 = "";
                            string str房间号码 = "";
                            string str叫醒日期 = "";
                            string str叫醒时间 = "";
                            string str重复次数 = "";
                            string str团队号码 = "";
                            // iPosTemp is the running start offset. It is rebuilt from 0 for every
                            // field, and each field compares its position against all six others.
                            int iPosTemp = 0;

                            // Each field's start offset is the sum of the widths of every field
                            // listed before it in the format, so fields can come in any order.
                            // Example: function code width 2 at position 1, set/cancel width 1 at
                            // position 2, room width 4 at position 3 gives the room an offset of 2
                            // + 1 = 3. A field missing from the format keeps position 0 and width
                            // 0, so it adds nothing to any offset and reads back as an empty
                            // string.
                            if (pos功能码 > pos设置取消)
                            {
                                iPosTemp += len设置取消;
                            }
                            // These comparisons are strict. A configured field never adds its own
                            // width, and an unconfigured field at position 0 is never counted as
                            // coming after anything.
                            if (pos功能码 > pos房间号码)
                            {
                                iPosTemp += len房间号码;
                            }
                            if (pos功能码 > pos叫醒日期)
                            {
                                iPosTemp += len叫醒日期;
                            }
                            if (pos功能码 > pos叫醒时间)
                            {
                                iPosTemp += len叫醒时间;
                            }
                            if (pos功能码 > pos重复次数)
                            {
                                iPosTemp += len重复次数;
                            }
                            if (pos功能码 > pos团队号码)
                            {
                                // Worked example: if the function code sits at position 3 after a
                                // set/cancel field of width 1 and a room field of width 4, its
                                // offset is 1 + 4 = 5. It is then read from characters 5 onward
                                // for its own width.
                                iPosTemp += len团队号码;
                            }
                            //str比如 ： 0 + 2 = 2;   123456 : 2+2 = 4
                            str功能码 = strReceive.Substring(iPosTemp, len功能码).Trim();


                            // The offset is reset before each field because every field is
                            // measured on its own from the start of the message, not from the end
                            // of the field before it.
                            iPosTemp = 0;

                            // Worked example: with a function code of width 2 at position 1 and
                            // the set/cancel field at position 2, only the function code's width
                            // is added. The set/cancel field therefore starts at offset 2, so a
                            // message beginning "AB1" gives "1".
                            if (pos设置取消 > pos功能码)
                            {
                                iPosTemp += len功能码;
                            }
                            if (pos设置取消 > pos房间号码)
                            {
                                iPosTemp += len房间号码;
                            }
                            if (pos设置取消 > pos叫醒日期)
                            {
                                iPosTemp += len叫醒日期;
                            }
                            if (pos设置取消 > pos叫醒时间)
                            {
                                iPosTemp += len叫醒时间;
                            }
                            if (pos设置取消 > pos重复次数)
                            {
                                iPosTemp += len重复次数;
                            }
                            if (pos设置取消 > pos团队号码)
                            {
                                iPosTemp += len团队号码;
                            }
                            // Trim removes padding spaces, so a field filled only with spaces
                            // reads as empty. An empty set/cancel value matches neither code
                            // unless a code in SetCancel is itself empty.
                            str设置取消 = strReceive.Substring(iPosTemp, len设置取消).Trim();


                            iPosTemp = 0;

                            if (pos房间号码 > pos功能码)
                            {
                                iPosTemp += len功能码;
                            }
                            if (pos房间号码 > pos设置取消)
                            {
                                iPosTemp += len设置取消;
                            }
                            if (pos房间号码 > pos叫醒日期)
                            {
                                iPosTemp += len叫醒日期;
                            }
                            if (pos房间号码 > pos叫醒时间)
                            {
                                iPosTemp += len叫醒时间;
                            }
                            if (pos房间号码 > pos重复次数)
                            {
                                iPosTemp += len重复次数;
                            }
                            if (pos房间号码 > pos团队号码)
                            {
                                iPosTemp += len团队号码;
                            }
                            // The room field can carry several numbers. After spaces and quotes
                            // are stripped and the value is passed through GetDealwithPrefix,
                            // later code splits it on ',' and treats each part as one extension.
                            str房间号码 = strReceive.Substring(iPosTemp, len房间号码).Trim();


                            // The date field's offset is built by the same rule. It has to sit
                            // wholly inside the total width, otherwise the length check above
                            // would already have sent the method to return false.
                            iPosTemp = 0;

                            if (pos叫醒日期 > pos功能码)
                            {
                                iPosTemp += len功能码;
                            }
                            if (pos叫醒日期 > pos设置取消)
                            {
                                iPosTemp += len设置取消;
                            }
                            if (pos叫醒日期 > pos房间号码)
                            {
                                iPosTemp += len房间号码;
                            }
                            if (pos叫醒日期 > pos叫醒时间)
                            {
                                iPosTemp += len叫醒时间;
                            }
                            if (pos叫醒日期 > pos重复次数)
                            {
                                iPosTemp += len重复次数;
                            }
                            if (pos叫醒日期 > pos团队号码)
                            {
                                iPosTemp += len团队号码;
                            }
                            // The date keeps any inner spaces here. They are removed only when it
                            // is joined with the time for DateTime.TryParse.
                            str叫醒日期 = strReceive.Substring(iPosTemp, len叫醒日期).Trim();

                            iPosTemp = 0;

                            if (pos叫醒时间 > pos功能码)
                            {
                                iPosTemp += len功能码;
                            }
                            if (pos叫醒时间 > pos设置取消)
                            {
                                iPosTemp += len设置取消;
                            }
                            if (pos叫醒时间 > pos房间号码)
                            {
                                iPosTemp += len房间号码;
                            }
                            if (pos叫醒时间 > pos叫醒日期)
                            {
                                iPosTemp += len叫醒日期;
                            }
                            if (pos叫醒时间 > pos重复次数)
                            {
                                iPosTemp += len重复次数;
                            }
                            if (pos叫醒时间 > pos团队号码)
                            {
                                iPosTemp += len团队号码;
                            }
                            str叫醒时间 = strReceive.Substring(iPosTemp, len叫醒时间).Trim();

                            // The repeat-count offset follows the same pattern. Only fields placed
                            // earlier in the format list contribute, whatever order the branches
                            // run in.
                            iPosTemp = 0;

                            if (pos重复次数 > pos功能码)
                            {
                                iPosTemp += len功能码;
                            }
                            if (pos重复次数 > pos设置取消)
                            {
                                iPosTemp += len设置取消;
                            }
                            if (pos重复次数 > pos房间号码)
                            {
                                iPosTemp += len房间号码;
                            }
                            if (pos重复次数 > pos叫醒日期)
                            {
                                iPosTemp += len叫醒日期;
                            }
                            if (pos重复次数 > pos叫醒时间)
                            {
                                iPosTemp += len叫醒时间;
                            }
                            if (pos重复次数 > pos团队号码)
                            {
                                iPosTemp += len团队号码;
                            }
                            str重复次数 = strReceive.Substring(iPosTemp, len重复次数).Trim();

                            // The team number's offset is built last. The order of these blocks
                            // does not matter, because each field's offset depends only on the
                            // positions and widths collected by the format loop.
                            iPosTemp = 0;
                            if (pos团队号码 > pos功能码)
                            {
                                iPosTemp += len功能码;
                            }
                            if (pos团队号码 > pos设置取消)
                            {
                                iPosTemp += len设置取消;
                            }
                            if (pos团队号码 > pos房间号码)
                            {
                                iPosTemp += len房间号码;
                            }
                            if (pos团队号码 > pos叫醒日期)
                            {
                                iPosTemp += len叫醒日期;
                            }
                            if (pos团队号码 > pos叫醒时间)
                            {
                                iPosTemp += len叫醒时间;
                            }
                            if (pos团队号码 > pos重复次数)
                            {
                                iPosTemp += len重复次数;
                            }
                            // At this point all seven fields have been cut from the message,
                            // whether or not the function code turns out to match.
                            str团队号码 = strReceive.Substring(iPosTemp, len团队号码).Trim();

                            // An empty function code never matches, so a message whose code field
                            // is blank is not handled and the method returns false.
                            if (str功能码 == FunctionCode
                                && str功能码.Length > 0)
                            {
                                // Spaces and single quotes are removed from the room field, and
                                // the result is built into the quoted filter strings below.
                                string AllRoomNumber = str房间号码.Replace(" ", "").Replace("'", "");
                                // GetDealwithPrefix receives the cleaned room text with false as
                                // its second argument. Its result replaces AllRoomNumber and is
                                // what every set and cancel branch splits on ','.
                                AllRoomNumber = GetDealwithPrefix(AllRoomNumber, false);

                                // The configured set/cancel value must contain '/' for
                                // any action to run. Otherwise nothing is changed, but the message
                                // still counts as handled and true is returned.
                                if (SetCancel.Contains("/"))
                                {
                                    // isTime gates all switch work. It becomes true only when both
                                    // the date and time fields are non-empty and their joined text
                                    // parses. For example, "07 : 30" becomes "07:30" before it is
                                    // appended to the date.
                                    bool isTime = false;
                                    // dtJX starts as the current time, but it is used only after
                                    // TryParse has succeeded and overwritten it. No branch runs
                                    // with this initial value.
                                    DateTime dtJX = DateTime.Now;
                                    if (str叫醒日期.Length > 0
                                        && str叫醒时间.Length > 0)
                                    {
                                        // Spaces are removed inside the date and inside the time,
                                        // then the two are joined with one space before parsing.
                                        // If either part is empty or does not parse, nothing is
                                        // set or cancelled, yet true is still returned below.
                                        if (DateTime.TryParse((str叫醒日期.Replace(" ", "") + " " + str叫醒时间.Replace(" ", "")), out dtJX))
                                        {
                                            isTime = true;
                                        }
                                    }

                                    if (isTime)
                                    {
                                        // etempList stays empty when no team number came in. In
                                        // both the set and the cancel path it is handed to
                                        // getExtensionNum together with the room list.
                                        List<Employee> etempList = new List<Employee>();
                                        if (str团队号码.Length > 0)
                                        {
                                            // Single quotes in the team number are doubled so that
                                            // the value stays a single string literal inside the
                                            // filter.
                                            etempList = employeeManager.GetModelList(string.Format("TeamNumber='{0}'", str团队号码.Replace("'", "''")));
                                        }

                                        // SafeNet 号码
                                        string safeNetNum = appConfigManager.GetModel("SafeNetNumber");

                                        // Index 0 is the set code and index 1 the cancel code. A
                                        // received value equal to neither leaves everything
                                        // unchanged.
                                        string[] strArrayDealType = SetCancel.Split('/');
                                        // 点设置
                                        if (str设置取消 == strArrayDealType[0])
                                        {
                                            #region 星网锐捷API 报文过来是工号 需转换
                                            // For this switch model the message carries another
                                            // kind of number, so the room numbers are mapped to
                                            // extensions for the other switches only. When the set
                                            // time is passed along, the result can depend on it.
                                            if (usingPbxAll != null && usingPbxAll.Brand != "星网锐捷" && usingPbxAll.Model != "SU系列-API")
                                            {
                                                // The mapping runs only when usingPbxAll is
                                                // non-null. With no switch object at all, the
                                                // cleaned room list goes on to the branches
                                                // unchanged.
                                                AllRoomNumber = getExtensionNum(etempList, AllRoomNumber, dtJX.ToString("yyyy-MM-dd HH:mm:ss"));
                                            }
                                            #endregion

                                            // An empty extension list after mapping ends the call
                                            // with false, so ReturnValue stays empty.
                                            if (string.IsNullOrEmpty(AllRoomNumber))
                                            {
                                                // This return happens before any switch is contacted
                                                // and before ReturnValue is filled. It also skips
                                                // the reload of _WakeCacheRecords at the end of the
                                                // set/cancel block.
                                                return false;
                                            }

                                            int WRS = 1;
                                            // WRS always takes the configured repeat count; the 1
                                            // it starts with is overwritten right away.
                                            WRS = CSCS;
                                            // The branches are tried in order, and only the first
                                            // match runs. usingPbxAll and upUsingPBX are two
                                            // separate configured switch objects. Some branches
                                            // also need a connection object to be non-null, or the
                                            // SafeNet number to equal the configured interface
                                            // value.
                                            if (usingPbxAll != null && ((usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model == "S") || (usingPbxAll.Brand == "IPPBX" && usingPbxAll.Model == "IPPBX")))
                                            {
                                                // outerr receives the error text of each manager
                                                // call and is overwritten by the next one. The
                                                // result is never checked in this loop, so a failed
                                                // database write still lets the status line report
                                                // success.
                                                string outerr = "";
                                                // Each extension is sent on its own. A failed reply
                                                // for one extension does not stop the rest of the
                                                // list.
                                                foreach (var extensionNum in AllRoomNumber.Split(','))
                                                {
                                                    // rqDateTime is a copy of dtJX, so every extension
                                                    // in the list gets the same wake time.
                                                    var rqDateTime = dtJX;

                                                    //特别新增逻辑：合集版控制语言
                                                    var etempList_1 = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", extensionNum));
                                                    WakeRecord wr1 = new WakeRecord();
                                                    // The prompt defaults to the plain one and changes
                                                    // only when the first employee found on the
                                                    // extension has one of the three listed languages.
                                                    string prompt1 = "user_NewMorning";
                                                    if (etempList_1 != null && etempList_1.Count > 0)
                                                    {
                                                        wr1.EmployeeName = etempList_1[0].EmployeeName;
                                                        if (etempList_1[0].LanguageType == "英文")
                                                        {
                                                            prompt1 = "user_ENewMorning";
                                                        }
                                                        else if (etempList_1[0].LanguageType == "日文")
                                                        {
                                                            prompt1 = "user_JNewMorning";
                                                        }
                                                        else if (etempList_1[0].LanguageType == "韩文")
                                                        {
                                                            prompt1 = "user_HNewMorning";
                                                        }
                                                    }
                                                    // Only the time of day goes to the switch, as HH:mm,
                                                    // but the history row keeps the full date and time
                                                    // parsed from the message.
                                                    wr1.WakeDate = rqDateTime;
                                                    wr1.ExtensionNum = extensionNum;
                                                    wr1.ReservedFile = "";

                                                    // The key for the extension depends on the API
                                                    // version in use: "number" for v2.0.0 and "extid"
                                                    // for any other version.
                                                    string p = _version == "v2.0.0" ? "\"number\":\"" : "\"extid\":\"";
                                                    // The repeat interval is sent as JGSJM / 60 using
                                                    // integer division. For example, 300 gives 5 and 90
                                                    // gives 1.
                                                    string data = p + extensionNum + "\",\"wakeup\":[{\"time\":\"" + rqDateTime.ToString("HH:mm") + "\",\"type\":\"onetime\",\"repeats\":\"" + WRS.ToString() + "\",\"repeatinterval\":\"" + (JGSJM / 60).ToString() + "\"}]";
                                                    // write_1 collects the status line for this
                                                    // extension. A success or failure suffix is
                                                    // appended, and the line is then shown in the main
                                                    // form's channel display.
                                                    string write_1 = "中间件→网关：设置叫醒分机" + extensionNum + "：向交换机发送命令";
                                                    // Success is judged only by whether the reply
                                                    // contains "success", ignoring case.
                                                    if (CommMethod.ResponseWake(_url, _Token, data, prompt1).ToLower().Contains("success"))
                                                    {
                                                        write_1 += "成功";
                                                        wr1.WakeResult = "";
                                                        if (etempList_1 != null && etempList_1.Count > 0)
                                                        {
                                                            Employee etemp_1 = etempList_1[0];
                                                            etemp_1.WakeDate = rqDateTime;
                                                            // The employee's WakeDate is set to this call's time
                                                            // so that it shows the pending wake-up.
                                                            employeeManager.Update_Wineshop(etemp_1, out outerr);
                                                        }
                                                        // Every successful set adds one cache row with
                                                        // WakeState -1. The cancel branches later delete it
                                                        // by extension, either together with the time text
                                                        // or for the whole extension.
                                                        WakeCacheRecord wcr = new WakeCacheRecord();
                                                        wcr.ExtensionNum = extensionNum;
                                                        // The cache row stores CSCS as the number of calls.
                                                        wcr.WakeNum = CSCS;
                                                        wcr.WakeDate = rqDateTime;
                                                        ///Wake是叫醒：
                                                        wcr.WakeState = -1;
                                                        // ReservedFile keeps the time as "yyyy-MM-dd
                                                        // HH:mm:ss". Cancelling deletes cache rows by
                                                        // matching this exact text, so the two formats must
                                                        // stay the same.
                                                        wcr.ReservedFile = rqDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                        // The cache row is added before the history row, and
                                                        // both calls share outerr, so only the history row's
                                                        // error text is left afterwards.
                                                        wakeCacheRecordManager.Add(wcr, out outerr);
                                                        wakeRecordManager.Add(wr1, out outerr);
                                                    }
                                                    else
                                                    {
                                                        write_1 += "失败";
                                                        // On failure the record is built but not saved, so
                                                        // only successful sets appear in the wake records.
                                                        wr1.WakeResult = "失败";
                                                    }
                                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Channel, write_1);
                                                }
                                            }
                                            else if (usingPbxAll != null && (usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model.Contains("P")))
                                            {
                                                // RingTime is placed in the JSON body without
                                                // quotes. The configured value must therefore be a
                                                // bare number for the request body to be valid JSON.
                                                string RingTime = appConfigManager.GetModel("RingTimeout");
                                                string outerr_1 = "";
                                                // The full extension list is fetched once, and the
                                                // switch's internal id for each extension is looked
                                                // up in it.
                                                string res = YeastarPRequest.Request("/extension/search?access_token", "GET", "", true);
                                                // If the extension search fails to deserialize,
                                                // reports a nonzero errcode or lists no extensions,
                                                // the whole set is skipped without any status line.
                                                // The method still returns true afterwards because
                                                // the function code matched.
                                                var MData = JsonConvert.DeserializeObject<extension_list>(res);
                                                if (MData != null && MData.errcode == 0 && MData.data.Count > 0)
                                                {
                                                    string[] extensionList = AllRoomNumber.Split(',');
                                                    for (int ex = 0; ex < extensionList.Length; ex++)
                                                    {
                                                        var ExtensionNum = extensionList[ex];
                                                        // The lookup compares the extension text exactly
                                                        // with each entry's number, so any leftover padding
                                                        // or prefix difference makes the extension count as
                                                        // unknown.
                                                        var eData = MData.data.Find(ed => ed.number == ExtensionNum);
                                                        if (eData == null)
                                                        {
                                                            // Extensions the switch does not know are skipped
                                                            // without a message or a record.
                                                            continue;
                                                        }
                                                        
                                                        var rqDateTime = dtJX;

                                                        //特别新增逻辑：合集版控制语言
                                                        var etempList_1 = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", ExtensionNum));
                                                        WakeRecord wr1 = new WakeRecord();
                                                        string prompt1 = "user_NewMorning";
                                                        if (etempList_1 != null && etempList_1.Count > 0)
                                                        {
                                                            wr1.EmployeeName = etempList_1[0].EmployeeName;
                                                            if (etempList_1[0].LanguageType == "英文")
                                                            {
                                                                prompt1 = "user_ENewMorning";
                                                            }
                                                            else if (etempList_1[0].LanguageType == "日文")
                                                            {
                                                                prompt1 = "user_JNewMorning";
                                                            }
                                                            else if (etempList_1[0].LanguageType == "韩文")
                                                            {
                                                                prompt1 = "user_HNewMorning";
                                                            }
                                                        }
                                                        // This branch does not set WakeDate on wr1 here.
                                                        // Each saved row gets its time inside the success
                                                        // loop below.
                                                        wr1.ExtensionNum = ExtensionNum;
                                                        wr1.ReservedFile = "";

                                                        string write_1 = "中间件→网关：设置叫醒分机" + ExtensionNum + "：向交换机发送命令";
                                                        // number_of_snoozes is CSCS - 1 because the first
                                                        // call is not a snooze. For example, CSCS = 3 gives
                                                        // 1 call plus 2 snoozes.
                                                        res = YeastarPRequest.Request("/wakeupcall/create?access_token", "POST",
                                                                    "{\"ext_id\":" + eData.id.ToString() + ",\"alarm_time\":\"" + rqDateTime.ToString("HH:mm") + "\",\"repeat_type\":\"never\",\"number_of_snoozes\":" + (CSCS - 1).ToString()
                                                                    + ",\"snooze_duration\":" + JGSJM.ToString() + ",\"alarm_prompt\":\"" + prompt1 + "\",\"ring_timeout\":" + RingTime + "}", true);

                                                        // The reply is upper-cased before the check, so
                                                        // "success" in any letter case counts.
                                                        if (res.ToUpper().Contains("SUCCESS"))
                                                        {
                                                            write_1 += "成功";
                                                            wr1.WakeResult = "";
                                                            // One timestamp down to the millisecond ties
                                                            // together all the rows written for this set.
                                                            string RelevanceParameter = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                                                            // One row is written per expected call, spaced JGSJM
                                                            // minutes apart. For example, 07:00 with CSCS = 3
                                                            // and JGSJM = 5 gives rows at 07:00, 07:05 and
                                                            // 07:10. The same object is added each time with
                                                            // only WakeDate changed.
                                                            for (int i = 0; i < CSCS; i++)
                                                            {
                                                                wr1.WakeDate = rqDateTime.AddMinutes(i * JGSJM);
                                                                wr1.RelevanceParameter = RelevanceParameter;
                                                                wakeRecordManager.Add(wr1, out outerr_1);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            write_1 += "失败";
                                                        }
                                                        // A status line is shown for each extension the
                                                        // switch knows, whether the create call succeeded or
                                                        // failed.
                                                        ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Channel, write_1);
                                                    }
                                                }
                                            }
                                            else if (upUsingPBX != null && (upUsingPBX.Brand == "Alcatel" && (upUsingPBX.Mode == "OXO" || upUsingPBX.Mode == "OXE") && tcpBaseClient_New != null
                                                || (upUsingPBX.Brand == "NEC" && upUsingPBX.Mode == "SV8100" && asyncTcpClient != null) || (upUsingPBX.Brand == "NEC" && upUsingPBX.Mode == "SV8300" && asyncTcpClient != null))
                                                && safeNetNum == "接口")
                                            {
                                                //添加叫醒接口
                                                SetAddWake(AllRoomNumber);
                                            }
                                            else if (usingPbxAll != null && ((usingPbxAll.Brand == "三汇" && usingPbxAll.Model == "UC系列")
                                                || (usingPbxAll.Brand == "Alcatel" && usingPbxAll.Model == "SHAlcatel")) && safeNetNum == "接口")
                                            {
                                                // outerr is shared by every manager call in this
                                                // loop. The switch address is read from
                                                // PBXConnection again for each extension.
                                                string outerr = "";
                                                foreach (var extensionNum in AllRoomNumber.Split(','))
                                                {
                                                    var rqDateTime = dtJX;

                                                    //特别新增逻辑：合集版控制语言
                                                    var etempList_1 = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", extensionNum));
                                                    WakeRecord wr1 = new WakeRecord();
                                                    string prompt1 = "user_NewMorning";
                                                    if (etempList_1 != null && etempList_1.Count > 0)
                                                    {
                                                        wr1.EmployeeName = etempList_1[0].EmployeeName;
                                                        if (etempList_1[0].LanguageType == "英文")
                                                        {
                                                            prompt1 = "user_ENewMorning";
                                                        }
                                                        else if (etempList_1[0].LanguageType == "日文")
                                                        {
                                                            prompt1 = "user_JNewMorning";
                                                        }
                                                        else if (etempList_1[0].LanguageType == "韩文")
                                                        {
                                                            prompt1 = "user_HNewMorning";
                                                        }
                                                    }
                                                    wr1.WakeDate = rqDateTime;
                                                    wr1.ExtensionNum = extensionNum;
                                                    wr1.ReservedFile = "";

                                                    // The switch address is the first field of
                                                    // PBXConnection, and it is used only when there are
                                                    // at least four comma-separated fields. Otherwise
                                                    // the URL has an empty host.
                                                    string PBXConnection = appConfigManager.GetModel("PBXConnection");
                                                    string useIP = "";
                                                    if (PBXConnection.Length > 0 && PBXConnection.Contains(","))
                                                    {
                                                        string[] strArr = PBXConnection.Split(',');
                                                        if (strArr.Length >= 4)
                                                        {
                                                            useIP = strArr[0];
                                                        }
                                                    }

                                                    string write_1 = "中间件→网关：设置叫醒分机" + extensionNum + "：向交换机发送命令";
                                                    string HTTP = "https://" + useIP + "/API/alarm_add?token=" + _Token;
                                                    // {1} is the date as yyyy-MM-dd. {2} and {3} are the
                                                    // hour and minute without leading zeros, so 07:05
                                                    // gives "7" and "5". {6} is the extension followed
                                                    // by the current time to the second. The cancel
                                                    // query later matches alarms by these same date,
                                                    // hour and minute texts.
                                                    string dataJson = string.Format(
           "\"extid\":\"{0}\",\"wakeup_name\":\"{6}\",\"wakeup_enabled\":\"true\",\"wakeup_prompt\":\"\",\"wakeup_custom_day\":\"false\",\"wakeup_wday\":\"\",\"wakeup_mday\":\"{1}\",\"wakeup_hour\":\"{2}\",\"wakeup_min\":\"{3}\",\"wakeup_snooze_time\":\"{4}\",\"wakeup_retry_times\":\"{5}\"", extensionNum, rqDateTime.ToString("yyyy-MM-dd"), rqDateTime.Hour.ToString(), rqDateTime.Minute.ToString(), JGSJM, WRS.ToString(), extensionNum + DateTime.Now.ToString("yyyyMMddHHmmss"));
                                                    // The braces are added here because dataJson holds
                                                    // only the inner fields. The same wrapping is used
                                                    // for the query and delete requests in the cancel
                                                    // path.
                                                    if (CommMethod.PostJson(HTTP, "{" + dataJson + "}").ToLower().Contains("success"))
                                                    {
                                                        write_1 += "成功";
                                                        wr1.WakeResult = "";
                                                        if (etempList_1 != null && etempList_1.Count > 0)
                                                        {
                                                            Employee etemp_1 = etempList_1[0];
                                                            etemp_1.WakeDate = rqDateTime;
                                                            employeeManager.Update_Wineshop(etemp_1, out outerr);
                                                        }
                                                        WakeCacheRecord wcr = new WakeCacheRecord();
                                                        wcr.ExtensionNum = extensionNum;
                                                        // This branch keeps one cache row and one history
                                                        // row per extension, both stamped with the exact
                                                        // wake time, rather than one history row per
                                                        // expected call.
                                                        wcr.WakeNum = CSCS;
                                                        wcr.WakeDate = rqDateTime;
                                                        ///Wake是叫醒：
                                                        wcr.WakeState = -1;
                                                        wcr.ReservedFile = rqDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                                                        wakeCacheRecordManager.Add(wcr, out outerr);
                                                        wakeRecordManager.Add(wr1, out outerr);
                                                    }
                                                    else
                                                    {
                                                        write_1 += "失败";
                                                        wr1.WakeResult = "失败";
                                                    }
                                                    // The status line is shown for every extension,
                                                    // success or failure.
                                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Channel, write_1);
                                                }
                                            }
                                            else if (usingPbxAll != null && (usingPbxAll.Brand == "星网锐捷" && usingPbxAll.Model == "SU系列-API"))
                                            {
                                                // This switch gets one event with the whole list and
                                                // the time, and writes no records here.
                                                XWAttendantCommonMethod.ReceiveEvent(string.Format("&&WakeAdd&&{0}|{1}", AllRoomNumber, dtJX.ToString("yyyy-MM-dd HH:mm:ss")), null);
                                            }
                                            else if (usingPbxAll != null && (usingPbxAll.Brand == "网经" && usingPbxAll.Model.Contains("OfficeTen")))
                                            {
                                                string outerr = "";
                                                foreach (var extensionNum in AllRoomNumber.Split(','))
                                                {
                                                    var rqDateTime = dtJX;

                                                    //特别新增逻辑：合集版控制语言
                                                    var etempList_1 = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", extensionNum));
                                                    // As in the other routes, the employee found on the
                                                    // extension supplies the name and the prompt. Here
                                                    // the prompt name also becomes a file name inside
                                                    // the command text.
                                                    WakeRecord wr1 = new WakeRecord();
                                                    string prompt1 = "user_NewMorning";
                                                    if (etempList_1 != null && etempList_1.Count > 0)
                                                    {
                                                        wr1.EmployeeName = etempList_1[0].EmployeeName;
                                                        if (etempList_1[0].LanguageType == "英文")
                                                        {
                                                            prompt1 = "user_ENewMorning";
                                                        }
                                                        else if (etempList_1[0].LanguageType == "日文")
                                                        {
                                                            prompt1 = "user_JNewMorning";
                                                        }
                                                        else if (etempList_1[0].LanguageType == "韩文")
                                                        {
                                                            prompt1 = "user_HNewMorning";
                                                        }
                                                    }
                                                  
                                                    // WakeDate is assigned only in the success loop
                                                    // below, once for each of the CSCS linked rows.
                                                    wr1.ExtensionNum = extensionNum;
                                                    wr1.ReservedFile = "";

                                                    string write_1 = "中间件→网关：设置叫醒分机" + extensionNum + "：向交换机发送命令";
                                                    // The command is a block of "Name: value" lines
                                                    // ended by a blank line. SeqID is fixed.
                                                    StringBuilder sb = new StringBuilder();
                                                    // These four header lines are identical in the set
                                                    // and cancel commands for this switch. Only the
                                                    // AlarmClock line differs between them.
                                                    sb.Append("ServiceType: PMS\r\n");
                                                    sb.Append("Action: Set\r\n");
                                                    sb.Append("SeqID: 123456\r\n");
                                                    sb.Append("CallMethod: AlarmClock\r\n");
                                                 
                                                    // The Phone line names one extension, so one command
                                                    // is sent per extension in the list.
                                                    sb.AppendFormat("Phone: {0}\r\n", extensionNum);
                                                    // Field order is time, interval, a fixed 1, the
                                                    // prompt file name with ".gsm" added, then the call
                                                    // count, followed by a closing '&'.
                                                    sb.AppendFormat("AlarmClock: {0}**{1}*1*{2}.gsm*{3}&\r\n\r\n", rqDateTime.ToString("HH:mm"), JGSJM, prompt1, CSCS);
                                                    // Success depends only on whether the send went
                                                    // through. No reply from the switch is checked.
                                                    if (ItibiaTcpClient.Send(sb.ToString()))
                                                    {
                                                        write_1 += "成功";
                                                        wr1.WakeResult = "";
                                                        string RelevanceParameter = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                                                        // As in the other branch, one linked row is written
                                                        // per expected call, JGSJM minutes apart.
                                                        for (int i = 0; i < CSCS; i++)
                                                        {
                                                            wr1.WakeDate = rqDateTime.AddMinutes(i * JGSJM);
                                                            wr1.RelevanceParameter = RelevanceParameter;
                                                            // outerr is overwritten by each Add, so only the
                                                            // last row's error text survives the loop.
                                                            wakeRecordManager.Add(wr1, out outerr);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        write_1 += "失败";
                                                    }
                                                    // A status line is shown per extension, reporting
                                                    // whether the TCP send went through.
                                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Channel, write_1);
                                                }
                                            }
                                            else
                                            {
                                                // For any other switch, only cache and record rows
                                                // are written here. Nothing is sent to a switch in
                                                // this method.
                                                string outerr = "";
                                                // 处理
                                                foreach (string extensionNum in AllRoomNumber.Split(','))
                                                {

                                                    // 叫醒参数表插入数据
                                                    WakeCacheRecord wcr = new WakeCacheRecord();

                                                    // In this fallback the cache row is written before
                                                    // the employee lookup. The cache row is therefore
                                                    // added even for extensions with no employee.
                                                    wcr.ExtensionNum = extensionNum;
                                                    // Unlike the branches above, WRS is used here, and
                                                    // it equals CSCS.
                                                    wcr.WakeNum = WRS;
                                                    wcr.WakeDate = dtJX;
                                                    ///Wake是叫醒：
                                                    wcr.WakeState = -1;
                                                    // The time text stored here uses the same format
                                                    // that the fallback cancel deletes by, so a cache
                                                    // row written here can be found again.
                                                    wcr.ReservedFile = dtJX.ToString("yyyy-MM-dd HH:mm:ss");
                                                    wakeCacheRecordManager.Add(wcr, out outerr);
                                                    // 叫醒记录插入数据
                                                    List<Employee> etempList_1 = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", extensionNum));
                                                    // This history row is added with an empty
                                                    // WakeResult, so the cancel routes that close open
                                                    // records by WakeResult='' will find it.
                                                    WakeRecord wr1 = new WakeRecord();
                                                    if (etempList_1 != null && etempList_1.Count > 0)
                                                    {
                                                        wr1.EmployeeName = etempList_1[0].EmployeeName;
                                                        // WakeDate is filled only when an employee is found
                                                        // on the extension. Otherwise the record is saved
                                                        // without it.
                                                        wr1.WakeDate = dtJX;
                                                    }

                                                    wr1.ExtensionNum = extensionNum;
                                                    wr1.ReservedFile = "";
                                                    wr1.WakeResult = "";
                                                    // Nothing is sent to a switch and no status line is
                                                    // shown in this fallback. Only the database rows
                                                    // change, and true is still returned.
                                                    wakeRecordManager.Add(wr1, out outerr);
                                                }
                                            }
                                        }
                                        // 点取消
                                        else if (str设置取消 == strArrayDealType[1])
                                        {
                                            #region 星网锐捷API 报文过来是工号 需转换
                                            if (usingPbxAll != null && usingPbxAll.Brand != "星网锐捷" && usingPbxAll.Model != "SU系列-API")
                                            {
                                                // Cancelling maps numbers the same way as setting,
                                                // but with an empty time.
                                                AllRoomNumber = getExtensionNum(etempList, AllRoomNumber, "");
                                            }
                                            #endregion

                                            // The cancel branches are checked in the same order
                                            // and on the same conditions as the set branches, so a
                                            // switch gets the same kind of route both ways.
                                            if (usingPbxAll != null && ((usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model == "S") || (usingPbxAll.Brand == "IPPBX" && usingPbxAll.Model == "IPPBX")))
                                            {
                                                string outerr = "";
                                                foreach (var extensionNum in AllRoomNumber.Split(','))
                                                {
                                                    // For v2.0.0 only the extension is sent, which does
                                                    // not name a time. Other versions also send the
                                                    // HH:mm.
                                                    string data = " \"extid\": \"" + extensionNum + "\",\"time\":\"" + dtJX.ToString("HH:mm") + "\"";

                                                    if (_version == "v2.0.0")
                                                    {
                                                        data = " \"number\": \"" + extensionNum + "\"";
                                                    }

                                                    string write_1 = "中间件→网关：删除叫醒分机" + extensionNum + "：向交换机发送命令";
                                                    // Success is judged the same way as for setting: the
                                                    // reply, lower-cased, must contain "success".
                                                    if (CommMethod.ResponseDeleteWake(_url, _Token, data).ToLower().Contains("success"))
                                                    {
                                                        write_1 += "成功";
                                                        // Only the record whose WakeDate equals the parsed
                                                        // time is closed. It is found by a filter that
                                                        // embeds the DateTime's default string form.
                                                        var ex = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}' and WakeDate='{1}'", extensionNum, dtJX));
                                                        // The record is matched by extension and by dtJX in
                                                        // its default string form. Only the first record
                                                        // returned is closed, even if several share that
                                                        // time.
                                                        if (ex != null && ex.Count > 0)
                                                        {
                                                            WakeRecord wr1 = ex[0];
                                                            wr1.WakeResult = "已关闭";
                                                            wakeRecordManager.Update(wr1, out outerr);
                                                        }
                                                        ///验证该分机还有没
                                                        ex = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}' and WakeDate>'{1}' and WakeResult=''", extensionNum, DateTime.Now));
                                                        // After the close, the first open record returned
                                                        // with a WakeDate later than now, if any, becomes
                                                        // the employee's WakeDate. With none left, the
                                                        // employee's WakeDate is cleared.
                                                        var etempList_1 = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", extensionNum));
                                                        if (etempList_1 != null && etempList_1.Count > 0)
                                                        {
                                                            Employee etemp_1 = etempList_1[0];
                                                            if (ex != null && ex.Count > 0)
                                                            {
                                                                etemp_1.WakeDate = ex[0].WakeDate;
                                                            }
                                                            else
                                                            {
                                                                etemp_1.WakeDate = null;
                                                            }
                                                            employeeManager.Update_Wineshop(etemp_1, out outerr);
                                                        }
                                                        // The cache row is found by the same "yyyy-MM-dd
                                                        // HH:mm:ss" text that was stored as ReservedFile
                                                        // when the call was set.
                                                        wakeCacheRecordManager.Delete(string.Format("ExtensionNum='{0}' and ReservedFile='{1}'", extensionNum, dtJX.ToString("yyyy-MM-dd HH:mm:ss")), out outerr);
                                                    }
                                                    else
                                                    {
                                                        write_1 += "失败";
                                                    }
                                                    // Each extension gets its own status line; a failure
                                                    // leaves all local rows for it untouched.
                                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Channel, write_1);
                                                }
                                            }
                                            else if (usingPbxAll != null && (usingPbxAll.Brand == "Yeastar" && usingPbxAll.Model.Contains("P")))
                                            {
                                                string outerr_1 = "";
                                                string res = YeastarPRequest.Request("/extension/search?access_token", "GET", "", true);
                                                var MData = JsonConvert.DeserializeObject<extension_list>(res);
                                                // Cancel uses the same extension search as setting.
                                                // When the reply has no usable data, nothing is
                                                // deleted and no status line is shown.
                                                if (MData != null && MData.errcode == 0 && MData.data.Count > 0)
                                                {
                                                    string[] extensionList = AllRoomNumber.Split(',');
                                                    for (int ex = 0; ex < extensionList.Length; ex++)
                                                    {
                                                        var ExtensionNum = extensionList[ex];
                                                        var eData = MData.data.Find(ed => ed.number == ExtensionNum);
                                                        // An extension the switch does not know is skipped
                                                        // without a status line or any change to local rows.
                                                        if (eData != null)
                                                        {
                                                            string write_1 = "中间件→网关：删除叫醒分机" + ExtensionNum + "：向交换机发送命令";
                                                            // The delete goes by extension id only, so every
                                                            // wake-up on that extension is removed, not just the
                                                            // one at the given time.
                                                            res = YeastarPRequest.Request("/wakeupcall/delete?access_token&ext_id=" + eData.id.ToString(), "GET", "", true);
                                                            if (res.ToUpper().Contains("SUCCESS"))
                                                            {
                                                                write_1 += "成功";
                                                                // To match that, every open record on the extension
                                                                // is closed and its cache rows are removed, whatever
                                                                // their time.
                                                                var ex_1 = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}' and WakeResult=''", ExtensionNum));
                                                                if (ex_1 != null && ex_1.Count > 0)
                                                                {
                                                                    foreach (var wr1 in ex_1)
                                                                    {
                                                                        wr1.WakeResult = "已关闭";
                                                                        wakeRecordManager.Update(wr1, out outerr_1);
                                                                    }
                                                                }
                                                                // The cache delete, like the record lookup above,
                                                                // filters on the extension alone, so every cached
                                                                // wake-up for it is removed.
                                                                wakeCacheRecordManager.Delete(string.Format("ExtensionNum='{0}' ", ExtensionNum), out outerr_1);
                                                                var etempList_1 = employeeManager.GetModelList(string.Format("ExtensionNum='{0}' ", ExtensionNum));
                                                                if (etempList_1.Count > 0)
                                                                {
                                                                    // The employee's WakeDate is cleared outright, since
                                                                    // nothing stays pending on this extension.
                                                                    etempList_1[0].WakeDate = null;
                                                                    employeeManager.Update_Wineshop(etempList_1[0], out outerr_1);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                write_1 += "失败";
                                                            }
                                                            // A status line is shown only for extensions the
                                                            // switch knows.
                                                            ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Channel, write_1);
                                                        }
                                                    }
                                                }
                                            }
                                            else if (upUsingPBX != null && (upUsingPBX.Brand == "Alcatel" && (upUsingPBX.Mode == "OXO" || upUsingPBX.Mode == "OXE") && tcpBaseClient_New != null
                                                || (upUsingPBX.Brand == "NEC" && upUsingPBX.Mode == "SV8100" && asyncTcpClient != null) || (upUsingPBX.Brand == "NEC" && upUsingPBX.Mode == "SV8300" && asyncTcpClient != null))
                                                && safeNetNum == "接口")
                                            {
                                                //删除叫醒接口
                                                SetDeleteWake(AllRoomNumber);
                                            }
                                            else if (usingPbxAll != null && ((usingPbxAll.Brand == "三汇" && usingPbxAll.Model == "UC系列")
                                                || (usingPbxAll.Brand == "Alcatel" && usingPbxAll.Model == "SHAlcatel")) && safeNetNum == "接口")
                                            {
                                                // Unlike the set branch, the address is read once
                                                // here and reused for every extension in the list.
                                                string PBXConnection = appConfigManager.GetModel("PBXConnection");
                                                string useIP = "";
                                                if (PBXConnection.Length > 0 && PBXConnection.Contains(","))
                                                {
                                                    string[] strArr = PBXConnection.Split(',');
                                                    if (strArr.Length >= 4)
                                                    {
                                                        useIP = strArr[0];
                                                    }
                                                }
                                                string outerr_1 = "";
                                                foreach (var extensionNum in AllRoomNumber.Split(','))
                                                {
                                                    string write_1 = "中间件→网关：删除叫醒分机" + extensionNum + "：向交换机发送命令";

                                                    // This switch deletes by uuid, so the extension's
                                                    // alarms are queried first to find the one at the
                                                    // given date, hour and minute.
                                                    string HTTP = "https://" + useIP + "/API/alarm_query?token=" + _Token;
                                                    string dataJson = "\"extid\":\"" + extensionNum + "\"";
                                                    // The query posts only the extension id. The reply
                                                    // is expected to be JSON with a status and a
                                                    // wakeups.wakeup list; a reply that is not valid
                                                    // JSON makes DeserializeObject throw, which ends the
                                                    // whole method in the catch.
                                                    string res = CommMethod.PostJson(HTTP, "{" + dataJson + "}");

                                                    var wakeUp = JsonConvert.DeserializeObject<WakeupState_UC>(res);
                                                    // The status must equal "success" exactly, including
                                                    // case; otherwise this extension is reported as
                                                    // failed and no local rows change.
                                                    if (wakeUp != null && wakeUp.status == "success")
                                                    {
                                                        // ToList copies the alarm array into a List so that
                                                        // Find can pick the first alarm matching the wake
                                                        // time.
                                                        List<wakeup> ListW = wakeUp.wakeups.wakeup.ToList();
                                                        // Only the first alarm matching the date, hour and
                                                        // minute is deleted. If none matches, the cancel is
                                                        // reported as failed.
                                                        wakeup w = ListW.Find(item => item.wakeup_mday == dtJX.ToString("yyyy-MM-dd") && item.wakeup_hour == dtJX.Hour.ToString() && item.wakeup_min == dtJX.Minute.ToString());
                                                        if (w != null)
                                                        {
                                                            HTTP = "https://" + useIP + "/API/alarm_del?token=" + _Token;
                                                            // The delete names the found alarm by its uuid
                                                            // together with the extension, so only that one
                                                            // alarm is removed on the switch.
                                                            dataJson = string.Format("\"wakeup_uuid\":\"{0}\",\"extid\":\"{1}\"", w.wakeup_uuid, extensionNum);
                                                            res = CommMethod.PostJson(HTTP, "{" + dataJson + "}");
                                                            if (res.ToLower().Contains("success"))
                                                            {
                                                                // The local close follows the same steps as the
                                                                // other single-time cancel: close the record at
                                                                // dtJX, refresh the employee's next WakeDate, then
                                                                // delete the cache row by its time text.
                                                                var ex = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}' and WakeDate='{1}'", extensionNum, dtJX));
                                                                if (ex != null && ex.Count > 0)
                                                                {
                                                                    WakeRecord wr1 = ex[0];
                                                                    wr1.WakeResult = "已关闭";
                                                                    wakeRecordManager.Update(wr1, out outerr_1);
                                                                }
                                                                ///验证该分机还有没
                                                                ex = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}' and WakeDate>'{1}' and WakeResult=''", extensionNum, DateTime.Now));
                                                                var etempList_1 = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", extensionNum));
                                                                if (etempList_1 != null && etempList_1.Count > 0)
                                                                {
                                                                    Employee etemp_1 = etempList_1[0];
                                                                    if (ex != null && ex.Count > 0)
                                                                    {
                                                                        etemp_1.WakeDate = ex[0].WakeDate;
                                                                    }
                                                                    else
                                                                    {
                                                                        etemp_1.WakeDate = null;
                                                                    }
                                                                    employeeManager.Update_Wineshop(etemp_1, out outerr_1);
                                                                }
                                                                wakeCacheRecordManager.Delete(string.Format("ExtensionNum='{0}' and ReservedFile='{1}'", extensionNum, dtJX.ToString("yyyy-MM-dd HH:mm:ss")), out outerr_1);
                                                                // Success is logged only after the local records
                                                                // have been updated.
                                                                write_1 += "成功";
                                                            }
                                                            else
                                                            {
                                                                // Three different points end with the same failure
                                                                // suffix: the delete was rejected, no alarm matched
                                                                // the time, or the query did not succeed. The status
                                                                // line does not tell them apart.
                                                                write_1 += "失败";
                                                            }
                                                        }
                                                        else
                                                        {
                                                            write_1 += "失败";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        write_1 += "失败";
                                                    }
                                                    // Exactly one status line is shown per extension,
                                                    // whichever of the outcomes above was reached.
                                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Channel, write_1);
                                                }
                                            }
                                            else if (usingPbxAll != null && (usingPbxAll.Brand == "星网锐捷" && usingPbxAll.Model == "SU系列-API"))
                                            {
                                                // The delete event carries only the room list and no
                                                // time, so it is not tied to a single wake-up.
                                                XWAttendantCommonMethod.ReceiveEvent(string.Format("&&WakeDelete&&{0}", AllRoomNumber), null);
                                            }
                                            else if (usingPbxAll != null && (usingPbxAll.Brand == "网经" && usingPbxAll.Model.Contains("OfficeTen")))
                                            {
                                                string outerr_1 = "";
                                                foreach (var extensionNum in AllRoomNumber.Split(','))
                                                {
                                                    string write_1 = "中间件→网关：删除叫醒分机" + extensionNum + "：向交换机发送命令";

                                                    StringBuilder sb = new StringBuilder();
                                                    sb.Append("ServiceType: PMS\r\n");
                                                    sb.Append("Action: Set\r\n");
                                                    sb.Append("SeqID: 123456\r\n");
                                                    sb.Append("CallMethod: AlarmClock\r\n");

                                                    sb.AppendFormat("Phone: {0}\r\n", extensionNum);
                                                    // An empty AlarmClock value is what this command
                                                    // sends to cancel, and afterwards every open record
                                                    // on the extension is closed.
                                                    sb.Append("AlarmClock: \r\n\r\n");
                                                    if (ItibiaTcpClient.Send(sb.ToString()))
                                                    {
                                                        write_1 += "成功";
                                                        // Open records are those with an empty WakeResult,
                                                        // the value the set routes write on success. All of
                                                        // them on the extension are closed, whatever their
                                                        // time.
                                                        var ex = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}' and WakeResult=''", extensionNum));
                                                        if (ex != null && ex.Count > 0)
                                                        {
                                                            foreach (var wr1 in ex)
                                                            {
                                                                wr1.WakeResult = "已关闭";
                                                                wakeRecordManager.Update(wr1, out outerr_1);
                                                            }
                                                        }
                                                        // The cache delete filters on the extension alone,
                                                        // matching the switch-side cancel, which clears the
                                                        // extension's alarm entirely.
                                                        wakeCacheRecordManager.Delete(string.Format("ExtensionNum='{0}' ", extensionNum), out outerr_1);
                                                        var etempList_1 = employeeManager.GetModelList(string.Format("ExtensionNum='{0}' ", extensionNum));
                                                        if (etempList_1.Count > 0)
                                                        {
                                                            etempList_1[0].WakeDate = null;
                                                            employeeManager.Update_Wineshop(etempList_1[0], out outerr_1);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        write_1 += "失败";
                                                    }
                                                    // As in the set route, the status line reflects only
                                                    // whether the TCP send went through.
                                                    ShowMessageInMainForm.ShowExceptionInMainForm(DisplayLevel.Channel, write_1);
                                                }
                                            }
                                            else
                                            {
                                                // Here the empty check comes after the branch
                                                // choice, so this fallback returns false on an empty
                                                // list while the other branches just do nothing.
                                                if (string.IsNullOrEmpty(AllRoomNumber))
                                                {
                                                    // Like the early return in the set path, this false
                                                    // leaves ReturnValue empty and skips the reload of
                                                    // _WakeCacheRecords.
                                                    return false;
                                                }

                                                // strEXRing only takes the error text from the
                                                // manager calls, and that text is not used.
                                                string strEXRing = "";
                                                // 处理
                                                foreach (string extensionNum in AllRoomNumber.Split(','))
                                                {
                                                    // 叫醒记录
                                                    List<WakeRecord> WakeList = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}' and WakeDate='{1}'"
                           , extensionNum, dtJX));

                                                    // Only the first record at exactly that time is
                                                    // closed. If none is found, the employee's WakeDate
                                                    // and the cache row are still refreshed below.
                                                    if (WakeList != null
                                                        && WakeList.Count > 0)
                                                    {
                                                        WakeRecord wr = WakeList[0];
                                                        wr.WakeResult = "已关闭";

                                                        wakeRecordManager.Update(wr, out strEXRing);
                                                    }

                                                    ///验证该分机还有没
                                                    WakeList = wakeRecordManager.GetModels(string.Format("ExtensionNum='{0}' and WakeDate>'{1}' and WakeResult=''", extensionNum, DateTime.Now));

                                                    // The employee lookup runs for every extension.
                                                    // Extensions with no employee only have their record
                                                    // closed and their cache row deleted.
                                                    List<Employee> etempList_1 = employeeManager.GetModelList(string.Format("ExtensionNum='{0}'", extensionNum));
                                                    if (etempList_1 != null && etempList_1.Count > 0)
                                                    {
                                                        Employee etemp_1 = etempList_1[0];

                                                        if (WakeList != null && WakeList.Count > 0)
                                                        {
                                                            etemp_1.WakeDate = WakeList[0].WakeDate;
                                                        }
                                                        else
                                                        {
                                                            etemp_1.WakeDate = null;
                                                        }
                                                        employeeManager.Update_Wineshop(etemp_1, out strEXRing);
                                                    }

                                                    // The cache row is deleted even if no history row
                                                    // matched, as long as its stored time text equals
                                                    // dtJX in this format.
                                                    wakeCacheRecordManager.Delete(string.Format("ExtensionNum='{0}' and ReservedFile='{1}'", extensionNum, dtJX.ToString("yyyy-MM-dd HH:mm:ss")), out strEXRing);
                                                }
                                            }
                                        }
                                        // The in-memory cache is reloaded after any set or cancel
                                        // so that it matches the table.
                                        _WakeCacheRecords = wakeCacheRecordManager.GetModelList("");
                                    }
                                }
                                // ReturnValue and true are returned whenever the function code
                                // matched, even if the time did not parse or no action was taken.
                                ReturnValue = strArrData[2];
                                // The raw message is logged only for handled messages. Messages
                                // that fail the format, the length or the function-code check are
                                // not logged here.
                                CommMethod.LogWriteFunc("接收数据", "叫醒接收:" + strReceive, "对接酒管日志");
                                // true tells the caller the message was recognised, not that any
                                // switch accepted a command; per-extension outcomes appear only in
                                // the status lines.
                                return true;
                            }

                        }
                    }
                }
                // This is reached for an empty parameter, a part count other than three, a message
                // shorter than the total width, or a function code that is blank or does not
                // match.
                return false;
            }
            catch (Exception ex)
            {
                // Any exception is logged and gives false. isReturnInOut may already hold the
                // configured flag by then.
                LogWriter.Log.Error("处理接收数据(叫醒设置)报错:" + ex.Message);
                // ReturnValue is filled only just before the true return, so it is always empty
                // when false is returned, including after an exception.
                return false;
            }

        }
    }
}
