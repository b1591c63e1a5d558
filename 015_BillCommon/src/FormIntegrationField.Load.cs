/*
 * Fills the integration settings form when it loads. It reads saved settings from appConfigManager
 * and CommMethod, and takes the first Outputintegration record. It then binds one grid per message
 * layout and sets the related check boxes, text boxes and radio buttons. Each layout is a
 * comma-separated field spec string, taken from the record or from a built-in default and parsed
 * into a DataTable. The spec's trailing ';flag;text' part drives a check box and a text box. The
 * record must be resolved first, because every later section reads its properties.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.DataModel;

namespace BillCommon
{
    public partial class FormIntegrationField : Form
    {
        /// <summary>
        /// Load handler that runs the sections strictly top to bottom. An exception in any section
        /// ends the handler, so every grid after that point stays unbound and its controls keep
        /// their designer values.
        /// </summary>
        private void FormIntegrationField_Load(object sender, EventArgs e)
        {

            #region 输出参数设置

            // The EqualBind and NumPrefix settings are shown exactly as stored; nothing here
            // parses or checks them.
            string equalBiind = appConfigManager.GetModel("EqualBind");
            cbEqualBind.Text = equalBiind;//格式：true;non;fix
            string numPrefix = appConfigManager.GetModel("NumPrefix");
            txtNumPrefix.Text = numPrefix;
            // ASCII is shown when no record exists; a saved record replaces it with its SendCoding
            // value.
            cbFileCoding.Text = "ASCII";
            // Only the first record in the returned list is used. With none, a new
            // Outputintegration is created so that later property reads have an object, and its
            // unset properties send each section to its default layout.
            var outputintegrations = outputintegrationManager.GetModelList("");
            outputintegration = outputintegrations.FirstOrDefault();
            if (outputintegration != null)
            { 
              cbFileCoding.Text = outputintegration.SendCoding;
            }
            else {
                outputintegration = new Outputintegration(); 
            }

            // Only the exact lowercase string "true" ticks the box; any other value, including
            // "True", leaves it unchecked.
            cbISINTERNAL.Checked = (CommMethod.GetConfigValue("ISINTERNAL") == "true");

            dgvFile.AutoGenerateColumns = false;//初始行不产生自动列
            // OutputMode "0" selects radioButton1 and "1" selects radioButton2. Any other value
            // leaves both radio buttons as the designer set them.
            if (CommMethod.GetConfigValue("OutputMode") == "0")
            {
                radioButton1.Checked = true;
            }
            else if (CommMethod.GetConfigValue("OutputMode") == "1")
            {
                radioButton2.Checked = true;
            }
            // An empty OutputString means there is no saved field layout, so the grid comes from
            // GetData. Otherwise GetEditData rebuilds the grid from the saved string.
            if (string.IsNullOrEmpty(outputintegration.OutputString))
            {
                dgvFile.DataSource = GetData();
                foreach (DataGridViewRow dgvr in dgvFile.Rows)
                {
                    if (dgvr.Cells[1].Value.ToString() != "主叫号码" || dgvr.Cells[1].Value.ToString() != "被叫号码")
                    {
                        dgvr.Cells[0].Value = true;
                    }
                }
            }
            else
            {
                // sArray keeps one entry per saved field, so its count can be compared with the
                // rebuilt grid before states are copied by position.
                string[] sArray = outputintegration.OutputString.Split(',');
                int i = 0;
                dgvFile.DataSource = GetEditData(outputintegration.OutputString);
                // States are copied only when the counts match, so rows and entries stay aligned.
                // An entry with a 'T' anywhere in it sets the row's first cell to the string
                // "true"; all other entries set it to "false".
                if (dgvFile.Rows.Count == sArray.Length)
                {
                    foreach (string item in sArray)
                    {
                        if (item.Contains("T"))
                        {
                            dgvFile.Rows[i].Cells[0].Value = "true";
                        }
                        else
                        {
                            dgvFile.Rows[i].Cells[0].Value = "false";
                        }
                        i++;
                    }
                }
                // The length is recomputed from the bound grid by GetDataGridViewStrLength, not
                // read from the record.
                txtLength.Text = GetDataGridViewStrLength(dgvFile).ToString();
                // The first character of the saved layout becomes the start character.
                // OutputString is non-empty in this branch, so Substring(0, 1) cannot fail.
                txtStartChar.Text = outputintegration.OutputString.Substring(0, 1);

                txtCompart.Text = outputintegration.Compart;
                // OutputType is matched by substring, so one value containing both 来电 and 内线 ticks
                // both cbIn and cbNEI. A check box is never unticked here.
                if (outputintegration.OutputType.Contains("来电"))
                {
                    cbIn.Checked = true;
                }
                if (outputintegration.OutputType.Contains("内线"))
                {
                    cbNEI.Checked = true;
                }
            }
            // Gray arrow images go into cell 5 of the last row and cell 4 of the first row. Both
            // lines index rows directly, so the grid needs at least one row at this point.
            dgvFile.Rows[dgvFile.Rows.Count - 1].Cells[5].Value = DownGrayImg;
            dgvFile.Rows[0].Cells[4].Value = UpGrayImg;


            //添加输出参数字段转换为编码
            if (string.IsNullOrEmpty(outputintegration.CallDirectionPar))
            {
                // Without a saved CallDirectionPar, both mapping grids come from GetData and are
                // switched to coding mode. CallTypePar is not read at all in this case.
                dgvCallType.DataSource = GetData("话务类型");
                dgvDirection.DataSource = GetData("通话方向");
                DealDataGridView(false, true, "通话方向");
                DealDataGridView(false, true, "话务类型");
            }
            else
            {
                // The saved mapping has the form 'names;codes', each half comma-separated in the
                // fixed order of spSystemname. For example, 'A,B,C;1,2,3' yields the rows 来电/A/1,
                // 去电/B/2 and 内线/C/3.
                DataTable dtCallDirection = new DataTable();
                dtCallDirection.Columns.Add("systemname");
                dtCallDirection.Columns.Add("chinese");
                dtCallDirection.Columns.Add("coding");
                string[] spCallDirection = new string[0];
                string[] spSystemname = { "来电", "去电", "内线" };
                string[] spChinese = new string[0];
                string[] spCoding = new string[0];
                spCallDirection = outputintegration.CallDirectionPar.Split(';');
                spSystemname = new string[] { "来电", "去电", "内线" };
                // Anything other than exactly one ';' leaves spChinese and spCoding empty. The
                // length check then fails, and the grid is bound to a table that has columns but
                // no rows.
                if (spCallDirection.Length == 2)
                {
                    spChinese = spCallDirection[0].Split(',');
                    spCoding = spCallDirection[1].Split(',');
                }
                int indexControlCallD = 0;
                // Both halves must hold exactly three items, one per fixed name. 'A,B;1,2,3'
                // therefore produces no rows rather than a partial table.
                if (spChinese.Length == spSystemname.Length && spCoding.Length == spSystemname.Length)
                {
                    foreach (var IN in spSystemname)
                    {
                        DataRow dr = dtCallDirection.NewRow();
                        dr["systemname"] = IN;
                        dr["chinese"] = spChinese[indexControlCallD];
                        dr["coding"] = spCoding[indexControlCallD];
                        indexControlCallD++;
                        dtCallDirection.Rows.Add(dr);
                    }
                }
                dgvDirection.DataSource = dtCallDirection;

                ///回到旧的样子
                if (outputintegration.CallDirectionMark == 0)
                {
                    // Mark 0 selects Chinese-text mode and mark 1 selects coding mode, each with
                    // the matching DealDataGridView flags. Any other mark leaves the radio buttons
                    // and the grid's mode untouched.
                    rbChinD.Checked = true;
                    DealDataGridView(true, false, "通话方向");
                }
                else if (outputintegration.CallDirectionMark == 1)
                {
                    rbCodingD.Checked = true;
                    DealDataGridView(false, true, "通话方向");
                }


                // Call types are parsed the same way, against ten fixed names. If CallTypePar does
                // not split into exactly two parts, spChinese and spCoding still hold the
                // call-direction arrays, and those are what the ten-item check then tests.
                DataTable dtCallType = new DataTable();
                dtCallType.Columns.Add("systemname");
                dtCallType.Columns.Add("chinese");
                dtCallType.Columns.Add("coding"); string[] spCallType = new string[0];
                spSystemname = new string[] { "市话", "国内长途", "港澳台长途", "国际长途", "IP长途", "本地声讯台", "本地拨号上网", "本地400/800", "其它", "内线" };
                spCallType = outputintegration.CallTypePar.Split(';');
                if (spCallType.Length == 2)
                {
                    spChinese = spCallType[0].Split(',');
                    spCoding = spCallType[1].Split(',');
                }
                indexControlCallD = 0;
                if (spChinese.Length == spSystemname.Length && spCoding.Length == spSystemname.Length)
                {
                    foreach (var IN in spSystemname)
                    {
                        DataRow dr = dtCallType.NewRow();
                        dr["systemname"] = IN;
                        dr["chinese"] = spChinese[indexControlCallD];
                        dr["coding"] = spCoding[indexControlCallD];
                        indexControlCallD++;
                        dtCallType.Rows.Add(dr);
                    }
                }
                // The same mark rule as for call direction follows, using CallTypeMark,
                // rbChin/rbCoding and the 话务类型 grid.
                dgvCallType.DataSource = dtCallType;
                ///回到旧的样子
                if (outputintegration.CallTypeMark == 0)
                {
                    rbChin.Checked = true;
                    DealDataGridView(true, false, "话务类型");
                }
                else if (outputintegration.CallTypeMark == 1)
                {
                    rbCoding.Checked = true;
                    DealDataGridView(false, true, "话务类型");
                }
            }


            //进出房参数
            DataTable dtInOut = new DataTable();
            // With AutoGenerateColumns off, only designer columns whose data property matches one
            // of these five names show table values. The grid also carries a check cell at index 0
            // and image cells at 6 and 7.
            dtInOut.Columns.Add("numInOut");
            dtInOut.Columns.Add("ReceiveNameInOut");
            dtInOut.Columns.Add("parameterInOut");
            dtInOut.Columns.Add("BitWideInOut");
            dtInOut.Columns.Add("FillModeInOut");
            string inoutmodel = "";
            dgvInOut.AutoGenerateColumns = false;//初始行不产生自动列
            if (string.IsNullOrEmpty(outputintegration.InOutParameter))
            {
                // Default check-in/out layout. Each entry is '[|code|‖parameter‖(width)]',
                // optionally with T before the closing bracket to mark the field selected. The
                // whole string ends with ';flag;text', here false and COK.
                inoutmodel = "[|GNM|‖C‖(2)T],[|RT|‖‖(2)T],[|FJHM|‖‖(5)T],[|FJDJ|‖‖(3)T],[|KRXM|‖‖(20)],[|YY|‖‖(3)],[|TDHM|‖‖(5)];false;COK";
            }
            else
            {
                inoutmodel = outputintegration.InOutParameter;
            }

            // Splitting on ',' first leaves the ';false;COK' suffix attached to the last entry.
            // The parser finds its markers with IndexOf and LastIndexOf, so that entry still
            // parses, and the suffix is stripped further down.
            var arrayinoutmodel = inoutmodel.Split(',');

            for (int i = 0; i < arrayinoutmodel.Length; i++)
            {
                DataRow dr1 = dtInOut.NewRow();
                dr1["numInOut"] = i + 1;
                // An entry without '[' still gets a row, but only its number is filled.
                if (arrayinoutmodel[i].Contains("["))
                {
                    if (arrayinoutmodel[i].Contains("|"))
                    {
                        // For '[|FJHM|‖‖(5)T]', IndexOf('|') is 1 and LastIndexOf('|') is 6.
                        // Substring(1, 5) gives '|FJHM', the Replace leaves 'FJHM', and that code
                        // is passed to ComparisonInOut_Name.
                        dr1["ReceiveNameInOut"] = CommMethod.ComparisonInOut_Name(arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('|'), arrayinoutmodel[i].LastIndexOf('|') - arrayinoutmodel[i].IndexOf('|')).Replace("|", ""));
                    }
                    if (arrayinoutmodel[i].Contains("‖"))
                    {
                        // The parameter is the text between the first and last '‖'.
                        // '[|GNM|‖C‖(2)T]' yields 'C', and an adjacent '‖‖' yields an empty
                        // string.
                        dr1["parameterInOut"] = arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('‖'), arrayinoutmodel[i].LastIndexOf('‖') - arrayinoutmodel[i].IndexOf('‖')).Replace("‖", "");
                    }
                    if (arrayinoutmodel[i].Contains("("))
                    {
                        // The width is the text between the first '(' and the first ')', so '(5)'
                        // gives '5'. An entry containing '[(' is marked 前补位 (front padding); any
                        // other parenthesised width is marked 后补位 (back padding).
                        dr1["BitWideInOut"] = arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('('), arrayinoutmodel[i].IndexOf(')') - arrayinoutmodel[i].IndexOf('(')).Replace("(", "");
                        if (arrayinoutmodel[i].Contains("[("))
                        {
                            dr1["FillModeInOut"] = "前补位";
                        }
                        else
                        {
                            dr1["FillModeInOut"] = "后补位";
                        }
                    }
                    else if (arrayinoutmodel[i].Contains("<"))
                    {
                        // A width in angle brackets, such as '<5>', gives '5' with 不补位 (no
                        // padding). An entry with neither bracket form also gets 不补位 and no width.
                        dr1["BitWideInOut"] = arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('<'), arrayinoutmodel[i].IndexOf('>') - arrayinoutmodel[i].IndexOf('<')).Replace("<", "");
                        dr1["FillModeInOut"] = "不补位";
                    }
                    else
                    {
                        dr1["FillModeInOut"] = "不补位";
                    }
                }
                dtInOut.Rows.Add(dr1);
            }
            dgvInOut.DataSource = dtInOut;
            // Splitting the whole spec on ';' yields the entries, the flag and the trailing text.
            // With fewer than three parts, the check box, the text box and the entry list are left
            // as they were.
            var numInOut = inoutmodel.Split(';');
            if (numInOut.Length >= 3)
            {
                if (numInOut[1] == "true")
                {
                    cbInOut.Checked = true;
                }
                else
                {
                    cbInOut.Checked = false;
                }
                txtInOut.Text = numInOut[2];
                // The flag and text just read are removed with their separators, and the result is
                // split again. Every entry then ends in ']', for example '[|TDHM|‖‖(5)]' instead
                // of '[|TDHM|‖‖(5)];false;COK'.
                arrayinoutmodel = inoutmodel.Replace(";" + numInOut[1] + ";" + numInOut[2], "").Split(',');
            }
            // These grids keep the up image in cell 6 and the down image in cell 7. Split always
            // returns at least one element, so the table has at least one row.
            dgvInOut.Rows[dgvInOut.Rows.Count - 1].Cells[7].Value = DownGrayImg;
            dgvInOut.Rows[0].Cells[6].Value = UpGrayImg;
            // Per-row state is applied only when the cleaned entry count equals the row count,
            // which keeps entries and rows aligned by index.
            if (arrayinoutmodel.Length == dgvInOut.Rows.Count)
            {
                for (int i = 0; i < arrayinoutmodel.Length; i++)
                {
                    // The second-to-last character is the selection mark. '[|GNM|‖C‖(2)T]' gives
                    // 'T' and the row becomes "true"; '[|KRXM|‖‖(20)]' gives ')' and the row
                    // becomes "false". Substring needs each entry to be at least two characters
                    // long.
                    string ret = arrayinoutmodel[i].Substring(arrayinoutmodel[i].Length - 2, 1);
                    if (ret.Contains("T"))
                    {
                        dgvInOut.Rows[i].Cells[0].Value = "true";
                    }
                    else
                    {
                        dgvInOut.Rows[i].Cells[0].Value = "false";
                    }

                    // A row whose third cell text contains one of these five names gets its fourth
                    // cell made read-only. The match is by substring, so longer names that contain
                    // them are locked too.
                    if (dgvInOut.Rows[i].Cells[2].Value.ToString().Contains("房间号码") || dgvInOut.Rows[i].Cells[2].Value.ToString().Contains("分机等级") || dgvInOut.Rows[i].Cells[2].Value.ToString().Contains("客人姓名") || dgvInOut.Rows[i].Cells[2].Value.ToString().Contains("语言") || dgvInOut.Rows[i].Cells[2].Value.ToString().Contains("团队号码"))
                    {
                        dgvInOut.Rows[i].Cells[3].ReadOnly = true;
                    }
                }
            }


            //分机等级参数
            DataTable dtGrade = new DataTable();
            dtGrade.Columns.Add("numGrade");
            dtGrade.Columns.Add("ReceiveNameGrade");
            dtGrade.Columns.Add("parameterGrade");
            dtGrade.Columns.Add("BitWideGrade");
            dtGrade.Columns.Add("FillModeGrade");
            string grademodel = "";
            dgvGrade.AutoGenerateColumns = false;//初始行不产生自动列
            // The extension-grade default has three selected fields with code G and ends with
            // ';false;GOK'. Parsing below mirrors the check-in/out section but writes the *Grade
            // columns.
            if (string.IsNullOrEmpty(outputintegration.ExtensionGradeParameter))
            {
                grademodel = string.Format("[|GNM|‖G‖(2)T],[|FJHM|‖‖(5)T],[|FJDJ|‖‖(3)T];false;GOK",
                    CommMethod.ComparisonInOut("功能码"),
                    CommMethod.ComparisonInOut("房间号码"),
                    CommMethod.ComparisonInOut("分机等级"));
            }
            else
            {
                grademodel = outputintegration.ExtensionGradeParameter;
            }
            // As above, the last entry still carries the ';flag;text' suffix until it is stripped
            // after binding.
            var arraygrademodel = grademodel.Split(',');

            for (int i = 0; i < arraygrademodel.Length; i++)
            {

                DataRow dr1 = dtGrade.NewRow();
                dr1["numGrade"] = i + 1;
                if (arraygrademodel[i].Contains("["))
                {
                    if (arraygrademodel[i].Contains("|"))
                    {
                        dr1["ReceiveNameGrade"] = CommMethod.ComparisonInOut_Name(arraygrademodel[i].Substring(arraygrademodel[i].IndexOf('|'), arraygrademodel[i].LastIndexOf('|') - arraygrademodel[i].IndexOf('|')).Replace("|", ""));
                    }
                    if (arraygrademodel[i].Contains("‖"))
                    {
                        dr1["parameterGrade"] = arraygrademodel[i].Substring(arraygrademodel[i].IndexOf('‖'), arraygrademodel[i].LastIndexOf('‖') - arraygrademodel[i].IndexOf('‖')).Replace("‖", "");
                    }
                    if (arraygrademodel[i].Contains("("))
                    {
                        dr1["BitWideGrade"] = arraygrademodel[i].Substring(arraygrademodel[i].IndexOf('('), arraygrademodel[i].IndexOf(')') - arraygrademodel[i].IndexOf('(')).Replace("(", "");
                        if (arraygrademodel[i].Contains("[("))
                        {
                            dr1["FillModeGrade"] = "前补位";
                        }
                        else
                        {
                            dr1["FillModeGrade"] = "后补位";
                        }
                    }
                    else if (arraygrademodel[i].Contains("<"))
                    {
                        dr1["BitWideGrade"] = arraygrademodel[i].Substring(arraygrademodel[i].IndexOf('<'), arraygrademodel[i].IndexOf('>') - arraygrademodel[i].IndexOf('<')).Replace("<", "");
                        dr1["FillModeGrade"] = "不补位";
                    }
                    else
                    {
                        dr1["FillModeGrade"] = "不补位";
                    }
                }
                dtGrade.Rows.Add(dr1);
            }
            dgvGrade.DataSource = dtGrade;
            var numGrade = grademodel.Split(';');
            // cbGrade is ticked only by the exact string "true", and txtGrade shows the trailing
            // text, for example GOK.
            if (numGrade.Length >= 3)
            {
                if (numGrade[1] == "true")
                {
                    cbGrade.Checked = true;
                }
                else
                {
                    cbGrade.Checked = false;
                }
                txtGrade.Text = numGrade[2];
                arraygrademodel = grademodel.Replace(";" + numGrade[1] + ";" + numGrade[2], "").Split(',');
            }
            dgvGrade.Rows[dgvGrade.Rows.Count - 1].Cells[7].Value = DownGrayImg;
            dgvGrade.Rows[0].Cells[6].Value = UpGrayImg;
            if (arraygrademodel.Length == dgvGrade.Rows.Count)
            {
                for (int i = 0; i < arraygrademodel.Length; i++)
                {
                    // The same second-to-last-character rule decides each row's selection, and the
                    // entries must be at least two characters long.
                    string ret = arraygrademodel[i].Substring(arraygrademodel[i].Length - 2, 1);
                    if (ret.Contains("T"))
                    {
                        dgvGrade.Rows[i].Cells[0].Value = "true";
                    }
                    else
                    {
                        dgvGrade.Rows[i].Cells[0].Value = "false";
                    }

                    // Only rows naming 房间号码 or 分机等级 have their fourth cell locked; the other rows
                    // stay editable.
                    if (dgvGrade.Rows[i].Cells[2].Value.ToString().Contains("房间号码") || dgvGrade.Rows[i].Cells[2].Value.ToString().Contains("分机等级"))
                    {
                        dgvGrade.Rows[i].Cells[3].ReadOnly = true;
                    }
                }
            }

            //客人类型
            string wineServerInOut = appConfigManager.GetModel("酒管编码值");
            // When the 酒管编码值 setting is empty, six default codes are used and also saved through
            // appConfigManager.Add, so the next load finds them.
            if (string.IsNullOrEmpty(wineServerInOut))
            {
                wineServerInOut = "01,02,03,04,05,06";
                AppConfig appConfigM = new AppConfig()
                {
                    ItemKey = "酒管编码值",
                    ItemValue = wineServerInOut
                };
                string msg = "";
                appConfigManager.Add(appConfigM, out msg);
            }
            //进出房客人类型编码值赋值
            DataTable dtParameter = new DataTable();
            dtParameter.Columns.Add("Parameter");
            dtParameter.Columns.Add("JGBMZ");
            // Codes are paired with the six fixed labels by position. The default gives 国际长途→01
            // through 全部限制→06. Any other code count leaves the grid with no rows.
            var wsInOut = wineServerInOut.Split(',');
            var wsJxwEnum = new string[] { "国际长途", "国内长途", "市话", "内线", "限制外线呼入", "全部限制" };
            if (wsJxwEnum.Length == wsInOut.Length)
            {
                for (int i = 0; i < wsJxwEnum.Length; i++)
                {
                    DataRow dr1 = dtParameter.NewRow();
                    dr1["Parameter"] = wsJxwEnum[i];
                    dr1["JGBMZ"] = wsInOut[i];
                    dtParameter.Rows.Add(dr1);
                }
            }
            dgvParameter.DataSource = dtParameter;
            //语言编码值赋值
            DataTable dtParameterLanguage = new DataTable();
            dtParameterLanguage.Columns.Add("Parameter");
            dtParameterLanguage.Columns.Add("JGBMZ");
            // 语言编码值 has no default here. Exactly three comma-separated codes map in order to 中文,
            // 英文 and 日文; any other count gives an empty table.
            string Language = appConfigManager.GetModel("语言编码值");
            var LanguageInOut = Language.Split(',');
            var LanguageEnum = new string[] { "中文", "英文", "日文" };
            if (LanguageEnum.Length == LanguageInOut.Length)
            {
                for (int i = 0; i < LanguageEnum.Length; i++)
                {
                    DataRow dr1 = dtParameterLanguage.NewRow();
                    dr1["Parameter"] = LanguageEnum[i];
                    dr1["JGBMZ"] = LanguageInOut[i];
                    dtParameterLanguage.Rows.Add(dr1);
                }
            }
            dgvParameterLanguage.DataSource = dtParameterLanguage;

            //叫醒第三方来源参数
            dgvWakeIn.AutoGenerateColumns = false;//初始行不产生自动列
            // dtInOut and inoutmodel are reused for the wake-up source layout. A new DataTable is
            // created, so dgvInOut keeps the table it was bound to.
            dtInOut = new DataTable();
            dtInOut.Columns.Add("numInOut");
            dtInOut.Columns.Add("ReceiveNameInOut");
            dtInOut.Columns.Add("parameterInOut");
            dtInOut.Columns.Add("BitWideInOut");
            dtInOut.Columns.Add("FillModeInOut");
            inoutmodel = "";
            if (string.IsNullOrEmpty(outputintegration.WineTubeWakeParameter))
            {
                // The wake-up source default has seven fields with code M and text MOK. Its date
                // and time fields carry the format strings yyyy-MM-dd and HH:mm as their
                // parameters.
                inoutmodel = string.Format("[|GNM|‖M‖(2)T],[|SQ|‖‖(2)T],[|FJHM|‖‖(5)T],[|TDHM|‖‖(5)],[|JXRQ|‖yyyy-MM-dd‖(11)T],[|JXSJ|‖HH:mm‖(6)T],[|CFCS|‖‖(2)T];false;MOK",
                    CommMethod.ComparisonWake("功能码"), CommMethod.ComparisonWake("设置/取消"), CommMethod.ComparisonWake("房间号码"), CommMethod.ComparisonWake("叫醒日期"), CommMethod.ComparisonWake("叫醒时间"), CommMethod.ComparisonWake("重复次数"));
            }
            else
            {
                inoutmodel = outputintegration.WineTubeWakeParameter;
            }

            arrayinoutmodel = inoutmodel.Split(',');

            for (int i = 0; i < arrayinoutmodel.Length; i++)
            {
                DataRow dr1 = dtInOut.NewRow();
                dr1["numInOut"] = i + 1;
                if (arrayinoutmodel[i].Contains("["))
                {
                    if (arrayinoutmodel[i].Contains("|"))
                    {
                        // Wake-up, room-state, minibar and room-change layouts resolve codes
                        // through ComparisonWake_Name instead of ComparisonInOut_Name.
                        dr1["ReceiveNameInOut"] = CommMethod.ComparisonWake_Name(arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('|'), arrayinoutmodel[i].LastIndexOf('|') - arrayinoutmodel[i].IndexOf('|')).Replace("|", ""));
                    }
                    if (arrayinoutmodel[i].Contains("‖"))
                    {
                        // For '[|JXRQ|‖yyyy-MM-dd‖(11)T]', the text between the '‖' marks gives
                        // the parameter 'yyyy-MM-dd'.
                        dr1["parameterInOut"] = arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('‖'), arrayinoutmodel[i].LastIndexOf('‖') - arrayinoutmodel[i].IndexOf('‖')).Replace("‖", "");
                    }
                    if (arrayinoutmodel[i].Contains("("))
                    {
                        dr1["BitWideInOut"] = arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('('), arrayinoutmodel[i].IndexOf(')') - arrayinoutmodel[i].IndexOf('(')).Replace("(", "");
                        if (arrayinoutmodel[i].Contains("[("))
                        {
                            dr1["FillModeInOut"] = "前补位";
                        }
                        else
                        {
                            dr1["FillModeInOut"] = "后补位";
                        }
                    }
                    else if (arrayinoutmodel[i].Contains("<"))
                    {
                        dr1["BitWideInOut"] = arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('<'), arrayinoutmodel[i].IndexOf('>') - arrayinoutmodel[i].IndexOf('<')).Replace("<", "");
                        dr1["FillModeInOut"] = "不补位";
                    }
                    else
                    {
                        dr1["FillModeInOut"] = "不补位";
                    }
                }
                dtInOut.Rows.Add(dr1);
            }

            dgvWakeIn.DataSource = dtInOut;
            // The ';flag;text' tail sets cbWakeIn and txtWakeIn, then it is stripped from the
            // entry list.
            numInOut = inoutmodel.Split(';');
            if (numInOut.Length >= 3)
            {
                if (numInOut[1] == "true")
                {
                    cbWakeIn.Checked = true;
                }
                else
                {
                    cbWakeIn.Checked = false;
                }
                txtWakeIn.Text = numInOut[2];
                arrayinoutmodel = inoutmodel.Replace(";" + numInOut[1] + ";" + numInOut[2], "").Split(',');
            }
            dgvWakeIn.Rows[dgvWakeIn.Rows.Count - 1].Cells[7].Value = DownGrayImg;
            dgvWakeIn.Rows[0].Cells[6].Value = UpGrayImg;
            if (arrayinoutmodel.Length == dgvWakeIn.Rows.Count)
            {
                for (int i = 0; i < arrayinoutmodel.Length; i++)
                {
                    // Same selection rule as above: the character just before ']' must be 'T' for
                    // the row to read "true".
                    string ret = arrayinoutmodel[i].Substring(arrayinoutmodel[i].Length - 2, 1);
                    if (ret.Contains("T"))
                    {
                        dgvWakeIn.Rows[i].Cells[0].Value = "true";
                    }
                    else
                    {
                        dgvWakeIn.Rows[i].Cells[0].Value = "false";
                    }

                    // Rows naming 房间号码, 重复次数 or 团队号码 get their fourth cell locked.
                    if (dgvWakeIn.Rows[i].Cells[2].Value.ToString().Contains("房间号码") || dgvWakeIn.Rows[i].Cells[2].Value.ToString().Contains("重复次数") || dgvWakeIn.Rows[i].Cells[2].Value.ToString().Contains("团队号码"))
                    {
                        dgvWakeIn.Rows[i].Cells[3].ReadOnly = true;
                    }
                }
            }

            //叫醒话机运维回写参数
            dgvWakeOut.AutoGenerateColumns = false;//初始行不产生自动列
            // dtGrade and grademodel are reused for the wake-up write-back layout. Its default has
            // five selected fields with code N and text NOK.
            dtGrade = new DataTable();
            dtGrade.Columns.Add("numGrade");
            dtGrade.Columns.Add("ReceiveNameGrade");
            dtGrade.Columns.Add("parameterGrade");
            dtGrade.Columns.Add("BitWideGrade");
            dtGrade.Columns.Add("FillModeGrade");
            grademodel = "";
            if (string.IsNullOrEmpty(outputintegration.MiddleWareParameter))
            {
                grademodel = string.Format("[|GNM|‖N‖(2)T],[|FJHM|‖‖(5)T],[|JXRQ|‖yyyy-MM-dd‖(11)T],[|JXSJ|‖HH:mm‖(6)T],[|JXJG|‖‖(5)T];false;NOK",
                    CommMethod.ComparisonWake("功能码"),
                    CommMethod.ComparisonWake("房间号码"),
                    CommMethod.ComparisonWake("叫醒日期"), CommMethod.ComparisonWake("叫醒时间"), CommMethod.ComparisonWake("叫醒结果"));
            }
            else
            {
                grademodel = outputintegration.MiddleWareParameter;
            }
            arraygrademodel = grademodel.Split(',');

            for (int i = 0; i < arraygrademodel.Length; i++)
            {

                DataRow dr1 = dtGrade.NewRow();
                dr1["numGrade"] = i + 1;
                if (arraygrademodel[i].Contains("["))
                {
                    if (arraygrademodel[i].Contains("|"))
                    {
                        dr1["ReceiveNameGrade"] = CommMethod.ComparisonWake_Name(arraygrademodel[i].Substring(arraygrademodel[i].IndexOf('|'), arraygrademodel[i].LastIndexOf('|') - arraygrademodel[i].IndexOf('|')).Replace("|", ""));
                    }
                    if (arraygrademodel[i].Contains("‖"))
                    {
                        dr1["parameterGrade"] = arraygrademodel[i].Substring(arraygrademodel[i].IndexOf('‖'), arraygrademodel[i].LastIndexOf('‖') - arraygrademodel[i].IndexOf('‖')).Replace("‖", "");
                    }
                    if (arraygrademodel[i].Contains("("))
                    {
                        dr1["BitWideGrade"] = arraygrademodel[i].Substring(arraygrademodel[i].IndexOf('('), arraygrademodel[i].IndexOf(')') - arraygrademodel[i].IndexOf('(')).Replace("(", "");
                        if (arraygrademodel[i].Contains("[("))
                        {
                            dr1["FillModeGrade"] = "前补位";
                        }
                        else
                        {
                            dr1["FillModeGrade"] = "后补位";
                        }
                    }
                    else if (arraygrademodel[i].Contains("<"))
                    {
                        dr1["BitWideGrade"] = arraygrademodel[i].Substring(arraygrademodel[i].IndexOf('<'), arraygrademodel[i].IndexOf('>') - arraygrademodel[i].IndexOf('<')).Replace("<", "");
                        dr1["FillModeGrade"] = "不补位";
                    }
                    else
                    {
                        dr1["FillModeGrade"] = "不补位";
                    }
                }
                dtGrade.Rows.Add(dr1);
            }

            dgvWakeOut.DataSource = dtGrade;
            numGrade = grademodel.Split(';');
            if (numGrade.Length >= 3)
            {
                if (numGrade[1] == "true")
                {
                    cbWakeOut.Checked = true;
                }
                else
                {
                    cbWakeOut.Checked = false;
                }
                txtWakeOut.Text = numGrade[2];
                // Stripping the tail keeps the entry count equal to the row count, for example
                // five entries for the default, so the per-row loop below runs.
                arraygrademodel = grademodel.Replace(";" + numGrade[1] + ";" + numGrade[2], "").Split(',');
            }
            dgvWakeOut.Rows[dgvWakeOut.Rows.Count - 1].Cells[7].Value = DownGrayImg;
            dgvWakeOut.Rows[0].Cells[6].Value = UpGrayImg;
            if (arraygrademodel.Length == dgvWakeOut.Rows.Count)
            {
                for (int i = 0; i < arraygrademodel.Length; i++)
                {
                    string ret = arraygrademodel[i].Substring(arraygrademodel[i].Length - 2, 1);
                    if (ret.Contains("T"))
                    {
                        dgvWakeOut.Rows[i].Cells[0].Value = "true";
                    }
                    else
                    {
                        dgvWakeOut.Rows[i].Cells[0].Value = "false";
                    }

                    // Only rows naming 房间号码 or 叫醒结果 are locked here.
                    if (dgvWakeOut.Rows[i].Cells[2].Value.ToString().Contains("房间号码") || dgvWakeOut.Rows[i].Cells[2].Value.ToString().Contains("叫醒结果"))
                    {
                        dgvWakeOut.Rows[i].Cells[3].ReadOnly = true;
                    }
                }
            }



            //房态同步阻

            dgvFT.AutoGenerateColumns = false;//初始行不产生自动列
            // Room-state sync layout. The default has four selected fields with code H and text
            // HOK.
            dtInOut = new DataTable();
            dtInOut.Columns.Add("numInOut");
            dtInOut.Columns.Add("ReceiveNameInOut");
            dtInOut.Columns.Add("parameterInOut");
            dtInOut.Columns.Add("BitWideInOut");
            dtInOut.Columns.Add("FillModeInOut");
            inoutmodel = "";
            if (string.IsNullOrEmpty(outputintegration.MiddleRoomStateParameter))
            {
                inoutmodel = string.Format("[|GNM|‖H‖(2)T],[|FJHM|‖‖(5)T],[|FJZT|‖‖(9)T],[|YGBH|‖‖(6)T];false;HOK",
                    CommMethod.ComparisonWake("功能码"), CommMethod.ComparisonWake("房间号码"), CommMethod.ComparisonWake("房间状态"), CommMethod.ComparisonWake("员工编号"));
            }
            else
            {
                inoutmodel = outputintegration.MiddleRoomStateParameter;
            }

            arrayinoutmodel = inoutmodel.Split(',');

            for (int i = 0; i < arrayinoutmodel.Length; i++)
            {
                DataRow dr1 = dtInOut.NewRow();
                dr1["numInOut"] = i + 1;
                if (arrayinoutmodel[i].Contains("["))
                {
                    if (arrayinoutmodel[i].Contains("|"))
                    {
                        dr1["ReceiveNameInOut"] = CommMethod.ComparisonWake_Name(arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('|'), arrayinoutmodel[i].LastIndexOf('|') - arrayinoutmodel[i].IndexOf('|')).Replace("|", ""));
                    }
                    if (arrayinoutmodel[i].Contains("‖"))
                    {
                        dr1["parameterInOut"] = arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('‖'), arrayinoutmodel[i].LastIndexOf('‖') - arrayinoutmodel[i].IndexOf('‖')).Replace("‖", "");
                    }
                    if (arrayinoutmodel[i].Contains("("))
                    {
                        dr1["BitWideInOut"] = arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('('), arrayinoutmodel[i].IndexOf(')') - arrayinoutmodel[i].IndexOf('(')).Replace("(", "");
                        if (arrayinoutmodel[i].Contains("[("))
                        {
                            dr1["FillModeInOut"] = "前补位";
                        }
                        else
                        {
                            dr1["FillModeInOut"] = "后补位";
                        }
                    }
                    else if (arrayinoutmodel[i].Contains("<"))
                    {
                        dr1["BitWideInOut"] = arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('<'), arrayinoutmodel[i].IndexOf('>') - arrayinoutmodel[i].IndexOf('<')).Replace("<", "");
                        dr1["FillModeInOut"] = "不补位";
                    }
                    else
                    {
                        dr1["FillModeInOut"] = "不补位";
                    }
                }
                dtInOut.Rows.Add(dr1);
            }

            dgvFT.DataSource = dtInOut;
            numInOut = inoutmodel.Split(';');
            if (numInOut.Length >= 3)
            {
                if (numInOut[1] == "true")
                {
                    cbFT.Checked = true;
                }
                else
                {
                    cbFT.Checked = false;
                }
                txtFT.Text = numInOut[2];
                // As in the other sections, the tail is removed before the entries are compared
                // with the grid rows.
                arrayinoutmodel = inoutmodel.Replace(";" + numInOut[1] + ";" + numInOut[2], "").Split(',');
            }
            dgvFT.Rows[dgvFT.Rows.Count - 1].Cells[7].Value = DownGrayImg;
            dgvFT.Rows[0].Cells[6].Value = UpGrayImg;
            if (arrayinoutmodel.Length == dgvFT.Rows.Count)
            {
                for (int i = 0; i < arrayinoutmodel.Length; i++)
                {
                    string ret = arrayinoutmodel[i].Substring(arrayinoutmodel[i].Length - 2, 1);
                    if (ret.Contains("T"))
                    {
                        dgvFT.Rows[i].Cells[0].Value = "true";
                    }
                    else
                    {
                        dgvFT.Rows[i].Cells[0].Value = "false";
                    }

                    // The rule is inverted here: every row except the one naming 功能码 has its
                    // fourth cell locked, so only that row's fourth cell stays editable.
                    if (!dgvFT.Rows[i].Cells[2].Value.ToString().Contains("功能码"))
                    {
                        dgvFT.Rows[i].Cells[3].ReadOnly = true;
                    }
                }
            }


            //小酒柜同步
            dgvFTMNB.AutoGenerateColumns = false;//初始行不产生自动列
            // Minibar sync layout. The default has five selected fields with code B and text BOK.
            dtGrade = new DataTable();
            dtGrade.Columns.Add("numGrade");
            dtGrade.Columns.Add("ReceiveNameGrade");
            dtGrade.Columns.Add("parameterGrade");
            dtGrade.Columns.Add("BitWideGrade");
            dtGrade.Columns.Add("FillModeGrade");
            grademodel = "";
            if (string.IsNullOrEmpty(outputintegration.MiddleMNBParameter))
            {
                grademodel = string.Format("[|GNM|‖B‖(2)T],[|FJHM|‖‖(5)T],[|SPBH|‖‖(5)T],[|SPSL|‖‖(5)T],[|YGBH|‖‖(6)T];false;BOK",
                    CommMethod.ComparisonWake("功能码"), CommMethod.ComparisonWake("房间号码"), CommMethod.ComparisonWake("商品编号"), CommMethod.ComparisonWake("商品数量"), CommMethod.ComparisonWake("员工编号"));
            }
            else
            {
                grademodel = outputintegration.MiddleMNBParameter;
            }
            arraygrademodel = grademodel.Split(',');

            for (int i = 0; i < arraygrademodel.Length; i++)
            {

                DataRow dr1 = dtGrade.NewRow();
                dr1["numGrade"] = i + 1;
                if (arraygrademodel[i].Contains("["))
                {
                    if (arraygrademodel[i].Contains("|"))
                    {
                        dr1["ReceiveNameGrade"] = CommMethod.ComparisonWake_Name(arraygrademodel[i].Substring(arraygrademodel[i].IndexOf('|'), arraygrademodel[i].LastIndexOf('|') - arraygrademodel[i].IndexOf('|')).Replace("|", ""));
                    }
                    if (arraygrademodel[i].Contains("‖"))
                    {
                        dr1["parameterGrade"] = arraygrademodel[i].Substring(arraygrademodel[i].IndexOf('‖'), arraygrademodel[i].LastIndexOf('‖') - arraygrademodel[i].IndexOf('‖')).Replace("‖", "");
                    }
                    if (arraygrademodel[i].Contains("("))
                    {
                        dr1["BitWideGrade"] = arraygrademodel[i].Substring(arraygrademodel[i].IndexOf('('), arraygrademodel[i].IndexOf(')') - arraygrademodel[i].IndexOf('(')).Replace("(", "");
                        if (arraygrademodel[i].Contains("[("))
                        {
                            dr1["FillModeGrade"] = "前补位";
                        }
                        else
                        {
                            dr1["FillModeGrade"] = "后补位";
                        }
                    }
                    else if (arraygrademodel[i].Contains("<"))
                    {
                        dr1["BitWideGrade"] = arraygrademodel[i].Substring(arraygrademodel[i].IndexOf('<'), arraygrademodel[i].IndexOf('>') - arraygrademodel[i].IndexOf('<')).Replace("<", "");
                        dr1["FillModeGrade"] = "不补位";
                    }
                    else
                    {
                        dr1["FillModeGrade"] = "不补位";
                    }
                }
                dtGrade.Rows.Add(dr1);
            }
            dgvFTMNB.DataSource = dtGrade;
            numGrade = grademodel.Split(';');
            if (numGrade.Length >= 3)
            {
                if (numGrade[1] == "true")
                {
                    cbFTMNB.Checked = true;
                }
                else
                {
                    cbFTMNB.Checked = false;
                }
                txtFTMNB.Text = numGrade[2];
                // The flag and text are removed only when the spec has at least three ';' parts;
                // otherwise the raw split is kept.
                arraygrademodel = grademodel.Replace(";" + numGrade[1] + ";" + numGrade[2], "").Split(',');
            }
            dgvFTMNB.Rows[dgvFTMNB.Rows.Count - 1].Cells[7].Value = DownGrayImg;
            dgvFTMNB.Rows[0].Cells[6].Value = UpGrayImg;
            if (arraygrademodel.Length == dgvFTMNB.Rows.Count)
            {
                for (int i = 0; i < arraygrademodel.Length; i++)
                {
                    string ret = arraygrademodel[i].Substring(arraygrademodel[i].Length - 2, 1);
                    if (ret.Contains("T"))
                    {
                        dgvFTMNB.Rows[i].Cells[0].Value = "true";
                    }
                    else
                    {
                        dgvFTMNB.Rows[i].Cells[0].Value = "false";
                    }

                    // The same inverted rule applies: only the 功能码 row keeps its fourth cell
                    // editable.
                    if (!dgvFTMNB.Rows[i].Cells[2].Value.ToString().Contains("功能码"))
                    {
                        dgvFTMNB.Rows[i].Cells[3].ReadOnly = true;
                    }
                }
            }


           


            //状态配置
            DataTable dtRoomState = new DataTable();
            dtRoomState.Columns.Add("RoomStateName");
            dtRoomState.Columns.Add("JGBMZ_M");
            dtRoomState.Columns.Add("PBXBMZ");
            // Three settings hold parallel ';'-separated lists, and row i combines item i of each.
            // The two value lists need at least as many items as the name list, or the indexing
            // below throws.
            string roomStateName = appConfigManager.GetModel("RoomStateName_Wineshop");
            string roomStateValue = appConfigManager.GetModel("JGBMZ");
            string roomStateValuePbx = appConfigManager.GetModel("PBXBMZ");

            // Only the name setting is tested for emptiness. For example, names 'A;B' with values
            // '1;2' and '3;4' give the rows A/1/3 and B/2/4.
            if (!string.IsNullOrEmpty(roomStateName))
            {
                string[] rsNameArray = roomStateName.Split(';');
                string[] rsValueArray = roomStateValue.Split(';');
                string[] rsValuePBXArray = roomStateValuePbx.Split(';');
                for (int i = 0; i < rsNameArray.Length; i++)
                {
                    DataRow dr = dtRoomState.NewRow();
                    dr["RoomStateName"] = rsNameArray[i];
                    dr["JGBMZ_M"] = rsValueArray[i];
                    dr["PBXBMZ"] = rsValuePBXArray[i];
                    dtRoomState.Rows.Add(dr);
                }
            }
            else
            {
                //将下面的房态全部赋值未""
                DataRow dr = dtRoomState.NewRow();
                // A single blank row is bound when no names are saved, so the grid still shows one
                // row.
                dr["RoomStateName"] = "";
                dr["JGBMZ_M"] = "";
                dr["PBXBMZ"] = "";
                dtRoomState.Rows.Add(dr);
            }

            dgvRoomState.DataSource = dtRoomState;



            //换房参数
            dgvExchange.AutoGenerateColumns = false;//初始行不产生自动列
            // The room-change table uses its own *Exchange column names, so the grid's designer
            // columns must be bound to those names.
            dtInOut = new DataTable();
            dtInOut.Columns.Add("numExchange");
            dtInOut.Columns.Add("ReceiveNameExchange");
            dtInOut.Columns.Add("parameterExchange");
            dtInOut.Columns.Add("BitWideExchange");
            dtInOut.Columns.Add("FillModeExchange");
            inoutmodel = "";
            if (string.IsNullOrEmpty(outputintegration.ExchangeHousesParameter))
            {
                // The room-change default uses flag true, so cbExchange starts ticked, unlike the
                // other defaults, which use false.
                inoutmodel = "[|GNM|‖E‖(2)T],[|OFJHM|‖‖(5)T],[|NFJHM|‖‖(5)T];true;EOK";
            }
            else
            {
                inoutmodel = outputintegration.ExchangeHousesParameter;
            }

            // The default has three entries with code E. Two of them, OFJHM and NFJHM, carry the
            // room numbers, and the text is EOK.
            arrayinoutmodel = inoutmodel.Split(',');

            for (int i = 0; i < arrayinoutmodel.Length; i++)
            {
                DataRow dr1 = dtInOut.NewRow();
                dr1["numExchange"] = i + 1;
                if (arrayinoutmodel[i].Contains("["))
                {
                    if (arrayinoutmodel[i].Contains("|"))
                        dr1["ReceiveNameExchange"] = CommMethod.ComparisonWake_Name(arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('|'), arrayinoutmodel[i].LastIndexOf('|') - arrayinoutmodel[i].IndexOf('|')).Replace("|", ""));
                    if (arrayinoutmodel[i].Contains("‖"))
                        dr1["parameterExchange"] = arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('‖'), arrayinoutmodel[i].LastIndexOf('‖') - arrayinoutmodel[i].IndexOf('‖')).Replace("‖", "");
                    if (arrayinoutmodel[i].Contains("("))
                    {
                        dr1["BitWideExchange"] = arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('('), arrayinoutmodel[i].IndexOf(')') - arrayinoutmodel[i].IndexOf('(')).Replace("(", "");
                        if (arrayinoutmodel[i].Contains("[("))
                        {
                            dr1["FillModeExchange"] = "前补位";
                        }
                        else
                        {
                            dr1["FillModeExchange"] = "后补位";
                        }
                    }
                    else if (arrayinoutmodel[i].Contains("<"))
                    {
                        dr1["BitWideExchange"] = arrayinoutmodel[i].Substring(arrayinoutmodel[i].IndexOf('<'), arrayinoutmodel[i].IndexOf('>') - arrayinoutmodel[i].IndexOf('<')).Replace("<", "");
                        dr1["FillModeExchange"] = "不补位";
                    }
                    else
                        dr1["FillModeExchange"] = "不补位";
                }
                dtInOut.Rows.Add(dr1);
            }
            dgvExchange.DataSource = dtInOut;
            numInOut = inoutmodel.Split(';');
            if (numInOut.Length >= 3)
            {
                if (numInOut[1] == "true")
                {
                    cbExchange.Checked = true;
                }
                else
                {
                    cbExchange.Checked = false;
                }
                txtExchange.Text = numInOut[2];
                // After the tail is removed, the three default entries match the three rows, so
                // per-row state is applied.
                arrayinoutmodel = inoutmodel.Replace(";" + numInOut[1] + ";" + numInOut[2], "").Split(',');
            }
            dgvExchange.Rows[dgvExchange.Rows.Count - 1].Cells[7].Value = DownGrayImg;
            dgvExchange.Rows[0].Cells[6].Value = UpGrayImg;
            if (arrayinoutmodel.Length == dgvExchange.Rows.Count)
            {
                for (int i = 0; i < arrayinoutmodel.Length; i++)
                {
                    string ret = arrayinoutmodel[i].Substring(arrayinoutmodel[i].Length - 2, 1);
                    if (ret.Contains("T"))
                    {
                        dgvExchange.Rows[i].Cells[0].Value = "true";
                    }
                    else
                    {
                        dgvExchange.Rows[i].Cells[0].Value = "false";
                    }

                    // Any row whose third cell contains 房间号码 has its fourth cell locked; the match
                    // is by substring.
                    if (dgvExchange.Rows[i].Cells[2].Value.ToString().Contains("房间号码"))
                    {
                        dgvExchange.Rows[i].Cells[3].ReadOnly = true;
                    }
                }
            }
            #endregion
        }
    }
}
