/*
 * Collects an activation key, serial number and password, and on a valid combination updates the
 * licence state and rewrites the stored registration record. Load shows the current status. The
 * Activate button, or Enter in the password box, runs ActivateValidate for empty fields, then
 * ApplyRegistrySettings, whose string result picks one of three outcomes. On success
 * SetupRegistrationvalues replaces the shared registration list in PayStationMainDbCls.dbobj and
 * saves the whole database object. Both a successful activation and Cancel raise SetCloseWindow
 * with "0" before closing, so the owner can react.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PayStation.Global_Class;
using MileVio.Global_Class;

namespace MileVio
{
    /// <summary>
    /// Activates the full version: the key, serial number and password go to
    /// RegistrySettings.ApplyRegistrySettings, which checks them and stores them. Only a triple that
    /// passes that check changes the licence state; the company name becomes the key (OrgName).
    /// </summary>
    public partial class frmActivatePayStation : Form
    {
        /// <summary>
        /// Raised with "0" when the form closes through a successful activation or Cancel;
        /// subscribers are optional, so each raise checks for null first.
        /// </summary>
        public delegate void onWindowClose(string toggle);
        public event onWindowClose SetCloseWindow;

        public frmActivatePayStation()
        {
            InitializeComponent();
        }

        private void frmActivatePayStation_Load(object sender, EventArgs e)
        {
            // Shows the status as it stands before any activation; the same text is rebuilt after
            // a successful one.
            lblStatus.Text = "Current license: " + PayStationCls.SoftwareStatus;
            txtKey.Focus();
        }

        /// <summary>
        /// Checks the three boxes in screen order and stops at the first one that is empty after
        /// trimming, so whitespace-only input counts as empty and focus lands on the field to
        /// correct.
        /// </summary>
        private bool ActivateValidate()
        {
            if (txtKey.Text.Trim() == "")
            {
                MessageBox.Show("Please enter Activation Key", "PayStation Pro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtKey.Focus();
                return false;
            }
            else if (txtSerial.Text.Trim() == "")
            {
                MessageBox.Show("Please enter Serial Number", "PayStation Pro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtSerial.Focus();
                return false;
            }
            else if (txtPassword.Text.Trim() == "")
            {
                MessageBox.Show("Please enter Password", "PayStation Pro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtPassword.Focus();
                return false;
            }
            return true;
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ActivateValidate())
                {
                    return;
                }
                // The same trimmed values that passed validation are sent; only the exact strings
                // "valid" and "corrupt" are told apart, and any other result is treated as a wrong
                // combination.
                string strResult = RegistrySettings.ApplyRegistrySettings(txtKey.Text.Trim(), txtSerial.Text.Trim(), txtPassword.Text.Trim());
                if (strResult == "valid")
                {
                    // The status is reset before the label is refreshed below, so the label shows
                    // the licence state after activation.
                    RegistrySettings.SetSoftwareStatus();
                    string strPhone = "";
                    // The phone number of the first existing registration record is carried over,
                    // because SetupRegistrationvalues replaces the whole list; with no record the
                    // phone number becomes empty.
                    if (PayStationMainDbCls.dbobj.regobj != null && PayStationMainDbCls.dbobj.regobj.Count > 0)
                    {
                        strPhone = Convert.ToString(PayStationMainDbCls.dbobj.regobj[0].phoneNumber);
                    }
                    SetupRegistrationvalues(PayStationCls.OrgName, strPhone);
                    lblStatus.Text = "Current license: " + PayStationCls.SoftwareStatus;
                    MessageBox.Show("PayStation Pro has been activated successfully", "PayStation Pro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (this.SetCloseWindow != null)
                    {
                        SetCloseWindow("0");
                    }
                    this.Close();
                }
                else if (strResult == "corrupt")
                {
                    MessageBox.Show("The license information of PayStation Pro is missing or corrupted. Please contact PayStation at 1-800-555-0100 for help.", "PayStation Pro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    MessageBox.Show("Invalid Activation Key, Serial Number or Password, please try again", "PayStation Pro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // The entered values stay in place, so the user can correct them and try
                    // again.
                    txtSerial.Focus();
                }
            }
            catch (Exception ex)
            {
                // Errors from the check or from storage are shown and logged, and the form stays
                // open.
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmActivatePayStation - btnActivate_Click() - " + ex.Message);
            }
        }

        private void SetupRegistrationvalues(string strCmpName, string strPhoneNumber)
        {
            try
            {
                // The list is replaced by a single record with id 1, so any earlier records are
                // dropped, and the whole database object, not only this record, is written back to
                // psdbPath.
                PayStationRegistrationCls objReg = new PayStationRegistrationCls();
                objReg.registrationId = 1;
                objReg.companyName = strCmpName.Trim();
                objReg.phoneNumber = strPhoneNumber.Trim();
                PayStationMainDbCls.dbobj.regobj = new List<PayStationRegistrationCls>();
                PayStationMainDbCls.dbobj.regobj.Add(objReg);
                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
            }
            catch (Exception ex)
            {
                // An error here is shown and logged but not passed back, so btnActivate_Click
                // still goes on to its success message.
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmActivatePayStation - SetupRegistrationvalues() - " + ex.Message);
            }
        }

        /// <summary>
        /// Also reached by Esc, since this is the form's CancelButton; the event is raised before
        /// Close.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.SetCloseWindow != null)
            {
                SetCloseWindow("0");
            }
            this.Close();
        }

        /// <summary>
        /// Enter (character 13) in the password box runs the same path as the Activate button; that
        /// handler never reads its arguments, so null is passed.
        /// </summary>
        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                btnActivate_Click(this, null);
            }
        }
    }
}
