// Stand-in for Microsoft Excel's automation interface (Microsoft.Office.Interop.Excel): the constants the
// callers pass.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate
    {
        xlWBATWorksheet
    }

    public enum XlLookAt
    {
        xlPart
    }

    public enum XlSearchOrder
    {
        xlByColumns
    }

    public enum XlHAlign
    {
        xlHAlignLeft,
        xlHAlignRight
    }

    /// <summary>
    /// Numbered 0, 1, 2 here, unlike the values Excel's own constants carry.
    /// </summary>
    public enum XlFileFormat
    {
        xlWorkbookNormal,
        xlCSV,
        xlOpenXMLWorkbook
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange,
        xlExclusive
    }

    public enum XlSaveAction
    {
        xlSaveChanges
    }
}
