/*
 * Exports a DataTable to an .xls workbook with the MyXls library. StartExport asks for a target
 * path in a save dialog, checks that the path is non-empty and ends in .xls, then runs CreateExcel
 * on a BackgroundWorker. When the worker finishes, the completion handler either reports the error
 * or offers to open the file. CreateExcel splits the rows into sheets of 10000, gives each sheet a
 * bordered header row, and saves to the dialog's FileName. The dialog and the XlsDocument are
 * shared state, read both by the UI thread and by the worker.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using org.in2bits.MyXls;
using System.Windows.Forms;
using System.Diagnostics;

namespace ExcelExport
{
    /// <summary>
    /// 将指定的 DataTable 导出到excel
    /// </summary>
    public class CommonExport
    {
        /// <summary>
        /// Created once in the constructor; CreateExcel adds its sheets to this document.
        /// </summary>
        XlsDocument doc;
        DataTable source;
        public string FileName { get; set; }
        /// <summary>
        /// Its FileName holds the chosen path, which is read later by both the worker and the
        /// completion handler.
        /// </summary>
        SaveFileDialog saveFileDialog = new SaveFileDialog();
        public CommonExport(DataTable dt)
        {
            doc = new XlsDocument();
            source = dt;
        }

        /// <summary>
        /// Runs after the worker ends. e.Error carries any exception rethrown by CreateExcel. On
        /// success, the saved file is started through the shell, which opens it with the program
        /// registered for .xls.
        /// </summary>
        void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show("导出失败: " + e.Error.Message);
                return;
            }
            if (MessageBox.Show("导出操作完成, 您想打开该Excel文件么?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                Process.Start(saveFileDialog.FileName);
            }
        }


        /// <summary>
        /// Runs on the worker thread. It ignores the argument passed to RunWorkerAsync, and
        /// CreateExcel reads the path from the dialog instead.
        /// </summary>
        void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            CreateExcel(source);
        }

        /// <summary>
        /// 开始导出
        /// </summary>
        public void StartExport()
        {
            // Prefills the dialog with the FileName property as the suggested name.
            saveFileDialog.FileName = this.FileName;
            saveFileDialog.Filter = "Excel (*.xls)|*.xls";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (!saveFileDialog.FileName.Equals(string.Empty))
                {
                    // The extension is lower-cased before the comparison, so "Report.XLS" is
                    // accepted too.
                    if (Path.GetExtension(saveFileDialog.FileName).ToLower().Equals(".xls"))
                    {
                        doc.FileName = saveFileDialog.FileName;
                     
                        BackgroundWorker bg = new BackgroundWorker();
                        bg.DoWork += new DoWorkEventHandler(bg_DoWork);
                        bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bg_RunWorkerCompleted);
                        // Returns at once, so StartExport does not wait for the export to finish.
                        bg.RunWorkerAsync((object)saveFileDialog.FileName);
                    }
                    else
                    {
                        MessageBox.Show("文件格式不正确");
                    }
                }
                else
                {
                    MessageBox.Show("需要指定一个保存的目录");
                }
            }
        }
 
        #region 导出DataTable到Excel
        /// <summary>
        /// 面向对象创建EXCEL
        /// </summary>
        int CreateExcel(DataTable dt)
        {
            
            try
            {
                //XF是Excel列样式对象 新建一个XF对象实例
                XF xf = doc.NewXF();
                // A single XF object is used for the header and for every data cell, and each cell
                // gets a thin black border on all four sides.
                xf.TopLineStyle = 1;
                xf.TopLineColor = Colors.Black;
                xf.LeftLineStyle = 1;
                xf.LeftLineColor = Colors.Black;
                xf.RightLineStyle = 1;
                xf.RightLineColor = Colors.Black;
                xf.BottomLineStyle = 1;
                xf.BottomLineColor = Colors.Black;
               
                int TotalColumn = dt.Columns.Count;
                int TotalRow = dt.Rows.Count;
                int pagesize = 10000;               

                int pagenum = 1;
                if (TotalRow > pagesize)
                {
                    // This is ceiling division. For example, 25000 rows give 2 with remainder
                    // 5000, so 3 sheets, while 20000 rows give exactly 2. With 0 rows pagenum
                    // stays 1, producing one sheet that holds only the header.
                    pagenum = TotalRow % pagesize == 0 ? TotalRow / pagesize : TotalRow / pagesize + 1;
                }

                for (int iSheet = 1; iSheet <= pagenum; iSheet++)
                {
                    string sheetName = "第" + iSheet.ToString() + "页";
                    //往Excel添加Sheet 并以页码命名，一般使用面向对象创建Excel都是以Workbook对象为起点。
                    Worksheet sheet = doc.Workbook.Worksheets.Add(sheetName);
                    //创建Cells对象实例 然后把所有格子赋值给一个Cells实例
                    Cells cells = sheet.Cells;

           
       
                    for (int iColumn = 0; iColumn < TotalColumn; iColumn++)
                    {
                        //Cells是一个添加单元格的方法  参数1代表Excel中的Row(行)  参数2代表Excel中的Column(列)
                        //cells.Add(1, 1, "TestA") 表示在Excel的第一行  第一列也就是A1格子添加一个值为TestA的值
                        cells.Add(1, iColumn + 1, dt.Columns[iColumn].ColumnName, xf);//添加表头
                    }              
                              

                    // Sheet iSheet covers table rows from pagesize*(iSheet-1) up to but excluding
                    // pagesize*iSheet, capped at TotalRow. For 25000 rows, sheet 3 gets rows 20000
                    // to 24999.
                    for (int iRow = pagesize * (iSheet - 1); iRow < pagesize * iSheet && iRow < TotalRow; iRow++)
                    {
                        for (int iColumn = 0; iColumn < TotalColumn; iColumn++)
                        {
                            object value = dt.Rows[iRow][iColumn];
                            // DBNull cells are written as null values.
                            if (dt.Rows[iRow][iColumn] == DBNull.Value)
                            {
                                value = null;
                            }

                            // The type is taken from the original cell, so a DBNull cell falls
                            // through to General. For decimals, the format is chosen by the count
                            // of characters after the first '.' in ToString, so 12.50 gives "50"
                            // and Decimal_2. With no '.', IndexOf is -1 and the whole string is
                            // counted, so 125 gives Decimal_3. Above 4 digits, Format keeps
                            // whatever was set before.
                            if ("Decimal".Equals(dt.Rows[iRow][iColumn].GetType().Name))
                            {
                                if (value!=null &&
                                    value.ToString().Substring(value.ToString().IndexOf(".") + 1).Length == 1)
                                {
                                    xf.Format = StandardFormats.Decimal_1;
                                }
                                else if (value!=null &&
                                    value.ToString().Substring(value.ToString().IndexOf(".") + 1).Length == 2)
                                {
                                    xf.Format = StandardFormats.Decimal_2;
                                }
                                else if (value!=null &&
                                    value.ToString().Substring(value.ToString().IndexOf(".") + 1).Length == 3)
                                {
                                    xf.Format = StandardFormats.Decimal_3;
                                }
                                else if (value!=null &&
                                    value.ToString().Substring(value.ToString().IndexOf(".") + 1).Length == 4)
                                {
                                    xf.Format = StandardFormats.Decimal_4;
                                }
                            }
                            else if("String".Equals(dt.Rows[iRow][iColumn].GetType().Name))
                            {
                                // String values get the Text format.
                                xf.Format = StandardFormats.Text;
                            }
                            else
                            {
                                xf.Format = StandardFormats.General;
                            }
                            // Rows are counted within the sheet: table row indices are 0-based,
                            // Excel rows are 1-based and row 1 holds the header, hence the +2.
                            cells.Add(iRow - pagesize * (iSheet - 1) + 2, iColumn + 1, value, xf);   
                        }
                    }
                }
                // Writes the whole workbook to the chosen path only after every sheet has been
                // filled.
                doc.Save(saveFileDialog.FileName, true);
                return 0;
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, and the exception reaches
                // bg_RunWorkerCompleted as e.Error.
                throw;
            }
        }
        #endregion
    }
}
