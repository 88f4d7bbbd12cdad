/*
 * Builds a read-only support dialog's text when it loads. If the shared database object holds at
 * least one settings row, the merchant account, store ID and live or test mode come first. Fixed
 * contact text follows in every case. The link label hands off to PayStationCls.OpenMileVioURL,
 * and nothing is written back to shared state.
 */
using System;
using System.Windows.Forms;
using MileVio.Global_Class;
using PayStation.Global_Class;

namespace PayStation
{
    /// <summary>
    /// Help - Optimal Payments Support: the Optimal details from Setup that support asks for.
    /// </summary>
    public partial class frmOptimalSupport : Form
    {
        public frmOptimalSupport()
        {
            InitializeComponent();
        }

        private void frmOptimalSupport_Load(object sender, EventArgs e)
        {
            try
            {
                string strDetails = "";
                // Each step of the chain is checked, so an unloaded database object or an empty
                // settings list gives only the contact text instead of a null reference exception.
                // Only the first settings row is ever read.
                if (PayStationMainDbCls.dbobj != null && PayStationMainDbCls.dbobj.setobj != null && PayStationMainDbCls.dbobj.setobj.Count > 0)
                {
                    // The mode comes from the IsLiveMode application setting, not from the
                    // database row, so the two can be changed separately.
                    strDetails = "Merchant Account Number: " + PayStationMainDbCls.dbobj.setobj[0].MerchantAcct + Environment.NewLine
                        + "Merchant Store ID: " + PayStationMainDbCls.dbobj.setobj[0].StoreID + Environment.NewLine
                        + "Mode: " + (PayStation.Properties.Settings.Default.IsLiveMode ? "Live" : "Test") + Environment.NewLine + Environment.NewLine;
                }
                txtDetails.Text = strDetails
                    + "For questions about your Optimal Payments merchant account or its payments, please contact Optimal Payments merchant support." + Environment.NewLine + Environment.NewLine
                    + "For help with PayStation Pro, please contact PayStation at 1-800-555-0100 or email support@vendor-site.example.";
            }
            catch (Exception ex)
            {
                // Failures are shown and also logged with the form and method names so the log
                // line points back here.
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmOptimalSupport - frmOptimalSupport_Load() - " + ex.Message);
            }
        }

        private void lnkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PayStationCls.OpenMileVioURL();
        }
    }
}
