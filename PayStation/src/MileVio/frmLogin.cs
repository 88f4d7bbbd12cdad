/*
 * Checks a typed password against the first settings record and raises menulogin(true) on a match.
 * The window closes only on a match or on Cancel. Load shows the saved hint when one exists, and
 * Enter in the password box runs the same check as the Login button.
 */
using System;
using System.Windows.Forms;
using MileVio.Global_Class;
using PayStation.Global_Class;

namespace MileVio
{
    /// <summary>
    /// Admin login: the password typed must be the one saved in Setup (setobj[0].password). On a
    /// match menulogin(true) tells the main window to unlock the admin functions.
    /// </summary>
    public partial class frmLogin : Form
    {
        /// <summary>
        /// Subscribers only ever receive true, because a wrong password never raises the event.
        /// </summary>
        public delegate void onlogin(bool mnushow);
        public event onlogin menulogin;

        public frmLogin()
        {
            InitializeComponent();
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            try
            {
                // Each level is checked because the data may not be loaded yet or may hold no
                // settings record. In either case no hint is shown and the label stays blank.
                if (PayStationMainDbCls.dbobj != null && PayStationMainDbCls.dbobj.setobj != null && PayStationMainDbCls.dbobj.setobj.Count > 0)
                {
                    if (Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].passwordHint) != "")
                    {
                        lblHint.Text = "Hint : " + PayStationMainDbCls.dbobj.setobj[0].passwordHint;
                    }
                }
                txtPassword.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmLogin - frmLogin_Load() - " + ex.Message);
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtPassword.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter password", "PayStation Pro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    txtPassword.Focus();
                    return;
                }
                // Only the typed text is trimmed and the comparison is exact, so case matters. If
                // no settings record exists, the index throws and the catch shows the message.
                if (txtPassword.Text.Trim() == Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].password))
                {
                    if (this.menulogin != null)
                    {
                        menulogin(true);
                    }
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Invalid password, please try again", "PayStation Pro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    txtPassword.Text = "";
                    txtPassword.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmLogin - btnLogin_Click() - " + ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return sent by Enter. Null event args are passed
            // because btnLogin_Click never reads them.
            if (e.KeyChar == 13)
            {
                btnLogin_Click(this, null);
            }
        }
    }
}
