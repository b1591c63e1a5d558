/*
 * Checks the Excel exports and the charge-scheme import end to end. Each export test builds a
 * table with Table, writes it to a file in a folder of its own from Temp, and reads the file back
 * through NPOI with Read, so the assertions compare plain comma-joined text. CommonExport is
 * driven through its private members by reflection. ExcelAccess goes through a real Save dialog
 * that AnswerSaveDialog fills in, and DataToExcel runs inside a separate AppDomain with a web
 * context. The import test runs MainForm's CheckData and then ImportData against a database table
 * reset from charge_scheme.sql.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using ExcelImport;
using FactoryDataBase;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;
using static BackEnd.Tests.TestSettings;

namespace BackEnd.Tests
{
    public class ExcelTests
    {
        static DataTable Table(int rows)
        {
            // Row i holds ext "80"+i, seconds i, fee i/10 + 0.05 and note "n"+i, except that row
            // 1's note is DBNull. So row 1 reads back as "801,1,0.15," and row 10001 as
            // "8010001,10001,1000.15,n10001", and the null note shows up as an empty last field.
            var dt = new DataTable();
            dt.Columns.Add("ext"); dt.Columns.Add("seconds", typeof(int)); dt.Columns.Add("fee", typeof(decimal)); dt.Columns.Add("note");
            for (int i = 1; i <= rows; i++) dt.Rows.Add("80" + i, i, i / 10m + 0.05m, i == 1 ? (object)DBNull.Value : "n" + i);
            return dt;
        }

        static string Temp(string name)
        {
            // A fresh GUID-named folder per call keeps the files of different tests and runs
            // apart, while the file keeps the plain name the export is given.
            string dir = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        // The sheets as text, a row a line: "ext,seconds,fee,note".
        static List<List<string>> Read(string file)
        {
            // Only the first four columns of each row are read, matching Table's four columns. A
            // missing row becomes "" and a missing cell an empty field, so lines and fields stay
            // aligned with the sheet. Cells become text through NPOI's ToString.
            using (var stream = File.OpenRead(file))
            {
                var book = new HSSFWorkbook(stream);
                var sheets = new List<List<string>>();
                for (int s = 0; s < book.NumberOfSheets; s++)
                {
                    var sheet = book.GetSheetAt(s);
                    var lines = new List<string>();
                    for (int r = 0; r <= sheet.LastRowNum; r++)
                    {
                        IRow row = sheet.GetRow(r);
                        lines.Add(row == null ? "" : string.Join(",", Enumerable.Range(0, 4).Select(c => row.GetCell(c) == null ? "" : row.GetCell(c).ToString())));
                    }
                    sheets.Add(lines);
                }
                return sheets;
            }
        }

        // Answers the Save dialog that the next ShowDialog opens, as a user would: types the name, clicks Save.
        static void AnswerSaveDialog(string file)
        {
            // Tick runs on this thread's message loop, which ShowDialog keeps pumping while the
            // dialog is open, so the handler reaches the dialog even though the caller is blocked
            // in ShowDialog. The timer must be started before that call. It ticks every 300 ms
            // until a modal form is open, then stops, so it answers only once.
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Stop();
                var all = new List<Control>();
                Action<Control> walk = null;
                walk = c => { all.Add(c); foreach (Control k in c.Controls) walk(k); };
                walk(dialog);
                // The file name box is taken to be the first combo box with editable text. If no
                // such box, or no button labelled Save, exists, First throws inside the Tick
                // handler.
                all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                all.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void CommonExport_writes_the_table_and_starts_each_sheet_at_row_2()
        {
            string file = Temp("calls.xls");
            var export = new ExcelExport.CommonExport(Table(10001));
            // Both private fields, saveFileDialog and doc, get the target name, and the private
            // CreateExcel is invoked directly, so no dialog is shown and the workbook goes to the
            // temp file.
            var dialog = (SaveFileDialog)typeof(ExcelExport.CommonExport).GetField("saveFileDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(export);
            dialog.FileName = file;
            var doc = (org.in2bits.MyXls.XlsDocument)typeof(ExcelExport.CommonExport).GetField("doc", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(export);
            doc.FileName = file;
            typeof(ExcelExport.CommonExport).GetMethod("CreateExcel", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(export, new object[] { Table(10001) });
            var sheets = Read(file);
            // 10001 data rows make two sheets. The first holds the header and rows 1 to 10000; the
            // second holds the header again and row 10001 alone.
            Assert.Equal(2, sheets.Count);
            Assert.Equal("ext,seconds,fee,note", sheets[0][0]);
            Assert.Equal("801,1,0.15,", sheets[0][1]);
            Assert.Equal("802,2,0.25,n2", sheets[0][2]);
            Assert.Equal(new[] { "ext,seconds,fee,note", "8010001,10001,1000.15,n10001" }, sheets[1]);
        }

        [Fact]
        public void DataToExcel_writes_the_table_and_sends_it_to_the_web_response()
        {
            // With an HttpContext, Mono's System.Web installs the web configuration for the whole AppDomain:
            // the export runs in an AppDomain of its own so that the other tests keep reading their App.config.
            string file = Temp("web.xls");
            // The new domain copies the current setup information, so it resolves the same
            // assemblies from the same base directory.
            AppDomain web = AppDomain.CreateDomain("web export", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // SetData and GetData carry the file name in and the results out, because
                // ExportInWebContext runs in the other domain and shares no variables with this
                // method.
                web.SetData("file", file);
                web.DoCallBack(ExportInWebContext);
                Assert.Equal("application/octet-stream", web.GetData("sent"));
                // Read before the AppDomain ends: DataToExcel's finalizer deletes the file it sent.
                Assert.Equal("ext,seconds,fee,note\n801,1,0.15,\n802,2,0.25,n2\n803,3,0.35,n3", web.GetData("rows"));
            }
            finally { AppDomain.Unload(web); }
        }

        static void ExportInWebContext()
        {
            // Runs inside the web domain. The response writes into a memory stream, and
            // HttpContext.Current is set so that DataToExcel finds a web request to send the file
            // to.
            string file = (string)AppDomain.CurrentDomain.GetData("file");
            var output = new MemoryStream();
            var response = new HttpResponse(new StreamWriter(output));
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/export", ""), response);
            // If the export ends the response, the resulting thread abort is caught and reset, so
            // the method can still record the content type and the rows.
            try { new TELSALIA.Web.ExcelLib.DataToExcel(Path.GetDirectoryName(file), Path.GetFileName(file)).CreateExcel(Table(3)); }
            catch (ThreadAbortException) { Thread.ResetAbort(); }
            AppDomain.CurrentDomain.SetData("sent", response.ContentType);
            // Only the first sheet is read, and its header and three data rows are joined by
            // newlines for the comparison in the calling test.
            AppDomain.CurrentDomain.SetData("rows", string.Join("\n", Read(file)[0]));
        }

        [Fact]
        public void ExcelAccess_ExportExcel_saves_where_the_user_chose_and_starts_each_sheet_at_row_2()
        {
            string file = Temp("rejected.xls");
            // Must run before ExportExcel, whose dialog blocks this thread until the timer answers
            // it with the temp path.
            AnswerSaveDialog(file);
            string message;
            Assert.Equal(0, ExcelAccess.ExportExcel(Table(10001), "rejected", out message));
            var sheets = Read(file);
            Assert.Equal(new[] { "ext,seconds,fee,note", "8010001,10001,1000.15,n10001" }, sheets[1]);
            Assert.Equal("801,1,0.15,", sheets[0][1]);
            // A null table returns -1 and sets the message that is asserted next.
            Assert.Equal(-1, ExcelAccess.ExportExcel(null, "none", out message));
            Assert.Equal("导出数据为空", message);
        }

        static ImportStandard ChargeScheme(IDataBase db)
        {
            // Maps each spreadsheet header to a charge_scheme column. The import test's saved row
            // shows that the 12 given with 运营商 is written into communication_company_id. The typed
            // templates make CheckData test cell formats, as the rejected "abc" rate shows.
            var std = new ImportStandard { database = db, ImportTableName = "charge_scheme", ImportName = "资费方案" };
            std.chEnList.AddRange(new[] {
                new Template("运营商", "communication_company_id", 12, false), new Template("呼叫方向", "call_direction"), new Template("话务类型", "call_type"),
                new Template("开头码", "head_code", typeof(int), false), new Template("叠加市话(True,False)", "add_city"), new Template("说明", "remark"),
                new Template("目标号码", "target_num"), new Template("起步时长(秒)", "start_length", typeof(int)), new Template("起步间隔(秒)", "start_interval", typeof(int)),
                new Template("起步费率(元)", "start_rate", typeof(decimal)), new Template("起步后单位时长(秒)", "metering_interval", typeof(int)), new Template("起步后费率(元)", "metering_rate", typeof(decimal)) });
            return std;
        }

        [Fact]
        public void MainForm_checks_rows_and_imports_the_good_ones_into_charge_scheme()
        {
            // The table is created from the SQL script before MainForm reads or writes it. The
            // connection settings come from TestSettings.
            IDataBase db = DataBaseFactory.CreateDataBase("MySqlData");
            db.initial(DbHost, DbName, DbUser, DbPassword, DbPort);
            db.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "charge_scheme.sql")), null, true);
            // A run-unique remark lets the query below find only the row that this run imported.
            string remark = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);

            // As LoadDataFromExcel gives a sheet: no header row of its own, the headers in row 1.
            var raw = new DataTable();
            // Columns F1 to F11 carry no meaning; CheckData takes the headers from the first row.
            for (int i = 1; i <= 11; i++) raw.Columns.Add("F" + i);
            raw.Rows.Add("呼叫方向", "话务类型", "开头码", "叠加市话(True,False)", "说明", "目标号码", "起步时长(秒)", "起步间隔(秒)", "起步费率(元)", "起步后单位时长(秒)", "起步后费率(元)");
            // Every column but 运营商 (hidden, default 12) refuses a value repeated in the file.
            raw.Rows.Add("去电", "国内长途", "0", "False", remark, "0755", "180", "60", "0.22", "60", "0.11");
            // This row leaves 话务类型 empty. The next row repeats row 1's 呼叫方向 and has "abc" as a
            // decimal rate, so it collects two messages joined by "；". The last row is all blank.
            raw.Rows.Add("来电", "", "1", "True", remark + "b", "0756", "181", "61", "0.23", "61", "0.12");
            raw.Rows.Add("去电", "国际长途", "00", "-", remark + "c", "0757", "182", "62", "abc", "62", "0.13");
            raw.Rows.Add("", "", "", "", "", "", "", "", "", "", "");

            var form = new MainForm(ChargeScheme(db));
            // "" means the sheet as a whole was accepted. Per-row results sit in ErrorColumn of
            // CheckedData, where the header row and the blank row no longer appear, which leaves
            // three rows. Of the two rows sharing 去电, only the later one is marked.
            Assert.Equal("", form.CheckData(raw));
            var errors = form.CheckedData.Rows.Cast<DataRow>().Select(r => (string)r[MainForm.ErrorColumn]).ToArray();
            Assert.Equal(3, errors.Length);
            Assert.Equal("", errors[0]);
            Assert.Equal("[话务类型]不能为空", errors[1]);
            Assert.Equal("[呼叫方向]重复；[起步费率(元)]格式有误", errors[2]);

            // Only the row without a message is imported, so 1 is returned. start_rate comes back
            // as 0.2200, and the two rejected rows stay in CheckedData.
            Assert.Equal(1, form.ImportData());
            var saved = db.ExecuteQuery("SELECT communication_company_id, call_direction, head_code, start_rate FROM charge_scheme WHERE remark = @remark", new Dictionary<string, object> { { "@remark", remark } }, true);
            Assert.Equal("12,去电,0,0.2200", string.Join(",", saved.Rows[0].ItemArray));
            Assert.Equal(2, form.CheckedData.Rows.Count);

            // A sheet whose only header is 呼叫方向 fails at once, with a message naming a column it
            // lacks, here 话务类型.
            Assert.Equal("Excel文件中缺少列[话务类型]", form.CheckData(new DataTable { Columns = { "F1" }, Rows = { } }.Also(t => t.Rows.Add("呼叫方向"))));
        }
    }

    static class DataTableExtensions
    {
        /// <summary>
        /// Runs the action on the table and returns the same table, so a table can be built and
        /// filled inside one expression.
        /// </summary>
        public static DataTable Also(this DataTable t, Action<DataTable> act) { act(t); return t; }
    }
}
