using System;
using System.Windows.Forms;
using PayStation.Global_Class;

namespace PayStation
{
    /// <summary>
    /// Tells that a restore left duplicate bidder numbers and offers to resolve them now in
    /// frmResolveDuplicates.
    /// </summary>
    public partial class frmBidderDuplicates : Form
    {
        public frmBidderDuplicates(string strMessage)
        {
            InitializeComponent();
            lblMessage.Text = strMessage;
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            try
            {
                frmResolveDuplicates frmrd = new frmResolveDuplicates();
                frmrd.ShowDialog();
                this.DialogResult = DialogResult.Yes;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmBidderDuplicates - btnYes_Click() - " + ex.Message);
            }
        }
    }
}
