/*
 * Shows a fixed dialog about the program: the Load handler fills the read-only details box with
 * the name, the version from PayStationCls and a support line, and the link label hands off to
 * PayStationCls to open the web site.
 */
using System;
using System.Windows.Forms;
using MileVio.Global_Class;
using PayStation.Global_Class;

namespace MileVio
{
    /// <summary>
    /// Help - About: the program's name and version.
    /// </summary>
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            try
            {
                txtDetails.Text = "PayStation Pro" + Environment.NewLine + "Version " + PayStationCls.PayStationVersion + Environment.NewLine + Environment.NewLine
                    + "For help, please contact PayStation at 1-800-555-0100 or email support@vendor-site.example.";
            }
            catch (Exception ex)
            {
                // If building the text fails, the message is shown to the user and logged, and the
                // box stays empty while the form stays open.
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmAbout - frmAbout_Load() - " + ex.Message);
            }
        }

        private void lnkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PayStationCls.OpenMileVioURL();
        }
    }
}
