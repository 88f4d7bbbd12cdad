// Stand-in for Microsoft Excel's automation interface (Microsoft.Office.Interop.Excel): one workbook, kept in
// memory until SaveAs/SaveCopyAs/Close write it to a file (see WorkbookFile).
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Workbook
    {
        Sheets Worksheets { get; }

        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout, object Local);

        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public class Workbook : _Workbook
    {
        private readonly Workbooks owner;
        private readonly Sheets worksheets;

        internal Workbook(Workbooks owner)
        {
            this.owner = owner;
            worksheets = new Sheets(this);
        }

        /// <summary>The file last saved to or opened from (null before).</summary>
        internal string FileName { get; set; }

        internal bool SavedAsCsv { get; set; }

        internal Workbooks Owner
        {
            get { return owner; }
        }

        internal Worksheet ActiveWorksheet { get; set; }

        public Sheets Worksheets
        {
            get { return worksheets; }
        }

        public dynamic ActiveSheet
        {
            get { return ActiveWorksheet; }
        }

        /// <summary>
        /// Writes the workbook to Filename: xlCSV writes the active sheet as CSV; otherwise a ".xls" name gets
        /// the binary Excel format and any other name the .xlsx format.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            var fileName = Filename.ToString();
            var csv = FileFormat is XlFileFormat && (XlFileFormat)FileFormat == XlFileFormat.xlCSV;
            WorkbookFile.Write(this, fileName, csv);
            FileName = Path.GetFullPath(fileName);
            SavedAsCsv = csv;
        }

        public void SaveCopyAs(object Filename)
        {
            WorkbookFile.Write(this, Filename.ToString(), false);
        }

        /// <summary>
        /// SaveChanges true (or xlSaveChanges) saves to Filename, else to the file last saved to; the
        /// workbook then leaves the open workbooks. Nothing prompts.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            var save = SaveChanges is XlSaveAction
                ? (XlSaveAction)SaveChanges == XlSaveAction.xlSaveChanges
                : SaveChanges is bool && (bool)SaveChanges;
            if (save)
            {
                var fileName = Filename is string ? (string)Filename : FileName;
                if (fileName != null)
                {
                    WorkbookFile.Write(this, fileName, SavedAsCsv);
                }
            }
            owner.Closed(this);
        }

        public void Activate()
        {
            owner.Active = this;
        }
    }
}
