using System;
using System.Windows.Forms;

namespace PayStation
{
    /// <summary>
    /// Asks what to do with a restored record whose bidder number already exists. The caller
    /// (frmPayStation.fileopenPayStationDb) reads the answer from the dialog result:
    /// Yes adds this record and every later duplicate without asking again, OK adds this record,
    /// Ignore skips it, Cancel stops adding duplicates (only new bidder numbers are added).
    /// </summary>
    public partial class UIMessage : Form
    {
        public UIMessage(string strMessage)
        {
            InitializeComponent();
            lblMessage.Text = strMessage;
        }
    }
}
