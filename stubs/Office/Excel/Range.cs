// Stand-in for Microsoft Excel's automation interface (Microsoft.Office.Interop.Excel): a block of cells of
// one sheet, and the font of a block. A value put into a cell is taken as if typed: text starting with "="
// is a formula, text that reads as a number is a number, an empty text, null or DBNull empties the cell.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int firstRow;
        private readonly int firstColumn;
        private readonly int lastRow;
        private readonly int lastColumn;

        internal Range(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            this.firstRow = firstRow;
            this.firstColumn = firstColumn;
            this.lastRow = lastRow;
            this.lastColumn = lastColumn;
        }

        /// <summary>
        /// [row, column] is one cell, counted from this block's first cell (1-based); [cell1, cell2] with two
        /// ranges is the block between them. Setting it sets the cell's value.
        /// </summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get { return CellOrBlock(RowIndex, ColumnIndex); }
            set { CellOrBlock(RowIndex, ColumnIndex).Value = (object)value; }
        }

        /// <summary>
        /// For a block, Value gives a zero-based object[,] here, while Excel gives an array whose
        /// bounds start at 1.
        /// </summary>
        public object Value
        {
            get
            {
                if (firstRow == lastRow && firstColumn == lastColumn)
                {
                    var cell = sheet.GetCell(firstRow, firstColumn, false);
                    return cell == null ? null : cell.Value;
                }
                var values = new object[lastRow - firstRow + 1, lastColumn - firstColumn + 1];
                foreach (var entry in CellsInside(false))
                {
                    values[Worksheet.RowOf(entry.Key) - firstRow, Worksheet.ColumnOf(entry.Key) - firstColumn] = entry.Value.Value;
                }
                return values;
            }
            // Every cell of the block gets the same value, even an array, which Excel would spread
            // over the cells; here an array ends up as its type name's text.
            set
            {
                foreach (var entry in CellsInside(true))
                {
                    entry.Value.Enter(value);
                }
            }
        }

        /// <summary>The same as Value: late-bound callers write it in lower case.</summary>
        public object value
        {
            get { return Value; }
            set { Value = value; }
        }

        public Font Font
        {
            get { return new Font(this); }
        }

        public object HorizontalAlignment
        {
            get { return First(c => c.HorizontalAlignment); }
            set
            {
                foreach (var entry in CellsInside(true))
                {
                    entry.Value.HorizontalAlignment = value;
                }
            }
        }

        /// <summary>Replaces What by Replacement inside the text cells of the block (as part of the text).</summary>
        public bool Replace(object What, object Replacement, object LookAt, object SearchOrder, object MatchCase,
            object MatchByte, object SearchFormat, object ReplaceFormat)
        {
            // LookAt, SearchOrder, MatchByte and both formats are ignored, so matches are always
            // replaced as part of the text; formula and number cells are left as they are, while
            // Excel also replaces inside formulas.
            var what = What.ToString();
            var replacement = Replacement.ToString();
            var comparison = MatchCase is bool && (bool)MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            foreach (var entry in CellsInside(false))
            {
                var text = entry.Value.Value as string;
                if (text == null || entry.Value.Formula != null)
                {
                    continue;
                }
                var at = text.IndexOf(what, comparison);
                while (at >= 0)
                {
                    text = text.Substring(0, at) + replacement + text.Substring(at + what.Length);
                    at = text.IndexOf(what, at + replacement.Length, comparison);
                }
                entry.Value.Value = text;
            }
            return true;
        }

        internal object First(Func<Cell, object> read)
        {
            var cell = sheet.GetCell(firstRow, firstColumn, false);
            return cell == null ? null : read(cell);
        }

        /// <summary>The cells of the block that hold something, or (create) every cell of the block.</summary>
        internal List<KeyValuePair<long, Cell>> CellsInside(bool create)
        {
            var found = new List<KeyValuePair<long, Cell>>();
            if (create)
            {
                for (var row = firstRow; row <= lastRow; row++)
                {
                    for (var column = firstColumn; column <= lastColumn; column++)
                    {
                        found.Add(new KeyValuePair<long, Cell>(Worksheet.Key(row, column), sheet.GetCell(row, column, true)));
                    }
                }
                return found;
            }
            foreach (var entry in sheet.UsedCells)
            {
                int row = Worksheet.RowOf(entry.Key), column = Worksheet.ColumnOf(entry.Key);
                if (row >= firstRow && row <= lastRow && column >= firstColumn && column <= lastColumn)
                {
                    found.Add(entry);
                }
            }
            return found;
        }

        private Range CellOrBlock(object rowIndex, object columnIndex)
        {
            var from = rowIndex as Range;
            var to = columnIndex as Range;
            if (from != null && to != null)
            {
                return new Range(sheet, Math.Min(from.firstRow, to.firstRow), Math.Min(from.firstColumn, to.firstColumn),
                    Math.Max(from.lastRow, to.lastRow), Math.Max(from.lastColumn, to.lastColumn));
            }
            var row = firstRow + Convert.ToInt32(rowIndex, CultureInfo.InvariantCulture) - 1;
            var column = firstColumn + Convert.ToInt32(columnIndex, CultureInfo.InvariantCulture) - 1;
            if (row < 1 || row > Worksheet.MaxRows || column < 1 || column > Worksheet.MaxColumns)
            {
                throw new COMException("Cell (" + rowIndex + ", " + columnIndex + ") is outside the sheet.");
            }
            return new Range(sheet, row, column, row, column);
        }
    }

    /// <summary>The font of a block of cells: setting a property sets it on every cell of the block.</summary>
    public class Font
    {
        private readonly Range range;

        internal Font(Range range)
        {
            this.range = range;
        }

        public object Bold
        {
            // Reads the first cell only, where Excel gives null for a block whose cells differ.
            get { return range.First(c => c.Bold); }
            set
            {
                foreach (var entry in range.CellsInside(true))
                {
                    entry.Value.Bold = Convert.ToBoolean(value);
                }
            }
        }

        public object Size
        {
            get { return range.First(c => c.Size); }
            set
            {
                foreach (var entry in range.CellsInside(true))
                {
                    entry.Value.Size = Convert.ToDouble(value);
                }
            }
        }

        public object ColorIndex
        {
            get { return range.First(c => c.ColorIndex); }
            set
            {
                foreach (var entry in range.CellsInside(true))
                {
                    entry.Value.ColorIndex = Convert.ToInt32(value);
                }
            }
        }
    }

    /// <summary>What one cell holds: its value (for a formula, the value last worked out), formula and format.</summary>
    internal class Cell
    {
        internal object Value;
        internal string Formula;
        internal bool Bold;
        internal double? Size;
        internal int? ColorIndex;
        internal object HorizontalAlignment;

        internal bool Formatted
        {
            get { return Bold || Size != null || ColorIndex != null || HorizontalAlignment != null; }
        }

        /// <summary>Takes a value as if typed into the cell.</summary>
        internal void Enter(object value)
        {
            Formula = null;
            Value = null;
            if (value == null || value is DBNull || value is Missing)
            {
                return;
            }
            var text = value as string;
            if (text != null)
            {
                double number;
                if (text.Length > 1 && text[0] == '=')
                {
                    // The formula is kept but never worked out here: Value stays null, whereas
                    // Excel calculates it.
                    Formula = text.Substring(1);
                }
                else if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
                {
                    Value = number;
                }
                else if (text.Length > 0)
                {
                    Value = text;
                }
                return;
            }
            if (value is DateTime || value is bool)
            {
                Value = value;
            }
            else if (value is IConvertible && ((IConvertible)value).GetTypeCode() >= TypeCode.SByte && ((IConvertible)value).GetTypeCode() <= TypeCode.Decimal)
            {
                Value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            else
            {
                Value = value.ToString();
            }
        }

        internal Cell Clone()
        {
            return (Cell)MemberwiseClone();
        }
    }
}
