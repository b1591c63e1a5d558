/*
 * Feeds one sample record per PBX brand through its plug-in and compares the bill it gives,
 * rendered by Show, with an expected line. That line holds the leading words, extension, dialled
 * number, trunk, start date-time, end time and duration. Each test sets the plug-in's location
 * parameters with the PbxKit helpers: by separator and field index (Field, DateTimeIn, ToEnd), by
 * fixed position (At), or by position inside a field (After). Most samples use a 10:15 call of 125
 * seconds, shown as 00:02:05, with the end as start plus seconds. Expectations for records without
 * a year use Year.
 */
using System;
using System.Linq;
using System.Text;
using Xunit;
using static BackEnd.Tests.PbxKit;

namespace BackEnd.Tests
{
    /// <summary>One raw record per brand through its plug-in to the StandardBill it gives.</summary>
    public class PbxBrandTests
    {
        /// <summary>
        /// Shared head of each expected outgoing bill, with extension 8001 and number 013812345678;
        /// the trailing space lets the trunk follow directly.
        /// </summary>
        const string Out = "去电 普通 8001 013812345678 ";
        /// <summary>
        /// The separator given to the helpers need not appear in the raw text: the AMI, XML and
        /// JSON samples contain no '|' yet use P.
        /// </summary>
        const char P = '|', C = ',';

        // Epoch seconds as the plug-ins show them: in this machine's time zone.
        static string Local(long epoch, string format)
        {
            // For example, 1714529735 is 02:15:35 UTC, so on a UTC+8 machine this gives 2024-05-01
            // 10:15:35.
            return DateTimeOffset.FromUnixTimeSeconds(epoch).LocalDateTime.ToString(format);
        }

        /// <summary>
        /// Builds a manager-interface Cdr event of "Key: value" lines ending in CRLF, closed by a
        /// blank line. Only DestinationContext varies: the MyPBX test passes a dial-plan context,
        /// and Equiinet takes the default.
        /// </summary>
        static string Ami(string context = "from-internal")
        {
            return "Event: Cdr\r\nPrivilege: cdr,all\r\nAccountCode: \r\nSource: 8001\r\nDestination: 013812345678\r\nDestinationContext: " + context + "\r\nCallerID: \"8001\" <8001>\r\nChannel: SIP/8001-00000001\r\nDestinationChannel: SIP/trunk1-00000002\r\nLastApplication: Dial\r\nLastData: SIP/trunk1/013812345678\r\nStartTime: 2024-05-01 10:15:30\r\nAnswerTime: 2024-05-01 10:15:35\r\nEndTime: 2024-05-01 10:17:40\r\nDuration: 130\r\nBillableSeconds: 125\r\nDisposition: ANSWERED\r\nAMAFlags: DOCUMENTATION\r\nUniqueID: 1714529730.1\r\nUserField: \r\n\r\n";
        }

        /// <summary>
        /// Starts from count empty fields and sets each index-value pair, so Columns(3, 1, "x")
        /// gives ",x,". Pairs must alternate an int index and a string, and an index at or past
        /// count throws IndexOutOfRangeException.
        /// </summary>
        static string Columns(int count, params object[] pairs)
        {
            var f = Enumerable.Repeat("", count).ToArray();
            for (int i = 0; i < pairs.Length; i += 2) f[(int)pairs[i]] = (string)pairs[i + 1];
            return string.Join(",", f);
        }

        /// <summary>
        /// Starts from width spaces and, for each offset-text pair, overwrites as many characters
        /// as the text has from that 0-based offset; Fixed(10, 2, "ab") gives "  ab      ". Text
        /// running past width makes Remove throw ArgumentOutOfRangeException. The tests read these
        /// places one higher with At: text placed at 28 is read by At(29, 4).
        /// </summary>
        static string Fixed(int width, params object[] pairs)
        {
            var sb = new StringBuilder(new string(' ', width));
            for (int i = 0; i < pairs.Length; i += 2) { var s = (string)pairs[i + 1]; sb.Remove((int)pairs[i], s.Length).Insert((int)pairs[i], s); }
            return sb.ToString();
        }

        [Fact]
        public void MyPBX_manager_event()
        {
            // Counting the event's values from 0, 3 is Source, 4 Destination, 8
            // DestinationChannel, 12 AnswerTime and 15 BillableSeconds (125).
            var b = Run(new PBXMyPBX.MyPBX(), "MyPBX", Param(x => { x.Out_ext_location = Field(P, 3); x.Callout_location = Field(P, 4); x.Out_Trunk_location = Field(P, 8); DateTimeIn(x, P, 12); x.Call_second_location = Field(P, 15); }), Ami("DLPN_DialPlan8001"));
            // The trunk is expected in lower case here, unlike the same channel in the JustINA
            // test.
            Assert.Equal(Out + "sip/trunk1-00000002 2024-05-01 10:15:35 10:17:40 00:02:05", Show(b.Single()));
            Assert.Equal(7, b[0].PbxId);
            Assert.Equal("MyPBX", b[0].Model);
        }

