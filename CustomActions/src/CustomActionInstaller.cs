/*
 * Runs as an installer custom action that adjusts the install folder and removes per-user data
 * folders. The constructor wires an AfterInstall handler that opens up permissions on the folder
 * holding this assembly. Install and Uninstall both call the base step first and then delete the
 * same set of folders under the current user's local and roaming application data. Dispose
 * releases the component container that InitializeComponent creates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace CustomActions
{
    /// <summary>
    /// RunInstaller(true) lets installer tooling find and run this class when it loads the
    /// assembly.
    /// </summary>
    [RunInstaller(true)]
    public class CustomActionInstaller : Installer
    {
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run before anything uses components, and the AfterInstall
        /// subscription means the permission change runs only once the whole install step has
        /// finished.
        /// </summary>
        public CustomActionInstaller()
        {
            InitializeComponent();
            this.AfterInstall += new InstallEventHandler(CustomActionInstaller_AfterInstall);
        }
        void CustomActionInstaller_AfterInstall(object sender, InstallEventArgs e)
        {
            // Removing the assembly file name leaves the folder with a trailing backslash, e.g.
            // "C:\App\CustomActions.dll" becomes "C:\App\"; Replace strips every occurrence of
            // that text, not just the last one.
            var currentDirectory = Context.Parameters["assemblypath"].Replace("CustomActions.dll", "");

            DirectorySecurity directorySecurity = Directory.GetAccessControl(currentDirectory);

            // WorldSid is the Everyone group; no domain SID is needed for a well-known world SID.
            SecurityIdentifier userAccount = new SecurityIdentifier(WellKnownSidType.WorldSid, null);

            // ContainerInherit plus ObjectInherit with PropagationFlags.None puts the rule on the
            // folder, its subfolders and its files; the rights cover reading, writing, executing
            // and deleting but not changing permissions or taking ownership.
            directorySecurity.AddAccessRule(
                new FileSystemAccessRule(
                    userAccount,
                    FileSystemRights.ReadData |
                    FileSystemRights.WriteData |
                    FileSystemRights.AppendData|
                    FileSystemRights.ReadExtendedAttributes|
                    FileSystemRights.WriteExtendedAttributes|
                    FileSystemRights.ExecuteFile|
                    FileSystemRights.ReadAttributes|
                    FileSystemRights.WriteAttributes|
                    FileSystemRights.Delete|
                    FileSystemRights.ReadPermissions|
                    FileSystemRights.Synchronize,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow));

            // The rule only exists in the in-memory security object until it is written back here.
            Directory.SetAccessControl(currentDirectory, directorySecurity);
        }

        void CustomActionInstaller_Committed(object sender, InstallEventArgs e)
        {            
            Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\PayStation.exe");
        }

        public override void Commit(IDictionary stateSaver)
        {
            base.Commit(stateSaver);
        }

        public override void Install(IDictionary stateSaver)
        {
            // Folder paths are resolved for the account running the custom action, so only that
            // user's profile is cleaned.
            base.Install(stateSaver);

            var localAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            var roamingAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);


            var path1 = localAppData + "\\VirtualStore\\Program Files (x86)\\MileVio Ltd";
            var path2 = localAppData + "\\VirtualStore\\Program Files\\MileVio Ltd";
            
            // The else means the non-x86 folder is checked only when the x86 folder is absent.
            if (Directory.Exists(path1))
                Directory.Delete(path1, true);
            else
                if (Directory.Exists(path2))
                    Directory.Delete(path2, true);

            var vPath1 = localAppData + "\\VirtualStore\\Program Files (x86)\\MileVio Ltd";
            var vPath2 = localAppData + "\\VirtualStore\\Program Files\\MileVio Ltd";
            if (Directory.Exists(vPath1))
                Directory.Delete(vPath1, true);
            else
                if (Directory.Exists(vPath2))
                    Directory.Delete(vPath2, true);

            var pathLocal = localAppData + "\\MileVio";
            if (Directory.Exists(pathLocal))
                Directory.Delete(pathLocal, true);

            var pathLocal2 = localAppData + "\\Paystation";
            if (Directory.Exists(pathLocal2))
                Directory.Delete(pathLocal2, true);

            var pathRoaming = roamingAppData + "\\Paystation";
            if (Directory.Exists(pathRoaming))
                Directory.Delete(pathRoaming, true);
        }

        public override void Uninstall(IDictionary stateSaver)
        {
            base.Uninstall(stateSaver);
            
           // The database file is deleted on its own first, before the folder cleanup below.
           string moblphnSysParams = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Paystation\\mdb\\PayStationDb.PSE";

            if (File.Exists(moblphnSysParams))
            {
                File.Delete(moblphnSysParams);
            }

            var localAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            var roamingAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);


            var path1 = localAppData + "\\VirtualStore\\Program Files (x86)\\MileVio Ltd";
            var path2 = localAppData + "\\VirtualStore\\Program Files\\MileVio Ltd";

            if (Directory.Exists(path1))
                Directory.Delete(path1, true);
            else
                if (Directory.Exists(path2))
                    Directory.Delete(path2, true);

            var vPath1 = localAppData + "\\VirtualStore\\Program Files (x86)\\MileVio Ltd";
            var vPath2 = localAppData + "\\VirtualStore\\Program Files\\MileVio Ltd";
            if (Directory.Exists(vPath1))
                Directory.Delete(vPath1, true);
            else
                if (Directory.Exists(vPath2))
                    Directory.Delete(vPath2, true);

            var pathLocal = localAppData + "\\MileVio";
            if (Directory.Exists(pathLocal))
                Directory.Delete(pathLocal, true);

            var pathLocal2 = localAppData + "\\Paystation";
            if (Directory.Exists(pathLocal2))
                Directory.Delete(pathLocal2, true);

            var pathRoaming = roamingAppData + "\\Paystation";
            if (Directory.Exists(pathRoaming))
                Directory.Delete(pathRoaming, true);
        }

        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent never ran, so the check avoids a null
            // dereference.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose later releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
