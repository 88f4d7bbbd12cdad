/*
 * Tests the swipe screen end to end by driving it the way a keyboard-wedge card reader would. Each
 * test gets a scratch application-data folder, an encrypted store already holding one 10.00 swipe
 * for bidder 100, and a shown main window whose private Swipe handler opens the screen. Card
 * tracks go into the focused box one WM_CHAR message per character, so the screen's own key
 * handling parses and stores them. Each test then checks three things: the in-memory list, the
 * store read back from disk, and the main window's count and total labels.
 */
using System;
using System.Collections.Generic;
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
    /// The Swipe screen (frmSwipe), opened from the started main window's Swipe button, which joins
    /// its OnSwipeUpdate to the main window's totals. The card reader is a keyboard wedge: the track
    /// is typed into the focused box as the WM_CHAR messages the reader's key strokes give.
    /// </summary>
    [Collection("WinForms")]
    public class SwipeTests : IDisposable
    {
        /// <summary>
        /// Both tracks end in a carriage return, which the tests rely on to finish the swipe. The
        /// tests expect the name and expiry to be rearranged: "DOE/JOHN" with "2512" is expected
        /// back as "JOHN DOE" and "12/25".
        /// </summary>
        private const string Visa = "%B4111111111111111^DOE/JOHN^2512101000000000?;4111111111111111=25121010000000?\r";
        private const string MasterCard = "%B5500000000000004^LEE/ANN M^2703101000000000?;5500000000000004=27031010000000?\r";

        /// <summary>
        /// A fresh folder per test instance keeps parallel or leftover runs from reading each
        /// other's store files.
        /// </summary>
        private readonly string appData = Path.Combine(Path.GetTempPath(), "paystation-swipe-" + Guid.NewGuid().ToString("N"));
        private readonly string folder;
        private readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
        private readonly frmPayStation main;
        private readonly frmSwipe swipe;

        public SwipeTests()
        {
            // On Unix, .NET resolves SpecialFolder.ApplicationData from XDG_CONFIG_HOME, so this
            // must come before psdbFolder is built below, or the paths would point at the real
            // user folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            // The invariant culture fixes the decimal point and month names, so amounts compare as
            // "25.00" and dates as "MMM/dd/yyyy".
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            folder = Path.Combine(appData, "Paystation", "mdb");
            PayStationCls.psdbFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Paystation\mdb";
            PayStationCls.psdbPath = PayStationCls.psdbFolder + @"\PayStationDb.PSE";
            PayStationCls.BackupPath = PayStationCls.psdbFolder + @"\PayStationDb_Backup.PSE";
            Directory.CreateDirectory(folder);

            // The cardtype list limits which card types the screen accepts, and sdPath plus
            // PayStationName decide where the extra "Hall A.PSE" copy is written.
            var setup = new PayStationSetUpConfigCls
            {
                PayStationId = 1, PayStationName = "Hall A", PNtoken = "", PNsharedsecret = "TRUE", password = "", sdPath = folder,
                cardtype = "VI, AM, MC", receptHdr1 = "Spring Gala", receptHdr2 = "Main Hall", printOrg = false, printCard = false,
            };
            var db = new PayStationDbCls
            {
                setobj = new List<PayStationSetUpConfigCls> { setup },
                swipeobj = new List<PayStationSwipeCls> { new PayStationSwipeCls { SwipeId = Guid.NewGuid().ToString(), BidderNumber = 100, Amount = "10.00", CardType = "VI", swipedate = DateTime.Now } },
                regobj = new List<PayStationRegistrationCls> { new PayStationRegistrationCls { registrationId = 1, companyName = "Hall A", phoneNumber = "" } },
            };
            // The store is written before the main window is built, so the window loads this
            // seeded data rather than an empty store.
            PayStationCls.EncryptAndSerialize(Path.Combine(folder, "PayStationDb.PSE"), db, "AZPaySta");

            main = new frmPayStation();
            main.Show();
            Application.DoEvents();
            // imgSwipe_Click is private, so reflection calls it with the real button as sender;
            // the DoEvents calls let the window and the new screen process their pending messages.
            typeof(frmPayStation).GetMethod("imgSwipe_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { main.imgSwipe, EventArgs.Empty });
            Application.DoEvents();
            // The open screen is taken from the main window's private field, so the tests drive
            // the same instance whose OnSwipeUpdate is joined to the totals.
            swipe = (frmSwipe)typeof(frmPayStation).GetField("frmswipe", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        }

        public void Dispose()
        {
            main.Close();
            Application.DoEvents(); // the quit message of the main window's Application.Exit, before another test's dialog loop
            Thread.CurrentThread.CurrentCulture = oldCulture;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            // An IOException from a still-open file only leaves the temp folder behind; it must
            // not fail the test.
            try { Directory.Delete(appData, true); } catch (IOException) { }
        }

        private Control Box(string name)
        {
            // The search goes into nested containers; Single throws if the name matches none or
            // several controls, so a renamed box fails loudly.
            return swipe.Controls.Find(name, true).Single();
        }

        /// <summary>Types the text into the box as key strokes (WM_CHAR), as the card reader does.</summary>
        private static void Type(Control box, string text)
        {
            // WndProc is protected on Control, hence reflection; 0x102 is the WM_CHAR the summary
            // names. Reading box.Handle creates the window handle if it does not exist yet.
            var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (var ch in text)
                wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x102, (IntPtr)ch, IntPtr.Zero) });
            Application.DoEvents();
        }

        /// <summary>
        /// Reads the store back from disk, so the count proves a swipe was saved, not just added in
        /// memory.
        /// </summary>
        private static int SavedCount()
        {
            return PayStationCls.DecryptAndDeserialize(PayStationCls.psdbPath, "AZPaySta").swipeobj.Count;
        }

        [Fact]
        public void GoodTracks_AreStoredWithTheirFields_SavedAndTheTotalsChange()
        {
            Box("txtBidder").Text = "101";
            Box("txtBidderName").Text = "John Doe";
            Box("txtTable").Text = "7";
            Box("txtAmount").Text = "25";
            // The amount "25" is expected back as "25.00", and the total as 10.00 seeded plus
            // 25.00, giving "35.00".
            Type(Box("txtAmount"), Visa);

            var stored = PayStationMainDbCls.dbobj.swipeobj.Last();
            Assert.Equal(2, PayStationMainDbCls.dbobj.swipeobj.Count);
            Assert.Equal(101, stored.BidderNumber);
            Assert.Equal("John Doe", stored.BidderName);
            Assert.Equal("7", stored.TableNumber);
            Assert.Equal("4111111111111111", stored.CardNumber);
            Assert.Equal("JOHN DOE", stored.CardHolderName);
            Assert.Equal("12/25", stored.CardExpiry);
            Assert.Equal("VI", stored.CardType);
            Assert.Equal("25.00", stored.Amount);
            Assert.Equal(DateTime.Today, stored.swipedate.Date);
            // The amount box is expected to be cleared after a good swipe so the next bidder
            // starts empty.
            Assert.Equal("", Box("txtAmount").Text);
            Assert.Equal(2, SavedCount());
            // "Hall A.PSE" is named after PayStationName and placed in the sdPath folder from
            // setup.
            Assert.True(File.Exists(Path.Combine(folder, "Hall A.PSE")));
            Assert.Equal("2", main.lblBidCnt.Text);
            Assert.Equal("35.00", main.lblTolal.Text);

            // A second bidder with no amount: the card is stored for ExpressPay and adds nothing to the total.
            Box("txtBidder").Text = "102";
            // Swiped with an empty amount, the card is stored with Amount "ExpressPay". The count
            // rises to 3 while the total stays 35.00.
            Type(Box("txtBidder"), MasterCard);

            var second = PayStationMainDbCls.dbobj.swipeobj.Last();
            Assert.Equal(3, SavedCount());
            Assert.Equal(102, second.BidderNumber);
            Assert.Equal("ANN M LEE", second.CardHolderName);
            Assert.Equal("MC", second.CardType);
            Assert.Equal("03/27", second.CardExpiry);
            Assert.Equal("ExpressPay", second.Amount);
            Assert.NotEqual(stored.SwipeId, second.SwipeId);
            Assert.Equal("3", main.lblBidCnt.Text);
            Assert.Equal("35.00", main.lblTolal.Text);
        }

        [Fact]
        public void UnreadableTrack_StoresNothing_AndSaysSo()
        {
            Box("txtBidder").Text = "103";
            // Both tracks hold only an error marker. The test expects no swipe, and the bidder
            // number stays in its box so the card can be swiped again.
            Type(Box("txtBidder"), "%E?;E?\r");

            Assert.Single(PayStationMainDbCls.dbobj.swipeobj);
            Assert.Equal(1, SavedCount());
            Assert.Equal("103", Box("txtBidder").Text);
            Assert.Contains("could not be read", Box("lblStatus").Text);
            Assert.Equal("1", main.lblBidCnt.Text);
        }

        /// <summary>
        /// Needs a default printer: CUPS with the cups-pdf printer, which writes each job to
        /// $HOME/PDF (see the README); pdftotext reads the receipt back.
        /// </summary>
        [Fact]
        public void Receipt_IsPrintedWhole_WithTheMaskedCardNumberAndTheHeaderFromSetup()
        {
            // Only the loaded in-memory setup is changed; the file keeps printOrg false.
            PayStationMainDbCls.dbobj.setobj[0].printOrg = true;
            // CupsPdf.Printed runs the swipe and returns the receipt's text, so the assertion
            // about the status label runs inside the print job.
            var text = CupsPdf.Printed(() =>
            {
                Box("txtBidder").Text = "10512345";
                Box("txtAmount").Text = "25.50";
                Type(Box("txtAmount"), Visa);
                Assert.DoesNotContain("could not be printed", Box("lblStatus").Text);
            });

            Assert.Contains("Spring Gala", text);
            Assert.Contains("Main Hall", text);
            // Only the last four digits may appear on paper; the next check proves the full number
            // never does.
            Assert.Contains("XXXX XXXX XXXX 1111", text);
            Assert.DoesNotContain("4111111111111111", text);
            Assert.Contains("JOHN DOE", text);
            // Whole lines up to the right edge of the 2.72 inch receipt.
            Assert.Matches(@"Amount:\s+\$25\.50", text);
            // The receipt's date format is checked against today's date in the invariant culture
            // set in the constructor.
            Assert.Contains(DateTime.Today.ToString("MMM/dd/yyyy"), text);
            Assert.Contains("10512345", text);
            Assert.Contains("according to my", text);
            Assert.Contains("www.checkoutdesk.example", text);
        }

        [Fact]
        public void CardTypeNotAcceptedInSetup_IsRefused()
        {
            Box("txtBidder").Text = "104";
            // The setup accepts only VI, AM and MC, so the type read from this track must be
            // refused before anything is stored or saved.
            Type(Box("txtBidder"), "%B6011000990139424^ROE/JANE^2601101000000000?\r");

            Assert.Single(PayStationMainDbCls.dbobj.swipeobj);
            Assert.Equal(1, SavedCount());
            Assert.Contains("not accepted", Box("lblStatus").Text);
        }
    }
}
