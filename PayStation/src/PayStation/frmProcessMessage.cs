using System;
using System.Windows.Forms;

namespace PayStation
{
    /// <summary>
    /// Shown by Authorise when bidder numbers are duplicated. Yes authorizes anyway; No makes the
    /// caller open frmResolveDuplicates.
    /// </summary>
    public partial class frmProcessMessage : Form
    {
        public frmProcessMessage()
        {
            InitializeComponent();
        }
    }
}
