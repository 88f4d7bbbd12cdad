/*
 * Drives a console tour of the report layer on a new database filled by SampleEvent. A summary
 * report and the invoices are fetched as Crystal Reports documents, and their text objects and
 * bound tables are printed. Three exports are written into a sibling folder while DialogAnswers
 * answers their save dialogs. The version and city maintenance calls are then run and checked by
 * querying the tables directly. The print helpers read the exported files back with NPOI or as
 * plain text so the output shows what was written.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using LantaLor.BusinessObjects;
using LantaLor.Data.Example;
using LantaLor.DataAccessLayer.OleDb;
using LantaLor.ReportAccessLayer;
using NPOI.SS.UserModel;
using NPOI.XWPF.UserModel;

namespace LantaLor.Reports.Example
{
    /// <summary>
    /// Runs one job of each group of the report layer on a new database filled with SampleEvent: a summary report,
    /// the invoices by paddle number, exports (Excel, CSV, Word; their save dialogs answered by DialogAnswers) and
    /// database maintenance. Prints the tables bound to the reports and the contents of the exported files.
    /// Run under an X display (xvfb-run): the exports open WinForms dialogs.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            // The path is made absolute so the export folder beside it can be derived. For
            // example, /tmp/LantaLorReports.mdb gives /tmp/LantaLorReports-exports.
            string path = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "LantaLorReports.mdb"));
            string exportFolder = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + "-exports");
            Directory.CreateDirectory(exportFolder);
            // Files from an earlier run are deleted so the printed exports are only this run's.
            foreach (string old in Directory.GetFiles(exportFolder)) File.Delete(old);

            AppSettings settings = LantaLorDatabase.Create(path);
            SampleEvent.Fill(settings.Mdb);
            Console.WriteLine("Database: " + path);

            using (var reports = new ReportsRepository(settings.Mdb))
            {
                Console.WriteLine();
                Console.WriteLine("== 1. Lists and summaries: GetAuctionSummaryReport");
                Print(reports.GetAuctionSummaryReport(), "EventName", "EventDate", "OrgName");

                Console.WriteLine();
                Console.WriteLine("== 2. Invoices: GetInvoicesPaddleNumber");
                Result<ReportDocument> invoices = reports.GetInvoicesPaddleNumber();
                Print(invoices, "OrgAddress", "TaxID", "CheckPayable", "TaxDeduction", "Text6");
                if (invoices.IsSuccessful)
                {
                    // What the invoice layout adds up: the lines' FullPrice (price + surcharge) less AmountPaid.
                    DataSet bound = invoices.Data.DataSource;
                    foreach (DataRow bidder in bound.Tables["InvoicesPaddleNumber"].Rows)
                    {
                        // DataTable.Select takes a filter expression string, so the bidder's
                        // CustomerID is written into the text to match that bidder's lines.
                        DataRow[] lines = bound.Tables["ItemsOnInvoicesByPaddleNumber1"].Select("CustomerID = " + bidder["CustomerID"]);
                        // The amount due is the sum of FullPrice over the matched lines. A bidder
                        // with no lines gets 0 due and a balance of minus what was paid.
                        decimal due = lines.Sum(line => Convert.ToDecimal(line["FullPrice"]));
                        Console.WriteLine("   invoice {0} {1}: {2} lines, due {3}, paid {4} (cash {5}, check {6}, credit {7}), balance {8}",
                            bidder["PaddleNumber"], bidder["FullNames"], lines.Length, due, bidder["AmountPaid"], bidder["AmountPaidByCash"],
                            bidder["AmountPaidByCheck"], bidder["AmountPaidByCredit"], due - Convert.ToDecimal(bidder["AmountPaid"]));
                    }
                }

                Console.WriteLine();
                Console.WriteLine("== 3. Exports (files in " + exportFolder + ")");
                using (var export = new ReportsExport(settings.Mdb))
                {
                    string payments = Path.Combine(exportFolder, "Payments.xlsx");
                    string bidders = Path.Combine(exportFolder, "Bidder Summary Report.csv");
                    string invoice = Path.Combine(exportFolder, "Invoice 101.docx");
                    // Given the three target paths in the same order as the export calls below. It
                    // is in place only inside this using block.
                    using (var answers = new DialogAnswers(payments, bidders, invoice))
                    {
                        export.Export2ExcelPaymentAll();
                        export.BidSummaryExportToCSV();
                        // Exports invoice 101, the number also used in the Word file's name above.
                        export.SingleInvoiceExportToWord(101);
                        // Export2ExcelPaymentAll opens the saved file afterwards; with no program for it that is a message.
                        foreach (string message in answers.MessageBoxes) Console.WriteLine("   (message box: " + message + ")");
                    }
                    // The files are read back only after the answers object is disposed, when
                    // every export call has already returned.
                    PrintWorkbook(payments);
                    PrintFile(bidders);
                    PrintDocument(invoice);
                }

                Console.WriteLine();
                Console.WriteLine("== 4. Database maintenance");
                Console.WriteLine("   CheckIfDBUpdated: " + reports.CheckIfDBUpdated() + ", GetDBVersion: " + reports.GetDBVersion());
                // Writes version 7 and reads it back, so the two printed values show whether the
                // update took effect.
                reports.UpdateDBVersion(7);
                Console.WriteLine("   UpdateDBVersion(7) -> GetDBVersion: " + reports.GetDBVersion());
                Console.WriteLine("   UpdateCityAT: " + reports.UpdateCityAT());
                using (var repository = new Repository(settings.Mdb))
                {
                    PrintTable(repository.ExecuteQueryReturnDT("CityAttendees", "SELECT ID, City FROM CityAttendees ORDER BY ID"));
                    // The row ID is looked up by city name after UpdateCityAT has run. The scalar
                    // result is converted to int before it is passed to UpdateCityAttendees.
                    int id = Convert.ToInt32(repository.ExecuteQueryReturnScalar("SELECT TOP 1 ID FROM CityAttendees WHERE City = 'Shelbyville'"));
                    Console.WriteLine("   UpdateCityAttendees(" + id + ", \"Shelbyville Heights\"): " + reports.UpdateCityAttendees(id, "Shelbyville Heights"));
                    // Customer cities are printed after the rename so its effect on customer rows
                    // can be compared with the CityAttendees table above.
                    PrintTable(repository.ExecuteQueryReturnDT("Customers", "SELECT PaddleNumber, City FROM Customers ORDER BY PaddleNumber"));
                }
            }
            return 0;
        }

        /// <summary>
        /// Each name in textObjects is read from the report definition as a TextObject, so it has
        /// to name a text object in that report. On failure only the status line is printed.
        /// </summary>
        private static void Print(Result<ReportDocument> result, params string[] textObjects)
        {
            Console.WriteLine("   " + result.Data.GetType().Name + ": IsSuccessful " + result.IsSuccessful + " " + result.ReasonForFailure);
            if (!result.IsSuccessful) return;
            foreach (string name in textObjects)
                Console.WriteLine("   [" + name + "] " + ((TextObject)result.Data.ReportDefinition.ReportObjects[name]).Text);
            foreach (DataTable table in result.Data.DataSource.Tables)
                PrintTable(table);
        }

        private static void PrintTable(DataTable table)
        {
            // Wide tables (Company.*, Customers.* ...) are cut to their first columns.
            var columns = table.Columns.Cast<DataColumn>().Take(12).ToList();
            // The header lists only the columns kept above, so every row printed below has the
            // same number of fields.
            Console.WriteLine("   table " + table.TableName + " (" + table.Rows.Count + " rows): " + string.Join(" | ", columns.Select(c => c.ColumnName)));
            foreach (DataRow row in table.Rows)
                Console.WriteLine("     " + string.Join(" | ", columns.Select(c => row[c])));
        }

        private static void PrintWorkbook(string file)
        {
            Console.WriteLine("   " + Path.GetFileName(file) + ":");
            using (var stream = File.OpenRead(file))
            {
                // WorkbookFactory.Create detects the workbook format from the stream.
                IWorkbook workbook = WorkbookFactory.Create(stream);
                // Every sheet is printed row by row. Formula cells show their formula text with a
                // leading "=" instead of a computed value.
                for (int s = 0; s < workbook.NumberOfSheets; s++)
                    foreach (IRow row in workbook.GetSheetAt(s))
                        Console.WriteLine("     " + string.Join(" | ", row.Cells.Select(cell => cell.CellType == CellType.Formula ? "=" + cell.CellFormula : cell.ToString())));
            }
        }

        private static void PrintFile(string file)
        {
            Console.WriteLine("   " + Path.GetFileName(file) + ":");
            foreach (string line in File.ReadAllLines(file)) Console.WriteLine("     " + line);
        }

        private static void PrintDocument(string file)
        {
            Console.WriteLine("   " + Path.GetFileName(file) + ":");
            // Empty paragraphs are skipped, and tabs become two spaces so table-like lines stay
            // aligned in the console.
            using (var stream = File.OpenRead(file))
                foreach (XWPFParagraph paragraph in new XWPFDocument(stream).Paragraphs)
                    if (paragraph.Text.Trim().Length > 0) Console.WriteLine("     " + paragraph.Text.Replace("\t", "  "));
        }
    }
}
