/*
 * Runs ReportsExport on a freshly filled example database, with its save dialogs answered through
 * DialogAnswers with new temp file paths. It then checks the written CSV, Excel and Word files.
 * Rows flattens a workbook's first sheet into strings, so that values and formulas can be compared
 * directly. The last test uses an empty database and reads the message boxes DialogAnswers
 * recorded.
 */
using System;
using System.IO;
using System.Linq;
using LantaLor.BusinessObjects;
using LantaLor.Data.Example;
using LantaLor.ReportAccessLayer;
using LantaLor.Reports.Example;
using NPOI.SS.UserModel;
using Xunit;

namespace EnterpriseApplications.Tests.Reports
{
    /// <summary>The exports, their save dialogs answered (DialogAnswers), and the empty database's messages.</summary>
    [Collection("WinForms")]
    public class ExportTests
    {
        /// <summary>
        /// A GUID name, so repeated runs never collide; the files are left in the temp folder.
        /// </summary>
        private static string NewFile(string extension) => Path.Combine(Path.GetTempPath(), "lantalor-" + Guid.NewGuid().ToString("N") + extension);

        private static string[] Rows(string workbookFile)
        {
            // Each row becomes its cells joined by "|". A formula cell shows as "=" plus its
            // formula rather than a value, e.g. "Grand Total:|=sum(C6:C13)|540|=sum(F6:F13)".
            using (var stream = File.OpenRead(workbookFile))
                return WorkbookFactory.Create(stream).GetSheetAt(0).Cast<IRow>()
                    .Select(row => string.Join("|", row.Cells.Select(c => c.CellType == CellType.Formula ? "=" + c.CellFormula : c.ToString()))).ToArray();
        }

        [Fact]
        public void Csv_exports_write_bidder_totals_and_items_without_bids_with_their_starting_bid()
        {
            string bidders = NewFile(".csv"), withoutBids = NewFile(".csv");
            using (var export = new ReportsExport(ReportTests.NewEvent().Mdb))
            using (new DialogAnswers(bidders, withoutBids))
            {
                export.BidSummaryExportToCSV();
                export.withoutBidExportToCSV();
            }
            Assert.Equal(new[] { "Bidder Number,Bidder Name,AmountPaid", "101,Smith Anna,570", "102,Jones Ben,190", "103,Diaz Carla,25" }, File.ReadAllLines(bidders));
            // The donor's comma forces that field into quotes, while the other fields stay bare.
            Assert.Equal(new[] { "Catalogue Number,Title,Donor,Value,Starting Bid", "3,Art print,\"North, Gallery\",150,50" }, File.ReadAllLines(withoutBids));
        }

        [Fact]
        public void Payments_workbook_totals_each_bidder_also_one_who_has_not_paid()
        {
            string file = NewFile(".xlsx");
            using (var export = new ReportsExport(ReportTests.NewEvent().Mdb))
            using (new DialogAnswers(file))
                export.Export2ExcelPaymentAll();
            string[] rows = Rows(file);
            // Index 4, the fifth row of the sheet, holds the column headers.
            Assert.Equal("Bidder#|Name|Amount Due|Paid|Method|Balance", rows[4]);
            Assert.Contains("103|Diaz, Carla M|0", rows);
            // Skip(1) drops the first bidder's Total row. The rest are 190 due, 90 paid, 100
            // balance and 25 due, nothing paid, 25 balance.
            Assert.Equal(new[] { "Total|190|90|100", "Total|25|0|25" }, rows.Where(r => r.StartsWith("Total")).Skip(1));
            // The due and balance columns stay live SUM formulas over rows 6 to 13, while the paid
            // total is written as the number 540.
            Assert.Equal("Grand Total:|=sum(C6:C13)|540|=sum(F6:F13)", rows.Last());
        }

        [Fact]
        public void Single_invoice_in_Word_holds_only_that_bidders_purchases_and_total()
        {
            string file = NewFile(".docx");
            using (var export = new ReportsExport(ReportTests.NewEvent().Mdb))
            using (new DialogAnswers(file))
                export.SingleInvoiceExportToWord(102);
            string text;
            using (var stream = File.OpenRead(file))
                text = string.Join("\n", new NPOI.XWPF.UserModel.XWPFDocument(stream).Paragraphs.Select(p => p.Text));
            Assert.Contains("Jones", text);
            Assert.DoesNotContain("Smith", text); // only the chosen paddle number
            Assert.Contains("Total: $", text);
        }

        [Fact]
        public void Empty_database_gives_the_codes_own_no_records_reasons()
        {
            // A new database with the schema only and no sample rows.
            AppSettings settings = LantaLorDatabase.Create(NewFile(".mdb"));
            using (var reports = new ReportsRepository(settings.Mdb))
            {
                Assert.Equal("No record(s) found", reports.GetBidderSummaryReport().ReasonForFailure);
                Assert.Equal("No Invoices found", reports.GetInvoicesPaddleNumber().ReasonForFailure);
                Assert.Equal(0d, reports.GetTaxAmount());
            }
            using (var export = new ReportsExport(settings.Mdb))
            using (var answers = new DialogAnswers(NewFile(".xlsx"), NewFile(".xlsx")))
            {
                export.Export2Excel();
                export.Export2ExcelPaymentAll();
                // Recorded in call order: Export2Excel's message first, then
                // Export2ExcelPaymentAll's differently worded one.
                Assert.Equal(new[] { "No Records Found.", "No Record Found" }, answers.MessageBoxes);
            }
        }
    }
}
