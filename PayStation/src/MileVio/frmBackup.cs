using System;
using System.Windows.Forms;

namespace MileVio
{
    /// <summary>
    /// Declared by frmPayStation (frmbak); the Backup job itself is PayStationCls.filecopy().
    /// </summary>
    public partial class frmBackup : Form
    {
        public frmBackup()
        {
            InitializeComponent();
        }
    }
}