        [Fact]
        public void MyPBX_S_json_lines_both_directions()
        {
            string o = "{\"action\":\"NewCdr\",\"callid\":\"1.12\",\"timestart\":\"2024-05-01 10:15:30\",\"callfrom\":\"8001\",\"callto\":\"013812345678\",\"callduraction\":\"130\",\"talkduraction\":\"125\",\"srctrunkname\":\"\",\"dstrunkname\":\"SIP_trunk1\",\"status\":\"ANSWERED\",\"type\":\"Outbound\",\"pincode\":\"\"}";
            string i = "{\"action\":\"NewCdr\",\"callid\":\"1.13\",\"timestart\":\"2024-05-01 10:16:40\",\"callfrom\":\"013812345678\",\"callto\":\"8001\",\"callduraction\":\"70\",\"talkduraction\":\"60\",\"srctrunkname\":\"SIP_trunk1\",\"dstrunkname\":\"\",\"status\":\"ANSWERED\",\"type\":\"Inbound\",\"pincode\":\"\"}";
            // Both directions read the type value at index 10, counting the JSON values from 0.
            // The incoming bill needs Callin_bill and its own number, extension and trunk fields:
            // callfrom 3, callto 4 and srctrunkname 7.
            var b = Run(new PBXMyPBX.MyPBX(), "S", Param(x => { x.Callout_tag_location = Field(C, 10); x.Callout_tag = "Outbound"; x.Callin_bill = true; x.Callin_tag_location = Field(C, 10); x.Callin_tag = "Inbound"; x.Callin_location = Field(C, 3); x.In_ext_location = Field(C, 4); x.In_Trunk_location = Field(C, 7);
                x.Out_ext_location = Field(C, 3); x.Callout_location = Field(C, 4); x.Out_Trunk_location = Field(C, 8); DateTimeIn(x, C, 2); x.Call_second_location = Field(C, 6); }), o + "\r\n" + i + "\r\n");
            // End times are start plus talk time: 10:15:30 + 125 s = 10:17:35 and 10:16:40 + 60 s
            // = 10:17:40. The incoming bill lists extension 8001 before the caller's number.
            Assert.Equal(new[] { Out + "SIP_trunk1 2024-05-01 10:15:30 10:17:35 00:02:05", "来电 普通 8001 013812345678 SIP_trunk1 2024-05-01 10:16:40 10:17:40 00:01:00" }, b.Select(Show));
        }

