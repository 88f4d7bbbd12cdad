/*
 * Copies the review form's grid into a new Excel workbook and saves it to the file the user picks.
 * Once the save dialog is confirmed, column headers go to the first sheet row and each grid cell
 * to the rows below, with indices shifted because Excel cells are 1-based. The workbook is then
 * saved, closed, Excel quits, and each interop object is handed to the form's releaseObject.
 */
namespace MileVio
{
    using Microsoft.Office.Interop.Excel;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class frmReview : Form
    {
        // Nested Types
        private sealed partial class GridExport
        {
            // Methods
            internal void ExportToExcel()
            {
                // Nothing is created or written unless the user confirms the save dialog.
                if (this.DialogSave.ShowDialog() == DialogResult.OK)
                {
                    ApplicationClass excel;
                    Microsoft.Office.Interop.Excel.Workbook workbook;
                    Worksheet worksheet;
                    object missing = System.Reflection.Missing.Value;
                    workbook = (excel = new ApplicationClass()).Workbooks.Add(missing);
                    worksheet = (Worksheet) ((_Workbook) workbook).Worksheets[1];
                    
                    // Example: with 3 grid columns, i runs 1..3 and fills A1..C1 from grid columns
                    // 0..2.
                    for (int i = 1; i < owner.review.dataGridView1.Columns.Count + 1; i++)
                    {
                        worksheet.Cells[1, i] = owner.review.dataGridView1.Columns[i - 1].HeaderText;
                    }

                    for (int i = 0; i <= owner.review.dataGridView1.RowCount - 1; i++)
                    {
                        for (int j = 0; j <= owner.review.dataGridView1.ColumnCount - 1; j++)
                        {
                            DataGridViewCell cell;
                            // Grid row i goes to sheet row i+2, so grid row 0 lands directly under
                            // the header row.
                            worksheet.Cells[i + 2, j + 1] = (cell = owner.review.dataGridView1[j, i]).Value;
                        }
                    }

                    // Suppresses Excel's prompts so SaveAs does not stop to ask, for example when
                    // the chosen file already exists.
                    excel.DisplayAlerts = false;
                    workbook.SaveAs(this.DialogSave.FileName, XlFileFormat.xlWorkbookNormal, missing, missing, missing, missing, XlSaveAsAccessMode.xlExclusive, missing, missing, missing, missing, missing);
                    ((_Workbook)workbook).Close(true, missing, missing);
                    ((_Application)excel).Quit();
                    // Released from worksheet up to the application, only after Quit.
                    owner.review.releaseObject(worksheet);
                    owner.review.releaseObject(workbook);
                    owner.review.releaseObject(excel);
                }
            }
        }
        public delegate void onSwipe();
    }
}
