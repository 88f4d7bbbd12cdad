using System;
using System.Windows.Forms;
using PayStation.Global_Class;

namespace PayStation
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. The licence state comes from the registry
        /// (first start: the key is made with empty values, which is the demo state), then the
        /// main window opens.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            RegistrySettings.SetIntialKeys("", "", "");
            RegistrySettings.SetSoftwareStatus();
            Application.Run(new MileVio.frmPayStation());
        }
    }
}
