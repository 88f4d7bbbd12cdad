/*
 * Drives the PayStation program's start and licence activation in child processes, and checks the
 * licence state a later start reads. RunChild launches ChildProcessHost with this assembly, the
 * class name and a method name. HOME and XDG_CONFIG_HOME point at a per-test scratch folder, so
 * the child's registry and application data land there. The static methods are the child side:
 * each installs a WinForms timer that watches the open forms and clicks through them by
 * reflection. Each then calls the program's private Main on the same thread, so the ticks run
 * inside its message loop. The child writes lines to standard output for the test to compare.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using MileVio;
using MileVio.Global_Class;
using PayStation.Global_Class;
using Xunit;

namespace EnterpriseApplications.Tests.PayStation
{
    /// <summary>
    /// Licence activation from the program's start. Mono keeps HKCU under ~/.mono/registry of the
    /// HOME it read at process start, so the registry part runs in a child process
    /// (ChildProcessHost) whose HOME and XDG_CONFIG_HOME are a scratch folder.
    /// </summary>
    [Collection("WinForms")]
    public class LicenceTests : IDisposable
    {
        /// <summary>
        /// These flags reach the forms' private instance click handlers invoked below.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Only the path is chosen here; the folders under it are created by the child process.
        /// </summary>
        private readonly string home = Path.Combine(Path.GetTempPath(), "paystation-licence-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // The delete is skipped on IOException. This includes DirectoryNotFoundException,
            // raised when no child created the folder.
            try { Directory.Delete(home, true); } catch (IOException) { }
        }

        [Fact]
        public void Activation_RefusesAWrongSerial_AndTheLicenceStaysDemoAtTheNextStart()
        {
            // Each line is one step the child saw, in order. The wrong serial leaves the status at
            // demo in the form, in memory and on the next read. Clearing the install date turns it
            // to lock.
            var output = RunChild(nameof(StartActivateAndRestart));

            Assert.Equal(new[]
            {
                "start: demo",
                "form: Current license: demo",
                "message: Invalid Activation Key, Serial Number or Password, please try again",
                "after: Current license: demo, demo",
                "next start: demo",
                "no install date: lock",
            }, output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            // The child's registry writes land under the scratch HOME, at the lower-case key path
            // this assertion checks.
            Assert.True(Directory.Exists(Path.Combine(home, ".mono", "registry", "CurrentUser", "software", "paystation")));
        }

        /// <summary>Runs the named method of this class in ChildProcessHost with the scratch HOME; returns its output.</summary>
        private string RunChild(string method)
        {
            // The host executable is located through its assembly's CodeBase. The arguments are
            // the quoted path of this test assembly, the class's full name and the method to run.
            var start = new ProcessStartInfo(new Uri(typeof(global::ChildProcessHost.Program).Assembly.CodeBase).LocalPath,
                "\"" + new Uri(typeof(LicenceTests).Assembly.CodeBase).LocalPath + "\" " + typeof(LicenceTests).FullName + " " + method)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
            // MONO_IOMAP=all has Mono map file paths case-insensitively, including backslash
            // separators.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(start))
            {
                // Both streams are read asynchronously before waiting. Otherwise a child that
                // fills one pipe could block while the test waits for it to exit.
                var stdout = process.StandardOutput.ReadToEndAsync();
                var stderr = process.StandardError.ReadToEndAsync();
                // After two minutes the child is killed. The second wait lets the exit code be
                // read.
                if (!process.WaitForExit(120000)) process.Kill();
                process.WaitForExit();
                // A non-zero exit fails the test, with the child's error output as the message.
                Assert.True(process.ExitCode == 0, stderr.Result);
                return stdout.Result;
            }
        }

        /// <summary>
        /// A first start left at once by the welcome screen's Exit ends without an unhandled exception,
        /// and the next start reads the licence state the first one wrote (demo).
        /// </summary>
        [Fact]
        public void ExitOnTheWelcomeScreen_EndsTheProgram_AndTheNextStartIsDemo()
        {
            // The first start must print nothing, and the second must read back demo.
            Assert.Equal("", RunChild(nameof(StartAndExitOnWelcome)));
            Assert.Equal("demo", RunChild(nameof(NextStart)));
        }

        public static void StartAndExitOnWelcome()
        {
            // Polls every 50 ms for a visible welcome screen, then stops the timer so the Exit
            // click is posted only once.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    var welcome = Application.OpenForms.OfType<global::PayStation.WelcomeScreen>().FirstOrDefault(f => f.Visible);
                    if (welcome == null) return;
                    timer.Stop();
                    // BeginInvoke posts the click to run after this tick returns, rather than
                    // inside the timer handler.
                    welcome.BeginInvoke(new Action(((Button)welcome.Controls.Find("btnExit", true).Single()).PerformClick));
                };
                timer.Start();
                // Main is private and static, so it is reached by reflection. The timer started
                // above ticks inside its message loop.
                typeof(global::PayStation.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
        }

        public static void NextStart()
        {
            // Loads the licence state from the registry into PayStationCls.SoftwareStatus, as a
            // start does.
            RegistrySettings.SetSoftwareStatus();
            Console.Write(PayStationCls.SoftwareStatus);
        }

        /// <summary>
        /// Runs in the child process: Program.Main on a saved data file, Help → Activate with a wrong
        /// serial, close; then the licence state as the next start reads it.
        /// </summary>
        public static void StartActivateAndRestart()
        {
            // The folder under the scratch application data is created before anything is written
            // for the program.
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Paystation", "mdb"));
            var setup = new PayStationSetUpConfigCls { PayStationId = 1, PayStationName = "Hall A", PNtoken = "", PNsharedsecret = "TRUE", password = "", cardtype = "VI", changeconn = "MSAccess", batchFormat = "BEANSTREAM" };
            // Writes an encrypted data file with one setup and one registration before Main
            // starts, so the program starts from a saved data file.
            PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, new PayStationDbCls
            {
                setobj = new List<PayStationSetUpConfigCls> { setup },
                swipeobj = new List<PayStationSwipeCls>(),
                regobj = new List<PayStationRegistrationCls> { new PayStationRegistrationCls { registrationId = 1, companyName = "Hall A", phoneNumber = "" } },
            }, "AZPaySta");

            var lines = new List<string>();
            // step orders the scripted actions: 0 waits for the main form, 1 for the activation
            // form, 2 while activation runs, 3 closes the main form, 4 is done.
            var step = 0;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Any form Dialogs.MessageText recognises has its text recorded and is
                        // closed, whatever the step.
                        if (Dialogs.MessageText(form) is string text)
                        {
                            lines.Add("message: " + text);
                            form.Close();
                        }
                        else if (form is frmPayStation && form.Visible && step == 0)
                        {
                            step = 1;
                            lines.Add("start: " + PayStationCls.SoftwareStatus);
                            // The activation menu handler is posted with BeginInvoke, so it runs
                            // after this tick instead of inside it.
                            form.BeginInvoke(new Action(() => typeof(frmPayStation).GetMethod("activateFullVersionToolStripMenuItem_Click", Private).Invoke(form, new object[] { null, EventArgs.Empty })));
                        }
                        else if (form is frmActivatePayStation && form.Visible && step == 1)
                        {
                            step = 2;
                            // status reads the label afresh on each call, so it gives the text
                            // before and after activation.
                            Func<string> status = () => form.Controls.Find("lblStatus", true).Single().Text;
                            lines.Add("form: " + status());
                            form.Controls.Find("txtKey", true).Single().Text = "Hall A Society";
                            form.Controls.Find("txtSerial", true).Single().Text = "1234-5678-9012-3456-7890";
                            form.Controls.Find("txtPassword", true).Single().Text = "1234-5678-9012-3456";
                            // Activate and Cancel are posted together, so they run in order after
                            // the fields are filled. step becomes 3 only after Cancel, so the main
                            // form is not closed early.
                            form.BeginInvoke(new Action(() =>
                            {
                                typeof(frmActivatePayStation).GetMethod("btnActivate_Click", Private).Invoke(form, new object[] { null, EventArgs.Empty });
                                lines.Add("after: " + status() + ", " + PayStationCls.SoftwareStatus);
                                typeof(frmActivatePayStation).GetMethod("btnCancel_Click", Private).Invoke(form, new object[] { null, EventArgs.Empty });
                                step = 3;
                            }));
                        }
                        else if (form is frmPayStation && step == 3)
                        {
                            step = 4;
                            // Closing the main form is the last scripted step; the code after Main
                            // runs once Main returns.
                            form.Close();
                        }
                    }
                };
                timer.Start();
                typeof(global::PayStation.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }

            // Reading the registry again after Main returned gives what the next start would see.
            RegistrySettings.SetSoftwareStatus();
            lines.Add("next start: " + PayStationCls.SoftwareStatus);
            // Clearing PaydtIns under the program's key and reading again gives the status for a
            // missing install date.
            Registry.CurrentUser.OpenSubKey("SOFTWARE\\PayStation", true).SetValue("PaydtIns", "");
            RegistrySettings.SetSoftwareStatus();
            lines.Add("no install date: " + PayStationCls.SoftwareStatus);
            // The lines are joined with newlines so the test can split them back.
            Console.Write(string.Join("\n", lines));
        }
    }
}
