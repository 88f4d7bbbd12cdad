using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IATSLINKLib;
using LocalServer;
using MileVio;
using MileVio.Global_Class;
using PayPal.Payments.Transactions;
using PayStation.Global_Class;
using Xunit;
using Settings = global::PayStation.Properties.Settings;

namespace EnterpriseApplications.Tests.PayStation
{
    /// <summary>
    /// Authorise: the main window's registration check (ValidateProduct.php on the local stand-in server, which
    /// always refuses), and behind it the upload itself, frmReview.UploadSwipeDetails, called directly. The
    /// gateways' HTTP endpoints, the Optimal SOAP service and the mail server are the stand-in server, reached
    /// through the settings pointed at it; PayPal and IATS are their SDK stand-ins. A payment is declined unless
    /// the test's own call approves it. A timer answers the dialogs and saves the result report.
    /// Swipes: bidder 10 owes 20.00 (with an e-mail address), 11 is already Approved, 12 is an ExpressPay card.
    /// </summary>
    [Collection("WinForms")]
    public class AuthoriseTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private static readonly string[] SettingNames =
        {
            "AuthorizeNetServer", "PayStation_com_optimalpayments_webservices_CreditCardServiceV1",
            "PayStation_com_optimalpayments_test_webservices_CreditCardServiceV1", "PayStationServicesURL", "SmtpPort", "BeanstreamMerchantPrefixes",
        };

        private readonly string appData = Path.Combine(Path.GetTempPath(), "paystation-authorise-" + Guid.NewGuid().ToString("N"));
        private readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
        private readonly Dictionary<string, object> oldSettings = SettingNames.ToDictionary(n => n, n => Settings.Default[n]);
        private readonly string oldBeanstream = PayStationCls.BEANSTREAM_SERVER;
        private readonly StandInServer server;
        private readonly PayStationSetUpConfigCls setup;
        private readonly List<string> messages = new List<string>();
        private readonly List<string> reports = new List<string>();
        private int saveDialogs;

        public AuthoriseTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            PayStationCls.psdbFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Paystation\mdb";
            PayStationCls.psdbPath = PayStationCls.psdbFolder + @"\PayStationDb.PSE";
            PayStationCls.BackupPath = PayStationCls.psdbFolder + @"\PayStationDb_Backup.PSE";
            var folder = Path.Combine(appData, "Paystation", "mdb");
            Directory.CreateDirectory(folder);

            server = new StandInServer(Path.Combine(appData, "mail"));
            server.Start(0, 0);
            Settings.Default["AuthorizeNetServer"] = server.BaseUrl + "gateway/transact.dll";
            Settings.Default["PayStation_com_optimalpayments_webservices_CreditCardServiceV1"] = server.BaseUrl + "creditcardWS/CreditCardService/v1";
            Settings.Default["PayStation_com_optimalpayments_test_webservices_CreditCardServiceV1"] = server.BaseUrl + "test/creditcardWS/CreditCardService/v1";
            Settings.Default["PayStationServicesURL"] = server.BaseUrl + "paystation/services/";
            Settings.Default["SmtpPort"] = server.SmtpPort;
            PayStationCls.BEANSTREAM_SERVER = server.BaseUrl + "scripts/process_transaction.asp";
            Settings.Default["BeanstreamMerchantPrefixes"] = "3000,3001";

