// Stand-in for Microsoft Excel's automation interface (Microsoft.Office.Interop.Excel): the Excel host
// program. Application is an interface whose coclass is ApplicationClass, so both `new Application()` and
// `new ApplicationClass()` make one in-process "Excel" holding its open workbooks; no Excel runs.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Application
    {
        Workbooks Workbooks { get; }

        /// <summary>The cells of the active sheet of the active workbook.</summary>
        Range Cells { get; }

        bool DisplayAlerts { get; set; }

        void Quit();

        object Run(object Macro);
    }

    [ComImport]
    [Guid("6D1E3C0B-5B0E-4B7A-9C51-2A0C5E0F4E11")]
    [CoClass(typeof(ApplicationClass))]
    public interface Application : _Application
    {
    }

    public class ApplicationClass : Application
    {
        private readonly Workbooks workbooks;

        public ApplicationClass()
        {
            workbooks = new Workbooks(this);
            DisplayAlerts = true;
        }

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        public Range Cells
        {
            get
            {
                if (workbooks.Active == null)
                {
                    throw new COMException("No workbook is open.");
                }
                return workbooks.Active.ActiveWorksheet.Cells;
            }
        }

        /// <summary>Kept only: the stand-in never prompts.</summary>
        public bool DisplayAlerts { get; set; }

        public void Quit()
        {
            workbooks.Close();
        }

        public object Run(object Macro)
        {
            // Workbooks here hold cells only, no macro code.
            throw new COMException("Cannot run the macro '" + Macro + "': no open workbook holds macros.");
        }
    }
}
