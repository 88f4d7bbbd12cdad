/*
 * Fills a read-only support dialog when it loads. The text is a processor line taken from the
 * first Setup record, when one exists, followed by fixed contact text. The link hands off to
 * PayStationCls.OpenMileVioURL. Any load error is shown in a message box and also written to the
 * log through SysLog.LogWriter.
 */
using System;
using System.Windows.Forms;
using MileVio.Global_Class;
using PayStation.Global_Class;

namespace PayStation
{
    /// <summary>
    /// Help - CPS Support: the payment details from Setup that support asks for.
    /// </summary>
    public partial class GetCPSDetails : Form
    {
        public GetCPSDetails()
        {
            InitializeComponent();
        }

        private void GetCPSDetails_Load(object sender, EventArgs e)
        {
            try
            {
                string strDetails = "";
                // Each link of the chain is tested before index 0 is read. If dbobj or setobj is
                // null, or setobj is empty, the processor line is left out and only the contact
                // text shows.
                if (PayStationMainDbCls.dbobj != null && PayStationMainDbCls.dbobj.setobj != null && PayStationMainDbCls.dbobj.setobj.Count > 0)
                {
                    // Only the first setobj entry is read, and its batchFormat is shown as the
                    // processor, followed by a blank line.
                    strDetails = "Payment processor: " + PayStationMainDbCls.dbobj.setobj[0].batchFormat + Environment.NewLine + Environment.NewLine;
                }
                txtDetails.Text = strDetails
                    + "For questions about your CPS merchant account or its payments, please contact CPS merchant support." + Environment.NewLine + Environment.NewLine
                    + "For help with PayStation Pro, please contact PayStation at 1-800-555-0100 or email support@vendor-site.example.";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("GetCPSDetails - GetCPSDetails_Load() - " + ex.Message);
            }
        }

        private void lnkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PayStationCls.OpenMileVioURL();
        }
    }
}
