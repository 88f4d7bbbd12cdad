/*
 * Fills a read-only help dialog, when the form loads, with the merchant ID and user name from the
 * first settings record, followed by fixed support contact text.
 */
using System;
using System.Windows.Forms;
using MileVio.Global_Class;
using PayStation.Global_Class;

namespace PayStation
{
    /// <summary>
    /// Help - Beanstream Support: the Beanstream details from Setup that support asks for.
    /// </summary>
    public partial class frmGetBeanstreamDetails : Form
    {
        public frmGetBeanstreamDetails()
        {
            InitializeComponent();
        }

        private void frmGetBeanstreamDetails_Load(object sender, EventArgs e)
        {
            try
            {
                string strDetails = "";
                // Each link of the chain is checked before setobj[0] is indexed. A missing
                // database object, a missing settings list or an empty list just leaves out the
                // two account lines instead of throwing, and the contact text is still shown.
                if (PayStationMainDbCls.dbobj != null && PayStationMainDbCls.dbobj.setobj != null && PayStationMainDbCls.dbobj.setobj.Count > 0)
                {
                    strDetails = "Merchant ID: " + PayStationMainDbCls.dbobj.setobj[0].BSmerchantID + Environment.NewLine
                        + "User name: " + PayStationMainDbCls.dbobj.setobj[0].BSusername + Environment.NewLine + Environment.NewLine;
                }
                txtDetails.Text = strDetails
                    + "For questions about your Beanstream merchant account or its payments, please contact Beanstream merchant support." + Environment.NewLine + Environment.NewLine
                    + "For help with PayStation Pro, please contact PayStation at 1-800-555-0100 or email support@vendor-site.example.";
            }
            catch (Exception ex)
            {
                // Errors are shown and logged with a form-and-method prefix rather than rethrown,
                // so the dialog still opens.
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmGetBeanstreamDetails - frmGetBeanstreamDetails_Load() - " + ex.Message);
            }
        }

        private void lnkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PayStationCls.OpenMileVioURL();
        }
    }
}
