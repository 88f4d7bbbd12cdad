// Stand-in for Microsoft Excel's automation interface (Microsoft.Office.Interop.Excel): reading and writing
// the workbook files through NPOI (.xls as the binary Excel format, .xlsx); SaveAs as CSV writes text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    internal static class WorkbookFile
    {
        /// <summary>csv: the active sheet as comma-separated text; else the whole workbook, .xls or .xlsx by name.</summary>
        internal static void Write(Workbook workbook, string fileName, bool csv)
        {
            // Only a name ending in .xls gives the binary format; any other name is written as
            // .xlsx, whereas Excel's SaveAs takes the format from its FileFormat argument rather
            // than from the extension.
            var binary = !csv && string.Equals(Path.GetExtension(fileName), ".xls", StringComparison.OrdinalIgnoreCase);
            var file = binary ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            var styles = new Dictionary<string, ICellStyle>();
            foreach (var sheet in workbook.Worksheets.All)
            {
                var target = file.CreateSheet(sheet.Name);
                foreach (var entry in sheet.UsedCells)
                {
                    if (entry.Value.Value == null && entry.Value.Formula == null && !entry.Value.Formatted)
                    {
                        continue;
                    }
                    var row = target.GetRow(Worksheet.RowOf(entry.Key) - 1) ?? target.CreateRow(Worksheet.RowOf(entry.Key) - 1);
                    WriteCell(file, styles, row.CreateCell(Worksheet.ColumnOf(entry.Key) - 1), entry.Value);
                }
            }
            var evaluator = file.GetCreationHelper().CreateFormulaEvaluator();
            evaluator.EvaluateAll();

            using (var stream = File.Create(fileName))
            {
                if (!csv)
                {
                    file.Write(stream);
                    return;
                }
                var active = file.GetSheetAt(new List<Worksheet>(workbook.Worksheets.All).IndexOf(workbook.ActiveWorksheet));
                var formatter = new DataFormatter(CultureInfo.CurrentCulture);
                var text = new StringBuilder();
                for (var r = 0; r <= active.LastRowNum && active.PhysicalNumberOfRows > 0; r++)
                {
                    var row = active.GetRow(r);
                    var fields = new List<string>();
                    for (var c = 0; row != null && c < row.LastCellNum; c++)
                    {
                        var cell = row.GetCell(c);
                        fields.Add(CsvField(cell == null ? string.Empty : formatter.FormatCellValue(cell, evaluator)));
                    }
                    text.Append(string.Join(",", fields)).Append("\r\n");
                }
                // The CSV text is UTF-8 with no byte order mark, whereas Excel's plain CSV format
                // writes in the system's ANSI code page.
                var bytes = new UTF8Encoding(false).GetBytes(text.ToString());
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>The sheets of an .xls or .xlsx file.</summary>
        internal static List<Worksheet> Read(string fileName)
        {
            var sheets = new List<Worksheet>();
            using (var stream = File.OpenRead(fileName))
            {
                var file = WorkbookFactory.Create(stream);
                for (var s = 0; s < file.NumberOfSheets; s++)
                {
                    var source = file.GetSheetAt(s);
                    var sheet = new Worksheet { Name = source.SheetName };
                    foreach (IRow row in source)
                    {
                        foreach (var cell in row.Cells)
                        {
                            var type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                            object value;
                            if (type == CellType.Numeric)
                            {
                                value = DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                            }
                            else if (type == CellType.String)
                            {
                                value = cell.StringCellValue;
                            }
                            else if (type == CellType.Boolean)
                            {
                                value = cell.BooleanCellValue;
                            }
                            else
                            {
                                // Blank and error cells are skipped, so an error cell reads back
                                // as empty, where Excel gives an error value.
                                continue;
                            }
                            var target = sheet.GetCell(row.RowNum + 1, cell.ColumnIndex + 1, true);
                            target.Value = value;
                            target.Formula = cell.CellType == CellType.Formula ? cell.CellFormula : null;
                        }
                    }
                    sheets.Add(sheet);
                }
            }
            return sheets;
        }

        private static void WriteCell(IWorkbook file, Dictionary<string, ICellStyle> styles, ICell target, Cell cell)
        {
            if (cell.Formula != null)
            {
                target.SetCellFormula(cell.Formula);
            }
            else if (cell.Value is double)
            {
                target.SetCellValue((double)cell.Value);
            }
            else if (cell.Value is bool)
            {
                target.SetCellValue((bool)cell.Value);
            }
            else if (cell.Value is DateTime)
            {
                target.SetCellValue((DateTime)cell.Value);
            }
            else if (cell.Value != null)
            {
                target.SetCellValue(cell.Value.ToString());
            }

            // Dates show as dates (with the time when there is one), the way Excel shows a typed date.
            var date = cell.Value is DateTime ? (((DateTime)cell.Value).TimeOfDay == TimeSpan.Zero ? "m/d/yy" : "m/d/yy h:mm") : null;
            var right = cell.HorizontalAlignment is XlHAlign && (XlHAlign)cell.HorizontalAlignment == XlHAlign.xlHAlignRight;
            var left = cell.HorizontalAlignment is XlHAlign && (XlHAlign)cell.HorizontalAlignment == XlHAlign.xlHAlignLeft;
            if (date == null && !cell.Formatted)
            {
                return;
            }
            var key = date + "|" + cell.Bold + "|" + cell.Size + "|" + cell.ColorIndex + "|" + right + "|" + left;
            ICellStyle style;
            if (!styles.TryGetValue(key, out style))
            {
                style = file.CreateCellStyle();
                var font = file.CreateFont();
                font.IsBold = cell.Bold;
                if (cell.Size != null)
                {
                    font.FontHeightInPoints = cell.Size.Value;
                }
                // Only ColorIndex 3 is carried over, as red; any other index keeps the default
                // font colour, whereas Excel keeps every palette colour.
                if (cell.ColorIndex == 3)
                {
                    font.Color = IndexedColors.Red.Index;
                }
                style.SetFont(font);
                if (date != null)
                {
                    style.DataFormat = file.CreateDataFormat().GetFormat(date);
                }
                if (right || left)
                {
                    style.Alignment = right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
                }
                styles.Add(key, style);
            }
            target.CellStyle = style;
        }

        private static string CsvField(string text)
        {
            if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
            {
                return text;
            }
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }
    }
}
