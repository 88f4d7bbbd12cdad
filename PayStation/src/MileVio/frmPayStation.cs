/*
 * Runs the main window: every toolbar picture and menu command passes a string tag to
 * ToggleMenuButtons, which resets the shared visuals and closes the child screens before it opens
 * the one that was asked for. All data lives in the static PayStationMainDbCls.dbobj: settings in
 * setobj, swipe records in swipeobj and registration in regobj. getDbData loads it at startup, and
 * setup, restore and closing write it back through EncryptAndSerialize. The authorize path checks
 * the stored merchant credentials against a web service, then hands the upload and the progress
 * display to worker threads that reach the UI through Invoke. Restore merges records from another
 * encrypted file, and closing copies the database file according to the mode flag kept in the
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Net;
using Newtonsoft.Json.Linq;
using System.Reflection;
using MileVio.Global_Class;
using PayStation.Global_Class;
using System.Drawing.Printing;
using System.Diagnostics;
using Properties = PayStation.Properties;


namespace MileVio
{
    public partial class frmPayStation : Form
    {
        #region variable declaration
        /// <summary>
        /// Child-form references kept between ToggleMenuButtons calls. Most are disposed and set to
        /// null at the start of every call, so the next visit builds a fresh instance. The help and
        /// support dialogs (frmEULA, frmGetSupport, frmBeanstream, frmGetCPS, frmOptimalSupport)
        /// are never cleared and are reused each time.
        /// </summary>
        private frmRegister frmreg;
        /// <summary>
        /// The swipe form is only hidden when another tag is chosen, never disposed. It is created
        /// once in tag "1", so its contents and its event subscriptions last for the life of the
        /// window.
        /// </summary>
        private frmSwipe frmswipe;
        /// <summary>
        /// Public and created lazily from several paths: tags 2, 5 and 6, ExportSwipeDetails,
        /// UploadSwipeDetails and UploadSwipeDetailsforReview. Every ToggleMenuButtons call
        /// disposes it and sets it to null, so any code holding it must expect a different instance
        /// afterwards.
        /// </summary>
        public frmReview frmrev;
        /// <summary>
        /// Kept through a ToggleMenuButtons call while it is showing modally (Modal is true),
        /// because disposing it would tear down the open dialog. In every other case it is disposed
        /// like the other screens.
        /// </summary>
        private frmSetupConfig frmsetup;
        /// <summary>
        /// Set by menuLogin_Click when a password exists. frmlogin_menulogin disposes it and sets
        /// it back to null on logout.
        /// </summary>
        private frmLogin frmlogin;
        private frmUtility frmutil;
        private frmExport frmexp;
        private frmBackup frmbak;
        private frmRestore frmrest;
        private frmAbout frmAbout;
        private frmCheckupdate frmCheckUpdate;
        private frmDevice frmDevice;
        private frmActivatePayStation frmActivatePayStation;
        private frmLicenseInfo frmLicenseInfo;
        private PayStation.frmEULA frmEULA;
        private PayStation.frmGetSupportDetails frmGetSupport;
        private PayStation.frmGetBeanstreamDetails frmBeanstream;
        private PayStation.GetCPSDetails frmGetCPS;
        private PayStation.frmOptimalSupport frmOptimalSupport;
        /// <summary>
        /// Scratch field for setMDIbgColor. It holds the last control visited in its loop.
        /// </summary>
        private Control ctl;
        /// <summary>
        /// The MdiClient that setMDIbgColor finds among the form's controls and paints white.
        /// </summary>
        private MdiClient ctlMDI;
        /// <summary>
        /// True after an admin login. When it is false, ToggleMenuButtons switches the admin-only
        /// pictures back to their disabled images on every pass.
        /// </summary>
        public bool hasLogged;
        private FormWindowState LastWindowState;
        public string strUpdatedFileVersion = "";
        /// <summary>
        /// Set to true by tag "11" when the worker threads start, and nothing in this class sets it
        /// back to false. From then on ToggleMenuButtons hides the banner through Invoke rather
        /// than setting Visible directly.
        /// </summary>
        public bool StartTheard = false;
        /// <summary>
        /// One client shared by all three registration checks in tag "3". DownloadString blocks
        /// until the service answers or an exception is thrown.
        /// </summary>
        System.Net.WebClient objClient = new System.Net.WebClient();
        /// <summary>
        /// Holds the most recent service reply. The callback wrapper is stripped from it before it
        /// is parsed.
        /// </summary>
        string sData = "";
        /// <summary>
        /// Base address read from application settings. The tag "3" checks append
        /// ValidateProduct.php and the query string to it.
        /// </summary>
        string URL = Properties.Settings.Default.PayStationServicesURL;
        #endregion

        /// <summary>
        /// Only builds the controls. Loading data waits for the Load event (frmPayStation_Load).
        /// </summary>
        public frmPayStation()
        {
            InitializeComponent();
        }
        #region Enable or Disable Menu buttons

        /// <summary>
        /// Central dispatcher. The toolbar pictures pass their designer tags "0" to "8", and the
        /// menu handlers and internal flows pass "9" to "19". Each call first puts every image back
        /// to normal, hides the banner, hides the swipe form and disposes the other screens. The
        /// switch then shows the chosen screen. Several cases call this method again (3 goes to 4,
        /// 5, 11 or 0; 5 and 6 go to 2; 17 queues 0), so the whole reset runs once more for each
        /// nested call. Every exception ends in the single catch at the bottom.
        /// </summary>
        private void ToggleMenuButtons(string imgtag)
        {
            try
            {
                // Every call starts from the normal images. The chosen case then swaps in its
                // *_high image, so only one button looks selected at a time.
                imgHome.Image = Properties.Resources.home_normal;
                imgSwipe.Image = Properties.Resources.swipe_normal;
                imgReview.Image = Properties.Resources.review_normal;
                imgBackup.Image = Properties.Resources.back_up_normal;
                imgExport.Image = Properties.Resources.export_normal;
                // setLoginMenuEnable gives the admin-only pictures their normal images. The
                // hasLogged check just below switches them back to disabled images when nobody is
                // logged in, so the final look depends on both calls.
                setLoginMenuEnable();
                if (!hasLogged)
                {
                    imgSetup.Image = Properties.Resources.setup_dis;
                    imgRestore.Image = Properties.Resources.restore_dis;
                    imgRegister.Image = Properties.Resources.register_dis;
                    imgUtility.Image = Properties.Resources.authorise_disable;
                }
                // Before any worker thread has run, the banner is hidden directly. Once
                // StartTheard is set, each change goes through the control's Invoke, which runs
                // the action on the thread that owns the control.
                if (!StartTheard)
                {
                    pnlBanner.Visible = false;
                    lblBanner.Visible = false;
                }
                else
                {
                    pnlBanner.Invoke(new Action(() => pnlBanner.Visible = false));
                    lblBanner.Invoke(new Action(() => lblBanner.Visible = false));
                }

                // Hidden through Invoke instead of being disposed, so the swipe screen keeps its
                // state and subscriptions for the next time tag "1" is chosen.
                if (frmswipe != null)
                {
                    this.Invoke(new Action(() =>
                    {
                        frmswipe.Hide();
                    }));
                }

                // Each embedded screen is disposed and dropped so the next visit builds a fresh
                // one. frmswipe above is the only embedded screen treated differently.
                if (frmrev != null)
                {
                    frmrev.Dispose();
                    frmrev.Close();
                    frmrev = null;
                }

                if (frmreg != null)
                {
                    frmreg.Dispose();
                    frmreg.Close();
                    frmreg = null;
                }
                // A setup form that is currently modal is left alone. Disposing it here would
                // close the dialog the user is working in.
                if (frmsetup != null && !frmsetup.Modal)
                {
                    frmsetup.Dispose();
                    frmsetup.Close();
                    frmsetup = null;
                }

                if (frmutil != null)
                {
                    frmutil.Dispose();
                    frmutil.Close();
                    frmutil = null;
                }

                if (frmexp != null)
                {
                    frmexp.Dispose();
                    frmexp.Close();
                    frmexp = null;
                }

                if (frmbak != null)
                {
                    frmbak.Dispose();
                    frmbak.Close();
                    frmbak = null;
                }

                if (frmrest != null)
                {
                    frmrest.Dispose();
                    frmrest.Close();
                    frmrest = null;
                }
                if (this.frmDevice != null)
                {
                    this.frmDevice.Dispose();
                    this.frmDevice.Close();
                    this.frmDevice = null;
                }

                if (this.frmActivatePayStation != null)
                {
                    this.frmActivatePayStation.Dispose();
                    this.frmActivatePayStation.Close();
                    this.frmActivatePayStation = null;
                }


                // Tags "0" to "8" match the Tag values given to the toolbar pictures in the
                // designer. Changing a picture's Tag changes which case runs when it is clicked.
                switch (imgtag)
                {
                    // Home: shows the banner and the home picture, sends pnlBanner behind the
                    // other panels and re-enables the menu strip and toolbar. Other flows return
                    // here to recover from a cancelled action.
                    case "0":
                        imgHome.Image = Properties.Resources.home_high;

                        pnlBanner.Visible = true;
                        lblBanner.Visible = true;
                        pnlLink.Visible = true;
                        pnlBanner.SendToBack();
                        menuStrip1.Enabled = true;
                        pnlMenuHeader.Enabled = true;
                        pictureBox2.Visible = true;
                        break;
                    // Swipe: the form is built only once and embedded in pnlmainscrn. Its
                    // CloseSwipeWindow event passes a tag back into this method, and OnSwipeUpdate
                    // refreshes the header totals.
                    case "1":
                        imgSwipe.Image = Properties.Resources.swipe_high;
                        pnlLink.Visible = true;
                        pictureBox2.Hide();


                        if (frmswipe == null)
                        {
                            frmswipe = new frmSwipe();
                            // TopLevel must be false before a form can be added to another
                            // control's Controls collection; WinForms throws if a top-level form
                            // is added.
                            frmswipe.TopLevel = false;

                            pictureBox2.Hide();
                            pnlmainscrn.Controls.Add(frmswipe);

                            frmswipe.CloseSwipeWindow += new frmSwipe.onWindowSwipeClose(ToggleMenuButtons);
                            frmswipe.OnSwipeUpdate += new frmSwipe.onSwipe(frmswipe_OnSwipeUpdate);
                        }

                        frmswipe.Show();

                        break;
                    // frmReview screen: embedded in pnlmainscrn like the swipe form, but it is
                    // rebuilt on every visit because the reset above disposes it.
                    case "2":
                        imgReview.Image = Properties.Resources.review_high;
                        pnlLink.Visible = true;
                        if (frmrev == null)
                        {
                            frmrev = new frmReview();
                            // Gives the frmReview form a reference back to this main window
                            // through its Tag.
                            frmrev.Tag = this;
                            frmrev.TopLevel = false;
                            pictureBox2.Hide();
                            pnlmainscrn.Controls.Add(frmrev);
                            frmrev.OnSwipeUpdate += new frmReview.onSwipe(frmswipe_OnSwipeUpdate);

                        }

                        frmrev.Show();
                        break;
                    // Authorize. It needs at least one swipe record. A custom batch format is sent
                    // to export (tag "5"). Otherwise the stored processor credentials are checked
                    // with the registration service, duplicate bidder numbers are handled, and the
                    // user confirms before tag "11" starts the upload.
                    case "3":
                        imgUtility.Image = Properties.Resources.authorise_high;
                        pnlLink.Visible = true;
                        pnlBanner.Visible = true;
                        lblBanner.Visible = true;
                        pictureBox2.Visible = true;
                        pnlmainscrn.BringToFront();
                        if (frmutil == null)
                        {
                        }
                        // A null list and an empty list both end with the same
                        // nothing-to-authorize message.
                        if (PayStationMainDbCls.dbobj.swipeobj != null)
                        {
                            var lstCustomers = PayStationMainDbCls.dbobj.swipeobj;
                            if (lstCustomers.Count() > 0)
                            {
                                // Collects the bidder numbers that occur more than once. For
                                // example, numbers 101, 102, 101 give the single key 101. The
                                // query is lazy and is only evaluated when duplicates.Count() is
                                // called further down.
                                var myArray = from row in lstCustomers.AsEnumerable() select row.BidderNumber;
                                long[] list = myArray.ToArray<long>();
                                var duplicates = from i in list
                                                 group i by i into g
                                                 where g.Count() > 1
                                                 select g.Key;
                                if (PayStationMainDbCls.dbobj != null)
                                {
                                    if (PayStationMainDbCls.dbobj.setobj != null)
                                    {
                                        // Only the first settings entry is read. A "CUSTOM FORMAT"
                                        // batch, or the custombatch flag, skips the registration
                                        // check and goes straight to the export path of tag "5".
                                        if (PayStationMainDbCls.dbobj.setobj[0].batchFormat == "CUSTOM FORMAT" || PayStationMainDbCls.dbobj.setobj[0].custombatch)
                                        {
                                            ToggleMenuButtons("5");
                                        }
                                        else
                                        {
                                            // Stays false unless the service replies with
                                            // ReturnCode "1" and error "Exists". Any other reply,
                                            // or a blank credential that skips the request, leads
                                            // to the not-registered message and an early return.
                                            bool blnRegister = false;
                                            if (PayStationMainDbCls.dbobj.setobj[0].IsBeanStream)
                                            {
                                                // Used with the IsBeanStream flag. The encrypted
                                                // BSmerchantID goes into TranKey and LoginId and
                                                // StorePwd are left empty. If BSmerchantID is empty,
                                                // no request is sent and registration counts as
                                                // missing.
                                                PayStationCls psClsObject = new PayStationCls();
                                                if (PayStationMainDbCls.dbobj.setobj[0].BSmerchantID != "")
                                                {
                                                    // ProcessorType carries batchFormat exactly as
                                                    // stored. Each credential passes through
                                                    // PayStationCls.Encrypt before it is put into the
                                                    // query string.
                                                    string fullURL = URL + "ValidateProduct.php?ProcessorType=" + PayStationMainDbCls.dbobj.setobj[0].batchFormat + "&TranKey=" + PayStationCls.Encrypt(PayStationMainDbCls.dbobj.setobj[0].BSmerchantID, true) + "&LoginId=" + "" + "&StorePwd=" + "";
                                                    // A blocking call on the calling thread. If the host
                                                    // name cannot be resolved, the exception message is
                                                    // what the catch block compares against its fixed
                                                    // host-resolution texts.
                                                    sData = objClient.DownloadString(fullURL);


                                                    // The reply arrives wrapped in a callback. Removing
                                                    // the prefix and the closing ");" leaves bare JSON,
                                                    // so
                                                    // someCallBackString({"ReturnCode":"1","error":"Exists"});
                                                    // becomes {"ReturnCode":"1","error":"Exists"}.
                                                    sData = sData.Replace("someCallBackString(", "");
                                                    sData = sData.Replace(");", "");
                                                    JObject joResponse = JObject.Parse(sData);


                                                    if (joResponse != null)
                                                    {
                                                        // Registration counts only when both fields match
                                                        // exactly. A ReturnCode of "1" with any other error
                                                        // text still leaves blnRegister false.
                                                        if (joResponse["ReturnCode"].Value<string>() == "1")
                                                        {
                                                            if (joResponse["error"].Value<string>() == "Exists")
                                                                blnRegister = true;
                                                        }
                                                    }
                                                }
                                                if (!blnRegister)
                                                {
                                                    MessageBox.Show("It appears that your Merchant ID number has not been registered with PayStation. Please contact PayStation at 1-800-555-0100 for help or email support@vendor-site.example to request registration in order to proceed with transaction processing.", "PayStation", MessageBoxButtons.OK);
                                                    return;
                                                }
                                            }
                                            else if (PayStationMainDbCls.dbobj.setobj[0].IsOptimal)
                                            {
                                                // Used with the IsOptimal flag. MerchantAcct,
                                                // StoreID and StorePwd are each encrypted and sent
                                                // as TranKey, LoginId and StorePwd. If MerchantAcct
                                                // is empty, no request is sent.
                                                PayStationCls psClsObject = new PayStationCls();
                                                if (PayStationMainDbCls.dbobj.setobj[0].MerchantAcct != "")
                                                {
                                                    string fullURL = URL + "ValidateProduct.php?ProcessorType=" + PayStationMainDbCls.dbobj.setobj[0].batchFormat + "&TranKey=" + PayStationCls.Encrypt(PayStationMainDbCls.dbobj.setobj[0].MerchantAcct, true) + "&LoginId=" + PayStationCls.Encrypt(PayStationMainDbCls.dbobj.setobj[0].StoreID, true) + "&StorePwd=" + PayStationCls.Encrypt(PayStationMainDbCls.dbobj.setobj[0].StorePwd, true) ?? "";
                                                    sData = objClient.DownloadString(fullURL);

                                                    sData = sData.Replace("someCallBackString(", "");
                                                    sData = sData.Replace(");", "");
                                                    JObject joResponse = JObject.Parse(sData);

                                                    if (joResponse != null)
                                                    {
                                                        if (joResponse["ReturnCode"].Value<string>() == "1")
                                                        {
                                                            if (joResponse["error"].Value<string>() == "Exists")
                                                                blnRegister = true;
                                                        }
                                                    }
                                                }
                                                if (!blnRegister)
                                                {
                                                    MessageBox.Show("It appears that your Merchant Account number/Store ID has not been registered with PayStation. Please contact PayStation at 1-800-555-0100 for help or email support@vendor-site.example to request registration in order to proceed with transaction processing.", "PayStation", MessageBoxButtons.OK);
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                // Any other processor needs both sTransactionKey and
                                                // sLoginID. If either one is blank, no request is
                                                // made and the not-registered message follows.
                                                PayStationCls psClsObject = new PayStationCls();

                                                if (PayStationMainDbCls.dbobj.setobj[0].sTransactionKey != "" && PayStationMainDbCls.dbobj.setobj[0].sLoginID != "")
                                                {
                                                    string fullURL = URL + "ValidateProduct.php?ProcessorType=" + PayStationMainDbCls.dbobj.setobj[0].batchFormat + "&TranKey=" + PayStationCls.Encrypt(PayStationMainDbCls.dbobj.setobj[0].sTransactionKey, true) + "&LoginId=" + PayStationCls.Encrypt(PayStationMainDbCls.dbobj.setobj[0].sLoginID, true) + "&StorePwd=" + "";
                                                    sData = objClient.DownloadString(fullURL);

                                                    sData = sData.Replace("someCallBackString(", "");
                                                    sData = sData.Replace(");", "");
                                                    JObject joResponse = JObject.Parse(sData);

                                                    if (joResponse != null)
                                                    {
                                                        if (joResponse["ReturnCode"].Value<string>() == "1")
                                                        {
                                                            if (joResponse["error"].Value<string>() == "Exists")
                                                                blnRegister = true;
                                                        }
                                                    }
                                                }
                                                if (!blnRegister)
                                                {
                                                    MessageBox.Show("It appears that your Transaction key/Login ID has not been registered with PayStation. Please contact PayStation at 1-800-555-0100 for help or email support@vendor-site.example to request registration in order to proceed with transaction processing.", "PayStation", MessageBoxButtons.OK);
                                                    return;
                                                }
                                            }
                                            // Registered, but some bidder numbers repeat. If
                                            // frmProcessMessage returns Yes, the upload starts at
                                            // once (tag "11") without the test or live
                                            // confirmations below. Any other answer opens
                                            // frmResolveDuplicates instead.
                                            if (duplicates.Count() > 0)
                                            {
                                                PayStation.frmProcessMessage fpm = new PayStation.frmProcessMessage();
                                               DialogResult dgresult= fpm.ShowDialog();
                                                if (dgresult == DialogResult.Yes)
                                                {
                                                    ToggleMenuButtons("11");

                                                }
                                                else
                                                {
                                                    PayStation.frmResolveDuplicates frmrd = new PayStation.frmResolveDuplicates();
                                                    frmrd.ShowDialog();
                                                }
                                            }
                                            else
                                            {

                                                // The test-mode prompts run only when the IsLiveMode
                                                // setting is false and IsOptimal is set. Two OK
                                                // answers are needed to reach tag "11", and
                                                // declining either one returns to home (tag "0").
                                                // Every other combination takes the
                                                // frmAuthorizeMessage path.
                                                if (!Properties.Settings.Default.IsLiveMode && PayStationMainDbCls.dbobj.setobj[0].IsOptimal)
                                                {
                                                    DialogResult dgResult;
                                                    if (PayStationMainDbCls.dbobj.setobj[0].IsOptimal)
                                                        dgResult = MessageBox.Show("PayStation is in TEST mode and will now simulate payment processing with the following credentials:\r\n\r\nMerchant Account Number: " + PayStationMainDbCls.dbobj.setobj[0].MerchantAcct + "\r\nMerchant Store ID: " + PayStationMainDbCls.dbobj.setobj[0].StoreID + "\r\nStore Password: " + PayStationMainDbCls.dbobj.setobj[0].StorePwd + "\r\n\r\nDo not attempt to process live payments while in test mode. Proceed?", "PayStation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                                                    else
                                                        dgResult = MessageBox.Show("PayStation is in TEST mode and will now simulate payment processing with the following credentials:\r\n\r\nMerchant Account Number: " + PayStationMainDbCls.dbobj.setobj[0].BSmerchantID + "\r\n\r\nDo not attempt to process live payments while in test mode. Proceed?", "PayStation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                                                    if (dgResult == DialogResult.OK)
                                                    {
                                                        DialogResult result = MessageBox.Show("Press OK to process SIMULATED payments in TEST mode.", "PayStation", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                                        if (result == DialogResult.OK)
                                                        {
                                                            ToggleMenuButtons("11");
                                                        }
                                                        else
                                                        {
                                                            ToggleMenuButtons("0");

                                                        }

                                                    }
                                                    else
                                                        ToggleMenuButtons("0");
                                                }
                                                else
                                                {

                                                    // Yes leads to a second, live confirmation before
                                                    // tag "11". No opens a new setup dialog so the
                                                    // credentials can be corrected, then returns home
                                                    // without trying again. Any other result returns
                                                    // home.
                                                    PayStation.frmAuthorizeMessage fam = new PayStation.frmAuthorizeMessage();
                                                    DialogResult result = fam.ShowDialog();
                                                    if (result == DialogResult.Yes)
                                                    {
                                                        DialogResult result1 = MessageBox.Show("Ready to send LIVE payments for authorization?", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                                        if (result1 == DialogResult.Yes)
                                                        {
                                                            ToggleMenuButtons("11");
                                                        }
                                                        else
                                                        {
                                                            ToggleMenuButtons("0");
                                                        }
                                                    }
                                                    else if (result == DialogResult.No)
                                                    {
                                                        frmSetupConfig Loginsetup;
                                                        Loginsetup = new frmSetupConfig();
                                                        Loginsetup.ShowDialog();
                                                        ToggleMenuButtons("0");
                                                    }
                                                    else
                                                        ToggleMenuButtons("0");
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // No settings have been saved yet, so the user is sent to
                                        // setup (tag "4") instead of authorizing.
                                        ToggleMenuButtons("4");
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show("No records are stored in the database. Nothing to authorize.", "PayStation");
                            }
                        }
                        else
                        {
                            MessageBox.Show("No records are stored in the database. Nothing to authorize.", "PayStation");
                        }
                        break;
                    // Setup. The current database is saved and then ShadowDatabackup is called
                    // before the modal dialog opens, so whatever setup changes starts from a saved
                    // file.
                    case "4":
                        imgSetup.Image = Properties.Resources.setup_high;
                        pnlLink.Visible = true;
                        pnlBanner.Visible = true;
                        lblBanner.Visible = true;
                        pictureBox2.Visible = true;
                        if (frmsetup == null)
                        {
                            frmsetup = new frmSetupConfig();
                            frmsetup.SetCloseWindow += new frmSetupConfig.onSetupWindowClose(frmsetup_SetCloseWindow);
                        }
                        List<PayStationSwipeCls> s = PayStationMainDbCls.dbobj.swipeobj;
                        PayStationMainDbCls.dbobj.swipeobj = s;
                        // Writes the whole dbobj to psdbPath. Every read and write in this class
                        // passes the same key string as the third argument, so a file written here
                        // can be read back by DecryptAndDeserialize with that string.
                        PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                        // Called right after the save, in the same order the restore path uses.
                        PayStationCls.ShadowDatabackup();
                        // Blocks until the dialog closes. When SetCloseWindow is raised,
                        // frmsetup_SetCloseWindow returns to home.
                        frmsetup.ShowDialog();
                        break;
                    // Export. With duplicate bidder numbers, the frmReview form is shown and the
                    // report is produced anyway. Without them, custom formats open frmExport and
                    // all other formats call ExportSwipeDetails. A missing or empty record list
                    // falls back to tag "2" and shows a message.
                    case "5":
                        imgExport.Image = Properties.Resources.export_high;
                        pnlLink.Visible = true;
                        pnlBanner.Visible = true;
                        lblBanner.Visible = true;
                        pictureBox2.Visible = true;
                        if (frmexp == null)
                        {
                            frmexp = new frmExport();
                            frmexp.CloseExportWindow += new frmExport.onWindowExportClose(frmexp_CloseExportWindow);

                        }
                        if (PayStationMainDbCls.dbobj.swipeobj != null)
                        {
                            var lstCustomers = PayStationMainDbCls.dbobj.swipeobj;
                            if (lstCustomers.Count() > 0)
                            {
                                var myArray = from row in lstCustomers.AsEnumerable()
                                              select row.BidderNumber;
                                long[] list = myArray.ToArray<long>();
                                var duplicates = from i in list
                                                 group i by i into g
                                                 where g.Count() > 1
                                                 select g.Key;
                                if (duplicates.Count() > 0)
                                {
                                    if (frmrev == null)
                                    {
                                        frmrev = new frmReview();
                                        frmrev.Tag = this;
                                        // In this path the frmReview form becomes an MDI child of
                                        // this window (IsMdiContainer is true) instead of a
                                        // control inside pnlmainscrn as in tag "2".
                                        frmrev.MdiParent = this;
                                        frmrev.OnSwipeUpdate += new frmReview.onSwipe(frmswipe_OnSwipeUpdate);

                                    }

                                    frmrev.Show();
                                    pnlBanner.Visible = false;
                                    lblBanner.Visible = false;
                                    // The report is produced by the frmReview form through
                                    // ExportSwipeDetails, so frmrev is created above before this
                                    // call.
                                    ExportSwipeDetails();
                                }
                                else
                                {
                                    if (PayStationMainDbCls.dbobj != null)
                                    {
                                        if (PayStationMainDbCls.dbobj.setobj != null)
                                        {
                                            if (PayStationMainDbCls.dbobj.setobj[0].batchFormat == "CUSTOM FORMAT" || PayStationMainDbCls.dbobj.setobj[0].custombatch)
                                            {
                                                // Custom formats go through the modal export dialog.
                                                // CloseExportWindow routes back to home through
                                                // frmexp_CloseExportWindow.
                                                frmexp.ShowDialog();
                                            }
                                            else
                                            {
                                                if (PayStationMainDbCls.dbobj.swipeobj != null)
                                                {
                                                    if (PayStationMainDbCls.dbobj.swipeobj.Count() > 0)
                                                    {
                                                        ExportSwipeDetails();
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("No records found to be generate report.", "PayStation");
                                                    }
                                                }
                                                else
                                                {
                                                    MessageBox.Show("No records found to be generate report.", "PayStation");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Tag "2" runs first, so the frmReview screen is
                                            // already showing behind the message box. The return
                                            // leaves the method just as the break would.
                                            ToggleMenuButtons("2");
                                            MessageBox.Show("PayStation Pro unable to process your request!  Please fill up setup configuration and try again.", "PayStation");
                                            return;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                ToggleMenuButtons("2");
                                MessageBox.Show("No records found to be generate report.", "PayStation");
                            }
                        }
                        else
                        {
                            ToggleMenuButtons("2");
                            MessageBox.Show("No records found to be generate report.", "PayStation");
                        }
                        break;
                    // Backup. The copy itself is PayStationCls.filecopy. With duplicate bidder
                    // numbers the frmReview form is shown next to it. Without duplicates, missing
                    // settings block the backup.
                    case "6":
                        imgBackup.Image = Properties.Resources.back_up_high;
                        pnlLink.Visible = true;
                        pnlBanner.Visible = true;
                        lblBanner.Visible = true;
                        pictureBox2.Visible = true;
                        if (frmbak == null)
                        {
                        }
                        if (PayStationMainDbCls.dbobj.swipeobj != null)
                        {
                            var lstCustomers = PayStationMainDbCls.dbobj.swipeobj;
                            if (lstCustomers.Count > 0)
                            {
                                var myArray = from row in lstCustomers.AsEnumerable()
                                              select row.BidderNumber;
                                long[] list = myArray.ToArray<long>();
                                var duplicates = from i in list
                                                 group i by i into g
                                                 where g.Count() > 1
                                                 select g.Key;
                                if (duplicates.Count() > 0)
                                {
                                    if (frmrev == null)
                                    {
                                        frmrev = new frmReview();
                                        frmrev.Tag = this;
                                        frmrev.MdiParent = this;
                                        frmrev.OnSwipeUpdate += new frmReview.onSwipe(frmswipe_OnSwipeUpdate);

                                    }
                                    frmrev.Show();
                                    pnlBanner.Visible = false;
                                    lblBanner.Visible = false;

                                    // The backup still goes ahead when duplicates exist. Only the
                                    // frmReview screen is added so they can be seen.
                                    PayStationCls.filecopy();
                                }
                                else
                                {
                                    if (PayStationMainDbCls.dbobj.setobj == null)
                                    {
                                        ToggleMenuButtons("2");
                                        MessageBox.Show("PayStation Pro unable to process your request!  Please fill up setup configuration and try again.", "PayStation");
                                        return;
                                    }
                                    else
                                    {
                                        PayStationCls.filecopy();
                                    }
                                }
                            }
                            else
                            {
                                ToggleMenuButtons("2");
                                MessageBox.Show("No records found.", "PayStation");
                            }
                        }
                        else
                        {
                            ToggleMenuButtons("2");
                            MessageBox.Show("No records found.", "PayStation");
                        }
                        break;
                    // Restore has no precondition here. Choosing the file, checking the password
                    // and merging all happen in fileopenPayStationDb.
                    case "7":
                        imgRestore.Image = Properties.Resources.restore_high;
                        pnlLink.Visible = true;
                        pnlBanner.Visible = true;
                        lblBanner.Visible = true;
                        pictureBox2.Visible = true;
                        if (frmrest == null)
                        {
                        }

                        fileopenPayStationDb();
                        break;
                    // Register. The form becomes an MDI child and is rebuilt on every visit,
                    // because the reset at the top disposes it.
                    case "8":
                        imgRegister.Image = Properties.Resources.register_high;
                        pnlLink.Visible = true;
                        if (frmreg == null)
                        {
                            frmreg = new frmRegister();
                            frmreg.MdiParent = this;
                            // CloseWindow passes a tag back into this method. CompNameUpdate
                            // refreshes the header label from PayStationName, not from the string
                            // it is given.
                            frmreg.CloseWindow += new frmRegister.onWindowClose(ToggleMenuButtons);
                            frmreg.CompNameUpdate += new frmRegister.onWindowClose(CompNameUpdate);

                        }

                        frmreg.Show();
                        break;
                    // Only re-enables the menu strip and toolbar. The images and screens were
                    // already reset above.
                    case "9":
                        menuStrip1.Enabled = true;
                        pnlMenuHeader.Enabled = true;
                        break;
                    // Device settings, shown as an MDI child. Its CloseWindow event passes a tag
                    // back into this method.
                    case "10":
                        if (this.frmDevice == null)
                        {
                            this.frmDevice = new frmDevice();
                            this.frmDevice.MdiParent = this;
                            this.frmDevice.CloseWindow += new frmDevice.onWindowClose(ToggleMenuButtons);
                        }
                        this.frmDevice.Show();
                        break;
                    // Upload. LoadProgress runs on its own thread, showing the progress panel and
                    // disabling the toolbar while the confirmation box is open. The message box
                    // keeps pumping messages, so those Invoke calls can finish. OK starts the
                    // upload thread and a totals thread. Cancel undoes what LoadProgress changed.
                    case "11":
                        pictureBox2.Visible = false;
                        // From here on, the banner-hiding step at the top of this method uses
                        // Invoke.
                        StartTheard = true;
                        Thread threadProcess = new Thread(new ThreadStart(LoadProgress));
                        threadProcess.Start();
                        DialogResult dr = MessageBox.Show("Are you sure you want to upload the transactions to your credit card processor?", "PayStation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (dr == DialogResult.OK)
                        {
                            pnlmainscrn.SendToBack();
                            pnlBanner.BringToFront();
                            // UploadSwipeDetails runs off the UI thread and ends by invoking tag
                            // "17" on the UI thread.
                            Thread thread = new Thread(new ThreadStart(UploadSwipeDetails));
                            thread.Start();
                            // Recomputes the header count and total. loadBidderreviewDetails
                            // writes the labels only through BeginInvoke, so it can run on this
                            // thread.
                            Thread threadbid = new Thread(new ThreadStart(loadBidderreviewDetails));
                            threadbid.Start();
                        }
                        else
                        {
                            // Cancel path: re-enables every picture that LoadProgress disabled,
                            // plus imgRegister, and shows the home screen in place without another
                            // dispatcher call.
                            imgHome.Enabled = true;
                            imgSwipe.Enabled = true;
                            imgRegister.Enabled = true;
                            imgRestore.Enabled = true;
                            imgReview.Enabled = true;
                            imgUtility.Enabled = true;
                            imgBackup.Enabled = true;
                            imgSetup.Enabled = true;
                            imgExport.Enabled = true;
                            imgHome.Image = Properties.Resources.home_high;
                            pnlBanner.Visible = true;
                            pnlProgress.Visible = false;
                            lblBanner.Visible = true;
                            pictureBox2.Visible = true;
                            pnlMenuHeader.Enabled = true;
                            menuStrip1.Enabled = true;

                        }
                        break;

                    // Activation dialog. The instance is disposed and set to null at the start of
                    // each call, so a new one is built every time.
                    case "12":
                        pnlLink.Visible = true;
                        pnlBanner.Visible = true;
                        lblBanner.Visible = true;
                        if (this.frmActivatePayStation == null)
                        {
                            this.frmActivatePayStation = new frmActivatePayStation();
                            pictureBox2.Visible = true;
                        }
                        this.frmActivatePayStation.ShowDialog();
                        break;
                    // Tags "13" to "15", "18" and "19" show help and support dialogs. Each is
                    // created once, kept in its field, and reused on every later call.
                    case "13":
                        pnlLink.Visible = true;
                        pnlBanner.Visible = true;
                        lblBanner.Visible = true;
                        if (frmEULA == null)
                        {
                            frmEULA = new PayStation.frmEULA();
                            pictureBox2.Visible = true;
                        }
                        frmEULA.ShowDialog();
                        break;
                    case "14":
                        pnlLink.Visible = true;
                        pnlBanner.Visible = true;
                        lblBanner.Visible = true;
                        if (frmGetSupport == null)
                        {
                            frmGetSupport = new PayStation.frmGetSupportDetails();
                            pictureBox2.Visible = true;
                        }
                        frmGetSupport.ShowDialog();
                        break;
                    case "15":
                        pnlLink.Visible = true;
                        pnlBanner.Visible = true;
                        lblBanner.Visible = true;
                        if (frmBeanstream == null)
                        {
                            frmBeanstream = new PayStation.frmGetBeanstreamDetails();
                            pictureBox2.Visible = true;
                        }
                        frmBeanstream.ShowDialog();
                        break;

                    // Same confirmation as tag "11", but everything runs on the calling thread.
                    // UploadSwipeDetailsforReview restores the screen and runs tag "17", and
                    // loadBidderDetails then writes the labels directly.
                    case "16":
                        pnlBanner.Visible = false;
                        lblBanner.Visible = false;
                        pnlProgress.Visible = true;
                        DialogResult mresult = MessageBox.Show("Are you sure you want to upload the transactions to your credit card processor?", "PayStation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (mresult == DialogResult.OK)
                        {
                            UploadSwipeDetailsforReview();
                            loadBidderDetails();
                        }
                        else
                        {
                            imgHome.Enabled = true;
                            imgSwipe.Enabled = true;
                            imgRegister.Enabled = true;
                            imgRestore.Enabled = true;
                            imgReview.Enabled = true;
                            imgUtility.Enabled = true;
                            imgBackup.Enabled = true;
                            imgSetup.Enabled = true;
                            imgExport.Enabled = true;
                            imgHome.Image = Properties.Resources.home_high;
                            pnlBanner.Visible = true;
                            lblBanner.Visible = true;
                            pnlProgress.Visible = false;
                            pictureBox2.Visible = true;
                            pnlLink.Visible = true;
                            pnlMenuHeader.Enabled = true;
                            menuStrip1.Enabled = true;

                        }
                        break;
                    // After an upload. BeginInvoke queues the return to home so it runs after this
                    // call has finished. A separate thread then recalculates the count and total.
                    case "17":
                        this.BeginInvoke((MethodInvoker)(() =>
                            {
                                ToggleMenuButtons("0");
                            }));
                        Thread knob = new Thread(new ThreadStart(loadBidderreviewDetails));
                        knob.Start();
                        break;
                    case "18":
                        pnlLink.Visible = true;
                        pnlBanner.Visible = true;
                        lblBanner.Visible = true;
                        if (frmGetCPS == null)
                        {
                            frmGetCPS = new PayStation.GetCPSDetails();
                        }
                        frmGetCPS.ShowDialog();
                        break;
                    case "19":
                        pnlLink.Visible = true;
                        pnlBanner.Visible = true;
                        lblBanner.Visible = true;
                        if (frmOptimalSupport == null)
                        {
                            frmOptimalSupport = new PayStation.frmOptimalSupport();
                        }
                        frmOptimalSupport.ShowDialog();
                        break;
                }
            }
            catch (Exception ex)
            {
                // The error text is matched word for word. One message is ignored without any
                // notice, the two host-resolution failures from the registration request get a
                // connection prompt, and every other error is shown and logged.
                if (ex.Message == "Value cannot be null.\r\nParameter name: source")
                {

                }
                else if (ex.Message == "The remote name could not be resolved: 'gomilevio.com'")
                {
                    MessageBox.Show("Not able to authorize! Please check your internet connection");
                    return;
                }
                else if (ex.Message == "The remote name could not be resolved: 'support.gomilevio.com'")
                {
                    MessageBox.Show("Not able to authorize! Please check your internet connection");
                    return;
                }
                else
                {
                    MessageBox.Show(ex.Message);
                    SysLog.LogWriter("frmPayStation - ToggleMenuButtons() - " + ex.Message);
                }
            }
        }


        /// <summary>
        /// Modal prompt used by restore. It returns whatever InputBoxDialog.InputResponse holds
        /// once ShowDialog returns, and fileopenPayStationDb treats a blank answer as a cancel.
        /// </summary>
        public static string InputBox(string prompt, string title, string defaultValue)
        {
            InputBoxDialog ibd = new InputBoxDialog();
            ibd.FormPrompt = prompt;
            ibd.FormCaption = title;
            ibd.DefaultValue = defaultValue;
            ibd.ShowDialog();
            string str = ibd.InputResponse;
            ibd.Close();
            return str;

        }

        /// <summary>
        /// Shared handler for the OnSwipeUpdate events of both the swipe form and the frmReview
        /// form. It refreshes the header count and total.
        /// </summary>
        private void frmswipe_OnSwipeUpdate()
        {
            loadBidderreviewDetails();
        }

        /// <summary>
        /// Returns to home and ignores the string it is given.
        /// </summary>
        private void frmutil_utility(string togggle)
        {
            ToggleMenuButtons("0");
        }


        /// <summary>
        /// Subscribed in tag "4". When the setup form closes, the app goes back to home and ignores
        /// the passed string.
        /// </summary>
        private void frmsetup_SetCloseWindow(string toggle)
        {
            ToggleMenuButtons("0");
        }

        /// <summary>
        /// Returns to home and ignores the string it is given, like the other close handlers.
        /// </summary>
        private void frmActivatePayStation_SetCloseWindow(string toggle)
        {
            ToggleMenuButtons("0");
        }

        /// <summary>
        /// Ignores compname and shows PayStationName from the first settings entry. If dbobj,
        /// setobj or the list itself is missing or empty, the label keeps its current text. Errors
        /// are only logged.
        /// </summary>
        private void CompNameUpdate(string compname)
        {
            try
            {
                if (PayStationMainDbCls.dbobj != null)
                {
                    if (PayStationMainDbCls.dbobj.setobj != null)
                    {
                        if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                        {
                            lblPayStation.Text = Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].PayStationName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SysLog.LogWriter("frmPayStation - CompNameUpdate() - " + ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Turns the admin-only controls on or off, including the batch menu item. Load and logout
        /// pass false and login passes true. Their images are handled separately by
        /// setLoginMenuEnable and setLoginMenuDisable.
        /// </summary>
        private void setEnableDisable(bool bchange)
        {
            try
            {
                imgSetup.Enabled = bchange;
                imgRestore.Enabled = bchange;
                imgRegister.Enabled = bchange;
                imgUtility.Enabled = bchange;
                BatchProcessingToolStripMenuItem.Enabled = bchange;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmPayStation - setEnableDisable() - " + ex.Message);
            }
        }

        /// <summary>
        /// Only swaps images to the normal state and never changes Enabled. ToggleMenuButtons calls
        /// it on every pass, just before its own hasLogged check.
        /// </summary>
        private void setLoginMenuEnable()
        {
            try
            {
                imgSetup.Image = Properties.Resources.setup_normal;
                imgExport.Image = Properties.Resources.export_normal;
                imgBackup.Image = Properties.Resources.back_up_normal;
                imgRestore.Image = Properties.Resources.restore_normal;
                imgRegister.Image = Properties.Resources.register_normal;
                imgUtility.Image = Properties.Resources.authorise_normal;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmPayStation - setLoginMenuEnable() - " + ex.Message);
            }
        }

        /// <summary>
        /// The reverse of setLoginMenuEnable: gives the admin-only pictures their disabled images
        /// and also disables the batch menu item.
        /// </summary>
        private void setLoginMenuDisable()
        {
            try
            {
                imgSetup.Image = Properties.Resources.setup_dis;
                imgRestore.Image = Properties.Resources.restore_dis;
                imgRegister.Image = Properties.Resources.register_dis;
                imgUtility.Image = Properties.Resources.authorise_disable;
                BatchProcessingToolStripMenuItem.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmPayStation - setLoginMenuDisable() - " + ex.Message);
            }
        }

        /// <summary>
        /// Because IsMdiContainer is true, WinForms adds an MdiClient to Controls with the system
        /// workspace colour as its background. It is found by type and painted white to match the
        /// form.
        /// </summary>
        private void setMDIbgColor()
        {
            try
            {
                foreach (Control control in Controls)
                {
                    // The loop goes through every top-level control. Only the MdiClient match
                    // changes anything, and an error on one control is ignored so the loop carries
                    // on.
                    ctl = control;
                    try
                    {
                        if (ctl is MdiClient)
                        {
                            ctlMDI = (MdiClient)ctl;
                            ctlMDI.BackColor = System.Drawing.Color.White;
                        }
                    }
                    catch
                    {
                        // ignore exception
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "-bgColor");
                SysLog.LogWriter("frmPayStation - setMDIbgColor() - " + ex.Message);
            }
        }

        /// <summary>
        /// Startup loader: decrypts psdbPath into the shared dbobj. If the file is missing, or its
        /// first settings entry still has PNtoken "DEFAULT" with PNsharedsecret "FALSE", it builds
        /// a fresh database, shows the welcome screen and installs the demo copy from the program
        /// folder. The answer sets PNsharedsecret (No gives "FALSE", Yes gives "TRUE"), which
        /// frmPayStation_FormClosed later uses to choose the files it writes. Errors are shown and
        /// logged, and Load carries on.
        /// </summary>
        private void getDbData()
        {
            try
            {
                string file1 = PayStationCls.psdbPath;
                if (File.Exists(file1))
                {
                    PayStationMainDbCls.dbobj = PayStationCls.DecryptAndDeserialize(file1, "AZPaySta");
                    // Reads Count directly, so a file whose setobj is null throws here and ends in
                    // the catch at the bottom.
                    if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                    {
                        string strpntoken = PayStationMainDbCls.dbobj.setobj[0].PNtoken;
                        string strpnShareSecret = PayStationMainDbCls.dbobj.setobj[0].PNsharedsecret;
                        // ToUpper makes the comparison ignore case, so "Default" with "false" also
                        // counts as a first run.
                        if (strpntoken.ToUpper() == "DEFAULT" && strpnShareSecret.ToUpper() == "FALSE")
                        {
                            try
                            {
                                if (!Directory.Exists(PayStationCls.psdbFolder))
                                {
                                    Directory.CreateDirectory(PayStationCls.psdbFolder);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            // A new empty database object replaces the one just loaded.
                            // SetupRegistrationvalues then adds the registration entry and writes
                            // this nearly empty object to psdbPath.
                            PayStationMainDbCls.dbobj = new PayStationDbCls();
                            if (PayStationCls.OrgName == "")
                            {
                                PayStationCls.OrgName = "PayStation";
                            }
                            // Registration is seeded with OrgName, which defaults to "PayStation"
                            // when empty, and a blank phone number.
                            SetupRegistrationvalues(PayStationCls.OrgName, "");
                            // The reload below reads file1 (psdbPath), not strDestPath. It sees
                            // the copied demo data only when both paths name the same file.
                            string strDestPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Paystation\mdb\PayStationDb.PSE";
                            if (File.Exists(strDestPath))
                            {
                                // Deleting first makes sure the !File.Exists guard below passes.
                                // File.Copy without the overwrite flag would throw if the file
                                // were still there.
                                File.Delete(strDestPath);
                            }
                            PayStation.WelcomeScreen objWelcome;
                            objWelcome = new PayStation.WelcomeScreen();
                            // No, Yes and any other result each lead to a different branch. Only
                            // No and Yes install the demo data.
                            DialogResult result = objWelcome.ShowDialog();
                            if (result == DialogResult.No)
                            {
                                string startupPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                                string filetoCopy = System.IO.Path.Combine(startupPath, "PayStationDb_Demo.PSE");
                                if (!File.Exists(strDestPath))
                                {
                                    // Copies the demo database that ships next to the executable.
                                    // If that file is missing, File.Copy throws and the catch at
                                    // the bottom reports it.
                                    File.Copy(filetoCopy, strDestPath);
                                }
                                PayStationMainDbCls.dbobj = PayStationCls.DecryptAndDeserialize(file1, "AZPaySta");
                                if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                                {
                                    // These flags are set only in memory. They reach disk on a
                                    // later save, such as the one in frmPayStation_FormClosed.
                                    PayStationMainDbCls.dbobj.setobj[0].PNtoken = "DEFAULT";
                                    PayStationMainDbCls.dbobj.setobj[0].PNsharedsecret = "FALSE";
                                    // Saving IsLiveMode as false in the user settings makes the
                                    // test-mode branch of tag "3" apply.
                                    Properties.Settings.Default.IsLiveMode = false;
                                    Properties.Settings.Default.Save();
                                }
                            }
                            else if (result == DialogResult.Yes)
                            {
                                string startupPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                                string filetoCopy = System.IO.Path.Combine(startupPath, "PayStationDb_Demo.PSE");
                                if (!File.Exists(strDestPath))
                                {
                                    File.Copy(filetoCopy, strDestPath);
                                }
                                PayStationMainDbCls.dbobj = PayStationCls.DecryptAndDeserialize(file1, "AZPaySta");
                                if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                                {
                                    PayStationMainDbCls.dbobj.setobj[0].PNtoken = "DEFAULT";
                                    // Yes sets PNsharedsecret to "TRUE". On close, the data is
                                    // then written to the demo file name and copied over the main
                                    // file.
                                    PayStationMainDbCls.dbobj.setobj[0].PNsharedsecret = "TRUE";
                                    Properties.Settings.Default.IsLiveMode = false;
                                    Properties.Settings.Default.Save();
                                }
                            }
                            else
                            {
                                // Closed without Yes or No: if the fresh object has no settings
                                // list, the live-mode flag is cleared and Environment.Exit ends
                                // the process at once. FormClosed does not run in that case.
                                if (PayStationMainDbCls.dbobj.setobj == null)
                                {
                                    Properties.Settings.Default.IsLiveMode = false;
                                    Properties.Settings.Default.Save();
                                    Environment.Exit(0);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // File absent: the same first-run sequence as above. The directory is created,
                    // registration is seeded, the welcome screen is shown and the demo database is
                    // installed.
                    try
                    {
                        if (!Directory.Exists(PayStationCls.psdbFolder))
                        {
                            Directory.CreateDirectory(PayStationCls.psdbFolder);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    PayStationMainDbCls.dbobj = new PayStationDbCls();
                    // default values
                    if (PayStationCls.OrgName == "")
                    {
                        PayStationCls.OrgName = "PayStation";
                    }
                    SetupRegistrationvalues(PayStationCls.OrgName, "");
                    string strDestPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Paystation\mdb\PayStationDb.PSE";
                    if (File.Exists(strDestPath))
                    {
                        File.Delete(strDestPath);
                    }
                    PayStation.WelcomeScreen objWelcome;
                    objWelcome = new PayStation.WelcomeScreen();
                    DialogResult result = objWelcome.ShowDialog();
                    if (result == DialogResult.No)
                    {
                        string startupPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                        string filetoCopy = System.IO.Path.Combine(startupPath, "PayStationDb_Demo.PSE");
                        if (!File.Exists(strDestPath))
                        {
                            File.Copy(filetoCopy, strDestPath);
                        }
                        PayStationMainDbCls.dbobj = PayStationCls.DecryptAndDeserialize(file1, "AZPaySta");
                        if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                        {
                            PayStationMainDbCls.dbobj.setobj[0].PNtoken = "DEFAULT";
                            PayStationMainDbCls.dbobj.setobj[0].PNsharedsecret = "FALSE";
                            Properties.Settings.Default.IsLiveMode = false;
                            Properties.Settings.Default.Save();
                        }
                    }
                    else if (result == DialogResult.Yes)
                    {
                        string startupPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                        string filetoCopy = System.IO.Path.Combine(startupPath, "PayStationDb_Demo.PSE");
                        if (!File.Exists(strDestPath))
                        {
                            File.Copy(filetoCopy, strDestPath);
                        }
                        PayStationMainDbCls.dbobj = PayStationCls.DecryptAndDeserialize(file1, "AZPaySta");
                        if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                        {
                            PayStationMainDbCls.dbobj.setobj[0].PNtoken = "DEFAULT";
                            PayStationMainDbCls.dbobj.setobj[0].PNsharedsecret = "TRUE";
                            Properties.Settings.Default.IsLiveMode = false;
                            Properties.Settings.Default.Save();
                        }
                    }
                    else
                    {
                        if (PayStationMainDbCls.dbobj.setobj == null)
                        {
                            Properties.Settings.Default.IsLiveMode = false;
                            Properties.Settings.Default.Save();
                            Environment.Exit(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The suffix in the message shows which method failed, because Load only reports
                // its own errors.
                MessageBox.Show(ex.Message + "-getDbData");
                SysLog.LogWriter("frmPayStation - getDbData() - " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces regobj with one entry (id 1) holding the trimmed name and phone, then saves the
        /// whole database to psdbPath. A null argument throws at Trim and is caught here.
        /// </summary>
        private void SetupRegistrationvalues(string strCmpName, string strPhoneNumber)
        {
            try
            {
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
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmActivatePayStation - SetupRegistrationvalues() - " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the header name at startup. It checks that a registration entry exists, but
        /// CompNameUpdate then shows PayStationName from the settings.
        /// </summary>
        private void loadTitle()
        {
            try
            {
                if (PayStationMainDbCls.dbobj != null)
                {
                    if (PayStationMainDbCls.dbobj.regobj != null)
                    {
                        if (PayStationMainDbCls.dbobj.regobj.Count > 0)
                        {
                            CompNameUpdate(Convert.ToString(PayStationMainDbCls.dbobj.regobj[0].companyName));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmPayStation - loadTitle() - " + ex.Message);
            }
        }

        /// <summary>
        /// Thread-safe version of loadBidderDetails: every label write goes through BeginInvoke, so
        /// it can run on the threads started by tags "11" and "17". Both labels are zeroed first,
        /// then the record count and the sum of Amount are written. Records whose Amount text is
        /// "ExpressPay" or empty are counted but not added to the total. For example, amounts 10.5,
        /// ExpressPay and 4.5 give a count of 3 and a total of 15.00.
        /// </summary>
        private void loadBidderreviewDetails()
        {
            try
            {
                if (PayStationMainDbCls.dbobj != null)
                {
                    if (PayStationMainDbCls.dbobj.swipeobj != null)
                    {
                        lblTolal.BeginInvoke(new Action(() => lblTolal.Text = "0.00"));
                        lblBidCnt.BeginInvoke(new Action(() => lblBidCnt.Text = "0"));
                        if (PayStationMainDbCls.dbobj.swipeobj.Count > 0)
                        {
                            lblBidCnt.BeginInvoke(new Action(() => lblBidCnt.Text = Convert.ToString(PayStationMainDbCls.dbobj.swipeobj.Count)));
                            decimal total = 0;
                            string strResult;
                            for (int iItem = 0; iItem < PayStationMainDbCls.dbobj.swipeobj.Count; iItem++)
                            {
                                // Amount is compared as text, so it can hold the marker ExpressPay
                                // instead of a number.
                                strResult = Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[iItem].Amount);
                                if (strResult != "ExpressPay")
                                {
                                    if (Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[iItem].Amount) != "")
                                    {
                                        // Convert.ToDecimal follows the current culture. Text that
                                        // is not a number throws, and the catch shows the error
                                        // and logs it.
                                        total += Convert.ToDecimal(PayStationMainDbCls.dbobj.swipeobj[iItem].Amount);
                                    }
                                }
                            }
                            // N2 formats with group separators and two decimals in the current
                            // culture, so 1234.5 becomes 1,234.50 under en-US. The lambda captures
                            // total after the loop, so the queued update sees the final sum.
                            lblTolal.BeginInvoke(new Action(() => lblTolal.Text = total.ToString("N2")));
                        }
                    }
                    else
                    {
                        lblTolal.BeginInvoke(new Action(() => lblTolal.Text = "0.00"));
                        lblBidCnt.BeginInvoke(new Action(() => lblBidCnt.Text = "0"));
                    }
                }
                else
                {
                    lblTolal.BeginInvoke(new Action(() => lblTolal.Text = "0.00"));
                    lblBidCnt.BeginInvoke(new Action(() => lblBidCnt.Text = "0"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmPayStation - loadBidderDetails() - " + ex.Message);
            }
        }

        /// <summary>
        /// Same calculation as loadBidderreviewDetails, but it sets the labels directly, so it must
        /// run on the UI thread. It is called after a restore and by tag "16".
        /// </summary>
        private void loadBidderDetails()
        {
            try
            {
                if (PayStationMainDbCls.dbobj != null)
                {
                    if (PayStationMainDbCls.dbobj.swipeobj != null)
                    {
                        lblTolal.Text = "0.00";
                        lblBidCnt.Text = "0";
                        if (PayStationMainDbCls.dbobj.swipeobj.Count > 0)
                        {
                            lblBidCnt.Text = Convert.ToString(PayStationMainDbCls.dbobj.swipeobj.Count);
                            decimal total = 0;
                            string strResult;
                            for (int iItem = 0; iItem < PayStationMainDbCls.dbobj.swipeobj.Count; iItem++)
                            {
                                strResult = Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[iItem].Amount);
                                if (strResult != "ExpressPay")
                                {
                                    if (Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[iItem].Amount) != "")
                                    {
                                        total += Convert.ToDecimal(PayStationMainDbCls.dbobj.swipeobj[iItem].Amount);
                                    }
                                }
                            }
                            lblTolal.Text = total.ToString("N2");
                        }
                    }
                    else
                    {
                        lblTolal.Text = "0.00";
                        lblBidCnt.Text = "0";
                    }
                }
                else
                {
                    lblTolal.Text = "0.00";
                    lblBidCnt.Text = "0";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmPayStation - loadBidderDetails() - " + ex.Message);
            }
        }

        /// <summary>
        /// Report generation lives in the frmReview form. If none exists, a new one is created
        /// without being shown, and when there are no records its ResetTransAmount is applied to
        /// the header labels.
        /// </summary>
        private void ExportSwipeDetails()
        {
            try
            {
                if (frmrev != null)
                {
                    frmrev.GenerateReport_SwipeDetails();
                }
                else
                {
                    frmrev = new frmReview();
                    frmrev.GenerateReport_SwipeDetails();
                    if (PayStationMainDbCls.dbobj.swipeobj.Count == 0)
                    {
                        SettotalAmount objAmount = new SettotalAmount(frmrev.ResetTransAmount);
                        // Invoke on a delegate is a plain synchronous call on the current thread,
                        // not Control.Invoke. ResetTransAmount receives the two header labels.
                        objAmount.Invoke(lblTolal, lblBidCnt);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmPayStation - ExportSwipeDetails() - " + ex.Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread that tag "11" starts. frmReview.UploadSwipeDetails does the
        /// upload. Afterwards each UI change goes through Control.Invoke, and the last Invoke runs
        /// tag "17" on the UI thread, which returns home and recalculates the totals.
        /// </summary>
        private void UploadSwipeDetails()
        {
            try
            {
                if (frmrev != null)
                {
                    frmrev.UploadSwipeDetails();
                }
                else
                {
                    // With no frmReview form available, a new one is created without being shown,
                    // and its ResetTransAmount zeroes the header labels after the upload.
                    frmrev = new frmReview();
                    frmrev.UploadSwipeDetails();
                    SettotalAmount objAmount = new SettotalAmount(frmrev.ResetTransAmount);
                    objAmount.Invoke(lblTolal, lblBidCnt);
                }
                // Control.Invoke needs a window handle. This makes sure one exists before the
                // marshalled calls below.
                if (!this.IsHandleCreated) this.CreateControl();
                pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                pnlBanner.Invoke(new Action(() => pnlBanner.Visible = true));
                imgHome.Invoke(new Action(() => imgHome.Enabled = true));
                imgSwipe.Invoke(new Action(() => imgSwipe.Enabled = true));
                imgReview.Invoke(new Action(() => imgReview.Enabled = true));
                imgExport.Invoke(new Action(() => imgExport.Enabled = true));
                imgBackup.Invoke(new Action(() => imgBackup.Enabled = true));
                imgSetup.Invoke(new Action(() => imgSetup.Enabled = true));
                imgRestore.Invoke(new Action(() => imgRestore.Enabled = true));
                imgUtility.Invoke(new Action(() => imgUtility.Enabled = true));

                // Called through Invoke, so the dispatcher and the disposals it does run on the UI
                // thread.
                this.Invoke(new Action(() => ToggleMenuButtons("17")));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmPayStation - UploadSwipeDetails() - " + ex.Message);
            }
        }

        /// <summary>
        /// Sends nothing itself. It makes sure a frmReview form exists (resetting the labels when a
        /// new one is made), shows the banner again, hides the progress panel and runs tag "17".
        /// </summary>
        private void UploadSwipeDetailsforReview()
        {
            try
            {
                if (frmrev != null)
                {
                }
                else
                {
                    frmrev = new frmReview();
                    SettotalAmount objAmount = new SettotalAmount(frmrev.ResetTransAmount);
                    objAmount.Invoke(lblTolal, lblBidCnt);
                }
                pnlBanner.Visible = true;
                lblBanner.Visible = true;
                pnlProgress.Visible = false;
                ToggleMenuButtons("17");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmPayStation - UploadSwipeDetails() - " + ex.Message);
            }
        }

        /// <summary>
        /// Restore. The user picks a .PSE file, which is decrypted into
        /// PayStationRestoreMainDbCls.dbobj and unlocked with the password of its first settings
        /// entry or with PayStationCls.sMasterPwd. After confirmation, the file's swipe records are
        /// merged into the current ones. A record is kept only if its CardType appears in the
        /// current cardtype list, and it gets a new SwipeId and normalised names. Duplicate bidder
        /// numbers ask the user what to do. The merged list replaces swipeobj and is saved.
        /// </summary>
        private void fileopenPayStationDb()
        {
            try
            {
                string fileopen = string.Empty;
                // Displays an OpenFileDialog so the user can select a file.  
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                // The dialog starts in the current user's Favorites folder, built from
                // Environment.UserName. The user can still browse anywhere.
                string UserName = Environment.UserName;
                string path = "C:\\Users\\" + UserName + "\\Favorites";
                openFileDialog1.InitialDirectory = path;
                openFileDialog1.Title = "Open File Dialog";
                openFileDialog1.Filter = "PSE Files (*.PSE)|*.PSE";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Assigns the selected file name to our string variable  
                    fileopen = openFileDialog1.FileName;
                    if (File.Exists(fileopen))
                    {
                        // Decrypted once here only to read the hint and the password. It is
                        // decrypted again after the user confirms the restore.
                        PayStationRestoreMainDbCls.dbobj = PayStationCls.DecryptAndDeserialize(fileopen, "AZPaySta");
                        List<PayStationSetUpConfigCls> lstexistsp = PayStationRestoreMainDbCls.dbobj.setobj;
                        // A file with no settings entries cannot be checked against a password, so
                        // the restore ends without any message.
                        if (lstexistsp.Count > 0)
                        {
                            // The stored hint from the chosen file is shown in the prompt.
                            string dbPassword = InputBox("Please enter password ( Hint : " + lstexistsp[0].passwordHint + ")", "Password to Restore", "");
                            // A blank or all-space answer is treated as a cancel, and the method
                            // returns without a message.
                            if (dbPassword.Trim() != "")
                            {
                                if (lstexistsp.Count > 0)
                                {
                                    // Either the file's own password or the master password
                                    // unlocks it. Only the typed text is trimmed, and the
                                    // comparison is exact and case-sensitive.
                                    if (lstexistsp[0].password != dbPassword.Trim())
                                    {
                                        if (PayStationCls.sMasterPwd != dbPassword.Trim())
                                        {
                                            MessageBox.Show("Password mismatch, please try again");
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Selected file corrupted");
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                    DialogResult restoreResult = MessageBox.Show("Are you sure you want to restore the transaction?", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (restoreResult == DialogResult.Yes)
                    {
                        if (File.Exists(fileopen))
                        {
                            // lstresult starts as a new list holding the current records, so
                            // swipeobj itself is not changed until the assignment after the loop.
                            // The record objects themselves are shared, not copied.
                            List<PayStationSwipeCls> lstoriginal = PayStationMainDbCls.dbobj.swipeobj;
                            PayStationRestoreMainDbCls.dbobj = PayStationCls.DecryptAndDeserialize(fileopen, "AZPaySta");

                            List<PayStationSetUpConfigCls> lstupdatesp = PayStationRestoreMainDbCls.dbobj.setobj;
                            List<PayStationSwipeCls> lstnew = PayStationRestoreMainDbCls.dbobj.swipeobj;

                            List<PayStationSwipeCls> lstnew1 = new List<PayStationSwipeCls>();
                            List<PayStationSwipeCls> lstexist = new List<PayStationSwipeCls>();
                            List<PayStationSwipeCls> lstresult = new List<PayStationSwipeCls>();

                            lstnew1 = lstnew;
                            lstexist = lstoriginal;

                            lstresult.Clear();

                            // With no current records, the merge starts from an empty list.
                            if (lstexist != null)
                            {
                                lstresult.AddRange(lstexist);
                            }

                            // blnduplicatefound turns true after a Yes, so later duplicates are
                            // added without asking. blnCancelDuplicateFixing turns true after
                            // Cancel and moves the next pass to the bulk branch.
                            bool blnduplicatefound = false;
                            bool blnCancelDuplicateFixing = false;
                            int nrecordsadded = 0;

                            for (int outercounter = 0; outercounter <= lstnew1.Count - 1; outercounter++)
                            {
                                List<PayStationSwipeCls> lstrecords = new List<PayStationSwipeCls>();
                                long intBidderNumber = lstnew1[outercounter].BidderNumber;
                                if (blnCancelDuplicateFixing == false)
                                {
                                    // Duplicates are looked up in lstresult, which grows while
                                    // records are added. Two records with the same bidder number
                                    // inside the restored file therefore also trigger the prompt.
                                    lstrecords = lstresult.Where(cntQr => cntQr.BidderNumber == intBidderNumber).ToList();
                                    if (lstrecords.Count > 0)
                                    {
                                        if (blnduplicatefound == false)
                                        {
                                            // Answers: Yes adds this record and stops asking, OK
                                            // adds this one and asks again next time, Ignore skips
                                            // it, and Cancel drops it and switches to bulk mode.
                                            PayStation.UIMessage frmduplicate = new PayStation.UIMessage("Bidder Number (" + intBidderNumber.ToString() + ") already exists, do you want to add?");
                                            DialogResult dr = frmduplicate.ShowDialog();
                                            if (dr == DialogResult.Yes)
                                            {
                                                blnduplicatefound = true;
                                                // The allowed card types are a comma list, and each
                                                // part is trimmed before it is compared. With "A,
                                                // B", a record of type "B" is added. If a type
                                                // appears twice in the list, the record is added
                                                // once for each match.
                                                string strvalue = Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].cardtype);
                                                string[] result = strvalue.Split(',');
                                                for (int i = 0; i < result.Length; i++)
                                                {
                                                    if (lstnew1[outercounter].CardType.ToString().Trim() == result[i].Trim())
                                                    {
                                                        // A new SwipeId keeps merged records from sharing an
                                                        // identity with existing ones. The bulk branch
                                                        // relies on this id to spot records it has already
                                                        // added.
                                                        lstnew1[outercounter].SwipeId = Guid.NewGuid().ToString();
                                                        // Bidder name: null becomes "LastName FirstName",
                                                        // one word "X" becomes "X LastName", three words "A
                                                        // B C" become "A-B C", and two or four or more words
                                                        // stay as they are.
                                                        if (lstnew1[outercounter].BidderName == null)
                                                            lstnew1[outercounter].BidderName = "LastName FirstName";
                                                        else
                                                        {
                                                            var strsplitResult1 = lstnew1[outercounter].BidderName.Split(' ');
                                                            if (strsplitResult1.Length != 0)
                                                            {
                                                                if (strsplitResult1.Length == 1)
                                                                    lstnew1[outercounter].BidderName = lstnew1[outercounter].BidderName + " LastName";
                                                                else if (strsplitResult1.Length == 3)
                                                                    lstnew1[outercounter].BidderName = strsplitResult1[0] + "-" + strsplitResult1[1] + " " + strsplitResult1[2];
                                                            }
                                                        }
                                                        // Same rules for the card holder name, but without a
                                                        // null check. A null name throws, and the outer
                                                        // catch reports it as an invalid file.
                                                        var strsplitResult = lstnew1[outercounter].CardHolderName.Split(' ');
                                                        if (strsplitResult.Length != 0)
                                                        {
                                                            if (strsplitResult.Length == 1)
                                                                lstnew1[outercounter].CardHolderName = lstnew1[outercounter].CardHolderName + " LastName";
                                                            else if (strsplitResult.Length == 3)
                                                                lstnew1[outercounter].CardHolderName = strsplitResult[0] + "-" + strsplitResult[1] + " " + strsplitResult[2];
                                                        }

                                                        lstresult.Add(lstnew1[outercounter]);
                                                        nrecordsadded++;
                                                    }
                                                }
                                            }
                                            else if (dr == DialogResult.OK)
                                            {
                                                string strvalue = Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].cardtype);
                                                string[] result = strvalue.Split(',');
                                                for (int i = 0; i < result.Length; i++)
                                                {
                                                    if (lstnew1[outercounter].CardType.ToString().Trim() == result[i].Trim())
                                                    {
                                                        lstnew1[outercounter].SwipeId = Guid.NewGuid().ToString();
                                                        if (lstnew1[outercounter].BidderName == null)
                                                            lstnew1[outercounter].BidderName = "LastName FirstName";
                                                        else
                                                        {
                                                            var strsplitResult1 = lstnew1[outercounter].BidderName.Split(' ');
                                                            if (strsplitResult1.Length != 0)
                                                            {
                                                                if (strsplitResult1.Length == 1)
                                                                    lstnew1[outercounter].BidderName = lstnew1[outercounter].BidderName + " LastName";
                                                                else if (strsplitResult1.Length == 3)
                                                                    lstnew1[outercounter].BidderName = strsplitResult1[0] + "-" + strsplitResult1[1] + " " + strsplitResult1[2];
                                                            }
                                                        }
                                                        var strsplitResult = lstnew1[outercounter].CardHolderName.Split(' ');
                                                        if (strsplitResult.Length != 0)
                                                        {
                                                            if (strsplitResult.Length == 1)
                                                                lstnew1[outercounter].CardHolderName = lstnew1[outercounter].CardHolderName + " LastName";
                                                            else if (strsplitResult.Length == 3)
                                                                lstnew1[outercounter].CardHolderName = strsplitResult[0] + "-" + strsplitResult[1] + " " + strsplitResult[2];
                                                        }
                                                        lstresult.Add(lstnew1[outercounter]);
                                                        nrecordsadded++;
                                                    }
                                                }
                                            }
                                            else if (dr == DialogResult.Ignore)
                                            {
                                                // Ignore skips this record only. The next restored
                                                // record is checked as usual.
                                                continue;
                                            }
                                            else if (dr == DialogResult.Cancel)
                                            {
                                                // This record is not added. From the next pass on,
                                                // the bulk branch handles everything that is left.
                                                blnCancelDuplicateFixing = true;
                                            }
                                        }
                                        else
                                        {
                                            // Yes was given earlier, so this duplicate is added
                                            // without another prompt, using the same card-type and
                                            // name rules.
                                            string strvalue = Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].cardtype);
                                            string[] result = strvalue.Split(',');
                                            for (int i = 0; i < result.Length; i++)
                                            {
                                                if (lstnew1[outercounter].CardType.ToString().Trim() == result[i].Trim())
                                                {
                                                    lstnew1[outercounter].SwipeId = Guid.NewGuid().ToString();
                                                    if (lstnew1[outercounter].BidderName == null)
                                                        lstnew1[outercounter].BidderName = "LastName FirstName";
                                                    else
                                                    {
                                                        var strsplitResult1 = lstnew1[outercounter].BidderName.Split(' ');
                                                        if (strsplitResult1.Length != 0)
                                                        {
                                                            if (strsplitResult1.Length == 1)
                                                                lstnew1[outercounter].BidderName = lstnew1[outercounter].BidderName + " LastName";
                                                            else if (strsplitResult1.Length == 3)
                                                                lstnew1[outercounter].BidderName = strsplitResult1[0] + "-" + strsplitResult1[1] + " " + strsplitResult1[2];
                                                        }
                                                    }
                                                    var strsplitResult = lstnew1[outercounter].CardHolderName.Split(' ');
                                                    if (strsplitResult.Length != 0)
                                                    {
                                                        if (strsplitResult.Length == 1)
                                                            lstnew1[outercounter].CardHolderName = lstnew1[outercounter].CardHolderName + " LastName";
                                                        else if (strsplitResult.Length == 3)
                                                            lstnew1[outercounter].CardHolderName = strsplitResult[0] + "-" + strsplitResult[1] + " " + strsplitResult[2];
                                                    }
                                                    lstresult.Add(lstnew1[outercounter]);
                                                    nrecordsadded++;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A record with no duplicate is added only when an allowed
                                        // card-type list exists. With an empty list, every record
                                        // is dropped.
                                        if (Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].cardtype) != "" && PayStationMainDbCls.dbobj.setobj[0].cardtype != null)
                                        {
                                            string strvalue = Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].cardtype);
                                            string[] result = strvalue.Split(',');
                                            for (int i = 0; i < result.Length; i++)
                                            {
                                                if (lstnew1[outercounter].CardType.ToString().Trim() == result[i].Trim())
                                                {
                                                    lstnew1[outercounter].SwipeId = Guid.NewGuid().ToString();
                                                    if (lstnew1[outercounter].BidderName == null)
                                                        lstnew1[outercounter].BidderName = "LastName FirstName";
                                                    else
                                                    {
                                                        var strsplitResult1 = lstnew1[outercounter].BidderName.Split(' ');
                                                        if (strsplitResult1.Length != 0)
                                                        {
                                                            if (strsplitResult1.Length == 1)
                                                                lstnew1[outercounter].BidderName = lstnew1[outercounter].BidderName + " LastName";
                                                            else if (strsplitResult1.Length == 3)
                                                                lstnew1[outercounter].BidderName = strsplitResult1[0] + "-" + strsplitResult1[1] + " " + strsplitResult1[2];
                                                        }
                                                    }
                                                    var strsplitResult = lstnew1[outercounter].CardHolderName.Split(' ');
                                                    if (strsplitResult.Length != 0)
                                                    {
                                                        if (strsplitResult.Length == 1)
                                                            lstnew1[outercounter].CardHolderName = lstnew1[outercounter].CardHolderName + " LastName";
                                                        else if (strsplitResult.Length == 3)
                                                            lstnew1[outercounter].CardHolderName = strsplitResult[0] + "-" + strsplitResult[1] + " " + strsplitResult[2];
                                                    }
                                                    lstresult.Add(lstnew1[outercounter]);
                                                    nrecordsadded++;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Bulk mode after Cancel: takes every restored record whose
                                    // bidder number is not in the live swipeobj, then adds those
                                    // with an allowed card type whose SwipeId is not already in
                                    // lstresult, and finally leaves the outer loop. All remaining
                                    // duplicates are dropped, and records added in earlier passes
                                    // are skipped through the SwipeId check.
                                    List<PayStationSwipeCls> objLstRecords = new List<PayStationSwipeCls>();
                                    for (int iItem = 0; iItem < lstnew1.Count; iItem++)
                                    {
                                        int index = PayStationMainDbCls.dbobj.swipeobj.FindIndex(t => t.BidderNumber == lstnew1[iItem].BidderNumber);
                                        if (index == -1) objLstRecords.Add(lstnew1[iItem]);
                                    }
                                    for (int innercounter = 0; innercounter < objLstRecords.Count; innercounter++)
                                    {
                                        string strvalue = Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].cardtype);
                                        string[] result = strvalue.Split(',');
                                        for (int i = 0; i < result.Length; i++)
                                        {
                                            if (objLstRecords[innercounter].CardType.ToString().Trim() == result[i].Trim())
                                            {
                                                int index = lstresult.FindIndex(t => t.SwipeId == objLstRecords[innercounter].SwipeId);
                                                if (index == -1)
                                                {
                                                    objLstRecords[innercounter].SwipeId = Guid.NewGuid().ToString();
                                                    lstresult.Add(objLstRecords[innercounter]);
                                                    nrecordsadded++;
                                                }
                                            }
                                        }
                                    }

                                    break;
                                }

                            }

                            // The merged list replaces the live one and is saved at once. The
                            // count message comes after the save.
                            PayStationMainDbCls.dbobj.swipeobj = lstresult;
                            PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");

                            MessageBox.Show(nrecordsadded.ToString() + " record(s) imported successfully!", "PayStation Pro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            List<PayStationSwipeCls> lstbidder = PayStationMainDbCls.dbobj.swipeobj;


                            // Compares the total count with the distinct count of bidder numbers.
                            // For example, 101, 102, 101 gives 3 against 2, which opens
                            // frmBidderDuplicates.
                            var bidderCount = lstbidder.Select(t => t.BidderNumber).ToList();
                            var distinctBidder = lstbidder.Select(t => t.BidderNumber).Distinct().ToList();

                            if (bidderCount.Count != distinctBidder.Count)
                            {
                                PayStation.frmBidderDuplicates frm = new PayStation.frmBidderDuplicates("Restore Data Complete!\nDuplicate bidder number exist. Do you want ot resolve now?");
                                frm.ShowDialog();
                            }

                            // Tag "2" rebuilds the frmReview screen on the merged data, the labels
                            // are recounted on the UI thread, and ShadowDatabackup runs last.
                            ToggleMenuButtons("2");
                            loadBidderDetails();
                            PayStationCls.ShadowDatabackup();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure during restore, including a bad password file or a null name, ends
                // up with this same invalid-file message. The real cause goes only to the log.
                MessageBox.Show("Please select a valid database file or the database may be crashed.Please select a different database file.");
                SysLog.LogWriter("frmPayStation - fileopenPayStationDb() - " + ex.Message);
            }
        }

        #region Form Controls Event

        /// <summary>
        /// Each toolbar picture passes its designer Tag to the dispatcher: "0" for Home up to "8"
        /// for Register.
        /// </summary>
        private void imgHome_Click(object sender, EventArgs e)
        {
            ToggleMenuButtons(imgHome.Tag.ToString());
        }

        private void imgSwipe_Click(object sender, EventArgs e)
        {
            ToggleMenuButtons(imgSwipe.Tag.ToString());
        }

        private void imgReview_Click(object sender, EventArgs e)
        {
            ToggleMenuButtons(imgReview.Tag.ToString());
        }

        private void imgUtility_Click(object sender, EventArgs e)
        {
            ToggleMenuButtons(imgUtility.Tag.ToString());
        }

        /// <summary>
        /// After the dispatcher returns (tag "4" blocks while setup is open), the header name is
        /// refreshed from PayStationName. Errors are ignored at both levels.
        /// </summary>
        private void imgSetup_Click(object sender, EventArgs e)
        {
            try
            {
                ToggleMenuButtons(imgSetup.Tag.ToString());
                try
                {
                    if (PayStationMainDbCls.dbobj != null)
                    {
                        if (PayStationMainDbCls.dbobj.setobj != null)
                        {
                            if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                            {
                                lblPayStation.Text = Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].PayStationName);
                            }
                        }
                    }
                }
                catch
                {

                }
            }
            catch (Exception ex)
            {
                string err1 = ex.Message.ToString();
            }
        }

        private void imgExport_Click(object sender, EventArgs e)
        {
            ToggleMenuButtons(imgExport.Tag.ToString());
        }

        private void imgBackup_Click(object sender, EventArgs e)
        {
            ToggleMenuButtons(imgBackup.Tag.ToString());
        }

        private void imgRestore_Click(object sender, EventArgs e)
        {
            ToggleMenuButtons(imgRestore.Tag.ToString());
        }

        private void imgRegister_Click(object sender, EventArgs e)
        {
            ToggleMenuButtons(imgRegister.Tag.ToString());
        }

        private void lnkweb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opening the site is left entirely to PayStationCls.OpenMileVioURL. The other link
            // handlers below do the same.
            PayStationCls.OpenMileVioURL();
        }

        /// <summary>
        /// Order matters here. The single-instance check leaves early, getDbData must fill dbobj
        /// before loadTitle and the totals refresh read it, and setEnableDisable(false) starts with
        /// the admin controls disabled.
        /// </summary>
        private void frmPayStation_Load(object sender, EventArgs e)
        {
            try
            {
                // The current process is one of those named "PayStation", so more than one match
                // means another copy is already running.
                if (CheckProcessExistanceByName("PayStation"))
                {
                    MessageBox.Show("Already an instance of Paystation is running", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Application.Exit followed by return stops any further loading in this
                    // handler.
                    Application.Exit();
                    return;
                }
                lblVersionTxt.Text = "Version " + PayStationCls.PayStationVersion;
                setMDIbgColor();
                setEnableDisable(false);
                getDbData();
                loadTitle();
                lblBidCnt.BringToFront();
                // Its BeginInvoke calls work here because the form's handle already exists during
                // Load.
                loadBidderreviewDetails();
                prgbar.Style = ProgressBarStyle.Marquee;
                prgbar.MarqueeAnimationSpeed = 100;
                // Maximizing is limited by MaximumSize (865×653) set in the designer, and
                // frmPayStation_SizeChanged snaps the size back as well.
                WindowState = FormWindowState.Maximized;
                StartPosition = FormStartPosition.CenterScreen;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmPayStation - frmPayStation_Load() - " + ex.Message);
            }
        }

        /// <summary>
        /// Handles the login result from frmLogin. True shows the logout caption and enables the
        /// admin controls. False goes back to the login caption, disables them, hides menuLock,
        /// disposes the login form and returns home.
        /// </summary>
        private void frmlogin_menulogin(bool mnushow)
        {
            try
            {
                if (mnushow)
                {
                    menuLogins.Text = "Admin Login";
                    menuLogin.Text = "Admin Logout";
                    setEnableDisable(true);
                    hasLogged = true;
                    setLoginMenuEnable();
                }
                else
                {
                    menuLogins.Text = "Admin Login";
                    menuLogin.Text = "Admin Login";
                    setEnableDisable(false);
                    hasLogged = false;
                    menuLock.Visible = false;
                    if (frmlogin != null)
                    {
                        frmlogin.Dispose();
                        frmlogin.Close();
                        frmlogin = null;
                    }


                    ToggleMenuButtons("0");

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmPayStation - frmlogin_menulogin() - " + ex.Message);
            }

        }

        /// <summary>
        /// A toggle: when someone is logged in, the item logs out. When no password is set, setup
        /// opens instead, and a password entered there logs the user in directly.
        /// </summary>
        private void menuLogin_Click(object sender, EventArgs e)
        {
            try
            {
                if (!hasLogged)
                {
                    // The Count check runs first, so an empty settings list goes to setup instead
                    // of reading setobj[0].
                    if (PayStationMainDbCls.dbobj.setobj.Count > 0 && PayStationMainDbCls.dbobj.setobj[0].password != "")
                    {
                        frmlogin = new frmLogin();
                        frmlogin.menulogin += new frmLogin.onlogin(frmlogin_menulogin);
                        frmlogin.ShowDialog();
                    }
                    else
                    {
                        frmSetupConfig Loginsetup;
                        Loginsetup = new frmSetupConfig();
                        Loginsetup.ShowDialog();
                        // Reads setobj[0] after setup closes. If setup saved nothing, this throws
                        // and the catch shows and logs the error.
                        if (PayStationMainDbCls.dbobj.setobj[0].password != "")
                        {
                            frmlogin_menulogin(true);
                        }
                    }

                }
                else
                {
                    frmlogin_menulogin(false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmPayStation - menuLogin_Click() - " + ex.Message);
            }
        }

        private void menuLock_Click(object sender, EventArgs e)
        {

        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            // Ends the message loop. FormClosed then runs its save logic as the window closes.
            Application.Exit();
        }

        #endregion

        /// <summary>
        /// Saves according to the mode flag. PNsharedsecret "FALSE" writes PayStationDb.PSE under
        /// ApplicationData and copies it over the demo file in the program folder. "TRUE" writes
        /// PayStationDb_Demo.PSE under ApplicationData and copies it over PayStationDb.PSE. Any
        /// other value saves nothing. The application exits afterwards in every case.
        /// </summary>
        private void frmPayStation_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (PayStationMainDbCls.dbobj != null)
            {
                if (PayStationMainDbCls.dbobj.setobj != null)
                {
                    if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                    {
                        if (PayStationMainDbCls.dbobj.setobj[0].PNsharedsecret == "FALSE")
                        {
                            string sPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Paystation\mdb\PayStationDb.PSE";
                            PayStationMainDbCls.dbobj.setobj[0].PNsharedsecret = "FALSE";
                            PayStationCls.EncryptAndSerialize(sPath, PayStationMainDbCls.dbobj, "AZPaySta");
                            if (File.Exists(sPath))
                            {
                                string startupPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                                string filetoCopy = System.IO.Path.Combine(startupPath, "PayStationDb_Demo.PSE");
                                // The overwrite flag is true, so the demo file next to the
                                // executable is replaced by the current data.
                                File.Copy(sPath, filetoCopy, true);
                            }
                        }
                        else if (PayStationMainDbCls.dbobj.setobj[0].PNsharedsecret == "TRUE")
                        {
                            string sPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Paystation\mdb\PayStationDb_Demo.PSE";
                            PayStationMainDbCls.dbobj.setobj[0].PNsharedsecret = "TRUE";
                            PayStationCls.EncryptAndSerialize(sPath, PayStationMainDbCls.dbobj, "AZPaySta");
                            if (File.Exists(sPath))
                            {
                                string filetoCopy = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Paystation\mdb\PayStationDb.PSE";
                                // The overwrite flag is true, so the main database file is
                                // replaced by the copy just written to the demo name.
                                File.Copy(sPath, filetoCopy, true);
                            }
                        }
                    }
                }
            }
            Application.Exit();
        }

        private void UpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new update dialog is built on every click, not cached like the support dialogs.
            frmCheckUpdate = new frmCheckupdate();
            frmCheckUpdate.ShowDialog();
        }

        private void mnuAboutus_Click(object sender, EventArgs e)
        {
            this.frmAbout = new frmAbout();
            this.frmAbout.ShowDialog();
        }

        private void deviceSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the warning first, then tag "10" opens the device form as an MDI child. The
            // warning text does not affect that step.
            MessageBox.Show("Do not change these settings unless new ones are provided by MileVio.  Default settings are  Vendor ID: 0980 and Product Code 9025");
            ToggleMenuButtons("10");
        }

        /// <summary>
        /// SyncProcess1 fills PayStationCls.strMatches and strunMatch. If either one has text, both
        /// lists are shown and Yes runs SyncProcess2. When both are empty, nothing more happens and
        /// no message is shown.
        /// </summary>
        private void sync1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string strshowlist = "";
                PayStationCls.SyncProcess1();
                if (PayStationCls.strMatches != "")
                {
                    strshowlist = Environment.NewLine + "User of bidder IDs in PS are found in the ACP " + Environment.NewLine + PayStationCls.strMatches;
                }
                if (PayStationCls.strunMatch != "")
                {
                    strshowlist = strshowlist + Environment.NewLine + "User of bidder IDs in PS but not ACP " + Environment.NewLine + PayStationCls.strunMatch;
                }
                if (PayStationCls.strMatches != "" || PayStationCls.strunMatch != "")
                {
                    DialogResult dr = MessageBox.Show(strshowlist + Environment.NewLine + "Are you sure you want to continue with Invoice totals sync process", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        PayStationCls.SyncProcess2();
                        MessageBox.Show("Invoice totals sync process completed successfully");
                        ToggleMenuButtons("2");
                    }
                    else
                    {
                        ToggleMenuButtons("2");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmPayStation - sync1ToolStripMenuItem_Click() - " + ex.Message);
            }
        }

        private void sync2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Skips the matching step and asks directly before SyncProcess2. Either way the
                // view moves to tag "2" only after a Yes.
                DialogResult dr = MessageBox.Show(Environment.NewLine + "Are you sure you want to continue with Invoice totals sync process", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    PayStationCls.SyncProcess2();
                    MessageBox.Show("Sync process completed successfully");
                    ToggleMenuButtons("2");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmPayStation - sync2ToolStripMenuItem_Click() - " + ex.Message);
            }
        }

        private void BatchProcessingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a SoftwareStatus of "full" may start the upload flow of tag "11". Any other
            // value shows the demo message.
            if (PayStationCls.SoftwareStatus == "full")
            {
                ToggleMenuButtons("11");
            }
            else
            {
                MessageBox.Show("Batch processing is not allowed in demo version");
            }
        }

        private void rdbBatchPrcessing_Click(object sender, EventArgs e)
        {
            // Same rule as BatchProcessingToolStripMenuItem_Click.
            if (PayStationCls.SoftwareStatus == "full")
            {
                ToggleMenuButtons("11");
            }
            else
            {
                MessageBox.Show("Batch processing is not allowed in demo version");
            }
        }

        private void frmexp_CloseExportWindow(string toggle)
        {
            // Raised when the modal export dialog closes. The app returns to home and ignores the
            // string it is given.
            ToggleMenuButtons("0");
        }

        /// <summary>
        /// Returns true only when more than one process has this name. For example, two running
        /// copies give Length 2 and the result is true. Any error leaves the result false.
        /// </summary>
        private bool CheckProcessExistanceByName(string processName)
        {
            bool isRunning = false;
            try
            {
                Process[] pname = Process.GetProcessesByName(processName);
                if (pname.Length > 1)
                {
                    isRunning = true;
                }
                else
                {
                    isRunning = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmPayStation - CheckProcessExistanceByName() - " + ex.Message);
            }
            return isRunning;
        }

        private void activateFullVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tag "12" builds a new activation dialog and shows it modally.
            ToggleMenuButtons("12");
        }

        private void aboutUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the bundled PDF with its associated program through the shell. There is no try
            // block here.
            Process.Start(Application.StartupPath + "\\PayStationHelp.pdf");
        }

        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tag "13" shows the cached license dialog.
            ToggleMenuButtons("13");
        }

        private void lblLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PayStationCls.OpenMileVioURL();
        }

        private void lnkweb_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PayStationCls.OpenMileVioURL();
        }

        private void lnkLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PayStationCls.OpenMileVioURL();
        }

        /// <summary>
        /// Matches frmReview.ResetTransAmount, which ExportSwipeDetails, UploadSwipeDetails and
        /// UploadSwipeDetailsforReview call with the two header labels.
        /// </summary>
        public delegate void SettotalAmount(Label lblTolal, Label lblBidCnt);
        public delegate void delStatusvalue(string strValue);
        public delegate void downloadStatusvalue(string strValue);

        private void getSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tag "14" shows the cached support dialog.
            ToggleMenuButtons("14");
        }

        private void beanstreamSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tag "15" shows the cached support dialog for the IsBeanStream processor.
            ToggleMenuButtons("15");
        }

        /// <summary>
        /// Runs on its own thread, started by tag "11": hides the banner, shows the progress panel
        /// and disables the toolbar pictures. Each change goes through the owning control's Invoke,
        /// which blocks this thread until the UI thread has applied it. The Cancel path of tag "11"
        /// and UploadSwipeDetails re-enable the pictures.
        /// </summary>
        public void LoadProgress()
        {
            pnlBanner.Invoke(new Action(() => pnlBanner.Visible = false));
            lblBanner.Invoke(new Action(() => lblBanner.Visible = false));
            pnlProgress.Invoke(new Action(() => pnlProgress.Visible = true));
            imgHome.Invoke(new Action(() => imgHome.Enabled = false));
            imgSwipe.Invoke(new Action(() => imgSwipe.Enabled = false));
            imgReview.Invoke(new Action(() => imgReview.Enabled = false));
            imgExport.Invoke(new Action(() => imgExport.Enabled = false));
            imgBackup.Invoke(new Action(() => imgBackup.Enabled = false));
            imgSetup.Invoke(new Action(() => imgSetup.Enabled = false));
            imgRestore.Invoke(new Action(() => imgRestore.Enabled = false));
            imgUtility.Invoke(new Action(() => imgUtility.Enabled = false));
        }

        private void cPSSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tag "18" shows the cached support dialog.
            ToggleMenuButtons("18");
        }

        private void lnkBanner_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PayStationCls.OpenMileVioURL();
        }

        private void optimalPaymentSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tag "19" shows the cached support dialog for the IsOptimal processor.
            ToggleMenuButtons("19");
        }

        /// <summary>
        /// Any width over 865 or height over 642 snaps the form back to MaximumSize. This is what
        /// keeps the maximize request made in Load within the designed size.
        /// </summary>
        private void frmPayStation_SizeChanged(object sender, EventArgs e)
        {
            if (this.Width > 865 || this.Height > 642)
            {

                Width = MaximumSize.Width;
                Height = MaximumSize.Height;
            }
            else if (this.Width == MaximumSize.Width && this.Height == MaximumSize.Height)
            {
                this.TopMost = false;
                this.StartPosition = FormStartPosition.CenterScreen;
                this.FormBorderStyle = FormBorderStyle.Sizable;
                
            }
        }

        private void frmPayStation_Resize(object sender, EventArgs e)
        {
            // Every resize clears TopMost, so the window never stays above other applications
            // after its size changes.
            this.TopMost = false;
        }

        private void lblVersionTxt_Click(object sender, EventArgs e)
        {
            // Wired in the designer to the toolMax item as its maximize action. It makes the
            // border sizable and sets the size to MaximumSize.
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            Width = MaximumSize.Width;
            Height = MaximumSize.Height;

        }

        private void toolMin_Click(object sender, EventArgs e)
        {
            // The custom minimize item stands in for the hidden control box (ControlBox is false).
            // It acts only when the window is not already minimized.
            if (WindowState != FormWindowState.Minimized)
                this.WindowState = FormWindowState.Minimized;


        }

        private void toolClose_Click(object sender, EventArgs e)
        {
            // Refreshes the backup before closing by deleting BackupPath and copying psdbPath over
            // it. Close then raises FormClosed, which saves by mode, so the backup holds the file
            // as it was before that final save.
            if (File.Exists(PayStationCls.BackupPath))
                File.Delete(PayStationCls.BackupPath);
            File.Copy(PayStationCls.psdbPath, PayStationCls.BackupPath, true);
            this.Close();
            Application.Exit();
        }






    }
}
