/*
 * Handles the setup form's events and moves settings between the on-screen controls, the static
 * ImportPSData holder and the setup list in PayStationMainDbCls.dbobj.setobj. On load, the form
 * fills its lists and saved setup first; then, if ImportPSData still holds a name and header, it
 * copies those imported values over the controls and resets the holder. Apply validates, saves and
 * signals the host through SetCloseWindow. Save Profile copies the single setup entry into a
 * one-row table, binds it to a grid and writes the grid through Excel COM interop to a workbook
 * with a .PSE name. Other handlers switch the processor panels, pick paths, open the import form
 * and insert dashes in the phone box.
 */
#region "Directives : List of all used namespaces"
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using MileVio.Global_Class;
using Excel = Microsoft.Office.Interop.Excel;
#endregion

namespace MileVio
{
    public partial class frmSetupConfig : System.Windows.Forms.Form
    {
        #region "Constructors"

        #endregion

        #region "Local Methods"
        #region "Data Type Validation"

        #endregion

        #region "Other Methods"
        #endregion
        #endregion

        #region "Events : List of all events"

        #region "Form Events"

        /// <summary>
        /// Runs the fill and load helpers before any imported values are applied, so an imported
        /// profile replaces the defaults and saved setup rather than being replaced by them.
        /// </summary>
        private void frmSetupConfig_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The ACP path box and its browse button start enabled; the imported-profile
                // branch below may disable them when the imported connection is not MSAccess.
                txtAcpPath.Enabled = true;
                this.btnAcpDialog.Enabled = true;
                fillDateFormat();
                fillBatchFormat();
                fillCountry();
                loadSetUp();
                // Both handlers are called directly with null sender and arguments, so whatever
                // they apply for the current radio and checkbox state takes effect before any
                // imported values are copied in.
                rdoAuthNet_CheckedChanged(null, null);
                checkBox1_CheckedChanged(null, null);
                // Imported data counts as present only when both the PayStation name and the first
                // header are non-empty; otherwise the whole import block is skipped and only the
                // tooltips and focus are set.
                if (PayStation.Global_Class.ImportPSData.PaystationName != "" && PayStation.Global_Class.ImportPSData.Header1 != "")
                {
                    // The PayStation name and the three password boxes are blanked rather than
                    // taken from the import, so each station still needs its own name and password
                    // entered.
                    txtPayStation.Text = "";
                    txtRecptHdr1.Text = PayStation.Global_Class.ImportPSData.Header1.ToString();
                    txtRecptHdr2.Text = PayStation.Global_Class.ImportPSData.Header2.ToString();
                    cmbDate.Text = PayStation.Global_Class.ImportPSData.TransactionDateType.ToString();
                    // The receipt flags are held as strings, so only the exact text "True" checks
                    // the box; any other value, including "true" or an empty string, clears it.
                    if (PayStation.Global_Class.ImportPSData.PrintReceipt1.ToString() == "True")
                    {
                        chkOrg.Checked = true;
                    }
                    else
                    {
                        chkOrg.Checked = false;
                    }
                    if (PayStation.Global_Class.ImportPSData.PrintReceipt2.ToString() == "True")
                    {
                        chkCard.Checked = true;
                    }
                    else
                    {
                        chkCard.Checked = false;
                    }
                    txtPassword.Text = "";
                    txtConPassword.Text = "";
                    txtPassHint.Text = "";
                    txtSdPath.Text = PayStation.Global_Class.ImportPSData.Backup.ToString();
                    txtAcpPath.Text = PayStation.Global_Class.ImportPSData.ACP.ToString();
                    //[Added]:BeamStream    
                    txt_BS_merchantID.Text = PayStation.Global_Class.ImportPSData.MerchantID.ToString();
                    txt_BS_uname.Text = PayStation.Global_Class.ImportPSData.UserLogin.ToString();
                    txt_BS_pwd.Text = PayStation.Global_Class.ImportPSData.MPassword.ToString();

                    txtTranKey.Text = PayStation.Global_Class.ImportPSData.sTranKey.ToString();
                    txtLoginID.Text = PayStation.Global_Class.ImportPSData.sLoginID.ToString();

                    txtEmail.Text = PayStation.Global_Class.ImportPSData.strEmail.ToString();
                    txtreplyTo.Text = PayStation.Global_Class.ImportPSData.strReplyEmail.ToString();
                    //[Added]:Optimal    
                    txt_merchantacctno.Text = PayStation.Global_Class.ImportPSData.sMerchantAcct.ToString();
                    //[Added]:Moneris      
                    txtxStoreID.Text = PayStation.Global_Class.ImportPSData.sStoreID.ToString();
                    txtStorePwd.Text = PayStation.Global_Class.ImportPSData.sStorePwd.ToString();
                    //[Added]:IATS
                    txtSharedPath.Text = PayStation.Global_Class.ImportPSData.sSharedPath.ToString();
                    // BeanStream takes priority over Optimal, and Authorize.Net is the fallback
                    // when neither flag is set, so exactly one processor radio is selected.
                    if (PayStation.Global_Class.ImportPSData.IsBeanStream)
                        rdoBeanStream.Checked = true;
                    else if (PayStation.Global_Class.ImportPSData.IsOptimal)
                        rdoOptimal.Checked = true;
                    else
                        rdoAuthNet.Checked = true;
                    // These boxes are only ever checked here, never cleared, so a false imported
                    // flag keeps whatever state loadSetUp gave the box.
                    if (PayStation.Global_Class.ImportPSData.IsEmailSend)
                        chkEmail.Checked = true;
                    if (PayStation.Global_Class.ImportPSData.IsHolderEmail)
                        chkHolderEmail.Checked = true;

                    // Only the exact text "MSAccess" selects the Access branch; any other value,
                    // including an empty one, falls through to the SQL branch.
                    if (Convert.ToString(PayStation.Global_Class.ImportPSData.SqlDbcon.ToString()) == "MSAccess")
                    {
                        // Access mode clears and disables the SQL server fields and enables the
                        // database-file path instead, with the connection test turned off.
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
                        this.btnAcpDialog.Enabled = true;
                        this.btntestconn.Enabled = false;
                    }
                    else
                    {
                        rbsqlcon.Checked = true;
                        txtServer.Enabled = true;
                        txtSqldb.Enabled = true;
                        txtUsername.Enabled = true;
                        txtConnpassword.Enabled = true;

                        // The guard skips the prefill when the setup list is null or empty, so
                        // indexing the first entry cannot fail here.
                        if (Global_Class.PayStationMainDbCls.dbobj.setobj != null && Global_Class.PayStationMainDbCls.dbobj.setobj.Count > 0)
                        {
                            txtServer.Text = Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].dbserver);
                            txtSqldb.Text = Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].dbdatabase);
                            txtUsername.Text = Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].cusername);
                            txtConnpassword.Text = Convert.ToString(Global_Class.PayStationMainDbCls.dbobj.setobj[0].cpassword);

                        }
                        txtAcpPath.Text = "";
                        txtAcpPath.Enabled = false;
                        this.btnAcpDialog.Enabled = false;
                        this.btntestconn.Enabled = true;

                    }
                    // These four assignments come after both branches, so the imported SQL values
                    // always end up in the boxes, replacing anything set by either branch above.
                    txtServer.Text = Convert.ToString(PayStation.Global_Class.ImportPSData.SqlServername.ToString());
                    txtSqldb.Text = Convert.ToString(PayStation.Global_Class.ImportPSData.Sqldbname.ToString());
                    txtUsername.Text = Convert.ToString(PayStation.Global_Class.ImportPSData.Sqlusername.ToString());
                    txtConnpassword.Text = Convert.ToString(PayStation.Global_Class.ImportPSData.Sqlpassword.ToString());
                    if (Convert.ToString(PayStation.Global_Class.ImportPSData.Swipecardtype.ToString()) != "" && PayStation.Global_Class.ImportPSData.Swipecardtype.ToString() != null)
                    {
                        String stscardtype = Convert.ToString(PayStation.Global_Class.ImportPSData.Swipecardtype.ToString());
                        // The card types are a comma-separated list of codes; for example "VI,
                        // MC,AM" splits into "VI", " MC" and "AM", and after trimming it checks
                        // Visa, MasterCard and the AM box. Unknown codes are ignored, and no box
                        // is ever unchecked here.
                        string[] arrcardtype = stscardtype.Split(',');
                        for (int i = 0; i < arrcardtype.Length; i++)
                        {
                            if (arrcardtype[i].ToString().Trim() == "VI")
                            {
                                chkVisa.Checked = true;

                            }
                            if (arrcardtype[i].ToString().Trim() == "MC")
                            {
                                chkMc.Checked = true;

                            }
                            if (arrcardtype[i].ToString().Trim() == "EN")
                            {
                                chkEn.Checked = true;

                            }
                            if (arrcardtype[i].ToString().Trim() == "DSC")
                            {
                                chkDsc.Checked = true;

                            }
                            if (arrcardtype[i].ToString().Trim() == "DC")
                            {
                                chkDc.Checked = true;

                            }
                            if (arrcardtype[i].ToString().Trim() == "JCB")
                            {
                                chkJcb.Checked = true;

                            }
                            if (arrcardtype[i].ToString().Trim() == "AM")
                            {
                                chkAm.Checked = true;
                            }
                        }
                    }

                    // Resetting the holder after copying keeps the same imported values from being
                    // applied again the next time this form loads.
                    ClearImportedData();
                }
                // Tooltips are set on every load, whether or not imported data was applied.
                buttonToolTip.SetToolTip(this.PicCountry, "USD and CAD as choices for the currency payments are processed in");
                buttonToolTip.SetToolTip(this.SPToolTip, "Select the location of the shared path of the network");
                buttonToolTip.SetToolTip(this.btnSaveProfile, "You can save your setup profile then use it with your other\nPayStations to quickly get them set up.");
                buttonToolTip.SetToolTip(this.picthelp, "Use a name that will identify this PayStation to distinguish\nit from others at your event, e.g., Maya or Maya’s computer.");
                buttonToolTip.SetToolTip(this.pictureBox34, "Enter your organization's name and contact information in \nthese fields to be included on printed and/or e-receipts.");
                buttonToolTip.SetToolTip(this.pictureBox35, "Enter your organization's name and contact information in \nthese fields to be included on printed and/or e-receipts.");
                buttonToolTip.SetToolTip(this.pictureBox36, "Use a name that will identify this PayStation to distinguish it\nfrom others at your event, e.g., Maya or Maya’s computer.");
                buttonToolTip.SetToolTip(this.pictureBox37, "Enter a password to access admin functions.");
                buttonToolTip.SetToolTip(this.pictureBox38, "Choose  your payment processor or custom export to create a custom batch file.");
                buttonToolTip.SetToolTip(this.pictureBox39, "Select the location where you will save the automatic backup file,\npreferably a removable media such as a USB key or SD card.");
                buttonToolTip.SetToolTip(this.pictureBox40, "If you are syncing with LantaLor, browse to the location\nof your database file and select the file. You will need to update  this if you move the file later.");
                buttonToolTip.SetToolTip(this.pictureBox44, "Select your PayStation payment processor and enter your details in the fields below. \nOnly valid merchant accounts will function. \nThis information is optional and only required for payment processing.");
                buttonToolTip.SetToolTip(this.ttemail, "Enter your Email Address to receive payment receipts.");
                buttonToolTip.SetToolTip(this.ttreplyto, "Enter the Email Address to receive card holder's reply.");
                buttonToolTip.SetToolTip(this.piclive, "Set PayStation to Live if you are processing real transactions.");
                buttonToolTip.SetToolTip(this.pictest, "Set PayStation to Test, if you are using test card numbers for payment processing simulation.  Do not process real card payments in test mode.");

                txtPayStation.Focus();

            }
            catch (Exception er)
            {
                // Any failure during load is shown to the user and logged with the method name;
                // the form still opens, with whatever was filled before the exception.
                MessageBox.Show(er.Message);
                PayStation.Global_Class.SysLog.LogWriter("frmSetupConfig - frmSetupConfig_Load() - " + er.Message);
            }
        }

        /// <summary>
        /// Resets the listed ImportPSData fields so that the load-time check on PaystationName and
        /// Header1 fails until new data is imported.
        /// </summary>
        private void ClearImportedData()
        {
            //Clear Imported Data
            PayStation.Global_Class.ImportPSData.PaystationName = string.Empty;
            PayStation.Global_Class.ImportPSData.Header1 = string.Empty;
            PayStation.Global_Class.ImportPSData.Header2 = string.Empty;
            PayStation.Global_Class.ImportPSData.TransactionDate = string.Empty;
            PayStation.Global_Class.ImportPSData.TransactionDateType = string.Empty;
            PayStation.Global_Class.ImportPSData.PrintReceipt1 = string.Empty;
            PayStation.Global_Class.ImportPSData.PrintReceipt2 = string.Empty;
            PayStation.Global_Class.ImportPSData.Password = string.Empty;
            PayStation.Global_Class.ImportPSData.ConfirmPassword = string.Empty;
            PayStation.Global_Class.ImportPSData.PasswordHint = string.Empty;
            PayStation.Global_Class.ImportPSData.Backup = string.Empty;
            PayStation.Global_Class.ImportPSData.ACP = string.Empty;
            //[Added]:BeamStream
            PayStation.Global_Class.ImportPSData.MerchantID = string.Empty;
            PayStation.Global_Class.ImportPSData.sTranKey = string.Empty;
            PayStation.Global_Class.ImportPSData.sLoginID = string.Empty;
            PayStation.Global_Class.ImportPSData.strEmail = string.Empty;
            PayStation.Global_Class.ImportPSData.strReplyEmail = string.Empty;
            PayStation.Global_Class.ImportPSData.UserLogin = string.Empty;
            PayStation.Global_Class.ImportPSData.SqlDbcon = string.Empty;
            PayStation.Global_Class.ImportPSData.SqlServername = string.Empty;
            PayStation.Global_Class.ImportPSData.Sqlusername = string.Empty;
            PayStation.Global_Class.ImportPSData.Sqlpassword = string.Empty;
            PayStation.Global_Class.ImportPSData.Swipecardtype = string.Empty;
            // The processor flags are reset to BeanStream selected and Optimal off, rather than
            // both being cleared.
            PayStation.Global_Class.ImportPSData.IsBeanStream = true;
            PayStation.Global_Class.ImportPSData.IsOptimal = false;
            PayStation.Global_Class.ImportPSData.sMerchantAcct = string.Empty;

            PayStation.Global_Class.ImportPSData.sStorePwd = string.Empty;
            PayStation.Global_Class.ImportPSData.sStoreID = string.Empty;
        }

        private void cmbDate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when nothing is selected, and that case is skipped so
                // switchDateFormat only receives a real index.
                if (cmbDate.SelectedIndex >= 0)
                {
                    switchDateFormat(cmbDate.SelectedIndex);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                PayStation.Global_Class.SysLog.LogWriter("frmSetupConfig - cmbDate_SelectedIndexChanged() - " + er.Message);
            }
        }

        /// <summary>
        /// Saves only when validation passes, and signals close only after the save returns without
        /// throwing.
        /// </summary>
        private void btnSetApply_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (SetupValidate())
                {
                    saveSetUp();
                    // The close callback is raised only when a handler is attached, and it is
                    // passed the string "0".
                    if (SetCloseWindow != null)
                        SetCloseWindow.Invoke("0");
                }
            }
            catch (Exception er)
            {
                // A lost network share is recognised by its exact exception message text, logged,
                // and reported with a friendlier message; any other exception shows its raw
                // message.
                if (er.Message == "The specified network name is no longer available.")
                {
                    PayStation.Global_Class.SysLog.LogWriter("frmSetupConfig - btnSetApply_Click() - " + er.Message);
                    MessageBox.Show("PayStation could not find your network share folder. Please reconnect to sync transaction records or use Backup to save records to a memory key for manual sync using the Restore tool.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    MessageBox.Show(er.Message);
                    PayStation.Global_Class.SysLog.LogWriter("frmSetupConfig - btnSetApply_Click() - " + er.Message);
                }
            }
        }

        private void btnSetCancel_Click(object sender, System.EventArgs e)
        {
            CancelEvent();
        }

        /// <summary>
        /// The chosen folder is written to the backup path box only when the user confirms the
        /// dialog; cancelling leaves the box unchanged.
        /// </summary>
        private void btnSdDialog_Click(object sender, System.EventArgs e)
        {
            if (folderDialog.ShowDialog() == DialogResult.OK)
                txtSdPath.Text = folderDialog.SelectedPath;
        }

        private void btnAcpDialog_Click(object sender, System.EventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                // The filter shows only .mdb database files, so the ACP path can be picked only as
                // an Access file.
                dialog.Filter = "MDB files (*.MDB)|*.mdb";
                DialogResult res = dialog.ShowDialog();
                if (res == DialogResult.OK)
                {
                    txtAcpPath.Text = dialog.FileName;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                PayStation.Global_Class.SysLog.LogWriter("frmSetupConfig - btnAcpDialog_Click() - " + er.Message);
            }

        }

        private void frmSetupConfig_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
        }

        #endregion

        #region"Process Button"

        #endregion

        #region"Screen ComboBox and CheckBox"
        /// <summary>
        /// Shows the single panel that matches the chosen processor and hides the others. Both IATS
        /// choices show the same IATS panel. Only the PayPal check ignores case; the other names
        /// must match exactly. A selection that matches no branch leaves the panels as they were.
        /// </summary>
        private void cmbBatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //[Added]:BeamStream
                if (cmbBatch.SelectedItem.ToString() == "BEANSTREAM")
                {
                    pnlMoneris.Visible = false;
                    panel_Pacnet.Visible = false;
                    panel_Beanstream.Visible = true;
                    Panel_IATS.Visible = false;
                    pnlPayPal.Visible = false;
                }
                else if (cmbBatch.SelectedItem.ToString() == "PACNET")
                {
                    panel_Pacnet.Visible = true;
                    panel_Beanstream.Visible = false;
                    pnlMoneris.Visible = false;
                    Panel_IATS.Visible = false;
                    pnlPayPal.Visible = false;
                }
                else if (cmbBatch.SelectedItem.ToString() == "MONERIS")
                {
                    pnlMoneris.Visible = true;
                    panel_Beanstream.Visible = false;
                    panel_Pacnet.Visible = false;
                    Panel_IATS.Visible = false;
                    pnlPayPal.Visible = false;
                }
                else if (cmbBatch.SelectedItem.ToString() == "IATS-CAD")
                {
                    Panel_IATS.Visible = true;
                    panel_Beanstream.Visible = false;
                    panel_Pacnet.Visible = false;
                    pnlMoneris.Visible = false;
                    pnlPayPal.Visible = false;
                }
                else if (cmbBatch.SelectedItem.ToString() == "IATS-USD")
                {
                    Panel_IATS.Visible = true;
                    panel_Beanstream.Visible = false;
                    panel_Pacnet.Visible = false;
                    pnlMoneris.Visible = false;
                    pnlPayPal.Visible = false;
                }
                else if (cmbBatch.SelectedItem.ToString().ToUpper() == "PAYPAL")
                {

                    panel_Pacnet.Visible = false;
                    panel_Beanstream.Visible = false;
                    pnlMoneris.Visible = false;
                    Panel_IATS.Visible = false;
                    pnlPayPal.Visible = true;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                PayStation.Global_Class.SysLog.LogWriter("frmSetupConfig - cmbBatch_SelectedIndexChanged() - " + er.Message);
            }
        }


        #endregion
        #endregion

        #region"Excel"
        /// <summary>
        /// Exports the current setup as a profile file. It validates first, calls LoadsaveSetUp
        /// before reading the setup list, and does nothing when the list is null or empty.
        /// </summary>
        private void btnSaveProfile_Click(object sender, EventArgs e)
        {
            try
            {

                if (SetupValidate())
                {
                    // This runs before the setup list is read, so the export works from whatever
                    // setobj holds once LoadsaveSetUp returns.
                    LoadsaveSetUp();
                    DataSet ds = new DataSet();
                    StringBuilder stb = new StringBuilder();

                    if (Global_Class.PayStationMainDbCls.dbobj != null)
                    {
                        if (Global_Class.PayStationMainDbCls.dbobj.setobj != null)
                        {
                            if (Global_Class.PayStationMainDbCls.dbobj.setobj.Count > 0)
                            {
                                List<PayStationSetUpConfigCls> setupobj = PayStationMainDbCls.dbobj.setobj;
                                // Each column name becomes a header cell in the exported sheet, so
                                // renaming a column changes the profile file's headers.
                                System.Data.DataTable table = new DataTable();
                                DataColumn PaystationName = table.Columns.Add("PaystationName", typeof(System.String));
                                DataColumn Header1 = table.Columns.Add("Header1", typeof(System.String));
                                DataColumn Header2 = table.Columns.Add("Header2", typeof(System.String));
                                DataColumn TransactionDate = table.Columns.Add("TransactionDate", typeof(System.String));
                                DataColumn PrintReceipt1 = table.Columns.Add("PrintReceipt1", typeof(System.String));
                                DataColumn PrintReceipt2 = table.Columns.Add("PrintReceipt2", typeof(System.String));
                                DataColumn Password = table.Columns.Add("Password", typeof(System.String));
                                DataColumn ConfirmPassword = table.Columns.Add("ConfirmPassword", typeof(System.String));
                                DataColumn PasswordHint = table.Columns.Add("PasswordHint", typeof(System.String));
                                DataColumn Backup = table.Columns.Add("Backup", typeof(System.String));
                                DataColumn ACP = table.Columns.Add("ACP", typeof(System.String));

                                DataColumn MerchantID = table.Columns.Add("MerchantID", typeof(System.String));
                                DataColumn UserLogin = table.Columns.Add("UserLogin", typeof(System.String));
                                DataColumn MPassword = table.Columns.Add("MPassword", typeof(System.String));
                                DataColumn Conn = table.Columns.Add("DConn", typeof(System.String));
                                DataColumn dbServer = table.Columns.Add("DbServer", typeof(System.String));
                                DataColumn database = table.Columns.Add("Database", typeof(System.String));
                                DataColumn cusername = table.Columns.Add("CUsername", typeof(System.String));
                                DataColumn cpassword = table.Columns.Add("CPassword", typeof(System.String));
                                DataColumn cardtype = table.Columns.Add("CrcardType", typeof(System.String));

                                DataColumn TransactionKey = table.Columns.Add("TransactionKey", typeof(System.String));
                                DataColumn LoginID = table.Columns.Add("LoginID", typeof(System.String));
                                DataColumn EmailId = table.Columns.Add("EmailId", typeof(System.String));
                                DataColumn ReplyEmailId = table.Columns.Add("ReplyEmailId", typeof(System.String));
                                DataColumn MerchantAcct = table.Columns.Add("MerchantAcct", typeof(System.String));
                                DataColumn StoreID = table.Columns.Add("StoreID", typeof(System.String));
                                DataColumn StorePwd = table.Columns.Add("StorePwd", typeof(System.String));

                                // These four columns are typed Boolean; the other columns hold
                                // text.
                                DataColumn IsBeanStream = table.Columns.Add("IsBeanStream", typeof(System.Boolean));
                                DataColumn IsOptimal = table.Columns.Add("IsOptimal", typeof(System.Boolean));
                                DataColumn batchFormat = table.Columns.Add("batchFormat", typeof(System.String));
                                DataColumn IsEmailSend = table.Columns.Add("IsEmailSend", typeof(System.Boolean));
                                DataColumn IsHolderEmail = table.Columns.Add("IsHolderEmail", typeof(System.Boolean));
                                var datarow = table.NewRow();

                                // Single() throws unless the list holds exactly one entry, so a
                                // list with two or more entries ends in the catch block and
                                // nothing is written.
                                datarow["PaystationName"] = setupobj.Single().PayStationName.ToString();
                                datarow["Header1"] = setupobj.Single().receptHdr1;
                                datarow["Header2"] = setupobj.Single().receptHdr2.ToString();
                                datarow["TransactionDate"] = setupobj.Single().tranDate.ToString();
                                datarow["PrintReceipt1"] = setupobj.Single().printOrg.ToString();
                                datarow["PrintReceipt2"] = setupobj.Single().printCard.ToString();
                                datarow["Password"] = setupobj.Single().password.ToString();
                                // ConfirmPassword is filled from the same stored password, so both
                                // columns in the profile hold the same value.
                                datarow["ConfirmPassword"] = setupobj.Single().password.ToString();
                                datarow["PasswordHint"] = setupobj.Single().passwordHint.ToString();
                                datarow["Backup"] = setupobj.Single().sdPath.ToString();
                                datarow["ACP"] = setupobj.Single().acpPath.ToString().Trim();
                                datarow["MerchantID"] = setupobj.Single().BSmerchantID.ToString();
                                datarow["UserLogin"] = setupobj.Single().BSusername.ToString();
                                datarow["MPassword"] = setupobj.Single().BSpassword.ToString();
                                datarow["DConn"] = setupobj.Single().changeconn.ToString();
                                datarow["DbServer"] = setupobj.Single().dbserver.ToString();
                                datarow["Database"] = setupobj.Single().dbdatabase.ToString();
                                datarow["CUsername"] = setupobj.Single().cusername.ToString();
                                datarow["CPassword"] = setupobj.Single().cpassword.ToString();

                                datarow["CrcardType"] = setupobj.Single().cardtype.ToString();

                                //[Added]:BeamStream  
                                datarow["TransactionKey"] = setupobj.Single().sTransactionKey.ToString();
                                datarow["LoginID"] = setupobj.Single().sLoginID.ToString();
                                datarow["EmailId"] = setupobj.Single().strEmail.ToString();
                                datarow["ReplyEmailId"] = setupobj.Single().strReplyEmail.ToString();
                                //[Added]:Optimal    
                                datarow["MerchantAcct"] = setupobj.Single().MerchantAcct.ToString();
                                //[Added]:Moneris      
                                datarow["StoreID"] = setupobj.Single().StoreID.ToString();
                                datarow["StorePwd"] = setupobj.Single().StorePwd.ToString();

                                datarow["IsBeanStream"] = setupobj.Single().IsBeanStream.ToString();
                                datarow["IsOptimal"] = setupobj.Single().IsOptimal.ToString();
                                // The batch format comes from the radio buttons rather than the
                                // setup entry: BeanStream gives "BEANSTREAM", otherwise
                                // Authorize.Net gives "AUTHNET", and any other choice gives
                                // "OPTIMAL".
                                datarow["batchFormat"] = rdoBeanStream.Checked ? "BEANSTREAM" : rdoAuthNet.Checked ? "AUTHNET" : "OPTIMAL";
                                datarow["IsEmailSend"] = chkEmail.Checked ? true : false;
                                datarow["IsHolderEmail"] = chkHolderEmail.Checked ? true : false;
                                table.Rows.Add(datarow);
                                // The table is bound to the grid, and the Excel loops below read
                                // the cell values back from the grid, not from the table.
                                dataGridView1.DataSource = table;

                                SaveFileDialog fileDialog = new SaveFileDialog();
                                fileDialog.DefaultExt = "PSE";
                                // The dialog suggests the name "PayStation-Profile" and adds the
                                // .PSE extension when the user leaves it out.
                                fileDialog.FileName = "PayStation-Profile";
                                fileDialog.Filter = "PSE file (*.PSE)|*.PSE";
                                fileDialog.AddExtension = true;
                                fileDialog.RestoreDirectory = true;

                                if (fileDialog.ShowDialog() == DialogResult.OK)
                                {
                                    Excel.Application oXL;
                                    Excel.Workbook oWB;
                                    Excel.Worksheet oSheet;
                                    object oMissing = System.Reflection.Missing.Value;
                                    // This starts an Excel instance through COM interop, so
                                    // Microsoft Excel must be installed on the machine for the
                                    // export to work.
                                    oXL = new Excel.ApplicationClass();
                                    oWB = oXL.Workbooks.Add(oMissing);
                                    // Excel's worksheet collection is indexed from 1, so this is
                                    // the first sheet of the new workbook.
                                    oSheet = (Excel.Worksheet)oWB.Worksheets[1];
                                    int rowNum = 0;
                                    int colNum = 0;

                                    // Excel cells are indexed from 1, so grid column 0 goes to
                                    // sheet column 1; all headers go on sheet row 1.
                                    for (int i = 1; i < dataGridView1.Columns.Count + 1; i++)
                                    {
                                        oSheet.Cells[1, i] = dataGridView1.Columns[i - 1].HeaderText;
                                    }

                                    rowNum = 0;

                                    // Data starts on sheet row 2 below the headers: grid cell
                                    // [column 0, row 0] goes to cell [2, 1], and grid cell [column
                                    // 3, row 0] goes to cell [2, 4].
                                    while (rowNum <= dataGridView1.RowCount - 1)
                                    {
                                        colNum = 0;

                                        while (colNum <= dataGridView1.ColumnCount - 1)
                                        {
                                            DataGridViewCell Cell;
                                            Cell = dataGridView1[colNum, rowNum];
                                            oSheet.Cells[rowNum + 2, colNum + 1] = Cell.Value;
                                            colNum++;
                                        }
                                        rowNum++;
                                    }

                                    // The workbook is saved in Excel's normal workbook format
                                    // under the chosen .PSE name, with exclusive access mode.
                                    oWB.SaveAs(fileDialog.FileName, Excel.XlFileFormat.xlWorkbookNormal, oMissing, oMissing, oMissing, oMissing, Excel.XlSaveAsAccessMode.xlExclusive, oMissing, oMissing, oMissing, oMissing, oMissing);

                                    // Closing with true saves any pending changes; Excel is then
                                    // told to quit before its COM wrappers are released, sheet
                                    // first and application last.
                                    oWB.Close(true, oMissing, oMissing);
                                    oXL.Quit();
                                    releaseObject(oSheet);
                                    releaseObject(oWB);
                                    releaseObject(oXL);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception er)
            {
                if (er.Message == "The specified network name is no longer available.")
                {
                    MessageBox.Show("PayStation could not find your network share folder. Please reconnect to sync transaction records or use Backup to save records to a memory key for manual sync using the Restore tool.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    MessageBox.Show(er.Message);
                    PayStation.Global_Class.SysLog.LogWriter("frmSetupConfig - btnSaveProfile_Click() - " + er.Message);
                }
            }
        }

        /// <summary>
        /// Releases a COM wrapper when the object is one. Any exception is shown to the user, and a
        /// garbage collection runs in the finally block whether or not the release succeeded.
        /// </summary>
        private void releaseObject(object obj)
        {
            try
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(obj))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;

            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Exception Occured while releasing object " + ex.ToString());
            }

            finally
            {
                GC.Collect();
            }
        }




        #endregion

        private void btnLoadProfile_Click(object sender, EventArgs e)
        {
            // This form is hidden while the import form runs modally, then closed: under Mono a
            // hidden modal form's ShowDialog leaves the main window disabled.
            this.Hide();
            // ShowDialog blocks until the import form closes, and this form then closes whatever
            // result the import dialog returned.
            Import.frmImportXlsData imFrm = new Import.frmImportXlsData();
            imFrm.ShowDialog();
            this.Close();
        }

        /// <summary>
        /// Holds the phone text length seen by the previous TextChanged call, so the handler can
        /// tell typing apart from deleting.
        /// </summary>
        private int txtPhonePrevLength = 0;

        /// <summary>
        /// Inserts dashes as digits are typed. Typing "555" becomes "555-" with the cursor at 4,
        /// and "555-123" becomes "555-123-" with the cursor at 8. Setting Text raises this handler
        /// again, but the new lengths of 4 and 8 match no check, so it does not loop.
        /// Only text that grew gets a dash, so a dash can be deleted.
        /// </summary>
        private void txtPhone_TextChanged(object sender, EventArgs e)
        {
            bool growing = txtPhone.Text.Length > txtPhonePrevLength;
            // The length is stored before any dash is added, so the re-entrant call started by the
            // dash insertion compares its new length against the length that triggered it.
            txtPhonePrevLength = txtPhone.Text.Length;
            if (growing && txtPhone.Text.Length == 3)
            {
                txtPhone.Text = txtPhone.Text + "-";
                txtPhone.SelectionStart = 4;
            }
            // Seven characters means three digits, a dash and three more digits, for example
            // "555-123", which becomes "555-123-" with the cursor placed after the new dash.
            if (growing && txtPhone.Text.Length == 7)
            {
                txtPhone.Text = txtPhone.Text + "-";
                txtPhone.SelectionStart = 8;
            }
            if (growing && txtPhone.Text.Length == 3)
            {
                txtPhone.Text = txtPhone.Text + "-";
                txtPhone.SelectionStart = 4;
            }
        }

        private void txtPhone_Leave(object sender, EventArgs e)
        {
        }

    }
}
