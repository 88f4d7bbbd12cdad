/*
 * Checks bidder numbers for duplicates and runs the ExpressPay sync for the review form's swipe
 * records. Validategrid compares the grid's first column pairwise. GetExpresspay refuses to sync
 * while any bidder number repeats in PayStationMainDbCls.dbobj.swipeobj or while the
 * GridValidation field is not "false"; otherwise it calls PayStationCls.DirectSyncProcess1 and
 * reads the comma-separated bidder lists left in PayStationCls.strMatches and strunMatch. Matched
 * records are flagged ExpressPay "Yes", the data file is copied to a shadow folder and the data is
 * serialized back to disk; unmatched records can be uploaded one by one through SynReviewToBidStn
 * after the user answers frmExpressPayMsg. State passes through static PayStationCls fields,
 * chiefly isProcessRunning, and the exit branches restore the form through Invoke calls and often
 * re-enable the eight image controls of the frmPayStation held in the form's Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MileVio.Global_Class;
using Excel = Microsoft.Office.Interop.Excel;
using PayStation;
using System.Data.SqlClient;
using PayStation.Global_Class;


namespace MileVio
{
    public partial class frmReview : Form
    {
        #region Common Grid Validation

        /// <summary>
        /// Compares column 0 (bidder number) of every row with every other row, so n rows cost about n×n
        /// comparisons; 100 rows make 9,900 pairs. On the first equal pair it shows the duplicate
        /// message, clears isProcessRunning, restores the panels and returns. Otherwise
        /// isProcessRunning ends up true. With no rows the loops do not run and the flag keeps its
        /// previous value.
        /// </summary>
        public void Validategrid()
        {
            // The outer loop picks a row and the inner loop scans all rows against it, so each
            // unequal pair is compared twice, once in each order; a duplicate is caught on
            // whichever of its two rows comes first as i.
            for (int i = 0; i < GrdReview.Rows.Count; i++)
            {
                for (int j = 0; j < GrdReview.Rows.Count; j++)
                {
                    // Skipping i == j keeps a row from matching itself; without this test every
                    // row would be reported as a duplicate of itself on the very first pass.
                    if (i != j)
                    {
                        // Every row's column 0 must hold a value, since ToString is called on it
                        // directly. Values that differ only in surrounding spaces, such as "12"
                        // and " 12", count as the same bidder number.
                        if (GrdReview.Rows[i].Cells[0].Value.ToString().Trim() == GrdReview.Rows[j].Cells[0].Value.ToString().Trim())
                        {
                            MessageBox.Show("Oops! You entered a bidder number that is already used. Please enter a unique number and try again.", "PayStation", MessageBoxButtons.OK);


                            // The flag is cleared first. Each Invoke that follows runs its change
                            // on the form's own thread and waits for it, so by the return the grid
                            // and panel1 are visible and the progress panel, bar and label are
                            // hidden.
                            PayStationCls.isProcessRunning = false;
                            this.Invoke((MethodInvoker)delegate
                            {
                                GrdReview.Visible = true;
                            });
                            this.Invoke((MethodInvoker)delegate
                            {
                                panel1.Visible = true;
                            });

                            this.Invoke((MethodInvoker)delegate
                            {
                                pnlProgress.Visible = false;
                            });
                            this.Invoke((MethodInvoker)delegate
                            {
                                prgbar.Visible = false;
                            });

                            this.Invoke((MethodInvoker)delegate
                            {
                                lblPleasewait.Visible = false;
                            });
                            return;
                        }
                        else
                        {
                            PayStationCls.isProcessRunning = true;

                        }
                    }
                    else
                    {
                        PayStationCls.isProcessRunning = true;
                    }
                }
            }
        }


        #endregion

        #region ExpressPay Sync


        /// <summary>
        /// Runs the sync in three stages: a duplicate check on the stored swipe list, the sync call
        /// with handling of matched bidder numbers (flag, shadow copy, save), and handling of
        /// unmatched numbers (optional upload and report). Results pass between stages only through
        /// the static PayStationCls strings and the swipe list, and each stage ends by restoring
        /// the form through Invoke calls. Any exception not caught inside lands in the outer catch.
        /// </summary>
        public void GetExpresspay()
        {
            try
            {
                // GridValidation is a string, not a bool: only the exact text "false" lets the
                // sync run. The duplicate branch below sets it to "true", so a later call goes
                // straight to the final else branch and shows the duplicate message again unless
                // something sets the field back to "false" first.
                if (GridValidation == "false")
                {
                    // The check reads BidderNumber from the stored swipe records in dbobj, not
                    // from the grid cells that Validategrid compares. A null swipeobj makes Select
                    // throw ArgumentNullException, which the outer catch swallows.
                    var items = PayStationMainDbCls.dbobj.swipeobj.AsEnumerable().Select(row => row.BidderNumber).ToArray(); // Puts it in an IEnumerable array
                    // Worked example: bidder numbers 5, 7, 5, 9, 7, 7 form groups 5 (two), 7
                    // (three) and 9 (one), so the list holds 5 and 7.
                    var duplicates = items.GroupBy(i => i).Where(g => g.Count() > 1).Select(g => g.Key).ToList(); // Each group of duplicates are selected and their keys (group id) are placed in the list
                    // The count is of distinct repeated numbers, not of extra records: the example
                    // above gives 2, although three records are surplus. Any value above zero
                    // blocks the sync.
                    int Duplicatevalue = duplicates.Count();


                    if (Duplicatevalue > 0)
                    {

                        // On duplicates nothing is sent or saved: the process flag is cleared, the
                        // grid and panel1 come back, the progress panel, bar and label are hidden,
                        // and the parent's image controls are enabled again before the field is
                        // set and the message shown.
                        PayStationCls.isProcessRunning = false;
                        this.Invoke((MethodInvoker)delegate
                        {
                            GrdReview.Visible = true;
                        });
                        this.Invoke((MethodInvoker)delegate
                        {
                            panel1.Visible = true;
                        });

                        this.Invoke((MethodInvoker)delegate
                        {
                            pnlProgress.Visible = false;
                        });
                        this.Invoke((MethodInvoker)delegate
                        {
                            prgbar.Visible = false;
                        });

                        this.Invoke((MethodInvoker)delegate
                        {
                            lblPleasewait.Visible = false;
                        });
                        // Tag must hold the parent frmPayStation. With anything else the as cast
                        // gives null, the first imgHome access throws NullReferenceException, and
                        // the outer catch shows that message instead of the duplicate one.
                        frmPayStation theParent = this.Tag as frmPayStation;

                        // Each of the eight parent image controls is enabled through its own
                        // Invoke, which runs the change on the thread that owns that control and
                        // waits for it to finish.
                        theParent.imgHome.Invoke((MethodInvoker)delegate
                        {
                            theParent.imgHome.Enabled = true;
                        });
                        theParent.imgSwipe.Invoke((MethodInvoker)delegate
                        {
                            theParent.imgSwipe.Enabled = true;
                        });
                        theParent.imgReview.Invoke((MethodInvoker)delegate
                        {
                            theParent.imgReview.Enabled = true;
                        });
                        theParent.imgExport.Invoke((MethodInvoker)delegate
                        {
                            theParent.imgExport.Enabled = true;
                        });
                        theParent.imgBackup.Invoke((MethodInvoker)delegate
                        {
                            theParent.imgBackup.Enabled = true;
                        });
                        theParent.imgSetup.Invoke((MethodInvoker)delegate
                        {
                            theParent.imgSetup.Enabled = true;
                        });
                        theParent.imgRestore.Invoke((MethodInvoker)delegate
                        {
                            theParent.imgRestore.Enabled = true;
                        });
                        theParent.imgUtility.Invoke((MethodInvoker)delegate
                        {
                            theParent.imgUtility.Enabled = true;
                        });
                        // Setting "true" here is what sends the next call into the final else
                        // branch; the message box after it blocks until the user closes it.
                        this.GridValidation = "true";
                        MessageBox.Show("Oops! You entered a bidder number that is already used. Please enter a unique number and try again.", "PayStation", MessageBoxButtons.OK);
                    }
                    else
                    {
                        // Resetting GridValidation to "false" keeps the next call on the sync
                        // path.
                        this.GridValidation = "false";
                        String res = "";
                        // Both result strings are emptied before the sync call, so the checks
                        // below see only what this run leaves in them; each is read as a
                        // comma-separated list of bidder numbers.
                        PayStationCls.strunMatch = "";
                        PayStationCls.strMatches = "";
                        // After this call the method reads strpopwindow, strMatches and
                        // strunMatch; apart from the clearing just above, nothing in this method
                        // sets them.
                        PayStationCls.DirectSyncProcess1();
                        // When strpopwindow is "Yes" the form and the parent's images are restored
                        // right away, but there is no return: the matched and unmatched handling
                        // below still runs.
                        if (PayStationCls.strpopwindow == "Yes")
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                GrdReview.Visible = true;
                            });
                            this.Invoke((MethodInvoker)delegate
                            {
                                panel1.Visible = true;
                            });

                            this.Invoke((MethodInvoker)delegate
                            {
                                pnlProgress.Visible = false;
                            });
                            this.Invoke((MethodInvoker)delegate
                            {
                                prgbar.Visible = false;
                            });

                            this.Invoke((MethodInvoker)delegate
                            {
                                lblPleasewait.Visible = false;
                            });

                            this.Invoke((MethodInvoker)delegate
                            {
                                GrdReview.Visible = true;
                            });
                            GrdReview.Invoke((MethodInvoker)delegate
                            {
                                GrdReview.Visible = true;
                            });
                            PayStationCls.isProcessRunning = false;

                            frmPayStation theParent = this.Tag as frmPayStation;

                            theParent.imgHome.Invoke((MethodInvoker)delegate
                            {
                                theParent.imgHome.Enabled = true;
                            });
                            theParent.imgSwipe.Invoke((MethodInvoker)delegate
                            {
                                theParent.imgSwipe.Enabled = true;
                            });
                            theParent.imgReview.Invoke((MethodInvoker)delegate
                            {
                                theParent.imgReview.Enabled = true;
                            });
                            theParent.imgExport.Invoke((MethodInvoker)delegate
                            {
                                theParent.imgExport.Enabled = true;
                            });
                            theParent.imgBackup.Invoke((MethodInvoker)delegate
                            {
                                theParent.imgBackup.Enabled = true;
                            });
                            theParent.imgSetup.Invoke((MethodInvoker)delegate
                            {
                                theParent.imgSetup.Enabled = true;
                            });
                            theParent.imgRestore.Invoke((MethodInvoker)delegate
                            {
                                theParent.imgRestore.Enabled = true;
                            });
                            theParent.imgUtility.Invoke((MethodInvoker)delegate
                            {
                                theParent.imgUtility.Enabled = true;
                            });
                        }
                        // Matched numbers are handled first: their records are flagged, the data
                        // file is copied to the shadow folder, and the flagged list is serialized
                        // back to psdbPath.
                        if (PayStationCls.strMatches != "")
                        {
                            res = Environment.NewLine + "User of bidder IDs in PayStation are found in the LantaLor " + Environment.NewLine + PayStationCls.strMatches;
                            // Split keeps every token as written: "101,102" gives "101" and "102".
                            // Convert.ToInt64 accepts spaces around digits, so " 102" still
                            // parses, but an empty token, as from a trailing comma, can throw
                            // FormatException, which leaves this block before the save and reaches
                            // the outer catch.
                            String[] ArrBidderNumber = PayStationCls.strMatches.Split(',');
                            // The edits go through this variable and are written back to
                            // dbobj.swipeobj in the finally block before serializing.
                            List<PayStationSwipeCls> swipe = PayStationMainDbCls.dbobj.swipeobj;
                            for (int i = 0; i < ArrBidderNumber.Count(); i++)
                            {
                                // The conversion runs inside the predicate, once per record not
                                // already flagged, and the first such record with an equal number
                                // wins. A number listed twice, such as "101,101", flags two
                                // records with that number if two exist; a number with no
                                // unflagged record gives -1 and is skipped.
                                int IndexOfBidderNumber = swipe.FindIndex(M => M.ExpressPay != "Yes" && M.BidderNumber == Convert.ToInt64(ArrBidderNumber[i].ToString()));
                                if (IndexOfBidderNumber != -1)
                                {
                                    // Setting the flag to "Yes" also excludes the record from the
                                    // predicate above, so each later token needs a different
                                    // unflagged record.
                                    swipe[IndexOfBidderNumber].ExpressPay = "Yes";
                                }
                            }

                            //Shadow Database Backup

                            string Shdbpath = "", FileName = "";
                            // The shadow copy uses only the first settings entry in setobj and is
                            // skipped when setobj is null or empty; the finally block still saves
                            // either way.
                            try
                            {

                                if (PayStationMainDbCls.dbobj != null)
                                {
                                    if (PayStationMainDbCls.dbobj.setobj != null)
                                    {
                                        if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                                        {
                                            // Folder choice: an existing sdPath is used as is; an
                                            // empty sdPath, or one naming a folder that does not
                                            // exist, such as a folder on a removed drive, falls
                                            // back to Application.StartupPath.
                                            if (PayStationMainDbCls.dbobj.setobj[0].sdPath != "")
                                            {
                                                if (Directory.Exists(PayStationMainDbCls.dbobj.setobj[0].sdPath))
                                                    Shdbpath = Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].sdPath);
                                                else
                                                    Shdbpath = Application.StartupPath;

                                            }
                                            else
                                            {
                                                var str = Application.StartupPath;
                                                Shdbpath = str;
                                            }
                                            if (Shdbpath == "")
                                            {
                                                MessageBox.Show("Please set a shadow database path in the SETUP form to create shadow data backup");
                                                // This return and the one in the catch leave the
                                                // method, but the finally block still runs first, so
                                                // the flagged list is saved and OnSwipeUpdate is
                                                // called; only the unmatched-number handling after
                                                // this block is skipped.
                                                return;
                                            }
                                            // The copy is made only when the data file at psdbPath
                                            // exists, and it overwrites any earlier copy; its name
                                            // is PayStationName plus ".PSE", so a station named
                                            // Gala writes Gala.PSE into the chosen folder. Because
                                            // this copy is made before the finally block
                                            // serializes, it holds the file as it was before this
                                            // run's ExpressPay flags are saved.
                                            if (File.Exists(PayStationCls.psdbPath))
                                            {
                                                FileName = PayStationMainDbCls.dbobj.setobj[0].PayStationName + ".PSE";
                                                File.Copy(PayStationCls.psdbPath, Shdbpath + "\\" + FileName, true);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only exceptions whose message begins with the letter C get the
                                // missing-drive message and skip the rest of the method, after the
                                // finally block runs; every other one is written to the log and
                                // processing continues with the unmatched numbers.
                                if (ex.Message.ToString().StartsWith("C"))
                                {
                                    MessageBox.Show("PayStation Pro can’t find your shadow database file with the path: " + Shdbpath + "\\" + FileName + ".  Did you remove the drive it’s stored on?  The shadow backup file will not be updated with this change. Please reconnect your drive or enter a new path for the shadow database in the setup menu. Once reset, the backup file will be updated with the next swipe.");
                                    return;
                                }
                                else
                                {
                                    SysLog.LogWriter("frmPayStation - ShadowDatabackup() - " + ex.Message);
                                }
                            }

                            finally
                            {
                                // Runs after the copy succeeds, fails or returns: the edited list
                                // goes back into dbobj, the whole dbobj is encrypted and
                                // serialized to psdbPath with the key string passed here, and
                                // OnSwipeUpdate is called after the file is written. An exception
                                // here is not caught by the inner block and ends in the outer
                                // catch.
                                PayStationMainDbCls.dbobj.swipeobj = swipe;
                                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                                OnSwipeUpdate();
                            }
                        }
                        if (PayStationCls.strunMatch != "")
                        {
                            res = res + Environment.NewLine + "User of bidder IDs in PayStation but not LantaLor " + Environment.NewLine + PayStationCls.strunMatch;
                        }
                        // Further work happens only when either list has numbers. With both empty
                        // the method ends here, and unless strpopwindow was "Yes", nothing on this
                        // path hides the progress panel or clears isProcessRunning.
                        if (PayStationCls.strMatches != "" || PayStationCls.strunMatch != "")
                        {
                            PayStationCls.SyncProcess1();
                            // SyncProcess1 runs before the grid is rebound, the rebind is
                            // marshalled to the form's thread with Invoke, and the process flag is
                            // cleared before any dialog appears.
                            this.Invoke((MethodInvoker)(() => BindReviewGrid()));
                            PayStationCls.isProcessRunning = false;
                            DialogResult dr;
                            // Unmatched numbers lead to the frmExpressPayMsg dialog, whose result
                            // picks the path: Yes uploads and then builds the report, OK uploads
                            // only, No builds the report without uploading, and Cancel does
                            // neither. Any other result skips both branches and leaves the form as
                            // it is.
                            if (PayStationCls.strunMatch != "")
                            {
                                frmExpressPayMsg frm = new frmExpressPayMsg();
                                dr = frm.ShowDialog();
                                if (dr == DialogResult.Yes || dr == DialogResult.OK)
                                {
                                    // Set by any failure, per bidder or outside the loop, so a
                                    // single bad record turns the final message into the warning
                                    // while the other bidders are still sent.
                                    bool uploadFailed = false;

                                    try
                                    {


                                        String[] ArrBidderNumber = PayStationCls.strunMatch.Split(',');
                                        List<PayStationSwipeCls> swipe = PayStationMainDbCls.dbobj.swipeobj;
                                        int i = 0;
                                        for (i = 0; i < ArrBidderNumber.Count(); i++)
                                        {
                                            // This lookup ignores the ExpressPay flag, unlike the
                                            // matched pass above, and takes the first record with
                                            // that bidder number. Each token must parse as a
                                            // 64-bit integer; a failing token or upload is logged
                                            // and the loop moves on to the next bidder.
                                            try
                                            {
                                            int IndexOfBidderNumber = swipe.FindIndex(M => M.BidderNumber == Convert.ToInt64(ArrBidderNumber[i].ToString()));
                                            if (IndexOfBidderNumber != -1)
                                            {

                                                // Passes the record's Amount, BidderNumber,
                                                // CardHolderName, Email, Phone, TableNumber,
                                                // BidderName and CardNumber, in that order. An
                                                // Amount of "ExpressPay" is sent as "0"; any other
                                                // value is sent as stored, so "25.00" stays "25.00".
                                                PayStationCls.SynReviewToBidStn(swipe[IndexOfBidderNumber].Amount == "ExpressPay" ? "0" : swipe[IndexOfBidderNumber].Amount, swipe[IndexOfBidderNumber].BidderNumber, swipe[IndexOfBidderNumber].CardHolderName, swipe[IndexOfBidderNumber].Email, swipe[IndexOfBidderNumber].Phone, swipe[IndexOfBidderNumber].TableNumber, swipe[IndexOfBidderNumber].BidderName, swipe[IndexOfBidderNumber].CardNumber);
                                                // The grid is rebound after each upload that found a
                                                // record, so ten found bidders rebind it ten times;
                                                // this call is made directly, not through Invoke as
                                                // after SyncProcess1.
                                                BindReviewGrid();
                                            }
                                            }
                                            catch (Exception uploadEx)
                                            {
                                                uploadFailed = true;
                                                SysLog.LogWriter("frmReview - GetExpresspay() - " + uploadEx.Message);
                                            }
                                        }
                                        // The form and the parent's images are restored only after
                                        // the whole loop finishes; if something outside the
                                        // per-bidder try throws, these steps are skipped and the
                                        // warning is shown.
                                        this.Invoke((MethodInvoker)delegate
                                        {
                                            GrdReview.Visible = true;
                                        });
                                        this.Invoke((MethodInvoker)delegate
                                        {
                                            panel1.Visible = true;
                                        });

                                        this.Invoke((MethodInvoker)delegate
                                        {
                                            pnlProgress.Visible = false;
                                        });
                                        this.Invoke((MethodInvoker)delegate
                                        {
                                            prgbar.Visible = false;
                                        });

                                        this.Invoke((MethodInvoker)delegate
                                        {
                                            lblPleasewait.Visible = false;
                                        });

                                        this.Invoke((MethodInvoker)delegate
                                        {
                                            GrdReview.Visible = true;
                                        });
                                        this.Invoke((MethodInvoker)delegate
                                        {
                                            GrdReview.Visible = true;
                                        });
                                        PayStationCls.isProcessRunning = false;

                                        frmPayStation theParent = this.Tag as frmPayStation;

                                        theParent.imgHome.Invoke((MethodInvoker)delegate
                                        {
                                            theParent.imgHome.Enabled = true;
                                        });
                                        theParent.imgSwipe.Invoke((MethodInvoker)delegate
                                        {
                                            theParent.imgSwipe.Enabled = true;
                                        });
                                        theParent.imgReview.Invoke((MethodInvoker)delegate
                                        {
                                            theParent.imgReview.Enabled = true;
                                        });
                                        theParent.imgExport.Invoke((MethodInvoker)delegate
                                        {
                                            theParent.imgExport.Enabled = true;
                                        });
                                        theParent.imgBackup.Invoke((MethodInvoker)delegate
                                        {
                                            theParent.imgBackup.Enabled = true;
                                        });
                                        theParent.imgSetup.Invoke((MethodInvoker)delegate
                                        {
                                            theParent.imgSetup.Enabled = true;
                                        });
                                        theParent.imgRestore.Invoke((MethodInvoker)delegate
                                        {
                                            theParent.imgRestore.Enabled = true;
                                        });
                                        theParent.imgUtility.Invoke((MethodInvoker)delegate
                                        {
                                            theParent.imgUtility.Enabled = true;
                                        });
                                    }
                                    catch (Exception ex)
                                    {
                                        uploadFailed = true;
                                        SysLog.LogWriter("frmReview - GetExpresspay() - " + ex.Message);
                                    }
                                    // The message box comes after the try in every case, so the
                                    // user sees either the warning or the completion note before
                                    // the report step.
                                    if (uploadFailed)
                                        MessageBox.Show("ExpressPay sync finished, but some bidders could not be sent to LantaLor. See the log for details.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    else
                                        MessageBox.Show("ExpressPay sync complete." + Environment.NewLine + "\r\n\r\nRefresh LantaLor dashboard to show changes.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    // Only Yes builds the report here; OK ends after the message.
                                    // The report runs after the form is restored, and GC.Collect
                                    // forces a full collection once it returns.
                                    if (dr == DialogResult.Yes)
                                    {
                                        GenerateReportForExpressSync();
                                        GC.Collect();
                                        return;
                                    }
                                }
                                else if (dr == DialogResult.No || dr == DialogResult.Cancel)
                                {
                                    // This path clears isProcessRunning a second time, after the
                                    // clear before the dialog; No then calls the report, and
                                    // Cancel just ends.
                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        GrdReview.Visible = true;
                                    });
                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        panel1.Visible = true;
                                    });

                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        pnlProgress.Visible = false;
                                    });
                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        prgbar.Visible = false;
                                    });

                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        lblPleasewait.Visible = false;
                                    });

                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        GrdReview.Visible = true;
                                    });
                                    GrdReview.Invoke((MethodInvoker)delegate
                                    {
                                        GrdReview.Visible = true;
                                    });
                                    PayStationCls.isProcessRunning = false;

                                    frmPayStation theParent = this.Tag as frmPayStation;

                                    theParent.imgHome.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgHome.Enabled = true;
                                    });
                                    theParent.imgSwipe.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgSwipe.Enabled = true;
                                    });
                                    theParent.imgReview.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgReview.Enabled = true;
                                    });
                                    theParent.imgExport.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgExport.Enabled = true;
                                    });
                                    theParent.imgBackup.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgBackup.Enabled = true;
                                    });
                                    theParent.imgSetup.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgSetup.Enabled = true;
                                    });
                                    theParent.imgRestore.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgRestore.Enabled = true;
                                    });
                                    theParent.imgUtility.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgUtility.Enabled = true;
                                    });
                                    if (dr == DialogResult.No)
                                    {
                                        GenerateReportForExpressSync();
                                        GC.Collect();
                                        return;
                                    }

                                }

                            }
                            else
                            {
                                // This branch is taken when strunMatch is empty, so only matched
                                // numbers were handled. Split always returns at least one element,
                                // an empty string giving one empty token, so the strunMatch
                                // comparison is what decides which message is shown.
                                String[] ArrBidderNumber = PayStationCls.strunMatch.Split(',');
                                if (ArrBidderNumber.Count() > 0 && PayStationCls.strunMatch != "")
                                    dr = MessageBox.Show("ExpressPay sync complete." + Environment.NewLine + "\r\n\r\nSome PayStation bidder numbers were not found in LantaLor. Would you like to create an Excel report showing the missing records?", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                else
                                    dr = MessageBox.Show("ExpressPay sync complete." + Environment.NewLine + "\r\n\r\nRefresh LantaLor dashboard to show changes.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // Yes can come only from the Yes/No question; the OK message
                                // returns OK, which takes the else branch and just restores the
                                // form.
                                if (dr == DialogResult.Yes)
                                {
                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        GrdReview.Visible = true;
                                    });
                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        panel1.Visible = true;
                                    });

                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        pnlProgress.Visible = false;
                                    });
                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        prgbar.Visible = false;
                                    });

                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        lblPleasewait.Visible = false;
                                    });

                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        GrdReview.Visible = true;
                                    });
                                    GrdReview.Invoke((MethodInvoker)delegate
                                    {
                                        GrdReview.Visible = true;
                                    });
                                    PayStationCls.isProcessRunning = false;
                                    frmPayStation theParent = this.Tag as frmPayStation;

                                    theParent.imgHome.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgHome.Enabled = true;
                                    });
                                    theParent.imgSwipe.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgSwipe.Enabled = true;
                                    });
                                    theParent.imgReview.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgReview.Enabled = true;
                                    });
                                    theParent.imgExport.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgExport.Enabled = true;
                                    });
                                    theParent.imgBackup.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgBackup.Enabled = true;
                                    });
                                    theParent.imgSetup.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgSetup.Enabled = true;
                                    });
                                    theParent.imgRestore.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgRestore.Enabled = true;
                                    });
                                    theParent.imgUtility.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgUtility.Enabled = true;
                                    });
                                    // The report is built after the form and the parent's images
                                    // are restored and the flag is cleared.
                                    GenerateReportForExpressSync();
                                }
                                else
                                {
                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        GrdReview.Visible = true;
                                    });
                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        panel1.Visible = true;
                                    });

                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        pnlProgress.Visible = false;
                                    });
                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        prgbar.Visible = false;
                                    });

                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        lblPleasewait.Visible = false;
                                    });

                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        GrdReview.Visible = true;
                                    });
                                    GrdReview.Invoke((MethodInvoker)delegate
                                    {
                                        GrdReview.Visible = true;
                                    });
                                    PayStationCls.isProcessRunning = false;
                                    frmPayStation theParent = this.Tag as frmPayStation;

                                    theParent.imgHome.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgHome.Enabled = true;
                                    });
                                    theParent.imgSwipe.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgSwipe.Enabled = true;
                                    });
                                    theParent.imgReview.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgReview.Enabled = true;
                                    });
                                    theParent.imgExport.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgExport.Enabled = true;
                                    });
                                    theParent.imgBackup.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgBackup.Enabled = true;
                                    });
                                    theParent.imgSetup.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgSetup.Enabled = true;
                                    });
                                    theParent.imgRestore.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgRestore.Enabled = true;
                                    });
                                    theParent.imgUtility.Invoke((MethodInvoker)delegate
                                    {
                                        theParent.imgUtility.Enabled = true;
                                    });
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached whenever GridValidation is anything but "false". Only the form's
                    // panels are restored before the message; isProcessRunning and the parent's
                    // image controls are left as they are, and nothing is synced or saved.
                    this.Invoke((MethodInvoker)delegate
                    {
                        GrdReview.Visible = true;
                    });
                    this.Invoke((MethodInvoker)delegate
                    {
                        panel1.Visible = true;
                    });

                    this.Invoke((MethodInvoker)delegate
                    {
                        pnlProgress.Visible = false;
                    });
                    this.Invoke((MethodInvoker)delegate
                    {
                        prgbar.Visible = false;
                    });

                    this.Invoke((MethodInvoker)delegate
                    {
                        lblPleasewait.Visible = false;
                    });
                    MessageBox.Show("Oops! You entered a bidder number that is already used. Please enter a unique number and try again.", "PayStation", MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                // The text matched is the English message of an ArgumentNullException for a
                // parameter named source, which LINQ methods such as Select throw when given a
                // null sequence, as with a null swipeobj. That case returns with no message, no
                // log entry and no restoring of the form; any other exception is shown and then
                // logged.
                if (ex.Message == "Value cannot be null.\r\nParameter name: source")
                {
                    return;
                }
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - btnExpSyn_Click() - " + ex.Message);
            }
        }


        #endregion
    }
}
