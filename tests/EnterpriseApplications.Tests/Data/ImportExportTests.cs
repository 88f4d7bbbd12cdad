/*
 * Writes bids, other bids and payments to files, reads them back, imports them into a new database
 * and checks the stored rows. xUnit makes a new class instance for each test, so each test gets
 * its own temporary folder. That folder is deleted with everything in it by Dispose. Each Theory
 * runs the same steps for every extension: export, write a template, read back and import. The
 * remaining tests check the payment import's refusal messages, number formatting under a comma
 * culture, a sheet with only two columns, and a sheet whose header does not match.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer;
using Xunit;

namespace EnterpriseApplications.Tests.Data
{
    /// <summary>Bids, other bids and payments written to .xlsx, .xls and .csv by 004's exports and read back by its
    /// imports (Jet's Excel and text drivers, through the OleDb stand-in). ImportAll's message boxes are answered
    /// Yes from a timer on the test thread.</summary>
    [Collection("WinForms")]
    public class ImportExportTests : IDisposable
    {
        /// <summary>
        /// The folder is created in the field initializer, so it exists before any test body runs.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// Recursive delete is needed because the folder still holds the exported files; a
        /// non-recursive delete fails on a non-empty folder.
        /// </summary>
        public void Dispose() => Directory.Delete(folder, true);

        /// <summary>
        /// This helper hides System.IO.File inside the class, which is why the raw file write
        /// further down spells out the full name.
        /// </summary>
        private string File(string name) => Path.Combine(folder, name);

        /// <summary>
        /// The Windows Forms timer ticks on this thread's message loop, which runs while an import
        /// waits in a modal box. Each tick sets DialogResult Yes on every form open at that moment.
        /// Disposing the timer when the import returns stops it from answering later boxes.
        /// </summary>
        private static Result<int> Answered(Func<Result<int>> import)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                // OpenForms is copied to a list first because setting DialogResult can close a
                // form and change the collection while it is being looped over.
                timer.Tick += (sender, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().ToList()) box.DialogResult = DialogResult.Yes; };
                timer.Start();
                return import();
            }
        }

        [Theory]
        [InlineData(".xlsx")]
        [InlineData(".xls")]
        [InlineData(".csv")]
        public void Bids_go_out_and_come_back_in(string extension)
        {
            var db = new DataTestDatabase();
            using (var bids = new BidDataAccess(db.Settings))
            {
                // Id and Title are set on the exported bid, but the read-back checks compare only
                // the catalogue number, paddle number and price.
                var sold = new Collection<Bid> { new Bid { Id = 4, CatalogueNumber = 101, PaddleNumber = 7, Price = 520.5m, Activity = "Sold", Title = "Weekend cabin" } };
                Assert.True(bids.ExportAll(sold, File("bids" + extension), false).IsSuccessful);
                Assert.True(bids.ExportAllNew(sold, File("new" + extension), false).IsSuccessful);
                // With true and a null collection, ExportAll writes a file with no data rows, so
                // reading it fails with "Record Not found" instead of returning an empty list.
                Assert.True(bids.ExportAll(null, File("template" + extension), true).IsSuccessful);
                Assert.Equal("Record Not found", bids.SelectAll(File("template" + extension)).ReasonForFailure);
                // Both files read back one bid with 101, 7 and 520.5: ExportAllNew writes a file
                // that SelectAll reads the same way.
                Assert.Equal(new[] { "101 7 520.5", "101 7 520.5" }, new[] { "bids", "new" }.Select(name => bids.SelectAll(File(name + extension)).Data.Single()).Select(bid => bid.CatalogueNumber + " " + bid.PaddleNumber + " " + bid.Price));

                var read = bids.SelectAll(File("bids" + extension)).Data;
                int updates = 0, inserts = 0;
                // The first import finds no stored bid, so it inserts one; the counters are passed
                // by ref and keep adding up across both imports.
                Assert.True(Answered(() => bids.ImportAll(read, ref updates, ref inserts)).IsSuccessful);
                read.Single().Price = 610m;
                // The second import finds the bid the first one stored, so it updates it, leaving
                // one insert and one update in total.
                Assert.True(Answered(() => bids.ImportAll(read, ref updates, ref inserts)).IsSuccessful); // "already entered ... update?" Yes
                Assert.Equal((1, 1), (inserts, updates));
                var bid = bids.SelectAllBids().Data.Single();
                // The stored bid is tied to the item and bidder made by DataTestDatabase. Its
                // ItemId and CustomerId are worked out from catalogue number 101 and paddle number
                // 7, which the file carries instead of ids.
                Assert.Equal((db.Item.Id, db.Bidder.Id, 610m), (bid.ItemId, bid.CustomerId, bid.Price));
            }
        }

        [Theory]
        [InlineData(".xlsx")]
        [InlineData(".xls")]
        [InlineData(".csv")]
        public void Other_bids_go_out_and_come_back_in(string extension)
        {
            var db = new DataTestDatabase();
            // A receipt with the other bid's item name is stored before the import.
            using (var receipts = new ReceiptDataAccess(db.Settings)) receipts.Insert(new Receipt { ItemName = "Raffle ticket", Amount = 25m });
            using (var otherBids = new OtherBidDataAccess(db.Settings))
            {
                var raffle = new Collection<OtherBid> { new OtherBid { PaddleNumber = 7, Amount = 25.5m, ItemName = "Raffle ticket", InvoiceValue = "" } };
                Assert.True(otherBids.ExportAll(raffle, File("other" + extension), false).IsSuccessful);
                Assert.True(otherBids.ExportAllNew1(raffle, File("new" + extension), false).IsSuccessful);
                Assert.True(otherBids.ExportAll(null, File("template" + extension), true).IsSuccessful);
                Assert.Equal("Record Not found", otherBids.SelectAll(File("template" + extension)).ReasonForFailure);
                // The file from ExportAllNew1 reads back with the same amount, 25.5.
                Assert.Equal(25.5m, otherBids.SelectAll(File("new" + extension)).Data.Single().Amount);

                var read = otherBids.SelectAll(File("other" + extension)).Data;
                Assert.Equal("Raffle ticket", read.Single().ItemName);
                int updates = 0, inserts = 0;
                Assert.True(Answered(() => otherBids.ImportAll(read, ref updates, ref inserts)).IsSuccessful);
                // A single new row is inserted; nothing is updated.
                Assert.Equal((1, 0), (inserts, updates));
                var stored = otherBids.SelectAllOtherBids().Data.Single();
                // LastName "Lee" is not in the file: it comes from the bidder stored under paddle
                // number 7.
                Assert.Equal((7, 25.5m, "Raffle ticket", "Lee"), (stored.PaddleNumber, stored.Amount, stored.ItemName, stored.LastName));
            }
        }

        [Theory]
        [InlineData(".xlsx")]
        [InlineData(".xls")]
        [InlineData(".csv")]
        public void Payments_go_out_and_come_back_in(string extension)
        {
            var db = new DataTestDatabase();
            // A sold bid is stored first, since the refusal test below shows payment import
            // rejects a bidder with no winning bids.
            using (var bids = new BidDataAccess(db.Settings)) bids.Insert(new Bid { ItemId = db.Item.Id, CustomerId = db.Bidder.Id, Price = 520m, Activity = "Sold" });
            using (var payments = new PaymentDataAccess(db.Settings))
            {
                var check = new Collection<Payment> { new Payment { PaddleNumber = 7, Amount = 520m, Method = "Check", InvoiceNumber = 3 } };
                Assert.True(payments.ExportAll(check, File("payments" + extension), false).IsSuccessful);
                Assert.True(payments.ExportAll(null, File("template" + extension), true).IsSuccessful);
                Assert.Equal("Record Not found", payments.SelectAll(File("template" + extension)).ReasonForFailure);

                var read = payments.SelectAll(File("payments" + extension)).Data;
                int updates = 0, inserts = 0;
                Assert.True(Answered(() => payments.ImportAll(read, ref updates, ref inserts)).IsSuccessful);
                Assert.Equal((1, 0), (inserts, updates));
                var stored = payments.SelectAllPayments().Data.Single();
                // CustomerId is worked out from paddle number 7, and InvoiceNumber 3 survives the
                // round trip.
                Assert.Equal((db.Bidder.Id, 520m, "Check", 3), (stored.CustomerId, stored.Amount, stored.Method, stored.InvoiceNumber));
            }
        }

        [Fact]
        public void Payment_import_takes_only_cash_credit_card_or_check_from_a_bidder_with_bids()
        {
            var db = new DataTestDatabase();
            using (var payments = new PaymentDataAccess(db.Settings))
            {
                int updates = 0, inserts = 0;
                // Refusal imports one payment for the given paddle number and method and returns
                // the message of the thrown exception. Assert.Throws requires the exception to be
                // exactly Exception, not a subclass.
                string Refusal(int paddleNumber, string method) => Assert.Throws<Exception>(() => payments.ImportAll(
                    new Collection<Payment> { new Payment { PaddleNumber = paddleNumber, Amount = 10m, Method = method } }, ref updates, ref inserts)).Message;
                // The first and only payment is reported as sheet row 2.
                Assert.StartsWith("The Method Name that was entered in sheet's row ( 2 ) is invalid!", Refusal(7, "Voucher"));
                // " Credit Card" gets past the method check despite its leading space. It then
                // fails because this database's bidder has no winning bids.
                Assert.StartsWith("The payment record entry in sheet's row ( 2 ) cannot be saved as the bidder selected does not have any winning bids", Refusal(7, " Credit Card"));
                // Equal rather than StartsWith: for an unknown paddle number the whole message is
                // fixed.
                Assert.Equal("The PaddleNumber that was entered in sheet's row ( 2 ) does not exist!", Refusal(99, "Cash"));
                // None of the three refused imports left a payment behind.
                Assert.Empty(payments.SelectAllPayments().Data);
            }
        }

        [Fact]
        public void Amounts_go_out_with_a_decimal_point_under_a_comma_culture()
        {
            var db = new DataTestDatabase();
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // In de-DE the comma is the decimal separator, so culture-bound formatting would write
            // 520.5 as 520,5.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            using (var bids = new BidDataAccess(db.Settings))
            using (var otherBids = new OtherBidDataAccess(db.Settings))
            using (var payments = new PaymentDataAccess(db.Settings))
            {
                try
                {
                    Assert.True(bids.ExportAll(new Collection<Bid> { new Bid { CatalogueNumber = 101, PaddleNumber = 7, Price = 520.5m, Activity = "Sold" } }, File("bids.xlsx"), false).IsSuccessful);
                    Assert.True(otherBids.ExportAll(new Collection<OtherBid> { new OtherBid { PaddleNumber = 7, Amount = 25.5m, ItemName = "Raffle" } }, File("other.xlsx"), false).IsSuccessful);
                    Assert.True(payments.ExportAll(new Collection<Payment> { new Payment { PaddleNumber = 7, Amount = 10.5m, Method = "Cash" } }, File("payments.xlsx"), false).IsSuccessful);
                }
                finally
                {
                    // The culture is restored in finally, so a failed export cannot leave de-DE
                    // set for the read-back below or for other tests.
                    System.Globalization.CultureInfo.CurrentCulture = culture;
                }
                // The read-back runs under the restored culture and must give the same decimals
                // that were exported.
                Assert.Equal((520.5m, 25.5m, 10.5m), (bids.SelectAll(File("bids.xlsx")).Data.Single().Price, otherBids.SelectAll(File("other.xlsx")).Data.Single().Amount, payments.SelectAll(File("payments.xlsx")).Data.Single().Amount));
            }
        }

        [Fact]
        public void An_other_bid_sheet_of_paddle_numbers_and_amounts_leaves_the_other_fields_empty()
        {
            var db = new DataTestDatabase();
            // This sheet has only two columns; none of the other columns the export writes are
            // present.
            System.IO.File.WriteAllText(File("raffle.csv"), "PaddleNumber,Amount\r\n7,12.5\r\n");
            using (var otherBids = new OtherBidDataAccess(db.Settings))
            {
                var read = otherBids.SelectAll(File("raffle.csv")).Data.Single();
                // Columns missing from the sheet leave Id at 0 and ItemName and LastName null.
                Assert.Equal((0, 7, 12.5m, null, null), (read.Id, read.PaddleNumber, read.Amount, read.ItemName, read.LastName));
            }
        }

        [Fact]
        public void A_sheet_with_a_wrong_header_is_refused_with_the_codes_message()
        {
            var db = new DataTestDatabase();
            using (var otherBids = new OtherBidDataAccess(db.Settings))
                otherBids.ExportAll(new Collection<OtherBid> { new OtherBid { PaddleNumber = 7, Amount = 5m, ItemName = "Raffle" } }, File("other.csv"), false);
            using (var bids = new BidDataAccess(db.Settings))
                Assert.Equal("Invalid Format of Excel file. Please using the correct format of Item Excel sheet to import",
                             Assert.Throws<Exception>(() => bids.SelectAll(File("other.csv"))).Message);
        }
    }
}
