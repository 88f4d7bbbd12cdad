/*
 * Drives the PayStation main window and its Review screen by calling their private event handlers
 * through reflection. It then checks the encrypted data file read back with DecryptAndDeserialize,
 * the total label and the exported files. The constructor points XDG_CONFIG_HOME at a scratch
 * folder, writes a three-swipe store there and opens the main window; Dispose closes it and
 * restores the environment and culture. Dialogs raised during a job are answered by Answering,
 * which records each message text in messages for later assertions. Several tests change
 * PayStationMainDbCls.dbobj directly after the window has opened, instead of changing the file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MileVio;
using MileVio.Global_Class;
using Xunit;

namespace EnterpriseApplications.Tests.PayStation
{
    /// <summary>
    /// The Review screen and the main window's Export, Backup, Restore and Close, started on a data
    /// file in a scratch application-data folder (XDG_CONFIG_HOME) with bidder 201 swiped twice
    /// (25.00 VI, 12.50 MC) and bidder 202 once (40.00 MC). Modal dialogs are answered from a timer:
    /// questions Yes, file dialogs the given file, the restore password box the given password.
    /// </summary>
    [Collection("WinForms")]
    public class ReviewTests : IDisposable
    {
        /// <summary>
        /// Used by Invoke and by the GetDataTableExcel lookup to reach the forms' non-public
        /// instance handlers.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// A fresh GUID folder per test instance, so every test starts from its own data file;
        /// Dispose deletes it.
        /// </summary>
        private readonly string appData = Path.Combine(Path.GetTempPath(), "paystation-review-" + Guid.NewGuid().ToString("N"));
        private readonly string folder;
        /// <summary>
        /// Saved here so Dispose can put back the caller's environment variable and culture.
        /// </summary>
        private readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
        private readonly frmPayStation main;
        /// <summary>
        /// Holds every message box text, the "duplicates" marker and any exception thrown by an
        /// other handler; it is locked because answers may run on another thread.
        /// </summary>
        private readonly List<string> messages = new List<string>();

        public ReviewTests()
        {
            // Set before ApplicationData is read below, so the paths computed from it fall under
            // the scratch folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            // With the invariant culture, amounts parse and format with a dot, so a total reads
            // "82.50".
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            folder = Path.Combine(appData, "Paystation", "mdb");
            PayStationCls.psdbFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Paystation\mdb";
            PayStationCls.psdbPath = PayStationCls.psdbFolder + @"\PayStationDb.PSE";
            PayStationCls.BackupPath = PayStationCls.psdbFolder + @"\PayStationDb_Backup.PSE";
            Directory.CreateDirectory(folder);
            // The store is written with password "pw" and key "AZPaySta"; its amounts total 25.00
            // + 12.50 + 40.00 = 77.50.
            PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, Store("pw", Swipe(201, "25.00", "VI", "4"), Swipe(201, "12.50", "MC", "4"), Swipe(202, "40.00", "MC", "5")), "AZPaySta");

            main = new frmPayStation();
            main.Show();
            // Lets the window's pending load and paint messages run before a test touches it.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // The Close test may already have closed and disposed the window through
            // toolClose_Click.
            if (!main.IsDisposed) main.Close();
            Application.DoEvents(); // the quit message of the main window's Application.Exit, before another test's dialog loop
            Thread.CurrentThread.CurrentCulture = oldCulture;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            // A leftover lock on a file only leaves the scratch folder behind; it does not fail
            // the test.
            try { Directory.Delete(appData, true); } catch (IOException) { }
        }

        /// <summary>
        /// Builds one setup, the given swipes and one registration. PayStationName "Hall A" names
        /// the shadow copy written into sdPath, and restore checks password and cardtype.
        /// </summary>
        private PayStationDbCls Store(string password, params PayStationSwipeCls[] swipes)
        {
            var setup = new PayStationSetUpConfigCls
            {
                PayStationId = 1, PayStationName = "Hall A", PNtoken = "", PNsharedsecret = "TRUE", password = password, passwordHint = "the usual",
                sdPath = folder, cardtype = "VI, AM, MC", batchFormat = "BEANSTREAM", BSmerchantID = "300200578",
                receptHdr1 = "Spring Gala", receptHdr2 = "Main Hall", printOrg = true, printCard = false,
            };
            return new PayStationDbCls
            {
                setobj = new List<PayStationSetUpConfigCls> { setup },
                swipeobj = swipes.ToList(),
                regobj = new List<PayStationRegistrationCls> { new PayStationRegistrationCls { registrationId = 1, companyName = "Hall A", phoneNumber = "" } },
            };
        }

        /// <summary>
        /// "VI" picks the first card number and any other type picks the second, whose last four
        /// digits, 0004, are checked in the Reprint test.
        /// </summary>
        private static PayStationSwipeCls Swipe(long bidder, string amount, string card, string table)
        {
            return new PayStationSwipeCls
            {
                SwipeId = Guid.NewGuid().ToString(), swipedate = DateTime.Now, BidderNumber = bidder, BidderName = "", CardHolderName = "HOLDER " + bidder,
                CardNumber = card == "VI" ? "4111111111111111" : "5500000000000004", CardType = card, CardExpiry = "12/29", Amount = amount,
                Authorized = "", ExpressPay = "", Email = "", Phone = "", Notes = "", TableNumber = table,
            };
        }

        /// <summary>Runs the job on this thread while a timer answers its dialogs on whatever thread they run:
        /// message boxes Yes (questions) or OK, file dialogs the file, the password box the password, the
        /// restore's duplicate question "Add all", the duplicates notice No, any other form through other.</summary>
        private void Answering(Action job, string file = null, string password = null, Action<Form> other = null)
        {
            // The callback inspects each open form and returns the action that answers it, or null
            // to leave the form alone.
            Dialogs.Answering(job, form =>
            {
                var text = Dialogs.MessageText(form);
                if (text != null)
                    return () => { lock (messages) messages.Add(text); form.DialogResult = text.Contains("sure") ? DialogResult.Yes : DialogResult.OK; };
                if (Dialogs.Owner(form) is FileDialog dialog)
                    return () => Dialogs.Choose(dialog, file);
                if (form is InputBoxDialog box)
                    return () => { box.DefaultValue = password; Invoke(box, "btnOK_Click"); };
                if (form is global::PayStation.UIMessage)
                    return () => form.DialogResult = DialogResult.Yes;
                if (form is global::PayStation.frmBidderDuplicates)
                    return () => { lock (messages) messages.Add("duplicates"); form.DialogResult = DialogResult.No; };
                // The main window and modeless forms are skipped. If other throws, the exception
                // is recorded and the form is closed so the job does not block.
                if (other != null && form.Modal && form != main)
                    return () => { try { other(form); } catch (Exception ex) { lock (messages) messages.Add(ex.ToString()); form.Close(); } };
                return null;
            });
            // Processes messages left after the job, such as repaints or saves that follow the
            // dialogs closing.
            Application.DoEvents();
        }

        private static void Invoke(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, Private);
            // With no arguments it passes (null, EventArgs.Empty), the sender and event-args pair
            // every plain click handler takes.
            m.Invoke(target, args.Length > 0 ? args : new object[] { null, EventArgs.Empty });
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Searches nested controls too; Single throws if the name matches no control or more
            // than one.
            return (T)form.Controls.Find(name, true).Single();
        }

        private frmReview OpenReview()
        {
            Invoke(main, "imgReview_Click");
            Application.DoEvents();
            // Review is hosted as a child control of the main window's panel rather than as a
            // separate window.
            return main.pnlmainscrn.Controls.OfType<frmReview>().Single();
        }

        private static List<PayStationSwipeCls> Saved()
        {
            return PayStationCls.DecryptAndDeserialize(PayStationCls.psdbPath, "AZPaySta").swipeobj;
        }

        private static DataGridViewRow Row(DataGridView grid, long bidder, string amount)
        {
            // A null amount matches any amount of that bidder, but exactly one row must match.
            return grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt64(r.Cells["col_bid"].Value) == bidder && (amount == null || Convert.ToString(r.Cells["col_amts"].Value) == amount));
        }

        /// <summary>Types the value into the cell's editor and leaves the cell, as the user does.</summary>
        private static void Edit(DataGridView grid, DataGridViewRow row, string column, string value)
        {
            grid.CurrentCell = row.Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = value;
            // Moving the current cell to the name column commits the edit, and that is what makes
            // the grid validate and save the value.
            grid.CurrentCell = row.Cells["col_nam"];
            Application.DoEvents();
        }

        [Fact]
        public void Review_ShowsTheSwipesSortedByTheHeaderClicked_AndAnEditedCellIsSavedAndBackedUp()
        {
            var review = OpenReview();
            var grid = Find<DataGridView>(review, "GrdReview");
            Func<string[]> amounts = () => grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["col_amts"].Value)).ToArray();
            // Before any header click, the rows are in the order the swipes were stored.
            Assert.Equal(new[] { "25.00", "12.50", "40.00" }, amounts());
            // Row index -1 marks a header click; column 2 holds the amounts.
            Action<int> header = column => Invoke(grid.FindForm(), "GrdReview_ColumnHeaderMouseClick_2", grid, new DataGridViewCellMouseEventArgs(column, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            // The first click on the column sorts it ascending and the second reverses it.
            header(2);
            Assert.Equal(new[] { "12.50", "25.00", "40.00" }, amounts());
            header(2);
            Assert.Equal(new[] { "40.00", "25.00", "12.50" }, amounts());
            // The Resolve button shows because bidder 201 has two swipes.
            Assert.True(Find<Button>(review, "btnResolve").Visible);

            // Raising 40 to 45 gives a total of 25.00 + 12.50 + 45 = 82.50, asserted below.
            Edit(grid, Row(grid, 202, "40.00"), "col_amts", "45");
            Edit(grid, Row(grid, 202, null), "notes", "Cabin");

            var saved = Saved().Single(s => s.BidderNumber == 202);
            Assert.Equal(45m, decimal.Parse(saved.Amount));
            Assert.Equal("Cabin", saved.Notes);
            Assert.Equal("82.50", main.lblTolal.Text);
            // The shadow copy is named after the station name and kept in the setup's sdPath.
            var shadow = PayStationCls.DecryptAndDeserialize(Path.Combine(folder, "Hall A.PSE"), "AZPaySta").swipeobj.Single(s => s.BidderNumber == 202);
            Assert.Equal("Cabin", shadow.Notes);
        }

        [Fact]
        public void Review_AnEmptiedBidderNumberOrAnInvalidAmount_GetsItsMessage_AndNothingIsSaved()
        {
            var grid = Find<DataGridView>(OpenReview(), "GrdReview");
            // Emptying the bidder number gives one message and leaves the stored bidder numbers
            // unchanged.
            Answering(() => Edit(grid, Row(grid, 202, null), "col_bid", ""));
            Assert.Equal(new[] { "Please enter bidder number" }, messages);
            Assert.Equal(new long[] { 201, 201, 202 }, Saved().Select(s => s.BidderNumber));
            // Cancelling drops the rejected value, so the next edit starts from the stored row.
            grid.CancelEdit();

            Answering(() => Edit(grid, Row(grid, 202, null), "col_amts", "forty"));
            Assert.Equal("Please enter valid Amount", messages.Last());
            Assert.Equal("40.00", Saved().Single(s => s.BidderNumber == 202).Amount);
            grid.CancelEdit();
        }

        /// <summary>Under Mono, Review's lists take the main window's white text unless they set their own colour, and a
        /// bordered form's window is made smaller than its designed ClientSize unless ClientSize is set last.</summary>
        [Fact]
        public void ReviewListsShowTheirText_AndEachBorderedFormKeepsItsDesignedSize()
        {
            var review = OpenReview();
            foreach (var control in new[] { "cmbTableNo", "cmbBidders", "chkAfterEvent" }.Select(name => Find<Control>(review, name)))
                Assert.True(control.ForeColor.ToArgb() != control.BackColor.ToArgb(), control.Name + " draws its text in its background colour");

            // Every Form type in the application assembly is built, with no arguments or with a
            // single empty string.
            foreach (var type in typeof(frmPayStation).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Form))))
                using (var form = (Form)(type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : Activator.CreateInstance(type, "")))
                {
                    // The designed size is taken before anything touches Handle, which creates the
                    // window and could change ClientSize.
                    var designed = form.ClientSize;
                    // Borderless forms are skipped, because the size change only affects bordered
                    // windows.
                    if (form.FormBorderStyle == FormBorderStyle.None) continue;
                    Assert.True(form.Handle != IntPtr.Zero && form.ClientSize == designed, type.Name + " is made " + form.ClientSize + ", not " + designed);
                }
        }

        /// <summary>Reprint needs the cups-pdf default printer (see SwipeTests).</summary>
        [Fact]
        public void Delete_RemovesTheSelectedSwipeNotItsBidderTwin_AndReprintPrintsTheReceipt()
        {
            var review = OpenReview();
            var grid = Find<DataGridView>(review, "GrdReview");
            grid.ClearSelection();
            // Only the 12.50 swipe is selected, so its twin of bidder 201 must survive; the total
            // becomes 25.00 + 40.00 = 65.00.
            Row(grid, 201, "12.50").Selected = true;
            Answering(() => Invoke(review, "btnDelete_Click"));

            Assert.Equal(new[] { "25.00", "40.00" }, Saved().Select(s => s.Amount));
            Assert.Equal("65.00", main.lblTolal.Text);

            grid.ClearSelection();
            Row(grid, 202, "40.00").Selected = true;
            // CupsPdf.Printed returns the text of what the handler sent to the printer.
            var text = CupsPdf.Printed(() => Invoke(review, "btnReprint_Click"));
            Assert.Contains("Spring Gala", text);
            // The receipt masks all but the last four card digits.
            Assert.Contains("XXXX XXXX XXXX 0004", text);
            Assert.Contains("HOLDER 202", text);
        }

        [Fact]
        public void ResolveDuplicates_EditsANumberAndDeletesARecord_ThenReviewReloadsWithoutTheButton()
        {
            // A second swipe for 202 gives that bidder a duplicate as well, so the duplicates form
            // lists both bidders.
            PayStationMainDbCls.dbobj.swipeobj.Add(Swipe(202, "5.00", "VI", "5"));
            var review = OpenReview();
            Answering(() => Invoke(review, "btnResolve_Click"), other: form =>
            {
                var grid = Find<DataGridView>(form, "GrdReview");
                Func<long, string, int> row = (bidder, amount) => grid.Rows.Cast<DataGridViewRow>()
                    .Single(r => Convert.ToInt64(r.Cells["col_bid"].Value) == bidder && Convert.ToDecimal(r.Cells["col_amts"].Value) == decimal.Parse(amount)).Index;
                int edit = row(201, "12.50"), delete = row(202, "5.00");
                grid.CurrentCell = grid.Rows[edit].Cells[0];
                // The cell click starts editing. The emptied number, once committed, raises
                // "Bidder number should not blank!", which must be the first message.
                Invoke(form, "GrdReview_CellClick", grid, new DataGridViewCellEventArgs(0, edit));
                grid.EditingControl.Text = "";
                grid.EndEdit();
                // The new number 203 is committed when the current cell moves to the row picked
                // for deletion.
                grid.EditingControl.Text = "203";
                grid.CurrentCell = grid.Rows[delete].Cells[1];
                // A click in column 1 of the 5.00 row deletes that record.
                Invoke(form, "GrdReview_CellClick", grid, new DataGridViewCellEventArgs(1, delete));
                Invoke(form, "btnSave_Click");
            });

            Assert.True(messages.Contains("All duplicates have been resolved successfully."), string.Join("\n", messages));
            Assert.Equal("Bidder number should not blank!", messages[0]);
            // The 12.50 swipe now belongs to 203 and the 5.00 swipe is gone, leaving three records
            // and no duplicates.
            Assert.Equal(new long[] { 201, 203, 202 }, Saved().Select(s => s.BidderNumber));
            Assert.False(Find<Button>(review, "btnResolve").Visible);
            Assert.Equal(3, Find<DataGridView>(review, "GrdReview").Rows.Count);
        }

        [Fact]
        public void Export_CustomFormatThroughFrmExport_ThenTheBatchFileOfThePaymentService_AndClearsOnYes()
        {
            // Removing the 12.50 swipe leaves one swipe per bidder: 201 at 25.00 and 202 at 40.00.
            PayStationMainDbCls.dbobj.swipeobj.RemoveAt(1);
            // With this format, Export opens frmExport, which the other handler fills in.
            PayStationMainDbCls.dbobj.setobj[0].batchFormat = "CUSTOM FORMAT";
            var custom = Path.Combine(appData, "custom.csv");
            Answering(() => Invoke(main, "imgExport_Click"), custom, other: form =>
            {
                var fields = Find<CheckedListBox>(form, "chkFields");
                for (int i = 0; i < fields.Items.Count; i++)
                    fields.SetItemChecked(i, new[] { "Bidder Number", "Amount" }.Contains(fields.Items[i]));
                Invoke(form, "btnExport_Click");
            });
            Assert.Equal(new[] { "Bidder Number,Amount", "201,25.00", "202,40.00" }, File.ReadAllLines(custom));

            PayStationMainDbCls.dbobj.setobj[0].batchFormat = "BEANSTREAM";
            var batch = Path.Combine(appData, "batch.csv");
            // With this format no field form opens; the save dialog only receives the batch path.
            Answering(() => Invoke(main, "imgExport_Click"), batch);

            // Each line carries the card number, the expiry 12/29 written as 1229, the amount, the
            // bidder, the holder and the merchant ID from the setup.
            Assert.Equal(new[] { "C,P,,4111111111111111,1229,25.00,201,HOLDER 201,,0,,300200578", "C,P,,5500000000000004,1229,40.00,202,HOLDER 202,,0,,300200578" },
                File.ReadAllLines(batch));
            // The clear question contains "sure" and is answered Yes, which empties the store and
            // resets the total to 0.00.
            Assert.Contains(messages, m => m.StartsWith("Are your sure to clear the transcations"));
            Assert.Empty(Saved());
            Assert.Equal("0.00", main.lblTolal.Text);
        }

        [Fact]
        public void BidderReport_ShowsTheSwipesOfTheCheckedBiddersInTheDateRange_AfterAnEditAndADelete_ToExcel()
        {
            PayStationMainDbCls.dbobj.swipeobj.Add(Swipe(202, "5.00", "VI", "5"));
            // Dated 30 days back, this swipe falls outside the report's date range, so it does not
            // appear in the report.
            PayStationMainDbCls.dbobj.swipeobj.Last().swipedate = DateTime.Now.AddDays(-30);
            var review = OpenReview();
            var grid = Find<DataGridView>(review, "GrdReview");
            Edit(grid, Row(grid, 202, "40.00"), "col_amts", "45");
            grid.ClearSelection();
            Row(grid, 201, "12.50").Selected = true;
            Answering(() => Invoke(review, "btnDelete_Click"));
            Find<CheckBox>(review, "chkAfterEvent").Checked = true;
            var bidders = Find<CheckedListBox>(review, "cmbBidders");
            Assert.Equal(new[] { "ALL", "201", "202" }, bidders.Items.Cast<string>());
            bidders.SetItemChecked(1, true);
            bidders.SetItemChecked(2, true);
            bidders.SelectedIndex = 0;
            var report = Path.Combine(appData, "bidders.xlsx");
            // The save dialog receives the .xlsx path the report is written to.
            Answering(() => Invoke(review, "button2_Click_1"), report);

            // The report is read back with Review's own private reader, passing the path, an empty
            // string and the extension.
            var rows = ((DataTable)typeof(frmReview).GetMethod("GetDataTableExcel", Private).Invoke(review, new object[] { report, "", ".xlsx" })).Rows.Cast<DataRow>();
            // Converting to double makes the check independent of how the sheet stores 45 or 25.
            Assert.Equal(new[] { "201 25 HOLDER 201", "202 45 HOLDER 202" }, rows.Select(r => r["Bidder Number"] + " " + Convert.ToDouble(r["Amount"]) + " " + r["Card Holder Name"]));
        }

        [Fact]
        public void Backup_CopiesTheDataFile_AndRestoreMergesTheAcceptedCardsAfterThePassword()
        {
            var backup = Path.Combine(appData, "backup.PSE");
            Answering(() => Invoke(main, "imgBackup_Click"), backup);
            // The backup must be a byte-for-byte copy of the data file.
            Assert.Equal(File.ReadAllBytes(PayStationCls.psdbPath), File.ReadAllBytes(backup));

            var other = Path.Combine(appData, "Hall B.PSE");
            var discover = Swipe(302, "7.00", "VI", "6");
            discover.CardType = "DSC";
            // This second store has the password "secret", a DSC card that is not in the accepted
            // card types, and a bidder 202 that already exists.
            PayStationCls.EncryptAndSerialize(other, Store("secret", Swipe(301, "30.00", "VI", "6"), discover, Swipe(202, "8.00", "MC", "6")), "AZPaySta");

            messages.Clear();
            Answering(() => Invoke(main, "imgRestore_Click"), other, "wrong");
            // A wrong password shows one message and imports nothing, so the store still has three
            // swipes.
            Assert.Equal("Password mismatch, please try again", messages.Single());
            Assert.Equal(3, Saved().Count);

            messages.Clear();
            Answering(() => Invoke(main, "imgRestore_Click"), other, "secret");
            // Only the 301 and 202 swipes are imported; the DSC swipe is skipped. The duplicates
            // notice is answered No, and the imported records are added after the existing ones.
            Assert.Contains("2 record(s) imported successfully!", messages);
            Assert.Contains("duplicates", messages);
            Assert.Equal(new long[] { 201, 201, 202, 301, 202 }, Saved().Select(s => s.BidderNumber));
            Assert.True(File.Exists(Path.Combine(folder, "Hall A.PSE")));
        }

        [Fact]
        public void Close_CopiesTheDataFileToTheBackup_AndExitSavesTheDataToBothFiles()
        {
            // Read before the new swipe is added in memory, so the backup must match the file as
            // it was on disk.
            var before = File.ReadAllBytes(PayStationCls.psdbPath);
            PayStationMainDbCls.dbobj.swipeobj.Add(Swipe(204, "9.00", "VI", "7"));
            // Closing copies the data file to the backup, then writes the in-memory data, new
            // swipe included, to the Demo file and to the data file.
            Invoke(main, "toolClose_Click");

            Assert.Equal(before, File.ReadAllBytes(PayStationCls.BackupPath));
            var demo = Path.Combine(folder, "PayStationDb_Demo.PSE");
            Assert.Equal(204, PayStationCls.DecryptAndDeserialize(demo, "AZPaySta").swipeobj.Last().BidderNumber);
            // Both saved files must hold the same bytes.
            Assert.Equal(File.ReadAllBytes(demo), File.ReadAllBytes(PayStationCls.psdbPath));
        }
    }
}
