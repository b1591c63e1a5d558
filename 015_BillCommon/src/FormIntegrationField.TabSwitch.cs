/*
 * Builds the editable field layouts shown on the form's integration tabs each time the selected
 * tab changes. Every layout is a stored or default string of comma-separated bracketed items
 * followed by ";flag;text", for example "[|GNM|‖C‖(2)T],...;false;COK". Each item is cut into a
 * name code, a parameter, a width and a padding mode. These become rows of a DataTable bound to a
 * grid. The flag sets a checkbox and the trailing text fills a text box. A trailing 'T' in an item
 * marks its row as selected, and rows whose name matches fixed labels get a read-only fourth cell.
 * The check-in and room-state tabs also fill lookup grids from app config values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.DataModel;

namespace BillCommon
{
    public partial class FormIntegrationField : Form
    {
        /// <summary>
        /// Handles a tab change by rebuilding only the grids of the newly selected tab from
        /// outputintegration, so switching back to a tab discards unsaved grid edits and reloads
        /// the stored strings. Tab indexes 0 to 4 are handled, and any other index does nothing.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab 0 only records the save type and builds no grid here.
            if (tabControl1.SelectedIndex == 0)
            {
                // saveType is a form field set on every handled tab, so it names the tab whose
                // settings are in view when other form code reads it.
                saveType = "话单输出";
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                // Tab 1 fills two layout grids (dgvInOut and dgvGrade) and two code lookup grids
                // (dgvParameter and dgvParameterLanguage).
                saveType = "入住退房";
                // Column names must match the DataPropertyName of the grid's designed columns,
                // because AutoGenerateColumns is turned off and unmatched names would stay blank.
                DataTable dt = new DataTable();
                dt.Columns.Add("numInOut");
                dt.Columns.Add("ReceiveNameInOut");
                dt.Columns.Add("parameterInOut");
                dt.Columns.Add("BitWideInOut");
                dt.Columns.Add("FillModeInOut");
                string InOutParameter = "";
                // Second table for dgvGrade, built with the same five-column shape but with
                // Grade-suffixed names so it can bind to that grid's own columns.
                DataTable dt2 = new DataTable();
                dt2.Columns.Add("numGrade");
                dt2.Columns.Add("ReceiveNameGrade");
                dt2.Columns.Add("parameterGrade");
                dt2.Columns.Add("BitWideGrade");
                dt2.Columns.Add("FillModeGrade");
                string ExtensionGradeParameter = "";

                // With auto-generation off the grid keeps its designed columns, which the cell
                // indexes 0, 2, 3, 6 and 7 used below depend on.
                dgvInOut.AutoGenerateColumns = false;
                // An empty or null stored layout falls back to a built-in default, so the grid
                // always has at least one row to format below.
                if (string.IsNullOrEmpty(outputintegration.InOutParameter))
                {
                    // Default layout: seven items, where the first four end in 'T' (selected) and
                    // the last three do not, then flag false and trailing text COK.
                    InOutParameter = "[|GNM|‖C‖(2)T],[|RT|‖‖(2)T],[|FJHM|‖‖(5)T],[|FJDJ|‖‖(3)T],[|KRXM|‖‖(20)],[|YY|‖‖(3)],[|TDHM|‖‖(5)];false;COK";
                }
                else
                {
                    // A stored layout is used as it stands, with no check of its shape before
                    // parsing.
                    InOutParameter = outputintegration.InOutParameter;
                }

                // Splitting on ',' leaves the ";flag;text" tail attached to the last item, which
                // is harmless for the column parse because every marker in an item comes before
                // it.
                string[] shuzustring = InOutParameter.Split(',');
                for (int xiabiao = 0; xiabiao < shuzustring.Length; xiabiao++)
                {
                    var rr = dt.NewRow();
                    // The row number is one-based, so the first item shows as 1.
                    rr["numInOut"] = xiabiao + 1;
                    // An item without '[' still yields a row, but only its number is filled and
                    // the other columns stay empty.
                    if (shuzustring[xiabiao].Contains('['))
                    {
                        if (shuzustring[xiabiao].Contains("|"))
                        {
                            // Text between the first and last '|' is the name code. For
                            // "[|GNM|‖C‖(2)T]", '|' sits at 1 and 5, so Substring(1,4) gives
                            // "|GNM", Replace strips it to "GNM", and ComparisonInOut_Name turns
                            // that into the displayed name.
                            rr["ReceiveNameInOut"] = CommMethod.ComparisonInOut_Name(
                                shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('|'),
                                            shuzustring[xiabiao].LastIndexOf('|') - shuzustring[xiabiao].IndexOf('|')).Replace("|", ""));
                        }

                        // Text between the first and last '‖' is the parameter. In the same item
                        // '‖' is at 6 and 8, so Substring(6,2) gives "‖C" and then "C". An item
                        // such as "[|RT|‖‖(2)T]" yields an empty parameter.
                        if (shuzustring[xiabiao].Contains("‖"))
                        {
                            rr["parameterInOut"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('‖'),
                                shuzustring[xiabiao].LastIndexOf('‖') - shuzustring[xiabiao].IndexOf('‖')).Replace("‖", "");
                        }

                        // A "(n)" width means a padded field. With '(' at 9 and ')' at 11,
                        // Substring(9,2) gives "(2" and Replace leaves "2". The width stays a
                        // string.
                        if (shuzustring[xiabiao].Contains('('))
                        {
                            rr["BitWideInOut"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('('),
                                shuzustring[xiabiao].IndexOf(')') - shuzustring[xiabiao].IndexOf('(')).Replace("(", "");
                            // Padding goes in front ("前补位") only when '(' directly follows '[', as
                            // in "[(…"; the default items begin "[|", so they get back padding.
                            if (shuzustring[xiabiao].Contains("[("))
                            {
                                rr["FillModeInOut"] = "前补位";
                            }
                            else
                            {
                                // "后补位" marks padding added after the value.
                                rr["FillModeInOut"] = "后补位";
                            }
                        }
                        else if (shuzustring[xiabiao].Contains('<'))
                        {
                            // A "<n>" width is cut the same way as "(n)" but is marked "不补位" (no
                            // padding). For "<8>" the result is "8".
                            rr["BitWideInOut"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('<'),
                                shuzustring[xiabiao].IndexOf('>') - shuzustring[xiabiao].IndexOf('<')).Replace("<", "");
                            rr["FillModeInOut"] = "不补位";
                        }
                        else
                        {
                            // With neither bracket form there is no width, and the field is still
                            // marked as unpadded.
                            rr["FillModeInOut"] = "不补位";
                        }
                    }
                    // Rows are added in item order, so grid order matches the order of the items
                    // in the layout string.
                    dt.Rows.Add(rr);
                }
                // Binding here creates the grid rows that the image and flag code below writes
                // into, so it must come before those steps.
                dgvInOut.DataSource = dt;

                // Splitting on ';' gives the field list at [0], the flag at [1] and the trailing
                // text at [2]. A layout with fewer than three parts leaves the checkbox and text
                // box untouched.
                string[] insmallstringshuzu = InOutParameter.Split(';');
                if (insmallstringshuzu.Length >= 3)
                {
                    // Only the exact lowercase text "true" checks the box; any other value,
                    // including "True", leaves it unchecked.
                    if (insmallstringshuzu[1] == "true")
                    {
                        cbInOut.Checked = true;
                    }
                    else
                    {
                        cbInOut.Checked = false;
                    }
                    // For the default layout this puts "COK" in txtInOut.
                    txtInOut.Text = insmallstringshuzu[2];
                    // Rebuilds the item array with ";false;COK" removed so the last item again
                    // ends in "]". Without this, the selection test below would read a character
                    // of the tail instead of the item's own flag.
                    shuzustring = InOutParameter.Replace(String.Format(";{0};{1}", insmallstringshuzu[1], insmallstringshuzu[2]), "").Split(',');
                }

                // Column 7 of the last row and column 6 of the first row get the gray images.
                // These are the two ends of the list, and the code needs at least one row to
                // exist.
                dgvInOut.Rows[dgvInOut.Rows.Count - 1].Cells[7].Value = DownGrayImg;
                dgvInOut.Rows[0].Cells[6].Value = UpGrayImg;

                //参数保护不可修改
                if (shuzustring.Length == dgvInOut.Rows.Count)
                {
                    // The selection and read-only pass runs only when the item count equals the
                    // grid row count. If the two differ, for example when a stored string is
                    // mis-shaped, no row gets its flag set.
                    for (int isedit = 0; isedit < shuzustring.Length; isedit++)
                    {
                        // Reads the second-to-last character. For "[|GNM|‖C‖(2)T]" (length 14)
                        // index 12 is 'T', while for "[|KRXM|‖‖(20)]" index 12 is ')', so that row
                        // is marked "false".
                        string isSelect = shuzustring[isedit].Substring(shuzustring[isedit].Length - 2, 1);
                        // The selection cell receives the strings "true" or "false", not booleans.
                        if (isSelect.Contains("T"))
                        {
                            dgvInOut.Rows[isedit].Cells[0].Value = "true";
                        }
                        else
                        {
                            dgvInOut.Rows[isedit].Cells[0].Value = "false";
                        }
                        // Rows whose displayed name (third cell) contains any of these five labels
                        // get a locked fourth cell. The test uses Contains, so longer names that
                        // include a label are locked too.
                        if (dgvInOut.Rows[isedit].Cells[2].Value.ToString().Contains("房间号码") ||
                            dgvInOut.Rows[isedit].Cells[2].Value.ToString().Contains("分机等级") ||
                            dgvInOut.Rows[isedit].Cells[2].Value.ToString().Contains("客人姓名") ||
                            dgvInOut.Rows[isedit].Cells[2].Value.ToString().Contains("语言") ||
                            dgvInOut.Rows[isedit].Cells[2].Value.ToString().Contains("团队号码"))
                        {
                            // Only the fourth cell becomes read-only; the rest of the row stays
                            // editable.
                            dgvInOut.Rows[isedit].Cells[3].ReadOnly = true;
                        }
                    }
                }

                // The grade grid repeats the same parse, flag and lock steps as the in/out grid,
                // using its own table, controls and default layout.
                dgvGrade.AutoGenerateColumns = false;
                if (string.IsNullOrEmpty(outputintegration.ExtensionGradeParameter))
                {
                    // Default grade layout: three selected items, flag false and trailing text
                    // GOK.
                    ExtensionGradeParameter = String.Format("[|GNM|‖G‖(2)T],[|FJHM|‖‖(5)T],[|FJDJ|‖‖(3)T];false;GOK"
                        , CommMethod.ComparisonInOut("功能码"), CommMethod.ComparisonInOut("房间号码"), CommMethod.ComparisonInOut("分机等级"));
                }
                else
                {
                    ExtensionGradeParameter = outputintegration.ExtensionGradeParameter;
                }
                // shuzustring is reused for the second layout, so from here on it holds the grade
                // items rather than the in/out items.
                shuzustring = ExtensionGradeParameter.Split(',');
                for (int xiabiao = 0; xiabiao < shuzustring.Length; xiabiao++)
                {
                    var rr = dt2.NewRow();
                    rr["numGrade"] = xiabiao + 1;
                    if (shuzustring[xiabiao].Contains('['))
                    {
                        if (shuzustring[xiabiao].Contains("|"))
                        {
                            rr["ReceiveNameGrade"] = CommMethod.ComparisonInOut_Name(shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('|'), shuzustring[xiabiao].LastIndexOf('|') - shuzustring[xiabiao].IndexOf('|')).Replace("|", ""));
                        }

                        if (shuzustring[xiabiao].Contains("‖"))
                        {
                            rr["parameterGrade"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('‖'), shuzustring[xiabiao].LastIndexOf('‖') - shuzustring[xiabiao].IndexOf('‖')).Replace("‖", "");
                        }
                        if (shuzustring[xiabiao].Contains('('))
                        {
                            // Same width cut as above. With '(' at 10 in "[|FJHM|‖‖(5)T]", the
                            // text "(5" becomes "5".
                            rr["BitWideGrade"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('('), shuzustring[xiabiao].IndexOf(')') - shuzustring[xiabiao].IndexOf('(')).Replace("(", "");
                            if (shuzustring[xiabiao].Contains("[("))
                            {
                                rr["FillModeGrade"] = "前补位";
                            }
                            else
                            {
                                rr["FillModeGrade"] = "后补位";
                            }
                        }
                        else if (shuzustring[xiabiao].Contains('<'))
                        {
                            rr["BitWideGrade"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('<'), shuzustring[xiabiao].IndexOf('>') - shuzustring[xiabiao].IndexOf('<')).Replace("<", "");
                            rr["FillModeGrade"] = "不补位";
                        }
                        else
                        {
                            rr["FillModeGrade"] = "不补位";
                        }
                    }
                    dt2.Rows.Add(rr);
                }
                dgvGrade.DataSource = dt2;

                // For the default grade layout the parts are the item list, "false" and "GOK".
                string[] insmallstringshuzu2 = ExtensionGradeParameter.Split(';');
                if (insmallstringshuzu2.Length >= 3)
                {
                    if (insmallstringshuzu2[1] == "true")
                    {
                        cbGrade.Checked = true;
                    }
                    else
                    {
                        cbGrade.Checked = false;
                    }
                    txtGrade.Text = insmallstringshuzu2[2];
                    // Strips ";flag;text" so the selection test below reads the last item's real
                    // flag character.
                    shuzustring = ExtensionGradeParameter.Replace(String.Format(";{0};{1}", insmallstringshuzu2[1], insmallstringshuzu2[2]), "").Split(',');
                }

                // The grade grid gets the same gray images on its first and last rows.
                dgvGrade.Rows[dgvGrade.Rows.Count - 1].Cells[7].Value = DownGrayImg;
                dgvGrade.Rows[0].Cells[6].Value = UpGrayImg;

                //参数保护不可修改
                if (shuzustring.Length == dgvGrade.Rows.Count)
                {
                    for (int isedit = 0; isedit < shuzustring.Length; isedit++)
                    {
                        // Uses the same second-to-last-character selection test as the in/out
                        // grid.
                        string isSelect = shuzustring[isedit].Substring(shuzustring[isedit].Length - 2, 1);
                        if (isSelect.Contains("T"))
                        {
                            dgvGrade.Rows[isedit].Cells[0].Value = "true";
                        }
                        else
                        {
                            dgvGrade.Rows[isedit].Cells[0].Value = "false";
                        }
                        // In the grade grid only rows named with these two labels get a locked
                        // fourth cell.
                        if (dgvGrade.Rows[isedit].Cells[2].Value.ToString().Contains("房间号码") || dgvGrade.Rows[isedit].Cells[2].Value.ToString().Contains("分机等级"))
                        {
                            dgvGrade.Rows[isedit].Cells[3].ReadOnly = true;
                        }
                    }
                }

                // The six hotel-side codes come from the app config key "酒管编码值" as a
                // comma-separated list.
                string jgbmzstring = appConfigManager.GetModel("酒管编码值");
                if (string.IsNullOrEmpty(jgbmzstring))
                {
                    // When the key is missing or empty, the six default codes 01 to 06 are used
                    // and also written back through appConfigManager.Add. The result message of
                    // that call is not read.
                    jgbmzstring = "01,02,03,04,05,06";
                    var app = new AppConfig();
                    app.ItemKey = "酒管编码值";
                    app.ItemValue = jgbmzstring;
                    string config_message;
                    appConfigManager.Add(app, out config_message);
                }
                // Lookup table pairing each restriction label with its configured code.
                DataTable dt1 = new DataTable();
                dt1.Columns.Add("Parameter");
                dt1.Columns.Add("JGBMZ");

                // The six fixed labels are paired by position with the configured codes, so the
                // first code goes with "国际长途".
                string[] shuzustring1 = jgbmzstring.Split(',');
                string[] shuzustring2 = new string[] { "国际长途", "国内长途", "市话", "内线", "限制外线呼入", "全部限制" };

                // Rows are built only when exactly six codes are configured. With any other count
                // the grid is bound to an empty table.
                if (shuzustring2.Length == shuzustring1.Length)
                {
                    for (int xiabiao = 0; xiabiao < shuzustring2.Length; xiabiao++)
                    {
                        var rr = dt1.NewRow();
                        rr["Parameter"] = shuzustring2[xiabiao];
                        rr["JGBMZ"] = shuzustring1[xiabiao];
                        dt1.Rows.Add(rr);
                    }
                }
                // Binding is done even when the table is empty, which clears any rows left from an
                // earlier visit to this tab.
                dgvParameter.DataSource = dt1;

                DataTable dt3 = new DataTable();
                dt3.Columns.Add("Parameter");
                dt3.Columns.Add("JGBMZ");

                // Language codes come from "语言编码值" in the same comma-separated form, and no
                // default value is written for this key.
                string jgbmzstring3 = appConfigManager.GetModel("语言编码值");
                string[] shuzustring3 = jgbmzstring3.Split(',');
                string[] shuzustring4 = new string[] { "中文", "英文", "日文" };

                // As with the restriction codes, rows appear only when exactly three codes pair
                // with the three language labels.
                if (shuzustring4.Length == shuzustring3.Length)
                {
                    for (int xiabiao = 0; xiabiao < shuzustring4.Length; xiabiao++)
                    {
                        var rr = dt3.NewRow();
                        rr["Parameter"] = shuzustring4[xiabiao];
                        rr["JGBMZ"] = shuzustring3[xiabiao];
                        dt3.Rows.Add(rr);
                    }
                }
                dgvParameterLanguage.DataSource = dt3;

                // EnableHandle runs last, after both layout grids are bound and their flags and
                // locks are set.
                EnableHandle(dgvInOut);
                EnableHandle(dgvGrade);
            }
            else if (tabControl1.SelectedIndex == 2)
            {
                // Tab 2 fills a single layout grid for room exchange, using the same item parse as
                // the other tabs.
                saveType = "换房";
                dgvExchange.AutoGenerateColumns = false;
                DataTable dt = new DataTable();
                dt.Columns.Add("numExchange");
                dt.Columns.Add("ReceiveNameExchange");
                dt.Columns.Add("parameterExchange");
                dt.Columns.Add("BitWideExchange");
                dt.Columns.Add("FillModeExchange");
                string ExchangeHousesParameter = "";

                if (string.IsNullOrEmpty(outputintegration.ExchangeHousesParameter))
                {
                    // Default exchange layout: three selected items with flag true, so the
                    // checkbox starts checked, and trailing text EOK.
                    ExchangeHousesParameter = "[|GNM|‖E‖(2)T],[|OFJHM|‖‖(5)T],[|NFJHM|‖‖(5)T];true;EOK";
                }
                else
                {
                    ExchangeHousesParameter = outputintegration.ExchangeHousesParameter;
                }
                // Split on ',' with the ";true;EOK" tail still on the last item; the tail is
                // stripped further down before the selection test.
                string[] shuzustring = ExchangeHousesParameter.Split(',');

                for (int xiabiao = 0; xiabiao < shuzustring.Length; xiabiao++)
                {
                    var rr = dt.NewRow();
                    rr["numExchange"] = xiabiao + 1;
                    if (shuzustring[xiabiao].Contains('['))
                    {
                        if (shuzustring[xiabiao].Contains("|"))
                        {
                            // The exchange names are resolved with ComparisonWake_Name, not the
                            // ComparisonInOut_Name used on tab 1.
                            rr["ReceiveNameExchange"] = CommMethod.ComparisonWake_Name(shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('|'), shuzustring[xiabiao].LastIndexOf('|') - shuzustring[xiabiao].IndexOf('|')).Replace("|", ""));
                        }
                        if (shuzustring[xiabiao].Contains("‖"))
                        {
                            rr["parameterExchange"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('‖'), shuzustring[xiabiao].LastIndexOf('‖') - shuzustring[xiabiao].IndexOf('‖')).Replace("‖", "");
                        }
                        if (shuzustring[xiabiao].Contains('('))
                        {
                            rr["BitWideExchange"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('('), shuzustring[xiabiao].IndexOf(')') - shuzustring[xiabiao].IndexOf('(')).Replace("(", "");
                            if (shuzustring[xiabiao].Contains("[("))
                            {
                                rr["FillModeExchange"] = "前补位";
                            }
                            else
                            {
                                rr["FillModeExchange"] = "后补位";
                            }
                        }
                        else if (shuzustring[xiabiao].Contains('<'))
                        {
                            rr["BitWideExchange"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('<'), shuzustring[xiabiao].IndexOf('>') - shuzustring[xiabiao].IndexOf('<')).Replace("<", "");
                            rr["FillModeExchange"] = "不补位";
                        }
                        else
                        {
                            rr["FillModeExchange"] = "不补位";
                        }
                    }
                    dt.Rows.Add(rr);
                }
                dgvExchange.DataSource = dt;
                // The parts after ';' set cbExchange and txtExchange in the same way as on tab 1.
                string[] insmallstringshuzu = ExchangeHousesParameter.Split(';');
                if (insmallstringshuzu.Length >= 3)
                {
                    if (insmallstringshuzu[1] == "true")
                    {
                        cbExchange.Checked = true;
                    }
                    else
                    {
                        cbExchange.Checked = false;
                    }
                    txtExchange.Text = insmallstringshuzu[2];
                    // Removes ";flag;text" so the selection test sees the last item's own closing
                    // "T]".
                    shuzustring = ExchangeHousesParameter.Replace(String.Format(";{0};{1}", insmallstringshuzu[1], insmallstringshuzu[2]), "").Split(',');
                }

                // Row images are set at the two ends of the exchange grid, as on the other grids.
                dgvExchange.Rows[dgvExchange.Rows.Count - 1].Cells[7].Value = DownGrayImg;
                dgvExchange.Rows[0].Cells[6].Value = UpGrayImg;

                //参数保护不可修改
                if (shuzustring.Length == dgvExchange.Rows.Count)
                {
                    for (int isedit = 0; isedit < shuzustring.Length; isedit++)
                    {
                        // The same second-to-last-character test marks each row selected or not.
                        string isSelect = shuzustring[isedit].Substring(shuzustring[isedit].Length - 2, 1);
                        if (isSelect.Contains("T"))
                        {
                            dgvExchange.Rows[isedit].Cells[0].Value = "true";
                        }
                        else
                        {
                            dgvExchange.Rows[isedit].Cells[0].Value = "false";
                        }
                        // Only rows whose name contains "房间号码" get a locked fourth cell on this
                        // tab.
                        if (dgvExchange.Rows[isedit].Cells[2].Value.ToString().Contains("房间号码"))
                        {
                            dgvExchange.Rows[isedit].Cells[3].ReadOnly = true;
                        }
                    }
                }
            }
            else if (tabControl1.SelectedIndex == 3)
            {
                // Tab 3 fills two wake-up layout grids, dgvWakeIn and dgvWakeOut, from separate
                // stored strings.
                saveType = "叫醒";
                DataTable dt = new DataTable();
                dt.Columns.Add("numInOut");
                dt.Columns.Add("ReceiveNameInOut");
                dt.Columns.Add("parameterInOut");
                dt.Columns.Add("BitWideInOut");
                dt.Columns.Add("FillModeInOut");
                string WineTubeWakeParameter = "";

                DataTable dt2 = new DataTable();
                dt2.Columns.Add("numGrade");
                dt2.Columns.Add("ReceiveNameGrade");
                dt2.Columns.Add("parameterGrade");
                dt2.Columns.Add("BitWideGrade");
                dt2.Columns.Add("FillModeGrade");
                string MiddleWareParameter = "";

                // The tables are rebuilt here with the same columns, and these new tables are the
                // ones that get bound.
                dgvWakeIn.AutoGenerateColumns = false;
                dt = new DataTable();
                dt.Columns.Add("numInOut");
                dt.Columns.Add("ReceiveNameInOut");
                dt.Columns.Add("parameterInOut");
                dt.Columns.Add("BitWideInOut");
                dt.Columns.Add("FillModeInOut");
                WineTubeWakeParameter = "";

                if (string.IsNullOrEmpty(outputintegration.WineTubeWakeParameter))
                {
                    // Default wake-in layout: seven items, where every item except the one
                    // containing TDHM ends in 'T', then flag false and trailing text MOK. Two
                    // items carry date and time patterns as their parameter text.
                    WineTubeWakeParameter = String.Format("[|GNM|‖M‖(2)T],[|SQ|‖‖(2)T],[|FJHM|‖‖(5)T],[|TDHM|‖‖(5)]," +
                        "[|JXRQ|‖yyyy-MM-dd‖(11)T],[|JXSJ|‖HH:mm‖(6)T],[|CFCS|‖‖(2)T];false;MOK", CommMethod.ComparisonWake("功能码"),
                        CommMethod.ComparisonWake("设置/取消"), CommMethod.ComparisonWake("房间号码"), CommMethod.ComparisonWake("叫醒日期"), CommMethod.ComparisonWake("叫醒时间"), CommMethod.ComparisonWake("重复次数"));
                }
                else
                {
                    WineTubeWakeParameter = outputintegration.WineTubeWakeParameter;
                }

                // Each wake-in item is cut into name, parameter, width and padding exactly as on
                // tab 1.
                string[] shuzustring = WineTubeWakeParameter.Split(',');
                for (int xiabiao = 0; xiabiao < shuzustring.Length; xiabiao++)
                {
                    var rr = dt.NewRow();
                    rr["numInOut"] = xiabiao + 1;
                    if (shuzustring[xiabiao].Contains('['))
                    {
                        if (shuzustring[xiabiao].Contains("|"))
                        {
                            rr["ReceiveNameInOut"] = CommMethod.ComparisonWake_Name(shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('|'), shuzustring[xiabiao].LastIndexOf('|') - shuzustring[xiabiao].IndexOf('|')).Replace("|", ""));
                        }
                        if (shuzustring[xiabiao].Contains("‖"))
                        {
                            // For "[|JXRQ|‖yyyy-MM-dd‖(11)T]" the parameter becomes "yyyy-MM-dd"
                            // and the width "11".
                            rr["parameterInOut"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('‖'), shuzustring[xiabiao].LastIndexOf('‖') - shuzustring[xiabiao].IndexOf('‖')).Replace("‖", "");
                        }
                        if (shuzustring[xiabiao].Contains('('))
                        {
                            rr["BitWideInOut"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('('), shuzustring[xiabiao].IndexOf(')') - shuzustring[xiabiao].IndexOf('(')).Replace("(", "");
                            if (shuzustring[xiabiao].Contains("[("))
                            {
                                rr["FillModeInOut"] = "前补位";
                            }
                            else
                            {
                                rr["FillModeInOut"] = "后补位";
                            }
                        }
                        else if (shuzustring[xiabiao].Contains('<'))
                        {
                            rr["BitWideInOut"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('<'), shuzustring[xiabiao].IndexOf('>') - shuzustring[xiabiao].IndexOf('<')).Replace("<", "");
                            rr["FillModeInOut"] = "不补位";
                        }
                        else
                        {
                            rr["FillModeInOut"] = "不补位";
                        }
                    }
                    dt.Rows.Add(rr);
                }
                dgvWakeIn.DataSource = dt;

                // The flag and trailing text for the wake-in layout go to cbWakeIn and txtWakeIn.
                string[] insmallstringshuzu = WineTubeWakeParameter.Split(';');
                if (insmallstringshuzu.Length >= 3)
                {
                    if (insmallstringshuzu[1] == "true")
                    {
                        cbWakeIn.Checked = true;
                    }
                    else
                    {
                        cbWakeIn.Checked = false;
                    }
                    txtWakeIn.Text = insmallstringshuzu[2];
                    // Strips ";false;MOK" (or the stored tail) so the last item ends in "]" again
                    // before the selection test.
                    shuzustring = WineTubeWakeParameter.Replace(String.Format(";{0};{1}", insmallstringshuzu[1], insmallstringshuzu[2]), "").Split(',');
                }

                dgvWakeIn.Rows[dgvWakeIn.Rows.Count - 1].Cells[7].Value = DownGrayImg;
                dgvWakeIn.Rows[0].Cells[6].Value = UpGrayImg;

                //参数保护不可修改
                if (shuzustring.Length == dgvWakeIn.Rows.Count)
                {
                    for (int isedit = 0; isedit < shuzustring.Length; isedit++)
                    {
                        string isSelect = shuzustring[isedit].Substring(shuzustring[isedit].Length - 2, 1);
                        if (isSelect.Contains("T"))
                        {
                            dgvWakeIn.Rows[isedit].Cells[0].Value = "true";
                        }
                        else
                        {
                            dgvWakeIn.Rows[isedit].Cells[0].Value = "false";
                        }
                        // Rows with these three labels get a locked fourth cell in the wake-in
                        // grid.
                        if (dgvWakeIn.Rows[isedit].Cells[2].Value.ToString().Contains("房间号码") || dgvWakeIn.Rows[isedit].Cells[2].Value.ToString().Contains("重复次数") ||
                            dgvWakeIn.Rows[isedit].Cells[2].Value.ToString().Contains("团队号码"))
                        {
                            dgvWakeIn.Rows[isedit].Cells[3].ReadOnly = true;
                        }
                    }
                }

                // The wake-out grid repeats the steps with its own table and its default trailing
                // text NOK.
                dgvWakeOut.AutoGenerateColumns = false;
                dt2 = new DataTable();
                dt2.Columns.Add("numGrade");
                dt2.Columns.Add("ReceiveNameGrade");
                dt2.Columns.Add("parameterGrade");
                dt2.Columns.Add("BitWideGrade");
                dt2.Columns.Add("FillModeGrade");
                MiddleWareParameter = "";

                if (string.IsNullOrEmpty(outputintegration.MiddleWareParameter))
                {
                    // Default wake-out layout: five selected items, two of them with date and time
                    // pattern parameters.
                    MiddleWareParameter = String.Format("[|GNM|‖N‖(2)T],[|FJHM|‖‖(5)T],[|JXRQ|‖yyyy-MM-dd‖(11)T],[|JXSJ|‖HH:mm‖(6)T],[|JXJG|‖‖(5)T];false;NOK"
                        , CommMethod.ComparisonWake("功能码"), CommMethod.ComparisonWake("房间号码"), CommMethod.ComparisonWake("叫醒日期"), CommMethod.ComparisonWake("叫醒时间"), CommMethod.ComparisonWake("叫醒结果"));
                }
                else
                {
                    MiddleWareParameter = outputintegration.MiddleWareParameter;
                }

                // shuzustring now holds the wake-out items, replacing the wake-in items parsed
                // above.
                shuzustring = MiddleWareParameter.Split(',');
                for (int xiabiao = 0; xiabiao < shuzustring.Length; xiabiao++)
                {
                    var rr = dt2.NewRow();
                    rr["numGrade"] = xiabiao + 1;
                    if (shuzustring[xiabiao].Contains('['))
                    {
                        if (shuzustring[xiabiao].Contains("|"))
                        {
                            rr["ReceiveNameGrade"] = CommMethod.ComparisonWake_Name(shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('|'), shuzustring[xiabiao].LastIndexOf('|') - shuzustring[xiabiao].IndexOf('|')).Replace("|", ""));
                        }

                        if (shuzustring[xiabiao].Contains("‖"))
                        {
                            rr["parameterGrade"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('‖'), shuzustring[xiabiao].LastIndexOf('‖') - shuzustring[xiabiao].IndexOf('‖')).Replace("‖", "");
                        }
                        if (shuzustring[xiabiao].Contains('('))
                        {
                            rr["BitWideGrade"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('('), shuzustring[xiabiao].IndexOf(')') - shuzustring[xiabiao].IndexOf('(')).Replace("(", "");
                            if (shuzustring[xiabiao].Contains("[("))
                            {
                                rr["FillModeGrade"] = "前补位";
                            }
                            else
                            {
                                rr["FillModeGrade"] = "后补位";
                            }
                        }
                        else if (shuzustring[xiabiao].Contains('<'))
                        {
                            rr["BitWideGrade"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('<'), shuzustring[xiabiao].IndexOf('>') - shuzustring[xiabiao].IndexOf('<')).Replace("<", "");
                            rr["FillModeGrade"] = "不补位";
                        }
                        else
                        {
                            rr["FillModeGrade"] = "不补位";
                        }
                    }
                    dt2.Rows.Add(rr);
                }
                dgvWakeOut.DataSource = dt2;

                // Sets cbWakeOut and txtWakeOut from the flag and trailing-text parts.
                string[] insmallstringshuzu2 = MiddleWareParameter.Split(';');
                if (insmallstringshuzu2.Length >= 3)
                {
                    if (insmallstringshuzu2[1] == "true")
                    {
                        cbWakeOut.Checked = true;
                    }
                    else
                    {
                        cbWakeOut.Checked = false;
                    }
                    txtWakeOut.Text = insmallstringshuzu2[2];
                    // Removes the tail so the last item's own flag character can be read.
                    shuzustring = MiddleWareParameter.Replace(String.Format(";{0};{1}", insmallstringshuzu2[1], insmallstringshuzu2[2]), "").Split(',');
                }

                dgvWakeOut.Rows[dgvWakeOut.Rows.Count - 1].Cells[7].Value = DownGrayImg;
                dgvWakeOut.Rows[0].Cells[6].Value = UpGrayImg;

                //参数保护不可修改
                if (shuzustring.Length == dgvWakeOut.Rows.Count)
                {
                    for (int isedit = 0; isedit < shuzustring.Length; isedit++)
                    {
                        string isSelect = shuzustring[isedit].Substring(shuzustring[isedit].Length - 2, 1);
                        if (isSelect.Contains("T"))
                        {
                            dgvWakeOut.Rows[isedit].Cells[0].Value = "true";
                        }
                        else
                        {
                            dgvWakeOut.Rows[isedit].Cells[0].Value = "false";
                        }
                        // In the wake-out grid, rows with these two labels get a locked fourth
                        // cell.
                        if (dgvWakeOut.Rows[isedit].Cells[2].Value.ToString().Contains("房间号码") || dgvWakeOut.Rows[isedit].Cells[2].Value.ToString().Contains("叫醒结果"))
                        {
                            dgvWakeOut.Rows[isedit].Cells[3].ReadOnly = true;
                        }
                    }
                }
                // EnableHandle is called on both wake grids only after their bindings and locks
                // are in place.
                EnableHandle(dgvWakeIn);
                EnableHandle(dgvWakeOut);
            }
            else if (tabControl1.SelectedIndex == 4)
            {
                // Tab 4 fills a room-state grid (dgvFT), a minibar grid (dgvFTMNB) and a
                // room-state code table.
                saveType = "房态迷你吧";
                DataTable dt = new DataTable();
                dt.Columns.Add("numInOut");
                dt.Columns.Add("ReceiveNameInOut");
                dt.Columns.Add("parameterInOut");
                dt.Columns.Add("BitWideInOut");
                dt.Columns.Add("FillModeInOut");
                string WineTubeWakeParameter = "";

                DataTable dt2 = new DataTable();
                dt2.Columns.Add("numGrade");
                dt2.Columns.Add("ReceiveNameGrade");
                dt2.Columns.Add("parameterGrade");
                dt2.Columns.Add("BitWideGrade");
                dt2.Columns.Add("FillModeGrade");
                string MiddleWareParameter = "";

                dgvFT.AutoGenerateColumns = false;
                dt = new DataTable();
                dt.Columns.Add("numInOut");
                dt.Columns.Add("ReceiveNameInOut");
                dt.Columns.Add("parameterInOut");
                dt.Columns.Add("BitWideInOut");
                dt.Columns.Add("FillModeInOut");
                WineTubeWakeParameter = "";

                // The room-state layout is read from MiddleRoomStateParameter, although the local
                // variable reuses the wake-up name.
                if (string.IsNullOrEmpty(outputintegration.MiddleRoomStateParameter))
                {
                    // Default room-state layout: four selected items, flag false and trailing text
                    // HOK.
                    WineTubeWakeParameter = String.Format("[|GNM|‖H‖(2)T],[|FJHM|‖‖(5)T],[|FJZT|‖‖(9)T],[|YGBH|‖‖(6)T];false;HOK", CommMethod.ComparisonWake("功能码"),
                        CommMethod.ComparisonWake("房间号码"), CommMethod.ComparisonWake("房间状态"), CommMethod.ComparisonWake("员工编号"));
                }
                else
                {
                    WineTubeWakeParameter = outputintegration.MiddleRoomStateParameter;
                }

                // Each room-state item is parsed into the same columns as on the earlier tabs.
                string[] shuzustring = WineTubeWakeParameter.Split(',');
                for (int xiabiao = 0; xiabiao < shuzustring.Length; xiabiao++)
                {
                    var rr = dt.NewRow();
                    rr["numInOut"] = xiabiao + 1;
                    if (shuzustring[xiabiao].Contains('['))
                    {
                        if (shuzustring[xiabiao].Contains("|"))
                        {
                            rr["ReceiveNameInOut"] = CommMethod.ComparisonWake_Name(shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('|'), shuzustring[xiabiao].LastIndexOf('|') - shuzustring[xiabiao].IndexOf('|')).Replace("|", ""));
                        }
                        if (shuzustring[xiabiao].Contains("‖"))
                        {
                            rr["parameterInOut"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('‖'), shuzustring[xiabiao].LastIndexOf('‖') - shuzustring[xiabiao].IndexOf('‖')).Replace("‖", "");
                        }
                        if (shuzustring[xiabiao].Contains('('))
                        {
                            rr["BitWideInOut"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('('), shuzustring[xiabiao].IndexOf(')') - shuzustring[xiabiao].IndexOf('(')).Replace("(", "");
                            if (shuzustring[xiabiao].Contains("[("))
                            {
                                rr["FillModeInOut"] = "前补位";
                            }
                            else
                            {
                                rr["FillModeInOut"] = "后补位";
                            }
                        }
                        else if (shuzustring[xiabiao].Contains('<'))
                        {
                            rr["BitWideInOut"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('<'), shuzustring[xiabiao].IndexOf('>') - shuzustring[xiabiao].IndexOf('<')).Replace("<", "");
                            rr["FillModeInOut"] = "不补位";
                        }
                        else
                        {
                            rr["FillModeInOut"] = "不补位";
                        }
                    }
                    dt.Rows.Add(rr);
                }
                // Bound before the images and flags are written, which need the rows to exist.
                dgvFT.DataSource = dt;

                string[] insmallstringshuzu = WineTubeWakeParameter.Split(';');
                if (insmallstringshuzu.Length >= 3)
                {
                    if (insmallstringshuzu[1] == "true")
                    {
                        cbFT.Checked = true;
                    }
                    else
                    {
                        cbFT.Checked = false;
                    }
                    txtFT.Text = insmallstringshuzu[2];
                    // Strips ";flag;text" from the room-state layout before the selection test.
                    shuzustring = WineTubeWakeParameter.Replace(String.Format(";{0};{1}", insmallstringshuzu[1], insmallstringshuzu[2]), "").Split(',');
                }

                dgvFT.Rows[dgvFT.Rows.Count - 1].Cells[7].Value = DownGrayImg;
                dgvFT.Rows[0].Cells[6].Value = UpGrayImg;

                //参数保护不可修改
                if (shuzustring.Length == dgvFT.Rows.Count)
                {
                    for (int isedit = 0; isedit < shuzustring.Length; isedit++)
                    {
                        string isSelect = shuzustring[isedit].Substring(shuzustring[isedit].Length - 2, 1);
                        if (isSelect.Contains("T"))
                        {
                            dgvFT.Rows[isedit].Cells[0].Value = "true";
                        }
                        else
                        {
                            dgvFT.Rows[isedit].Cells[0].Value = "false";
                        }
                        // The lock rule is inverted on this tab: every row whose name does not
                        // contain "功能码" gets a read-only fourth cell, so only that row's value
                        // stays editable.
                        if (!dgvFT.Rows[isedit].Cells[2].Value.ToString().Contains("功能码"))
                        {
                            dgvFT.Rows[isedit].Cells[3].ReadOnly = true;
                        }
                    }
                }

                dgvFTMNB.AutoGenerateColumns = false;
                dt2 = new DataTable();
                dt2.Columns.Add("numGrade");
                dt2.Columns.Add("ReceiveNameGrade");
                dt2.Columns.Add("parameterGrade");
                dt2.Columns.Add("BitWideGrade");
                dt2.Columns.Add("FillModeGrade");
                MiddleWareParameter = "";

                // The minibar layout comes from MiddleMNBParameter and falls back to a five-item
                // default with trailing text BOK.
                if (string.IsNullOrEmpty(outputintegration.MiddleMNBParameter))
                {
                    MiddleWareParameter = String.Format("[|GNM|‖B‖(2)T],[|FJHM|‖‖(5)T],[|SPBH|‖‖(5)T],[|SPSL|‖‖(5)T],[|YGBH|‖‖(6)T];false;BOK"
                        , CommMethod.ComparisonWake("功能码"), CommMethod.ComparisonWake("房间号码"), CommMethod.ComparisonWake("商品编号"), CommMethod.ComparisonWake("商品数量"), CommMethod.ComparisonWake("员工编号"));
                }
                else
                {
                    MiddleWareParameter = outputintegration.MiddleMNBParameter;
                }

                // shuzustring is reused for the minibar items.
                shuzustring = MiddleWareParameter.Split(',');
                for (int xiabiao = 0; xiabiao < shuzustring.Length; xiabiao++)
                {
                    var rr = dt2.NewRow();
                    rr["numGrade"] = xiabiao + 1;
                    if (shuzustring[xiabiao].Contains('['))
                    {
                        if (shuzustring[xiabiao].Contains("|"))
                        {
                            rr["ReceiveNameGrade"] = CommMethod.ComparisonWake_Name(shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('|'), shuzustring[xiabiao].LastIndexOf('|') - shuzustring[xiabiao].IndexOf('|')).Replace("|", ""));
                        }

                        if (shuzustring[xiabiao].Contains("‖"))
                        {
                            rr["parameterGrade"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('‖'), shuzustring[xiabiao].LastIndexOf('‖') - shuzustring[xiabiao].IndexOf('‖')).Replace("‖", "");
                        }
                        if (shuzustring[xiabiao].Contains('('))
                        {
                            rr["BitWideGrade"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('('), shuzustring[xiabiao].IndexOf(')') - shuzustring[xiabiao].IndexOf('(')).Replace("(", "");
                            if (shuzustring[xiabiao].Contains("[("))
                            {
                                rr["FillModeGrade"] = "前补位";
                            }
                            else
                            {
                                rr["FillModeGrade"] = "后补位";
                            }
                        }
                        else if (shuzustring[xiabiao].Contains('<'))
                        {
                            rr["BitWideGrade"] = shuzustring[xiabiao].Substring(shuzustring[xiabiao].IndexOf('<'), shuzustring[xiabiao].IndexOf('>') - shuzustring[xiabiao].IndexOf('<')).Replace("<", "");
                            rr["FillModeGrade"] = "不补位";
                        }
                        else
                        {
                            rr["FillModeGrade"] = "不补位";
                        }
                    }
                    dt2.Rows.Add(rr);
                }
                dgvFTMNB.DataSource = dt2;

                string[] insmallstringshuzu2 = MiddleWareParameter.Split(';');
                if (insmallstringshuzu2.Length >= 3)
                {
                    if (insmallstringshuzu2[1] == "true")
                    {
                        cbFTMNB.Checked = true;
                    }
                    else
                    {
                        cbFTMNB.Checked = false;
                    }
                    txtFTMNB.Text = insmallstringshuzu2[2];
                    // Strips the tail so the selection test reads each item's own flag character.
                    shuzustring = MiddleWareParameter.Replace(String.Format(";{0};{1}", insmallstringshuzu2[1], insmallstringshuzu2[2]), "").Split(',');
                }

                dgvFTMNB.Rows[dgvFTMNB.Rows.Count - 1].Cells[7].Value = DownGrayImg;
                dgvFTMNB.Rows[0].Cells[6].Value = UpGrayImg;

                //参数保护不可修改
                if (shuzustring.Length == dgvFTMNB.Rows.Count)
                {
                    for (int isedit = 0; isedit < shuzustring.Length; isedit++)
                    {
                        string isSelect = shuzustring[isedit].Substring(shuzustring[isedit].Length - 2, 1);
                        if (isSelect.Contains("T"))
                        {
                            dgvFTMNB.Rows[isedit].Cells[0].Value = "true";
                        }
                        else
                        {
                            dgvFTMNB.Rows[isedit].Cells[0].Value = "false";
                        }
                        // As in the room-state grid, only a row named with "功能码" keeps its fourth
                        // cell editable.
                        if (!dgvFTMNB.Rows[isedit].Cells[2].Value.ToString().Contains("功能码"))
                        {
                            dgvFTMNB.Rows[isedit].Cells[3].ReadOnly = true;
                        }
                    }
                }

                // Three-column table pairing each room-state name with a hotel-side code and a
                // PBX-side code.
                DataTable dt1 = new DataTable();
                dt1.Columns.Add("RoomStateName");
                dt1.Columns.Add("JGBMZ_M");
                dt1.Columns.Add("PBXBMZ");

                // The names and both code lists are read from three config keys, each holding
                // values separated by ';'.
                string RoomStateName = appConfigManager.GetModel("RoomStateName_Wineshop");
                string jgbmzstring3 = appConfigManager.GetModel("JGBMZ");
                string jgbmzstring4 = appConfigManager.GetModel("PBXBMZ");

                // The names list sets the row count, and the two code lists are indexed at the
                // same positions. For names "A;B" the codes for A come from position 0 of each
                // code list.
                if (!string.IsNullOrEmpty(RoomStateName))
                {
                    string[] shuzustring3 = RoomStateName.Split(';');
                    string[] shuzustring5 = jgbmzstring3.Split(';');
                    string[] shuzustring6 = jgbmzstring4.Split(';');

                    // One row per room-state name, in config order.
                    for (int xiabiao = 0; xiabiao < shuzustring3.Length; xiabiao++)
                    {
                        var rr = dt1.NewRow();
                        rr["RoomStateName"] = shuzustring3[xiabiao];
                        rr["JGBMZ_M"] = shuzustring5[xiabiao];
                        rr["PBXBMZ"] = shuzustring6[xiabiao];
                        dt1.Rows.Add(rr);
                    }
                }
                else
                {
                    // With no names configured the grid gets a single blank row, which gives the
                    // user a row to fill in.
                    var rr = dt1.NewRow();
                    rr["RoomStateName"] = "";
                    rr["JGBMZ_M"] = "";
                    rr["PBXBMZ"] = "";
                    dt1.Rows.Add(rr);
                }
                // Binding replaces whatever the room-state grid showed before.
                dgvRoomState.DataSource = dt1;

                // EnableHandle is called on the two layout grids last, as on the other tabs.
                EnableHandle(dgvFT);
                EnableHandle(dgvFTMNB);
            }
        }

    }
}
