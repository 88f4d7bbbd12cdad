/*
 * Builds the live-upload confirmation text when the form loads. The payment processor's name comes
 * from the first Setup record's batchFormat field and is placed in the message. An error while
 * building it is shown and written to the log.
 */
using System;
using System.Windows.Forms;
using MileVio.Global_Class;
using PayStation.Global_Class;

namespace PayStation
{
    /// <summary>
    /// Confirms a live upload. Yes goes on to the upload, No makes the caller open Setup, Cancel
    /// returns to the home screen.
    /// </summary>
    public partial class frmAuthorizeMessage : Form
    {
        public frmAuthorizeMessage()
        {
            InitializeComponent();
        }

        private void frmAuthorizeMessage_Load(object sender, EventArgs e)
        {
            try
            {
                string strProcessor = "";
                // If Setup has no record loaded, the processor name stays empty and the message
                // appears with empty parentheses rather than failing on setobj[0].
                if (PayStationMainDbCls.dbobj != null && PayStationMainDbCls.dbobj.setobj != null && PayStationMainDbCls.dbobj.setobj.Count > 0)
                {
                    strProcessor = Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].batchFormat);
                }
                lblMessage.Text = "PayStation is in LIVE mode and will send the stored transactions to your payment processor (" + strProcessor + ") with the details entered in Setup. Continue, or review the Setup first?";
            }
            catch (Exception ex)
            {
                // If this fails, the label keeps its designer text and the dialog still opens.
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmAuthorizeMessage - frmAuthorizeMessage_Load() - " + ex.Message);
            }
        }
    }
}
