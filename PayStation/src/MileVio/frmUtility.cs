using System;
using System.Windows.Forms;

namespace MileVio
{
    /// <summary>
    /// Declared by frmPayStation (frmutil); the Authorise job itself runs in frmPayStation.
    /// </summary>
    public partial class frmUtility : Form
    {
        public frmUtility()
        {
            InitializeComponent();
        }
    }
}
