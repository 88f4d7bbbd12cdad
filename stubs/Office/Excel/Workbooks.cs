// Stand-in for Microsoft Excel's automation interface (Microsoft.Office.Interop.Excel): the open workbooks
// of one Excel instance.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Keeps a list of open workbooks and marks the newest one opened, or the last left after a
    /// close, as active.
    /// </summary>
    public class Workbooks
    {
        private readonly ApplicationClass application;
        private readonly List<Workbook> list = new List<Workbook>();

        internal Workbooks(ApplicationClass application)
        {
            this.application = application;
        }

        /// <summary>The workbook that Application.Cells writes to.</summary>
        internal Workbook Active { get; set; }

        /// <summary>A new workbook with one empty sheet; it becomes the active one.</summary>
        public Workbook Add([Optional] object Template)
        {
            var workbook = new Workbook(this);
            workbook.Worksheets.Append(new Worksheet { Name = "Sheet1" });
            return Opened(workbook);
        }

        /// <summary>
        /// Only Filename is used; Excel also applies ReadOnly, Password and the other arguments,
        /// which this stub ignores.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            var workbook = new Workbook(this);
            foreach (var sheet in WorkbookFile.Read(Filename))
            {
                workbook.Worksheets.Append(sheet);
            }
            workbook.FileName = Path.GetFullPath(Filename);
            return Opened(workbook);
        }

        /// <summary>By 1-based position.</summary>
        public Workbook this[object Index]
        {
            get
            {
                // Only a number works here; Excel also takes a workbook's name as the index.
                var position = Convert.ToInt32(Index);
                if (position < 1 || position > list.Count)
                {
                    throw new COMException("Workbook index " + position + " is out of range.");
                }
                return list[position - 1];
            }
        }

        /// <summary>Closes every open workbook without saving.</summary>
        public void Close()
        {
            list.Clear();
            Active = null;
        }

        internal ApplicationClass Application
        {
            get { return application; }
        }

        internal Workbook Opened(Workbook workbook)
        {
            list.Add(workbook);
            Active = workbook;
            return workbook;
        }

        internal void Closed(Workbook workbook)
        {
            list.Remove(workbook);
            if (Active == workbook)
            {
                Active = list.Count > 0 ? list[list.Count - 1] : null;
            }
        }
    }
}
