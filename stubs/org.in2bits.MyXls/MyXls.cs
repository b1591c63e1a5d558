// Stand-in for the outside library org.in2bits.MyXls, which no registry serves: the members that
// CommonExport (008), DataToExcel (021) and ExcelAccess (009) use, writing real .xls files through NPOI (HSSF).
// Rows and columns count from 1. A cell keeps the style its XF had when the cell was added.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace org.in2bits.MyXls
{
    public class XlsDocument
    {
        public XlsDocument() { Workbook = new Workbook(); }

        public XlsDocument(string fileName) : this() { FileName = fileName; }

        public string FileName { get; set; }

        public Workbook Workbook { get; private set; }

        public XF NewXF() { return new XF(); }

        /// <summary>Writes FileName inside the folder (a rooted FileName is written as it is).</summary>
        public void Save(string folder, bool overwrite)
        {
            string path = Path.Combine(folder, FileName);
            if (File.Exists(path) && !overwrite) throw new IOException(path + " exists");
            var book = new HSSFWorkbook();
            var styles = new Dictionary<string, ICellStyle>();
            foreach (Worksheet worksheet in Workbook.Worksheets.All)
            {
                ISheet sheet = book.CreateSheet(worksheet.Name);
                foreach (Cell cell in worksheet.Cells.All)
                {
                    IRow row = sheet.GetRow(cell.Row - 1) ?? sheet.CreateRow(cell.Row - 1);
                    ICell target = row.CreateCell(cell.Column - 1);
                    SetValue(target, cell.Value);
                    if (cell.Style != null) target.CellStyle = StyleOf(book, styles, cell.Style);
                }
            }
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                book.Write(stream);
            }
        }

        private static void SetValue(ICell target, object value)
        {
            if (value == null) return;
            if (value is bool) target.SetCellValue((bool)value);
            else if (value is DateTime) target.SetCellValue((DateTime)value);
            else if (value is string) target.SetCellValue((string)value);
            else if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal)
                target.SetCellValue(Convert.ToDouble(value));
            else target.SetCellValue(value.ToString());
        }

        private static ICellStyle StyleOf(HSSFWorkbook book, Dictionary<string, ICellStyle> styles, XF xf)
        {
            string key = xf.Key;
            ICellStyle style;
            if (styles.TryGetValue(key, out style)) return style;
            style = book.CreateCellStyle();
            style.BorderTop = (BorderStyle)xf.TopLineStyle;
            style.BorderLeft = (BorderStyle)xf.LeftLineStyle;
            style.BorderRight = (BorderStyle)xf.RightLineStyle;
            style.BorderBottom = (BorderStyle)xf.BottomLineStyle;
            style.TopBorderColor = xf.TopLineColor.Index;
            style.LeftBorderColor = xf.LeftLineColor.Index;
            style.RightBorderColor = xf.RightLineColor.Index;
            style.BottomBorderColor = xf.BottomLineColor.Index;
            if (!string.IsNullOrEmpty(xf.Format)) style.DataFormat = book.CreateDataFormat().GetFormat(xf.Format);
            styles[key] = style;
            return style;
        }
    }

    public class Workbook
    {
        public Workbook() { Worksheets = new Worksheets(); }

        public Worksheets Worksheets { get; private set; }
    }

    public class Worksheets
    {
        internal readonly List<Worksheet> All = new List<Worksheet>();

        public Worksheet Add(string name)
        {
            var sheet = new Worksheet(name);
            All.Add(sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        internal Worksheet(string name) { Name = name; Cells = new Cells(); }

        public string Name { get; private set; }

        public Cells Cells { get; private set; }
    }

    public class Cells
    {
        internal readonly List<Cell> All = new List<Cell>();

        public Cell Add(int row, int column, object value) { return Add(row, column, value, null); }

        public Cell Add(int row, int column, object value, XF xf)
        {
            if (row < 1 || column < 1) throw new ArgumentOutOfRangeException(row < 1 ? "row" : "column", "rows and columns count from 1");
            var cell = new Cell(row, column, value, xf == null ? null : xf.Copy());
            All.Add(cell);
            return cell;
        }
    }

    public class Cell
    {
        internal Cell(int row, int column, object value, XF style) { Row = row; Column = column; Value = value; Style = style; }

        public int Row { get; private set; }

        public int Column { get; private set; }

        public object Value { get; private set; }

        internal XF Style { get; private set; }
    }

    /// <summary>A cell format: line styles and colours of the four borders, and a number format.</summary>
    public class XF
    {
        public ushort TopLineStyle { get; set; }
        public ushort LeftLineStyle { get; set; }
        public ushort RightLineStyle { get; set; }
        public ushort BottomLineStyle { get; set; }
        public Color TopLineColor { get; set; } = Colors.Black;
        public Color LeftLineColor { get; set; } = Colors.Black;
        public Color RightLineColor { get; set; } = Colors.Black;
        public Color BottomLineColor { get; set; } = Colors.Black;
        public string Format { get; set; } = StandardFormats.General;

        internal XF Copy() { return (XF)MemberwiseClone(); }

        internal string Key
        {
            get { return string.Join("|", TopLineStyle, LeftLineStyle, RightLineStyle, BottomLineStyle, TopLineColor.Index, LeftLineColor.Index, RightLineColor.Index, BottomLineColor.Index, Format); }
        }
    }

    public class Color
    {
        internal Color(short index) { Index = index; }

        internal short Index { get; private set; }
    }

    public static class Colors
    {
        /// <summary>
        /// Only black is offered, where MyXls names many colours; with the Color constructor
        /// internal, every border colour here is black.
        /// </summary>
        public static readonly Color Black = new Color(NPOI.HSSF.Util.HSSFColor.Black.Index);
    }

    /// <summary>Excel's built-in number formats by name.</summary>
    public static class StandardFormats
    {
        public const string General = "General";
        public const string Text = "@";
        public const string Decimal_1 = "0.0";
        public const string Decimal_2 = "0.00";
        public const string Decimal_3 = "0.000";
        public const string Decimal_4 = "0.0000";
    }
}
