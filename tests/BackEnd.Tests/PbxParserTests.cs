/*
 * Tests the shared, brand-independent parser: which parameter sets `ValidateParam` rejects and
 * with what message, and how `PBXEdit` cuts a record by absolute, symbol and after-symbol
 * locations. It also checks how useless rows are dropped, how empty or malformed fields are
 * marked, and how each record's id goes into the acknowledgement sent back. The last test drives
 * the IP Office configuration form and checks that a pasted record fills its split-field grid.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PBXCommon;
using TELSALIA.BillCommon.Models.DataModel;
using Xunit;
using static BackEnd.Tests.PbxKit;

namespace BackEnd.Tests
{
    /// <summary>The shared parser's rules and error paths, through PBXEdit and CommonPbx_Param.</summary>
    public class PbxParserTests
    {
        const char C = ',';

        /// <summary>
        /// A valid five-field comma layout. `more` runs after it, so a test can add a setting or
        /// override one.
        /// </summary>
        static Commonpbxparam Basic(System.Action<Commonpbxparam> more = null)
        {
            return Param(x =>
            {
                x.Out_ext_location = Field(C, 1); x.Callout_location = Field(C, 2); DateTimeIn(x, C, 3); x.Call_second_location = Field(C, 4); x.Out_Trunk_location = Field(C, 5);
                if (more != null) more(x);
            });
        }

        [Fact]
        public void ValidateParam_reports_what_is_missing_or_inconsistent()
        {
            var parser = new CommonPbx_Param();
            // Any rule failure returns its message text, and a fully valid set returns exactly
            // "Success".
            Assert.Equal("Success", parser.ValidateParam(Basic()));
            // Without an extension location, validation fails even though number and trunk
            // locations are set.
            Assert.Equal("[去电分机位置]与[来电分机位置]必须全部填写！", parser.ValidateParam(Param(x => { x.Callout_location = Field(C, 2); x.Out_Trunk_location = Field(C, 5); })));
            Assert.Equal("[去电标识位置]和[去电标识符]两项如有一项填写则两项需全部填写！", parser.ValidateParam(Basic(x => x.Callout_tag = "OUT")));
            Assert.Equal("[无用行标识]中不能出现连续的分隔符！", parser.ValidateParam(Basic(x => x.Useless_rows = "A‖‖B")));
            // A year location given relative to a separator is refused, while the absolute `At`
            // form in the next test is accepted.
            Assert.Equal("年位置无法使用相对符号定位!", parser.ValidateParam(Basic(x => x.Year_location = Field(C, 3))));
            // `InitialPBX` with an empty model name and empty parameters returns -1.
            Assert.Equal(-1, new PBXEdit().InitialPBX("", Param(x => { })));
        }

        [Fact]
        public void Absolute_offset_and_symbol_locations_cut_the_same_record()
        {
            var p = Param(x =>
            {
                x.Out_ext_location = At(2, 4);                  // "8001" from column 2
                x.Callout_location = "S‖2‖,‖3‖,";               // between the 2nd and 3rd comma
                x.Out_Trunk_location = After(C, 3, 1, 3);       // 3 characters after the 3rd comma
                // Positions count from 1 over the whole line, leading comma included: "2024"
                // starts at 24 and the seconds "30" at 41.
                x.Year_location = At(24, 4); x.Month_location = At(29, 2); x.Day_location = At(32, 2);
                x.Start_hour_location = At(35, 2); x.Start_minute_location = At(38, 2); x.Start_second_location = At(41, 2);
                x.Call_second_location = ToEnd(C, 5);           // from the 5th comma to the end
            });
            var b = Run(new PBXEdit(), "通用", p, ",8001,013812345678,T07,2024-05-01 10:15:30,42");
            // 10:15:30 + 42 s = 10:16:12, shown as 00:00:42.
            Assert.Equal("去电 普通 8001 013812345678 T07 2024-05-01 10:15:30 10:16:12 00:00:42", Show(b.Single()));
        }

        [Fact]
        public void Useless_rows_are_dropped_and_a_record_of_only_useless_rows_gives_no_bill()
        {
            // Two useless-row markers separated by `‖`. The first input mixes them with a real
            // line; the second holds nothing else.
            var p = Basic(x => x.Useless_rows = "HEADER‖-----");
            var b = Run(new PBXEdit(), "通用", p, "HEADER ext,num,time\r\n,8001,013812345678,2024-05-01 10:15:30,60,01,\r\n-----", "HEADER\r\n-----");
            // Only the one real line becomes a bill; the all-marker input adds none. 10:15:30 + 60
            // s = 10:16:30.
            Assert.Equal("去电 普通 8001 013812345678 01 2024-05-01 10:15:30 10:16:30 00:01:00", Show(b.Single()));
        }

        [Fact]
        public void Malformed_fields_are_flagged_and_empty_ones_marked()
        {
            // The number field is empty, and the date has month 13 and day 45.
            var b = Run(new PBXEdit(), "通用", Basic(), ",8001,,2024-13-45 10:15:30,60,01,");
            var bill = b.Single();
            Assert.Equal("(数据为空)", bill.CallNum);
            Assert.EndsWith("(格式有误)", bill.CallDate);
            var parser = new CommonPbx_Param();
            // `ValidateStandardBill` cleans and flags fields of a bill built directly. `TrunkNum`
            // is left unset here.
            var checkedBill = parser.ValidateStandardBill(new StandardBill { ExtensionNum = "80-01 ", CallDirection = "外呼", InitType = "普通", CallTime = "00:01:00", TargetNum = "12a3" });
            // The dash and the trailing space are removed from the extension.
            Assert.Equal("8001", checkedBill.ExtensionNum);
            Assert.Equal("外呼(格式有误)", checkedBill.CallDirection);
            Assert.Equal("(数据为空)", checkedBill.TrunkNum);
            // A number containing a letter keeps its text and gets the format-error suffix.
            Assert.Equal("12a3(格式有误)", checkedBill.TargetNum);
        }

        [Fact]
        public void Each_record_acknowledges_its_own_id()
        {
            var edit = new PBXEdit();
            var sent = new List<string>();
            // Every acknowledgement raised through `SendToPBXEvent` is collected, in order.
            edit.SendToPBXEvent += s => sent.Add(s);
            var p = Param(x => { x.Bill_id_location = Field(C, 1); x.Feedback_str = "ACK[ID]"; x.Out_ext_location = Field(C, 2); x.Callout_location = Field(C, 3); DateTimeIn(x, C, 4); x.Call_second_location = Field(C, 5); x.Out_Trunk_location = Field(C, 6); });
            var b = Run(edit, "通用", p, ",1001,8001,013812345678,2024-05-01 10:15:35,125,01,", ",1002,8002,013900000000,2024-05-01 10:20:00,60,02,");
            Assert.Equal(new[] { "1001", "1002" }, b.Select(x => x.RecordID));
            Assert.Equal(new[] { "ACK1001", "ACK1002" }, sent);
            // `[ID]` is replaced per record in what is sent, while the template on the parameters
            // stays unchanged. So the second record gets ACK1002, not a string built from ACK1001.
            Assert.Equal("ACK[ID]", p.Feedback_str);
        }

        [Fact]
        public void PBXConfig_splits_a_pasted_IPOffice_record_into_its_named_fields()
        {
            // `computerCalled` is static, so it is set before the form is built and stays set for
            // later tests in the same process.
            PBXGaldevia.Galdevia.computerCalled = "8000";
            var form = new PBXGaldevia.PBXConfig();
            Assert.Equal(new[] { "8000" }, form.GetConfig());
            // Only six fields are pasted, yet the grid is checked for all 30 named fields. A field
            // with no value shows an empty string.
            ControlTests.Field<TextBox>(form, "txtRecord").Text = "2024/05/01 10:15:30,00:02:05,5,8001,O,013812345678";
            var grid = ControlTests.Field<DataGridView>(form, "dgvSplitBill");
            var rows = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells["fields"].Value, r => (string)r.Cells["values"].Value);
            Assert.Equal(30, rows.Count);
            Assert.Equal("8001", rows["Caller"]);
            Assert.Equal("013812345678", rows["CalledNumber"]);
            Assert.Equal("", rows["ExternalTargetedNumber"]);
        }
    }
}