        [Fact]
        public void DSCOM_xml_and_HWD_json()
        {
            string xml = "<Cdr id=\"12\"><Caller>8001</Caller><Called>013812345678</Called><Callid>1.5</Callid><TimeStart>2024-05-01 10:15:30</TimeStart><TimeAnswer>2024-05-01 10:15:35</TimeAnswer><TimeEnd>2024-05-01 10:17:40</TimeEnd><Duration>130</Duration><BillSec>125</BillSec><Type>OU</Type><Trunknumber>1</Trunknumber><Recording></Recording></Cdr>";
            // The id attribute takes index 0, so Caller is 1, TimeAnswer 5, BillSec 8 and
            // Trunknumber 10.
            var b = Run(new PBXDSCOM.DSCOM(), "DS-1800", Param(x => { x.Out_ext_location = Field(P, 1); x.Callout_location = Field(P, 2); x.Out_Trunk_location = Field(P, 10); DateTimeIn(x, P, 5); x.Call_second_location = Field(P, 8); }), xml);
            Assert.Equal(Out + "1 2024-05-01 10:15:35 10:17:40 00:02:05", Show(b.Single()));
            string js = "{\"type\":\"cdr\",\"data\":[{\"calldate\":\"2024-05-01 10:15:30\",\"clid\":\"8001\",\"src\":\"8001\",\"dnid\":\"013812345678\",\"dst\":\"013812345678\",\"dcontext\":\"from-internal\",\"channel\":\"SIP/8001-0001\",\"dstchannel\":\"SIP/trunk1-0002\",\"lastapp\":\"Dial\",\"lastdata\":\"x\",\"start\":\"2024-05-01 10:15:30\",\"answer\":\"2024-05-01 10:15:35\",\"end\":\"2024-05-01 10:17:40\",\"duration\":\"130\",\"billsec\":\"125\",\"disposition\":\"ANSWERED\",\"uniqueid\":\"1\",\"linkedid\":\"1\",\"billingid\":\"\",\"recording\":\"\",\"direction\":\"outbound\",\"hangupsource\":\"8001\"}]}";
            // Here the values are counted from 0 inside the data element, without the outer type:
            // dstchannel is 7, answer 11, billsec 14 and direction 20.
            b = Run(new PBXDSCOM.DSCOM(), "HWD", Param(x => { x.Callout_tag_location = Field(P, 20); x.Callout_tag = "outbound"; x.Out_ext_location = Field(P, 2); x.Callout_location = Field(P, 4); x.Out_Trunk_location = Field(P, 7); DateTimeIn(x, P, 11); x.Call_second_location = Field(P, 14); }), js);
            Assert.Equal(Out + "SIP/trunk1-0002 2024-05-01 10:15:35 10:17:40 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void CDX_fixed_columns()
        {
            // At counts from 1. In 240501101530, positions 1-2, 3-4 and 5-6 give 24, 05, 01, and
            // 7-12 give 10:15:30; 14-17 is 8001 and 22-26 is 00125.
            var b = Run(new PBXCDX.CDX(), "CDX8000-D256B", Param(x => { x.Year_location = At(1, 2); x.Month_location = At(3, 2); x.Day_location = At(5, 2); x.Start_hour_location = At(7, 2); x.Start_minute_location = At(9, 2); x.Start_second_location = At(11, 2);
                x.Out_ext_location = At(14, 4); x.Out_Trunk_location = At(19, 2); x.Call_second_location = At(22, 5); x.Callout_location = "S‖1‖,‖2‖,"; }), "240501101530 8001 01 00125  013812345678   0000.50\r\n");
            // With only a start time in the record, the end is 10:15:30 plus 125 seconds,
            // 10:17:35.
            Assert.Equal(Out + "01 2024-05-01 10:15:30 10:17:35 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void ThreeCX_v15_and_a_record_split_over_two_reads()
        {
            // The V15 record carries 02:15 times, yet the expected bill shows 10:15, eight hours
            // later; the plain 3CX Phone System record below keeps its times as written.
            var b = Run(new PBX3CX.CX(), "3CX Phone System V15", Param(x => { x.Out_ext_location = Field(C, 7); x.Callout_location = Field(C, 8); x.Out_Trunk_location = Field(C, 10); DateTimeIn(x, C, 4); x.End_hour_location = After(C, 5, 12, 2); x.End_minute_location = After(C, 5, 15, 2); x.End_second_location = After(C, 5, 18, 2); }),
                "00000001,1,00:02:05,2024/05/01 02:15:30,2024/05/01 02:15:35,2024/05/01 02:17:40,TerminatedBySrc,8001,013812345678,8001,10000,013812345678,,013812345678,10000,,,,,Chain: Ext.8001;10000;,Extension,Line,Line,Jack,,,");
            Assert.Equal(Out + "10000 2024-05-01 10:15:35 10:17:40 00:02:05", Show(b.Single()));
            // 38 placeholder fields f0..f37, with only the used ones set. Joining the first 20 and
            // the last 18 separately, with a CRLF between, splits one record across two pieces,
            // and a single bill is still expected.
            var f = Enumerable.Range(0, 38).Select(k => "f" + k).ToArray(); f[2] = ""; f[7] = "8001"; f[8] = "013812345678"; f[10] = "10000"; f[4] = "2024/05/01 10:15:35"; f[5] = "2024/05/01 10:17:40";
            b = Run(new PBX3CX.CX(), "3CX Phone System", Param(x => { x.Out_ext_location = Field(C, 7); x.Callout_location = Field(C, 8); x.Out_Trunk_location = Field(C, 10); DateTimeIn(x, C, 4); x.End_hour_location = After(C, 5, 12, 2); x.End_minute_location = After(C, 5, 15, 2); x.End_second_location = After(C, 5, 18, 2); }),
                string.Join(",", f.Take(20)) + "\r\n" + string.Join(",", f.Skip(20)));
            Assert.Equal(Out + "10000 2024-05-01 10:15:35 10:17:40 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void AudioCodes_call_end()
        {
            var f = Enumerable.Repeat("", 38).ToArray();
            // Counting f from 0, the extension is at 8, the number at 12 and the seconds at 14.
            // The start comes from the answer time in f[27], so the expected start is 10:15:35.
            f[0] = "CALL_END "; f[1] = "abc123@10.0.0.1"; f[2] = "5551"; f[3] = "IN"; f[8] = "8001"; f[12] = "013812345678"; f[14] = "125"; f[19] = "LCL"; f[26] = "10:15:30.000  UTC Wed May 01 2024"; f[27] = "10:15:35.000  UTC Wed May 01 2024"; f[28] = "10:17:40.000  UTC Wed May 01 2024"; f[33] = "Trunk1"; f[35] = "x";
            var b = Run(new PBXAudioCodes.ACMP(), "Mediant", Param(x => { x.Out_ext_location = Field(P, 8); x.Callout_location = Field(P, 12); x.Out_Trunk_location = Field(P, 34); x.Call_second_location = Field(P, 14);
                x.Year_location = After(P, 27, 30, 4); x.Month_location = After(P, 27, 24, 2); x.Day_location = After(P, 27, 27, 2); x.Start_hour_location = After(P, 27, 1, 2); x.Start_minute_location = After(P, 27, 4, 2); x.Start_second_location = After(P, 27, 7, 2); }), string.Join("|", f));
            Assert.Equal(Out + "Trunk1 2024-05-01 10:15:35 10:17:40 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void GaldeviaSBC_skips_its_header_row()
        {
            // Only the header row starts with Session Id; the data row after it is the one
            // expected to become a bill.
            string head = string.Join(",", Enumerable.Range(0, 30).Select(k => k == 0 ? "Session Id" : "h" + k));
            string row = Columns(30, 0, "1714529730-5", 1, "2024-05-01 10:15:30", 2, "2024-05-01 10:17:35", 3, "125", 4, "8001", 5, "013812345678", 6, "ext-side", 7, "trunk1", 29, "Normal");
            // Counting comma fields from 0, 1 is the start, 3 the seconds, 4 and 5 the numbers and
            // 7 the trunk.
            var b = Run(new PBXGaldeviaSBC.SBC(), "SBC", Param(x => { x.Out_ext_location = Field(C, 4); x.Callout_location = Field(C, 5); x.Out_Trunk_location = Field(C, 7); DateTimeIn(x, C, 1); x.Call_second_location = Field(C, 3); }), head + "\r\n" + row + "\r\n");
            Assert.Equal(Out + "trunk1 2024-05-01 10:15:30 10:17:35 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void GaldeviaSM_dated_block()
        {
            // The positions only line up if the 14-character dated line stands in front of each
            // record line. Then 14 + 8 = 22 starts 00125 and 14 + 14 = 28 starts 8001, while 7-14
            // of the dated line give 2024, 05 and 01.
            var sm = Param(x => { x.Year_location = At(7, 4); x.Month_location = At(11, 2); x.Day_location = At(13, 2); x.Start_hour_location = At(15, 2); x.Start_minute_location = At(17, 2); x.Start_second_location = At(19, 2); x.Call_second_location = At(22, 5); x.Out_ext_location = At(28, 4); x.Callout_location = At(33, 12); x.Out_Trunk_location = At(46, 3); });
            string line = "101530 00125 8001 013812345678 T01\r\n";
            var b = Run(new PBXGaldeviaSM.GaldeviaSM(), "SM", sm, "SMCDR 20240501\r\n" + line);
            Assert.Equal(Out + "T01 2024-05-01 10:15:30 10:17:35 00:02:05", Show(b.Single()));
            // The host fails on the first line's bill: the record's next line is still billed.
            var pbx = new PBXGaldeviaSM.GaldeviaSM();
            // Run is given no raw text here; the list it returns is expected to keep collecting
            // the bills of the later ProcessOriginRecord call.
            b = Run(pbx, "SM", sm);
            FailFirstBill(pbx);
            pbx.ProcessOriginRecord("SMCDR 20240501\r\n" + line + line);
            Assert.Equal(2, b.Count);
        }

        [Fact]
        public void CISCO_cdr_with_epoch_times()
        {
            // The line has 129 comma fields, counted from 0. Fields 47 and 48 are the connect and
            // disconnect epochs, 55 the duration, and 30 the called number, whose leading 9 is
            // kept in the bill.
            string raw = Columns(129, 0, "1", 1, "1", 2, "1001", 3, "16777217", 4, "1714529730", 8, "8001", 29, "9013812345678", 30, "9013812345678", 47, "1714529735", 48, "1714529860", 55, "125", 56, "SEP001122334455", 57, "GW_PSTN_01");
            var b = Run(new PBXCISCO.CISCO(), "CallManager12.5", Param(x => { x.Out_ext_location = Field(C, 8); x.Callout_location = Field(C, 30); x.Out_Trunk_location = Field(C, 57); DateTimeIn(x, C, 47); x.Call_second_location = Field(C, 55); }), raw + "@#@&");
            // Local keeps the expectation right in any time zone; the end epoch 1714529860 is 125
            // seconds after 1714529735.
            Assert.Equal("去电 普通 8001 9013812345678 GW_PSTN_01 " + Local(1714529735, "yyyy-MM-dd HH:mm:ss") + " " + Local(1714529860, "HH:mm:ss") + " 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void DIXIN_quoted_fields()
        {
            // Here field numbers start at 1: 1 is 8001, 3 the answer time, 4 the seconds, 5 the
            // trunk and 6 OUT, read with ToEnd. The quotes around each value don't appear in the
            // bill.
            var b = Run(new PBXDIXIN.DIXIN(), "S1", Param(x => { x.Callout_tag_location = ToEnd(C, 6); x.Callout_tag = "OUT"; x.Out_ext_location = Field(C, 1); x.Callout_location = Field(C, 2); DateTimeIn(x, C, 3); x.Call_second_location = Field(C, 4); x.Out_Trunk_location = Field(C, 5); }),
                "\"8001\",\"013812345678\",\"2024-05-01 10:15:35\",\"125\",\"01\",\"OUT\"   @#@&");
            Assert.Equal(Out + "01 2024-05-01 10:15:35 10:17:40 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void Equiinet_JustINA_takes_the_destination_channel_as_trunk()
        {
            // The event is counted as in the MyPBX test, but the trunk keeps its upper-case SIP
            // prefix.
            var b = Run(new PBXEquiinet.Equiinet(), "JustINA", Param(x => { x.Out_ext_location = Field(P, 3); x.Callout_location = Field(P, 4); x.Out_Trunk_location = Field(P, 8); DateTimeIn(x, P, 12); x.Call_second_location = Field(P, 15); }), Ami());
            Assert.Equal(Out + "SIP/trunk1-00000002 2024-05-01 10:15:35 10:17:40 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void Equiinet_SINA_url_encoded_xml()
        {
            string xml = "<?xml version=\"1.0\"?><cdr core-uuid=\"u1\"><channel_data><state>CS_REPORTING</state><direction>outbound</direction></channel_data><variables><start_stamp>2024-05-01 10:15:30</start_stamp><answer_stamp>2024-05-01 10:15:35</answer_stamp><end_stamp>2024-05-01 10:17:40</end_stamp><duration>130</duration><billsec>125</billsec></variables><callflow><caller_profile><caller_id_number>8001</caller_id_number><callee_id_number>013812345678</callee_id_number><origination><origination_caller_profile><source>mod_sofia</source><context>default</context><chan_name>sofia/gateway/trunk1/013812345678</chan_name></origination_caller_profile></origination></caller_profile></callflow></cdr>";
            // The body is given as cdr= followed by the percent-encoded XML, and the expected
            // trunk is the whole chan_name value.
            var b = Run(new PBXEquiinet.Equiinet(), "SINA", Param(x => { x.Callout_tag_location = Field(P, 5); x.Callout_tag = "outbound"; x.Out_ext_location = Field(P, 3); x.Callout_location = Field(P, 4); x.Out_Trunk_location = Field(P, 8); DateTimeIn(x, P, 11); x.Call_second_location = Field(P, 2); }), "cdr=" + Uri.EscapeDataString(xml));
            Assert.Equal(Out + "sofia/gateway/trunk1/013812345678 2024-05-01 10:15:35 10:17:40 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void MITEL_smdr_with_hour_minute_second_duration()
        {
            // Offsets here are 0-based, so 05/01 at 1 is read by At(2, 2) and At(5, 2), and
            // 00:02:05 at 13 by At(14, 2), At(17, 2) and At(20, 2).
            string raw = Fixed(90, 1, "05/01", 7, "10:15", 13, "00:02:05", 28, "8001", 41, "013812345678", 53, " 0001ABCD", 69, "T001", 80, "0000000000");
            var b = Run(new PBXMITEL.MITEL(), "3300MXe", Param(x => { x.Month_location = At(2, 2); x.Day_location = At(5, 2); x.Start_hour_location = At(8, 2); x.Start_minute_location = At(11, 2); x.Call_hour_location = At(14, 2); x.Call_minute_location = At(17, 2); x.Call_second_location = At(20, 2);
                x.Out_ext_location = At(29, 4); x.Callout_location = At(47, 12); x.Out_Trunk_location = At(70, 4); }), raw);
            // The record has no year and no start second, so the bill uses Year and 10:15:00, and
            // the end is 10:17:05.
            Assert.Equal(Out + "T001 " + Year + "-05-01 10:15:00 10:17:05 00:02:05", Show(b.Single()));
            // A blank field at 28 among blank padding: only the fields at 28 and 69 are exchanged.
            raw = Fixed(90, 1, "05/01", 7, "10:15", 14, "00:02:05", 41, "013812345678", 53, " 0001ABCD", 69, "8001", 80, "0000000000");
            // The duration moved one place right, so its positions move with it.
            b = Run(new PBXMITEL.MITEL(), "3300MXe", Param(x => { x.Month_location = At(2, 2); x.Day_location = At(5, 2); x.Start_hour_location = At(8, 2); x.Start_minute_location = At(11, 2); x.Call_hour_location = At(15, 2); x.Call_minute_location = At(18, 2); x.Call_second_location = At(21, 2);
                x.Out_ext_location = At(29, 4); x.Callout_location = At(47, 12); x.Out_Trunk_location = At(70, 4); }), raw);
            // Extension 8001 is expected even though its text sits at the trunk's place, and the
            // trunk comes out empty, which leaves two spaces.
            Assert.Equal(Out + " " + Year + "-05-01 10:15:00 10:17:05 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void NEC_transfers_take_the_direction_of_the_call_they_follow()
        {
            // The records differ only in their type at offset 3, which is read by At(4, 4).
            Func<string, string> rec = t => Fixed(75, 0, "001", 3, t, 8, "8001", 13, "T001", 18, "05/01", 24, "10:15:30", 33, "00:02:05", 46, "013812345678", 64, "0000000000");
            // ITRS and PTRS are in neither tag list. Each follows an IVOT outgoing call and is
            // expected as an outgoing 转接 bill; TORS and TIRS are the listed flash tags.
            var b = Run(new PBXNEC.NEC(), "SV9100", Param(x => { x.Callout_tag_location = At(4, 4); x.Callout_tag = "IVOT‖IDOT‖POTW‖TORS"; x.Callin_bill = true; x.Callin_tag_location = At(4, 4); x.Callin_tag = "IVIN‖IDIN‖TIRS"; x.Callin_location = At(47, 17);
                x.Out_Flash_tag_location = At(4, 4); x.Out_Flash_tag = "TORS"; x.In_Flash_tag_location = At(4, 4); x.In_Flash_tag = "TIRS";
                x.Out_ext_location = At(9, 4); x.Out_Trunk_location = At(14, 4); x.Callout_location = At(47, 17); x.Month_location = At(19, 2); x.Day_location = At(22, 2); x.Start_hour_location = At(25, 2); x.Start_minute_location = At(28, 2); x.Start_second_location = At(31, 2);
                x.Call_hour_location = At(34, 2); x.Call_minute_location = At(37, 2); x.Call_second_location = At(40, 2); }), rec("IVOT"), rec("ITRS"), rec("IVOT"), rec("PTRS"));
            // There is no year field, hence Year, and 10:15:30 plus 00:02:05 gives 10:17:35.
            string tail = "T001 " + Year + "-05-01 10:15:30 10:17:35 00:02:05";
            Assert.Equal(new[] { Out + tail, "去电 转接 8001 013812345678 " + tail, Out + tail, "去电 转接 8001 013812345678 " + tail }, b.Select(Show));
        }

        [Fact]
        public void NewRock_OM_xml()
        {
            string xml = "<Cdr id=\"1001\"><callid>3127</callid><TimeStart>20240501101530</TimeStart><Type>OU</Type><Route>OP</Route><CPN>8001</CPN><CDPN>013812345678</CDPN><TimeEnd>20240501101740</TimeEnd><Duration>125</Duration><TrunkNumber>1</TrunkNumber><Recording>20240501/8001_013812345678_101530.wav</Recording></Cdr>";
            // As in DSCOM, the id attribute is index 0: TimeStart is 2, Type 3, CPN 5, CDPN 6 and
            // Duration 8. After(C, 2, 1, 4) reads 2024 from 20240501101530, and the following
            // pairs give 05, 01, 10, 15 and 30.
            var om = Param(x => { x.Callout_tag_location = Field(C, 3); x.Callout_tag = "OU"; x.Callin_bill = true; x.Callin_tag_location = Field(C, 3); x.Callin_tag = "IN"; x.Callin_location = Field(C, 5); x.In_ext_location = Field(C, 6);
                x.Out_ext_location = Field(C, 5); x.Callout_location = Field(C, 6); x.Out_Trunk_location = "S‖9‖,‖1‖|"; x.In_Trunk_location = "S‖9‖,‖1‖|";
                x.Year_location = After(C, 2, 1, 4); x.Month_location = After(C, 2, 5, 2); x.Day_location = After(C, 2, 7, 2); x.Start_hour_location = After(C, 2, 9, 2); x.Start_minute_location = After(C, 2, 11, 2); x.Start_second_location = After(C, 2, 13, 2); x.Call_second_location = Field(C, 8); });
            var b = Run(new PBXNewRock.NewRock(), "OM", om, xml);
            // The end is start plus Duration, 10:17:35, not the record's TimeEnd of 10:17:40.
            Assert.Equal(Out + "1 2024-05-01 10:15:30 10:17:35 00:02:05", Show(b.Single()));
            // In a batch the local call is not billed, and the outgoing call after it is.
            b = Run(new PBXNewRock.NewRock(), "OM", om, xml.Replace(">OU<", ">LO<") + xml + "@#@&");
            Assert.Equal(Out + "1 2024-05-01 10:15:30 10:17:35 00:02:05", Show(b.Single()));
            // A record without its Route element is dropped, and the call after it is billed.
            b = Run(new PBXNewRock.NewRock(), "OM", om, xml.Replace("<Route>OP</Route>", "") + xml + "@#@&");
            Assert.Equal(Out + "1 2024-05-01 10:15:30 10:17:35 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void Nortel_two_line_record()
        {
            // The record is two lines under a dashed rule: the first holds extension, trunk, date,
            // start and duration, and the second the dialled digits.
            var bcm = Param(x => { x.Out_ext_location = "S‖3‖,‖4‖,"; x.Out_Trunk_location = "S‖4‖,‖5‖,"; x.Callout_location = "S‖1‖&‖2‖&"; x.Month_location = After(C, 5, 1, 2); x.Day_location = After(C, 5, 4, 2); x.Start_hour_location = After(C, 6, 1, 2); x.Start_minute_location = After(C, 6, 4, 2); x.Start_second_location = After(C, 6, 7, 2);
                x.Call_hour_location = After(C, 7, 1, 2); x.Call_minute_location = After(C, 7, 4, 2); x.Call_second_location = After(C, 7, 7, 2); });
            string record = "--------\r\nN  001  00  DN8001  T001  05/01  10:15:30  00:02:05\r\n  DIGITS DIALED  013812345678\r\n";
            var b = Run(new PBXNortel.Nortel(), "BCM", bcm, record);
            // The extension keeps its DN prefix here, and the end is 10:15:30 + 00:02:05 =
            // 10:17:35.
            Assert.Equal("去电 普通 DN8001 013812345678 T001 " + Year + "-05-01 10:15:30 10:17:35 00:02:05", Show(b.Single()));
            // The host fails on the first record's bill: the next record of the batch is still billed.
            var pbx = new PBXNortel.Nortel();
            b = Run(pbx, "BCM", bcm);
            FailFirstBill(pbx);
            pbx.ProcessOriginRecord(record + record);
            Assert.Equal(2, b.Count);
        }

        [Fact]
        public void Panasonic_pm_hour()
        {
            // Positions count from 1, and 15-16 hold AM or PM right after the minutes.
            var b = Run(new PBXPanasonic.Panasonic(), "KX-NS TPYEA", Param(x => { x.Month_location = At(1, 2); x.Day_location = At(4, 2); x.Year_location = At(7, 2); x.Start_hour_location = At(10, 2); x.Start_minute_location = At(13, 2); x.Start_ampm_location = At(15, 2);
                x.Out_ext_location = At(19, 4); x.Out_Trunk_location = At(24, 3); x.Callout_location = At(28, 12); x.Call_hour_location = At(57, 2); x.Call_minute_location = At(60, 2); x.Call_second_location = At(63, 2); }),
                "05/01/24 02:15PM  8001 T01 013812345678                 00:02'05 ", "05/01/24 12:15PM  8001 T01 013812345678                 00:02'05 ");
            // 02:15PM becomes 14:15 while 12:15PM stays 12:15. With no seconds in the record the
            // start ends in :00, and the end adds 00:02'05.
            Assert.Equal(new[] { Out + "T01 2024-05-01 14:15:00 14:17:05 00:02:05", Out + "T01 2024-05-01 12:15:00 12:17:05 00:02:05" }, b.Select(Show));
        }

        [Fact]
        public void SBC_quoted_epoch_record()
        {
            // Counting the quoted fields from 0, 1 and 2 are the numbers, 9 the trunk, 11 the
            // answer epoch and 13 the seconds.
            var b = Run(new PBXSBC.SBC(), "SBC", Param(x => { x.Out_ext_location = Field(C, 1); x.Callout_location = Field(C, 2); x.Out_Trunk_location = Field(C, 9); DateTimeIn(x, C, 11); x.Call_second_location = Field(C, 13); }),
                "\"9001\",\"8001\",\"013812345678\",\"10.0.0.5\",\"10.0.0.9\",\"\",\"\",\"\",\"\",\"trunk1\",\"1714529730\",\"1714529735\",\"1714529860\",\"125.4\",\"16\",\"\"");
            // 125.4 seconds is expected as 00:02:05, with the end at the record's 1714529860; the
            // Garratia test expects 125.3 seconds as 00:02:06.
            Assert.Equal(Out + "trunk1 " + Local(1714529735, "yyyy-MM-dd HH:mm:ss") + " " + Local(1714529860, "HH:mm:ss") + " 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void Sonus_radius_stop_record()
        {
            // Each attribute becomes one field once joined, and the extra separators close the
            // record.
            string[] a = { "Timestamp: 2024-05-01 10:17:40", "Acct-Status-Type = Stop", "NET-Ingress-Channel-Number = 12", "NET-Egress-Channel-Number = 13", "NET-Call-Origin = 1", "NET-Call-Type = 2", "NET-Disconnect-Cause = 16", "NET-Calling-Number = \"8001\"", "NET-Called-Number = \"013812345678\"", "NET-Setup-Time = 1714529730", "NET-Alert-Time = 1714529732", "NET-Connect-Time = 1714529735", "NET-Disconnect-Time = 1714529860", "NET-Call-Duration = 125" };
            // The Timestamp line isn't counted. Taking Acct-Status-Type as 0, 2 is the egress
            // channel 13, 6 and 7 are the numbers, 10 the connect time and 12 the duration.
            var b = Run(new PBXSonus.Sonus(), "SBC", Param(x => { x.Out_ext_location = Field(P, 6); x.Callout_location = Field(P, 7); x.Out_Trunk_location = Field(P, 2); DateTimeIn(x, P, 10); x.Call_second_location = Field(P, 12); }), string.Join("   @#@&", a) + "   @#@&   @#@&");
            Assert.Equal(Out + "13 " + Local(1714529735, "yyyy-MM-dd HH:mm:ss") + " " + Local(1714529860, "HH:mm:ss") + " 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void STARNET_csv_and_api_json()
        {
            // Fields count from 1 here, and the trunk field gw@trunk@2 is expected as just 2.
            var b = Run(new PBXSTARNET.STARNET(), "SU系列", Param(x => { x.Out_ext_location = Field(P, 2); x.Callout_location = Field(P, 3); DateTimeIn(x, P, 5); x.Call_second_location = Field(P, 7); x.Out_Trunk_location = Field(P, 14); x.In_Trunk_location = Field(P, 13); }),
                "\"1001\",\"8001\",\"013812345678\",\"2024-05-01 10:15:30\",\"2024-05-01 10:15:35\",\"2024-05-01 10:17:40\",\"125\",\"ANSWERED\",\"OUT\",\"\",\"\",\"\",\"\",\"gw@trunk@2\",\"end\"   @#@&");
            Assert.Equal(Out + "2 2024-05-01 10:15:35 10:17:40 00:02:05", Show(b.Single()));
            // The API JSON counts its values from 1 too: caller 2, callee 3, answer 4, billsec 5
            // and trunk 6.
            b = Run(new PBXSTARNET.STARNET(), "SU系列-API", Param(x => { x.Out_ext_location = Field(P, 2); x.Callout_location = Field(P, 3); DateTimeIn(x, P, 4); x.Call_second_location = Field(P, 5); x.Out_Trunk_location = Field(P, 6); }),
                "{\"id\":\"1001\",\"caller\":\"8001\",\"callee\":\"013812345678\",\"answer\":\"2024-05-01 10:15:35\",\"billsec\":\"125\",\"trunk\":\"2\"}");
            Assert.Equal(Out + "2 2024-05-01 10:15:35 10:17:40 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void SZGWSD_minutes_and_seconds_duration()
        {
            // The dialled number and the duration share one run of digits: 013812345678, then 0205
            // for 2 minutes 5 seconds, followed by V.
            var b = Run(new PBXSZGWSD.SZGWSD(), "WS-848", Param(x => { x.Month_location = At(1, 2); x.Day_location = At(4, 2); x.Start_hour_location = At(7, 2); x.Start_minute_location = At(10, 2); x.Start_second_location = At(13, 2); x.Out_ext_location = At(16, 4); x.Out_Trunk_location = At(21, 2);
                x.Callout_location = "S‖1‖,‖2‖,"; x.Call_minute_location = After(C, 2, 1, 2); x.Call_second_location = After(C, 2, 3, 2); }), "05/01 10:15:30 8001 01 0138123456780205V");
            // This plug-in's duration is expected unpadded, as 0:2:05, unlike the 00:02:05 of the
            // other brands.
            Assert.Equal(Out + "01 " + Year + "-05-01 10:15:30 10:17:35 0:2:05", Show(b.Single()));
        }

        [Fact]
        public void Garratia_xml_with_milliseconds()
        {
            var b = Run(new PBXGarratia.Garratia(), "US560", Param(x => { x.Callout_tag_location = Field(P, 9); x.Callout_tag = "out"; x.Out_ext_location = Field(P, 2); x.Callout_location = Field(P, 3); DateTimeIn(x, P, 5); x.Call_second_location = Field(P, 7); x.Out_Trunk_location = Field(P, 8); }),
                "<root><id>1001</id><caller>8001</caller><callee>013812345678</callee><start>2024-05-01 10:15:30</start><answer>2024-05-01 10:15:35</answer><end>2024-05-01 10:17:40</end><billmsec>125300</billmsec><trunk>1</trunk><direction>out</direction></root>");
            // billmsec 125300 is 125.3 seconds, expected as 00:02:06 with the end at 10:17:41, one
            // second past the record's own end.
            Assert.Equal(Out + "1 2024-05-01 10:15:35 10:17:41 00:02:06", Show(b.Single()));
        }

        [Fact]
        public void Toshiba_smdr()
        {
            var b = Run(new PBXToshiba.Toshiba(), "CIX100", Param(x => { x.Out_ext_location = "O‖1‖DN‖1‖4"; x.Out_Trunk_location = At(15, 3); x.Callout_location = At(19, 12); x.Month_location = At(3, 2); x.Day_location = At(6, 2); x.Start_hour_location = At(9, 2); x.Start_minute_location = At(12, 2); x.Call_hour_location = At(32, 2); x.Call_minute_location = At(35, 2); x.Call_second_location = At(38, 2); }),
                "N 05/01 10:15 A01 013812345678 00:02:05 DN8001 \r\n\r\n");
            // The record holds DN8001, yet the extension is expected as 8001, unlike the Nortel
            // bill that keeps DN.
            Assert.Equal(Out + "A01 " + Year + "-05-01 10:15:00 10:17:05 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void Unify_csv()
        {
            // Counting from 0, the date is 1, seconds 2, extension 3, number 4 and trunk 5; the
            // record ends with the @#@& marker.
            var b = Run(new PBXUnify.Unify(), "OSV", Param(x => { x.Out_ext_location = Field(C, 3); x.Callout_location = Field(C, 4); DateTimeIn(x, C, 1); x.Call_second_location = Field(C, 2); x.Out_Trunk_location = Field(C, 5); }), "00000001,2024-05-01 10:15:35,125,8001,013812345678,TG_PSTN_1,16@#@&");
            Assert.Equal(Out + "TG_PSTN_1 2024-05-01 10:15:35 10:17:40 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void WEILING_json_outgoing_and_internal()
        {
            // Inline_bill with its own tag lets the internal call become a bill, and the callee
            // value is read as its other party through Field(P, 3).
            var b = Run(new PBXWEILING.WEILING(), "VIP系列", Param(x => { x.Callout_tag_location = Field(P, 9); x.Callout_tag = "out"; x.Inline_bill = true; x.Inline_tag_location = Field(P, 9); x.Inline_tag = "internal"; x.Inline_location = Field(P, 3); x.Out_ext_location = Field(P, 2); x.Callout_location = Field(P, 3); DateTimeIn(x, P, 5); x.Call_second_location = Field(P, 7); x.Out_Trunk_location = Field(P, 8); }),
                "{\"id\":\"1001\",\"caller\":\"8001\",\"callee\":\"013812345678\",\"start\":\"2024-05-01 10:15:30\",\"answer\":\"2024-05-01 10:15:35\",\"end\":\"2024-05-01 10:17:40\",\"billsec\":\"125\",\"trunk\":\"1\",\"direction\":\"out\"},{\"id\":\"1002\",\"caller\":\"8002\",\"callee\":\"8003\",\"start\":\"2024-05-01 10:20:00\",\"answer\":\"2024-05-01 10:20:05\",\"end\":\"2024-05-01 10:21:05\",\"billsec\":\"60\",\"trunk\":\"\",\"direction\":\"internal\"}");
            // The internal call has an empty trunk, which appears as the placeholder (数据为空) in the
            // bill.
            Assert.Equal(new[] { Out + "1 2024-05-01 10:15:35 10:17:40 00:02:05", "内线 普通 8002 8003 (数据为空) 2024-05-01 10:20:05 10:21:05 00:01:00" }, b.Select(Show));
        }

        [Fact]
        public void Yealink_json_array()
        {
            string js = "[{\"answerTimestamp\":1714529735000,\"billsec\":125,\"callId\":77,\"callResult\":\"ANSWERED\",\"callType\":\"OUTBOUND\",\"calleeNumber\":\"013812345678\",\"callerNumber\":\"8001\",\"dOd\":\"013812345678\",\"dStrunk\":\"trunk1\",\"duration\":130,\"endTimestamp\":1714529860000,\"startTime\":\"2024-05-01 10:15:30\",\"startTimestamp\":1714529730000,\"uuid\":\"u-77\"}]";
            var b = Run(new PBXYealink.Yealink(), "UME", Param(x => { x.Callout_tag_location = Field(P, 4); x.Callout_tag = "OUTBOUND"; x.Out_ext_location = Field(P, 25); x.Callout_location = Field(P, 12); x.Out_Trunk_location = Field(P, 33); DateTimeIn(x, P, 55); x.Call_second_location = Field(P, 1); }), js);
            // The expected start is startTime 10:15:30 and the end is that plus billsec 125,
            // 10:17:35, not the answer or end timestamps.
            Assert.Equal(Out + "trunk1 2024-05-01 10:15:30 10:17:35 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void ZYCOO_manager_event()
        {
            string raw = "Event: Cdr\r\nSource: 8001\r\nDestination: 013812345678\r\nDestinationChannel: SIP/trunk1-0002\r\nStartTime: 2024-05-01 10:15:30\r\nAnswerTime: 2024-05-01 10:15:35\r\nEndTime: 2024-05-01 10:17:40\r\nDuration: 130\r\nBillableSeconds: 125\r\nDisposition: ANSWERED\r\n";
            // Counting Event as 0, Source is 1, Destination 2, DestinationChannel 3, AnswerTime 5
            // and BillableSeconds 8.
            var b = Run(new PBXZYCOO.ZYCOO(), "CooVox U20", Param(x => { x.Out_ext_location = Field(P, 1); x.Callout_location = Field(P, 2); x.Out_Trunk_location = Field(P, 3); x.Year_location = After(P, 5, 1, 4); x.Month_location = After(P, 5, 6, 2); x.Day_location = After(P, 5, 9, 2); x.Start_hour_location = After(P, 5, 11, 2); x.Start_minute_location = After(P, 5, 13, 2); x.Start_second_location = After(P, 5, 15, 2); x.Call_second_location = Field(P, 8); }), raw);
            Assert.Equal(Out + "SIP/trunk1-0002 2024-05-01 10:15:35 10:17:40 00:02:05", Show(b.Single()));
        }

        [Fact]
        public void Galdevia_IPOffice_smdr_line()
        {
            string smdr = "2024/05/01 10:15:30,00:02:05,5,8001,O,013812345678,013812345678,,0,1000123,0,E8001,Alice,T9001,Line 1.1,0,0,,,,0.00,,0.00,0,0,0.00,0.00,,,";
            // The line is comma-separated, yet the date and start are read by absolute position
            // from 1: 1-4 give 2024, 6-7 give 05, 9-10 give 01 and 12-13 give 10. The duration
            // comes from positions 1, 4 and 7 of field 1, which give 00:02:05.
            var b = Run(new PBXGaldevia.Galdevia(), "IP Office", Param(x => { x.Callout_tag_location = Field(C, 4); x.Callout_tag = "O"; x.Out_ext_location = Field(C, 3); x.Callout_location = Field(C, 5); x.Out_Trunk_location = Field(C, 13); x.Year_location = At(1, 4); x.Month_location = At(6, 2); x.Day_location = At(9, 2); x.Start_hour_location = At(12, 2); x.Start_minute_location = At(15, 2); x.Start_second_location = At(18, 2);
                x.Call_hour_location = After(C, 1, 1, 2); x.Call_minute_location = After(C, 1, 4, 2); x.Call_second_location = After(C, 1, 7, 2); }), smdr + "   @#@&" + smdr);
            // The same line twice, joined by the separator, must give two identical bills.
            Assert.Equal(new[] { Out + "T9001 2024-05-01 10:15:30 10:17:35 00:02:05", Out + "T9001 2024-05-01 10:15:30 10:17:35 00:02:05" }, b.Select(Show));
        }
    }
}
