/*
 * Shows the saved company name and phone number, lets the user change them, and writes the whole
 * in-memory database back to its file. Apply validates both boxes, replaces the registration list
 * with one record, and saves the file. It then calls ShadowDatabackup and raises CompNameUpdate
 * and CloseWindow before closing. Cancel closes the form only when PayStationCls.checkDbFilePath
 * returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PayStation.Global_Class;
using MileVio.Global_Class;

namespace MileVio
{
    /// <summary>
    /// Edits the registration record regobj[0] (company name and phone number) and saves the data
    /// file. CompNameUpdate hands the new company name to the main window.
    /// </summary>
    public partial class frmRegister : Form
    {
        public delegate void onWindowClose(string toggle);
        /// <summary>
        /// Both events share one delegate. CloseWindow is always raised with "0", and
        /// CompNameUpdate with the trimmed company name.
        /// </summary>
        public event onWindowClose CloseWindow, CompNameUpdate;

        public frmRegister()
        {
            InitializeComponent();
        }

        private void btnregCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // When this returns false, the form stays open and CloseWindow is not raised.
                bool blnresult = PayStationCls.checkDbFilePath();
                if (!blnresult)
                {
                    return;
                }

                if (this.CloseWindow != null)
                {
                    CloseWindow("0");
                }
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                SysLog.LogWriter("frmRegister - btnregCancel_Click() - " + ex.Message);
            }
        }

        private void btnRegApply_Click(object sender, EventArgs e)
        {
            if (regValidate())
            {
                saveData();
            }
        }

        /// <summary>
        /// Checks the boxes in order and stops at the first empty one, giving it focus. Text made
        /// only of whitespace counts as empty.
        /// </summary>
        private bool regValidate()
        {
            if (txtCompanyName.Text.Trim() == "")
            {
                MessageBox.Show("Please enter Company Name", "PayStation Pro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtCompanyName.Focus();
                return false;
            }
            else if (txtPhoneNumber.Text.Trim() == "")
            {
                MessageBox.Show("Please enter Phone Number", "PayStation Pro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtPhoneNumber.Focus();
                return false;
            }
            return true;
        }

        private void saveData()
        {
            try
            {
                PayStationRegistrationCls regobj = new PayStationRegistrationCls();
                // The id is fixed at 1, and the list is rebuilt holding only this record, so any
                // earlier registration entries are dropped rather than edited.
                regobj.registrationId = 1;
                regobj.companyName = txtCompanyName.Text.Trim();
                regobj.phoneNumber = txtPhoneNumber.Text.Trim();
                PayStationMainDbCls.dbobj.regobj = new List<PayStationRegistrationCls>();
                PayStationMainDbCls.dbobj.regobj.Add(regobj);
                // Serializes the whole dbobj, not only the registration, so every other in-memory
                // change is written too. ShadowDatabackup is called only after this write returns
                // without throwing.
                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                PayStationCls.ShadowDatabackup();
                MessageBox.Show("Registration details saved successfully", "PayStation Pro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Raised only after the save succeeds, so the main window never receives a name
                // that was not written. An exception above skips both events and leaves the form
                // open.
                if (this.CompNameUpdate != null)
                {
                    CompNameUpdate(regobj.companyName);
                }
                if (this.CloseWindow != null)
                {
                    CloseWindow("0");
                }
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                SysLog.LogWriter("frmRegister - saveData() - " + ex.Message);
            }
        }

        private void loadData()
        {
            try
            {
                // The nested checks leave both boxes empty when no data is loaded or no
                // registration exists yet.
                if (PayStationMainDbCls.dbobj != null)
                {
                    if (PayStationMainDbCls.dbobj.regobj != null)
                    {
                        if (PayStationMainDbCls.dbobj.regobj.Count > 0)
                        {
                            txtCompanyName.Text = Convert.ToString(PayStationMainDbCls.dbobj.regobj[0].companyName);
                            txtPhoneNumber.Text = Convert.ToString(PayStationMainDbCls.dbobj.regobj[0].phoneNumber);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                SysLog.LogWriter("frmRegister - loadData() - " + ex.Message);
            }
        }

        private void frmRegister_Load(object sender, EventArgs e)
        {
            loadData();
        }

        private void txtPhoneNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the phone box acts like Apply, so validation runs before anything is saved.
            if (e.KeyChar == 13)
            {
                btnRegApply_Click(this, null);
            }
        }
    }
}
