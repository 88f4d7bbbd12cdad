/*
 * Runs the invoice totals sync for the review screen. The click handler commits pending grid
 * edits, validates the grid, locks the parent form's navigation images and starts two worker
 * threads: one shows progress and the other runs GetIncSyn. GetIncSyn stops the run if any bidder
 * number repeats in the swipe table; otherwise it calls the shared PayStationCls sync steps,
 * reloads and rebinds the review grid, and reports the outcome. The shared state is
 * PayStationCls.isProcessRunning, the strings strMatches and strunMatch, and the form's
 * GridValidation flag, which carries a failed duplicate check into the next click.
 */
using System;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Threading;
using MileVio.Global_Class;
using PayStation.Global_Class;
using ADODB;
using System.Data.SqlClient;

namespace MileVio
{
    public partial class frmReview : Form
    {
        /// <summary>
        /// Runs on a worker thread started by btnIncSyn_Click, so every change to a control goes
        /// through Invoke to reach the UI thread. Each exit path clears the running flag and gives
        /// back the grid and the navigation images.
        /// </summary>
        public void GetIncSyn()
        {
            try
            {
                // Only the exact string "false" lets the sync run. Any other value, such as the
                // "true" left by an earlier failed duplicate check, falls to the outer else
                // branch, which restores the screen and repeats the duplicate message.
                if (GridValidation == "false")
                {

                    #region "Validation for bid "
                    // Reads BidderNumber from every row of the shared swipe table. An empty table
                    // yields no numbers, so it passes the duplicate check.
                    var checkBidDuplicate = from row in PayStationMainDbCls.dbobj.swipeobj.AsEnumerable()
                                            select row.BidderNumber;

                    long[] result = checkBidDuplicate.ToArray();

                    // Groups equal numbers and keeps those seen more than once. For example, 101,
                    // 102, 101 gives one group, 101 with count 2, so the run is stopped.
                    var duplicates = (from i in result
                                      group i by i into g
                                      where g.Count() > 1
                                      select g.Key);

                    if (duplicates.Count() > 0)
                    {
                        // The running flag is cleared before the screen is given back, so a later
                        // click can start a new run.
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

                        // Marks the failed check. The next click sees "true", only resets the flag
                        // to "false" and returns, so the click after that validates and syncs
                        // again.
                        GridValidation = "true";
                        MessageBox.Show("Oops! You entered a bidder number that is already used. Please enter a unique number and try again.", "PayStation", MessageBoxButtons.OK);
                    }
                    else
                    {
                    #endregion
                        GridValidation = "false";
                        String ErrMsg = String.Empty;
                        // Both match strings are cleared before DirectSyncProcess2 runs, so only
                        // this run's results decide which branch follows.
                        PayStationCls.strunMatch = "";
                        PayStationCls.strMatches = "";
                        // The branches below depend on strpopwindow, strMatches and strunMatch as
                        // they stand after this call returns.
                        PayStationCls.DirectSyncProcess2();
                        // When strpopwindow is "Yes", the screen and navigation are given back at
                        // once. The match branches below still run and repeat the same restore.
                        if (PayStationCls.strpopwindow == "Yes")
                        {
                            GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                            panel1.Invoke(new Action(() => panel1.Visible = true));
                            pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                            prgbar.Invoke(new Action(() => prgbar.Visible = false));
                            lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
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
                            // ErrMsg collects the matched list first and the unmatched list after
                            // it, each under its own heading and preceded by a line break.
                            ErrMsg = System.Environment.NewLine + "User of bidder IDs in PayStation are found in the LantaLor " + System.Environment.NewLine + PayStationCls.strMatches;
                        }
                        if (PayStationCls.strunMatch != "")
                        {
                            ErrMsg = ErrMsg + System.Environment.NewLine + "User of bidder IDs in PayStation but not LantaLor " + System.Environment.NewLine + PayStationCls.strunMatch;
                        }
                        // Unmatched numbers take precedence. This branch runs whenever any are
                        // present, even if matches were found as well. When both lists are empty,
                        // only the screen and navigation are given back.
                        if (PayStationCls.strunMatch != "")
                        {
                            // Runs the second sync step, then reloads the swipe details and
                            // rebinds the grid on the UI thread, so the updated amounts owing show
                            // before the message.
                            PayStationCls.SyncProcess2();
                            getSwipeDetails();
                            this.Invoke(new Action(() => BindReviewGrid()));
                            OnSwipeUpdate();
                            // The running flag is cleared before the modal question is asked, so
                            // the flag is not left set while the user answers.
                            PayStationCls.isProcessRunning = false;
                            DialogResult iResult = MessageBox.Show("Invoice totals sync complete." + Environment.NewLine + "\r\nAmounts owing have updated in PayStation for each record.\r\nRun this sync again to refresh if changes are made in LantaLor.\r\n\r\nSome PayStation bidder numbers were not found in LantaLor. Would you like to create an Excel report showing the missing records?", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            // Yes restores the screen first and then builds the report of missing
                            // records. No only restores the screen.
                            if (iResult == DialogResult.Yes)
                            {
                                
                                GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                                panel1.Invoke(new Action(() => panel1.Visible = true));
                                pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                                prgbar.Invoke(new Action(() => prgbar.Visible = false));
                                lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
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
                                // The report is generated after navigation is re-enabled and still
                                // runs on this worker thread.
                                GenerateReportForInvoiceSync();
                               
                            }
                            else if (iResult == DialogResult.No)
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
                            // ShadowDatabackup runs after either answer, once the dialog has
                            // closed and any report has been made.
                            PayStationCls.ShadowDatabackup();
                        }
                        else if (PayStationCls.strMatches != "")
                        {
                            // Uses the same reload sequence as the unmatched branch, but the
                            // message only confirms completion and offers no report.
                            PayStationCls.SyncProcess2();
                            getSwipeDetails();
                            this.Invoke(new Action(() => BindReviewGrid()));
                            OnSwipeUpdate();
                            PayStationCls.isProcessRunning = false;
                            DialogResult iResult = MessageBox.Show("Invoice totals sync complete." + Environment.NewLine + "\r\nAmounts owing have updated in PayStation for each record.\r\nRun this sync again to refresh if changes are made in LantaLor.", "PayStation", MessageBoxButtons.OK
                               , MessageBoxIcon.Question);
                            if (iResult == DialogResult.OK)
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
                            // As in the unmatched branch, the backup runs only after the user has
                            // dismissed the message.
                            PayStationCls.ShadowDatabackup();
                        }
                        else
                        {
                            // Neither list has entries, so no completion message is shown and no
                            // backup is made.
                            RestoreAfterSync();
                        }
                    }
                }
                else
                {

                    // The screen is restored before the message appears, so the grid is back in
                    // view while the user reads it.
                    RestoreAfterSync();
                    MessageBox.Show("Oops! You entered a bidder number that is already used. Please enter a unique number and try again.", "PayStation", MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                // Every failure first gives back the screen and clears the running flag.
                RestoreAfterSync();
                // Only an ArgumentNullException from a LINQ operator given a null source matches
                // this exact English message text. Such a run ends here with no message box and no
                // log entry.
                if (ex.Message == "Value cannot be null.\r\nParameter name: source") { return; }
                // Any other exception is shown to the user and then logged with its message under
                // the click handler's tag.
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - btnIncSyn_Click() - " + ex.Message);
            }
        }

        /// <summary>
        /// Clears the running flag, shows the grid and panel, hides the progress panel, bar and
        /// label, and re-enables all eight navigation images of the parent form. Each change is
        /// marshalled with Invoke, so the method can be called from the worker thread. this.Tag
        /// must hold the owning frmPayStation; otherwise theParent is null and the first image
        /// access throws.
        /// </summary>
        private void RestoreAfterSync()
        {
            PayStationCls.isProcessRunning = false;
            GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
            panel1.Invoke(new Action(() => panel1.Visible = true));
            pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
            prgbar.Invoke(new Action(() => prgbar.Visible = false));
            lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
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

        /// <summary>
        /// Runs on the UI thread when the sync button is clicked. It either sends the user to
        /// resolve duplicates or starts the background sync.
        /// </summary>
        private void btnIncSyn_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A visible resolve button marks unresolved duplicates. In that case no sync
                // starts, whatever the user answers.
                if (btnResolve.Visible == true)
                {
                    DialogResult iresult1 = MessageBox.Show("Sync functions are disabled until duplicate bid numbers are resolved. Do you want to resolve duplicates?", "PayStation", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                    if (iresult1 == DialogResult.OK)
                    {

                        PayStation.frmResolveDuplicates objDuplicate = new PayStation.frmResolveDuplicates();
                        // The FormClosed handler is attached before ShowDialog, so it is in place
                        // when the modal resolve form closes.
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
                    // EndEdit commits the cell being edited into the bound data, so the duplicate
                    // check and the sync read the latest values.
                    GrdReview.EndEdit();
                    GrdReview.Refresh();
                    this.Refresh();
                    Gridcheck = "True";

                    if (GridValidation != "true")
                    {

                        // The sync starts only if PayStationCls.isProcessRunning is true once
                        // Validategrid returns.
                        Validategrid();

                        if (PayStationCls.isProcessRunning)
                        {
                            frmPayStation theParent = this.Tag as frmPayStation;
                            // These images are disabled directly, because this handler runs on the
                            // UI thread. The worker turns them back on through Invoke when it
                            // finishes.
                            theParent.imgHome.Enabled = false;
                            theParent.imgSwipe.Enabled = false;
                            theParent.imgReview.Enabled = false;
                            theParent.imgExport.Enabled = false;
                            theParent.imgBackup.Enabled = false;
                            theParent.imgSetup.Enabled = false;
                            theParent.imgRestore.Enabled = false;
                            theParent.imgUtility.Enabled = false;

                            // The progress display and the sync run on two separate threads at the
                            // same time. Neither thread is joined, so this handler returns at
                            // once.
                            Thread prgsetup = new Thread(LoadProgress);
                            prgsetup.Start();

                            Thread pschkmatch = new Thread(GetIncSyn);
                            pschkmatch.Start();
                        }
                    }
                    else
                    {
                        // Consumes the flag left by a failed duplicate check, so the next click
                        // validates and syncs again.
                        GridValidation = "false";
                    }
                }

            }
            catch (Exception ex)
            {

                // Exceptions raised in this handler are shown and logged here. Those raised inside
                // GetIncSyn are handled by its own catch block.
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - btnIncSyn_Click() - " + ex.Message);

            }

        }
    }
}
