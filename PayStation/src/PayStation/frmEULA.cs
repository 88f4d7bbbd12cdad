/*
 * Fills a read-only help dialog, when the form loads, with the program's name, its version and its
 * licence status, both read from PayStationCls, plus fixed contact text. The link label hands off
 * to PayStationCls.OpenMileVioURL.
 */
using System;
using System.Windows.Forms;
using MileVio.Global_Class;
using PayStation.Global_Class;

namespace PayStation
{
    /// <summary>
    /// Help - License: the program's name, version and licence state.
    /// </summary>
    public partial class frmEULA : Form
    {
        public frmEULA()
        {
            InitializeComponent();
        }

        private void frmEULA_Load(object sender, EventArgs e)
        {
            try
            {
                txtDetails.Text = "PayStation Pro" + Environment.NewLine + "Version " + PayStationCls.PayStationVersion + Environment.NewLine + Environment.NewLine
                    + "License: " + PayStationCls.SoftwareStatus + Environment.NewLine + Environment.NewLine
                    + "For a copy of the license agreement, please contact PayStation at 1-800-555-0100 or email support@vendor-site.example.";
            }
            catch (Exception ex)
            {
                // If the load fails, the text box stays empty but the dialog still opens. The
                // error is shown to the user and logged with a form-and-method prefix.
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmEULA - frmEULA_Load() - " + ex.Message);
            }
        }

        private void lnkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PayStationCls.OpenMileVioURL();
        }
    }
}