            setup = new PayStationSetUpConfigCls
            {
                PayStationId = 1, PayStationName = "Hall A", PNtoken = "", PNsharedsecret = "TRUE", password = "", sdPath = folder,
                BSmerchantID = "300012345", BSusername = "gala", BSpassword = "secret", sLoginID = "gala", sTransactionKey = "key",
                MerchantAcct = "89987201", StoreID = "store", StorePwd = "pwd", IagentCode = "TEST88", IagentPassword = "TEST88",
                PayPalPartner = "PayPal", PayPalVendorID = "gala", PayPalUsername = "gala", PayPalPassword = "secret",
                IsEmailSend = true, strEmail = "treasurer@gala.example", IsHolderEmail = true, strReplyEmail = "office@gala.example",
            };
            PayStationMainDbCls.dbobj = new PayStationDbCls
            {
                setobj = new List<PayStationSetUpConfigCls> { setup },
                swipeobj = new List<PayStationSwipeCls> { Swipe(10, "20.00", "", "zoe@bidder.example"), Swipe(11, "15.00", "Approved", ""), Swipe(12, "ExpressPay", "", "") },
                regobj = new List<PayStationRegistrationCls> { new PayStationRegistrationCls { registrationId = 1, companyName = "Hall A", phoneNumber = "" } },
            };
        }

        public void Dispose()
        {
            server.Dispose();
            server.Approve = false;
            SaleTransaction.Approve = false;
            WebLink.Approve = false;
            foreach (var setting in oldSettings) Settings.Default[setting.Key] = setting.Value;
            PayStationCls.BEANSTREAM_SERVER = oldBeanstream;
            Thread.CurrentThread.CurrentCulture = oldCulture;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            try { Directory.Delete(appData, true); } catch (IOException) { }
        }

        private static PayStationSwipeCls Swipe(long bidder, string amount, string authorized, string email)
        {
            return new PayStationSwipeCls
            {
                SwipeId = Guid.NewGuid().ToString(), swipedate = DateTime.Now, BidderNumber = bidder, BidderName = "Bidder " + bidder,
                CardHolderName = "ZOË ADAMS", CardNumber = "4111111111111111", CardType = "VI", CardExpiry = "12/29", Amount = amount,
                Authorized = authorized, ExpressPay = "", Email = email, Phone = "555-0199", Notes = "", TableNumber = "4",
            };
        }

        private void Use(string service)
        {
            setup.batchFormat = service;
            setup.IsBeanStream = service == "BEANSTREAM";
            setup.IsOptimal = service == "OPTIMAL";
            PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
        }

        /// <summary>Runs the job on this thread while a timer answers its dialogs: message boxes OK (kept in messages);
        /// the result form's text is kept in reports and its Save button pressed, the save dialog given report.txt
        /// (or, with print, Print pressed, the print dialog's OK, then Cancel).</summary>
        private void Answering(Action job, bool print = false)
        {
            Dialogs.Answering(job, form =>
            {
                var text = Dialogs.MessageText(form);
                if (text != null)
                    return () => { lock (messages) messages.Add(text); form.DialogResult = DialogResult.OK; };
                if (form is global::PayStation.frmTranscationResult result)
                    return () =>
                    {
                        reports.Add(result.txtReport.Text);
                        if (print) { result.btnPrint.PerformClick(); result.btnCancel.PerformClick(); }
                        else result.btnReport.PerformClick();
                    };
                var dialog = Dialogs.Owner(form);
                if (dialog is PrintDialog)
                    return () => ((Button)typeof(PrintDialog).GetField("accept_button", Private).GetValue(dialog)).PerformClick();
                if (dialog is FileDialog file)
                    return () => { saveDialogs++; Dialogs.Choose(file, Path.Combine(appData, "report.txt")); };
                return null;
            });
        }

        private void Upload(bool print = false)
        {
            Application.DoEvents(); // messages left queued on this thread by earlier tests, before the result dialog's loop
            using (var review = new frmReview()) Answering(review.UploadSwipeDetails, print);
        }

        /// <summary>The main window, started on the data file as the program starts it.</summary>
        private frmPayStation Start()
        {
            var main = new frmPayStation();
            main.Show();
            Application.DoEvents();
            return main;
        }

        private static string Saved(long bidder)
        {
            return PayStationCls.DecryptAndDeserialize(PayStationCls.psdbPath, "AZPaySta").swipeobj.Single(s => s.BidderNumber == bidder).Authorized;
        }

        private string[] Mails()
        {
            return Directory.GetFiles(server.MailFolder).OrderBy(f => f).Select(File.ReadAllText).ToArray();
        }

        /// <summary>
        /// BEANSTREAM, AUTHNET and OPTIMAL send the swipes not yet approved, mark an approval on all swipes of the bidder
        /// and a decline on the swipe sent, save, and mail the approved receipt to the organiser and to the bidder (reply to the organiser).
        /// IATS and PAYPAL send every swipe with an amount, approved or not, and record the answer only in the
        /// report. ExpressPay cards have no amount and are not sent.
        /// </summary>
        [Theory]
        [InlineData("BEANSTREAM", false)]
        [InlineData("BEANSTREAM", true)]
        [InlineData("AUTHNET", false)]
        [InlineData("AUTHNET", true)]
        [InlineData("OPTIMAL", false)]
        [InlineData("OPTIMAL", true)]
        [InlineData("PAYPAL", false)]
        [InlineData("PAYPAL", true)]
        [InlineData("IATS-CAD", false)]
        [InlineData("IATS-USD", true)]
        public void Upload_RecordsTheServicesAnswer_MailsTheApprovedReceipts_AndSavesTheReport(string service, bool approve)
        {
            Use(service);
            server.Approve = SaleTransaction.Approve = WebLink.Approve = approve;

            Upload();

            var marks = service == "BEANSTREAM" || service == "AUTHNET" || service == "OPTIMAL";
            var sent = marks ? 1 : 2;
            Assert.Empty(messages);
            var report = reports.Single();
            Assert.StartsWith("Successfully Uploaded Transaction : " + (approve ? sent : 0) + Environment.NewLine
                + "Failed Transaction : " + (approve ? 0 : sent), report);
            Assert.Contains("Bidder Number : 10", report);
            Assert.Equal(!marks, report.Contains("Bidder Number : 11"));
            Assert.DoesNotContain("Bidder Number : 12", report);
            Assert.Equal(report.TrimEnd(), File.ReadAllText(Path.Combine(appData, "report.txt")).TrimEnd());
            Assert.Equal(marks ? (approve ? "Approved" : "Decline") : "", Saved(10));
            Assert.Equal("Approved", Saved(11));
            Assert.Equal("", Saved(12));
            var mails = Mails();
            Assert.Equal(marks && approve ? 2 : 0, mails.Length);
            if (mails.Length > 0)
            {
                Assert.Contains("To: treasurer@gala.example", mails[0]);
                Assert.Contains("To: zoe@bidder.example", mails[1]);
                Assert.Contains("Reply-To: office@gala.example", mails[1]);
                Assert.All(mails, m => Assert.Contains("Subject: PayStation Pro - Payment Receipt", m));
            }
        }

        /// <summary>A declined swipe leaves the bidder's swipe that was approved before as it is, so it is not charged again.</summary>
        [Theory]
        [InlineData("BEANSTREAM")]
        [InlineData("AUTHNET")]
        [InlineData("OPTIMAL")]
        public void ADecline_MarksOnlyTheSwipeSent(string service)
        {
            PayStationMainDbCls.dbobj.swipeobj[1].BidderNumber = 10;
            Use(service);

            Upload();

            var saved = PayStationCls.DecryptAndDeserialize(PayStationCls.psdbPath, "AZPaySta").swipeobj.Where(s => s.BidderNumber == 10);
            Assert.Equal(new[] { "20.00:Decline", "15.00:Approved" }, saved.Select(s => s.Amount + ":" + s.Authorized));
        }

        /// <summary>The result form is kept for the next upload on the same screen: its Save button then asks for the file once.</summary>
        [Fact]
        public void ASecondUploadOnTheSameScreen_AsksForTheReportFileOnce()
        {
            Use("BEANSTREAM");
            Application.DoEvents();
            using (var review = new frmReview())
            {
                Answering(review.UploadSwipeDetails);
                Answering(review.UploadSwipeDetails);
            }
            Assert.Equal(2, reports.Count);
            Assert.Equal(2, saveDialogs);
        }

        /// <summary>A report file that cannot be written (a new file in /proc) is reported, and the result form stays open.</summary>
        [Fact]
        public void AReportFileThatCannotBeWritten_IsReported_AndTheResultStaysOpen()
        {
            Use("BEANSTREAM");
            Application.DoEvents();
            using (var review = new frmReview())
                Dialogs.Answering(review.UploadSwipeDetails, form =>
                {
                    var text = Dialogs.MessageText(form);
                    if (text != null)
                        return () => { lock (messages) messages.Add(text); form.DialogResult = DialogResult.OK; };
                    if (form is global::PayStation.frmTranscationResult result)
                        return () => { result.btnReport.PerformClick(); result.btnCancel.PerformClick(); };
                    if (Dialogs.Owner(form) is FileDialog file)
                        return () => Dialogs.Choose(file, "/proc/report.txt");
                    return null;
                });
            Assert.Equal(2, messages.Count);
            Assert.Contains("/proc/report.txt", messages[0]);
            Assert.Equal("Are you sure you don't want to save a copy of the transaction report?", messages[1]);
        }

        /// <summary>Needs the default printer cups-pdf (see the README), which writes each job to $HOME/PDF.</summary>
        [Fact]
        public void ResultReport_Prints_AndCancelAsksBeforeClosingUnsaved()
        {
            Use("BEANSTREAM");
            var text = CupsPdf.Printed(() => Upload(print: true));

            Assert.Equal("Are you sure you don't want to save a copy of the transaction report?", messages.Single());
            Assert.Contains("Successfully Uploaded Transaction : 0", text);
            Assert.Contains("Failed Transaction : 1", text);
            Assert.Contains("Bidder Number : 10", text);
        }

        [Theory]
        [InlineData("30001234", "Please enter correct Merchant ID for BeanStream integration in SETUP form.")]
        [InlineData("400012345", "Entered Merchant ID does not exist in validation table. So enter correct Merchant ID for BeanStream integration in SETUP form.")]
        public void BeanstreamMerchantIdOfTheWrongLengthOrPrefix_StopsTheUploadWithTheMessage(string merchantId, string message)
        {
            setup.BSmerchantID = merchantId;
            Use("BEANSTREAM");
            server.Approve = true;

            Upload();

            Assert.Equal(message, messages.Single());
            Assert.Empty(reports);
            Assert.Equal("", Saved(10));
        }

        /// <summary>From the main window: the Authorise button asks the registration server, which refuses.</summary>
        [Fact]
        public void Authorise_IsRefusedByTheRegistrationCheck_AndSendsNothing()
        {
            Use("BEANSTREAM");
            server.Approve = true;
            using (var main = Start())
            {
                Answering(() => typeof(frmPayStation).GetMethod("imgUtility_Click", Private).Invoke(main, new object[] { null, EventArgs.Empty }));
            }

            Assert.StartsWith("It appears that your Merchant ID number has not been registered with PayStation.", messages.Single());
            Assert.Empty(reports);
            Assert.Equal("", Saved(10));
            Assert.Empty(Mails());
        }

        [Fact]
        public void BatchProcessing_WithoutAFullLicence_IsRefused()
        {
            Use("BEANSTREAM");
            server.Approve = true;
            RegistrySettings.SetSoftwareStatus();
            Assert.NotEqual("full", PayStationCls.SoftwareStatus);
            using (var main = Start())
            {
                Answering(() => typeof(frmPayStation).GetMethod("BatchProcessingToolStripMenuItem_Click", Private).Invoke(main, new object[] { null, EventArgs.Empty }));
            }

            Assert.Equal("Batch processing is not allowed in demo version", messages.Single());
            Assert.Empty(reports);
            Assert.Equal("", Saved(10));
        }
    }
}
