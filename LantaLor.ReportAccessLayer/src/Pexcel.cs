/*
 * Drives one Excel instance through COM interop, holding two workbooks: a working workbook that is
 * opened or created, and a report workbook. The working workbook's sheets are cached by
 * GetExcelSheet. FindSheet or Recreate then picks a current sheet, which the cell helpers read,
 * write and format. OpenFile_Report loads the report workbook and caches its sheets for
 * FindSheet_Report and ReturnRow. The copy helpers move cell values or whole sheets from source
 * sheets into report sheets. StopExcel, SaveExcelToCSV and the save methods close or quit the
 * instance, after which the object cannot open further files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Data.Odbc;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;


namespace LantaLor.ReportAccessLayer
{
    public class Pexcel
    {
        /// <summary>
        /// The Excel instance that opens every workbook here; it is null until StartExcel runs in
        /// the constructor.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application excelApp;
        /// <summary>
        /// Working workbook, set by OpenFile or AddWorkBook and null after a failed open or
        /// StopExcel; the save, CSV export, rename and sheet-listing methods use it.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Workbook excelWorkbook;
        /// <summary>
        /// Report workbook, set by OpenFile_Report; AttachOutputSheet copies sheets into it, and
        /// CloseCopysheet saves and closes it.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Workbook excelWorkbook_report;
        /// <summary>
        /// Sheet collection of the working workbook, cached by GetExcelSheet; GetSheet and
        /// FindSheet index into it, so it must be loaded first.
        /// </summary>
        private Sheets excelSheets;
        /// <summary>
        /// Sheet collection of the report workbook, cached by OpenFile_Report and cleared by
        /// CloseCopysheet.
        /// </summary>
        private Sheets excelSheets_report;
        /// <summary>
        /// Current sheet for the cell helpers, set by FindSheet or Recreate; every cell method
        /// needs one of these called first.
        /// </summary>
        private Worksheet excelWorksheet;

        /// <summary>
        /// Folder that the save dialog in save_report opens in; the caller sets it.
        /// </summary>
        public string InitialDir;

        public Pexcel()
        {
            StartExcel();
            
        }

        //EXCEL
        private void StartExcel()
        {
            
            
         if (excelApp == null)
         {
             // Creates a new Excel application, so no Excel instance is reused. It is created once
             // per Pexcel and kept until StopExcel or Quit.
             excelApp = new Microsoft.Office.Interop.Excel.Application();
         }
        }

        public void StopExcel()
        {
            // Only the references are dropped here. The workbooks are never closed, and quitting
            // the application below ends them.
            excelWorkbook = null;
            excelWorkbook_report = null;

            // Quits only the Excel instance this class started, so other open Excel windows stay.
            excelApp.Quit();
        }

        /// <summary>
        /// Opens FName as the working workbook and returns "OK", or the exception's message on
        /// failure, so callers compare the text instead of catching; a failure leaves excelWorkbook
        /// null.
        /// </summary>
        public string OpenFile(string FName)
        {
            try
            {
             // Each Missing.Value takes Excel's default for one optional Open parameter, such as
             // read-only, password or format.
             excelWorkbook = excelApp.Workbooks.Open(FName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            
            }
            catch (Exception e)
            {
                excelWorkbook = null;
                return e.Message;
            }

            return "OK";
        }
        
        /// <summary>
        /// Adds a workbook with a single worksheet as the working workbook; a failure shows the
        /// message and leaves excelWorkbook null instead of throwing.
        /// </summary>
        public void AddWorkBook()
        {
            try
            {
                excelWorkbook = excelApp.Workbooks.Add(XlWBATemplate.xlWBATWorksheet);
            }
            catch (Exception e)
            { 
                excelWorkbook = null;
                MessageBox.Show(e.Message);
            }
        }

        public void Replace()
        {
            

            // Replaces the typographic apostrophe with a straight one and the ellipsis character
            // with three dots anywhere inside cell text (xlPart), without matching case, on the
            // current sheet only.
            excelWorksheet.Cells.Replace("’", "'", XlLookAt.xlPart, XlSearchOrder.xlByColumns, false, false, Type.Missing, Type.Missing);
            excelWorksheet.Cells.Replace("…", "...", XlLookAt.xlPart, XlSearchOrder.xlByColumns, false, false, Type.Missing, Type.Missing);
           
        }
        
        /// <summary>
        /// Writes Str to the 1-based cell (r, c), then sets its font size and left alignment; a
        /// zero row or column is skipped because Excel numbers rows and columns from 1.
        /// </summary>
        public void FillSheetCell(int r, int c, string Str, int Size, bool Bold)
        {
          if (c == 0 || r == 0)
            return;
            excelWorksheet.Cells[r, c].value = Str;
          if (Bold)
          {
             // Bold is only ever set here, never cleared, so passing false keeps any bold the cell
             // already has.
             excelWorksheet.Range[excelWorksheet.Cells[r, c], excelWorksheet.Cells[r, c]].Font.Bold = 1;
          }
            excelWorksheet.Range[excelWorksheet.Cells[r, c], excelWorksheet.Cells[r, c]].Font.Size = Size;
            excelWorksheet.Range[excelWorksheet.Cells[r, c], excelWorksheet.Cells[r, c]].HorizontalAlignment = XlHAlign.xlHAlignLeft;
        }

        /// <summary>
        /// Sets the font of cell (r, c) on the current sheet to entry 3 of the workbook's color
        /// palette.
        /// </summary>
        public void ChangeColor(int r, int c)
        {
            excelWorksheet.Range[excelWorksheet.Cells[r, c], excelWorksheet.Cells[r, c]].Font.ColorIndex = 3;
        }

        public void HorizontalAlignRight(int r, int c)
        {
         
            excelWorksheet.Range[excelWorksheet.Cells[r, c], excelWorksheet.Cells[r, c]].HorizontalAlignment = XlHAlign.xlHAlignRight;
        }

        /// <summary>
        /// Reads cell (r, c) as text; zero indexes and empty cells both give an empty string.
        /// </summary>
        public string GetSheetCell(int r, int c)
        {
            string Str;
            if (r == 0 || c == 0)
                return string.Empty;
            // A numeric or date cell is converted to its text.
            Str = Convert.ToString((object)excelWorksheet.Cells[r, c].value);
            if (Str == null)
                return string.Empty;
            else
                return Str;
        }

        /// <summary>
        /// Searches header row 1 from column 1 to 39 for cName, ignoring case, and returns the
        /// column number, or 0 if it is not found. For example, with headers "Date" and "Case" in
        /// A1 and B1, the text "case" gives 2.
        /// </summary>
        public int ReturnColumn(int row, string cName)
        {
            int i = 1;
            int Retr_value = 0;
            bool Bfound = false;

            while (i < 40)
            {
                // The null check comes first so that empty header cells are skipped before
                // ToString is called.
                if (excelWorksheet.Cells[1, i].value != null && excelWorksheet.Cells[1, i].value.ToString().ToUpper() == cName.ToUpper())
                {              
                    Retr_value = i;
                    Bfound = true;
                    break;
                }

                i++;
            }

            if (Bfound == false)
            {
                return 0;
            }
            else
                return Retr_value;
            
        }

        /// <summary>
        /// Returns the first row from row 3 onward whose columns 1 and 2 are both empty; rows 1 and
        /// 2 are never checked. For example, data in rows 3 to 7 gives 8.
        /// </summary>
        public int ReturnBlankRow()
        {
         int row;

         row = 3;

         while (excelWorksheet.Cells[row, 1].value != null || excelWorksheet.Cells[row,2].value != null)
         {
            row++;
            if (row == 1)
            {
                MessageBox.Show("There can no be no empty row above the header", "error",MessageBoxButtons.OK,MessageBoxIcon.Error); 
            }
         }

         return row;
        }

        public void save()
        {
            // Writes a copy to a fixed path, while the open workbook keeps its own file name and
            // unsaved state.
            excelWorkbook.SaveCopyAs(@"C:\Temp.xls");
            
        }

        /// <summary>
        /// Saves the working workbook as CSV under File, then closes it and quits Excel, so this
        /// object cannot open more files afterwards; errors are shown in a message box.
        /// </summary>
        public void SaveExcelToCSV(string File)
        {
          try
          {
            excelWorkbook.SaveAs(File, XlFileFormat.xlCSV, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            excelWorkbook.Close(XlSaveAction.xlSaveChanges, Type.Missing, Type.Missing);
            excelApp.Quit();
          }
          catch (Exception e)
          {
              MessageBox.Show(e.Message);
          }
        }

        public void ChangeSheetName(string Name)
        {
            Worksheet ws;
            // Renames the active sheet of the working workbook; Excel throws if the name is
            // invalid or already used, and that is not caught here.
            ws = excelWorkbook.ActiveSheet;
            ws.Name = Name;
        }

        public void ActivateSheet(int Sheetno)
        {
        }

        /// <summary>
        /// Returns the row numbers on report sheet 1 whose column 13 equals dates, in a 42-slot
        /// array; unused slots stay 0, so a caller stops at the first 0.
        /// </summary>
        public int[] ReturnRow(string dates)
        {
            int i = 0;
            int j = 1;


           int[] row = new int[42];

         
                // The scan starts at row 1, as Excel cell indexes are 1-based, and stops at the
                // first empty cell in column 3 of the first report sheet.
                while (excelSheets_report[1].cells[j, 3].value != null)
                {
                    // Each match takes the next slot, in row order.
                    if (excelSheets_report[1].cells[j, 13].value == dates)
                    {
                       row[i++] = j;
                      
                    }
                    j++;
                }
          

            return row;
        }

        public void workbookactivate()
        {
            // Makes the working workbook the active one in Excel, which methods such as
            // ChangeSheetName rely on through ActiveSheet.
            excelWorkbook.Activate();
        }

        public void CloseCopysheet()
        {
            // Once the cached sheets are cleared, OpenFile_Report must run again before
            // FindSheet_Report or ReturnRow.
            excelSheets_report = null;
            // The report workbook is saved with its copied sheets as it closes, so Excel does not
            // prompt.
            excelWorkbook_report.Close(XlSaveAction.xlSaveChanges, Type.Missing, Type.Missing);
            excelWorkbook_report = null;
        }

        public int SheetCount()
        {
            // Counts the worksheets of the report workbook, not the working one.
            return excelWorkbook_report.Worksheets.Count;
        }

        /// <summary>
        /// Copies rows 1 to row of column inputcol from Source into column outputcol + i of Report.
        /// For example, outputcol 2, i 3 and row 10 fill rows 1 to 10 of column 5.
        /// </summary>
        public void FillOutputSheet(Worksheet Source, Worksheet Report, int inputcol, int outputcol, int row, int i)
        {
            for (int y = 1; y <= row; y++)
            {
                Report.Cells[y, outputcol + i].value = Source.Cells[y, inputcol].value;
            }

        }

        public void FillOutputSheetSingleCol(Worksheet Source, Worksheet Report, int inputcol, int outputcol, int row)
        {
            
                // Copies only the single cell at this row, with no offset added to the column.
                Report.Cells[row, outputcol].value = Source.Cells[row, inputcol].value;
            
        }

        public void FillOutputSheetCase(string casename, Worksheet Report, int col, int row, int i)
        {
            
            // Uses the same outputcol + i column offset as FillOutputSheet, so the name lands in
            // the column that the copied values fill.
            Report.Cells[row, col + i].value = casename;

        }

       

        public void AttachOutputSheet(string casename, Worksheet Source, int i)
        {
            string name = null;
            Worksheet newsheet = null;

            // The copy is named with the source name, a space, an underscore and casename; Excel
            // throws on names longer than 31 characters or names already in use.
            name = Source.Name + " _" + casename;

            // Copies the sheet next to the report workbook's active sheet; Excel makes the new
            // copy active, which is why the following line reads it back from ActiveSheet.
            Source.Copy("", excelWorkbook_report.ActiveSheet);
          
              newsheet = excelWorkbook_report.ActiveSheet;
              newsheet.Name = name;
        }

        public void RunMacro(string MacroName)
        {
            // The named macro must exist in a workbook that is open in this Excel instance.
            excelApp.Run(MacroName);
        }

        public void create_report(Worksheet Source, Worksheet report, int row, int col)
        {
            int i;

            // Copies rows 1 to row of column col into the same column of report, so both sheets
            // keep the same layout.
            for (i = 1; i <= row ; i++)
              report.Cells[i,col].value = Source.Cells[i,col].value;
                
          
        }

        public string OpenFile_Report(string FName)
        {
            try
            {
                // Opens the file in the same way as OpenFile, but into the report slot.
                excelWorkbook_report = excelApp.Workbooks.Open(FName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                excelSheets_report = excelWorkbook_report.Worksheets;
            }
            catch (Exception e)
            {
                excelWorkbook_report = null;
                return e.Message;
            }

            return "OK";
        }

        public Worksheet FindSheet_Report(int i)
        {
            object indexWS = null;
            Worksheet wSheet;
            try
            {
                // An index outside 1..Count throws. After the message, Excel is quit and null is
                // returned, so callers must handle a null sheet.
                indexWS = excelSheets_report[i];
            

            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                MessageBox.Show("Resart the program");
                StopExcel();
              
            }

            // Casting a null object gives null, which is how a failed lookup reaches the caller.
            wSheet = (Worksheet)indexWS;


            return wSheet;
        }

        public void save_report(string Name)
        {
            // Lets the user pick the target file, with Name prefilled and InitialDir as the start
            // folder; Cancel leaves the workbook open and unsaved.
            SaveFileDialog savedialog = new SaveFileDialog();
            savedialog.FileName = Name;
            savedialog.InitialDirectory = InitialDir; 
            savedialog.Filter = String.Format("Excel Documents (*.xls)|*.xls");
            DialogResult ds = savedialog.ShowDialog();

            if (ds == DialogResult.OK)
            {
                // Any existing file with that name is deleted first, so that SaveAs does not stop
                // at Excel's overwrite prompt.
                if (savedialog.CheckPathExists)
                    File.Delete(savedialog.FileName);

                excelWorkbook.SaveAs(savedialog.FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
              
               
                // The workbook was just saved, so Close finds no pending changes to ask about.
                excelWorkbook.Close(Type.Missing, Type.Missing, Type.Missing);
            }

        }

        public void Remove(int Sheet_Index)
        {
            // Deleting a sheet moves every later sheet down one index, so any index saved before
            // this call now points at a different sheet.
            excelWorkbook.Worksheets[Sheet_Index].Delete();
        
        }

        public void Recreate(int Sheet_Index, string name, int n)
        {
            
            // Adds n worksheets through Worksheets.Add and makes the returned sheet the current
            // sheet for the cell helpers.
            excelWorksheet = excelWorkbook.Worksheets.Add("", "", n, Type.Missing);

        }

        public void GetExcelSheet()
        {
            // Caches the sheets of whichever workbook is the working one at this moment; it must
            // run again after another OpenFile or AddWorkBook.
            excelSheets = excelWorkbook.Worksheets;
        }

        public Worksheet GetSheet(int i)
        {
            Worksheet wSheet;
            // Returns sheet i (1-based) from the cached collection without changing the current
            // sheet.
            wSheet = excelSheets[i];
            return wSheet;
        }

        public void FindSheet(int i)
        {
            
            // Unlike GetSheet, this makes sheet i the current sheet that the cell helpers work on.
            excelWorksheet = excelSheets[i];
        }
        //EXCEL
    }
}
