/*
 * Drives the Setup screen and the related Login, Register, Device, Export and profile features of
 * the started main window through their private handlers. The checks look at what reaches the
 * encrypted data file, the application settings and the main window. The constructor writes a data
 * file with one Access-backed BEANSTREAM setup and no swipes into a scratch application-data
 * folder, then shows the main window. RunSetup clicks a handler that opens a modal form; a timer
 * keeps ticking inside that modal loop, posting the test's actions onto the shown forms and
 * closing message boxes while collecting their texts. Dispose restores the live-mode setting, the
 * test connection string, the culture and the environment for the next test.
 */
using System;
using System.Collections.Generic;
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
    /// The Setup screen (frmSetupConfig) opened from the started main window as the Setup button
    /// opens it (modal), on a saved data file in a scratch application-data folder.
    /// </summary>
    [Collection("WinForms")]
    public class SetupTests : IDisposable
    {
        /// <summary>
        /// Binding for the private handlers and fields, reached by reflection.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string appData = Path.Combine(Path.GetTempPath(), "paystation-setup-" + Guid.NewGuid().ToString("N"));
        private readonly string folder;
        private readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
        private readonly frmPayStation main;

        public SetupTests()
        {
            // Set first so that ApplicationData resolves inside the scratch folder before the
            // paths below are built from it.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            folder = Path.Combine(appData, "Paystation", "mdb");
            PayStationCls.psdbFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Paystation\mdb";
            PayStationCls.psdbPath = PayStationCls.psdbFolder + @"\PayStationDb.PSE";
            PayStationCls.BackupPath = PayStationCls.psdbFolder + @"\PayStationDb_Backup.PSE";
            // The static test connection string is cleared so that a connection made in an earlier
            // test cannot let an SQL setup save.
            PayStationCls.strtestconn = "";
            Directory.CreateDirectory(folder);
            // Live mode is a persisted application setting, so it is reset here and again in
            // Dispose; the refusal tests assert that it stays false.
            global::PayStation.Properties.Settings.Default.IsLiveMode = false;

            // These are the loaded values the tests check: cards VI and MC, tranDate 1, MSAccess
            // with a Sample.mdb path, USD and Beanstream. The empty password is what sends the
            // login menu straight to Setup.
            var setup = new PayStationSetUpConfigCls
            {
                PayStationId = 1, PayStationName = "Hall A", PNtoken = "", PNsharedsecret = "TRUE", password = "", sdPath = folder,
                cardtype = "VI, MC", tranDate = 1, changeconn = "MSAccess", acpPath = Path.Combine(folder, "Sample.mdb"),
                BScountry = "USD", IsBeanStream = true, batchFormat = "BEANSTREAM",
            };
            var db = new PayStationDbCls
            {
                setobj = new List<PayStationSetUpConfigCls> { setup },
                swipeobj = new List<PayStationSwipeCls>(),
                regobj = new List<PayStationRegistrationCls> { new PayStationRegistrationCls { registrationId = 1, companyName = "Hall A", phoneNumber = "555-123-4567" } },
            };
            // Written into the mdb folder before the window starts, so the main window loads this
            // setup.
            PayStationCls.EncryptAndSerialize(Path.Combine(folder, "PayStationDb.PSE"), db, "AZPaySta");

            main = new frmPayStation();
            main.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            main.Close();
            Application.DoEvents(); // the quit message of the main window's Application.Exit, before another test's dialog loop
            // Disposing after the close releases the window for good, since each test makes its
            // own.
            main.Dispose();
            global::PayStation.Properties.Settings.Default.IsLiveMode = false;
            PayStationCls.strtestconn = "";
            Thread.CurrentThread.CurrentCulture = oldCulture;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            try { Directory.Delete(appData, true); } catch (IOException) { }
        }

        private static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void Call(object target, string method, params object[] args)
        {
            // Arguments are passed exactly as given, so click handlers need (null,
            // EventArgs.Empty) while saveSetUp is called with none.
            target.GetType().GetMethod(method, Private).Invoke(target, args);
        }

        private PayStationSetUpConfigCls Saved()
        {
            // Reads the first setup back from disk, so the asserts see only what was saved and not
            // the in-memory copy.
            return PayStationCls.DecryptAndDeserialize(Path.Combine(folder, "PayStationDb.PSE"), "AZPaySta").setobj[0];
        }

        /// <summary>
        /// Clicks Setup (or the given menu handler) on the main window; whileOpen runs on the shown
        /// (modal) setup form and other on any other modal form, posted so that the message boxes
        /// they raise are answered; file dialogs get the given file. Returns the message boxes' texts.
        /// </summary>
        private List<string> RunSetup(Action<frmSetupConfig> whileOpen, string file = null, Action<Form> other = null, string click = "imgSetup_Click")
        {
            // Filled only from timer ticks on the UI thread, so no lock is needed.
            var messages = new List<string>();
            var ticks = 0;
            var answered = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread and keeps ticking, every 100 ms, inside the
            // modal loop that the click starts.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    ticks++;
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Each message box is recorded and closed, which returns control to the
                        // code that showed it.
                        if (Dialogs.MessageText(form) is string text)
                        {
                            messages.Add(text);
                            form.Close();
                        }
                        else if (form is frmSetupConfig && form.Visible && whileOpen != null)
                        {
                            // whileOpen is cleared before it is posted, so it runs exactly once
                            // even though the setup form stays visible on later ticks.
                            var act = whileOpen;
                            whileOpen = null;
                            // Posted rather than run inside the tick, so the tick returns and
                            // later ticks can close the message boxes the action raises.
                            form.BeginInvoke(new Action(() => act((frmSetupConfig)form)));
                        }
                        else if (Dialogs.Owner(form) is FileDialog dialog && answered.Add(form))
                        {
                            form.BeginInvoke(new Action(() => Dialogs.Choose(dialog, file)));
                        }
                        else if (other != null && form.Visible && form.Modal && form != main && !(form is frmSetupConfig && whileOpen != null) && answered.Add(form))
                        {
                            var act = other;
                            form.BeginInvoke(new Action(() => act(form)));
                        }
                        else if (form is frmSetupConfig && form.Visible && ticks > 100)
                        {
                            messages.Add("still open");
                            form.Close();
                        }
                    }
                };
                timer.Start();
                // This call blocks until the modal form it opens is closed, and only then is the
                // timer stopped.
                Call(main, click, null, EventArgs.Empty);
                timer.Stop();
            }
            return messages;
        }

        [Fact]
        public void Apply_SavesTheSetup_AndTheMainWindowShowsTheNewName()
        {
            string loaded = null;
            var messages = RunSetup(form =>
            {
                // The loaded values are joined with | so one assert covers them all: Hall A, Visa
                // and MC ticked, Amex not, date index 1 from tranDate 1, Access chosen, USD and
                // Beanstream.
                loaded = string.Join("|", Get<TextBox>(form, "txtPayStation").Text, Get<CheckBox>(form, "chkVisa").Checked, Get<CheckBox>(form, "chkMc").Checked,
                    Get<CheckBox>(form, "chkAm").Checked, Get<ComboBox>(form, "cmbDate").SelectedIndex, Get<RadioButton>(form, "rbAcces").Checked,
                    Get<ComboBox>(form, "CmdCountry").Text, Get<RadioButton>(form, "rdoBeanStream").Checked);
                Get<TextBox>(form, "txtPayStation").Text = "Hall B";
                Get<CheckBox>(form, "chkAm").Checked = true;
                // Switching to Optimal with a merchant account number and Live mode; the asserts
                // show this saves batchFormat OPTIMAL and turns the live-mode setting on.
                Get<RadioButton>(form, "rdoOptimal").Checked = true;
                Get<TextBox>(form, "txt_merchantacctno").Text = "89987100";
                Get<RadioButton>(form, "rdoLive").Checked = true;
                Call(form, "btnSetApply_Click", null, EventArgs.Empty);
            });

            Assert.Equal("Hall A|True|True|False|1|True|USD|True", loaded);
            Assert.Equal(new[] { "PayStation setup has been configured successfully." }, messages);
            var saved = Saved();
            Assert.Equal("Hall B", saved.PayStationName);
            // The ticked cards are saved in the order VI, AM, MC.
            Assert.Equal("VI, AM, MC", saved.cardtype);
            Assert.Equal(1, saved.tranDate);
            Assert.Equal("OPTIMAL", saved.batchFormat);
            Assert.True(saved.IsOptimal);
            Assert.Equal("89987100", saved.MerchantAcct);
            // The database choice and Access path are kept exactly as loaded.
            Assert.Equal("MSAccess", saved.changeconn);
            Assert.Equal(Path.Combine(folder, "Sample.mdb"), saved.acpPath);
            Assert.True(global::PayStation.Properties.Settings.Default.IsLiveMode);
            Assert.Equal("Hall B", main.lblPayStation.Text);
        }

        /// <summary>The main window stays disabled (greyed, menus dead) under Mono when Setup is not closed properly.</summary>
        [Fact]
        public void SetupClosedByCancel_LeavesTheMainWindowWorking()
        {
            // Cancelling must leave the main window enabled. The second run checks that Setup can
            // be opened and cancelled again with no message at all, not even "still open".
            RunSetup(form => Call(form, "btnSetCancel_Click", null, EventArgs.Empty));

            Assert.True(MainEnabled());
            Assert.Empty(RunSetup(form => Call(form, "btnSetCancel_Click", null, EventArgs.Empty)));
        }

        private bool MainEnabled()
        {
            // Asks the Mono windowing layer, an internal type of the System.Windows.Forms
            // assembly, whether the main window's handle is enabled.
            return (bool)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("IsEnabled", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { main.Handle });
        }

        [Theory]
        [InlineData("", "pw", "pw", false, "Please enter PayStation name.")]
        [InlineData("Hall B", "pw", "px", false, "Password and confirm password do not match.")]
        [InlineData("Hall B", "", "", true, "Please enter Beanstream Merchant ID.")]
        public void AMistake_ShowsTheFormsMessage_AndSavesNothing(string name, string password, string confirm, bool live, string message)
        {
            var closedWith = new List<string>();
            var stillOpen = false;
            var messages = RunSetup(form =>
            {
                // Collects what the form reports through SetCloseWindow when it is cancelled.
                form.SetCloseWindow += closedWith.Add;
                Get<TextBox>(form, "txtPayStation").Text = name;
                Get<TextBox>(form, "txtPassword").Text = password;
                Get<TextBox>(form, "txtConPassword").Text = confirm;
                Get<RadioButton>(form, live ? "rdoLive" : "rdoTest").Checked = true;
                Call(form, "btnSetApply_Click", null, EventArgs.Empty);
                // The form must stay open after refusing; Cancel then reports "0".
                stillOpen = form.Visible;
                Call(form, "btnSetCancel_Click", null, EventArgs.Empty);
            });

            Assert.Equal(new[] { message }, messages);
            Assert.True(stillOpen);
            Assert.Equal(new[] { "0" }, closedWith);
            // The saved name, the password and the live-mode setting all stay unchanged.
            Assert.Equal("Hall A", Saved().PayStationName);
            Assert.Equal("", Saved().password);
            Assert.False(global::PayStation.Properties.Settings.Default.IsLiveMode);
        }

        [Fact]
        public void PaymentServicePanels_FollowTheRadioButtonsAndTheBatchFormat()
        {
            // Made directly, without the main window, since only the panels' visibility is
            // checked.
            using (var form = new frmSetupConfig())
            {
                form.Show();
                Application.DoEvents();
                // Names of the listed panels that are visible, in list order.
                Func<string> shown = () => string.Join(",", new[] { "panelBeanstream", "paneAuthNet", "pnlOptimal", "panel_Beanstream", "panel_Pacnet", "pnlMoneris", "Panel_IATS", "pnlPayPal" }
                    .Where(p => Get<Panel>(form, p).Visible));

                // The radio button picks one payment-service panel and the batch format picks
                // another, so each pair is checked after both have changed.
                Get<RadioButton>(form, "rdoAuthNet").Checked = true;
                Get<ComboBox>(form, "cmbBatch").SelectedItem = "PACNET";
                Assert.Equal("paneAuthNet,panel_Pacnet", shown());

                Get<RadioButton>(form, "rdoOptimal").Checked = true;
                Get<ComboBox>(form, "cmbBatch").SelectedItem = "IATS-USD";
                Assert.Equal("pnlOptimal,Panel_IATS", shown());

                Get<RadioButton>(form, "rdoBeanStream").Checked = true;
                Get<ComboBox>(form, "cmbBatch").SelectedItem = "PAYPAL";
                Assert.Equal("panelBeanstream,pnlPayPal", shown());
            }
        }

        [Fact]
        public void SqlServer_TestConnectionFailsWithTheCodesMessage_AndTheUserNameIsKeptApartFromTheDatabase()
        {
            var messages = RunSetup(form =>
            {
                Get<RadioButton>(form, "rbsqlcon").Checked = true;
                // Port 1 on the local machine, so the connection test fails.
                Get<TextBox>(form, "txtServer").Text = "127.0.0.1,1";
                Get<TextBox>(form, "txtSqldb").Text = "Auction";
                Get<TextBox>(form, "txtUsername").Text = "sa";
                Get<TextBox>(form, "txtConnpassword").Text = "secret";
                // The failed test leaves strtestconn empty, so Apply then refuses with the
                // test-first message.
                form.CheckConection();
                Application.DoEvents();
                Call(form, "btnSetApply_Click", null, EventArgs.Empty);
                Get<TextBox>(form, "txtConnpassword").Text = "secret";
                // Calling saveSetUp directly saves without the connection check; the password is
                // set again just before it.
                Call(form, "saveSetUp");
            });

            Assert.Equal(new[]
            {
                "Database Connection failed.Please check the server name,database name,username,password and try again.",
                "Please test the sql server connection before saving.",
                "PayStation setup has been configured successfully.",
            }, messages);
            Assert.Equal("", PayStationCls.strtestconn);
            var saved = Saved();
            // Saved as Sql, with server, database and user name in separate fields and the Access
            // path emptied.
            Assert.Equal("Sql", saved.changeconn);
            Assert.Equal("127.0.0.1,1", saved.dbserver);
            Assert.Equal("Auction", saved.dbdatabase);
            Assert.Equal("sa", saved.cusername);
            Assert.Equal("", saved.acpPath);
        }
        [Fact]
        public void CustomBatchFormat_TickedInSetup_ExportAndAuthoriseWriteTheTickedColumnsThroughTheCustomExport()
        {
            // Minimal swipes, added only in memory, for the exports to write.
            PayStationMainDbCls.dbobj.swipeobj.Add(new PayStationSwipeCls { SwipeId = "1", swipedate = DateTime.Now, BidderNumber = 301, Amount = "25.00" });
            PayStationMainDbCls.dbobj.swipeobj.Add(new PayStationSwipeCls { SwipeId = "2", swipedate = DateTime.Now, BidderNumber = 302, Amount = "40.00" });
            // Ticking chkCustom and applying is what sets custombatch.
            RunSetup(form => { Get<CheckBox>(form, "chkCustom").Checked = true; Call(form, "btnSetApply_Click", null, EventArgs.Empty); });
            Assert.True(Saved().custombatch);
            // Both Export and Utility must open the custom export form instead of the service's
            // batch format.
            foreach (var click in new[] { "imgExport_Click", "imgUtility_Click" })
            {
                var file = Path.Combine(appData, click + ".csv");
                // No setup form is involved here: other fills the export form and the file dialog
                // gets file.
                var messages = RunSetup(null, file, form =>
                {
                    var fields = Get<CheckedListBox>(form, "chkFields");
                    for (int i = 0; i < fields.Items.Count; i++)
                        fields.SetItemChecked(i, new[] { "Bidder Number", "Amount" }.Contains(fields.Items[i]));
                    Call(form, "btnExport_Click", null, EventArgs.Empty);
                }, click);
                // Each click yields one success message and a file holding only the ticked
                // columns.
                Assert.Equal(new[] { "Transactions exported successfully" }, messages);
                Assert.Equal(new[] { "Bidder Number,Amount", "301,25.00", "302,40.00" }, File.ReadAllLines(file));
            }
        }
        [Fact]
        public void SaveProfile_WritesTheWorkbook_AndLoadProfileShowsItsValuesInANewSetup()
        {
            var profile = Path.Combine(appData, "Gala-Profile.PSE");
            var messages = RunSetup(form =>
            {
                Get<TextBox>(form, "txtRecptHdr1").Text = "Spring Gala";
                Get<TextBox>(form, "txtPassword").Text = "pw";
                Get<TextBox>(form, "txtConPassword").Text = "pw";
                Get<CheckBox>(form, "chkAm").Checked = true;
                Get<ComboBox>(form, "cmbDate").SelectedIndex = 3;
                // Saving the profile shows no message, and it also saves the setup, as the saved
                // password pw shows.
                Call(form, "btnSaveProfile_Click", null, EventArgs.Empty);
            }, profile);
            Assert.Empty(messages);
            Assert.True(File.Exists(profile));
            Assert.Equal("pw", Saved().password);
            // Changed only in memory, so the date index 3 shown after loading must come from the
            // profile.
            PayStationMainDbCls.dbobj.setobj[0].tranDate = 0;

            string shown = null;
            // Load Profile opens the import form, which gets the profile path. A second setup form
            // then shows the loaded values; other reads them and cancels.
            messages = RunSetup(form => Call(form, "btnLoadProfile_Click", null, EventArgs.Empty), null, form =>
            {
                if (form is global::MileVio.Import.frmImportXlsData)
                {
                    Get<TextBox>(form, "txtFile").Text = profile;
                    Call(form, "btnImport_Click", null, EventArgs.Empty);
                }
                else if (form is frmSetupConfig)
                {
                    shown = string.Join("|", Get<TextBox>(form, "txtPayStation").Text, Get<TextBox>(form, "txtRecptHdr1").Text, Get<TextBox>(form, "txtPassword").Text,
                        Get<CheckBox>(form, "chkVisa").Checked, Get<CheckBox>(form, "chkAm").Checked, Get<RadioButton>(form, "rdoBeanStream").Checked,
                        Get<TextBox>(form, "txtAcpPath").Text, Get<ComboBox>(form, "cmbDate").SelectedIndex);
                    Call(form, "btnSetCancel_Click", null, EventArgs.Empty);
                }
            });

            Assert.Equal(new[] { "Profile loaded. Please enter the PayStation name and password, then apply the setup." }, messages);
            // The name and password come back empty, while the header, the cards, Beanstream, the
            // Access path and date index 3 come from the profile.
            Assert.Equal("|Spring Gala||True|True|True|" + Path.Combine(folder, "Sample.mdb") + "|3", shown);
            Assert.Equal("", global::PayStation.Global_Class.ImportPSData.PaystationName);
            // The main window must still be enabled after the nested forms close.
            Assert.True(MainEnabled());
        }
        [Fact]
        public void AdminLogin_RefusesAWrongPassword_AcceptsTheSetupPassword_AndLogsOut()
        {
            // With a password set in memory, the login menu opens the login form instead of Setup.
            PayStationMainDbCls.dbobj.setobj[0].password = "pw";
            // guess is entered first; pw is entered only if the form is still open after that.
            var typed = new Queue<string>(new[] { "guess", "pw" });
            var messages = RunSetup(null, null, form =>
            {
                Get<TextBox>(form, "txtPassword").Text = typed.Dequeue();
                Call(form, "btnLogin_Click", null, EventArgs.Empty);
                if (form.Visible)
                {
                    Get<TextBox>(form, "txtPassword").Text = typed.Dequeue();
                    Call(form, "btnLogin_Click", null, EventArgs.Empty);
                }
            }, "menuLogin_Click");

            // One refusal, then a successful login that renames the menu Admin Logout; clicking it
            // once more logs out.
            Assert.Equal(new[] { "Invalid password, please try again" }, messages);
            Assert.True(main.hasLogged);
            Assert.Equal("Admin Logout", ((ToolStripMenuItem)typeof(frmPayStation).GetField("menuLogin", Private).GetValue(main)).Text);

            Call(main, "menuLogin_Click", null, EventArgs.Empty);
            Assert.False(main.hasLogged);
        }

        [Fact]
        public void AdminLogin_WithNoPasswordSet_OpensSetup_AndLogsInOnceOneIsSaved()
        {
            // With no password set, the login menu opens Setup. Saving a password there logs in
            // and renames the station.
            var messages = RunSetup(form =>
            {
                Get<TextBox>(form, "txtPayStation").Text = "Hall C";
                Get<TextBox>(form, "txtPassword").Text = "pw";
                Get<TextBox>(form, "txtConPassword").Text = "pw";
                Call(form, "btnSetApply_Click", null, EventArgs.Empty);
            }, null, null, "menuLogin_Click");

            Assert.Equal(new[] { "PayStation setup has been configured successfully." }, messages);
            Assert.Equal("pw", Saved().password);
            Assert.True(main.hasLogged);
            Assert.Equal("Hall C", main.lblPayStation.Text);
        }
        [Fact]
        public void Register_RefusesAnEmptyCompanyName_SavesTheCompanyAndPhone_AndTheMainWindowKeepsTheStationName()
        {
            var messages = new List<string>();
            string shown;
            // Message boxes raised inside this block are closed and their texts collected into
            // messages until the block ends.
            using (Dialogs.ClosingMessages(messages))
            {
                Call(main, "imgRegister_Click", null, EventArgs.Empty);
                Application.DoEvents();
                // Register is shown modeless, which is why it can be found among the open forms
                // after pumping messages.
                var register = Application.OpenForms.OfType<frmRegister>().Single();
                // The form shows the saved company Hall A and the saved phone number.
                shown = Get<TextBox>(register, "txtCompanyName").Text + "/" + Get<TextBox>(register, "txtPhoneNumber").Text;

                // A name of only blanks is refused, and the saved registration stays at Hall A.
                Get<TextBox>(register, "txtCompanyName").Text = " ";
                Call(register, "btnRegApply_Click", null, EventArgs.Empty);
                Assert.Equal("Hall A", PayStationCls.DecryptAndDeserialize(PayStationCls.psdbPath, "AZPaySta").regobj.Single().companyName);

                Get<TextBox>(register, "txtCompanyName").Text = "Hall Gala Society";
                Get<TextBox>(register, "txtPhoneNumber").Text = "555-765-4321";
                Call(register, "btnRegApply_Click", null, EventArgs.Empty);
            }

            Assert.Equal("Hall A/555-123-4567", shown);
            Assert.Equal(new[] { "Please enter Company Name", "Registration details saved successfully" }, messages);
            var saved = PayStationCls.DecryptAndDeserialize(PayStationCls.psdbPath, "AZPaySta").regobj.Single();
            Assert.Equal("Hall Gala Society/555-765-4321", saved.companyName + "/" + saved.phoneNumber);
            // The company name does not replace the station name shown in the main window, and the
            // form has closed itself.
            Assert.Equal("Hall A", main.lblPayStation.Text);
            Assert.Empty(Application.OpenForms.OfType<frmRegister>());
        }

        /// <summary>Made without the main window's CloseWindow handler, so the save does not restart the test host.</summary>
        [Fact]
        public void DeviceSettings_ShowTheReaderDefaults_RefuseAnEmptyVendorId_AndSaveTheReader()
        {
            var messages = new List<string>();
            using (var device = new frmDevice())
            using (Dialogs.ClosingMessages(messages))
            {
                device.Show();
                Application.DoEvents();
                // The reader fields' defaults are read before any edit.
                var shown = Get<TextBox>(device, "txtVendorID").Text + "/" + Get<TextBox>(device, "txtProductCode").Text;

                Get<TextBox>(device, "txtVendorID").Text = "";
                Call(device, "btnRegApply_Click", null, EventArgs.Empty);
                // The refused save stores no device; a file that never had one may hold null, so
                // null counts as empty.
                Assert.Empty(PayStationCls.DecryptAndDeserialize(PayStationCls.psdbPath, "AZPaySta").Deviceobj ?? new List<PayStationDeviceCls>());

                Get<TextBox>(device, "txtVendorID").Text = "0801";
                Get<TextBox>(device, "txtProductCode").Text = "0002";
                Call(device, "btnRegApply_Click", null, EventArgs.Empty);

                // Checked inside the block because the form is disposed at its end.
                Assert.Equal("0980/9025", shown);
            }
            Assert.Equal(new[] { "Please enter Vendor ID" }, messages);
            // The saved reader holds the typed vendor and product IDs.
            var reader = PayStationCls.DecryptAndDeserialize(PayStationCls.psdbPath, "AZPaySta").Deviceobj.Single();
            Assert.Equal("0801/0002", reader.vendorID + "/" + reader.productId);
        }
    }
}
