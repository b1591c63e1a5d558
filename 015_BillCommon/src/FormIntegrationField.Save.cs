/*
 * Handles the field-format side of the integration settings form. GetEditData splits a stored
 * output string into comma-separated segments and turns each one into a row holding a field name,
 * a width and a padding mode. tsbSave_Click first checks every grid and collects all errors in one
 * message. Only when no errors are found does it build bracketed format strings for the section
 * named by saveType. It writes them into the shared outputintegration object, static fields and
 * several config items, updates the database, notifies InitOutputParamEvent subscribers and saves
 * two more config items.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using TELSALIA.BillCommon.BusinessLogic.BLL;
using TELSALIA.BillCommon.BusinessLogic.Common;
using TELSALIA.BillCommon.Models.CustomModel.Enums;
using TELSALIA.BillCommon.Models.CustomModel.EventParam;
using TELSALIA.BillCommon.Models.DataModel;

#endregion

namespace BillCommon
{
    /// <summary>
    ///  集成字段
    /// </summary>
    public partial class FormIntegrationField : Form
    {
        #region 私有方法

        /// <summary>
        /// 根据源数据获取文件格式信息
        /// </summary>
        /// <param name="OutputString">文件格式  [中继(6)],[分机位]</param>
        /// <returns>文件格式DataTable</returns>
        private DataTable GetEditData(string OutputString)
        {
            // Each row of this table stands for one segment of OutputString. All four columns hold
            // strings.
            var dt = new DataTable();
            dt.Columns.Add("filename"); //文件名称
            dt.Columns.Add("filelength"); //文件长度
            dt.Columns.Add("filemode"); //文件特殊设置
            dt.Columns.Add("parameter");
            #region 替换
            // These are the known field names that a segment is matched against. Some of them
            // share characters, such as 所属地区 and 所属地名, but a Contains test needs the whole name.
            string[] filed =
            {
                   "分机号码", "员工姓名", "部门名称", "通话日期"
                , "开始时间", "结束时间", "通话时长", "中继名称"
                , "通话方向", "电话号码", "所属地区","所属地名", "话务类型"
                , "话费", "主叫号码", "被叫号码"
            };
            #endregion
            // Each comma gives one segment. An empty OutputString still gives one empty segment,
            // which becomes a row with no name, no width and mode 不补位. A null OutputString throws
            // before any row is made.
            string[] strsplit = OutputString.Split(',');

            var count = 0;

            foreach (var s in strsplit)
            {
                // A new row starts with DBNull in every column. A segment that matches no name
                // therefore keeps an empty filename, since DBNull.ToString() is empty.
                var row = dt.NewRow(); //创建行
                #region 查询是否存在

                // The loop does not break. If a segment contains more than one name, the name that
                // comes last in the list wins.
                foreach (var f in filed)
                {
                    if (s.Contains(f))
                    {
                        row["filename"] = f;
                    }
                }

                #endregion 
                // A '(' marks a padded field written as "[(w)name]" or "[name(w)]". The save code
                // below produces exactly these two forms for 前补位 and 后补位.
                if (s.Contains("("))
                {
                    // The substring runs from '(' up to the character before ')', and then the '('
                    // is removed. For "[中继名称(6)T]", '(' is at 5 and ')' is at 7, so Substring(5,
                    // 2) gives "(6" and then "6". If there is a '(' with no ')' after it, the
                    // length comes out negative and Substring throws.
                    row["filelength"] = s.Substring(s.IndexOf('('), s.IndexOf(')') - s.IndexOf('('))
                        .Replace("(", "");

                    var j = s.IndexOf(']');
                    var j2 = s.IndexOf(')');
                    // Only the case where ']' comes one or two characters after ')' counts as
                    // trailing padding, as in "[中继名称(6)T]" (')' at 7, ']' at 9) or "[中继名称(6)]"
                    // for an unselected row. A width placed before the name, as in "[(6)中继名称T]",
                    // gives a difference of 6 and falls to leading padding.
                    if (j - j2 == 1 || j - j2 == 2)
                    {
                        row["filemode"] = "后补位";
                    }
                    else
                    {
                        row["filemode"] = "前补位";
                    }
                }
                else
                {
                    // Without parentheses, a width can be given as "<w>", as in "[<6>话费T]". Here
                    // '<' is at 1 and '>' at 3, so Substring(1, 2) gives "<6" and then "6". Such a
                    // field is still treated as unpadded.
                    if (s.Contains("<"))
                    {
                        row["filelength"] = s.Substring(s.IndexOf('<'), s.IndexOf('>') - s.IndexOf('<'))
                             .Replace("<", "");
                    }
                    // Every segment without '(' is set to 不补位, whether or not it carries a "<w>"
                    // width.
                    row["filemode"] = "不补位";
                }
                // Only the 通话方向 and 话务类型 rows get the text 点击设置. These two fields have their own
                // mapping grids, dgvDirection and dgvCallType, which are read at save.
                if (row["filename"].ToString() == "通话方向" || row["filename"].ToString() == "话务类型") row["parameter"] = "点击设置";
                else row["parameter"] = "";
                dt.Rows.Add(row);
                count++;
            }
            // The table has one row per segment, in the order of the input. Rows with no matching
            // name are kept.
            return dt;
        }
        #endregion
        #region   保存

        /// <summary>
        ///    保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            // Every validation message from every grid is added here. Saving goes ahead only if
            // this stays empty, so a single bad cell in any grid blocks the whole save.
            var sb = new StringBuilder();
            #region    校验
            #region 话单输出
            // These three locals are reused for each grid below and reset before each one.
            // strValid holds at most one width message per grid.
            string strValid = "";
            int result = 0;
            bool IsChoose = false;
            // Column 0 is the tick box and column 2 is the width for dgvFile.
            foreach (DataGridViewRow dr in dgvFile.Rows)
            {
                // EditedFormattedValue is read so that a tick still being edited in the cell also
                // counts.
                if (dr.Cells[0].EditedFormattedValue.ToString() == "True") IsChoose = true;
                // An empty width is allowed. The first cell that is not an integer sets the format
                // message. After that, later cells fall into the else branch. There, a non-numeric
                // cell parses to 0 and sets the zero message, so that message can replace the
                // format message.
                if (dr.Cells[2].Value.ToString().Length > 0 && !int.TryParse(dr.Cells[2].Value.ToString(), out result) && strValid.Length <= 0)
                {
                    strValid = "所占字符长度格式不正确\r\n";
                }
                else
                {
                    if (dr.Cells[2].Value.ToString().Length > 0)
                    {
                        int r = 0;
                        int.TryParse(dr.Cells[2].Value.ToString().Trim(), out r);
                        // The check r <= 0 catches both "0" and negative widths such as "-3". A
                        // value that overflows int also ends here once strValid is already set.
                        if (r <= 0)
                        {
                            strValid = "所占字符长度不能为0\r\n";
                        }
                    }
                }
            }
            if (strValid.Length > 0)
            {
                sb.Append(strValid);
            }
            // At least one field must be ticked. This also ensures that the output string built at
            // save has at least one segment.
            if (!IsChoose) sb.Append("至少选择一项\r\n");
            #region 话单开始符
            // The start character is optional. When given, it must be a single character other
            // than a bracket, because at save it is placed directly before the "[...]" field
            // segments.
            if (txtStartChar.Text.Length > 0)
            {
                if (txtStartChar.Text.Length > 1)
                {
                    sb.Append("话单开始符 只能是一位\r\n");
                }
                if (txtStartChar.Text.Contains("[") || txtStartChar.Text.Contains("]"))
                {
                    sb.Append("话单开始符 不能为'['或']'\r\n");
                }
            }
            #endregion 
            // The UI builders collect column 1 (the Chinese text) and the SQL builders collect
            // column 2 (the code) of the two mapping grids. Each value is followed by a comma.
            StringBuilder CallTypeUI = new StringBuilder();
            StringBuilder CallTypeSQL = new StringBuilder();
            StringBuilder CallDirectionUI = new StringBuilder();
            StringBuilder CallDirectionSQL = new StringBuilder();
            string strChaging = "";
            string strConverting = "";
            #region 通话方向
            if (dgvDirection != null)
            {
                foreach (DataGridViewRow dr in dgvDirection.Rows)
                {
                    // Values are appended even from rows that fail the checks below. This does no
                    // harm, because any failure stops the save.
                    CallDirectionUI.AppendFormat("{0},", dr.Cells[1].Value);
                    CallDirectionSQL.AppendFormat("{0},", dr.Cells[2].Value);
                    #region 标识 是否为空
                    // Which column must be filled depends on rbChinD and rbCodingD. In coding mode
                    // the code also must not be Chinese. The messages here have no line break, so
                    // several of them run together in the message box.
                    if (rbChinD.Checked && dr.Cells[1].Value.ToString().Length <= 0)
                    {
                        sb.Append("中文标识 不能为空");
                    }
                    else if (rbCodingD.Checked && dr.Cells[2].Value.ToString().Length <= 0)
                    {
                        sb.Append("编码标识 不能为空");
                    }
                    else if (rbCodingD.Checked && dr.Cells[2].Value.ToString().Length > 0 && CommMethod.IsChineseLetter(dr.Cells[2].Value.ToString().Trim()))
                    {
                        sb.Append("编码标识 不能为中文");
                    }
                    #endregion
                }
            }
            #endregion

            #region 话务类型
            if (dgvCallType != null)
            {
                // This does the same as the direction grid, but rbChin and rbCoding choose which
                // column must be filled.
                foreach (DataGridViewRow dr in dgvCallType.Rows)
                {
                    CallTypeUI.AppendFormat("{0},", dr.Cells[1].Value);
                    CallTypeSQL.AppendFormat("{0},", dr.Cells[2].Value);
                    #region 标识 是否为空
                    if (rbChin.Checked && dr.Cells[1].Value.ToString().Length <= 0)
                    {
                        sb.Append("中文标识 不能为空");
                    }
                    else if (rbCoding.Checked && dr.Cells[2].Value.ToString().Length <= 0)
                    {
                        sb.Append("编码标识 不能为空");
                    }
                    else if (rbCoding.Checked && dr.Cells[2].Value.ToString().Length > 0 && CommMethod.IsChineseLetter(dr.Cells[2].Value.ToString().Trim()))
                    {
                        sb.Append("编码标识 不能为中文");
                    }
                    #endregion

                }
            }
            #endregion
            #region 获取转换字符串
            // The trailing comma of each list is removed and the two lists are joined with ';'.
            // For example, rows (本地, L) and (长途, C) give "本地,长途;L,C". If the grid has no rows,
            // strConverting stays empty.
            if (CallTypeUI.Length > 0 && CallTypeSQL.Length > 0)
            {
                CallTypeUI.Remove(CallTypeUI.Length - 1, 1);
                CallTypeSQL.Remove(CallTypeSQL.Length - 1, 1);
                strConverting = string.Format("{0};{1}", CallTypeUI.ToString(), CallTypeSQL.ToString());
            }
            // The direction lists go into strChaging, in the same form "ui list;code list". Below,
            // strChaging is stored as CallDirectionPar and strConverting as CallTypePar.
            if (CallDirectionUI.Length > 0 && CallDirectionSQL.Length > 0)
            {
                CallDirectionUI.Remove(CallDirectionUI.Length - 1, 1);
                CallDirectionSQL.Remove(CallDirectionSQL.Length - 1, 1);
                strChaging = string.Format("{0};{1}", CallDirectionUI.ToString(), CallDirectionSQL.ToString());
            }
            #endregion 
            #endregion
            #region 入住退房
            // The same checks are repeated for dgvInOut. In this grid and the grids after it, the
            // width is in column 4 rather than column 2.
            strValid = "";
            result = 0;
            IsChoose = false;
            foreach (DataGridViewRow dr in dgvInOut.Rows)
            {
                if (dr.Cells[0].EditedFormattedValue.ToString() == "True") IsChoose = true;
                if (dr.Cells[4].Value.ToString().Length > 0 && !int.TryParse(dr.Cells[4].Value.ToString(), out result) && strValid.Length <= 0)
                {
                    strValid = "入住/退房参数 所占位宽格式不正确\r\n";
                }
                else
                {
                    if (dr.Cells[4].Value.ToString().Length > 0)
                    {
                        int r = 0;
                        int.TryParse(dr.Cells[4].Value.ToString().Trim(), out r);
                        if (r <= 0)
                        {
                            strValid = "入住/退房参数 所占位宽不能为0\r\n";
                        }
                    }
                }
            }
            if (strValid.Length > 0)
            {
                sb.Append(strValid);
            }
            if (!IsChoose) sb.Append("入住/退房参数 至少选择一项\r\n");
            #endregion 
            #region 分机等级
            strValid = "";
            result = 0;
            IsChoose = false;
            // These are the width and tick checks for the extension-grade grid, with the same
            // rules as dgvInOut.
            foreach (DataGridViewRow dr in dgvGrade.Rows)
            {
                if (dr.Cells[0].EditedFormattedValue.ToString() == "True") IsChoose = true;
                if (dr.Cells[4].Value.ToString().Length > 0 && !int.TryParse(dr.Cells[4].Value.ToString(), out result) && strValid.Length <= 0)
                {
                    strValid = "分机等级参数 所占位宽格式不正确\r\n";
                }
                else
                {
                    if (dr.Cells[4].Value.ToString().Length > 0)
                    {
                        int r = 0;
                        int.TryParse(dr.Cells[4].Value.ToString().Trim(), out r);
                        if (r <= 0)
                        {
                            strValid = "分机等级参数 所占位宽不能为0\r\n";
                        }
                    }
                }
            }
            if (strValid.Length > 0)
            {
                sb.Append(strValid);
            }
            if (!IsChoose) sb.Append("分机等级参数 至少选择一项\r\n");
            #endregion 
            #region 叫醒
            strValid = "";
            result = 0;
            IsChoose = false;
            // These are the width and tick checks for the hotel-to-middleware wake-up grid.
            foreach (DataGridViewRow dr in dgvWakeIn.Rows)
            {
                if (dr.Cells[0].EditedFormattedValue.ToString() == "True") IsChoose = true;
                if (dr.Cells[4].Value.ToString().Length > 0 && !int.TryParse(dr.Cells[4].Value.ToString(), out result) && strValid.Length <= 0)
                {
                    strValid = "酒管→中间件叫醒参数 所占位宽格式不正确\r\n";
                }
                else
                {
                    if (dr.Cells[4].Value.ToString().Length > 0)
                    {
                        int r = 0;
                        int.TryParse(dr.Cells[4].Value.ToString().Trim(), out r);
                        if (r <= 0)
                        {
                            strValid = "酒管→中间件叫醒参数 所占位宽不能为0\r\n";
                        }
                    }
                }
            }
            if (strValid.Length > 0)
            {
                sb.Append(strValid);
            }
            if (!IsChoose) sb.Append("酒管→中间件叫醒参数 至少选择一项\r\n");
            strValid = "";
            result = 0;
            IsChoose = false;
            // These are the width and tick checks for the middleware-to-hotel wake-up grid.
            foreach (DataGridViewRow dr in dgvWakeOut.Rows)
            {
                if (dr.Cells[0].EditedFormattedValue.ToString() == "True") IsChoose = true;
                if (dr.Cells[4].Value.ToString().Length > 0 && !int.TryParse(dr.Cells[4].Value.ToString(), out result) && strValid.Length <= 0)
                {
                    strValid = "中间件→酒管叫醒参数 所占位宽格式不正确\r\n";
                }
                else
                {
                    if (dr.Cells[4].Value.ToString().Length > 0)
                    {
                        int r = 0;
                        int.TryParse(dr.Cells[4].Value.ToString().Trim(), out r);
                        if (r <= 0)
                        {
                            strValid = "中间件→酒管叫醒参数 所占位宽不能为0\r\n";
                        }
                    }
                }
            }
            if (strValid.Length > 0)
            {
                sb.Append(strValid);
            }
            if (!IsChoose) sb.Append("中间件→酒管叫醒参数 至少选择一项\r\n");
            #endregion
            #region 房态
            strValid = "";
            result = 0;
            IsChoose = false;
            // These are the width and tick checks for the room-state grid.
            foreach (DataGridViewRow dr in dgvFT.Rows)
            {
                if (dr.Cells[0].EditedFormattedValue.ToString() == "True") IsChoose = true;
                if (dr.Cells[4].Value.ToString().Length > 0 && !int.TryParse(dr.Cells[4].Value.ToString(), out result) && strValid.Length <= 0)
                {
                    strValid = "中间件→酒管房态参数 所占位宽格式不正确\r\n";
                }
                else
                {
                    if (dr.Cells[4].Value.ToString().Length > 0)
                    {
                        int r = 0;
                        int.TryParse(dr.Cells[4].Value.ToString().Trim(), out r);
                        if (r <= 0)
                        {
                            strValid = "中间件→酒管房态参数 所占位宽不能为0\r\n";
                        }
                    }
                }
            }
            if (strValid.Length > 0)
            {
                sb.Append(strValid);
            }
            if (!IsChoose) sb.Append("中间件→酒管房态参数 至少选择一项\r\n");
            #endregion
            #region 迷你吧
            strValid = "";
            result = 0;
            IsChoose = false;
            // These are the width and tick checks for the minibar grid. This is the last grid
            // checked before the collected messages are shown.
            foreach (DataGridViewRow dr in dgvFTMNB.Rows)
            {
                if (dr.Cells[0].EditedFormattedValue.ToString() == "True") IsChoose = true;
                if (dr.Cells[4].Value.ToString().Length > 0 && !int.TryParse(dr.Cells[4].Value.ToString(), out result) && strValid.Length <= 0)
                {
                    strValid = "中间件→酒管迷你吧参数 所占位宽格式不正确\r\n";
                }
                else
                {
                    if (dr.Cells[4].Value.ToString().Length > 0)
                    {
                        int r = 0;
                        int.TryParse(dr.Cells[4].Value.ToString().Trim(), out r);
                        if (r <= 0)
                        {
                            strValid = "中间件→酒管迷你吧参数 所占位宽不能为0\r\n";
                        }
                    }
                }
            }
            if (strValid.Length > 0)
            {
                sb.Append(strValid);
            }
            if (!IsChoose) sb.Append("中间件→酒管迷你吧参数 至少选择一项\r\n");
            #endregion 
            #endregion
            // All grids are checked whatever saveType is. An error in a section that is not being
            // saved still blocks the save.
            if (sb.Length > 0)
            {
                MessageClass.ShowMessages(sb.ToString());
            }
            else
            {
                // strSetCode receives the message from each Update call. Each call overwrites it.
                string strSetCode = "";
                #region 集成的参数
                // SendCoding is set for every saveType. The fields of sections other than the one
                // named by saveType keep the values they already had in outputintegration.
                outputintegration.SendCoding = cbFileCoding.Text;
                if (saveType == "话单输出")
                {
                    // This config value is written straight away. It stays written even if the
                    // database update below fails.
                    CommMethod.SetConfigValue("ISINTERNAL", cbISINTERNAL.Checked ? "true" : "false");
                    StringBuilder sbCompart = new StringBuilder();
                    outputintegration.Compart = txtCompart.Text;
                    string strOutputType = "";
                    // Both boxes ticked gives "来电内线". Neither ticked gives an empty OutputType.
                    if (cbIn.Checked) strOutputType += "来电";
                    if (cbNEI.Checked) strOutputType += "内线";
                    outputintegration.OutputType = strOutputType;
                    // The start character, which may be empty, goes first, directly followed by
                    // the field segments.
                    sbCompart.Append(txtStartChar.Text);
                    #region 输出字段拼接
                    foreach (DataGridViewRow dr in dgvFile.Rows)
                    {
                        string strChecked = dr.Cells[0].EditedFormattedValue.ToString();
                        // Column 1 is the name, column 2 the width and column 3 the mode. A ticked
                        // row gets a "T" before its closing bracket. With name 中继名称 and width 6,
                        // the forms are "[(6)中继名称T]" for 前补位, "[中继名称(6)T]" for 后补位, "[<6>中继名称T]"
                        // for unpadded with a width, and "[中继名称T]" otherwise. GetEditData reads
                        // these same forms back.
                        if (strChecked == "True")
                        {
                            #region (T未用)
                            if (dr.Cells[3].Value.ToString() == "前补位")
                            {
                                sbCompart.AppendFormat("[({0}){1}T],", dr.Cells[2].Value, dr.Cells[1].Value);
                            }
                            else if (dr.Cells[3].Value.ToString() == "后补位")
                            {
                                sbCompart.AppendFormat("[{1}({0})T],", dr.Cells[2].Value, dr.Cells[1].Value);
                            }
                            else
                            {
                                if (dr.Cells[2].Value.ToString().Length > 0)
                                {
                                    sbCompart.AppendFormat("[<{1}>{0}T],", dr.Cells[1].Value, dr.Cells[2].Value);
                                }
                                else
                                {
                                    sbCompart.AppendFormat("[{0}T],", dr.Cells[1].Value);
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            #region (未用F)
                            // An unticked row uses the same four forms without the "T". For
                            // example, "[中继名称(6)]" is a 后补位 row that is not selected.
                            if (dr.Cells[3].Value.ToString() == "前补位")
                            {
                                sbCompart.AppendFormat("[({0}){1}],", dr.Cells[2].Value, dr.Cells[1].Value);
                            }
                            else if (dr.Cells[3].Value.ToString() == "后补位")
                            {
                                sbCompart.AppendFormat("[{1}({0})],", dr.Cells[2].Value, dr.Cells[1].Value);
                            }
                            else
                            {
                                if (dr.Cells[2].Value.ToString().Length > 0)
                                {
                                    sbCompart.AppendFormat("[<{1}>{0}],", dr.Cells[1].Value, dr.Cells[2].Value);
                                }
                                else
                                {
                                    sbCompart.AppendFormat("[{0}],", dr.Cells[1].Value);
                                }
                            }
                            #endregion
                        }
                    }
                    // Validation requires at least one ticked row, so the last character here is
                    // the comma after the final segment.
                    if (sbCompart.Length > 0)
                    {
                        sbCompart.Remove(sbCompart.Length - 1, 1);
                    }
                    // OutputField is computed from the same finished string that is stored in
                    // OutputString.
                    outputintegration.OutputField = GetStringLength(sbCompart.ToString());
                    outputintegration.OutputString = sbCompart.ToString();
                    // The mark is 1 when fields are identified by code and 0 when they are
                    // identified by Chinese text. The same applies to the direction mark below.
                    if (rbCoding.Checked)
                    {
                        outputintegration.CallTypeMark = 1;
                    }
                    else
                    {
                        outputintegration.CallTypeMark = 0;
                    }
                    if (rbCodingD.Checked)
                    {
                        outputintegration.CallDirectionMark = 1;
                    }
                    else
                    {
                        outputintegration.CallDirectionMark = 0;
                    }
                    outputintegration.CallDirectionPar = strChaging;
                    outputintegration.CallTypePar = strConverting;
                    // These static fields are updated before the database write. Other code that
                    // reads them sees the new values even if that write fails.
                    FormIntegration.outputintegration = outputintegration;
                    FormIntegration.StartChar = txtStartChar.Text;
                    // If radioButton1 is selected, OutputMode is saved as "0". Any other choice
                    // saves "1".
                    if (radioButton1.Checked)
                    {
                        CommMethod.SetConfigValue("OutputMode", "0");
                    }
                    else
                    {
                        CommMethod.SetConfigValue("OutputMode", "1");
                    }
                    #endregion

                }//话单输出
                else if (saveType == "入住退房")
                {
                    #region 入住退房
                    // Columns here are 2 for the field, converted by ComparisonInOut, 3 for the
                    // value, 4 for the width and 5 for the mode. A ticked row with width 4 and
                    // mode 后补位 gives "[|x|‖v‖(4)T]". Every mode other than the two padded ones
                    // uses "<w>", even when the width is empty, which gives "<>".
                    StringBuilder sbInOut = new StringBuilder();
                    foreach (DataGridViewRow dr in dgvInOut.Rows)
                    {
                        string strChecked = "";
                        if (dr.Cells[0].EditedFormattedValue.ToString() == "True")
                        {
                            strChecked = "T";
                        }
                        if (dr.Cells[5].Value.ToString() == "前补位")
                        {
                            sbInOut.AppendFormat("[({0})|{3}|‖{1}‖{2}],", dr.Cells[4].Value, dr.Cells[3].Value, strChecked, CommMethod.ComparisonInOut(dr.Cells[2].Value.ToString()));
                        }
                        else if (dr.Cells[5].Value.ToString() == "后补位")
                        {
                            sbInOut.AppendFormat("[|{3}|‖{1}‖({0}){2}],", dr.Cells[4].Value, dr.Cells[3].Value, strChecked, CommMethod.ComparisonInOut(dr.Cells[2].Value.ToString()));
                        }
                        else
                        {
                            sbInOut.AppendFormat("[|{0}|‖{1}‖<{3}>{2}],", CommMethod.ComparisonInOut(dr.Cells[2].Value.ToString()), dr.Cells[3].Value, strChecked, dr.Cells[4].Value);
                        }
                    }
                    if (sbInOut.Length > 0)
                    {
                        sbInOut.Remove(sbInOut.Length - 1, 1);
                    }
                    // After the segments come two more parts separated by ';', the check box as
                    // true or false and the text box, giving "seg1,seg2;true;text".
                    sbInOut.AppendFormat(";{0}", cbInOut.Checked ? "true" : "false");
                    sbInOut.AppendFormat(";{0}", txtInOut.Text);
                    outputintegration.InOutParameter = sbInOut.ToString();
                    #endregion
                    #region 分机等级
                    // The extension-grade string is built with the same segment format, converter
                    // and two trailing parts as the in/out string.
                    StringBuilder sbGrade = new StringBuilder();
                    foreach (DataGridViewRow dr in dgvGrade.Rows)
                    {
                        string strChecked = "";
                        if (dr.Cells[0].EditedFormattedValue.ToString() == "True")
                        {
                            strChecked = "T";
                        }
                        if (dr.Cells[5].Value.ToString() == "前补位")
                        {
                            sbGrade.AppendFormat("[({0})|{3}|‖{1}‖{2}],", dr.Cells[4].Value, dr.Cells[3].Value, strChecked, CommMethod.ComparisonInOut(dr.Cells[2].Value.ToString()));
                        }
                        else if (dr.Cells[5].Value.ToString() == "后补位")
                        {
                            sbGrade.AppendFormat("[|{3}|‖{1}‖({0}){2}],", dr.Cells[4].Value, dr.Cells[3].Value, strChecked, CommMethod.ComparisonInOut(dr.Cells[2].Value.ToString()));
                        }
                        else
                        {
                            sbGrade.AppendFormat("[|{0}|‖{1}‖<{3}>{2}],", CommMethod.ComparisonInOut(dr.Cells[2].Value.ToString()), dr.Cells[3].Value, strChecked, dr.Cells[4].Value);
                        }
                    }
                    if (sbGrade.Length > 0)
                    {
                        sbGrade.Remove(sbGrade.Length - 1, 1);
                    }
                    sbGrade.AppendFormat(";{0}", cbGrade.Checked ? "true" : "false");
                    sbGrade.AppendFormat(";{0}", txtGrade.Text);
                    outputintegration.ExtensionGradeParameter = sbGrade.ToString();
                    #endregion 
                    #region 房态编码名称
                    StringBuilder sbParameterRoomState = new StringBuilder();
                    // Column 1 of each dgvParameter row is joined with commas and saved under
                    // 酒管编码值. This config update takes effect even if the database update below
                    // fails.
                    for (int i = 0; i < dgvParameter.Rows.Count; i++)
                    {
                        sbParameterRoomState.AppendFormat("{0},", dgvParameter.Rows[i].Cells[1].Value);
                    }
                    if (sbParameterRoomState.Length > 0)
                    {
                        sbParameterRoomState.Remove(sbParameterRoomState.Length - 1, 1);
                    }
                    var appConfig = new AppConfig();
                    appConfig.ItemKey = "酒管编码值";
                    appConfig.ItemValue = sbParameterRoomState.ToString();
                    appConfigManager.Update(appConfig, out strSetCode);

                    // The language codes from dgvParameterLanguage are joined the same way and
                    // saved under 语言编码值.
                    StringBuilder sbParameterLanguage = new StringBuilder();
                    for (int i = 0; i < dgvParameterLanguage.Rows.Count; i++)
                    {
                        sbParameterLanguage.AppendFormat("{0},", dgvParameterLanguage.Rows[i].Cells[1].Value);
                    }
                    if (sbParameterLanguage.Length > 0)
                    {
                        sbParameterLanguage.Remove(sbParameterLanguage.Length - 1, 1);
                    }
                     appConfig = new AppConfig();
                    appConfig.ItemKey = "语言编码值";
                    appConfig.ItemValue = sbParameterLanguage.ToString();
                    appConfigManager.Update(appConfig, out strSetCode);
                    #endregion

                }//入住退房下发
                else if (saveType == "换房")
                {
                    #region 换房
                    // The room-change string is built with the same format and ComparisonInOut
                    // conversion as the in/out string, and ends with ";true/false;text" from
                    // cbExchange and txtExchange.
                    StringBuilder sbExchange = new StringBuilder();
                    foreach (DataGridViewRow dr in dgvExchange.Rows)
                    {
                        string strChecked = "";
                        if (dr.Cells[0].EditedFormattedValue.ToString() == "True")
                        {
                            strChecked = "T";
                        }
                        if (dr.Cells[5].Value.ToString() == "前补位")
                        {
                            sbExchange.AppendFormat("[({0})|{3}|‖{1}‖{2}],", dr.Cells[4].Value, dr.Cells[3].Value, strChecked, CommMethod.ComparisonInOut(dr.Cells[2].Value.ToString()));
                        }
                        else if (dr.Cells[5].Value.ToString() == "后补位")
                        {
                            sbExchange.AppendFormat("[|{3}|‖{1}‖({0}){2}],", dr.Cells[4].Value, dr.Cells[3].Value, strChecked, CommMethod.ComparisonInOut(dr.Cells[2].Value.ToString()));
                        }
                        else
                        {
                            sbExchange.AppendFormat("[|{0}|‖{1}‖<{3}>{2}],", CommMethod.ComparisonInOut(dr.Cells[2].Value.ToString()), dr.Cells[3].Value, strChecked, dr.Cells[4].Value);
                        }
                    }
                    if (sbExchange.Length > 0)
                    {
                        sbExchange.Remove(sbExchange.Length - 1, 1);
                    }
                    sbExchange.AppendFormat(";{0}", cbExchange.Checked ? "true" : "false");
                    sbExchange.AppendFormat(";{0}", txtExchange.Text);
                    outputintegration.ExchangeHousesParameter = sbExchange.ToString();
                    #endregion 

                }//换房
                else if (saveType == "叫醒")
                {
                    #region  酒管→中间件
                    // The wake-up grids use ComparisonWake instead of ComparisonInOut for column
                    // 2. The segment format is otherwise the same.
                    StringBuilder sbWakeIn = new StringBuilder();
                    foreach (DataGridViewRow dr in dgvWakeIn.Rows)
                    {
                        string strChecked = "";
                        if (dr.Cells[0].EditedFormattedValue.ToString() == "True")
                        {
                            strChecked = "T";
                        }
                        if (dr.Cells[5].Value.ToString() == "前补位")
                        {
                            sbWakeIn.AppendFormat("[({0})|{3}|‖{1}‖{2}],", dr.Cells[4].Value, dr.Cells[3].Value, strChecked, CommMethod.ComparisonWake(dr.Cells[2].Value.ToString()));
                        }
                        else if (dr.Cells[5].Value.ToString() == "后补位")
                        {
                            sbWakeIn.AppendFormat("[|{3}|‖{1}‖({0}){2}],", dr.Cells[4].Value, dr.Cells[3].Value, strChecked, CommMethod.ComparisonWake(dr.Cells[2].Value.ToString()));
                        }
                        else
                        {
                            sbWakeIn.AppendFormat("[|{0}|‖{1}‖<{3}>{2}],", CommMethod.ComparisonWake(dr.Cells[2].Value.ToString()), dr.Cells[3].Value, strChecked, dr.Cells[4].Value);
                        }
                    }
                    if (sbWakeIn.Length > 0)
                    {
                        sbWakeIn.Remove(sbWakeIn.Length - 1, 1);
                    }
                    sbWakeIn.AppendFormat(";{0}", cbWakeIn.Checked ? "true" : "false");
                    sbWakeIn.AppendFormat(";{0}", txtWakeIn.Text);
                    outputintegration.WineTubeWakeParameter = sbWakeIn.ToString();
                    #endregion 
                    #region 中间件→酒管
                    // The middleware-to-hotel wake-up string is stored in MiddleWareParameter.
                    StringBuilder sbWakeOut = new StringBuilder();
                    foreach (DataGridViewRow dr in dgvWakeOut.Rows)
                    {
                        string strChecked = "";
                        if (dr.Cells[0].EditedFormattedValue.ToString() == "True")
                        {
                            strChecked = "T";
                        }
                        if (dr.Cells[5].Value.ToString() == "前补位")
                        {
                            sbWakeOut.AppendFormat("[({0})|{3}|‖{1}‖{2}],", dr.Cells[4].Value, dr.Cells[3].Value, strChecked, CommMethod.ComparisonWake(dr.Cells[2].Value.ToString()));
                        }
                        else if (dr.Cells[5].Value.ToString() == "后补位")
                        {
                            sbWakeOut.AppendFormat("[|{3}|‖{1}‖({0}){2}],", dr.Cells[4].Value, dr.Cells[3].Value, strChecked, CommMethod.ComparisonWake(dr.Cells[2].Value.ToString()));
                        }
                        else
                        {
                            sbWakeOut.AppendFormat("[|{0}|‖{1}‖<{3}>{2}],", CommMethod.ComparisonWake(dr.Cells[2].Value.ToString()), dr.Cells[3].Value, strChecked, dr.Cells[4].Value);
                        }
                    }
                    if (sbWakeOut.Length > 0)
                    {
                        sbWakeOut.Remove(sbWakeOut.Length - 1, 1);
                    }
                    sbWakeOut.AppendFormat(";{0}", cbWakeOut.Checked ? "true" : "false");
                    sbWakeOut.AppendFormat(";{0}", txtWakeOut.Text);
                    outputintegration.MiddleWareParameter = sbWakeOut.ToString();
                    #endregion 

                }//叫醒
                else if (saveType == "房态迷你吧")
                {
                    #region  中间件→酒管房态
                    // The room-state and minibar strings also convert column 2 with
                    // ComparisonWake.
                    StringBuilder sbRoomState = new StringBuilder();
                    foreach (DataGridViewRow dr in dgvFT.Rows)
                    {
                        string strChecked = "";
                        if (dr.Cells[0].EditedFormattedValue.ToString() == "True")
                        {
                            strChecked = "T";
                        }
                        if (dr.Cells[5].Value.ToString() == "前补位")
                        {
                            sbRoomState.AppendFormat("[({0})|{3}|‖{1}‖{2}],", dr.Cells[4].Value, dr.Cells[3].Value, strChecked, CommMethod.ComparisonWake(dr.Cells[2].Value.ToString()));
                        }
                        else if (dr.Cells[5].Value.ToString() == "后补位")
                        {
                            sbRoomState.AppendFormat("[|{3}|‖{1}‖({0}){2}],", dr.Cells[4].Value, dr.Cells[3].Value, strChecked, CommMethod.ComparisonWake(dr.Cells[2].Value.ToString()));
                        }
                        else
                        {
                            sbRoomState.AppendFormat("[|{0}|‖{1}‖<{3}>{2}],", CommMethod.ComparisonWake(dr.Cells[2].Value.ToString()), dr.Cells[3].Value, strChecked, dr.Cells[4].Value);
                        }
                    }
                    if (sbRoomState.Length > 0)
                    {
                        sbRoomState.Remove(sbRoomState.Length - 1, 1);
                    }
                    sbRoomState.AppendFormat(";{0}", cbFT.Checked ? "true" : "false");
                    sbRoomState.AppendFormat(";{0}", txtFT.Text);
                    outputintegration.MiddleRoomStateParameter = sbRoomState.ToString();
                    #endregion
                    #region 中间件→酒管迷你吧
                    // The minibar string is stored in MiddleMNBParameter and ends with cbFTMNB and
                    // txtFTMNB.
                    StringBuilder sbFTMNB = new StringBuilder();
                    foreach (DataGridViewRow dr in dgvFTMNB.Rows)
                    {
                        string strChecked = "";
                        if (dr.Cells[0].EditedFormattedValue.ToString() == "True")
                        {
                            strChecked = "T";
                        }
                        if (dr.Cells[5].Value.ToString() == "前补位")
                        {
                            sbFTMNB.AppendFormat("[({0})|{3}|‖{1}‖{2}],", dr.Cells[4].Value, dr.Cells[3].Value, strChecked, CommMethod.ComparisonWake(dr.Cells[2].Value.ToString()));
                        }
                        else if (dr.Cells[5].Value.ToString() == "后补位")
                        {
                            sbFTMNB.AppendFormat("[|{3}|‖{1}‖({0}){2}],", dr.Cells[4].Value, dr.Cells[3].Value, strChecked, CommMethod.ComparisonWake(dr.Cells[2].Value.ToString()));
                        }
                        else
                        {
                            sbFTMNB.AppendFormat("[|{0}|‖{1}‖<{3}>{2}],", CommMethod.ComparisonWake(dr.Cells[2].Value.ToString()), dr.Cells[3].Value, strChecked, dr.Cells[4].Value);
                        }
                    }
                    if (sbFTMNB.Length > 0)
                    {
                        sbFTMNB.Remove(sbFTMNB.Length - 1, 1);
                    }
                    sbFTMNB.AppendFormat(";{0}", cbFTMNB.Checked ? "true" : "false");
                    sbFTMNB.AppendFormat(";{0}", txtFTMNB.Text);
                    outputintegration.MiddleMNBParameter = sbFTMNB.ToString();
                    #endregion 
                    #region 酒管保存数据
                    StringBuilder sbRoomStateName = new StringBuilder();
                    StringBuilder sbJGBMZ = new StringBuilder();
                    StringBuilder sbPBXBMZ = new StringBuilder();
                    // Columns are read by name, and each grid row adds one entry to each of the
                    // three lists, separated by ';'. Position i in every list therefore comes from
                    // the same row.
                    foreach (DataGridViewRow dr in dgvRoomState.Rows)
                    {
                        sbRoomStateName.AppendFormat("{0};", dr.Cells["RoomStateName"].Value);
                        sbJGBMZ.AppendFormat("{0};", dr.Cells["JGBMZ_M"].Value);
                        sbPBXBMZ.AppendFormat("{0};", dr.Cells["PBXBMZ"].Value);
                    }
                    // The static arrays on FormMain are replaced only when the grid has rows. With
                    // an empty grid they keep their old contents, while the three config items
                    // below are still written as empty strings.
                    if (sbRoomStateName.Length > 0 && sbJGBMZ.Length > 0 && sbPBXBMZ.Length > 0)
                    {
                        sbRoomStateName.Remove(sbRoomStateName.Length - 1, 1);
                        sbJGBMZ.Remove(sbJGBMZ.Length - 1, 1);
                        sbPBXBMZ.Remove(sbPBXBMZ.Length - 1, 1);
                        // Split keeps the row order, so arrayJGBMZ[i] and arrayPBXBMZ[i] form a
                        // pair from the same row.
                        FormMain.arrayJGBMZ = sbJGBMZ.ToString().Split(';');
                        FormMain.arrayPBXBMZ = sbPBXBMZ.ToString().Split(';');
                    }
                    var appConfig1 = new AppConfig();
                    appConfig1.ItemKey = "RoomStateName_Wineshop";
                    appConfig1.ItemValue = sbRoomStateName.ToString();

                    var appConfig2 = new AppConfig();
                    appConfig2.ItemKey = "JGBMZ";
                    appConfig2.ItemValue = sbJGBMZ.ToString();

                    var appConfig3 = new AppConfig();
                    appConfig3.ItemKey = "PBXBMZ";
                    appConfig3.ItemValue = sbPBXBMZ.ToString();
                    strSetCode = "";
                    // All three config items are updated one after another, each with its own
                    // call.
                    appConfigManager.Update(appConfig1, out strSetCode);
                    appConfigManager.Update(appConfig2, out strSetCode);
                    appConfigManager.Update(appConfig3, out strSetCode);
                    #endregion

                }//房态，迷你吧
                #endregion
                #region 更新数据库
                // A non-zero return is treated as failure. Config values written earlier in this
                // method are not undone in that case.
                if (outputintegrationManager.Update(outputintegration, out strSetCode) != 0)
                    MessageClass.ShowMessages("保存失败");
                else
                {
                    //调用主窗体初始化响应下发，修改的时候做到实时更新
                    if (InitOutputParamEvent != null)
                    {
                        // The full record list is reloaded, with an empty filter, only when there
                        // is at least one subscriber.
                        List<Outputintegration> outList = outputintegrationManager.GetModelList("");
                        InitOutputParamEvent(outList);
                    }
                    // Unlike the config items saved earlier, EqualBind and NumPrefix are written
                    // only after the database update succeeds.
                    var appConfig = new AppConfig();
                    appConfig.ItemKey = "EqualBind";
                    appConfig.ItemValue = cbEqualBind.Text;
                    appConfigManager.Update(appConfig, out strSetCode);
                    appConfig = new AppConfig();
                    appConfig.ItemKey = "NumPrefix";
                    appConfig.ItemValue = txtNumPrefix.Text;
                    appConfigManager.Update(appConfig, out strSetCode);
                    // The save is logged with the login name and real name held in static fields
                    // on FormMain.
                    new OperaterecordlogManager().AddMethod(FormMain.strLoginName, FormMain.strTrueName, "保存", JDTXZJJENUM.保存);
                MessageClass.ShowMessages("保存成功");
                }
                #endregion
            }
        }
        #endregion
    }
}
