/*
 * Tests WinForms controls built without a form. Their private designer fields (combo boxes, list
 * boxes, buttons) are reached by reflection through Field, and buttons are pressed with
 * PerformClick. DatabaseTests reuses Field for the pager control.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BackEnd.Tests
{
    public class ControlTests
    {
        internal static T Field<T>(object o, string name)
        {
            // The field is looked up by its exact name; if a designer field is renamed, GetField
            // gives null and the test fails with a NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        [Fact]
        public void UserControlDateTime_binds_day_presets_and_last_week_range()
        {
            var c = new WindControlDataTime.UserControlDateTime();
            c.Bind(WindControlDataTime.UserControlDateTime.DataType.Day);
            var combo = Field<ComboBox>(c, "cboTimeType");
            // Binding with Day fills eight presets and leaves the first one, 今天, selected.
            Assert.Equal(8, combo.Items.Count);
            Assert.Equal("今天", c.GetDateTypeValue);
            combo.Text = "上周";
            int dow = (int)DateTime.Now.DayOfWeek;
            // Sunday is 0 in DayOfWeek and is mapped to 7, so weeks run from Monday to Sunday. On
            // a Wednesday (3) the range is now-9, last week's Monday, through now-3, last Sunday.
            if (dow == 0) dow = 7;
            Assert.Equal(DateTime.Now.AddDays(-dow - 6).ToString("yyyy-MM-dd"), c.StartTime);
            Assert.Equal(DateTime.Now.AddDays(-dow).ToString("yyyy-MM-dd"), c.EndTime);
        }

        [Fact]
        public void ListBoxCheckControl_moves_items_right_and_reads_keys_and_values()
        {
            // Items are shown as name(code) using the join characters, and id is the column whose
            // values GetValues gives back.
            var c = new ControlLibrary.ListBoxCheckControl { ColumnNames = new[] { "name", "code" }, JoinStartChar = "(", JoinEndChar = ")", ColumnNameUnique = "id" };
            var dt = new DataTable();
            dt.Columns.Add("id", typeof(int)); dt.Columns.Add("name"); dt.Columns.Add("code");
            dt.Rows.Add(1, "Sales", "S1"); dt.Rows.Add(2, "Front", "F2"); dt.Rows.Add(3, "Bar", "B3");
            c.BindLeftData(dt);
            c.InitialData();
            var left = Field<ListBox>(c, "lstLeft");
            Assert.Equal(3, left.Items.Count);
            // The item is selected by its display text, which is the same text GetKeys returns.
            left.SelectedItem = "Front(F2)";
            Field<Button>(c, "btnJoinOne").PerformClick();
            Assert.Equal(new[] { "Front(F2)" }, c.GetKeys(c.RightData));
            // The value of "Front(F2)" is its id, 2.
            Assert.Equal(new object[] { 2 }, c.GetValues(c.RightData));
            Field<Button>(c, "btnJoinAll").PerformClick();
            Assert.Empty(c.LeftData);
            Assert.Equal(3, Field<ListBox>(c, "lstRight").Items.Count);
        }

        [Fact]
        public void ControlLocationMode_round_trips_a_location_and_reports_an_empty_tag()
        {
            var c = new ControlLocationMode.ControlLocationMode { SysSplitStr = "|" };
            // Fields are split on SysSplitStr, and a valid string reads back unchanged with an
            // empty ErrorStr.
            c.LocationStr = "OT|1|[|2|]";
            Assert.Equal("OT|1|[|2|]", c.LocationStr);
            Assert.Equal("", c.ErrorStr);
            c.LocationStr = "AL|3|5";
            Assert.Equal("AL|3|5", c.LocationStr);
            // The empty field between the two separators is what produces the error text.
            c.LocationStr = "OL|1||2|4";
            Assert.Equal("定位符号没有填写！", c.ErrorStr);
        }
    }
}
