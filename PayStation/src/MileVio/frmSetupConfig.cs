/*
 * Lets an operator edit the one PayStation setup record in PayStationMainDbCls.dbobj and write it
 * back to the encrypted data file. loadSetUp copies setobj[0] and the phone number from regobj[0]
 * into the controls. When there is no record it runs LoadDefaultSettings instead. The fill methods
 * must fill the combos before loadSetUp, so that stored indexes can be applied. SetupValidate
 * checks the fields; saveSetUp or LoadsaveSetUp then rebuilds the record from the controls,
 * replaces setobj and regobj with one-entry lists, serializes dbobj to dbPath and closes. Live or
 * test mode is kept in the application settings rather than in the data file, and CancelEvent
 * closes without saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using MileVio.Global_Class;

namespace MileVio
{
    public partial class frmSetupConfig : Form
    {
        public delegate void onSetupWindowClose(string toggle);
        /// <summary>
        /// Subscribers receive only a string; in the code shown, CancelEvent is the only place that
        /// raises this event, and it always passes "0".
        /// </summary>
        public event onSetupWindowClose SetCloseWindow;

        public frmSetupConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The data file that save writes: the same file the main window reads and writes
        /// (PayStationCls.psdbPath).
        /// </summary>
        private string dbPath
        {
            // The path is read again on every use, so a change to PayStationCls.psdbPath between
            // load and save changes where the file is written.
            get { return PayStationCls.psdbPath; }
        }

        /// <summary>
        /// The transaction date formats. The setup stores the index of the chosen item (tranDate),
        /// so the order of these items must not change.
        /// </summary>
        private void fillDateFormat()
        {
            // The Count check adds the items only to an empty combo, so calling this method more
            // than once never doubles the list.
            if (cmbDate.Items.Count == 0)
            {
                cmbDate.Items.Add("MM/dd/yyyy");
                cmbDate.Items.Add("dd/MM/yyyy");
                cmbDate.Items.Add("yyyy/MM/dd");
                cmbDate.Items.Add("MMM/dd/yyyy");
            }
        }

        /// <summary>
        /// The batch formats that cmbBatch_SelectedIndexChanged shows a panel for and that the
        /// review screen's batch export writes.
        /// </summary>
        private void fillBatchFormat()
        {
            // Filled only once, like the date list; loadSetUp selects an item by matching the
            // stored batchFormat text against these exact strings.
            if (cmbBatch.Items.Count == 0)
            {
                cmbBatch.Items.Add("BEANSTREAM");
                cmbBatch.Items.Add("PACNET");
                cmbBatch.Items.Add("MONERIS");
                cmbBatch.Items.Add("IATS-CAD");
                cmbBatch.Items.Add("IATS-USD");
                cmbBatch.Items.Add("PAYPAL");
            }
        }

        /// <summary>
        /// The currencies payments are processed in (see the PicCountry tooltip).
        /// </summary>
        private void fillCountry()
        {
            // Only two currencies are offered; the save methods store the chosen item's text in
            // BScountry.
            if (CmdCountry.Items.Count == 0)
            {
                CmdCountry.Items.Add("USD");
                CmdCountry.Items.Add("CAD");
            }
        }

        /// <summary>
        /// Shows today's date in the chosen format as the tooltip of the date combo.
        /// </summary>
        private void switchDateFormat(int index)
        {
            // The index must be a valid item index, or the Items indexer throws. The item text is
            // used as a DateTime format string, so "dd/MM/yyyy" puts the day before the month and
            // "MMM/dd/yyyy" shows the abbreviated month name.
            buttonToolTip.SetToolTip(cmbDate, DateTime.Now.ToString(cmbDate.Items[index].ToString()));
        }

        /// <summary>
        /// Checks the fields before a save: a station name, matching passwords, an address for
        /// each e-mail option that is on, a currency, a tested SQL Server connection in SQL mode,
        /// and in live mode the merchant details of the chosen payment service.
        /// </summary>
        private bool SetupValidate()
        {
            // The checks run in this order and stop at the first failure, which shows a message,
            // moves focus to the control concerned and returns false; this method saves nothing.
            if (txtPayStation.Text.Trim() == "")
            {
                MessageBox.Show("Please enter PayStation name.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtPayStation.Focus();
                return false;
            }
            // Both sides are trimmed before the comparison, so two empty boxes pass and a station
            // may have no password.
            if (txtPassword.Text.Trim() != txtConPassword.Text.Trim())
            {
                MessageBox.Show("Password and confirm password do not match.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtConPassword.Focus();
                return false;
            }
            // The address is checked only while its option is ticked; with the option off, any
            // text in the box is accepted.
            if (chkEmail.Checked && (txtEmail.Text.Trim() == "" || !frmReview.isValidEmail(txtEmail.Text.Trim())))
            {
                MessageBox.Show("Please enter a valid email address.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtEmail.Focus();
                return false;
            }
            if (chkHolderEmail.Checked && (txtreplyTo.Text.Trim() == "" || !frmReview.isValidEmail(txtreplyTo.Text.Trim())))
            {
                MessageBox.Show("Please enter a valid reply to email address.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtreplyTo.Focus();
                return false;
            }
            // A selected currency is required because both save methods call ToString on
            // CmdCountry.SelectedItem, which throws when nothing is selected.
            if (CmdCountry.SelectedIndex < 0)
            {
                MessageBox.Show("Please select the currency.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                CmdCountry.Focus();
                return false;
            }
            // PayStationCls.strtestconn is a shared string flag compared with the exact text
            // "True"; any other value, null included, blocks a save in SQL mode, while Access mode
            // skips this check.
            if (rbsqlcon.Checked && PayStationCls.strtestconn != "True")
            {
                MessageBox.Show("Please test the sql server connection before saving.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                btntestconn.Focus();
                return false;
            }
            // Merchant details are required only in live mode, and only for the service whose
            // radio button is checked; test mode saves with these fields empty.
            if (rdoLive.Checked)
            {
                if (rdoBeanStream.Checked && txt_BS_merchantID.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter Beanstream Merchant ID.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txt_BS_merchantID.Focus();
                    return false;
                }
                if (rdoOptimal.Checked && txt_merchantacctno.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter Optimal merchant account number.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txt_merchantacctno.Focus();
                    return false;
                }
                if (rdoAuthNet.Checked && (txtLoginID.Text.Trim() == "" || txtTranKey.Text.Trim() == ""))
                {
                    MessageBox.Show("Please enter Authorize.Net login ID and transaction key.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtLoginID.Focus();
                    return false;
                }
            }
            // Reaching this point means every check that applies has passed; the merchant fields
            // of the services that are not checked are never examined.
            return true;
        }

        /// <summary>
        /// Closes the setup without saving, the same way the device form cancels: only when the
        /// data file can be reached, telling the main window first.
        /// </summary>
        private void CancelEvent()
        {
            try
            {
                // If checkDbFilePath reports false, the method returns with the form still open
                // and the event not raised.
                bool blnresult = PayStationCls.checkDbFilePath();
                if (!blnresult)
                {
                    return;
                }

                // The event is raised before Close; the null check covers the case where nothing
                // has subscribed.
                if (SetCloseWindow != null)
                {
                    SetCloseWindow("0");
                }
                this.Close();
            }
            catch (Exception er)
            {
                // Any failure is shown to the user and also written to SysLog, prefixed with the
                // form and method name.
                MessageBox.Show(er.Message);
                PayStation.Global_Class.SysLog.LogWriter("frmSetupConfig - CancelEvent() - " + er.Message);
            }
        }

        /// <summary>
        /// Builds the same setup record as saveSetUp, writes it and closes. Unlike saveSetUp, it
        /// has no try block, shows no confirmation, stores no live or test mode in the application
        /// settings, does not update the main window's label and does not reapply batchFormat
        /// afterwards. Exceptions from reading the controls or from EncryptAndSerialize reach the
        /// caller.
        /// </summary>
        private void LoadsaveSetUp()
        {
            MileVio.Global_Class.PayStationSetUpConfigCls setObj = new Global_Class.PayStationSetUpConfigCls();
            // The id is fixed at 1 because the data file holds a single setup record; both save
            // methods replace the whole setobj list with this one.
            setObj.PayStationId = 1;

            setObj.PayStationName = txtPayStation.Text.Trim();
            setObj.receptHdr1 = txtRecptHdr1.Text.Trim();
            setObj.receptHdr2 = txtRecptHdr2.Text.Trim();

            // With no date format chosen, tranDate keeps the new object's starting value;
            // otherwise the combo index is stored, for example 0 for MM/dd/yyyy or 3 for
            // MMM/dd/yyyy.
            if (cmbDate.SelectedIndex >= 0)
                setObj.tranDate = cmbDate.SelectedIndex;

            if (chkOrg.Checked)
                setObj.printOrg = true;
            else
                setObj.printOrg = false;

            if (chkCard.Checked)
                setObj.printCard = true;
            else
                setObj.printCard = false;

            // The two radio buttons pick the connection kind; loadSetUp treats any changeconn
            // other than "MSAccess" as SQL Server.
            if (rbAcces.Checked)
                setObj.changeconn = "MSAccess";
            if (rbsqlcon.Checked)
                setObj.changeconn = "Sql";

            // The SQL Server details are stored untrimmed whichever mode is chosen, so they
            // survive a switch to Access.
            setObj.dbserver = txtServer.Text;
            setObj.dbdatabase = txtSqldb.Text;
            setObj.cusername = txtUsername.Text;
            setObj.cpassword = txtConnpassword.Text;

            // This PayStationCls instance is used here only to build up the card-type string.
            MileVio.Global_Class.PayStationCls cardtype = new Global_Class.PayStationCls();

            // Ticked cards are joined in a fixed order (VI, AM, MC, JCB, EN, DSC, DC) with ", "
            // between them. With chkVisa, chkMc and chkDsc ticked, the string goes "VI", then "VI,
            // MC", then "VI, MC, DSC". loadSetUp splits on the comma and trims, so this format
            // reads back.
            if (chkVisa.Checked)
            {
                cardtype.strCardType = "VI";
            }
            if (chkAm.Checked)
            {
                if (cardtype.strCardType != "")
                {
                    cardtype.strCardType = cardtype.strCardType + ", AM";
                }
                else
                {
                    cardtype.strCardType = "AM";
                }
            }
            if (chkMc.Checked)
            {
                if (cardtype.strCardType != "")
                {
                    cardtype.strCardType = cardtype.strCardType + ", MC";
                }
                else
                {
                    cardtype.strCardType = "MC";
                }
            }
            if (chkJcb.Checked)
            {
                if (cardtype.strCardType != "")
                {
                    cardtype.strCardType = cardtype.strCardType + ", JCB";
                }
                else
                {
                    cardtype.strCardType = "JCB";
                }
            }
            if (chkEn.Checked)
            {
                if (cardtype.strCardType != "")
                {
                    cardtype.strCardType = cardtype.strCardType + ", EN";
                }
                else
                {
                    cardtype.strCardType = "EN";
                }
            }
            if (chkDsc.Checked)
            {
                if (cardtype.strCardType != "")
                {
                    cardtype.strCardType = cardtype.strCardType + ", DSC";
                }
                else
                {
                    cardtype.strCardType = "DSC";
                }
            }
            if (chkDc.Checked)
            {
                if (cardtype.strCardType != "")
                {
                    cardtype.strCardType = cardtype.strCardType + ", DC";
                }
                else
                {
                    cardtype.strCardType = "DC";
                }
            }
            if (cardtype.strCardType != "")
            {
                setObj.cardtype = cardtype.strCardType;
            }


            // The password and hint are stored as typed, minus surrounding spaces; further down,
            // disablePassword is set to false on every save.
            setObj.password = txtPassword.Text.Trim();
            setObj.passwordHint = txtPassHint.Text.Trim();
            // The combo's choice is written here but replaced below by a value taken from the
            // payment-service radio buttons, so the stored batchFormat is BEANSTREAM, AUTHNET or
            // OPTIMAL.
            if (cmbBatch.SelectedIndex >= 0)
                setObj.batchFormat = cmbBatch.SelectedItem.ToString();

            setObj.sdPath = txtSdPath.Text.Trim();
            setObj.acpPath = txtAcpPath.Text.Trim();

            setObj.MstoreID = txt_Moneris_StoreID.Text.Trim();
            setObj.Mapitoken = txt_Moneris_apitoken.Text.Trim();

            setObj.BSmerchantID = txt_BS_merchantID.Text.Trim();
            setObj.BSprofileCode = txt_BS_profilecode.Text.Trim();
            setObj.BSusername = txt_BS_uname.Text.Trim();
            setObj.BSpassword = txt_BS_pwd.Text.Trim();
            setObj.BSemail = txt_BS_email.Text.Trim();

            setObj.BSAddress = txt_BS_Address.Text.Trim();
            setObj.BScity = txt_BS_City.Text.Trim();
            setObj.BSstate = txt_BS_State.Text.Trim();
            setObj.BSZipcode = txt_BS_ZipCode.Text.Trim();
            // The currency code chosen in CmdCountry, USD or CAD, is stored in BScountry.
            setObj.BScountry = CmdCountry.SelectedItem.ToString();
            setObj.BSphone = txtPhone.Text.Trim();

            // Only two flags record the payment service. loadSetUp reads IsBeanStream first, then
            // IsOptimal, and takes a record with both false as rdoAuthNet.
            setObj.IsBeanStream = rdoBeanStream.Checked ? true : false;
            setObj.IsOptimal = rdoOptimal.Checked ? true : false;

            setObj.IsEmailSend = chkEmail.Checked ? true : false;

            // rdoBeanStream takes precedence over rdoAuthNet, and when neither is checked the
            // value is OPTIMAL.
            setObj.batchFormat = rdoBeanStream.Checked ? "BEANSTREAM" : rdoAuthNet.Checked ? "AUTHNET" : "OPTIMAL";
            setObj.sTransactionKey = txtTranKey.Text.Trim();
            setObj.sLoginID = txtLoginID.Text.Trim();
            setObj.strEmail = txtEmail.Text.Trim();
            setObj.strReplyEmail = txtreplyTo.Text.Trim();

            setObj.MerchantAcct = txt_merchantacctno.Text.Trim();
            setObj.StoreID = txtxStoreID.Text.Trim();
            setObj.StorePwd = txtStorePwd.Text.Trim();

            setObj.IsHolderEmail = chkHolderEmail.Checked ? true : false;
            setObj.sSharedPath = txtSharedPath.Text.Trim();

            // Builds the registration list anew with one entry. It keeps only the first old
            // entry's company name, which is empty when the list is empty, and takes the phone
            // number from txtPhone; no other registration fields are carried over. Nothing changes
            // when dbobj or regobj is null.
            string strName = "";
            if (MileVio.Global_Class.PayStationMainDbCls.dbobj != null)
            {
                if (MileVio.Global_Class.PayStationMainDbCls.dbobj.regobj != null)
                {
                    if (MileVio.Global_Class.PayStationMainDbCls.dbobj.regobj.Count > 0)
                    {
                        strName = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.regobj[0].companyName);
                    }
                    MileVio.Global_Class.PayStationRegistrationCls obj = new Global_Class.PayStationRegistrationCls();

                    obj.registrationId = 1;

                    obj.companyName = strName.Trim();
                    obj.phoneNumber = txtPhone.Text.Trim();
                    MileVio.Global_Class.PayStationMainDbCls.dbobj.regobj = new List<PayStationRegistrationCls>();
                    MileVio.Global_Class.PayStationMainDbCls.dbobj.regobj.Add(obj);
                }
            }

            setObj.PNusername = txt_pacnet_uname.Text.Trim();
            setObj.PNpassword = txt_pacnet_pwd.Text.Trim();
            setObj.PNtoken = txt_pacnet_token.Text.Trim();
            setObj.PNsharedsecret = txt_pacnet_secret.Text.Trim();
            setObj.PNwebusername = txt_pacnet_webuname.Text.Trim();
            setObj.PNwebpassword = txt_pacnet_webpwd.Text.Trim();
            setObj.PNprn = txt_pacnet_prn.Text.Trim();
            setObj.IagentCode = txt_agentcode.Text.Trim();
            setObj.IagentPassword = txt_agentpwd.Text.Trim();
            // The PayPal fields, like the SQL Server ones, are saved without trimming.
            setObj.PayPalPartner = txtPayPalPartnerID.Text;
            setObj.PayPalVendorID = txtPayPalVendorID.Text;
            setObj.PayPalUsername = txtPayPalUsername.Text;
            setObj.PayPalPassword = txtPayPalPassword.Text;
            setObj.disablePassword = false;
            setObj.custombatch = chkCustom.Checked;

            // A new one-entry list replaces any earlier setup records, so on this path setobj[0]
            // is the record just built.
            MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj = new List<Global_Class.PayStationSetUpConfigCls>();
            MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj.Add(setObj);

            // The whole dbobj, registration list included, is encrypted and written to dbPath with
            // the fixed key string; the form then closes without raising SetCloseWindow.
            MileVio.Global_Class.PayStationCls.EncryptAndSerialize(dbPath, MileVio.Global_Class.PayStationMainDbCls.dbobj, "AZPaySta");
            this.Close();

        }

        /// <summary>
        /// Builds the same record as LoadsaveSetUp inside a try block. It then writes batchFormat
        /// and the two e-mail flags again on the stored object, saves live or test mode in the
        /// application settings, confirms to the user and updates the main window's station label.
        /// Only a lost network share produces an error message; any other exception ends the save
        /// with no message and the form still open.
        /// </summary>
        private void saveSetUp()
        {
            try
            {
                MileVio.Global_Class.PayStationSetUpConfigCls setObj = new Global_Class.PayStationSetUpConfigCls();
                setObj.PayStationId = 1;

                setObj.PayStationName = txtPayStation.Text.Trim();
                setObj.receptHdr1 = txtRecptHdr1.Text.Trim();
                setObj.receptHdr2 = txtRecptHdr2.Text.Trim();

                if (cmbDate.SelectedIndex >= 0)
                    setObj.tranDate = cmbDate.SelectedIndex;

                if (chkOrg.Checked)
                    setObj.printOrg = true;
                else
                    setObj.printOrg = false;

                if (chkCard.Checked)
                    setObj.printCard = true;
                else
                    setObj.printCard = false;

                if (rbAcces.Checked)
                    setObj.changeconn = "MSAccess";
                if (rbsqlcon.Checked)
                    setObj.changeconn = "Sql";

                setObj.dbserver = txtServer.Text;
                setObj.dbdatabase = txtSqldb.Text;
                setObj.cusername = txtUsername.Text;
                setObj.cpassword = txtConnpassword.Text;


                MileVio.Global_Class.PayStationCls cardtype = new Global_Class.PayStationCls();

                if (chkVisa.Checked)
                {
                    cardtype.strCardType = "VI";
                }
                if (chkAm.Checked)
                {
                    if (cardtype.strCardType != "")
                    {
                        cardtype.strCardType = cardtype.strCardType + ", AM";
                    }
                    else
                    {
                        cardtype.strCardType = "AM";
                    }
                }
                if (chkMc.Checked)
                {
                    if (cardtype.strCardType != "")
                    {
                        cardtype.strCardType = cardtype.strCardType + ", MC";
                    }
                    else
                    {
                        cardtype.strCardType = "MC";
                    }
                }
                if (chkJcb.Checked)
                {
                    if (cardtype.strCardType != "")
                    {
                        cardtype.strCardType = cardtype.strCardType + ", JCB";
                    }
                    else
                    {
                        cardtype.strCardType = "JCB";
                    }
                }
                if (chkEn.Checked)
                {
                    if (cardtype.strCardType != "")
                    {
                        cardtype.strCardType = cardtype.strCardType + ", EN";
                    }
                    else
                    {
                        cardtype.strCardType = "EN";
                    }
                }
                if (chkDsc.Checked)
                {
                    if (cardtype.strCardType != "")
                    {
                        cardtype.strCardType = cardtype.strCardType + ", DSC";
                    }
                    else
                    {
                        cardtype.strCardType = "DSC";
                    }
                }
                if (chkDc.Checked)
                {
                    if (cardtype.strCardType != "")
                    {
                        cardtype.strCardType = cardtype.strCardType + ", DC";
                    }
                    else
                    {
                        cardtype.strCardType = "DC";
                    }
                }
                if (cardtype.strCardType != "")
                {
                    setObj.cardtype = cardtype.strCardType;
                }


                setObj.password = txtPassword.Text.Trim();
                setObj.passwordHint = txtPassHint.Text.Trim();
                if (cmbBatch.SelectedIndex >= 0)
                    setObj.batchFormat = cmbBatch.SelectedItem.ToString();

                setObj.sdPath = txtSdPath.Text.Trim();
                setObj.acpPath = txtAcpPath.Text.Trim();

                setObj.MstoreID = txt_Moneris_StoreID.Text.Trim();
                setObj.Mapitoken = txt_Moneris_apitoken.Text.Trim();

                setObj.BSmerchantID = txt_BS_merchantID.Text.Trim();
                setObj.BSprofileCode = txt_BS_profilecode.Text.Trim();
                setObj.BSusername = txt_BS_uname.Text.Trim();
                setObj.BSpassword = txt_BS_pwd.Text.Trim();
                setObj.BSemail = txt_BS_email.Text.Trim();

                setObj.BSAddress = txt_BS_Address.Text.Trim();
                setObj.BScity = txt_BS_City.Text.Trim();
                setObj.BSstate = txt_BS_State.Text.Trim();
                setObj.BSZipcode = txt_BS_ZipCode.Text.Trim();
                setObj.BScountry = CmdCountry.SelectedItem.ToString();
                setObj.BSphone = txtPhone.Text.Trim();

                setObj.IsBeanStream = rdoBeanStream.Checked ? true : false;
                setObj.IsOptimal = rdoOptimal.Checked ? true : false;

                setObj.IsEmailSend = chkEmail.Checked ? true : false;


                setObj.batchFormat = rdoBeanStream.Checked ? "BEANSTREAM" : rdoAuthNet.Checked ? "AUTHNET" : "OPTIMAL";
                setObj.sTransactionKey = txtTranKey.Text.Trim();
                setObj.sLoginID = txtLoginID.Text.Trim();
                setObj.strEmail = txtEmail.Text.Trim();
                setObj.strReplyEmail = txtreplyTo.Text.Trim();

                setObj.MerchantAcct = txt_merchantacctno.Text.Trim();
                setObj.StoreID = txtxStoreID.Text.Trim();
                setObj.StorePwd = txtStorePwd.Text.Trim();

                setObj.IsHolderEmail = chkHolderEmail.Checked ? true : false;
                setObj.sSharedPath = txtSharedPath.Text.Trim();

                string strName = "";
                if (MileVio.Global_Class.PayStationMainDbCls.dbobj != null)
                {
                    if (MileVio.Global_Class.PayStationMainDbCls.dbobj.regobj != null)
                    {
                        if (MileVio.Global_Class.PayStationMainDbCls.dbobj.regobj.Count > 0)
                        {
                            strName = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.regobj[0].companyName);
                        }
                        MileVio.Global_Class.PayStationRegistrationCls obj = new Global_Class.PayStationRegistrationCls();

                        obj.registrationId = 1;

                        obj.companyName = strName.Trim();
                        obj.phoneNumber = txtPhone.Text.Trim();
                        MileVio.Global_Class.PayStationMainDbCls.dbobj.regobj = new List<PayStationRegistrationCls>();
                        MileVio.Global_Class.PayStationMainDbCls.dbobj.regobj.Add(obj);
                    }
                }

                setObj.PNusername = txt_pacnet_uname.Text.Trim();
                setObj.PNpassword = txt_pacnet_pwd.Text.Trim();
                setObj.PNtoken = txt_pacnet_token.Text.Trim();
                setObj.PNsharedsecret = txt_pacnet_secret.Text.Trim();
                setObj.PNwebusername = txt_pacnet_webuname.Text.Trim();
                setObj.PNwebpassword = txt_pacnet_webpwd.Text.Trim();
                setObj.PNprn = txt_pacnet_prn.Text.Trim();
                setObj.IagentCode = txt_agentcode.Text.Trim();
                setObj.IagentPassword = txt_agentpwd.Text.Trim();
                setObj.PayPalPartner = txtPayPalPartnerID.Text;
                setObj.PayPalVendorID = txtPayPalVendorID.Text;
                setObj.PayPalUsername = txtPayPalUsername.Text;
                setObj.PayPalPassword = txtPayPalPassword.Text;
                setObj.disablePassword = false;
                setObj.custombatch = chkCustom.Checked;

                MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj = new List<Global_Class.PayStationSetUpConfigCls>();
                MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj.Add(setObj);

                // setObj was added to the list by reference, so each pair of assignments writes
                // the same object; with none of the three radio buttons checked, the OPTIMAL value
                // set earlier stays.
                if (rdoAuthNet.Checked)
                {
                    setObj.batchFormat = "AUTHNET";
                    MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].batchFormat = "AUTHNET";
                }
                else if (rdoBeanStream.Checked)
                {
                    setObj.batchFormat = "BEANSTREAM";
                    MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].batchFormat = "BEANSTREAM";
                }
                else if (rdoOptimal.Checked)
                {
                    setObj.batchFormat = "OPTIMAL";
                    MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].batchFormat = "OPTIMAL";
                }

                // These write the object just added again, repeating the values set when setObj
                // was built.
                MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].IsEmailSend = chkEmail.Checked ? true : false;
                MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].IsHolderEmail = chkHolderEmail.Checked ? true : false;

                // The file is written before the settings save and the confirmation, so a later
                // failure in this block still leaves the new record on disk.
                MileVio.Global_Class.PayStationCls.EncryptAndSerialize(dbPath, MileVio.Global_Class.PayStationMainDbCls.dbobj, "AZPaySta");
                
                // Live mode is kept only in the user settings, not in the data file; loadSetUp
                // honours it only when the stored record has a station name.
                PayStation.Properties.Settings.Default.IsLiveMode = rdoLive.Checked;
                PayStation.Properties.Settings.Default.Save();

                MessageBox.Show("PayStation setup has been configured successfully.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);

                try
                {
                    if (MileVio.Global_Class.PayStationMainDbCls.dbobj != null)
                    {
                        if (MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj != null)
                        {
                            if (MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj.Count > 0)
                            {
                                // Application.OpenForms returns null when no open form has that
                                // name, and the empty catch then swallows the resulting exception,
                                // so the label update is skipped when the main window is not open.
                                frmPayStation P1 = (frmPayStation)Application.OpenForms["frmPayStation"];

                                P1.lblPayStation.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].PayStationName);
                            }
                        }
                    }
                }
                catch
                {
                }

                // Close is reached only after the file and the settings have been written;
                // SetCloseWindow is not raised on this path.
                this.Close();
            }
            catch (Exception Ex)
            {
                // The full message text is compared exactly, so any other wording falls through
                // with no message shown.
                if (Ex.Message == "The specified network name is no longer available.")
                    MessageBox.Show("PayStation could not find your network share folder. Please reconnect to sync transaction records or use Backup to save records to a memory key for manual sync using the Restore tool.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Copies setobj[0] and regobj[0] into the controls. A missing dbobj or setobj, or an empty
        /// setobj, runs LoadDefaultSettings instead. fillDateFormat must run first, or the stored
        /// date index cannot be applied.
        /// </summary>
        private void loadSetUp()
        {
            // A fixed default Access database path, used for txtAcpPath only when the record has
            // no acpPath; in SQL mode the box is cleared again further down.
            string sPath = "C:" + "\\" + "Program Files" + " " + "(" + "x86" + ")" + "\\" + "LantaLor MileVio Ltd" + "\\" + "LantaLor MileVio Ltd" + "\\" + "Database" + "\\" + "Sample.mdb";

            if (MileVio.Global_Class.PayStationMainDbCls.dbobj != null)
            {
                if (MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj != null)
                {
                    if (MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj.Count > 0)
                    {
                        txtPayStation.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].PayStationName);

                        txtRecptHdr1.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr1);
                        txtRecptHdr2.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].receptHdr2);

                        try
                        {
                            // A stored index beyond the filled list, or any index before
                            // fillDateFormat has run, makes the setter throw, and the empty catch
                            // leaves the selection unchanged.
                            cmbDate.SelectedIndex = Convert.ToInt32(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].tranDate);
                        }
                        catch
                        {
                        }

                        chkOrg.Checked = Convert.ToBoolean(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].printOrg);
                        chkCard.Checked = Convert.ToBoolean(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].printCard);

                        // The stored password goes into both boxes, so SetupValidate's match check
                        // passes when the user leaves them alone.
                        txtPassword.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].password);
                        txtConPassword.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].password);

                        txtPassHint.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].passwordHint);

                        try
                        {
                            // The stored text is matched against the cmbBatch items, but AUTHNET
                            // and OPTIMAL, which the save methods can store, are not among those
                            // items.
                            cmbBatch.SelectedItem = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].batchFormat);
                        }
                        catch
                        {
                        }

                        // A stored folder that no longer exists falls back to the program's
                        // startup folder, as an empty value does. A null sdPath also reaches
                        // Directory.Exists, which returns false for null, so it falls back too.
                        if (MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].sdPath != "")
                        {
                            if (Directory.Exists(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].sdPath))
                                txtSdPath.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].sdPath);
                            else
                                txtSdPath.Text = Application.StartupPath;
                        }
                        else
                        {
                            string currentPath = Application.StartupPath;
                            txtSdPath.Text = currentPath;
                        }

                        txtAcpPath.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].acpPath) != "" ? Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].acpPath) : sPath;

                        txt_Moneris_StoreID.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].MstoreID);
                        txt_Moneris_apitoken.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].Mapitoken);

                        txt_BS_merchantID.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].BSmerchantID);
                        txt_BS_profilecode.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].BSprofileCode);
                        txt_BS_uname.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].BSusername);
                        txt_BS_pwd.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].BSpassword);
                        txt_BS_email.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].BSemail);

                        txt_BS_Address.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].BSAddress);
                        txt_BS_City.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].BScity);
                        txt_BS_State.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].BSstate);
                        txt_BS_ZipCode.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].BSZipcode);
                        CmdCountry.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].BScountry);

                        txtTranKey.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].sTransactionKey);
                        txtLoginID.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].sLoginID);
                        txtEmail.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].strEmail);
                        txtreplyTo.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].strReplyEmail);

                        txt_merchantacctno.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].MerchantAcct);
                        txtxStoreID.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].StoreID);
                        txtStorePwd.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].StorePwd);

                        txtSharedPath.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].sSharedPath);

                        // Precedence matches the saved flags: IsBeanStream first, then IsOptimal,
                        // and a record with both false selects rdoAuthNet.
                        if (MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].IsBeanStream)
                            rdoBeanStream.Checked = true;
                        else if (MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].IsOptimal)
                            rdoOptimal.Checked = true;
                        else
                            rdoAuthNet.Checked = true;

                        // These boxes are only ever ticked here, never cleared, so a false flag
                        // leaves each box as it was.
                        if (MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].IsEmailSend)
                            chkEmail.Checked = true;

                        if (MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].IsHolderEmail)
                            chkHolderEmail.Checked = true;

                        if (MileVio.Global_Class.PayStationMainDbCls.dbobj != null)
                        {
                            if (MileVio.Global_Class.PayStationMainDbCls.dbobj.regobj != null)
                            {
                                if (MileVio.Global_Class.PayStationMainDbCls.dbobj.regobj.Count > 0)
                                {
                                    // The phone number comes from the registration entry, which
                                    // the save methods rebuild from txtPhone.
                                    txtPhone.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.regobj[0].phoneNumber);
                                }
                            }
                        }

                        // Live mode needs both the user setting and a stored station name; a
                        // record without a name opens in test mode.
                        if (PayStation.Properties.Settings.Default.IsLiveMode && !string.IsNullOrEmpty(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].PayStationName))
                            rdoLive.Checked = true;
                        else
                            rdoTest.Checked = true;

                        txt_pacnet_uname.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].PNusername);
                        txt_pacnet_pwd.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].PNpassword);
                        txt_pacnet_token.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].PNtoken);
                        txt_pacnet_secret.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].PNsharedsecret);
                        txt_pacnet_webuname.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].PNwebusername);
                        txt_pacnet_webpwd.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].PNwebpassword);
                        txt_pacnet_prn.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].PNprn);
                        txt_agentcode.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].IagentCode);
                        txt_agentpwd.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].IagentPassword);

                        txtPayPalPartnerID.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].PayPalPartner);
                        txtPayPalVendorID.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].PayPalVendorID);
                        txtPayPalUsername.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].PayPalUsername);
                        txtPayPalPassword.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].PayPalPassword);
                        chkCustom.Checked = Convert.ToBoolean(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].custombatch);

                        // Only the exact text "MSAccess" selects Access mode. "Sql", null or any
                        // other value takes the SQL Server branch, which enables the connection
                        // fields and the test button and clears the Access path.
                        if (Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].changeconn) == "MSAccess")
                        {
                            rbAcces.Checked = true;
                            txtServer.Text = "";
                            txtSqldb.Text = "";
                            txtUsername.Text = "";
                            txtConnpassword.Text = "";
                            txtServer.Enabled = false;
                            txtSqldb.Enabled = false;
                            txtUsername.Enabled = false;
                            txtConnpassword.Enabled = false;
                            txtAcpPath.Enabled = true;
                            btnAcpDialog.Enabled = true;
                            btntestconn.Enabled = false;

                        }
                        else
                        {
                            rbsqlcon.Checked = true;
                            txtServer.Enabled = true;
                            txtSqldb.Enabled = true;
                            txtUsername.Enabled = true;
                            txtConnpassword.Enabled = true;
                            txtServer.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].dbserver);
                            txtSqldb.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].dbdatabase);
                            txtUsername.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].cusername);
                            txtConnpassword.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].cpassword);
                            txtAcpPath.Text = "";
                            txtAcpPath.Enabled = false;
                            btnAcpDialog.Enabled = false;
                            btntestconn.Enabled = true;
                        }

                        // These refill the SQL Server boxes after either branch, so in Access mode
                        // the stored server details show again in the disabled boxes and are saved
                        // again unchanged.
                        txtServer.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].dbserver);
                        txtSqldb.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].dbdatabase);
                        txtUsername.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].cusername);
                        txtConnpassword.Text = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].cpassword);

                        // Convert.ToString passes a null cardtype through as null, which the
                        // second test catches, so neither null nor empty ticks any box.
                        if (Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].cardtype) != "" && MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].cardtype != null)
                        {
                            string strTypes = Convert.ToString(MileVio.Global_Class.PayStationMainDbCls.dbobj.setobj[0].cardtype);
                            // Splitting on ',' and trimming undoes the ", " join used when saving.
                            // "VI, MC" splits into "VI" and " MC", which trim to "VI" and "MC" and
                            // tick chkVisa and chkMc; unknown codes are ignored.
                            String[] arr = strTypes.Split(',');
                            for (int z = 0; z < arr.Length; z++)
                            {
                                if (arr[z].ToString().Trim() == "VI")
                                {
                                    chkVisa.Checked = true;
                                }
                                if (arr[z].ToString().Trim() == "MC")
                                {
                                    chkMc.Checked = true;
                                }
                                if (arr[z].ToString().Trim() == "EN")
                                {
                                    chkEn.Checked = true;
                                }
                                if (arr[z].ToString().Trim() == "DSC")
                                {
                                    chkDsc.Checked = true;
                                }
                                if (arr[z].ToString().Trim() == "DC")
                                {
                                    chkDc.Checked = true;
                                }
                                if (arr[z].ToString().Trim() == "JCB")
                                {
                                    chkJcb.Checked = true;
                                }
                                if (arr[z].ToString().Trim() == "AM")
                                {
                                    chkAm.Checked = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        LoadDefaultSettings();
                    }
                }
                else
                {
                    LoadDefaultSettings();
                }
            }
            else
            {
                LoadDefaultSettings();
            }
        }

        /// <summary>
        /// Used when there is no stored setup: only the two print options, chkCard and chkOrg, are
        /// ticked, and every other control keeps its designer state.
        /// </summary>
        private void LoadDefaultSettings()
        {
            chkCard.Checked = true;
            chkOrg.Checked = true;
        }
    }
}
