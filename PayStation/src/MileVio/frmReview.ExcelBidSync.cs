/*
 * Synchronizes bid rows from an imported spreadsheet table into the stored swipe records shown on
 * the review screen. Excelbidsync first checks every row of dtExcelbid and copies it into a
 * temporary list. It stops at the first bad Bidder Number, Amount, Notes or Email cell, before
 * anything is written. It then reports bidder numbers that are absent from the stored records,
 * copies Amount, Notes and Email onto each stored record with a matching bidder number, and saves
 * the database through PayStationCls. Control changes go through Invoke to the controls' own
 * thread, and each return path shows the review grid again, hides the progress widgets and
 * re-enables the parent form's navigation images.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Web.Services;
using System.Web;
using System.Net.Mime;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using Payflow_dotNET;
using System.Windows.Forms.VisualStyles;
using System.Web.Mail;
using System.Data.OleDb;
using MileVio.Global_Class;

namespace MileVio
{
    public partial class frmReview : Form
    {
        /// <summary>
        /// Runs in two phases. A checking pass builds lstexcel from dtExcelbid and returns early on
        /// any bad row. A merge pass then overwrites matching stored records and saves. Because
        /// nothing is written until the loop over rows finishes, one bad row leaves the stored data
        /// untouched. It relies on this.Tag holding the owning frmPayStation, whose navigation
        /// images are re-enabled on exit. It also relies on dtExcelbid already holding the imported
        /// sheet with Bidder Number, Amount, Notes and Email columns.
        /// </summary>
        public void Excelbidsync()
        {
            var theParent = this.Tag as frmPayStation;
            DialogResult result;
            // This is the live stored list, not a copy: the merge below edits its objects in
            // place, and Except compares against its bidder numbers.
            List<PayStationSwipeCls> dbswipeobj = PayStationMainDbCls.dbobj.swipeobj;
            // Holds one checked record per spreadsheet row, in row order; a bidder number that
            // appears in several rows is kept each time.
            List<PayStationSwipeCls> lstexcel = new List<PayStationSwipeCls>();
            for (int i = 0; i < dtExcelbid.Rows.Count; i++)
            {
                PayStationSwipeCls objswip = new PayStationSwipeCls();
                try
                {
                    // Convert.ToString turns a DBNull cell into an empty string, so a blank Bidder
                    // Number cell takes the else branch and ends the sync.
                    if (Convert.ToString(dtExcelbid.Rows[i]["Bidder Number"]) != "")
                    {
                        // Accepts numeric cells or numeric text, such as 1234.0 or "00123"; text
                        // such as "A12" throws and lands in the catch below.
                        Int64 n = Convert.ToInt64(dtExcelbid.Rows[i]["Bidder Number"]);
                        // Rejects numbers longer than six characters: 1234567 has seven digits and
                        // ends the sync, while 999999 passes. The count is taken on the converted
                        // value, so "00123" counts as 123, three characters.
                        if (n.ToString().Length > 6)
                        {
                            // A Yes answer restores the UI and opens the help PDF; a No answer
                            // restores the UI only.
                            result = MessageBox.Show("It appears that your file does not contain bid information or is formatted correctly for this sync function. Please consult the User guide under the Help menu for format instructions.", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {
                                GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                                panel1.Invoke(new Action(() => panel1.Visible = true));
                                pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                                prgbar.Invoke(new Action(() => prgbar.Visible = false));
                                lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                                theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                                theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                                theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                                theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                                theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                                theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                                theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                                theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                                // Opens PayStationHelp.pdf from the application's startup folder
                                // with the shell's default handler for the file type.
                                Process.Start(Application.StartupPath + "\\PayStationHelp.pdf");
                            }
                            else
                            {
                                GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                                panel1.Invoke(new Action(() => panel1.Visible = true));
                                pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                                prgbar.Invoke(new Action(() => prgbar.Visible = false));
                                lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                                theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                                theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                                theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                                theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                                theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                                theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                                theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                                theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                            }
                            // Leaves the whole method, not just this row, so rows already gathered
                            // in lstexcel are discarded and the stored records stay as they were.
                            GC.Collect();
                            return;
                        }
                        // Only reached for a non-empty bidder number of at most six characters.
                        objswip.BidderNumber = n;
                    }
                    else
                    {
                        // An empty Bidder Number ends the sync. In this branch the UI is restored
                        // before the question is asked, unlike the branch above.
                        GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                        panel1.Invoke(new Action(() => panel1.Visible = true));
                        pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                        prgbar.Invoke(new Action(() => prgbar.Visible = false));
                        lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                        theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                        theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                        theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                        theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                        theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                        theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                        theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                        theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                        result = MessageBox.Show("It appears that your file does not contain bid information or is formatted correctly for this sync function. Please consult the User guide under the Help menu for format instructions.", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            Process.Start(Application.StartupPath + "\\PayStationHelp.pdf");
                        }
                        else
                        {
                            // A No answer repeats the restore already done above; with either
                            // answer the method then returns.
                            GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                            panel1.Invoke(new Action(() => panel1.Visible = true));
                            pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                            prgbar.Invoke(new Action(() => prgbar.Visible = false));
                            lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                            theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                            theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                            theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                            theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                            theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                            theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                            theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                            theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                        }
                        GC.Collect();
                        return;
                    }
                }
                catch (Exception)
                {
                    // Any exception from the block above, such as a missing Bidder Number column
                    // or non-numeric text, ends the sync with the same prompt and restore.
                    GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                    panel1.Invoke(new Action(() => panel1.Visible = true));
                    pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                    prgbar.Invoke(new Action(() => prgbar.Visible = false));
                    lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                    theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                    theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                    theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                    theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                    theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                    theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                    theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                    theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                    result = MessageBox.Show("It appears that your file does not contain bid information or is formatted correctly for this sync function.  Please consult the User guide under the Help menu for format instructions.", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        Process.Start(Application.StartupPath + "\\PayStationHelp.pdf");
                    }
                    else
                    {
                        GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                        panel1.Invoke(new Action(() => panel1.Visible = true));
                        pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                        prgbar.Invoke(new Action(() => prgbar.Visible = false));
                        lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                        theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                        theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                        theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                        theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                        theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                        theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                        theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                        theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                    }
                    GC.Collect();
                    return;
                }

                // compare amount (if user enters amount - amount is blank - Amount can be a string or null, TryParse system has been added)
                try
                {
                    float p;
                    // The dollar sign is stripped before parsing with the current culture, so
                    // "$12.50" parses. A blank cell becomes an empty string, which fails to parse
                    // and ends the sync.
                    bool isparse = float.TryParse((dtExcelbid.Rows[i]["Amount"]).ToString().Replace("$", ""), out p);
                    if (isparse)
                    {
                        // Stores the stripped text, not the parsed float, so "$12.50" is kept as
                        // "12.50"; p serves only as the parse check.
                        objswip.Amount = (dtExcelbid.Rows[i]["Amount"]).ToString().Replace("$", "");
                    }
                    else
                    {
                        // An Amount that does not parse restores the UI, offers the help PDF and
                        // abandons the sync without writing anything.
                        GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                        panel1.Invoke(new Action(() => panel1.Visible = true));
                        pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                        prgbar.Invoke(new Action(() => prgbar.Visible = false));
                        lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                        theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                        theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                        theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                        theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                        theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                        theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                        theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                        theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                        result = MessageBox.Show("It appears that your file does not contain bid information or is formatted correctly for this sync function.  Please consult the User guide under the Help menu for format instructions.", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            Process.Start(Application.StartupPath + "\\PayStationHelp.pdf");
                        }
                        // Here a No answer just returns, because the restore above already ran for
                        // both answers.
                        GC.Collect();
                        return;
                    }
                }
                catch (Exception)
                {
                    // Reached when reading the Amount cell throws, for example when the table has
                    // no Amount column.
                    GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                    panel1.Invoke(new Action(() => panel1.Visible = true));
                    pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                    prgbar.Invoke(new Action(() => prgbar.Visible = false));
                    lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                    theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                    theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                    theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                    theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                    theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                    theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                    theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                    theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                    result = MessageBox.Show("It appears that your file does not contain bid information or is formatted correctly for this sync function.  Please consult the User guide under the Help menu for format instructions.", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        Process.Start(Application.StartupPath + "\\PayStationHelp.pdf");
                    }
                    GC.Collect();
                    return;
                }

                // compare Notes (if user enters Notes - Notes is blank - Notes can be a string or null, try catch has been added)
                try
                {
                    // Convert.ToString maps a blank cell to an empty string. Only a failure to
                    // read the cell, such as a missing Notes column, reaches the catch.
                    objswip.Notes = Convert.ToString(dtExcelbid.Rows[i]["Notes"]);
                }
                catch (Exception)
                {
                    // A Notes read failure ends the sync exactly as an Amount failure does.
                    GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                    panel1.Invoke(new Action(() => panel1.Visible = true));
                    pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                    prgbar.Invoke(new Action(() => prgbar.Visible = false));
                    lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                    theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                    theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                    theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                    theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                    theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                    theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                    theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                    theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                    result = MessageBox.Show("It appears that your file does not contain bid information or is formatted correctly for this sync function.  Please consult the User guide under the Help menu for format instructions.", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        Process.Start(Application.StartupPath + "\\PayStationHelp.pdf");
                    }
                    GC.Collect();
                    return;
                }

                // compare Email (Email can be a string or null, try catch has been added)
                try
                {
                    // As with Notes, a blank Email becomes an empty string, so the Trim call in
                    // the merge always has a string to work on.
                    objswip.Email = Convert.ToString(dtExcelbid.Rows[i]["Email"]);
                }
                catch (Exception)
                {
                    // An Email read failure ends the sync like the other column failures, before
                    // any record is saved.
                    GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                    panel1.Invoke(new Action(() => panel1.Visible = true));
                    pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                    prgbar.Invoke(new Action(() => prgbar.Visible = false));
                    lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                    theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                    theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                    theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                    theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                    theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                    theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                    theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                    theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                    result = MessageBox.Show("It appears that your file does not contain bid information or is formatted correctly for this sync function.  Please consult the User guide under the Help menu for format instructions.", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        Process.Start(Application.StartupPath + "\\PayStationHelp.pdf");
                    }
                    GC.Collect();
                    return;
                }
                // Only rows that passed all four checks reach this line.
                lstexcel.Add(objswip);
            }
            // Projects the spreadsheet bidder numbers in row order; this is evaluated lazily when
            // Except is enumerated.
            var b = lstexcel.Select(a => a.BidderNumber);
            var a1 = dbswipeobj.Select(a => a.BidderNumber);

            // Except yields the distinct bidder numbers that are in the spreadsheet but in no
            // stored record. It is lazy and is evaluated again by both Count and the foreach.
            var result1 = b.Except(a1);

            string biddetail = string.Empty;
            if (result1.Count() > 0)
            {
                foreach (Int64 BidderNumber in result1)
                {
                    // Each number is prefixed with a comma, so missing bidders 101 and 205 append
                    // ",101,205" directly after the message text.
                    biddetail = biddetail + "," + Convert.ToString(BidderNumber);
                }
                // Informational only: unmatched rows are not added as new records; they simply
                // match nothing in the merge below.
                MessageBox.Show("BidderNumber exist in the excel but not exist in Review Screen" + biddetail);
            }

            List<PayStationSwipeCls> lstnew1 = new List<PayStationSwipeCls>();
            List<PayStationSwipeCls> oklstemp = new List<PayStationSwipeCls>();
            List<PayStationSwipeCls> newlstrecord = new List<PayStationSwipeCls>();
            // lstnew1 and oklstemp end up as aliases of lstexcel and dbswipeobj, not copies. Only
            // newlstrecord is a separate list.
            lstnew1 = lstexcel;
            oklstemp = dbswipeobj;
            newlstrecord.Clear();
            if (oklstemp != null)
            {
                // newlstrecord receives the same record objects as the stored list, so the
                // in-place edits made in the loop below show through it when it is assigned back
                // afterwards.
                newlstrecord.AddRange(oklstemp);
            }
            int counter = 0;
            // Walks the spreadsheet rows in order. When a bidder number appears in several rows,
            // the last row's values end up on the stored records.
            while (counter <= (lstnew1.Count - 1))
            {
                // Reads the current stored list on each pass; at this point it is the same list
                // that dbswipeobj refers to.
                var oklst = PayStationMainDbCls.dbobj.swipeobj;
                // Every stored record with this bidder number is updated, so two stored swipes for
                // bidder 42 both receive the row's Amount, Notes and Email.
                var lst = oklst.Where(M => M.BidderNumber == lstnew1[counter].BidderNumber).ToList();
                if (lst.Count > 0)
                {
                    foreach (var objswipenew in lst)
                    {
                        objswipenew.Amount = lstnew1[counter].Amount;
                        objswipenew.Notes = lstnew1[counter].Notes;
                        // Email is trimmed here, while Amount and Notes are copied exactly as
                        // read.
                        objswipenew.Email = lstnew1[counter].Email.Trim();
                        // write to file now
                        PayStationMainDbCls.dbobj.swipeobj = oklst;
                        // Saves after each updated record, so a row with three matches encrypts
                        // and writes the file three times, with a shadow backup each time. The
                        // same key string is passed as at the final save.
                        PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                        PayStationCls.ShadowDatabackup();
                    }
                }
                counter++;
            }

            // Puts back a list holding the same record objects captured before the loop, now
            // edited, then saves once more. This final save also runs when no row matched any
            // stored record.
            PayStationMainDbCls.dbobj.swipeobj = newlstrecord;
            // write to file now
            PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
            PayStationCls.ShadowDatabackup();

            // The save happens before OnSwipeUpdate and the grid rebind, so both see the merged
            // values.
            OnSwipeUpdate();

            // Records that an Excel bid sync has been processed; this is set only on the path that
            // reaches the merge and save.
            PayStationCls.isProcessExcelbid = true;

            this.Invoke(new Action(() => BindReviewGrid()));
            // The running flag is cleared after BindReviewGrid has run through Invoke on the
            // form's thread.
            PayStationCls.isProcessRunning = false;

            // On Yes the UI is restored before GenerateReportForExcelBidsync runs, and the final
            // restore below runs for either answer.
            result = MessageBox.Show("Excel Sync complete." + Environment.NewLine + "Would you like to create a report to review the results?", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                panel1.Invoke(new Action(() => panel1.Visible = true));
                pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                prgbar.Invoke(new Action(() => prgbar.Visible = false));
                lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
                theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
                theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
                theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
                theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
                theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
                theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
                theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
                GenerateReportForExcelBidsync();
                GC.Collect();
            }
            // Final UI restore, reached after the report or straight after a No answer, followed
            // by a forced garbage collection.
            GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
            panel1.Invoke(new Action(() => panel1.Visible = true));
            pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
            prgbar.Invoke(new Action(() => prgbar.Visible = false));
            lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
            theParent.imgHome.Invoke(new Action(() => theParent.imgHome.Enabled = true));
            theParent.imgSwipe.Invoke(new Action(() => theParent.imgSwipe.Enabled = true));
            theParent.imgReview.Invoke(new Action(() => theParent.imgReview.Enabled = true));
            theParent.imgExport.Invoke(new Action(() => theParent.imgExport.Enabled = true));
            theParent.imgBackup.Invoke(new Action(() => theParent.imgBackup.Enabled = true));
            theParent.imgSetup.Invoke(new Action(() => theParent.imgSetup.Enabled = true));
            theParent.imgRestore.Invoke(new Action(() => theParent.imgRestore.Enabled = true));
            theParent.imgUtility.Invoke(new Action(() => theParent.imgUtility.Enabled = true));
            GC.Collect();
        }
    }
}
