/*
 * Drives Help - Check for Update in the main window against a local HTTP server, with each test
 * setting the version it serves. Each test then reads the update form's label and group
 * visibility, or the message boxes the check raises instead. The constructor moves the log folder
 * to a per-test scratch directory, starts the server and points the UpdateServer setting at it,
 * and Dispose restores both values before deleting the folder. CheckForUpdate clicks the menu item
 * while a WinForms timer inspects the open forms. The timer can tick only while the click pumps
 * messages, as a modal form or message box does.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LocalServer;
using MileVio;
using MileVio.Global_Class;
using Xunit;

namespace EnterpriseApplications.Tests.PayStation
{
    /// <summary>
    /// Help - Check for Update, clicked in the main window's menu: frmCheckupdate reads Config.xml from the
    /// update server (the local stand-in, reached through the UpdateServer setting) and compares its version
    /// with the program's. Message boxes are read and closed from a timer.
    /// </summary>
    [Collection("WinForms")]
    public class UpdateTests : IDisposable
    {
        /// <summary>
        /// A new GUID folder for each instance, so the logs and the server's mail folder are never
        /// shared between tests, since xUnit builds a new instance per test.
        /// </summary>
        private readonly string scratch = Path.Combine(Path.GetTempPath(), "paystation-update-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved so that Dispose can put back this static folder, which outlives the test.
        /// </summary>
        private readonly string oldLogFolder = PayStationCls.psdbFolder;
        private readonly StandInServer server;
        /// <summary>
        /// Saved because the settings object is shared by every test and keeps any value written
        /// here.
        /// </summary>
        private readonly object oldUpdateServer = global::PayStation.Properties.Settings.Default["UpdateServer"];
        /// <summary>
        /// The version the form compares against, so the tests build their served versions from it
        /// and hold for any assembly version.
        /// </summary>
        private readonly Version programVersion = typeof(frmCheckupdate).Assembly.GetName().Version;

        public UpdateTests()
        {
            PayStationCls.psdbFolder = scratch; // SysLog's folder
            server = new StandInServer(Path.Combine(scratch, "mail"));
            server.Start(0, 0);
            // The form takes the server address from this setting, so it must be set before a test
            // clicks the menu.
            global::PayStation.Properties.Settings.Default["UpdateServer"] = server.BaseUrl;
        }

        public void Dispose()
        {
            server.Dispose();
            global::PayStation.Properties.Settings.Default["UpdateServer"] = oldUpdateServer;
            PayStationCls.psdbFolder = oldLogFolder;
            // An IOException, as when a file is still held open, is swallowed so that a leftover
            // temp folder never fails the test.
            try { Directory.Delete(scratch, true); } catch (IOException) { }
        }

        /// <summary>
        /// Clicks Help - Check for Update and returns the message boxes' texts. whileOpen sees the shown form, then
        /// it is closed; without whileOpen the form must end by itself (after 5 s it is closed and "still open" added).
        /// </summary>
        private static List<string> CheckForUpdate(Action<Form> whileOpen)
        {
            var messages = new List<string>();
            // Counts 100 ms ticks, so 50 ticks give the roughly 5 s after which a lingering update
            // form is closed.
            var ticks = 0;
            using (var main = new frmPayStation())
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    ticks++;
                    // A snapshot, because closing a form changes Application.OpenForms while it is
                    // being enumerated.
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Any form for which Dialogs.MessageText returns text is treated as a
                        // message box: its text is recorded and the box is closed so the click can
                        // go on.
                        if (Dialogs.MessageText(form) is string text)
                        {
                            messages.Add(text);
                            form.Close();
                        }
                        else if (form is frmCheckupdate && whileOpen != null)
                        {
                            whileOpen(form);
                            // Cleared so the callback runs only once, even if the closing form is
                            // still listed on the next tick.
                            whileOpen = null;
                            form.Close();
                        }
                        else if (form is frmCheckupdate && ticks > 50)
                        {
                            messages.Add("still open");
                            form.Close();
                        }
                    }
                };
                timer.Start();
                // Single throws unless exactly one item is named Help, so a changed menu fails the
                // test at once.
                var help = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Help");
                help.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Check for Update").PerformClick();
                // PerformClick returns only after the click handler ends, that is, after every
                // form it showed has closed.
                timer.Stop();
            }
            return messages;
        }

        private static Control Find(Form form, string name)
        {
            // Searches the whole control tree, and Single requires exactly one control with that
            // name.
            return form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void NewerVersionOnTheServer_IsOfferedWithStart()
        {
            var offered = new Version(programVersion.Major, programVersion.Minor, programVersion.Build + 1, 0);
            server.UpdateVersion = offered.ToString();
            string available = null;
            bool start = false, latest = true;

            var messages = CheckForUpdate(form =>
            {
                available = Find(form, "lblAviableVersion").Text;
                start = Find(form, "grpstart").Visible;
                latest = Find(form, "grpLatestVersion").Visible;
            });

            // A newer version is offered on the form itself, with no message box.
            Assert.Empty(messages);
            Assert.Equal("Available Version : " + offered, available);
            Assert.True(start);
            Assert.False(latest);
        }

        [Fact]
        public void SameVersionOnTheServer_SaysNoUpdates()
        {
            // All four components, so the served version equals the program's exactly.
            server.UpdateVersion = programVersion.ToString();
            bool start = true, latest = false;

            var messages = CheckForUpdate(form =>
            {
                start = Find(form, "grpstart").Visible;
                latest = Find(form, "grpLatestVersion").Visible;
            });

            Assert.Empty(messages);
            Assert.False(start);
            Assert.True(latest);
        }

        [Fact]
        public void UpdateServerNotFound_AsksToCheckTheInternetConnection_AndCloses()
        {
            // A name that never resolves (RFC 6761): the update host cannot be reached, as when offline.
            global::PayStation.Properties.Settings.Default["UpdateServer"] = "http://updates.invalid/";
            var messages = CheckForUpdate(null);

            Assert.Equal(new[] { "Please check your internet connection to receive updates" }, messages);
        }

        [Fact]
        public void UpdateServerStopped_ReportsAProblemWithTheUpdate_AndCloses()
        {
            // Here the address is valid but nothing answers, which gives a different message from
            // a name that cannot be resolved.
            server.Stop();
            var messages = CheckForUpdate(null);

            Assert.Equal(new[] { "There is a problem with the update process, please try again" }, messages);
        }
    }
}
