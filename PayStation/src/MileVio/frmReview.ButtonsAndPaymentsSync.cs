/*
 * Handles the review screen's buttons: reprinting receipts for selected grid rows, deleting
 * selected swipe records and saving the database, toggling the grid's sort, and starting payment
 * syncs on background threads. Reprint passes the swipe id and receipt kind to the PrintPage
 * handler through lblswipeid.Text and the org and card flags, which MyPrintDocument.Print() reads
 * while it runs. A sync click validates the grid, disables the parent form's navigation images,
 * then starts LoadProgress and the sync method on separate threads that reach controls through
 * Invoke. The string flag GridValidation ("true"/"false") carries the validation outcome between
 * the click handlers and GetThirdsync, and PayStationCls.isProcessRunning marks a sync in
 * progress. OnBeginPrint and OnPrintPage split strContent into lines and print them page by page.
 */
using MileVio.Global_Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using PayStation.Global_Class;
using PayStation;
using System.Data;
using System.Threading;
using System.Drawing;
namespace MileVio
{
    public partial class frmReview : Form
    {
        #region Event Handlers
        /// <summary>
        /// Builds the swipe report only when the list view holds items. An exception whose message
        /// is exactly the LINQ null-source text is swallowed with no message or log; any other is
        /// shown and logged. GridValidation is reset to "false" only when nothing throws, so the
        /// next sync click goes through Validategrid again.
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstReview.Items.Count > 0)
                    GenerateReport_SwipeDetails();
                GridValidation = "false";
            }
            catch (Exception ex)
            {
                if (ex.Message == "Value cannot be null.\r\nParameter name: source")
                {
                }
                else
                {
                    MessageBox.Show(ex.Message);
                    SysLog.LogWriter("frmReview - btnReport_Click() - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Prints one or two receipts per selected grid row: one in the org layout when printOrg is
        /// set, then one in the card layout when printCard is set. With both settings on, three
        /// selected rows give six print jobs. With neither on, nothing prints and the user is sent
        /// to SETUP.
        /// </summary>
        private void btnReprint_Click(object sender, EventArgs e)
        {
            try
            {
                if (GrdReview.SelectedRows.Count > 0)
                {
                    // setobj[0] is read as the settings record; an empty setobj list throws here
                    // and lands in the catch, which shows the printer message.
                    if (PayStationMainDbCls.dbobj.setobj[0].printOrg == false && PayStationMainDbCls.dbobj.setobj[0].printCard == false)
                    {
                        MessageBox.Show("Please select a receipt format in the SETUP form");
                        return;
                    }
                    for (int i = 0; i <= GrdReview.SelectedRows.Count - 1; i++)
                    {
                        // The PrintPage handler takes the swipe id from this label, so it must be
                        // set before each Print call. Value.ToString() throws if the col_sid cell
                        // holds no value.
                        lblswipeid.Text = GrdReview.SelectedRows[i].Cells["col_sid"].Value.ToString();
                        if (PayStationMainDbCls.dbobj.setobj[0].printOrg == true)
                        {
                            // The flags tell MyPrintDocument_PrintPage which layout to draw, and
                            // that handler clears each one after use. Print raises PrintPage
                            // before it returns, so the flags and label are still as set here when
                            // the page is drawn.
                            org = true;
                            card = false;
                            // PaperSize dimensions are in hundredths of an inch, so this is 2.72
                            // by 3.02 inches; C# has no octal literals, so 0302 is plain 302.
                            MyPrintDocument.DefaultPageSettings.PaperSize = new PaperSize("SwipeReceiptprint", 272, 0302);
                            MyPrintDocument.Print();
                        }
                        if (PayStationMainDbCls.dbobj.setobj[0].printCard == true)
                        {
                            card = true;
                            org = false;
                            MyPrintDocument.DefaultPageSettings.PaperSize = new PaperSize("SwipeReceiptprint", 272, 0302);
                            MyPrintDocument.Print();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure on any row stops the remaining rows and shows this printer message.
                MessageBox.Show("There is a propblem in printing the receipt, please check your printer settings");
                SysLog.LogWriter("frmReview - btnReprint_Click() - " + ex.Message);
            }
        }

        /// <summary>
        /// Draws one receipt page for the swipe id in lblswipeid.Text. The page's
        /// PrintPageEventArgs is handed to cPrint, the PrintReceipt method fills cPrint with the
        /// org or card layout and returns it, and pFooter and pEndDoc finish the page. HasMorePages
        /// is left false, so each Print call gives one page.
        /// </summary>
        private void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                PrintReceipt objPrint = new PrintReceipt();
                if (org == true)
                {
                    cPrint.PrintPage = e;
                    cPrint=objPrint.orgPrintCurrentReceipt(lblswipeid.Text, cPrint);
                    cPrint.pFooter("");
                    cPrint.pEndDoc();
                    // Clearing the flag keeps a later Print from drawing this layout again unless
                    // btnReprint_Click sets it anew.
                    org = false;
                }
                if (card == true)
                {
                    cPrint.PrintPage = e;
                    cPrint=objPrint.cardPrintCurrentReceipt(lblswipeid.Text, cPrint);
                    cPrint.pFooter("");
                    cPrint.pEndDoc();
                    card = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("There is a propblem in printing the receipt, please check your printer settings");
                SysLog.LogWriter("frmReview - MyPrintDocument_PrintPage() - " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes the swipe records behind all selected grid rows after a Yes answer, then writes
        /// the database to psdbPath in encrypted form, rebinds the grid, raises the swipe update
        /// and makes the shadow backup. Answering No returns before anything is saved.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Reset first, so the next sync click runs Validategrid again even when the delete
                // is cancelled.
                GridValidation = "false";
                if (lstReview.Items.Count > 0)
                {
                    if (GrdReview.SelectedRows.Count > 0)
                    {
                        DialogResult result = MessageBox.Show("Are you sure you want to delete? Deleted records CANNOT be recovered, unless you have a backup file. Click No to cancel, Yes to proceed and delete.", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (result == System.Windows.Forms.DialogResult.Yes)
                        {
                            for (int i = 0; i <= GrdReview.SelectedRows.Count - 1; i++)
                            {
                                lblswipeid.Text = GrdReview.SelectedRows[i].Cells["col_sid"].Value.ToString();
                                // Find returns null when no record has this id, and
                                // List.Remove(null) then returns false, so an unknown id removes
                                // nothing.
                                List<PayStationSwipeCls> rev = PayStationMainDbCls.dbobj.swipeobj;
                                // The record of the selected row is found by its swipe id, so of
                                // two records that share a bidder number the selected one goes.
                                rev.Remove(rev.Find(P => P.SwipeId == lblswipeid.Text));
                                PayStationMainDbCls.dbobj.swipeobj = rev;
                            }
                        }
                        else
                        {
                            return;
                        }
                        List<PayStationRegistrationCls> objReg = PayStationMainDbCls.dbobj.regobj;
                        List<PayStationSetUpConfigCls> objSetup = PayStationMainDbCls.dbobj.setobj;
                        // The whole dbobj is written, not just the swipe list, so registration and
                        // setup data are saved again as they are; the key string is passed as
                        // given.
                        PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                        BindReviewGrid();
                        OnSwipeUpdate();
                        // The shadow backup is taken last, after the encrypted save and the grid
                        // rebind.
                        PayStationCls.ShadowDatabackup();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - btnDelete_Click() - " + ex.Message);
            }
        }

        /// <summary>
        /// Only btnReport depends on the item count, since the if has no braces; btnReprint and
        /// btnDelete are enabled on every click. The first selected item's text becomes the current
        /// swipe id.
        /// </summary>
        private void lstReview_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstReview.Items.Count > 0)
                    btnReport.Enabled = true;
                btnReprint.Enabled = true;
                btnDelete.Enabled = true;

                if (lstReview.SelectedItems.Count > 0)
                {
                    lblswipeid.Text = lstReview.SelectedItems[0].Text;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - lstReview_Click() - " + ex.Message);
            }
        }

        private void lstReview_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void GrdReview_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Each header click toggles strSoryExp between "&lt;field&gt; ASC" and "&lt;field&gt;
        /// DESC" for the clicked column and rebinds the grid; a field that is not the current sort
        /// starts at ASC. Columns 5, 8, 9, 12 and any above 15 leave the sort as it is and do not
        /// rebind.
        /// </summary>
        private void GrdReview_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Column 0 has its own if, apart from the else-if chain below; an index of 0
                // matches nothing in that chain, so exactly one block runs per mapped column.
                if (e.ColumnIndex == 0)
                {
                    if (strSoryExp == "BidderNumber ASC")
                    {
                        strSoryExp = "BidderNumber DESC";
                    }
                    else
                    {
                        strSoryExp = "BidderNumber ASC";
                    }
                    BindReviewGrid();
                }
                if (e.ColumnIndex == 1)
                {
                    if (strSoryExp == "CardHolderName ASC")
                    {
                        strSoryExp = "CardHolderName DESC";
                    }
                    else
                    {
                        strSoryExp = "CardHolderName ASC";
                    }
                    BindReviewGrid();
                }
                else if (e.ColumnIndex == 2)
                {
                    // Example: with strSoryExp "Amount ASC", a click on column 2 makes it "Amount
                    // DESC"; a second click makes it "Amount ASC" again.
                    if (strSoryExp == "Amount ASC")
                    {
                        strSoryExp = "Amount DESC";
                    }
                    else
                    {
                        strSoryExp = "Amount ASC";
                    }
                    BindReviewGrid();
                }
                else if (e.ColumnIndex == 3)
                {
                    if (strSoryExp == "CardType ASC")
                    {
                        strSoryExp = "CardType DESC";
                    }
                    else
                    {
                        strSoryExp = "CardType ASC";
                    }
                    BindReviewGrid();
                }
                else if (e.ColumnIndex == 6)//email
                {
                    if (strSoryExp == "Email ASC")
                    {
                        strSoryExp = "Email DESC";
                    }
                    else
                    {
                        strSoryExp = "Email ASC";
                    }
                    BindReviewGrid();
                }
                else if (e.ColumnIndex == 11)
                {
                    if (strSoryExp == "Authorized ASC")
                    {
                        strSoryExp = "Authorized DESC";
                    }
                    else
                    {
                        strSoryExp = "Authorized ASC";
                    }
                    BindReviewGrid();
                }
                else if (e.ColumnIndex == 4)
                {
                    if (strSoryExp == "CardNumber ASC")
                    {
                        strSoryExp = "CardNumber DESC";
                    }
                    else
                    {
                        strSoryExp = "CardNumber ASC";
                    }
                    BindReviewGrid();
                }

                else if (e.ColumnIndex == 7)
                {
                    if (strSoryExp == "CardExpiry ASC")
                    {
                        strSoryExp = "CardExpiry DESC";
                    }
                    else
                    {
                        strSoryExp = "CardExpiry ASC";
                    }
                    BindReviewGrid();
                }

                else if (e.ColumnIndex == 10)
                {
                    if (strSoryExp == "Notes ASC")
                    {
                        strSoryExp = "Notes DESC";
                    }
                    else
                    {
                        strSoryExp = "Notes ASC";
                    }
                    BindReviewGrid();
                }
                else if (e.ColumnIndex == 13)
                {
                    if (strSoryExp == "Phone ASC")
                    {
                        strSoryExp = "Phone DESC";
                    }
                    else
                    {
                        strSoryExp = "Phone ASC";
                    }
                    BindReviewGrid();
                }
                else if (e.ColumnIndex == 14)
                {
                    if (strSoryExp == "TableNumber ASC")
                    {
                        strSoryExp = "TableNumber DESC";
                    }
                    else
                    {
                        strSoryExp = "TableNumber ASC";
                    }
                    BindReviewGrid();
                }
                else if (e.ColumnIndex == 15)
                {
                    if (strSoryExp == "BidderName ASC")
                    {
                        strSoryExp = "BidderName DESC";
                    }
                    else
                    {
                        strSoryExp = "BidderName ASC";
                    }
                    BindReviewGrid();
                }
                // "DESC" does not contain "ASC", so "Amount DESC" goes to the else branch and
                // gives strSortValue "Amount" and strSortDirection "DESC". These run after
                // BindReviewGrid for this click, and also for unmapped columns.
                if (strSoryExp.Contains("ASC"))
                {
                    strSortValue = strSoryExp.Replace("ASC", "").Trim();
                    strSortDirection = "ASC";
                }
                else
                {
                    strSortValue = strSoryExp.Replace("DESC", "").Trim();
                    strSortDirection = "DESC";
                }
            }

            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - GrdReview_ColumnHeaderMouseClick() - " + ex.Message);
            }
        }
        
        /// <summary>
        /// Starts the payment sync. While btnResolve is visible, sync is refused and the user may
        /// open frmResolveDuplicates as a modal dialog instead. Otherwise pending grid edits are
        /// committed, and if GridValidation is not "true" the grid is validated; the sync threads
        /// start only if PayStationCls.isProcessRunning is true afterwards. When GridValidation is
        /// already "true", this click only resets it to "false", so the next click validates again.
        /// </summary>
        private void btnSync_Click(object sender, EventArgs e)
        {
            try
            {

                if(btnResolve.Visible==true)
                {
                    DialogResult result1 = MessageBox.Show("Sync functions are disabled until duplicate bid numbers are resolved. Do you want to resolve duplicates?", "PayStation", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                    if (result1 == System.Windows.Forms.DialogResult.OK)
                    {
                        frmResolveDuplicates objDuplicate = new frmResolveDuplicates();
                        // The handler is attached before ShowDialog so it runs when the dialog
                        // closes.
                        objDuplicate.FormClosed += new FormClosedEventHandler(objDuplicate_FormClosed);
                        objDuplicate.ShowDialog();
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // EndEdit commits a cell still in edit mode before validation, so a typed but
                    // uncommitted value is not left out.
                    GrdReview.EndEdit();
                    GrdReview.Refresh();
                    this.Refresh();
                    Gridcheck = "True";

                    if (GridValidation != "true")
                    {
                        Validategrid();
                        if (PayStationCls.isProcessRunning == true)
                        {
                            // The parent form is taken from Tag; if Tag is not a frmPayStation,
                            // theParent is null and the next line throws into the catch. The
                            // navigation images stay disabled until the sync thread enables them
                            // again.
                            frmPayStation theParent = this.Tag as frmPayStation;
                            theParent.imgHome.Enabled = false;
                            theParent.imgSwipe.Enabled = false;
                            theParent.imgReview.Enabled = false;
                            theParent.imgExport.Enabled = false;
                            theParent.imgBackup.Enabled = false;
                            theParent.imgSetup.Enabled = false;
                            theParent.imgRestore.Enabled = false;
                            theParent.imgUtility.Enabled = false;
                            // Both threads run alongside the UI thread and each other; they reach
                            // controls through Invoke, because a control may only be changed from
                            // the thread that created it.
                            Thread loadingThread = new Thread(LoadProgress); loadingThread.Start();
                            Thread t = new Thread(GetThirdsync); t.Start();
                        }
                    }
                    else
                    {
                        GridValidation = "false";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - btnSync_Click() - " + ex.Message);
            }
        }

        /// <summary>
        /// Runs on a worker thread started by btnSync_Click. It refuses the sync if any
        /// BidderNumber occurs more than once in the swipe list. Otherwise it clears the match
        /// strings, runs PayStationCls.DirectSyncProcess2, and by whether strunMatch or strMatches
        /// is then non-empty runs SyncProcess3 (unless ispaymentdone), reloads the grid, reports
        /// the outcome and makes the shadow backup. The screen and navigation images are given back
        /// either inline through Invoke or through RestoreAfterSync, which the catch calls as well.
        /// </summary>
        public void GetThirdsync()
        {

            try
            {

                // Any value other than "false" skips the sync and goes to RestoreAfterSync with
                // the duplicate message.
                if (GridValidation == "false")
                {
                    List<PayStationSwipeCls> objswipe = PayStationMainDbCls.dbobj.swipeobj;

                    var bidderid = from row in objswipe.AsEnumerable()
                                   select row.BidderNumber;  // get a collection of all BidderIds

                    // Example: bidder numbers 101, 102, 101 group into 101 (two items) and 102
                    // (one), so the query yields {101} and the sync is refused. The query is
                    // deferred and only runs when Count() is called.
                    var values = bidderid.ToArray();

                    // get the bidderids greater than 1 and retain duplicate
                    var bidIdrowsMultipleTimes = values
                                                     .GroupBy(i => i) // returns IEnumerable<IGrouping<long, long>>
                                                     .Where(g => g.Count() > 1) // Selected those groups with 
                                                                               // more than one item.
                                                     .Select(g => g.Key);

                    if (bidIdrowsMultipleTimes.Count() > 0)
                    {
                        // Each Invoke below blocks this thread until the UI thread has applied the
                        // change.
                        PayStationCls.isProcessRunning = false;
                        GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                        panel1.Invoke(new Action(() => panel1.Visible = true));
                        pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                        prgbar.Invoke(new Action(() => prgbar.Visible = false));

                        lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                        GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                        frmPayStation theParent = this.Tag as frmPayStation;
                        theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                        theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                        theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                        theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                        theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                        theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                        theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                        theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                        // With "true" set here, the next sync click skips validation and only
                        // resets the flag to "false".
                        GridValidation = "true";
                        MessageBox.Show("Oops! You entered a bidder number that is already used. Please enter a unique number and try again.", "PayStation", MessageBoxButtons.OK);
                    }
                    else
                    {

                        GridValidation = "false";
                        string strBidderDetails = "";
                        // Both strings are cleared, so any text read from them below comes from
                        // this DirectSyncProcess2 run or later.
                        PayStationCls.strunMatch = "";
                        PayStationCls.strMatches = "";
                        PayStationCls.DirectSyncProcess2();

                        // With strpopwindow "Yes" the screen is given back at once, before the
                        // branches below, which may give it back again.
                        if(PayStationCls.strpopwindow=="Yes")
                        {
                            GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                            panel1.Invoke(new Action(() => panel1.Visible = true));
                            pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                            prgbar.Invoke(new Action(() => prgbar.Visible = false));
                            lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                            GrdReview.Invoke(new Action(() => GrdReview.Visible = true));

                      

                            GrdReview.Invoke(new Action(() => GrdReview.Visible = true));

                            frmPayStation theParent = this.Tag as frmPayStation;
                            theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                            theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                            theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                            theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                            theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                            theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                            theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                            theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                        }

                        if (PayStationCls.strMatches != "")
                        {
                            strBidderDetails = Environment.NewLine + "User of bidder IDs in PayStation are found in the LantaLor " + Environment.NewLine + PayStationCls.strMatches;
                        }

                        if (PayStationCls.strunMatch != "")
                        {
                            strBidderDetails = strBidderDetails + Environment.NewLine + "User of bidder IDs in PS but not LantaLor " + Environment.NewLine + PayStationCls.strunMatch;
                        }

                        // The unmatched case is checked first and wins over matches; only that
                        // case offers the missing-records report. When both strings are empty,
                        // only the screen and navigation are given back.
                        if (PayStationCls.strunMatch != "")
                        {
                            // SyncProcess3 is skipped when ispaymentdone is already true; the
                            // swipe reload, rebind and update run either way. BindReviewGrid goes
                            // through Invoke because this runs on a worker thread.
                            if (PayStationCls.ispaymentdone == false)
                            {
                                PayStationCls.SyncProcess3();
                            }
                            getSwipeDetails();
                            this.Invoke(new Action(() => BindReviewGrid()));
                            OnSwipeUpdate();

                            // Cleared before the dialog, so the flag no longer marks a sync while
                            // the user decides.
                            PayStationCls.isProcessRunning = false;

                            DialogResult result = MessageBox.Show("Payments sync complete." + Environment.NewLine + "\r\nApproved payment amounts updated in LantaLor. Refresh LantaLor dashboard to show changes.\r\n\r\nRun this sync again if additional payments are processed.\r\n\r\nSome PayStation bidder numbers were not found in LantaLor. Would you like to create an Excel report showing the missing records?", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (result == DialogResult.Yes)
                            {
                                GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                                panel1.Invoke(new Action(() => panel1.Visible = true));
                                pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                                prgbar.Invoke(new Action(() => prgbar.Visible = false));
                                lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                                GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                                GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                                frmPayStation theParent = this.Tag as frmPayStation;
                                theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                                theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                                theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                                theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                                theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                                theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                                theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                                theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                                // The report is built after the screen and navigation are back,
                                // and the shadow backup below waits until it returns.
                                GenerateReportForThirdSync();
                            }
                            else
                            {
                                GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                                panel1.Invoke(new Action(() => panel1.Visible = true));
                                pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                                prgbar.Invoke(new Action(() => prgbar.Visible = false));
                                lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                                GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                                GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                                PayStationCls.isProcessRunning = false;
                                frmPayStation theParent = this.Tag as frmPayStation;
                                theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                                theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                                theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                                theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                                theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                                theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                                theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                                theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                            }
                            // The backup is taken after the dialog, whichever answer was given.
                            PayStationCls.ShadowDatabackup();
                        }
                        else if (PayStationCls.strMatches != "")
                        {
                            if (PayStationCls.ispaymentdone == false)
                            {
                                PayStationCls.SyncProcess3();
                            }
                            getSwipeDetails();
                            this.Invoke(new Action(() => BindReviewGrid()));
                            OnSwipeUpdate();

                            PayStationCls.isProcessRunning = false;

                            // Only an OK button is offered; the screen and navigation are given
                            // back when the dialog returns OK.
                            DialogResult result = MessageBox.Show("Payments sync complete." + Environment.NewLine + "\r\nApproved payment amounts updated in LantaLor. Refresh LantaLor dashboard to show changes.\r\n\r\nRun this sync again if additional payments are processed.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Question);
                                
                            if (result == DialogResult.OK)
                            {
                                GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                                panel1.Invoke(new Action(() => panel1.Visible = true));
                                pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                                prgbar.Invoke(new Action(() => prgbar.Visible = false));

                                lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                                GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                                GrdReview.Invoke(new Action(() => GrdReview.Visible = true));

                                PayStationCls.isProcessRunning = false;

                                frmPayStation theParent = this.Tag as frmPayStation;
                                theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                                theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                                theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                                theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                                theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                                theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                                theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                                theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                            }
                            PayStationCls.ShadowDatabackup();
                        }
                        else
                        {
                            // Neither string was filled, so only RestoreAfterSync runs: no
                            // SyncProcess3, grid reload or backup.
                            RestoreAfterSync();
                        }
                    }
                }
                else
                {
                    RestoreAfterSync();
                    MessageBox.Show("Oops! You entered a bidder number that is already used. Please enter a unique number and try again.", "PayStation", MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere in the sync is logged, the screen is handed back through
                // RestoreAfterSync, and only then is the message shown.
                var t = ex.Message.ToString();
                SysLog.LogWriter("frmReview - GetThirdsync() - " + t);
                RestoreAfterSync();
                MessageBox.Show(t);
            }
        }

        /// <summary>
        /// Prepares strContent for OnPrintPage by splitting it on '\n' into the lines field; either
        /// print range gives the same split.
        /// </summary>
        void OnBeginPrint(Object sender, PrintEventArgs e)
        {
            char[] param = { '\n' };
            if (printDialog1.PrinterSettings.PrintRange == PrintRange.Selection)
                lines = strContent.Split(param);
            else
                lines = strContent.Split(param);

            // Strip the trailing \r from each line
            int i = 0;
            // Example: "A\r\nB" splits into "A\r" and "B", which become "A" and "B". Writing into
            // the array inside foreach is allowed for arrays, unlike List<T>.
            char[] trimParam = { '\r' };
            foreach (string s in lines)
                lines[i++] = s.TrimEnd(trimParam);
        }

        /// <summary>
        /// Draws lines from linesPrinted onward, each 15 page units below the last starting at the
        /// top margin, and asks for another page once y reaches the bottom margin. linesPrinted
        /// keeps its value between calls, so each page continues where the last stopped; it is
        /// reset to 0 after the last line so a new print starts from the top. Example: with margins
        /// at 100 and 1000 a page holds 60 lines, so 150 lines print as 60, 60 and 30.
        /// </summary>
        void OnPrintPage(System.Object sender, PrintPageEventArgs e)
        {
            float x = e.MarginBounds.Left;
            float y = e.MarginBounds.Top;
            Brush br = new SolidBrush(Color.Black);
            // The size 15 is in points, the Font default unit.
            Font arial2 = new Font(FontFamily.GenericSansSerif, 15f);
            while (linesPrinted < lines.Length)
            {
                e.Graphics.DrawString(lines[linesPrinted++], arial2, br, x, y);
                y = y + 15;
                if (y >= e.MarginBounds.Bottom)
                {
                    e.HasMorePages = true;
                    return;
                }
            }
            linesPrinted = 0;
            e.HasMorePages = false;
        }

        private void GrdReview_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - GrdReview_CellLeave() - " + ex.Message);
            }
        }

        /// <summary>
        /// Same flow as btnSync_Click, but the worker thread runs GetExpresspay. Errors here are
        /// logged under the text btnIncSyn_Click.
        /// </summary>
        private void btnExpSyn_Click(object sender, EventArgs e)
        {
            try
            {
            
                if(btnResolve.Visible==true)
                {
                    DialogResult result1 = MessageBox.Show("Sync functions are disabled until duplicate bid numbers are resolved. Do you want to resolve duplicates?", "PayStation", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                    if (result1 == System.Windows.Forms.DialogResult.OK)
                    {
                        frmResolveDuplicates objDuplicate = new frmResolveDuplicates();
                        objDuplicate.FormClosed += new FormClosedEventHandler(objDuplicate_FormClosed);
                        objDuplicate.ShowDialog();
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    GrdReview.EndEdit();
                    GrdReview.Refresh();
                    this.Refresh();

                    Gridcheck = "True";

                    if (GridValidation != "true")
                    {
                        Validategrid();
                        // As in btnSync_Click, the threads start only when isProcessRunning is
                        // true after Validategrid.
                        if (PayStationCls.isProcessRunning == true)
                        {

                            frmPayStation theParent = this.Tag as frmPayStation;
                            theParent.imgHome.Enabled = false;
                            theParent.imgSwipe.Enabled = false;
                            theParent.imgReview.Enabled = false;
                            theParent.imgExport.Enabled = false;
                            theParent.imgBackup.Enabled = false;
                            theParent.imgSetup.Enabled = false;
                            theParent.imgRestore.Enabled = false;
                            theParent.imgUtility.Enabled = false;

                            // LoadProgress hides the grid and shows the progress panel while
                            // GetExpresspay runs on its own thread.
                            Thread loadingThread = new Thread(LoadProgress); loadingThread.Start();
                            Thread t = new Thread(GetExpresspay); t.Start();
                        }
                    }
                    else
                    {
                        GridValidation = "false";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - btnIncSyn_Click() - " + ex.Message);
            }
        }
        #endregion

        #region MiscFunctions
        /// <summary>
        /// Runs on its own thread: hides the grid and panel1 and shows the progress bar, progress
        /// panel and wait label, each through a blocking Invoke on the UI thread, then sets
        /// PayStationCls.isProcessRunning to true. GetThirdsync turns these same controls back when
        /// it finishes.
        /// </summary>
        public void LoadProgress()
        {
            GrdReview.Invoke(new Action(() => GrdReview.Visible = false));
            panel1.Invoke(new Action(() => panel1.Visible = false));
            prgbar.Invoke(new Action(() => prgbar.Visible = true));
            pnlProgress.Invoke(new Action(() => pnlProgress.Visible = true));
            lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = true));
            PayStationCls.isProcessRunning = true;
        }
        #endregion
    }
}
