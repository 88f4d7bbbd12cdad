using System;
using System.Windows.Forms;

namespace PayStation
{
    /// <summary>
    /// Asked after the ExpressPay sync when some bidders were not found in LantaLor.
    /// Yes adds them to LantaLor and builds the report, OK only adds them, No only builds the
    /// report, Cancel does neither (frmReview.GetExpresspay).
    /// </summary>
    public partial class frmExpressPayMsg : Form
    {
        public frmExpressPayMsg()
        {
            InitializeComponent();
        }
    }
}
