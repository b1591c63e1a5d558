/*
 * Turns one raw call record from a small private exchange into a StandardBill, guided by a
 * user-defined Commonpbxparam that says where each field sits in the record text. ValidateParam
 * checks such a parameter set in a fixed order and returns either "Success" or the first rule it
 * breaks. CreateStandardBill joins the record's lines and blanks useless rows, then reads every
 * field through GetInfoByLocation. Location strings are ‖-separated and begin with A (fixed
 * position), O (offset from the n-th symbol) or S (text between two symbols). From those fields it
 * decides the direction and call type by tag matching, builds the start, end and duration times,
 * and derives whichever time is missing. ValidateStandardBill then edits the same object, marking
 * empty fields "(数据为空)" and malformed ones "(格式有误)".
 */
using System;
using System.Collections.Generic;
using TELSALIA.BillCommon.Models.DataModel;
using System.Text.RegularExpressions;
using LogLib = Loglib;

namespace PBXCommon
{
    /// <summary>
    /// 小交换机自定义原始话单 
    /// </summary>
    public class CommonPbx_Param
    {
        /// <summary>
        /// Separator shared by every multi-part setting: location strings, tag lists, useless-row
        /// markers and repair tags are all split on it, so one value must hold for the whole class.
        /// </summary>
        private string sysSplitStr = "‖";
        public CommonPbx_Param()
        {
            Test();
        }

        /// <summary>
        /// Puts the separator back to ‖. The constructor calls it, and CreateStandardBill calls it
        /// again before splitting the useless-row markers.
        /// </summary>
        public void Test()
        {
            sysSplitStr = "‖";
        }

