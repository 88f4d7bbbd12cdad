using System;
using System.Windows.Forms;
using MileVio.Global_Class;

namespace MileVio
{
    /// <summary>
    /// Declared by frmPayStation (frmLicenseInfo): shows the licence state that
    /// RegistrySettings.SetSoftwareStatus found ("demo", "full" or "lock").
    /// </summary>
    public partial class frmLicenseInfo : Form
    {
        public frmLicenseInfo()
        {
            InitializeComponent();
        }

        private void frmLicenseInfo_Load(object sender, EventArgs e)
        {
            lblMessage.Text = "PayStation Pro" + Environment.NewLine + "Version " + PayStationCls.PayStationVersion + Environment.NewLine + "License: " + PayStationCls.SoftwareStatus;
        }
    }
}
