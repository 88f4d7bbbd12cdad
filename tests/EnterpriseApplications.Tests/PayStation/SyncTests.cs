/*
 * Tests the Review screen's sync jobs against a real LantaLor Access database and the PayStation
 * encrypted store. Each test seeds both sides: the example database plus bidder 8 with an 80 bid,
 * and a store with three swipes for bidders 7, 8 and 999. It then opens Review from the main
 * window and calls a sync method directly on the test thread. Answering puts a timer-driven
 * handler around each call that answers every message box, the ExpressPay choice and any save
 * dialog, and records each message text. The assertions then read back the LantaLor tables over
 * OleDb, the store file from disk and the Excel report through the screen's own reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EnterpriseApplications.Tests.Data;
using LantaLor.BusinessObjects;
using LantaLor.Data.Example;
using LantaLor.DataAccessLayer;
using MileVio;
using MileVio.Global_Class;
using Xunit;

namespace EnterpriseApplications.Tests.PayStation
{
    /// <summary>
    /// The syncs of the Review screen (and the main menu's Sync1) with a LantaLor database made as
    /// the example makes it: bidders 7 (Ann Lee, approved swipe of 25.00) and 8 (Bob Ray, a bid of
    /// 80 and an ExpressPay swipe); bidder 999 is swiped in PayStation only. The main window is
    /// started on a data file in a scratch application-data folder (XDG_CONFIG_HOME), Review is
    /// opened from it, and the sync methods the buttons start on worker threads run on the test
    /// thread, so that a timer answers their dialogs.
    /// </summary>
    [Collection("WinForms")]
    public class SyncTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Each test instance gets its own temp folder, removed again in Dispose.
        /// </summary>
        private readonly string appData = Path.Combine(Path.GetTempPath(), "paystation-sync-" + Guid.NewGuid().ToString("N"));
        private readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// DataTestDatabase supplies the Access file, its connection settings and the Item that the
        /// seeded bid points at.
        /// </summary>
        private readonly DataTestDatabase db = new DataTestDatabase();
        private readonly frmPayStation main;
        /// <summary>
        /// Filled from whatever thread shows a dialog, so every add is made under a lock on the
        /// list.
        /// </summary>
        private readonly List<string> messages = new List<string>();

        public SyncTests()
        {
            // Must come before psdbFolder is built, because on Unix ApplicationData follows
            // XDG_CONFIG_HOME; the store then lands in the scratch folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var folder = Path.Combine(appData, "Paystation", "mdb");
            PayStationCls.psdbFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Paystation\mdb";
            PayStationCls.psdbPath = PayStationCls.psdbFolder + @"\PayStationDb.PSE";
            PayStationCls.BackupPath = PayStationCls.psdbFolder + @"\PayStationDb_Backup.PSE";
            Directory.CreateDirectory(folder);

            var bob = new Customer { FirstName = "Bob", LastName = "Ray", PaddleNumber = 8 };
            using (var customers = new CustomerDataAccess(db.Settings)) customers.Insert(bob);
            using (var company = new CompanyDataAccess(db.Settings)) company.Insert(DataTestDatabase.Company("Friends of the Park", 0m));
            // Bob's 80 sold bid is the amount owing the invoice-totals sync is expected to copy
            // into his swipe as "80.00".
            using (var bids = new BidDataAccess(db.Settings)) bids.Insert(new Bid { ItemId = db.Item.Id, CustomerId = bob.Id, Price = 80m, Activity = "Sold" });

            var setup = new PayStationSetUpConfigCls
            {
                PayStationId = 1, PayStationName = "Hall A", PNtoken = "", PNsharedsecret = "TRUE", password = "", sdPath = folder,
                changeconn = "MSAccess", acpPath = db.Settings.OnlineMdbDataSource,
            };
            var store = new PayStationDbCls
            {
                setobj = new List<PayStationSetUpConfigCls> { setup },
                swipeobj = new List<PayStationSwipeCls> { Swipe(7, "25.00", "Approved"), Swipe(8, "ExpressPay", ""), Swipe(999, "10.00", "") },
                regobj = new List<PayStationRegistrationCls> { new PayStationRegistrationCls { registrationId = 1, companyName = "Hall A", phoneNumber = "" } },
            };
            // The store goes straight to psdbPath, the same file Saved and the byte comparisons
            // read later.
            PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, store, "AZPaySta");

            main = new frmPayStation();
            main.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            main.Close();
            Application.DoEvents(); // the quit message of the main window's Application.Exit, before another test's dialog loop
            Thread.CurrentThread.CurrentCulture = oldCulture;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            try { Directory.Delete(appData, true); } catch (IOException) { }
        }

        private static PayStationSwipeCls Swipe(long bidder, string amount, string authorized)
        {
            return new PayStationSwipeCls
            {
                SwipeId = Guid.NewGuid().ToString(), swipedate = DateTime.Now, BidderNumber = bidder, BidderName = bidder == 999 ? "Cy Dunn" : "",
                CardHolderName = "HOLDER " + bidder, CardNumber = "4111111111111111", CardType = "VI", CardExpiry = "12/29", Amount = amount,
                Authorized = authorized, ExpressPay = "", Email = "", Phone = "555-0199", Notes = "", TableNumber = "4",
            };
        }

        /// <summary>Runs the job on this thread while a timer answers its dialogs, on whatever thread they run: a
        /// report question No (Yes when a report file is wanted, which the save dialog then gets), a "continue"
        /// question Yes, other message boxes OK, the ExpressPay choice "Add Only" (or expressPayChoice).</summary>
        private void Answering(Action job, string reportFile = null, DialogResult expressPayChoice = DialogResult.OK)
        {
            // The callback is given each form that appears and returns the action that closes it,
            // or null for a form it does not recognise.
            Dialogs.Answering(job, form =>
            {
                var text = Dialogs.MessageText(form);
                if (text != null)
                    return () =>
                    {
                        lock (messages) messages.Add(text);
                        // A report question gets Yes only when a report path was given, so the
                        // save dialog that follows has a file to choose.
                        form.DialogResult = text.Contains("Would you like") ? (reportFile != null ? DialogResult.Yes : DialogResult.No)
                            : text.Contains("Are you sure") ? DialogResult.Yes : DialogResult.OK;
                    };
                if (form is global::PayStation.frmExpressPayMsg)
                    return () => form.DialogResult = expressPayChoice;
                // A file dialog is found through its owner and given reportFile, which is where
                // the test later reads the report back.
                if (Dialogs.Owner(form) is FileDialog dialog)
                    return () => Dialogs.Choose(dialog, reportFile);
                return null;
            });
        }

        private frmReview OpenReview()
        {
            // The sender is null because the handler is expected not to use it; Review is then
            // found hosted as a control in the main panel, and Single requires exactly one.
            main.GetType().GetMethod("imgReview_Click", Private).Invoke(main, new object[] { null, EventArgs.Empty });
            Application.DoEvents();
            return main.pnlmainscrn.Controls.OfType<frmReview>().Single();
        }

        private DataTable Query(string sql)
        {
            var table = new DataTable();
            // The adapter opens and closes the connection itself, so no connection is left holding
            // the Access file.
            using (var adapter = new OleDbDataAdapter(sql, db.Settings.Mdb)) adapter.Fill(table);
            return table;
        }

        private static PayStationSwipeCls Saved(long bidder)
        {
            // Reads the store from disk, not memory; Single also checks that a sync added no
            // duplicate swipe for the bidder.
            return PayStationCls.DecryptAndDeserialize(PayStationCls.psdbPath, "AZPaySta").swipeobj.Single(s => s.BidderNumber == bidder);
        }

        [Fact]
        public void PaymentsSync_AddsTheApprovedAmountOfAMatchedBidder_AndReportsTheUnmatched()
        {
            var review = OpenReview();
            var report = Path.Combine(appData, "payments.xls");
            // With a report path the "Would you like" question is answered Yes, so the unmatched
            // bidders are written to payments.xls.
            Answering(review.GetThirdsync, report);

            Assert.Equal("7,8", PayStationCls.strMatches);
            Assert.Equal("999", PayStationCls.strunMatch);
            Assert.Contains("Approved payment amounts updated in LantaLor", messages.First());
            Assert.Contains("Some PayStation bidder numbers were not found in LantaLor", messages.First());
            // The report is read back through the screen's private Excel reader, and it must hold
            // only bidder 999.
            Assert.Equal("999", Convert.ToString(((DataTable)typeof(frmReview).GetMethod("GetDataTableExcel", Private).Invoke(review, new object[] { report, "", ".xls" })).Rows.Cast<DataRow>().Single()["Bidder Number"]));
            var payment = Query("SELECT Customers.PaddleNumber, Payments.Method, Payments.Amount FROM Payments INNER JOIN Customers ON Payments.CustomerID = Customers.CustomerID").Rows.Cast<DataRow>().Single();
            // Only bidder 7's approved 25.00 becomes a payment. Bidder 8's ExpressPay swipe has no
            // approved amount, so exactly one Payments row is expected.
            Assert.Equal(new object[] { 7L, "Credit Card", 25m }, new object[] { Convert.ToInt64(payment[0]), payment[1], Convert.ToDecimal(payment[2]) });
            Assert.True(PayStationCls.ispaymentdone);
        }

        [Fact]
        public void ExpressPaySync_MarksTheMatchedInBothFiles_AddsTheUnmatchedBidderToLantaLor_AndReportsIt()
        {
            var review = OpenReview();
            var report = Path.Combine(appData, "express.xls");
            // Yes is passed as the ExpressPay choice instead of the default OK, so the sync also
            // adds the bidders LantaLor lacks.
            Answering(review.GetExpresspay, report, DialogResult.Yes);

            Assert.Equal("Yes", Saved(7).ExpressPay);
            Assert.Equal("Yes", Saved(8).ExpressPay);
            // Bidder 999 is not marked in the store, yet it is added to LantaLor below, so marking
            // and adding are separate steps.
            Assert.NotEqual("Yes", Saved(999).ExpressPay);
            var bidders = Query("SELECT PaddleNumber, FirstName, LastName, IfExpress, TableNumber, Phone FROM Customers ORDER BY PaddleNumber").Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { 7L, 8L, 999L }, bidders.Select(r => Convert.ToInt64(r[0])));
            Assert.All(bidders, r => Assert.True(Convert.ToBoolean(r["IfExpress"])));
            Assert.Equal(new object[] { "Cy", "Dunn", "4", "555-0199" }, new[] { bidders[2]["FirstName"], bidders[2]["LastName"], bidders[2]["TableNumber"], bidders[2]["Phone"] });
            // The unmatched bidder's 10.00 swipe is expected to arrive as a NonCatalog amount for
            // paddle 999.
            Assert.Equal(10m, Convert.ToDecimal(Query("SELECT Amount FROM NonCatalog WHERE PaddleNumber = 999").Rows[0][0]));
            Assert.Contains("ExpressPay sync complete", messages[0]);
            var rows = ((DataTable)typeof(frmReview).GetMethod("GetDataTableExcel", Private).Invoke(review, new object[] { report, "", ".xls" })).Rows;
            Assert.Equal(new object[] { "999", "Cy Dunn", "HOLDER 999", "XXXX XXXX XXXX 1111" },
                new[] { rows[0]["Bidder Number"], rows[0]["Bidder Name"], rows[0]["Card Holder Name"], rows[0]["Card Number"] }.Select(Convert.ToString));
            Assert.Equal(1, rows.Count);
        }

        [Fact]
        public void InvoiceTotalsSync_PutsTheAmountOwingIntoTheSwipe_LeavesTheApprovedOne_AndReportsTheUnmatched()
        {
            var review = OpenReview();
            var report = Path.Combine(appData, "invoice.xls");
            Answering(review.GetIncSyn, report);

            // Bidder 8 takes the 80 owed on his sold bid. Bidder 7's approved 25.00 is left alone,
            // and 999 has no LantaLor match, so it keeps 10.00.
            Assert.Equal("80.00", Saved(8).Amount);
            Assert.Equal("25.00", Saved(7).Amount);
            Assert.Equal("10.00", Saved(999).Amount);
            Assert.Contains("Amounts owing have updated in PayStation", messages.First());
            Assert.Equal("999", PayStationCls.strunMatch);
            var rows = ((DataTable)typeof(frmReview).GetMethod("GetDataTableExcel", Private).Invoke(review, new object[] { report, "", ".xls" })).Rows;
            // The amount comes back as "10", because the report stores it as a number and the
            // Excel reader drops the trailing zeros.
            Assert.Equal(new[] { "999", "HOLDER 999", "10" }, new[] { rows[0]["BidderNumber"], rows[0]["CardHolderName"], rows[0]["Amount"] }.Select(Convert.ToString));
            Assert.Equal(1, rows.Count);
        }

        [Fact]
        public void ExcelBidSync_CopiesTheSheetOntoTheSwipes_AndNamesTheBiddersReviewLacks()
        {
            var sheet = Path.Combine(appData, "bids.xlsx");
            // The ACE OLEDB provider must be installed; HDR=YES makes the first row the column
            // names the sync looks up.
            using (var conn = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + sheet + ";Extended Properties='Excel 12.0 Xml;HDR=YES'"))
            {
                conn.Open();
                foreach (var sql in new[]
                {
                    "CREATE TABLE [Bids] ([Bidder Number] Long, [Amount] Text(20), [Notes] Text(60), [Email] Text(60))",
                    "INSERT INTO [Bids$] VALUES (8, '$145.50', 'Cabin', ' bob@example.org ')",
                    "INSERT INTO [Bids$] VALUES (555, '20', '', '')",
                })
                    using (var cmd = new OleDbCommand(sql, conn)) cmd.ExecuteNonQuery();
            }
            var review = OpenReview();
            var report = Path.Combine(appData, "excel.xls");
            // The sheet is loaded into dtExcelbid before the sync, since Excelbidsync reads its
            // rows from that field.
            review.dtExcelbid = (DataTable)typeof(frmReview).GetMethod("GetDataTableExcel", Private).Invoke(review, new object[] { sheet, "", ".xlsx" });
            Answering(review.Excelbidsync, report);

            var bob = Saved(8);
            // "$145.50" is expected as "145.50", and the padded email must come back trimmed.
            Assert.Equal(new[] { "145.50", "Cabin", "bob@example.org" }, new[] { bob.Amount, bob.Notes, bob.Email });
            Assert.Equal("25.00", Saved(7).Amount);
            // Bidder 555 is only in the sheet, so the first message names it, before the
            // completion message.
            Assert.Equal("BidderNumber exist in the excel but not exist in Review Screen,555", messages.First());
            Assert.Contains("Excel Sync complete", messages[1]);
            var row = ((DataTable)typeof(frmReview).GetMethod("GetDataTableExcel", Private).Invoke(review, new object[] { report, "", ".xls" })).Rows.Cast<DataRow>().Single();
            Assert.Equal(new[] { "8", "145.5", "Cabin" }, new[] { row["Bidder Number"], row["Amount"], row["Notes"] }.Select(Convert.ToString));
        }

        [Fact]
        public void MainMenuSync1_MarksExpressPayInLantaLor_ThenTheInvoiceTotals()
        {
            // The menu handler runs whole under Answering, so both of its syncs get their dialogs
            // answered in order.
            Answering(() => main.GetType().GetMethod("sync1ToolStripMenuItem_Click", Private).Invoke(main, new object[] { null, EventArgs.Empty }));

            Assert.Contains("User of bidder IDs in PS but not ACP " + Environment.NewLine + "999", messages.First());
            Assert.Equal("Invoice totals sync process completed successfully", messages.Last());
            // Only two rows exist, because this path marks ExpressPay on matched bidders and does
            // not add 999 to LantaLor.
            Assert.Equal(new[] { true, true }, Query("SELECT IfExpress FROM Customers ORDER BY PaddleNumber").Rows.Cast<DataRow>().Select(r => Convert.ToBoolean(r[0])));
            Assert.Equal("80.00", Saved(8).Amount);
            Assert.Single(main.pnlmainscrn.Controls.OfType<frmReview>());
        }

        [Fact]
        public void ASyncThatFindsNoBidderNumbers_GivesTheScreenBack()
        {
            // The in-memory swipes are emptied after the store was loaded, so the syncs find no
            // bidder numbers at all.
            PayStationMainDbCls.dbobj.swipeobj.Clear();
            var review = OpenReview();
            foreach (Action sync in new Action[] { review.GetIncSyn, review.GetThirdsync })
            {
                // Home is disabled before each run, so its re-enabling proves that sync gave the
                // screen back even though it did nothing.
                main.imgHome.Enabled = false;
                Answering(sync);
                Assert.True(main.imgHome.Enabled);
            }
        }

        [Fact]
        public void WrongDatabase_GivesTheMessage_ChangesNothing_AndGivesTheScreenBack()
        {
            // The folder does not exist, so the sync cannot open or create a database at this
            // path.
            var wrong = Path.Combine(appData, "no such folder", "Sample.mdb");
            PayStationMainDbCls.dbobj.setobj[0].acpPath = wrong;
            var review = OpenReview();
            // The raw bytes are kept so that the later checks can prove the store file was not
            // rewritten at all.
            var before = File.ReadAllBytes(PayStationCls.psdbPath);
            main.imgHome.Enabled = false;
            Answering(review.GetIncSyn);
            Answering(review.GetThirdsync);

            Assert.Equal(2, messages.Count);
            Assert.All(messages, m => Assert.StartsWith("Please select a valid database file", m));
            Assert.Equal("Yes", PayStationCls.strpopwindow);
            Assert.Equal(before, File.ReadAllBytes(PayStationCls.psdbPath));
            Assert.Equal("25.00", Saved(7).Amount);
            // The failed connection must not leave a new empty database behind at the wrong path.
            Assert.False(File.Exists(wrong));
            Assert.Equal(0, Query("SELECT * FROM Payments").Rows.Count);
            Assert.True(main.imgHome.Enabled);

            // The SQL Server choice goes the same way over SqlClient; no server answers on this port.
            var setup = PayStationMainDbCls.dbobj.setobj[0];
            setup.changeconn = "Sql";
            setup.dbserver = "127.0.0.1,1";
            setup.dbdatabase = "LantaLor";
            setup.cusername = "sa";
            setup.cpassword = "none";
            Answering(review.GetIncSyn);
            // Only the last message is checked, because the messages list still holds the two
            // Access failures.
            Assert.StartsWith("Database Connection failed.", messages.Last());
            Assert.Equal(before, File.ReadAllBytes(PayStationCls.psdbPath));
        }
    }
}
