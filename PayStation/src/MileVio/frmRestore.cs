using System;
using System.Windows.Forms;

namespace MileVio
{
    /// <summary>
    /// Declared by frmPayStation (frmrest); the Restore job itself is frmPayStation.fileopenPayStationDb().
    /// </summary>
    public partial class frmRestore : Form
    {
        public frmRestore()
        {
            InitializeComponent();
        }
    }
}
