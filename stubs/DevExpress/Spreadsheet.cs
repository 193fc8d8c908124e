// Stand-in for DevExpress Spreadsheet (not served here): a Workbook that hands the work on to NPOI. It
// loads XLS or XLSX files and streams, inserts and copies worksheets, and saves in the format that the
// file name's extension names (.xls: Excel 97-2003, else XLSX).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;

namespace DevExpress.Spreadsheet
{
    public enum DocumentFormat { Undefined, Xls, Xlsx, Csv }

    public class Worksheet
    {
        internal Worksheet(ISheet sheet) { Sheet = sheet; }
        internal ISheet Sheet;
        public string Name => Sheet.SheetName;

        /// <summary>Copies the other sheet's cell values, bold fonts, merged regions and column widths.</summary>
        public void CopyFrom(Worksheet source) => Copy(source.Sheet, Sheet);

        /// <summary>
        /// Only values, formulas, bold fonts, merged regions and column widths carry over here, and
        /// blank or error cells and all other formatting are dropped, while DevExpress CopyFrom
        /// copies a sheet's full formatting.
        /// </summary>
        internal static void Copy(ISheet from, ISheet to)
        {
            var styles = new Dictionary<short, ICellStyle>();
            for (int r = from.FirstRowNum; r <= from.LastRowNum; r++)
            {
                var row = from.GetRow(r);
                if (row == null)
                    continue;
                var newRow = to.GetRow(r) ?? to.CreateRow(r);
                if (row.FirstCellNum < 0)
                    continue;
                for (int c = row.FirstCellNum; c < row.LastCellNum; c++)
                {
                    var cell = row.GetCell(c);
                    if (cell == null)
                        continue;
                    var newCell = newRow.CreateCell(c);
                    switch (cell.CellType)
                    {
                        case CellType.Numeric: newCell.SetCellValue(cell.NumericCellValue); break;
                        case CellType.Boolean: newCell.SetCellValue(cell.BooleanCellValue); break;
                        case CellType.Formula: newCell.SetCellFormula(cell.CellFormula); break;
                        case CellType.String: newCell.SetCellValue(cell.StringCellValue); break;
                    }
                    var font = cell.CellStyle.GetFont(from.Workbook);
                    if (font.IsBold)
                    {
                        if (!styles.TryGetValue(0, out var bold))
                        {
                            bold = to.Workbook.CreateCellStyle();
                            var f = to.Workbook.CreateFont();
                            f.IsBold = true;
                            bold.SetFont(f);
                            styles[0] = bold;
                        }
                        newCell.CellStyle = bold;
                    }
                }
            }
            for (int i = 0; i < from.NumMergedRegions; i++)
                to.AddMergedRegion(from.GetMergedRegion(i));
            int columns = 0;
            for (int r = from.FirstRowNum; r <= from.LastRowNum; r++)
                columns = Math.Max(columns, from.GetRow(r)?.LastCellNum ?? 0);
            for (int c = 0; c < columns; c++)
                to.SetColumnWidth(c, from.GetColumnWidth(c));
        }
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        readonly Workbook owner;
        internal WorksheetCollection(Workbook owner) { this.owner = owner; }

        public int Count => owner.Book.NumberOfSheets;
        public Worksheet this[int index] => new Worksheet(owner.Book.GetSheetAt(index));
        public Worksheet this[string name] => new Worksheet(owner.Book.GetSheet(name));

        public Worksheet Insert(int index, string name)
        {
            var sheet = owner.Book.CreateSheet(name);
            owner.Book.SetSheetOrder(name, index);
            return new Worksheet(sheet);
        }

        public IEnumerator<Worksheet> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Workbook : IDisposable
    {
        internal IWorkbook Book;

        /// <summary>A new workbook has one empty sheet.</summary>
        public Workbook()
        {
            Book = new XSSFWorkbook();
            Book.CreateSheet("Sheet1");
            Worksheets = new WorksheetCollection(this);
        }

        public WorksheetCollection Worksheets { get; }

        public void LoadDocument(string fileName)
        {
            using (var fs = File.OpenRead(fileName))
                LoadDocument(fs, DocumentFormat.Undefined);
        }

        /// <summary>
        /// The format argument is ignored in this stub: NPOI picks XLS or XLSX from the stream's
        /// content, and a CSV stream fails to load, while DevExpress reads the stream in the given
        /// format.
        /// </summary>
        public void LoadDocument(Stream stream, DocumentFormat format)
        {
            Book = WorkbookFactory.Create(stream);
        }

        public void SaveDocument(string fileName)
        {
            bool xls = Path.GetExtension(fileName).Equals(".xls", StringComparison.OrdinalIgnoreCase);
            using (var fs = File.Create(fileName))
                SaveDocument(fs, xls ? DocumentFormat.Xls : DocumentFormat.Xlsx);
        }

        /// <summary>Writes the workbook in the given format, copying it into a workbook of that kind first when needed.</summary>
        public void SaveDocument(Stream stream, DocumentFormat format)
        {
            IWorkbook book = Book;
            if ((format == DocumentFormat.Xls) != (Book is HSSFWorkbook))
            {
                // Csv, like every format but Xls, is written as XLSX here, where DevExpress writes
                // a CSV file.
                book = format == DocumentFormat.Xls ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
                for (int i = 0; i < Book.NumberOfSheets; i++)
                    Worksheet.Copy(Book.GetSheetAt(i), book.CreateSheet(Book.GetSheetName(i)));
            }
            book.Write(stream, true);
        }

        public void Dispose() => Book.Close();
    }
}
