namespace MileVio
{
    using Microsoft.Office.Interop.Excel;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class frmReview : Form
    {
        // Nested Types
        private sealed partial class cb
        {
            // Methods
            internal void akq()
            {
                // Nothing is exported unless a file name is confirmed.
                if (this.DialogSave.ShowDialog() == DialogResult.OK)
                {
                    ApplicationClass class2;
                    Microsoft.Office.Interop.Excel.Workbook workbook;
                    Worksheet worksheet;
                    // Passed for every optional COM argument left at its default.
                    object missing = System.Reflection.Missing.Value;
                    workbook = (class2 = new ApplicationClass()).Workbooks.Add(missing);
                    worksheet = (Worksheet) ((_Workbook) workbook).Worksheets[(object) 1];
                    
                    // Excel columns start at 1, so column i takes grid column i - 1's header.
                    for (int i = 1; i < akp.akk.dataGridView1.Columns.Count + 1; i++)
                    {
                        worksheet.Cells[(object) 1, (object) i] = (object) akp.akk.dataGridView1.Columns[i - 1].HeaderText;
                    }

                    for (int i = 0; i <= akp.akk.dataGridView1.RowCount - 1; i++)
                    {
                        for (int j = 0; j <= akp.akk.dataGridView1.ColumnCount - 1; j++)
                        {
                            DataGridViewCell cell;
                            // Data starts at row 2 because row 1 holds the headers; grid indexes
                            // are 0-based and Excel's are 1-based, so cell [j, i] lands at (i + 2,
                            // j + 1).
                            worksheet.Cells[(object)(i + 2), (object)(j + 1)] = (object)(cell = akp.akk.dataGridView1[j, i]).Value;
                        }
                    }

                    // Turns off Excel prompts so SaveAs can overwrite an existing file without
                    // asking.
                    class2.DisplayAlerts = false;
                    workbook.SaveAs((object)this.DialogSave.FileName, (object)XlFileFormat.xlWorkbookNormal, missing, missing, missing, missing, XlSaveAsAccessMode.xlExclusive, missing, missing, missing, missing, missing);
                    ((_Workbook)workbook).Close((object)true, missing, missing);
                    ((_Application)class2).Quit();
                    akp.akk.releaseObject(worksheet);
                    akp.akk.releaseObject(workbook);
                    akp.akk.releaseObject(class2);
                }
            }
        }
        public delegate void onSwipe();
    }
}
