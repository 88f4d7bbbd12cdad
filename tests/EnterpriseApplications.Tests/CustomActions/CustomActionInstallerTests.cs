/*
 * Tests the installer's install and uninstall actions by running the host program as a child
 * process. The scratch path and the action are passed as arguments, and the per-user environment
 * variables are redirected into the scratch folder. Each test seeds folders under an AppData-style
 * layout, runs the host, and then checks what was removed and what survived. Dispose deletes the
 * whole scratch tree afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace EnterpriseApplications.Tests.CustomActions
{
    /// <summary>
    /// Runs CustomActionInstaller through the example host in its own process, so the per-user
    /// folders (HOME, XDG_CONFIG_HOME, XDG_DATA_HOME) point at a scratch folder there and the test
    /// process's own environment is never changed.
    /// </summary>
    public class CustomActionInstallerTests : IDisposable
    {
        /// <summary>
        /// The name is unique per test-class instance, so the two tests never share folders.
        /// </summary>
        private readonly string _scratch = Path.Combine(Path.GetTempPath(), "CustomActionInstallerTests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Called with no parts, Roaming() and Local() return the roots, which RunHost hands out as
        /// environment folders.
        /// </summary>
        private string Roaming(params string[] parts) { return Path.Combine(_scratch, "AppData", "Roaming", Path.Combine(parts)); }
        private string Local(params string[] parts) { return Path.Combine(_scratch, "AppData", "Local", Path.Combine(parts)); }

        /// <summary>
        /// Both actions are expected to delete every one of these folders, including their
        /// contents.
        /// </summary>
        private string[] StaleFolders()
        {
            return new[]
            {
                Local("VirtualStore", "Program Files (x86)", "MileVio Ltd"),
                Local("VirtualStore", "Program Files", "MileVio Ltd"),
                Local("MileVio"),
                Local("Paystation"),
                Roaming("Paystation")
            };
        }

        private void RunHost(string action)
        {
            // The host's executable path comes from its assembly's CodeBase. The scratch path is
            // quoted so that spaces in the temp path stay in one argument.
            var start = new ProcessStartInfo(new Uri(typeof(global::CustomActions.Host.Program).Assembly.CodeBase).LocalPath, "\"" + _scratch + "\" " + action)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.EnvironmentVariables["HOME"] = _scratch;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Roaming();
            start.EnvironmentVariables["XDG_DATA_HOME"] = Local();
            // Asks Mono to map file paths case-insensitively, so the folder names match whatever
            // case the host uses.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(start))
            {
                // Both pipes are drained before waiting, so the child cannot stall on a full
                // output buffer. The stderr text becomes the assertion message when the exit code
                // is not 0.
                process.StandardOutput.ReadToEnd();
                var error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, error);
            }
        }

        [Fact]
        public void Install_RemovesStalePerUserFolders()
        {
            foreach (var folder in StaleFolders()) Directory.CreateDirectory(Path.Combine(folder, "old"));
            // A sibling folder that is not on the list must survive, which proves only the listed
            // folders are removed.
            Directory.CreateDirectory(Roaming("Other"));

            RunHost("install");

            foreach (var folder in StaleFolders()) Assert.False(Directory.Exists(folder), folder);
            Assert.True(Directory.Exists(Roaming("Other")));
        }

        [Fact]
        public void Uninstall_RemovesPayStationDatabaseAndFolders()
        {
            // The database file sits inside one of the stale folders, so its removal is checked on
            // its own as well as through the folder check.
            var database = Roaming("Paystation", "mdb", "PayStationDb.PSE");
            Directory.CreateDirectory(Path.GetDirectoryName(database));
            File.WriteAllText(database, "");
            Directory.CreateDirectory(Local("MileVio"));

            RunHost("uninstall");

            Assert.False(File.Exists(database));
            foreach (var folder in StaleFolders()) Assert.False(Directory.Exists(folder), folder);
        }

        public void Dispose()
        {
            if (Directory.Exists(_scratch)) Directory.Delete(_scratch, true);
        }
    }
}
