/*
 * Runs an Excel import against an ImportStandard. btnOpen loads an .xls sheet, and CheckData maps
 * its header row to the templates and validates every data row into checkedData. btnImport then
 * inserts the rows without errors, and btnExport writes the rejected rows back out to Excel.
 * checkedData is the shared state: CheckData replaces it, the grid is bound to it, GoodRows reads
 * it, and ImportData removes each row it inserts. After an import, only rejected rows and rows
 * whose insert affected nothing remain, and an empty ErrorColumn text is what marks a row as good.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ExcelImport
{
    /// <summary>
    /// 导入窗体：选择Excel文件，按模板逐行检查，显示检查结果，把合格的行导入数据表，不合格的行可导出
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 检查结果中存放错误信息的列
        /// </summary>
        public const string ErrorColumn = "错误信息";

        /// <summary>
        /// Supplies the templates in chEnList, the target table, the display name and the default
        /// database for every check and insert.
        /// </summary>
        private ImportStandard importStd;
        /// <summary>
        /// Null until the first CheckData, so ImportData returns 0 and the export receives null
        /// before a file is loaded.
        /// </summary>
        private DataTable checkedData;

        public MainForm(ImportStandard importStd)
        {
            InitializeComponent();
            this.importStd = importStd;
            this.Text = importStd.ImportName + "导入";
        }

        /// <summary>
        /// 检查后的数据：每个模板一列（列名为中文名，值已转换、替换），另加错误信息列
        /// </summary>
        public DataTable CheckedData
        {
            get { return checkedData; }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Excel文件(*.xls)|*.xls";
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // A null result or a workbook with no tables ends the handler silently; only the first
            // table is ever checked.
            DataSet ds = ExcelAccess.LoadDataFromExcel(ofd.FileName);
            if (ds == null || ds.Tables.Count == 0)
            {
                return;
            }
            // A non-empty message means the file itself was unusable; problems in individual rows
            // appear in the grid instead.
            string message = CheckData(ds.Tables[0]);
            if (message.Length > 0)
            {
                MessageBox.Show(message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 检查LoadDataFromExcel读出的表：第一行为列标题（模板的中文名），其余每行按模板检查
        /// </summary>
        /// <returns>文件本身的问题（缺少列），没有时为空串</returns>
        public string CheckData(DataTable raw)
        {
            // Rebuilt and rebound to the grid before any early return, so an unusable file leaves
            // an empty grid with the right columns, not the previous results. Columns are typed
            // object because a cell may hold a converted value, a default, DBNull or raw text that
            // failed conversion.
            checkedData = new DataTable();
            foreach (Template template in importStd.chEnList)
            {
                checkedData.Columns.Add(template.ChName, typeof(object));
            }
            checkedData.Columns.Add(ErrorColumn, typeof(string));
            dgvData.DataSource = checkedData;

            if (raw.Rows.Count == 0)
            {
                return "Excel文件中没有数据";
            }
            // Only visible templates need a sheet column. The scan does not stop at the first
            // match, so a repeated header maps to its last column: headers [A, B, A] map A to
            // index 2.
            Dictionary<Template, int> columnOf = new Dictionary<Template, int>();
            foreach (Template template in importStd.chEnList)
            {
                if (!template.Visible)
                {
                    continue;
                }
                int index = -1;
                for (int i = 0; i < raw.Columns.Count; i++)
                {
                    if (Convert.ToString(raw.Rows[0][i]).Trim() == template.ChName)
                    {
                        index = i;
                    }
                }
                if (index < 0)
                {
                    return "Excel文件中缺少列[" + template.ChName + "]";
                }
                columnOf[template] = index;
            }

            // seen is shared by all rows of this call, so duplicate detection spans the whole
            // sheet. The second occurrence is flagged, and the first stays good.
            Dictionary<Template, HashSet<string>> seen = new Dictionary<Template, HashSet<string>>();
            for (int r = 1; r < raw.Rows.Count; r++)
            {
                DataRow source = raw.Rows[r];
                // A row whose mapped cells are all blank after trimming is skipped and counted
                // nowhere; cells in unmapped columns play no part in this test.
                bool empty = true;
                foreach (int index in columnOf.Values)
                {
                    if (Convert.ToString(source[index]).Trim().Length > 0)
                    {
                        empty = false;
                    }
                }
                if (empty)
                {
                    continue;
                }
                DataRow row = checkedData.NewRow();
                List<string> errors = new List<string>();
                foreach (Template template in importStd.chEnList)
                {
                    // Invisible templates get null text and never index columnOf, which holds only
                    // visible ones.
                    row[template.ChName] = CheckValue(template, template.Visible ? Convert.ToString(source[columnOf[template]]).Trim() : null, seen, errors);
                }
                // Errors are joined with a full-width semicolon; an empty join is what GoodRows
                // treats as a passing row.
                row[ErrorColumn] = string.Join("；", errors);
                checkedData.Rows.Add(row);
            }
            lblInfo.Text = string.Format("共 {0} 行，合格 {1} 行", checkedData.Rows.Count, GoodRows().Count);
            return "";
        }

        /// <summary>
        /// 按模板检查一个值，问题记入errors，返回写入数据库的值
        /// </summary>
        private object CheckValue(Template template, string text, Dictionary<Template, HashSet<string>> seen, List<string> errors)
        {
            if (!template.Visible)
            {
                return template.DefaultValue ?? DBNull.Value;
            }
            // For blank text a DefaultValue wins over the AllowNull rule, so a required field with
            // a default never reports as empty.
            if (text.Length == 0)
            {
                if (template.DefaultValue != null)
                {
                    return template.DefaultValue;
                }
                if (!template.AllowNull)
                {
                    errors.Add("[" + template.ChName + "]不能为空");
                }
                return DBNull.Value;
            }
            object value;
            try
            {
                // Convert.ChangeType uses the current culture and throws on bad text. The raw text
                // is then returned so the grid shows what was typed, and all later checks for this
                // value are skipped.
                value = Convert.ChangeType(text, template.DataType);
            }
            catch (Exception)
            {
                errors.Add("[" + template.ChName + "]格式有误");
                return text;
            }
            // Duplicates compare the trimmed text, not the converted value, so "1" and "01" in a
            // numeric field count as different.
            if (!template.AllowRepeat)
            {
                if (!seen.ContainsKey(template))
                {
                    seen[template] = new HashSet<string>();
                }
                if (!seen[template].Add(text))
                {
                    errors.Add("[" + template.ChName + "]重复");
                }
            }
            DataExist exist = template.DataExistModel;
            if (exist != null && !string.IsNullOrEmpty(exist.TableName) && !string.IsNullOrEmpty(exist.FieldName))
            {
                // One COUNT query per value per row, run against the rule's own Database when set
                // and otherwise the import's, with the converted value bound as @value.
                object count = (exist.Database ?? importStd.database).ExecuteScalar("SELECT COUNT(*) FROM " + exist.TableName + " WHERE " + exist.FieldName + " = @value",
                    new Dictionary<string, object> { { "@value", value } }, true);
                if (Convert.ToInt32(count) == 0)
                {
                    errors.Add("[" + template.ChName + "]在" + exist.TableName + "中不存在");
                }
            }
            BackData back = template.BackDataModel;
            if (back != null && !string.IsNullOrEmpty(back.TableName) && !string.IsNullOrEmpty(back.FieldName) && !string.IsNullOrEmpty(back.BackFieldName))
            {
                // 备查值按原值缓存在BackList中
                if (!back.BackList.ContainsKey(text))
                {
                    back.BackList[text] = (back.Database ?? importStd.database).ExecuteScalar("SELECT " + back.BackFieldName + " FROM " + back.TableName + " WHERE " + back.FieldName + " = @value",
                        new Dictionary<string, object> { { "@value", value } }, true);
                }
                if (back.BackList[text] == null || back.BackList[text] == DBNull.Value)
                {
                    errors.Add("[" + template.ChName + "]在" + back.TableName + "中没有对应的" + back.BackFieldName);
                }
                else
                {
                    // A found lookup result replaces the converted value, so the grid and the
                    // insert carry the looked-up field instead of what was typed.
                    value = back.BackList[text];
                }
            }
            return value;
        }

        private List<DataRow> GoodRows()
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in checkedData.Rows)
            {
                if (Convert.ToString(row[ErrorColumn]).Length == 0)
                {
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// 把合格的行的入库列写入ImportTableName
        /// </summary>
        /// <returns>写入的行数</returns>
        public int ImportData()
        {
            if (checkedData == null)
            {
                return 0;
            }
            List<string> fields = new List<string>();
            List<string> names = new List<string>();
            // Parameter names are numbered by position among AllowDataBase templates. Templates [A
            // db, B no db, C db] give fields A,C and names @p0,@p1, and the per-row loop below
            // rebuilds the same order so each @pN matches its column.
            foreach (Template template in importStd.chEnList)
            {
                if (template.AllowDataBase)
                {
                    fields.Add(template.EnName);
                    names.Add("@p" + names.Count);
                }
            }
            string sql = "INSERT INTO " + importStd.ImportTableName + " (" + string.Join(",", fields) + ") VALUES (" + string.Join(",", names) + ")";
            int imported = 0;
            // GoodRows returns a separate list, which lets rows be removed from checkedData while
            // this loop runs.
            List<DataRow> good = GoodRows();
            foreach (DataRow row in good)
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                foreach (Template template in importStd.chEnList)
                {
                    if (template.AllowDataBase)
                    {
                        parameters.Add("@p" + parameters.Count, row[template.ChName]);
                    }
                }
                // A row leaves checkedData only when the insert reports affected rows; otherwise
                // it stays in the grid and counts as not imported.
                if (importStd.database.ExecuteNonQuery(sql, parameters, true) > 0)
                {
                    imported++;
                    checkedData.Rows.Remove(row);
                }
            }
            lblInfo.Text = string.Format("导入 {0} 行，未导入 {1} 行", imported, checkedData.Rows.Count);
            return imported;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            int imported = ImportData();
            MessageBox.Show("成功导入" + imported + "行", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // rejected stays null when nothing has been checked, and ExportExcel's handling of
            // null decides what message appears.
            DataTable rejected = null;
            if (checkedData != null)
            {
                // Clone copies the column layout without rows, so ImportRow adds only the rows
                // with error text, ErrorColumn included.
                rejected = checkedData.Clone();
                foreach (DataRow row in checkedData.Rows)
                {
                    if (Convert.ToString(row[ErrorColumn]).Length > 0)
                    {
                        rejected.ImportRow(row);
                    }
                }
            }
            string message;
            // Only a result of -1 counts as failure, and only then is the message shown.
            if (ExcelAccess.ExportExcel(rejected, importStd.ImportName + "未导入数据", out message) == -1)
            {
                MessageBox.Show(message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
