using System;
using System.Windows.Forms;

namespace PayStation
{
    /// <summary>
    /// Shows the upload report. The caller (frmReview.PrintResult) fills txtReport and
    /// lblResultText and handles btnReport (save), btnPrint and btnCancel itself.
    /// </summary>
    public partial class frmTranscationResult : Form
    {
        public frmTranscationResult()
        {
            InitializeComponent();
        }
    }
}
