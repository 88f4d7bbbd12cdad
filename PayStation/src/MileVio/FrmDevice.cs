/*
 * Lets the user view and change the vendor ID and product code kept in the shared
 * PayStationMainDbCls.dbobj store. On load the two text boxes are filled from the first device
 * entry, or from PayStationCls defaults when there is none. Apply, or Enter in the product code
 * box, checks that both fields are non-blank, replaces the device list with a single entry, writes
 * the whole store back encrypted to PayStationCls.psdbPath and restarts the application. Cancel
 * first requires PayStationCls.checkDbFilePath to succeed, then raises CloseWindow with "0" and
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography;
using PayStation.Global_Class;
using ADODB;
using System.Security.Cryptography.X509Certificates;
using MileVio.Global_Class;

namespace MileVio
{
    public partial class frmDevice : Form
    {
        /// <summary>
        /// Subscribers get a string argument; in this form CloseWindow is raised only with "0", and
        /// whether it has any subscriber also decides if saveData restarts the application.
        /// </summary>
        public delegate void onWindowClose(string toggle);
        public event onWindowClose CloseWindow, CompNameUpdate;
        public int intPerErr = 0;
        DESCryptoServiceProvider key = new DESCryptoServiceProvider();
        PayStationDbCls dbobj = new PayStationDbCls();

        public frmDevice()
        {
            InitializeComponent();
        }

        private void btnregCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // When the path check fails the form stays open and no event is raised.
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
                // Any exception is shown and logged, and the form stays open.
                MessageBox.Show(ex.Message.ToString());
                SysLog.LogWriter("frmDevice - btnregCancel_Click() - " + ex.Message);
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
        /// Fields are checked in order, so at most one message appears; Trim makes whitespace-only
        /// input count as empty, and focus moves to the first failing box.
        /// </summary>
        private bool regValidate()
        {
            if (txtVendorID.Text.Trim() == "")
            {
                MessageBox.Show("Please enter Vendor ID", "PayStation Pro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtVendorID.Focus();
                return false;
            }
            else if (txtProductCode.Text.Trim() == "")
            {
                MessageBox.Show("Please enter Product Code", "PayStation pro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtProductCode.Focus();
                return false;
            }
            return true;
        }

        private void saveData()
        {
            try
            {
                PayStationDeviceCls devobj = new PayStationDeviceCls();
                devobj.vendorID=txtVendorID.Text.Trim();
                devobj.productId=txtProductCode.Text.Trim();
                // The list is rebuilt instead of edited, so after a save it always holds exactly
                // one device entry and any earlier entries are dropped; this throws if dbobj is
                // null, which the catch below reports.
                PayStationMainDbCls.dbobj.Deviceobj = new List<PayStationDeviceCls>();
                PayStationMainDbCls.dbobj.Deviceobj.Add(devobj);
                // The whole shared store is serialized, not only the device entry, so every other
                // setting held in dbobj is written back at the same time.
                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj,"AZPaySta");              
                // Without a CloseWindow subscriber the values are still saved, but there is no
                // message and no restart, and the form stays open.
                if (this.CloseWindow != null)
                {
                    MessageBox.Show("Device settings saved successfully, Paystation pro will be restarted now");
                    Application.Restart();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                SysLog.LogWriter("frmDevice - saveData() - " + ex.Message);
            }
        }

        private void loadData()
        {
            try
            {
                // When dbobj is null nothing is assigned and both boxes keep their designer text.
                if (PayStationMainDbCls.dbobj != null)
                {
                    if (PayStationMainDbCls.dbobj.Deviceobj != null)
                    {
                        // Only the first device entry is shown; Convert.ToString turns a null
                        // field into an empty string.
                        if (PayStationMainDbCls.dbobj.Deviceobj.Count > 0)
                        {
                            txtVendorID.Text = Convert.ToString(PayStationMainDbCls.dbobj.Deviceobj[0].vendorID);
                            txtProductCode.Text = Convert.ToString(PayStationMainDbCls.dbobj.Deviceobj[0].productId);
                        }
                        else
                        {
                            txtVendorID.Text = Convert.ToString(PayStationCls.DefaultVendorId);
                            txtProductCode.Text = Convert.ToString(PayStationCls.DefaultProductId);
                        }
                    }
                    else
                    {
                        txtVendorID.Text = Convert.ToString(PayStationCls.DefaultVendorId);
                        txtProductCode.Text = Convert.ToString(PayStationCls.DefaultProductId);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                SysLog.LogWriter("frmDevice - loadData() - " + ex.Message);
            }
        }

        private void frmRegister_Load(object sender, EventArgs e)
        {
            loadData();
        }

        private void txtPhoneNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is carriage return, so Enter acts as Apply; the handler ignores its
            // arguments, so passing null is harmless.
            if (e.KeyChar == 13)
            {
                btnRegApply_Click(this, null);
            }
        }
    }
}
