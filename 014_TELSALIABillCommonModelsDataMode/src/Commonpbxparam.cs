/*
 * Holds user-defined settings for reading a raw call record: position strings for each item, tag
 * strings to look for, and three flags. Every string starts empty and the flags start false. The
 * class is marked serializable, so a whole set can be stored and reloaded as one object.
 */
using System;

namespace TELSALIA.BillCommon.Models.DataModel
{
    /// <summary>
    /// 自定义原始话单参数：各项在原始话单中的位置与标识（位置格式见CommonPbx_Param），默认为空串
    /// </summary>
    [Serializable]
    public class Commonpbxparam
    {
        /// <summary>
        /// Each string starts as "" rather than null when an object is constructed, so a setting
        /// never assigned can be passed to string methods; a setter can still store null.
        /// </summary>
        public string Bill_id_location { get; set; } = "";
        public string Call_hour_location { get; set; } = "";
        public string Call_minute_location { get; set; } = "";
        public string Call_second_location { get; set; } = "";
        public string Callin_location { get; set; } = "";
        public string Callin_tag { get; set; } = "";
        public string Callin_tag_location { get; set; } = "";
        public string Callout_location { get; set; } = "";
        public string Callout_tag { get; set; } = "";
        public string Callout_tag_location { get; set; } = "";
        public string Calloutnum_tag { get; set; } = "";
        public string Day_location { get; set; } = "";
        public string End_ampm_location { get; set; } = "";
        public string End_hour_location { get; set; } = "";
        public string End_minute_location { get; set; } = "";
        public string End_second_location { get; set; } = "";
        public string Feedback_str { get; set; } = "";
        public string In_Conference_tag { get; set; } = "";
        public string In_Conference_tag_location { get; set; } = "";
        public string In_Flash_tag { get; set; } = "";
        public string In_Flash_tag_location { get; set; } = "";
        public string In_NotReceive_tag { get; set; } = "";
        public string In_NotReceive_tag_location { get; set; } = "";
        public string In_Trunk_location { get; set; } = "";
        public string In_ext_location { get; set; } = "";
        public string Inline_location { get; set; } = "";
        public string Inline_tag { get; set; } = "";
        public string Inline_tag_location { get; set; } = "";
        public string Month_location { get; set; } = "";
        public string Out_Conference_tag { get; set; } = "";
        public string Out_Conference_tag_location { get; set; } = "";
        public string Out_Flash_tag { get; set; } = "";
        public string Out_Flash_tag_location { get; set; } = "";
        public string Out_NotReceive_tag { get; set; } = "";
        public string Out_NotReceive_tag_location { get; set; } = "";
        public string Out_Trunk_location { get; set; } = "";
        public string Out_ext_location { get; set; } = "";
        public string Password_lacation { get; set; } = "";
        public string Repair_tag { get; set; } = "";
        public string Second_factor { get; set; } = "";
        public string Start_ampm_location { get; set; } = "";
        public string Start_hour_location { get; set; } = "";
        public string Start_minute_location { get; set; } = "";
        public string Start_second_location { get; set; } = "";
        public string Target_location { get; set; } = "";
        public string Useless_rows { get; set; } = "";
        public string Year_location { get; set; } = "";

        /// <summary>
        /// These three flags have no initializer, so a new object starts with all of them false.
        /// </summary>
        public bool Callout_bill { get; set; }
        public bool Callin_bill { get; set; }
        public bool Inline_bill { get; set; }
    }
}
