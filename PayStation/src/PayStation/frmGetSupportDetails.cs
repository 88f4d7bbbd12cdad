/*
 * Fills a fixed-size, read-only support dialog when it loads with the version taken from
 * PayStationCls.PayStationVersion and fixed contact text. The link click goes to
 * PayStationCls.OpenMileVioURL, and the form only reads shared static state.
 */
using System;
using System.Windows.Forms;
using MileVio.Global_Class;
using PayStation.Global_Class;

namespace PayStation
{
    /// <summary>
    /// Help - Get Support: how to reach PayStation support, with the version to quote.
    /// </summary>
    public partial class frmGetSupportDetails : Form
    {
        public frmGetSupportDetails()
        {
            InitializeComponent();
        }

        private void frmGetSupportDetails_Load(object sender, EventArgs e)
        {
            // Any exception while building the text is shown to the user and also logged with the
            // form and method names, and the text box is left empty.
            try
            {
                txtDetails.Text = "PayStation Pro" + Environment.NewLine + "Version " + PayStationCls.PayStationVersion + Environment.NewLine + Environment.NewLine
                    + "For help, please contact PayStation at 1-800-555-0100 or email support@vendor-site.example.";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmGetSupportDetails - frmGetSupportDetails_Load() - " + ex.Message);
            }
        }

        private void lnkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PayStationCls.OpenMileVioURL();
        }
    }
}
