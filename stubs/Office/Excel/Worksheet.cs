// Stand-in for Microsoft Excel's automation interface (Microsoft.Office.Interop.Excel): one worksheet, its
// cells kept in memory by row and column (1-based, as in Excel).
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;

        private readonly Dictionary<long, Cell> cellsByPosition = new Dictionary<long, Cell>();

        /// <summary>A sheet of no workbook (until the workbook's Sheets take it).</summary>
        public Worksheet()
        {
            Name = "Sheet1";
        }

        public string Name { get; set; }

        public Range Cells
        {
            get { return new Range(this, 1, 1, MaxRows, MaxColumns); }
        }

        /// <summary>The same as Cells: late-bound callers write it in lower case.</summary>
        public Range cells
        {
            get { return Cells; }
        }

        /// <summary>Range[cell1, cell2] is the block between two cells.</summary>
        public Range Range
        {
            get { return Cells; }
        }

        /// <summary>
        /// Inserts a copy of this sheet before the Before sheet or after the After sheet (in that sheet's
        /// workbook); the copy becomes that workbook's active sheet.
        /// </summary>
        public void Copy(object Before, object After)
        {
            var target = Before as Worksheet ?? After as Worksheet;
            if (target == null || target.Parent == null)
            {
                throw new COMException("Copy needs a Before or After sheet of an open workbook.");
            }
            var sheets = target.Parent;
            var copy = new Worksheet { Name = sheets.NameInUse(Name) ? sheets.NewName(Name + " (", 2, ")") : Name };
            foreach (var entry in cellsByPosition)
            {
                copy.cellsByPosition.Add(entry.Key, entry.Value.Clone());
            }
            sheets.Insert(sheets.InsertPosition(Before, After), copy);
            sheets.Workbook.ActiveWorksheet = copy;
        }

        public void Delete()
        {
            if (Parent != null)
            {
                Parent.Remove(this);
            }
        }

        internal Sheets Parent { get; set; }

        internal IEnumerable<KeyValuePair<long, Cell>> UsedCells
        {
            get { return cellsByPosition; }
        }

        internal static long Key(int row, int column)
        {
            return ((long)row << 16) | (uint)column;
        }

        internal static int RowOf(long key)
        {
            return (int)(key >> 16);
        }

        internal static int ColumnOf(long key)
        {
            return (int)(key & 0xFFFF);
        }

        /// <summary>The cell at row, column; null if it holds nothing and create is false.</summary>
        internal Cell GetCell(int row, int column, bool create)
        {
            Cell cell;
            if (!cellsByPosition.TryGetValue(Key(row, column), out cell) && create)
            {
                cell = new Cell();
                cellsByPosition.Add(Key(row, column), cell);
            }
            return cell;
        }
    }
}