        //检验自定义话单参数
        public string ValidateParam(Commonpbxparam param)
        {
            // Runs the rules top to bottom and returns the first failing message, so the order of
            // the checks decides which message a user sees. The string fields are compared with ""
            // and have Contains called on them directly, so they must be non-null; a null field
            // throws and leaves the method through the catch.
            try
            {
                #region 特殊校验

                //无用行标识
                if (param.Useless_rows.Contains(sysSplitStr + sysSplitStr))
                {
                    // A doubled separator splits into an empty item. IndexOf of an empty string is
                    // 0, so CreateStandardBill would blank every row of every record.
                    return "[无用行标识]中不能出现连续的分隔符！";
                }

                //分机位置
                if (param.Out_ext_location == "" || param.In_ext_location == "")
                {
                    // Both extension locations are needed because CreateStandardBill reads the
                    // incoming one for 来电 records and the outgoing one for every other direction.
                    return "[去电分机位置]与[来电分机位置]必须全部填写！";
                }

                //中继端口位置
                if (param.Out_Trunk_location == "" || param.In_Trunk_location == "")
                {
                    // Trunk locations are picked by direction the same way, so both must be set
                    // even if only one kind of record is handled.
                    return "[去电中继端口位置]与[来电中继端口位置]必须全部填写！";
                }

                //出局码
                if (param.Calloutnum_tag.Contains(sysSplitStr + sysSplitStr))
                {
                    return "[出局码]中不能出现连续的分隔符！";
                }
                //去电话单标识
                if (param.Callout_bill)
                {
                    // An outgoing record cannot have its number read without this location,
                    // because CreateStandardBill picks the number field by direction.
                    if (param.Callout_location == "")
                    {
                        return "勾选[处理去电话单]时[去电号码位置]必须填写！";
                    }

                    // Tag location and tag must be both empty or both set. With both empty,
                    // CreateStandardBill marks every record 去电 before the incoming and internal
                    // checks run.
                    if (param.Callout_tag_location == "" && param.Callout_tag == "")
                    {
                    }
                    else
                    {
                        if (param.Callout_tag_location != "" && param.Callout_tag != "")
                        {
                        }
                        else
                        {
                            return "[去电标识位置]和[去电标识符]两项如有一项填写则两项需全部填写！";
                        }
                    }
                }

                //来电话单标识
                if (param.Callin_bill)
                {
                    // Incoming records have no untagged default like outgoing ones, so the tag
                    // location, the tag and the number location are all required.
                    if (param.Callin_tag_location == "" || param.Callin_tag == "" || param.Callin_location == "")
                    {
                        return "[处理来电话单]勾选时[来电号码位置]、[来电标识位置]与[来电标识符]必须填写！";
                    }
                }

                //内线话单标识
                if (param.Inline_bill)
                {
                    // Internal records follow the same rule as incoming ones: a tag is the only
                    // way to recognise them.
                    if (param.Inline_tag_location == "" || param.Inline_tag == "" || param.Inline_location == "")
                    {
                        return "[处理内线话单]勾选时[内线标识位置]、[内线标识符]与[内线号码位置]都必须填写！";
                    }
                }

                //看看去电、来电、内线三项的位置与符号是否有完全相同的
                List<string> list = new List<string>();

                // Each entry is location + ‖ + tag, so two directions collide only when both texts
                // match exactly. For example, outgoing "A‖5‖1" with "O" and incoming "A‖5‖1" with
                // "O" give equal entries and are rejected. The check runs only when an outgoing
                // tag location is set.
                if (param.Callout_tag_location != "")
                {
                    list.Add(param.Callout_tag_location + sysSplitStr + param.Callout_tag);

                    if (param.Callin_bill)
                    {
                        list.Add(param.Callin_tag_location + sysSplitStr + param.Callin_tag);
                    }

                    if (param.Inline_bill)
                    {
                        list.Add(param.Inline_tag_location + sysSplitStr + param.Inline_tag);
                    }

                    // Compares every pair once (m before n). With three entries that is the pairs
                    // 0-1, 0-2 and 1-2.
                    for (int m = 0; m < list.Count - 1; m++)
                    {
                        for (int n = m + 1; n < list.Count; n++)
                        {
                            if (list[m] == list[n])
                            {
                                return "去电、来电、内线三项的位置与符号不能有完全相同的出现！";
                            }
                        }
                    }
                }

                //去电标识符
                if (param.Callout_tag.Contains(sysSplitStr + sysSplitStr))
                {
                    // Tag lists are split on the separator, and an empty item is contained in any
                    // text, so a doubled separator would make the tag match every record.
                    return "[去电标识符]中不能出现连续的分隔符！";
                }

                //来电标识符
                if (param.Callin_tag.Contains(sysSplitStr + sysSplitStr))
                {
                    return "[来电标识符]中不能出现连续的分隔符！";
                }

                //内线标识符
                if (param.Inline_tag.Contains(sysSplitStr + sysSplitStr))
                {
                    return "[内线标识符]中不能出现连续的分隔符！";
                }

                //转接标识
                if (param.Out_Flash_tag_location == "" && param.Out_Flash_tag == "" && param.In_Flash_tag_location == "" && param.In_Flash_tag == "")
                {
                }
                else
                {
                    // The four transfer fields go all-or-nothing. CreateStandardBill compares the
                    // outgoing pair with the incoming pair to decide whether a match may also set
                    // the direction.
                    if (param.Out_Flash_tag_location != "" && param.Out_Flash_tag != "" && param.In_Flash_tag_location != "" && param.In_Flash_tag != "")
                    {
                    }
                    else
                    {
                        return "[去电转接标识位置]、[去电转接标识符]、[来电转接标识位置]、[来电转接标识符]四项必须全部填写！";
                    }
                }

                //会议标识
                if (param.Out_Conference_tag_location == "" && param.Out_Conference_tag == "" && param.In_Conference_tag_location == "" && param.In_Conference_tag == "")
                {
                }
                else
                {
                    // Conference fields follow the same all-or-nothing rule as transfer fields.
                    if (param.Out_Conference_tag_location != "" && param.Out_Conference_tag != "" && param.In_Conference_tag_location != "" && param.In_Conference_tag != "")
                    {
                    }
                    else
                    {
                        return "[去电会议标识位置]、[去电会议标识符]、[来电会议标识位置]、[来电会议标识符]四项必须全部填写！";
                    }
                }

                //未接标识
                if (param.Out_NotReceive_tag_location == "" && param.Out_NotReceive_tag == "" && param.In_NotReceive_tag_location == "" && param.In_NotReceive_tag == "")
                {
                }
                else
                {
                    // Unanswered-call fields follow the same all-or-nothing rule.
                    if (param.Out_NotReceive_tag_location != "" && param.Out_NotReceive_tag != "" && param.In_NotReceive_tag_location != "" && param.In_NotReceive_tag != "")
                    {
                    }
                    else
                    {
                        return "[去电未接标识位置]、[去电未接标识符]、[来电未接标识位置]、[来电未接标识符]四项必须全部填写！";
                    }
                }

                //去电转接标识符
                if (param.Out_Flash_tag.Contains(sysSplitStr + sysSplitStr))
                {
                    return "[去电转接标识符]中不能出现连续的分隔符！";
                }
                //来电转接标识符
                if (param.In_Flash_tag.Contains(sysSplitStr + sysSplitStr))
                {
                    return "[来电转接标识符]中不能出现连续的分隔符！";
                }
                //去电会议标识符
                if (param.Out_Conference_tag.Contains(sysSplitStr + sysSplitStr))
                {
                    return "[去电会议标识符]中不能出现连续的分隔符！";
                }
                //来电会议标识符
                if (param.In_Conference_tag.Contains(sysSplitStr + sysSplitStr))
                {
                    return "[来电会议标识符]中不能出现连续的分隔符！";
                }
                //去电未接标识符
                if (param.Out_NotReceive_tag.Contains(sysSplitStr + sysSplitStr))
                {
                    return "[去电未接标识符]中不能出现连续的分隔符！";
                }
                //来电未接标识符
                if (param.In_NotReceive_tag.Contains(sysSplitStr + sysSplitStr))
                {
                    return "[来电未接标识符]中不能出现连续的分隔符！";
                }

                //回传字符格式
                if (param.Feedback_str.Contains("[ID]"))
                {
                    // "[ID]" in the feedback format is replaced with text read from the bill ID
                    // location, so that location must exist.
                    if (param.Bill_id_location == "")
                    {
                        return "[回传字符格式]中需要话单ID，[话单ID位置]必须填写";
                    }
                }

                //日期
                if (param.Year_location == "" && param.Month_location == "" && param.Day_location == "")
                {
                }
                else
                {
                    // Setting any date part requires both month and day. The year may stay empty,
                    // because CreateStandardBill then uses the current year.
                    if (param.Month_location != "" && param.Day_location != "")
                    {
                    }
                    else
                    {
                        return "[月位置]与[日位置]两项必须全部填写！";
                    }
                }

                //时长
                if (param.Call_hour_location != "" && param.Call_minute_location != "" && param.Call_second_location != "")
                {
                }
                else
                {
                    // The accepted duration layouts are: nothing, seconds only, minutes plus
                    // seconds, or hours plus minutes plus seconds. For example, minutes without
                    // seconds is rejected, and so is hours without minutes.
                    if (param.Call_hour_location != "")
                    {
                        return "如果填写了[时位置]则通话时长三项需全部填写！";
                    }
                    else
                    {
                        if (param.Call_minute_location != "" && param.Call_second_location == "")
                        {
                            return "如果填写了[分位置]则[秒位置]必须填写！";
                        }
                    }
                }

                // When the call duration is read from the record, CreateStandardBill derives the
                // missing start or end time from it, so exactly one of the two must be given.
                if (param.Call_second_location != "")
                {
                    //开始、结束时间
                    if (param.Start_hour_location != "" && param.Start_minute_location != ""
                        && param.End_hour_location != "" && param.End_minute_location != "")
                    {
                        // Giving both full start and end is refused here because, with a duration
                        // field present, one of them is computed.
                        return "{开始时间}与{结束时间}两部分填写一部分即可！";
                    }
                    else
                    {
                        if ((param.Start_hour_location != "" && param.Start_minute_location != "")
                            || (param.End_hour_location != "" && param.End_minute_location != ""))
                        {
                        }
                        else
                        {
                            return "{开始时间}与{结束时间}必须填写其中一部分！";
                        }
                    }

                    //通话时长秒系数
                    if (!String.IsNullOrEmpty(param.Second_factor))
                    {
                        // The factor multiplies the raw seconds field. For example, factor 10
                        // turns a field value of 6 into 60 seconds; zero, negative or non-numeric
                        // values are refused.
                        if (Int32.TryParse(param.Second_factor, out int result))
                        {
                            if (result <= 0)
                            {
                                return "通话时长秒系数，必须为正整数";
                            }
                        }
                        else
                        {
                            return "通话时长秒系数，必须为正整数";
                        }
                    }
                    else
                    {
                        return "通话时长秒系数，必须填写，默认为1";
                    }

                }
                else
                {

                    // Without a duration field the duration is computed as end minus start, so
                    // both hour and minute parts of each are required.
                    if (param.Start_hour_location != "" && param.Start_minute_location != ""
                        && param.End_hour_location != "" && param.End_minute_location != "")
                    {
                    }
                    else
                    {
                        return "没填写{通话时长}部分时，{开始时间}与{结束时间}两部分必须全部填写！";
                    }
                }

                //年
                if (param.Year_location != "")
                {
                    // The year location must hold enough parts for its kind: index 2 for A and
                    // index 4 for O are read without a length check, so a shorter value throws and
                    // leaves the method through the catch.
                    string[] yearLocationArry = param.Year_location.Split(new string[] { sysSplitStr }, StringSplitOptions.None);

                    switch (yearLocationArry[0])
                    {
                        case "A":
                            // For A the third part is the length taken. CreateStandardBill treats
                            // 4 characters as a full year and anything else as a two-digit year.
                            if (yearLocationArry[2] != "2" && yearLocationArry[2] != "4")
                            {
                                return "年位置只能截取2位或4位!";
                            }
                            break;
                        case "O":
                            // For O the fifth part is the length, for example "O‖2‖/‖1‖4" takes 4
                            // characters.
                            if (yearLocationArry[4] != "2" && yearLocationArry[4] != "4")
                            {
                                return "年位置只能截取2位或4位!";
                            }
                            break;
                        case "S":
                            // S reads everything between two symbols, so its length is not fixed
                            // and a 2- or 4-digit year cannot be guaranteed.
                            return "年位置无法使用相对符号定位!";
                    }
                }

                //{开始时间}{结束时间}不允许只有时、分
                if (param.Start_second_location != "")
                {
                    // A start second alone cannot form a time, so start hour and minute must come
                    // with it.
                    if (param.Start_hour_location == "" || param.Start_minute_location == "")
                    {
                        return "如果填写了[秒(开始)位置]，则[时(开始)位置]、[分(开始)位置]也必须填写！";
                    }
                }
                if (param.End_second_location != "")
                {
                    // Same rule for the end time's second.
                    if (param.End_hour_location == "" || param.End_minute_location == "")
                    {
                        return "如果填写了[秒(结束)位置]，则[时(结束)位置]、[分(结束)位置]也必须填写！";
                    }
                }

                #endregion

                // The literal "Success" means every rule passed.
                return "Success";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //创建标准话单信息类 
        public StandardBill CreateStandardBill(Commonpbxparam param, string originalBill, bool isShowMessage, out string feedback)
        {
            // Set first so every exit, including a null return for an empty record, leaves
            // feedback defined.
            feedback = "";
            try
            {
                #region 按回车换行符拆分原始话单

                bool isNORTEL = false;

                // This marker sets isNORTEL, which makes TagIsExistTagList require every listed
                // tag instead of any one.
                if (originalBill.Contains(",,,,,%NORTEL-BCM%"))
                {
                    isNORTEL = true;
                }

                string bill = "";

                StandardBill standardBill = new StandardBill();

                // The marker decides IsImportRecord (0 when present, 1 otherwise). It is removed
                // before positions are counted so it cannot shift A or O offsets.
                if (originalBill.Contains("#%#%garnovik#%#%"))
                {
                    standardBill.IsImportRecord = 0;
                    originalBill = originalBill.Replace("#%#%garnovik#%#%", "");
                }
                else
                {
                    standardBill.IsImportRecord = 1;
                }

                // Only "\r\n" splits rows; a lone "\n" or "\r" stays inside a row.
                string[] row = originalBill.Split(new string[] { "\r\n" }, StringSplitOptions.None);

                #endregion

                #region 无用行滤除

                if (!String.IsNullOrEmpty(param.Useless_rows))
                {
                    if (!param.Useless_rows.Contains(sysSplitStr))
                    {
                        Test();
                    }

                    // Without a separator the Split gives one item, so a single marker works
                    // alone. A row that contains any marker anywhere is blanked.
                    string[] locationArry = param.Useless_rows.Split(new string[] { sysSplitStr }, StringSplitOptions.None);

                    for (int m = 0; m < row.Length; m++)
                    {
                        for (int x = 0; x < locationArry.Length; x++)
                        {
                            if (row[m].IndexOf(locationArry[x]) >= 0)
                            {
                                row[m] = "";
                                // One hit is enough to blank a row, so the remaining markers are
                                // skipped.
                                break;
                            }
                        }
                    }
                }

                #endregion

                #region 将每行拼接成完整的话单

                // Rows are joined with nothing between them, so positions count across the joined
                // text. For example, "ABC\r\nDEF" becomes "ABCDEF" and A position 4 is "D".
                for (int m = 0; m < row.Length; m++)
                {
                    bill = bill + row[m];
                }
                // A record made only of useless rows or empty text yields null instead of a bill.
                if (bill == "") return null;

                #endregion

                #region 提取话单ID与想回传的话单ID格式

                if (!String.IsNullOrEmpty(param.Bill_id_location))
                {
                    // The ID is read with messages off, so a bad ID location never pops up or logs
                    // a warning.
                    standardBill.RecordID = GetInfoByLocation(param.Bill_id_location, bill, "话单ID位置", false);
                }
                if (!String.IsNullOrEmpty(param.Feedback_str))
                {
                    // The feedback template is copied. The [ID] replacement only edits the local
                    // string, not the stored format.
                    feedback = param.Feedback_str;
                    if (feedback.IndexOf("[ID]") >= 0)
                    {
                        // The caller's param keeps its "[ID]" template, so each record
                        // acknowledges its own ID.
                        feedback = feedback.Replace("[ID]", GetInfoByLocation(param.Bill_id_location, bill, "话单ID位置", false));
                    }
                }
                else
                {
                    // Without a feedback format the ID goes to MITELID instead. A null or empty ID
                    // location yields an empty string here.
                    standardBill.MITELID = GetInfoByLocation(param.Bill_id_location, bill, "话单ID位置", false);
                }

                #endregion

                #region 提取标准话单信息

                //提取标识位置，判断话单的通话类型
                if (param.Callout_bill == true)
                {
                    // With outgoing handling on and no outgoing tag, every record starts as 去电;
                    // only a later incoming or internal match changes that.
                    if (String.IsNullOrEmpty(param.Callout_tag))
                    {
                        standardBill.CallDirection = "去电";
                    }
                    else
                    {
                        //去电标识位置,必须满足所有条件才为去电话单
                        if (TagIsExistTagList(GetInfoByLocation(param.Callout_tag_location, bill, "去电标识位置", isShowMessage),
                            param.Callout_tag, "去电标识位置", isNORTEL))
                        {
                            standardBill.CallDirection = "去电";
                        }
                    }
                }

                // Checks run out, in, internal, and each match overwrites CallDirection. If a
                // record matches all three it ends as 内线, so internal beats incoming, which beats
                // outgoing.
                if (param.Callin_bill == true)
                {
                    if (TagIsExistTagList(GetInfoByLocation(param.Callin_tag_location, bill, "来电标识位置", isShowMessage),
                            param.Callin_tag, "来电标识位置", isNORTEL))
                    {
                        standardBill.CallDirection = "来电";
                    }
                }

                if (param.Inline_bill == true)
                {
                    if (TagIsExistTagList(GetInfoByLocation(param.Inline_tag_location, bill, "内线标识位置", isShowMessage),
                            param.Inline_tag, "内线标识位置", isNORTEL))
                    {
                        standardBill.CallDirection = "内线";
                    }
                }

                //只要存在一个就可以确定为某种类型
                standardBill.InitType = "普通";

                //是否是相同标志
                bool isEqF = false;
                // When the outgoing and incoming transfer settings are identical text, a match
                // cannot tell the direction, so it only sets the type. When both are empty the
                // strings are equal too, but the tag checks below are then skipped.
                if ((param.Out_Flash_tag_location + param.Out_Flash_tag) == (param.In_Flash_tag_location + param.In_Flash_tag))
                {
                    isEqF = true;
                }

                // A transfer match sets InitType to 转接 and, when the two settings differ, also
                // forces the direction: outgoing tag gives 去电, incoming gives 来电.
                if (!String.IsNullOrEmpty(param.Out_Flash_tag))
                {
                    if (TagIsExistTagList(GetInfoByLocation(param.Out_Flash_tag_location, bill, "去电转接标识位置", isShowMessage),
                    param.Out_Flash_tag, "去电转接标识位置", isNORTEL))
                    {
                        standardBill.InitType = "转接";
                        if (!isEqF) //如果不相等
                        {
                            standardBill.CallDirection = "去电";
                        }
                    }
                }

                if (!String.IsNullOrEmpty(param.In_Flash_tag))
                {
                    if (TagIsExistTagList(GetInfoByLocation(param.In_Flash_tag_location, bill, "来电转接标识位置", isShowMessage),
                        param.In_Flash_tag, "来电转接标识位置", isNORTEL))
                    {
                        standardBill.InitType = "转接";
                        if (!isEqF) //如果不相等
                        {
                            standardBill.CallDirection = "来电";
                        }
                    }
                }

                //是否是相同标志
                bool isEqC = false;
                if ((param.Out_Conference_tag_location + param.Out_Conference_tag) == (param.In_Conference_tag_location + param.In_Conference_tag))
                {
                    isEqC = true;
                }

                // Conference checks run after transfer ones, so a record matching both ends as 会议,
                // and its direction follows the conference match.
                if (!String.IsNullOrEmpty(param.Out_Conference_tag))
                {
                    if (TagIsExistTagList(GetInfoByLocation(param.Out_Conference_tag_location, bill, "去电会议标识位置", isShowMessage),
                    param.Out_Conference_tag, "去电会议标识位置", isNORTEL))
                    {
                        standardBill.InitType = "会议";
                        if (!isEqC) //如果不相等
                        {
                            standardBill.CallDirection = "去电";
                        }
                    }
                }

                if (!String.IsNullOrEmpty(param.In_Conference_tag))
                {
                    if (TagIsExistTagList(GetInfoByLocation(param.In_Conference_tag_location, bill, "来电会议标识位置", isShowMessage),
                        param.In_Conference_tag, "来电会议标识位置", isNORTEL))
                    {
                        standardBill.InitType = "会议";
                        if (!isEqC) //如果不相等
                        {
                            standardBill.CallDirection = "来电";
                        }
                    }
                }

                //是否是相同标志
                bool isEqN = false;
                if ((param.Out_NotReceive_tag_location + param.Out_NotReceive_tag) == (param.In_NotReceive_tag_location + param.In_NotReceive_tag))
                {
                    isEqN = true;
                }

                // Unanswered checks run last, so 未接 overrides 会议 and 转接 when several match.
                if (!String.IsNullOrEmpty(param.Out_NotReceive_tag))
                {
                    if (TagIsExistTagList(GetInfoByLocation(param.Out_NotReceive_tag_location, bill, "去电未接标识位置", isShowMessage),
                    param.Out_NotReceive_tag, "去电未接标识位置", isNORTEL))
                    {
                        standardBill.InitType = "未接";
                        if (!isEqN) //如果不相等
                        {
                            standardBill.CallDirection = "去电";
                        }
                    }
                }

                if (!String.IsNullOrEmpty(param.In_NotReceive_tag))
                {
                    if (TagIsExistTagList(GetInfoByLocation(param.In_NotReceive_tag_location, bill, "来电未接标识位置", isShowMessage),
                        param.In_NotReceive_tag, "来电未接标识位置", isNORTEL))
                    {
                        standardBill.InitType = "未接";
                        if (!isEqN) //如果不相等
                        {
                            standardBill.CallDirection = "来电";
                        }
                    }
                }

                //分机号
                //话单为去电
                if (standardBill.CallDirection == "去电")
                {
                    // Repair characters are stripped from the extension. Internal and undetermined
                    // records fall through to the outgoing extension location.
                    standardBill.ExtensionNum = FilterRepairTag(GetInfoByLocation(param.Out_ext_location, bill, "去电分机位置", isShowMessage), param.Repair_tag);
                }
                else if (standardBill.CallDirection == "来电")
                {
                    standardBill.ExtensionNum = FilterRepairTag(GetInfoByLocation(param.In_ext_location, bill, "来电分机位置", isShowMessage), param.Repair_tag);
                }
                else
                {
                    standardBill.ExtensionNum = FilterRepairTag(GetInfoByLocation(param.Out_ext_location, bill, "去电分机位置", isShowMessage), param.Repair_tag);
                }

                //中继号
                //话单为去电
                if (standardBill.CallDirection == "去电")
                {
                    // Trunk is read from the location for the record's direction. Records with no
                    // 去电 or 来电 direction get a trunk only when the text has both "|" and ".wav",
                    // and then the incoming location is used.
                    standardBill.TrunkNum = FilterRepairTag(GetInfoByLocation(param.Out_Trunk_location, bill, "去电中继端口位置", isShowMessage), param.Repair_tag);
                }
                else if (standardBill.CallDirection == "来电")
                {
                    standardBill.TrunkNum = FilterRepairTag(GetInfoByLocation(param.In_Trunk_location, bill, "来电中继端口位置", isShowMessage), param.Repair_tag);
                }
                else
                {

                    if (bill.Contains("|") && bill.Contains(".wav"))
                    {
                        standardBill.TrunkNum = FilterRepairTag(GetInfoByLocation(param.In_Trunk_location, bill, "去电中继端口位置", isShowMessage), param.Repair_tag);
                    }
                }
                // Normalised to "" so later code and ValidateStandardBill see an empty string
                // rather than null.
                if (String.IsNullOrEmpty(standardBill.TrunkNum))
                {
                    standardBill.TrunkNum = "";
                }

                //话单号码
                switch (standardBill.CallDirection)
                {
                    case "去电":
                        // The called number comes from the location for the record's direction. A
                        // record with no direction keeps CallNum unset.
                        standardBill.CallNum = FilterRepairTag(GetInfoByLocation(param.Callout_location, bill, "去电号码位置", isShowMessage), param.Repair_tag);
                        break;
                    case "来电":
                        standardBill.CallNum = FilterRepairTag(GetInfoByLocation(param.Callin_location, bill, "来电号码位置", isShowMessage), param.Repair_tag);
                        break;
                    case "内线":
                        standardBill.CallNum = FilterRepairTag(GetInfoByLocation(param.Inline_location, bill, "内线号码位置", isShowMessage), param.Repair_tag);
                        break;
                }
                if (standardBill.CallDirection == "来电")
                {
                    // Only incoming records get a target number.
                    standardBill.TargetNum = FilterRepairTag(GetInfoByLocation(param.Target_location, bill, "目标号码位置", isShowMessage), param.Repair_tag);
                }
                //随身密码
                standardBill.Password = FilterRepairTag(GetInfoByLocation(param.Password_lacation, bill, "随身密码位置", isShowMessage), param.Repair_tag);


                //开始、结束时间

                string second = ""; //秒
                // The start hour is kept as text; unlike the end hour it is not padded.
                string hour = ""; //时

                //开始时间
                if (!String.IsNullOrEmpty(param.Start_hour_location))
                {
                    //小时
                    if (!Regex.IsMatch(GetInfoByLocation(param.Start_hour_location, bill, "时(开始)位置", isShowMessage).Trim(), @"^[1-9]\d*$"))
                    {
                        hour = "错误";
                    }

                    //秒
                    if (String.IsNullOrEmpty(param.Start_second_location))
                    {
                        // Without a second location the seconds default to "00", for example
                        // "9:05" becomes "9:05:00".
                        second = "00";
                    }
                    else
                    {
                        second = GetInfoByLocation(param.Start_second_location, bill, "秒(开始)位置", isShowMessage).Trim();
                    }

                    //判断是否有AM/PM(开始)位置
                    if (!String.IsNullOrEmpty(param.Start_ampm_location))
                    {
                        string ampm = GetInfoByLocation(param.Start_ampm_location, bill, "AM/PM(开始)位置", isShowMessage);
                        // Any text containing "P" counts as PM. 12 is added to an hour below 12, so
                        // for example "3" PM becomes "15" and "12" PM stays "12". A non-numeric hour
                        // under PM becomes "12".
                        if (ampm == "PM" || ampm.Contains("P")) //PM
                        {
                            if (Int32.TryParse(GetInfoByLocation(param.Start_hour_location, bill, "时(结束)位置", isShowMessage).Trim(), out int ope))
                            {
                                hour = (ope < 12 ? 12 + ope : ope).ToString();
                            }
                            else
                            {
                                hour = "12";
                            }
                        }
                        else //AM
                        {
                            // The AM branch keeps the raw hour text untrimmed, while the branch
                            // without AM/PM trims it.
                            hour = GetInfoByLocation(param.Start_hour_location, bill, "时(开始)位置", isShowMessage);
                        }
                    }
                    else
                    {
                        // StartTime is hour:minute:second as read. For example, hour " 9", minute
                        // "05" and no second location give "9:05:00".
                        hour = GetInfoByLocation(param.Start_hour_location, bill, "时(开始)位置", isShowMessage).Trim();
                    }

                    //格式化时间字符串
                    standardBill.StartTime = hour.ToString() + ":"
                        + GetInfoByLocation(param.Start_minute_location, bill, "分(开始)位置", isShowMessage).Trim() + ":" + second;
                }

                string end_second = ""; //秒
                // The end hour is parsed to an int so it can be zero-padded; unparseable text
                // becomes 0.
                int end_hour = 0; //时
                //结束时间
                if (!String.IsNullOrEmpty(param.End_hour_location))
                {
                    //秒
                    if (String.IsNullOrEmpty(param.End_second_location))
                    {
                        end_second = "00";
                    }
                    else
                    {
                        end_second = GetInfoByLocation(param.End_second_location, bill, "秒(结束)位置", isShowMessage).Trim();
                    }

                    //判断是否有AM/PM(结束)位置
                    if (!String.IsNullOrEmpty(param.End_ampm_location))
                    {
                        string ampm = GetInfoByLocation(param.End_ampm_location, bill, "AM/PM(结束)位置", isShowMessage);
                        if (ampm == "PM" || ampm.Contains("P")) //PM
                        {
                            if (Int32.TryParse(GetInfoByLocation(param.End_hour_location, bill, "时(结束)位置", isShowMessage).Trim(), out int ope))
                            {
                                // PM adds 12 below 12. For example, "7" becomes 19 and "12" stays
                                // 12; unparseable text under PM becomes 12.
                                end_hour = ope < 12 ? 12 + ope : ope;
                            }
                            else
                            {
                                end_hour = 12;
                            }
                        }
                        else //AM
                        {
                            if (Int32.TryParse(GetInfoByLocation(param.End_hour_location, bill, "时(结束)位置", isShowMessage).Trim(), out int ope))
                            {
                                // AM keeps the parsed hour unchanged, so "12" AM stays 12.
                                end_hour = ope;
                            }
                            else
                            {
                                end_hour = 0;
                            }
                        }
                    }
                    else
                    {
                        // Without AM/PM the hour is used as parsed. Padding then turns 7 into
                        // "07", giving for example "07:30:00".
                        if (Int32.TryParse(GetInfoByLocation(param.End_hour_location, bill, "时(结束)位置", isShowMessage).Trim(), out int ope))
                        {
                            end_hour = ope;
                        }
                        else
                        {
                            end_hour = 00;
                        }
                    }

                    //格式化时间字符串
                    standardBill.EndTime = (end_hour < 10 ? "0" + end_hour.ToString() : end_hour.ToString()) + ":"
                        + GetInfoByLocation(param.End_minute_location, bill, "分(结束)位置", isShowMessage).Trim() + ":" + end_second;
                }

                //时长
                if (String.IsNullOrEmpty(param.Call_second_location))
                {
                    // No duration field, so the duration is end minus start; see
                    // GetTimeByStartAndEnd for the midnight case.
                    standardBill.CallTime = GetTimeByStartAndEnd(standardBill.StartTime, standardBill.EndTime);
                }
                else
                {
                    if (String.IsNullOrEmpty(param.Call_hour_location) && String.IsNullOrEmpty(param.Call_minute_location))
                    {
                        // Seconds-only layout: the field is a total count, multiplied by the
                        // factor and split into hh:mm:ss.
                        standardBill.CallTime = GetTimeBySumSecond(GetInfoByLocation(param.Call_second_location, bill, "时长秒位置", isShowMessage).Trim(),
                            param.Second_factor, isShowMessage);
                    }
                    else
                    {
                        string seconds;

                        // Mixed layouts: the seconds part is built first and put in the last
                        // place. A bad value becomes error text, which later fails TimeSpan
                        // parsing.
                        if (!Int32.TryParse(GetInfoByLocation(param.Call_second_location, bill, "时长秒位置", isShowMessage).Trim(), out int s))
                        {
                            seconds = "秒错误";
                        }
                        else
                        {
                            if (!Int32.TryParse(param.Second_factor, out int f))
                            {
                                seconds = "秒系数错误";
                            }
                            else
                            {
                                // The seconds are multiplied by the factor but not carried into
                                // minutes, so a product of 60 or more stays in the seconds part.
                                // They are padded to two digits like the hour and minute fields.
                                seconds = (s * f).ToString().PadLeft(2, '0');
                            }
                        }

                        if (!String.IsNullOrEmpty(param.Call_hour_location))
                        {
                            // With an hour field the three parts are joined as read. For example,
                            // "1", "5" and "07" give "1:5:07".
                            standardBill.CallTime = GetInfoByLocation(param.Call_hour_location, bill, "时长时位置", isShowMessage).Trim()
                                + ":" + GetInfoByLocation(param.Call_minute_location, bill, "时长分位置", isShowMessage).Trim()
                                + ":" + seconds;
                        }
                        else
                        {
                            // Minutes-only layout: the total minutes are split into hours and
                            // minutes. For example, 125 minutes and seconds "07" give "2:5:07".
                            standardBill.CallTime = GetTimeBySumMinute(GetInfoByLocation(param.Call_minute_location, bill, "时长分位置", isShowMessage).Trim(),
                            isShowMessage) + ":" + seconds;
                        }
                    }
                }

                // On failure timeSpan stays zero, so a derived start or end below equals the known
                // one. The warning goes to a message box or the log, depending on isShowMessage.
                if (!TimeSpan.TryParse(standardBill.CallTime, out TimeSpan timeSpan))
                {
                    if (isShowMessage)
                    {
                        ProgramUtil.MessageBox.ShowWaringMessages("通话时长格式有误，无法取出时、分、秒");
                    }
                    else
                    {
                        LogLib.LogWriter.Log.Error("通话时长格式有误，无法取出时、分、秒");
                    }
                }

                if (String.IsNullOrEmpty(standardBill.StartTime))
                {
                    if (DateTime.TryParse(standardBill.EndTime, out DateTime endTime))
                    {
                        // Start is end minus duration, formatted HH:mm:ss, so it wraps past
                        // midnight. For example, end "00:01:00" and duration 00:02:00 give
                        // "23:59:00".
                        standardBill.StartTime = endTime.Subtract(timeSpan).ToString("HH:mm:ss");
                    }
                    else
                    {
                        if (isShowMessage)
                        {
                            ProgramUtil.MessageBox.ShowWaringMessages("结束时间格式不正确，无法计算开始时间");
                        }
                        else
                        {
                            LogLib.LogWriter.Log.Error("结束时间格式不正确，无法计算开始时间");
                        }
                    }
                }

                if (String.IsNullOrEmpty(standardBill.EndTime))
                {
                    if (DateTime.TryParse(standardBill.StartTime, out DateTime startTime))
                    {
                        // End is start plus duration. For example, "23:59:00" plus 00:02:00 gives
                        // "00:01:00".
                        standardBill.EndTime = startTime.Add(timeSpan).ToString("HH:mm:ss");
                    }
                    else
                    {
                        if (isShowMessage)
                        {
                            ProgramUtil.MessageBox.ShowWaringMessages("开始时间格式不正确，无法计算结束时间");
                        }
                        else
                        {
                            LogLib.LogWriter.Log.Error("开始时间格式不正确，无法计算结束时间");
                        }
                    }

                }

                //日期年月日
                if (!String.IsNullOrEmpty(param.Month_location))
                {
                    // The date is built only when a month location exists; without one the current
                    // date is used.
                    string year = "";

                    if (!String.IsNullOrEmpty(param.Year_location))
                    {
                        // Exactly 4 characters is taken as a full year.
                        if (GetInfoByLocation(param.Year_location, bill, "日期年位置", isShowMessage).Length == 4)
                        {
                            year = GetInfoByLocation(param.Year_location, bill, "日期年位置", isShowMessage);
                        }
                        else
                        {
                            // Any other length gets the first two digits of the current year in
                            // front, so "24" becomes those two digits followed by "24".
                            year = DateTime.Now.ToString("yyyy").Substring(0, 2) + GetInfoByLocation(param.Year_location, bill, "日期年位置", isShowMessage);
                        }
                    }
                    else
                    {
                        year = DateTime.Now.ToString("yyyy");
                    }

                    // Date parts are joined as read, with no padding or parsing: year-month-day.
                    standardBill.CallDate = year + "-"
                        + GetInfoByLocation(param.Month_location, bill, "日期月位置", isShowMessage) + "-"
                        + GetInfoByLocation(param.Day_location, bill, "日期日位置", isShowMessage);
                }
                else
                {
                    standardBill.CallDate = DateTime.Now.ToString("yyyy-MM-dd");
                }


                //去除空格
                if (standardBill.CallNum != null)
                {
                    // Spaces inside numbers are removed after repair filtering, so "138 0000"
                    // becomes "1380000".
                    standardBill.CallNum = standardBill.CallNum.Replace(" ", "");
                }
                if (standardBill.ExtensionNum != null)
                {
                    standardBill.ExtensionNum = standardBill.ExtensionNum.Replace(" ", "");
                }

                #endregion

                // The bill is returned without the sanity marks; ValidateStandardBill adds those.
                return standardBill;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region 提取标准话单信息，小交换机自定义话单的各个位置定位模式方法

        /// <summary>
        /// 按定位值从原始话单中提取信息
        /// </summary>
        /// <param name="locationStr">定位值</param>
        /// <param name="originalBill">原始话单</param>
        /// <param name="itemName">选项名称</param>
        /// <param name="isShowMessage">是否弹出提示</param>
        /// <returns></returns>
        private string GetInfoByLocation(string locationStr, string originalBill, string itemName, bool isShowMessage)
        {
            // Location kinds, split on ‖. A‖start‖len takes len characters from the 1-based start.
            // O‖k‖sym‖off‖len finds the k-th sym, moves off characters past its last character and
            // takes len characters. S‖k1‖sym1‖k2‖sym2 takes the text between the k1-th sym1 and
            // the k2-th sym2, or everything after the k1-th sym1 when sym2 is empty. Any exception
            // returns "00" for items whose name contains 开始, and "(格式有误)" otherwise.
            try
            {
                string txt = "";

                // A null location or empty bill gives "". An empty location splits into one empty
                // item that matches no case, so it also yields "".
                if (locationStr == null || originalBill == "")
                {
                    return "";
                }

                //按照分隔符将不同的定位方式分成不同的片段
                string[] locationArry = locationStr.Split(new string[] { sysSplitStr }, StringSplitOptions.None);

                switch (locationArry[0])
                {
                    case "A":
                        // For example, "A‖3‖4" on "ABCDEFG" passes 2 <= 7 and 6 <= 7, and takes
                        // "CDEF".
                        if (Convert.ToInt32(locationArry[1]) - 1 <= originalBill.Length && (Convert.ToInt32(locationArry[1]) - 1 + Convert.ToInt32(locationArry[2])) <= originalBill.Length)
                        {
                            txt = originalBill.Substring(Convert.ToInt32(locationArry[1]) - 1, Convert.ToInt32(locationArry[2]));
                        }
                        else
                        {
                            // Out-of-range warnings are suppressed for the portable password, so a
                            // record without one stays quiet.
                            if (itemName != "随身密码位置")
                            {
                                if (isShowMessage)
                                {
                                    ProgramUtil.MessageBox.ShowWaringMessages("[" + itemName + "]:定位值超出原始话单范围");
                                }
                                else
                                {
                                    LogLib.LogWriter.Log.Error("[" + itemName + "]:定位值超出原始话单范围");
                                }
                            }
                        }
                        break;
                    case "O":
                        // All start positions of the symbol, in order; the k-th one is picked
                        // below.
                        List<int> listO = GetMutiLocation(originalBill, locationArry[2]);
                        if (listO.Count >= Convert.ToInt32(locationArry[1]))
                        {
                            // Moves to the symbol's last character. For example, in "ab,cd,ef"
                            // with "O‖2‖,‖1‖2" the second comma is at 5, so the text starts at 6
                            // and gives "ef".
                            int indexO = listO[Convert.ToInt32(locationArry[1]) - 1] + (locationArry[2].Length - 1);

                            // The end must fit inside the bill; a negative offset may reach back
                            // before the symbol, checked next.
                            if (indexO + Convert.ToInt32(locationArry[3]) + Convert.ToInt32(locationArry[4]) <= originalBill.Length)
                            {
                                // A negative offset that runs before the start of the bill is
                                // reported as out of range.
                                if (indexO + Convert.ToInt32(locationArry[3]) >= 0)
                                {
                                    #region 特殊标记话单提取
                                    // Records containing this run of ξ characters get extra
                                    // handling: a too-long length falls back to the rest of the
                                    // record.
                                    if (originalBill.Contains("ξξξξξξξξξξξξξξξ"))
                                    {
                                        txt = originalBill.Remove(0, indexO + Convert.ToInt32(locationArry[3])).Replace("#", "").Replace("&", "");
                                        try
                                        {
                                            txt = originalBill.Substring(indexO + Convert.ToInt32(locationArry[3]), Convert.ToInt32(locationArry[4]));
                                        }
                                        catch (Exception)
                                        {
                                            // If the length overruns, the rest of the bill from
                                            // the start position is taken with '&' removed.
                                            txt = originalBill.Remove(0, indexO + Convert.ToInt32(locationArry[3])).Replace("&", "");
                                        }
                                        string yy1 = txt;
                                        string yy2 = String.Empty;
                                        // Every ξ is dropped character by character, then '#' is
                                        // removed from what is left.
                                        foreach (char chr in yy1.ToCharArray())
                                        {
                                            if (chr.ToString() != "ξ")
                                            {
                                                yy2 += chr.ToString();
                                            }
                                        }
                                        txt = yy2.Replace("#", "");
                                    }
                                    else
                                    {
                                        txt = originalBill.Substring(indexO + Convert.ToInt32(locationArry[3]), Convert.ToInt32(locationArry[4]));
                                    }
                                    #endregion
                                }
                                else
                                {
                                    if (isShowMessage)
                                    {
                                        ProgramUtil.MessageBox.ShowWaringMessages("[" + itemName + "]:定位值超出原始话单范围");
                                    }
                                    else
                                    {
                                        LogLib.LogWriter.Log.Error("[" + itemName + "]:定位值超出原始话单范围");
                                    }
                                }
                            }
                            else
                            {
                                if (itemName != "随身密码位置")
                                {
                                    if (isShowMessage)
                                    {
                                        ProgramUtil.MessageBox.ShowWaringMessages("[" + itemName + "]:定位值超出原始话单范围");
                                    }
                                    else
                                    {
                                        LogLib.LogWriter.Log.Error("[" + itemName + "]:定位值超出原始话单范围");
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (itemName != "随身密码位置")
                            {
                                if (isShowMessage)
                                {
                                    ProgramUtil.MessageBox.ShowWaringMessages("[" + itemName + "]:未能在原始话单中找到第 " + locationArry[1] + " 个 " + locationArry[2] + " 符号");
                                }
                                else
                                {
                                    LogLib.LogWriter.Log.Error("[" + itemName + "]:未能在原始话单中找到第 " + locationArry[1] + " 个 " + locationArry[2] + " 符号");
                                }
                            }
                        }
                        break;

                    case "S":
                        // Both counts are taken against sym1's occurrences, and sym2's list is
                        // indexed directly below; an index past its end throws and is caught at
                        // the end of this method.
                        if (GetMutiLocation(originalBill, locationArry[2]).Count >= Convert.ToInt32(locationArry[1])
                            && GetMutiLocation(originalBill, locationArry[2]).Count >= Convert.ToInt32(locationArry[3]))
                        {
                            if (locationArry[4] == "")
                            {
                                int indexS = GetMutiLocation(originalBill, locationArry[2])[Convert.ToInt32(locationArry[1]) - 1] + (locationArry[2].Length - 1);
                                // With no end symbol the text runs from just after the k1-th sym1
                                // to the end, for example "S‖1‖,‖1‖" on "ab,cd,ef" gives "cd,ef".
                                txt = originalBill.Substring(indexS + 1);
                            }
                            else
                            {
                                List<int> ListE = GetMutiLocation(originalBill, locationArry[4]);
                                int indexS = GetMutiLocation(originalBill, locationArry[2])[Convert.ToInt32(locationArry[1]) - 1] + (locationArry[2].Length - 1);
                                int indexE = ListE[Convert.ToInt32(locationArry[3]) - 1] + (locationArry[4].Length - 1);
                                // For example, "S‖1‖,‖2‖," on "ab,cd,ef" gives indexS 2 and indexE
                                // 5, so Substring(3, 2) returns "cd".
                                txt = originalBill.Substring(indexS + 1, (indexE - indexS - 1));
                            }

                        }
                        else
                        {
                            if (itemName != "随身密码位置")
                            {
                                if (isShowMessage)
                                {
                                    ProgramUtil.MessageBox.ShowWaringMessages("[" + itemName + "]:未能在原始话单中找到第 " + locationArry[1] + " 个 " + locationArry[2] + " 符号");
                                }
                                else
                                {
                                    LogLib.LogWriter.Log.Error("[" + itemName + "]:未能在原始话单中找到第 " + locationArry[1] + " 个 " + locationArry[2] + " 符号");
                                }
                            }
                        }
                        break;
                }
                return txt;
            }
            catch
            {
                // Start-time items fall back to "00" so a start time can still be assembled; every
                // other item gets the visible error text.
                if (itemName.Contains("开始"))
                {

                    return "00";
                }
                return "(格式有误)";
            }
        }

        /// <summary>
        /// 得到字符串中符号的所有位置，并返回位置集合
        /// </summary>
        /// <param name="str">第一个字符串</param>
        /// <param name="tag">字符（和字符串）</param>
        /// <returns></returns>
        private List<int> GetMutiLocation(string str, string tag)
        {
            // Collects every start index of tag in str. After each hit it cuts one character past
            // the match, so overlapping hits count. For example, "aaa" with "aa" gives [0, 1], and
            // "a,b,c" with "," gives [1, 3].
            List<int> location = new List<int>();
            for (; str.IndexOf(tag) != -1; str = str.Substring(str.IndexOf(tag) + 1))
            {
                if (location.Count == 0)
                {
                    location.Add(str.IndexOf(tag));
                }
                else
                {
                    // Indexes in the shortened string are made absolute by adding the previous hit
                    // plus the one character skipped.
                    location.Add(str.IndexOf(tag) + location[location.Count - 1] + 1);
                }
            }

            return location;
        }

        //判断源字符串中是否包含标识列表中全部项，从而判断话单通话类型
        private bool TagIsExistTagList(string tagStr, string tagListStr, string itemName, bool isNORTEL)
        {
            // An empty tag list never matches, so an unset tag can never assign a direction or
            // type.
            if (String.IsNullOrEmpty(tagListStr))
            {
                return false;
            }
            else
            {
                string[] tagList = tagListStr.Split(new string[] { sysSplitStr }, StringSplitOptions.None);

                if (!isNORTEL)
                {
                    // Direction tags match when the field contains any listed tag. Note that an
                    // empty item, from a leading or trailing separator, is contained in every
                    // string.
                    if (itemName == "去电标识位置" || itemName == "来电标识位置" || itemName == "内线标识位置")
                    {
                        for (int m = 0; m < tagList.Length; m++)
                        {
                            if (tagStr.Contains(tagList[m]))
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // Transfer, conference and unanswered tags must equal a listed tag
                        // exactly. For example, field "T" matches list "T‖X", but "TX" does not.
                        for (int m = 0; m < tagList.Length; m++)
                        {
                            if (tagStr == tagList[m])
                            {
                                return true;
                            }
                        }
                    }



                }
                else
                {
                    // In isNORTEL mode every listed tag must appear somewhere in the field. For
                    // example, "A‖B" matches "xAyB" but not "xAy".
                    int n = 0;
                    for (int m = 0; m < tagList.Length; m++)
                    {
                        if (tagStr.Contains(tagList[m]))
                        {
                            n++;
                        }
                    }
                    if (n == tagList.Length)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        //滤除干扰标识
        private string FilterRepairTag(string num, string repairTag)
        {
            // An empty number or repair setting leaves the number unchanged, so null passes
            // through as null.
            if (String.IsNullOrEmpty(num) || String.IsNullOrEmpty(repairTag))
            {
                return num;
            }
            else
            {
                // Each repair item is compared with single characters, so only one-character items
                // ever remove anything. For example, "8-12#3" with "-‖#" gives "8123".
                string[] repairArry = repairTag.Split(new string[] { sysSplitStr }, StringSplitOptions.None);
                string[] numArry = new string[num.Length];

                for (int m = 0; m < num.Length; m++)
                {
                    numArry[m] = num[m].ToString();
                }

                for (int m = 0; m < num.Length; m++)
                {
                    for (int n = 0; n < repairArry.Length; n++)
                    {
                        if (numArry[m] == repairArry[n])
                        {
                            numArry[m] = "";
                        }
                    }
                }

                string new_num = "";
                for (int m = 0; m < numArry.Length; m++)
                {
                    new_num = new_num + numArry[m];
                }

                return new_num;
            }
        }

        //根据总秒数获取{通话时长}
        private string GetTimeBySumSecond(string second, string factor, bool isShowMessage)
        {
            // Unparseable seconds or factor give "" after a warning, which then fails TimeSpan
            // parsing in CreateStandardBill.
            if (!Int32.TryParse(second, out int sum_second))
            {
                if (isShowMessage)
                {
                    ProgramUtil.MessageBox.ShowWaringMessages("时长秒位置:总秒数格式有误");
                }
                else
                {
                    LogLib.LogWriter.Log.Error("时长秒位置:总秒数格式有误");
                }

                return "";
            }

            if (!Int32.TryParse(factor, out int sec_factor))
            {
                if (isShowMessage)
                {
                    ProgramUtil.MessageBox.ShowWaringMessages("时长秒系数格式有误");
                }
                else
                {
                    LogLib.LogWriter.Log.Error("时长秒系数格式有误");
                }

                return "";
            }

            // The total is the field times the factor. For example, 3725 with factor 1 gives 01 h,
            // remainder 125, 02 min and 05 s, so "01:02:05".
            int new_sum_second = sum_second * sec_factor;


            new_sum_second = new_sum_second % 3600;

            // Hours are not wrapped at 24 and are padded to at least two digits, so 90000 seconds
            // give "25:00:00".
            string hour = ((sum_second * sec_factor) / 3600 >= 10 ? ((sum_second * sec_factor) / 3600).ToString() : "0" + ((sum_second * sec_factor) / 3600).ToString());
            string minute = (new_sum_second / 60 >= 10 ? (new_sum_second / 60).ToString() : "0" + (new_sum_second / 60).ToString());
            string second_new = (new_sum_second % 60 >= 10 ? (new_sum_second % 60).ToString() : "0" + (new_sum_second % 60).ToString());

            return hour + ":" + minute + ":" + second_new;
        }

        //根据总分钟数获取{通话时长}
        private string GetTimeBySumMinute(string minute, bool isShowMessage)
        {
            // Returns only "h:m" with no padding; the caller appends the seconds.
            if (!Int32.TryParse(minute, out int sum_minute))
            {
                if (isShowMessage)
                {
                    ProgramUtil.MessageBox.ShowWaringMessages("时长秒位置:总秒数格式有误");
                }
                else
                {
                    LogLib.LogWriter.Log.Error("时长秒位置:总秒数格式有误");
                }

                return "";
            }

            // For example, 125 gives "2:5" and 45 gives "0:45".
            string hour = (sum_minute / 60 >= 1 ? (sum_minute / 60).ToString() : "0");
            string minute_new = (sum_minute % 60).ToString();

            return hour + ":" + minute_new;
        }

        //根据开始时间和结束时间获取{通话时长}
        private string GetTimeByStartAndEnd(string start, string end)
        {
            // The end time is parsed first, so an unparseable end is reported even when the start
            // is also unparseable. The returned text then fails TimeSpan parsing in
            // CreateStandardBill.
            if (!DateTime.TryParse(end, out DateTime endTime))
            {
                return "结束时间格式有误导致";
            }

            if (!DateTime.TryParse(start, out DateTime startTime))
            {
                return "开始时间格式有误导致";
            }

            // Time-only strings parse onto the same day, so an end before the start is taken as
            // the next day. For example, 23:50:00 to 00:10:00 gives "00:20:00".
            if (endTime < startTime)
            { 
                return (endTime.AddHours(24) - startTime).ToString(); 
            }
            else
            {
                return (endTime - startTime).ToString();
            }

        }

        #endregion

        #region 合理性校验

        //合理性验证话单
        public StandardBill ValidateStandardBill(StandardBill obj)
        {
            // Edits the given bill in place and returns the same instance; null goes back as null.
            // Empty fields become "(数据为空)", and unparseable ones keep their text with "(格式有误)"
            // appended.
            try
            {
                if (obj != null)
                {
                    if (!String.IsNullOrEmpty(obj.ExtensionNum))
                    {
                        // Trailing spaces and every "-" are removed, so "801-2 " becomes "8012".
                        obj.ExtensionNum = obj.ExtensionNum.TrimEnd();

                        if (obj.ExtensionNum.Contains("-"))
                        {
                            obj.ExtensionNum = obj.ExtensionNum.Replace("-", "");
                        }
                    }
                    else
                    {
                        obj.ExtensionNum = "(数据为空)";
                    }
                    if (!String.IsNullOrEmpty(obj.CallDate))
                    {
                        // CallDate, StartTime and EndTime only need to parse as a DateTime in the
                        // current culture; their text is otherwise kept as built.
                        if (!DateTime.TryParse(obj.CallDate, out DateTime value))
                        {
                            obj.CallDate = obj.CallDate + "(格式有误)";
                        }
                    }
                    else
                    {
                        obj.CallDate = "(数据为空)";
                    }
                    if (!String.IsNullOrEmpty(obj.StartTime))
                    {
                        if (!DateTime.TryParse(obj.StartTime, out DateTime value))
                        {
                            obj.StartTime = obj.StartTime + "(格式有误)";
                        }
                    }
                    else
                    {
                        obj.StartTime = "(数据为空)";
                    }
                    if (!String.IsNullOrEmpty(obj.EndTime))
                    {
                        if (!DateTime.TryParse(obj.EndTime, out DateTime value))
                        {
                            obj.EndTime = obj.EndTime + "(格式有误)";
                        }
                    }
                    else
                    {
                        obj.EndTime = "(数据为空)";
                    }
                    if (!String.IsNullOrEmpty(obj.CallTime))
                    {
                        // CallTime is checked as a time of day, so a duration of 24 hours or more,
                        // such as "25:00:00", gets the format suffix.
                        if (!DateTime.TryParse(obj.CallTime, out DateTime value))
                        {
                            obj.CallTime = obj.CallTime + "(格式有误)";
                        }
                    }
                    else
                    {
                        obj.CallTime = "(数据为空)";
                    }
                    if (!String.IsNullOrEmpty(obj.TrunkNum))
                    {
                        // Spaces are removed anywhere in the trunk number.
                        obj.TrunkNum = obj.TrunkNum.Replace(" ", "");
                    }
                    else
                    {
                        obj.TrunkNum = "(数据为空)";
                    }
                    if (!String.IsNullOrEmpty(obj.CallDirection))
                    {
                        // Only the three direction words CreateStandardBill assigns are accepted.
                        if (obj.CallDirection != "来电" && obj.CallDirection != "去电" && obj.CallDirection != "内线")
                        {
                            obj.CallDirection = obj.CallDirection + "(格式有误)";
                        }
                    }
                    else
                    {
                        obj.CallDirection = "(数据为空)";
                    }
                    if (!String.IsNullOrEmpty(obj.InitType))
                    {
                        // Only the four type words CreateStandardBill assigns are accepted.
                        if (obj.InitType != "普通" && obj.InitType != "转接" && obj.InitType != "会议" && obj.InitType != "未接")
                        {
                            obj.InitType = obj.InitType + "(格式有误)";
                        }
                    }
                    else
                    {
                        obj.InitType = "(数据为空)";
                    }

                    if (!String.IsNullOrEmpty(obj.CallNum))
                    {
                        // Same cleanup as the extension: trailing spaces and every "-" are
                        // removed.
                        obj.CallNum = obj.CallNum.TrimEnd();

                        if (obj.CallNum.Contains("-"))
                        {
                            obj.CallNum = obj.CallNum.Replace("-", "");
                        }
                    }
                    else
                    {
                        obj.CallNum = "(数据为空)";
                    }



                    if (!String.IsNullOrEmpty(obj.TargetNum))
                    {
                        // An empty target number is left as is; only a non-empty one for which
                        // IsTelNum returns false is marked.
                        if (!ProgramUtil.CommValidate.IsTelNum(obj.TargetNum))
                        {
                            obj.TargetNum = obj.TargetNum + "(格式有误)";
                        }
                    }

                }

                // The returned object is the same instance that was passed in.
                return obj;

            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
        #endregion
    }
}
