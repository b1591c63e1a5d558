/*
 * Writes a DataTable into an Excel workbook on disk and then sends that file to the current web
 * client as a download. The constructor or the FileName setter prepares an empty XlsDocument, and
 * CreateExcel fills it. CreateExcel splits the rows into numbered sheets, saves the workbook under
 * FilePath, then writes the saved bytes into the HTTP response. The finalizer later deletes the
 * same file.
 */
using System;
using System.IO;
using System.Data;
using org.in2bits.MyXls;
using System.Web;
using System.Text;

namespace TELSALIA.Web.ExcelLib
{
    /// <summary>
    /// 将数据内容输出到EXCEL
    /// </summary>
    public class DataToExcel
    {
        private string _filePath;
        private string _fileName;
        private org.in2bits.MyXls.XlsDocument doc;

        /// <summary>
        /// 创建EXCEL的文件名称
        /// </summary>
        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
                // Assigning a name discards the current document and starts a new empty one, so
                // set FileName before calling CreateExcel, not after.
                doc = new XlsDocument(_fileName);
            }
        }
        /// <summary>
        /// EXCEL保存的路径
        /// </summary>
        public string FilePath
        {
            get
            {
                return _filePath;
            }
            set
            {
                _filePath = value;
            }
        }

        /// <summary>
        /// 构造函数，创建文件名和文件路径
        /// </summary>
        /// <param name="filePath">EXCEL文件存放路径</param>
        /// <param name="fileName">EXCEL文件名称</param>
        public DataToExcel(string filePath, string fileName)
        {
            doc = new XlsDocument();
            doc.FileName = fileName;
            _fileName = fileName;
            _filePath = filePath;
        }
        /// <summary>
        /// 析构函数，删除已生成的EXCEL文件
        /// </summary>
        ~DataToExcel()
        {
            try
            {
                // Runs only when the garbage collector finalizes the object, so the saved file
                // stays on disk until then; any deletion error is swallowed.
                string FullPath = _filePath + "\\" + _fileName; ;
                File.Delete(FullPath);
            }
            catch { }
        }

        /// <summary>
        /// 新建Excel文件，并且将一个datable数据放入到excel中
        /// </summary>
        /// <param name="dt">数据源</param>
        /// <returns>0成功</returns>
        public int CreateExcel(DataTable dt)
        {
            try
            {
                // One style with thin black borders on all four sides, shared by every header and
                // data cell.
                org.in2bits.MyXls.XF XFStyle = doc.NewXF();
                XFStyle.TopLineStyle = 1;
                XFStyle.TopLineColor = Colors.Black;
                XFStyle.LeftLineStyle = 1;
                XFStyle.LeftLineColor = Colors.Black;
                XFStyle.RightLineStyle = 1;
                XFStyle.RightLineColor = Colors.Black;
                XFStyle.BottomLineStyle = 1;
                XFStyle.BottomLineColor = Colors.Black;


                int ColCount = dt.Columns.Count;
                int RowCount = dt.Rows.Count;
                //##############一个sheet最多只能储存65535行###################
                int rows_sheet = 10000;//每一个sheet放10000条
                //##建立的sheet页数，表示起码有1页
                int sheet_count = 1;
                //##如果数据的行数小于等于rows_sheet，就放到一个sheet里
                //##如果数据的行数大于rows_sheet，计算出建立sheet的页数
                if (RowCount > rows_sheet)
                {
                    // Ceiling division: 25000 rows gives 2 full sheets plus a remainder of 5000,
                    // so 3 sheets; 20000 rows gives exactly 2. An empty table keeps one sheet with
                    // only headers.
                    sheet_count
                        = RowCount % rows_sheet == 0 ? RowCount / rows_sheet : RowCount / rows_sheet + 1;
                }
                //#################截取数据并保存##################
                for (int i = 1; i <= sheet_count; i++)
                {
                    string sheetName = "第" + i.ToString() + "页";
                    Worksheet sheet = doc.Workbook.Worksheets.Add(sheetName);
                    Cells cells = sheet.Cells;
                    //添加列名
                    for (int j = 0; j < ColCount; j++)
                    {
                        // MyXls rows and columns are 1-based; row 1 of every sheet repeats the
                        // column names.
                        Cell cell = cells.Add(1, j + 1, dt.Columns[j].ColumnName, XFStyle);
                    }
                    // Sheet i takes table rows from 10000*(i-1) up to 10000*i, capped at RowCount;
                    // sheet 2 covers rows 10000 to 19999.
                    for (int j = rows_sheet * (i - 1); j < rows_sheet * i && j < RowCount; j++)
                    {
                        for (int k = 0; k < ColCount; k++)
                        {
                            object obj = dt.Rows[j][k];
                            // DBNull is passed as null to the cell.
                            if (dt.Rows[j][k] == DBNull.Value)
                            {
                                obj = null;
                            }
                            // Offsets the table row to the sheet row below the header: row 10000
                            // on sheet 2 maps to 10000-10000+2 = 2.
                            Cell cell = cells.Add(j - rows_sheet * (i - 1) + 2, k + 1, obj, XFStyle);
                        }
                    }
                }
                // Saves into the _filePath folder under the document's name, overwriting any
                // existing file; the read below rebuilds that path with a backslash.
                doc.Save(_filePath, true);

                
                //下载代码================================
                var response = HttpContext.Current.Response;
                // Requires HttpContext.Current; clearing headers and body first keeps earlier page
                // output out of the file.
                response.ClearHeaders();
                response.Clear();
                response.Expires = 0;
                response.Buffer = true;
                response.ContentEncoding = Encoding.GetEncoding("UTF-8");
                response.AddHeader("Accept-Language", "zh-tw");
                // The file name is URL-encoded as UTF-8 so non-ASCII names survive in the header.
                response.AddHeader("content-disposition", "attachment;filename=" + HttpUtility.UrlEncode(_fileName, Encoding.UTF8));
                response.ContentType = "application/octet-stream";
                response.BinaryWrite(File.ReadAllBytes(_filePath + "\\" + _fileName));
                // Ends the request immediately; in ASP.NET this raises ThreadAbortException.
                response.End();
                return 0;
            }
            catch (System.Exception)
            {
                // Rethrows with the original stack trace intact.
                throw;
            }
        }
    }
}
