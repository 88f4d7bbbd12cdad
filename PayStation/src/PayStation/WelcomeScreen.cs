using System;
using System.Windows.Forms;
using MileVio.Global_Class;
using PayStation.Global_Class;

namespace PayStation
{
    /// <summary>
    /// First-start screen. The caller (frmPayStation.getDbData) then opens the sample data file.
    /// Start returns Yes when the screen is not to be shown again (PNsharedsecret "TRUE") and No
    /// when it is to be shown at the next start (PNsharedsecret "FALSE"). Exit returns Cancel, and
    /// with nothing set up the program closes.
    /// </summary>
    public partial class WelcomeScreen : Form
    {
        public WelcomeScreen()
        {
            InitializeComponent();
        }

        private void WelcomeScreen_Load(object sender, EventArgs e)
        {
            lblVersion.Text = "Version " + PayStationCls.PayStationVersion;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            if (chkDontShow.Checked)
            {
                this.DialogResult = DialogResult.Yes;
            }
            else
            {
                this.DialogResult = DialogResult.No;
            }
        }
    }
}
