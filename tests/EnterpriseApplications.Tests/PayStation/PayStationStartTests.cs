using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MileVio;
using MileVio.Global_Class;
using Xunit;

namespace EnterpriseApplications.Tests.PayStation
{
    /// <summary>
    /// PayStation's main window started as Main starts it, on a saved data file in a scratch
    /// application-data folder (XDG_CONFIG_HOME), so that no real user folder is touched.
    /// </summary>
    [Collection("WinForms")]
    public class PayStationStartTests
    {
        private static PayStationSwipeCls Swipe(long bidder, string amount)
        {
            return new PayStationSwipeCls { SwipeId = Guid.NewGuid().ToString(), BidderNumber = bidder, Amount = amount, CardType = "VI", swipedate = DateTime.Now };
        }

        /// <summary>True once the count label's screen area shows its dark text (nothing stacked over it).</summary>
        private static bool CountOnScreen(frmPayStation main)
        {
            var box = main.lblBidCnt.RectangleToScreen(main.lblBidCnt.ClientRectangle);
            using (var shot = new Bitmap(box.Width, box.Height))
            using (var g = Graphics.FromImage(shot))
                for (var i = 0; i < 50; i++, Application.DoEvents(), Thread.Sleep(20))
                {
                    g.CopyFromScreen(box.Location, Point.Empty, box.Size);
                    for (var x = 0; x < box.Width; x++)
                        for (var y = 0; y < box.Height; y++)
                            if (shot.GetPixel(x, y).R < 160) return true;
                }
            return false;
        }

        [Fact]
        public void Start_ShowsStationRecordCountAndTotal_AndCloseSavesTheDataFile()
        {
            var appData = Path.Combine(Path.GetTempPath(), "paystation-" + Guid.NewGuid().ToString("N"));
            var oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            var oldCulture = Thread.CurrentThread.CurrentCulture;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var folder = Path.Combine(appData, "Paystation", "mdb");
                PayStationCls.psdbFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Paystation\mdb";
                PayStationCls.psdbPath = PayStationCls.psdbFolder + @"\PayStationDb.PSE";
                PayStationCls.BackupPath = PayStationCls.psdbFolder + @"\PayStationDb_Backup.PSE";
                Directory.CreateDirectory(folder);

                // A station past its first start: PNsharedsecret "TRUE", so no welcome screen.
                var setup = new PayStationSetUpConfigCls { PayStationId = 1, PayStationName = "Hall A", PNtoken = "", PNsharedsecret = "TRUE", password = "" };
                var db = new PayStationDbCls
                {
                    setobj = new List<PayStationSetUpConfigCls> { setup },
                    swipeobj = new List<PayStationSwipeCls> { Swipe(101, "25.00"), Swipe(102, "10.50"), Swipe(103, "ExpressPay") },
                    // The station name shown is Setup's, not the registration's company name.
                    regobj = new List<PayStationRegistrationCls> { new PayStationRegistrationCls { registrationId = 1, companyName = "PayStation", phoneNumber = "" } },
                };
                PayStationCls.EncryptAndSerialize(Path.Combine(folder, "PayStationDb.PSE"), db, "AZPaySta");

                var main = new frmPayStation();
                main.Show();
                // Load posts the count and total to the labels with BeginInvoke.
                for (var i = 0; i < 100 && main.lblBidCnt.Text == ""; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                Assert.Equal("Hall A", main.lblPayStation.Text);
                Assert.Equal("3", main.lblBidCnt.Text);
                Assert.Equal("35.50", main.lblTolal.Text);
                Assert.True(CountOnScreen(main), "the record count is hidden");

                PayStationMainDbCls.dbobj.swipeobj.Add(Swipe(104, "5.00"));
                main.Close();
                Application.DoEvents(); // the quit message of the main window's Application.Exit, before another test's dialog loop

                var saved = PayStationCls.DecryptAndDeserialize(Path.Combine(folder, "PayStationDb.PSE"), "AZPaySta");
                Assert.Equal(4, saved.swipeobj.Count);
                Assert.Equal("Hall A", saved.setobj[0].PayStationName);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = oldCulture;
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                try { Directory.Delete(appData, true); } catch (IOException) { }
            }
        }
    }
}
