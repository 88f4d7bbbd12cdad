using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;

namespace CustomActions.Host
{
    /// <summary>
    /// Does the Windows installer's part for CustomActionInstaller: gives it an InstallContext with
    /// "assemblypath" and calls Install, Commit and Uninstall. HOME and the per-user folders
    /// (XDG_CONFIG_HOME = ApplicationData, XDG_DATA_HOME = LocalApplicationData on Mono; APPDATA and
    /// LOCALAPPDATA for Windows' names) point into a scratch folder, never at the real user folders.
    ///
    /// CustomActionsHost.exe [scratch-folder] [install|commit|uninstall ...]
    /// Without actions it places the per-user folders an earlier install leaves, runs Install and
    /// Commit, places the PayStation database again and runs Uninstall, listing what is left after
    /// each step. With actions it runs only those, in the order given, on the folder as it is.
    /// </summary>
    public static class Program
    {
        private static readonly string[] Actions = { "install", "commit", "uninstall" };

        public static int Main(string[] args)
        {
            var scratch = args.Length > 0 && !Actions.Contains(args[0])
                              ? Path.GetFullPath(args[0])
                              : Path.Combine(Path.GetTempPath(), "CustomActionsHost");
            var steps = args.Where(a => Actions.Contains(a)).ToList();

            Environment.SetEnvironmentVariable("HOME", scratch);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(scratch, "AppData", "Roaming"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(scratch, "AppData", "Local"));
            Environment.SetEnvironmentVariable("APPDATA", Path.Combine(scratch, "AppData", "Roaming"));
            Environment.SetEnvironmentVariable("LOCALAPPDATA", Path.Combine(scratch, "AppData", "Local"));

            var roaming = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            if (!roaming.StartsWith(scratch) || !local.StartsWith(scratch))
            {
                Console.Error.WriteLine("The per-user folders do not resolve into " + scratch + "; nothing done.");
                return 2;
            }

            var paths = new[]
            {
                Path.Combine(local, "VirtualStore", "Program Files (x86)", "MileVio Ltd"),
                Path.Combine(local, "VirtualStore", "Program Files", "MileVio Ltd"),
                Path.Combine(local, "MileVio"),
                Path.Combine(local, "Paystation"),
                Path.Combine(roaming, "Paystation")
            };
            var database = Path.Combine(roaming, "Paystation", "mdb", "PayStationDb.PSE");

            var installer = new CustomActionInstaller();
            installer.Context = new InstallContext();
            installer.Context.Parameters["assemblypath"] = typeof(CustomActionInstaller).Assembly.Location;
            var state = new Hashtable();

            if (steps.Count == 0)
            {
                foreach (var path in paths) Directory.CreateDirectory(path);
                Directory.CreateDirectory(Path.GetDirectoryName(database));
                File.WriteAllText(database, "");
                List("before Install", paths, database);
                installer.Install(state);
                List("after Install", paths, database);
                installer.Commit(state);
                List("after Commit", paths, database);
                Directory.CreateDirectory(Path.GetDirectoryName(database));
                File.WriteAllText(database, "");
                List("PayStation ran again", paths, database);
                installer.Uninstall(state);
                List("after Uninstall", paths, database);
                return 0;
            }

            foreach (var step in steps)
            {
                if (step == "install") installer.Install(state);
                if (step == "commit") installer.Commit(state);
                if (step == "uninstall") installer.Uninstall(state);
                List("after " + step, paths, database);
            }
            return 0;
        }

        private static void List(string title, string[] paths, string database)
        {
            Console.WriteLine(title + ":");
            foreach (var path in paths)
                Console.WriteLine("  " + (Directory.Exists(path) ? "present " : "absent  ") + path);
            Console.WriteLine("  " + (File.Exists(database) ? "present " : "absent  ") + database);
        }
    }
}
