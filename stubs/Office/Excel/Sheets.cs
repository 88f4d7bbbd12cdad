// Stand-in for Microsoft Excel's automation interface (Microsoft.Office.Interop.Excel): the sheets of one
// workbook, in tab order.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public class Sheets
    {
        private readonly Workbook workbook;
        private readonly List<Worksheet> list = new List<Worksheet>();

        internal Sheets(Workbook workbook)
        {
            this.workbook = workbook;
        }

        /// <summary>By 1-based position.</summary>
        [IndexerName("_Default")]
        public dynamic this[object Index]
        {
            get { return get_Item(Index); }
        }

        public dynamic get_Item(object Index)
        {
            var position = Convert.ToInt32(Index);
            if (position < 1 || position > list.Count)
            {
                throw new COMException("Sheet index " + position + " is out of range.");
            }
            return list[position - 1];
        }

        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>
        /// Inserts Count new sheets (default 1) before the Before sheet, after the After sheet, or else before
        /// the active sheet; the last one inserted becomes the active sheet and is returned.
        /// </summary>
        public dynamic Add([Optional] object Before, [Optional] object After, [Optional] object Count,
            [Optional] object Type)
        {
            var count = Count == null || Count is Missing ? 1 : Convert.ToInt32(Count);
            var position = InsertPosition(Before, After);
            Worksheet sheet = null;
            for (var i = 0; i < count; i++)
            {
                sheet = new Worksheet { Name = NewName("Sheet", list.Count + 1) };
                Insert(position++, sheet);
            }
            workbook.ActiveWorksheet = sheet;
            return sheet;
        }

        internal Workbook Workbook
        {
            get { return workbook; }
        }

        internal IEnumerable<Worksheet> All
        {
            get { return list; }
        }

        internal void Append(Worksheet sheet)
        {
            Insert(list.Count, sheet);
            if (workbook.ActiveWorksheet == null)
            {
                workbook.ActiveWorksheet = sheet;
            }
        }

        internal void Insert(int position, Worksheet sheet)
        {
            sheet.Parent = this;
            list.Insert(position, sheet);
        }

        /// <summary>Where a sheet goes for a Before/After pair; anything but a sheet counts as not given.</summary>
        internal int InsertPosition(object before, object after)
        {
            if (before is Worksheet)
            {
                return list.IndexOf((Worksheet)before);
            }
            if (after is Worksheet)
            {
                return list.IndexOf((Worksheet)after) + 1;
            }
            return workbook.ActiveWorksheet == null ? list.Count : list.IndexOf(workbook.ActiveWorksheet);
        }

        internal void Remove(Worksheet sheet)
        {
            if (list.Count == 1)
            {
                throw new COMException("A workbook must contain at least one visible worksheet.");
            }
            var position = list.IndexOf(sheet);
            list.RemoveAt(position);
            sheet.Parent = null;
            if (workbook.ActiveWorksheet == sheet)
            {
                workbook.ActiveWorksheet = list[Math.Min(position, list.Count - 1)];
            }
        }

        /// <summary>stem + number + suffix, from number up, that no sheet of the workbook uses yet.</summary>
        internal string NewName(string stem, int number, string suffix = "")
        {
            while (NameInUse(stem + number + suffix))
            {
                number++;
            }
            return stem + number + suffix;
        }

        internal bool NameInUse(string name)
        {
            return list.Exists(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
