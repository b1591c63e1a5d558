/*
 * Moves table data between DataTable objects and .xls Excel files in a Windows Forms app. Export
 * asks the user for a target path, writes the table through the MyXls library in sheets of at most
 * 10000 data rows under a header row, and reports the outcome as an int code plus a message.
 * Import opens a workbook through the Jet OLE DB provider and reads each worksheet into its own
 * DataTable in one DataSet. Both methods are static and share no state.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Data.OleDb;

namespace ExcelImport
{
    public class ExcelAccess
    {
        /// <summary>
        /// 导出数据到Excel表
        /// </summary>
        /// <param name="dt">要导出的数据源</param>
        /// <param name="filedName">文件初始文件名</param>
        /// <returns></returns>
        public static int ExportExcel(DataTable dt, string filedName, out string strReturn)
        {
            try
            {
                if (dt != null)
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.FileName = filedName;//初始文件名
                    sfd.SupportMultiDottedExtensions = false;//是否不被指定用句点提供多个文件扩展名
                    sfd.Filter = "Excel文件(*.xls)|*.xls";
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        FileInfo fileInfo = new FileInfo(sfd.FileName);
                        org.in2bits.MyXls.XlsDocument xls = new org.in2bits.MyXls.XlsDocument();
                        xls.FileName = fileInfo.Name;

                        // Despite its name, rowCount holds the number of columns.
                        int rowCount = dt.Columns.Count;

                        int rows = dt.Rows.Count;
                        int maxRows = 10000;
                        int sheetCount = 1;
                        if (rows > maxRows)
                        {
                            // Ceiling division, for example 25000 rows gives 2 with remainder
                            // 5000, so 3 sheets, while 20000 rows gives exactly 2.
                            sheetCount = rows % maxRows == 0 ? (rows / maxRows) : (rows / maxRows + 1);
                        }
                        for (int sheetI = 1; sheetI <= sheetCount; sheetI++)
                        {
                            string sheetName = "sheet" + sheetI.ToString();
                            org.in2bits.MyXls.Worksheet sheet = xls.Workbook.Worksheets.Add(sheetName);
                            org.in2bits.MyXls.Cells cells = sheet.Cells;

                            //设置列名
                            for (int i = 0; i < rowCount; i++)
                            {
                                // Row 1 of every sheet repeats the column names, so each sheet
                                // stands alone.
                                cells.Add(1, i + 1, dt.Columns[i].ColumnName);
                            }

                            //添加每行数据,Excel限制小于65535行
                            for (int i = maxRows * (sheetI - 1); i < maxRows * sheetI && i < rows; i++)
                            {
                                for (int k = 0; k < rowCount; k++)
                                {
                                    object obj = dt.Rows[i][k];
                                    // DBNull is turned into null before it is passed to the cell.
                                    if (dt.Rows[i][k] == DBNull.Value)
                                    {
                                        obj = null;
                                    }
                                    // Maps the table index to a sheet row, for example i = 10000
                                    // on sheet 2 gives 10000 - 10000 + 2 = row 2, just under the
                                    // header.
                                    cells.Add(i - maxRows * (sheetI - 1) + 2, k + 1, obj);
                                }
                            }
                        }

                        xls.Save(fileInfo.DirectoryName, true);
                        strReturn = "";
                        return 0;
                    }

                    strReturn = "";
                    return 1;
                }

                strReturn = "导出数据为空";
                return -1;
            }
            catch (Exception)
            {
                strReturn = "导出发生异常";
                return -1;
            }
        }

        public static DataSet LoadDataFromExcel(string filePath)
        {
            // HDR=False makes the first sheet row come back as data with generated column names,
            // and IMEX=1 asks the driver to read mixed-type columns as text.
            string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                                   "Data Source=" + filePath + ";" + "Extended Properties='Excel 8.0;HDR=False;IMEX=1'";
            OleDbConnection oleDBConnection = new OleDbConnection(strConn);
            try
            {
                oleDBConnection.Open();
                // Lists only entries of type TABLE, whose TABLE_NAME values are then queried one
                // by one.
                DataTable tableName = oleDBConnection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                DataSet ds = new DataSet();
                foreach (DataRow dr in tableName.Rows)
                {
                    DataTable dt = new DataTable();
                    string sql = string.Format("SELECT * FROM  [{0}] ", dr["TABLE_NAME"].ToString());
                    OleDbDataAdapter oda = new OleDbDataAdapter(sql, oleDBConnection);
                    oda.Fill(dt);

                    // Tables are added in the order the schema query returned them.
                    ds.Tables.Add(dt);
                }
                oleDBConnection.Close();
                return ds;
            }
            catch (Exception ex)
            {
                // On failure the user sees the reason and the caller gets null, not an empty
                // DataSet.
                MessageBox.Show("数据绑定Excel失败!失败原因：" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                oleDBConnection.Close();
                return null;
            }
        }
    }
}
