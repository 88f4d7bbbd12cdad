/*
 * Fills the review grid GrdReview with the swipe records in the shared
 * PayStationMainDbCls.dbobj.swipeobj list, leaving out every record whose Authorized text is
 * exactly "Approved". The field strSoryExp picks the sort key and direction, and each branch also
 * sets the header sort glyph on grid column 0 or column 2 to match. For an Amount sort where any
 * record is unapproved or has a zero-like amount, the records are copied into a new DataTable,
 * zero-like and ExpressPay amounts first and the rest in numeric order, and that table is bound
 * directly. Every other case binds a sorted list through GrdReview.Invoke. Any exception is
 * written to the system log, and shown in a message box unless its text matches one of two known
 * messages.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using Newtonsoft.Json;
using ADODB;
using System.Data;
using System.Linq;
using System.Collections.Generic;

namespace MileVio
{
    public partial class frmReview : System.Windows.Forms.Form
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its only result is the new DataSource and sort
        /// glyphs of GrdReview, and it reads strSoryExp, which must be set before the call.
        /// </summary>
        private void BindReviewGridThirdsync()
        {
            // Every failure below ends in the catch at the bottom, including parse, conversion and
            // null reference errors, so the method never throws to its caller.
            try
            {
                // When dbobj or swipeobj is null, nothing is changed and the grid keeps whatever
                // rows it showed before.
                if (MileVio.Global_Class.PayStationMainDbCls.dbobj != null)
                {
                    if (MileVio.Global_Class.PayStationMainDbCls.dbobj.swipeobj != null)
                    {
                        if (MileVio.Global_Class.PayStationMainDbCls.dbobj.swipeobj.Count() > 0)
                        {
                            // The shared list is copied into a local list, and every sort below
                            // builds a new list, so swipeobj keeps its own order.
                            List<MileVio.Global_Class.PayStationSwipeCls> ListiPhoneTransactions = new List<MileVio.Global_Class.PayStationSwipeCls>();
                            ListiPhoneTransactions.AddRange(MileVio.Global_Class.PayStationMainDbCls.dbobj.swipeobj);
                            // SortTranscationres ends up holding the records for the grid in every
                            // branch; expsorttran is filled only by the two Amount branches.
                            List<MileVio.Global_Class.PayStationSwipeCls> SortTranscationres = new List<MileVio.Global_Class.PayStationSwipeCls>();
                            List<MileVio.Global_Class.PayStationSwipeCls> expsorttran = new List<MileVio.Global_Class.PayStationSwipeCls>();
                            // Both Amount branches split records into a zero-like group and a
                            // numeric group, because Amount is text and some values are not
                            // numbers.
                            if (strSoryExp == "Amount DESC")
                            {

                                // The last Amount == "0" test sits outside the inner parentheses
                                // but is still joined by ||, so it counts like the others. The
                                // test is true for any unapproved record and also for an approved
                                // record with a zero-like amount. For example, Approved with
                                // "25.00" fails, while Approved with "0.0" passes. Only a list
                                // made entirely of approved records with real amounts sends
                                // control to the else branch.
                                var nulltran = ListiPhoneTransactions.Where(SrtFty => ((SrtFty.Authorized != "Approved" ||
                                (SrtFty.Amount == "ExpressPay" || SrtFty.Amount == "" || SrtFty.Amount == null || SrtFty.Amount == "0.00" || SrtFty.Amount == "0.0")) || SrtFty.Amount == "0")).ToList();
                                // A non-empty result takes the DataTable path, which ends with
                                // return and never reaches the Invoke block at the bottom.
                                if (nulltran.Count() > 0)
                                {
                                    // Keeps unapproved records whose Amount is none of the six
                                    // zero-like values. The text sort here is replaced by the
                                    // numeric sort two lines down.
                                    SortTranscationres = ListiPhoneTransactions.OrderByDescending(TrsQr => TrsQr.Amount).Where(TrsQr => (TrsQr.Authorized != "Approved" && (TrsQr.Amount != "ExpressPay" && TrsQr.Amount != "" && TrsQr.Amount != null && TrsQr.Amount != "0.00" && TrsQr.Amount != "0.0" && TrsQr.Amount != "0"))).ToList();
                                    // Holds the unapproved records with ExpressPay, empty, null or
                                    // zero text. They are ordered by Amount text, descending, so
                                    // null amounts, which the default comparer ranks lowest, come
                                    // last.
                                    expsorttran = ListiPhoneTransactions.OrderByDescending(TrsQr => TrsQr.Amount).Where(TrsQr => (TrsQr.Authorized != "Approved" && (TrsQr.Amount == "ExpressPay" || TrsQr.Amount == "" || TrsQr.Amount == null || TrsQr.Amount == "0.00" || TrsQr.Amount == "0.0" || TrsQr.Amount == "0"))).ToList();
                                    // Text order is not numeric order. "100", "10.00" and "9.50"
                                    // sort as 9.50, 100, 10.00 by text but as 100, 10.00, 9.50 by
                                    // decimal. decimal.Parse throws FormatException on text it
                                    // rejects. That lands in the catch before DataSource is
                                    // touched, so the grid keeps its old rows.
                                    SortTranscationres = SortTranscationres.OrderByDescending(TrsQr => TrsQr.Amount).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList().OrderByDescending(a => decimal.Parse(a.Amount)).ToList();
                                    // The column names are what the grid's own columns bind to,
                                    // since auto generation is turned off below. Renaming one here
                                    // leaves the matching grid column empty.
                                    DataTable dt = new DataTable();
                                    DataColumn dtc1 = dt.Columns.Add("SwipeId", typeof(string));
                                    dt.Columns.Add("CardHolderName", typeof(string));
                                    dt.Columns.Add("CardNumber", typeof(string));
                                    dt.Columns.Add("CardType", typeof(string));
                                    dt.Columns.Add("CardExpiry", typeof(string));
                                    dt.Columns.Add("CardExpiryFulldate", typeof(string));
                                    // BidderNumber and Amount are typed columns, so the strings
                                    // assigned to them below are converted when stored. Text that
                                    // cannot convert throws and ends in the catch.
                                    dt.Columns.Add("BidderNumber", typeof(Int64));
                                    dt.Columns.Add("Amount", typeof(double));
                                    dt.Columns.Add("Notes", typeof(string));
                                    dt.Columns.Add("swipedate", typeof(string));
                                    dt.Columns.Add("Authorized", typeof(string));
                                    dt.Columns.Add("Phone", typeof(string));
                                    dt.Columns.Add("TableNumber", typeof(string));
                                    dt.Columns.Add("BidderName", typeof(string));
                                    // Zero-like rows are added before the numeric ones, and the
                                    // table has no sort of its own, so they sit at the top of the
                                    // grid.
                                    foreach (MileVio.Global_Class.PayStationSwipeCls drow in expsorttran)
                                    {
                                        DataRow r;
                                        r = dt.NewRow();
                                        r["SwipeId"] = drow.SwipeId.ToString();
                                        r["CardHolderName"] = drow.CardHolderName;
                                        r["CardNumber"] = drow.CardNumber.ToString();
                                        r["CardType"] = drow.CardType.ToString();
                                        r["CardExpiry"] = drow.CardExpiry.ToString();
                                        r["CardExpiryFulldate"] = drow.CardExpiryFulldate.ToString();
                                        r["BidderNumber"] = drow.BidderNumber.ToString();
                                        // ExpressPay, empty and null become 0, and "0.00", "0.0"
                                        // and "0" convert to 0, so every row from this loop stores
                                        // an Amount of 0.
                                        if (drow.Amount != null)
                                        {
                                            if (drow.Amount == "ExpressPay" || drow.Amount == "")
                                                r["Amount"] = 0.00;
                                            else
                                                r["Amount"] = Convert.ToDouble(drow.Amount).ToString("0.00");
                                        }
                                        else
                                        {
                                            r["Amount"] = 0.00;
                                        }

                                        // Notes, swipedate, Authorized and Phone are expected to
                                        // be non-null. A null one throws NullReferenceException,
                                        // whose text matches neither filtered message, so the user
                                        // sees it.
                                        r["Notes"] = drow.Notes.ToString();
                                        r["swipedate"] = drow.swipedate.ToString();
                                        r["Authorized"] = drow.Authorized.ToString();
                                        r["Phone"] = drow.Phone.ToString();
                                        // TableNumber and BidderName may be null and are stored as
                                        // empty strings.
                                        if (drow.TableNumber != null)
                                            r["TableNumber"] = drow.TableNumber.ToString();
                                        else
                                            r["TableNumber"] = "";
                                        if (drow.BidderName != null)
                                            r["BidderName"] = drow.BidderName.ToString();
                                        else
                                            r["BidderName"] = "";
                                        dt.Rows.Add(r);

                                    }
                                    // The numeric group follows in the order already set by
                                    // decimal value.
                                    foreach (MileVio.Global_Class.PayStationSwipeCls drow in SortTranscationres)
                                    {
                                        DataRow r;
                                        r = dt.NewRow();
                                        r["SwipeId"] = drow.SwipeId.ToString();
                                        r["CardHolderName"] = drow.CardHolderName;
                                        r["CardNumber"] = drow.CardNumber.ToString();
                                        r["CardType"] = drow.CardType.ToString();
                                        r["CardExpiry"] = drow.CardExpiry.ToString();
                                        r["CardExpiryFulldate"] = drow.CardExpiryFulldate.ToString();
                                        r["BidderNumber"] = drow.BidderNumber.ToString();
                                        if (drow.Amount != null && drow.Amount != "")
                                        {
                                            // When isNumeric accepts the text under
                                            // NumberStyles.Currency, it is formatted to two
                                            // decimals. For example, "12.5" becomes "12.50", but
                                            // it is then stored in the double column as 12.5, so
                                            // the formatting does not persist.
                                            r["Amount"] = isNumeric(drow.Amount.ToString(), System.Globalization.NumberStyles.Currency) ? Convert.ToDouble(drow.Amount).ToString("0.00") : drow.Amount.ToString();
                                        }
                                        else
                                        {
                                            r["Amount"] = "ExpressPay";
                                        }

                                        r["Notes"] = drow.Notes.ToString();
                                        r["swipedate"] = drow.swipedate.ToString();
                                        r["Authorized"] = drow.Authorized.ToString();
                                        r["Phone"] = drow.Phone.ToString();
                                        if (drow.TableNumber != null)
                                            r["TableNumber"] = drow.TableNumber.ToString();
                                        else
                                            r["TableNumber"] = "";
                                        if (drow.BidderName != null)
                                            r["BidderName"] = drow.BidderName.ToString();
                                        else
                                            r["BidderName"] = "";
                                        dt.Rows.Add(r);

                                    }
                                    // The glyph goes on column 2 and column 0 is cleared; the
                                    // BidderNumber branches below do the reverse.
                                    GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                                    GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                                    // Clearing DataSource first drops the old binding before the
                                    // options change and the new table is attached.
                                    GrdReview.DataSource = null;
                                    // With auto generation off, the grid keeps its own columns and
                                    // only shows fields they bind to.
                                    GrdReview.AutoGenerateColumns = false;
                                    GrdReview.AllowUserToOrderColumns = false;
                                    GrdReview.AllowUserToResizeColumns = true;
                                    GrdReview.ScrollBars = ScrollBars.Both;
                                    GrdReview.DataSource = dt;
                                    // This path sets grid properties directly on the calling
                                    // thread rather than through Invoke.
                                    return;
                                }
                                else
                                {
                                    // Reaching here means the test above matched nothing, so every
                                    // record is Approved. The filter yields an empty list,
                                    // decimal.Parse never runs, and the grid is bound to no rows.
                                    SortTranscationres = ListiPhoneTransactions.Where(TrsQr => (TrsQr.Authorized != "Approved")).OrderByDescending(TrsQr => decimal.Parse(TrsQr.Amount)).ToList();
                                    GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                                    GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                                }
                            }
                            else if (strSoryExp == "Amount ASC")
                            {
                                // Same test as the descending branch; only the final order and
                                // glyph differ.
                                var nulltran = ListiPhoneTransactions.Where(SrtFty => ((SrtFty.Authorized != "Approved" ||
                                (SrtFty.Amount == "ExpressPay" || SrtFty.Amount == "" || SrtFty.Amount == null || SrtFty.Amount == "0.00" || SrtFty.Amount == "0.0")) || SrtFty.Amount == "0")).ToList();
                                if (nulltran.Count() > 0)
                                {
                                    SortTranscationres = ListiPhoneTransactions.OrderByDescending(TrsQr => TrsQr.Amount).Where(TrsQr => (TrsQr.Authorized != "Approved" && (TrsQr.Amount != "ExpressPay" && TrsQr.Amount != "" && TrsQr.Amount != null && TrsQr.Amount != "0.00" && TrsQr.Amount != "0.0" && TrsQr.Amount != "0"))).ToList();
                                    expsorttran = ListiPhoneTransactions.OrderByDescending(TrsQr => TrsQr.Amount).Where(TrsQr => (TrsQr.Authorized != "Approved" && (TrsQr.Amount == "ExpressPay" || TrsQr.Amount == "" || TrsQr.Amount == null || TrsQr.Amount == "0.00" || TrsQr.Amount == "0.0" || TrsQr.Amount == "0"))).ToList();
                                    // Ascending by decimal value, so "100", "10.00" and "9.50"
                                    // become 9.50, 10.00, 100. Unparsable text throws here just as
                                    // in the descending branch.
                                    SortTranscationres = SortTranscationres.OrderBy(a => decimal.Parse(a.Amount)).ToList();
                                    DataTable dt = new DataTable();
                                    DataColumn dtc1 = dt.Columns.Add("SwipeId", typeof(string));
                                    dt.Columns.Add("CardHolderName", typeof(string));
                                    dt.Columns.Add("CardNumber", typeof(string));
                                    dt.Columns.Add("CardType", typeof(string));
                                    dt.Columns.Add("CardExpiry", typeof(string));
                                    dt.Columns.Add("CardExpiryFulldate", typeof(string));
                                    dt.Columns.Add("BidderNumber", typeof(Int64));
                                    dt.Columns.Add("Amount", typeof(double));
                                    dt.Columns.Add("Notes", typeof(string));
                                    dt.Columns.Add("swipedate", typeof(string));
                                    dt.Columns.Add("Authorized", typeof(string));
                                    dt.Columns.Add("Phone", typeof(string));
                                    dt.Columns.Add("TableNumber", typeof(string));
                                    dt.Columns.Add("BidderName", typeof(string));
                                    // As in the descending branch, the zero-like rows go in first,
                                    // so the grid shows them ahead of the smallest real amount,
                                    // e.g. 0, 0, 9.50, 10.00, 100.
                                    foreach (MileVio.Global_Class.PayStationSwipeCls drow in expsorttran)
                                    {
                                        DataRow r;

                                        r = dt.NewRow();
                                        r["SwipeId"] = drow.SwipeId.ToString();
                                        r["CardHolderName"] = drow.CardHolderName;
                                        r["CardNumber"] = drow.CardNumber.ToString();
                                        r["CardType"] = drow.CardType.ToString();
                                        r["CardExpiry"] = drow.CardExpiry.ToString();
                                        r["CardExpiryFulldate"] = drow.CardExpiryFulldate.ToString();
                                        r["BidderNumber"] = drow.BidderNumber.ToString();
                                        if (drow.Amount != null)
                                        {
                                            if (drow.Amount == "ExpressPay" || drow.Amount == "")
                                                r["Amount"] = 0.00;
                                            else
                                                r["Amount"] = Convert.ToDouble(drow.Amount).ToString("0.00");
                                        }
                                        else
                                        {
                                            r["Amount"] = 0.00;
                                        }
                                        r["Notes"] = drow.Notes.ToString();
                                        r["swipedate"] = drow.swipedate.ToString();
                                        r["Authorized"] = drow.Authorized.ToString();
                                        r["Phone"] = drow.Phone.ToString();
                                        if (drow.TableNumber != null)
                                            r["TableNumber"] = drow.TableNumber.ToString();
                                        else
                                            r["TableNumber"] = "";
                                        if (drow.BidderName != null)
                                            r["BidderName"] = drow.BidderName.ToString();
                                        else
                                            r["BidderName"] = "";
                                        dt.Rows.Add(r);
                                    }
                                    // The numeric group follows in ascending decimal order.
                                    foreach (MileVio.Global_Class.PayStationSwipeCls drow in SortTranscationres)
                                    {
                                        DataRow r;

                                        r = dt.NewRow();
                                        r["SwipeId"] = drow.SwipeId.ToString();
                                        r["CardHolderName"] = drow.CardHolderName;
                                        r["CardNumber"] = drow.CardNumber.ToString();
                                        r["CardType"] = drow.CardType.ToString();
                                        r["CardExpiry"] = drow.CardExpiry.ToString();
                                        r["CardExpiryFulldate"] = drow.CardExpiryFulldate.ToString();
                                        r["BidderNumber"] = drow.BidderNumber.ToString();
                                        if (drow.Amount != null && drow.Amount != "")
                                        {
                                            r["Amount"] = isNumeric(drow.Amount.ToString(), System.Globalization.NumberStyles.Currency) ? Convert.ToDouble(drow.Amount).ToString("0.00") : drow.Amount.ToString();
                                        }
                                        else
                                        {
                                            r["Amount"] = "ExpressPay";
                                        }
                                        r["Notes"] = drow.Notes.ToString();
                                        r["swipedate"] = drow.swipedate.ToString();
                                        r["Authorized"] = drow.Authorized.ToString();
                                        r["Phone"] = drow.Phone.ToString();
                                        if (drow.TableNumber != null)
                                            r["TableNumber"] = drow.TableNumber.ToString();
                                        else
                                            r["TableNumber"] = "";
                                        if (drow.BidderName != null)
                                            r["BidderName"] = drow.BidderName.ToString();
                                        else
                                            r["BidderName"] = "";
                                        dt.Rows.Add(r);

                                    }
                                    // Ascending glyph on column 2, column 0 cleared.
                                    GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                                    GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                                    GrdReview.DataSource = null;
                                    GrdReview.AutoGenerateColumns = false;
                                    GrdReview.AllowUserToOrderColumns = false;
                                    GrdReview.AllowUserToResizeColumns = true;
                                    GrdReview.ScrollBars = ScrollBars.Both;
                                    GrdReview.DataSource = dt;
                                    // Returning here skips the Invoke block.
                                    return;
                                }
                                else
                                {
                                    // As in the descending case, only an all-approved list gets
                                    // here, so the result is empty.
                                    SortTranscationres = ListiPhoneTransactions.Where(TrsQr => (TrsQr.Authorized != "Approved")).OrderBy(a => decimal.Parse(a.Amount)).ToList();
                                    GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                                    GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                                }

                            }
                            else if (strSoryExp == "CardHolderName DESC")
                            {
                                // These string-keyed branches sort first and filter second.
                                // OrderBy is stable, so this gives the same order as filtering
                                // first. Strings compare with the default culture-aware comparer,
                                // and null keys rank lowest. Whatever field is sorted, the glyph
                                // goes on column 2.
                                SortTranscationres = ListiPhoneTransactions.OrderByDescending(TrsQr => TrsQr.CardHolderName).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }
                            else if (strSoryExp == "CardHolderName ASC")
                            {
                                SortTranscationres = ListiPhoneTransactions.OrderBy(TrsQr => TrsQr.CardHolderName).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }
                            else if (strSoryExp == "CardType DESC")
                            {
                                // Same pattern, keyed on CardType.
                                SortTranscationres = ListiPhoneTransactions.OrderByDescending(TrsQr => TrsQr.CardType).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }

                            else if (strSoryExp == "CardType ASC")
                            {
                                SortTranscationres = ListiPhoneTransactions.OrderBy(TrsQr => TrsQr.CardType).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }

                            else if (strSoryExp == "Authorized DESC")
                            {
                                // Approved records are removed after sorting, so only the
                                // remaining status texts are ordered.
                                SortTranscationres = ListiPhoneTransactions.OrderByDescending(TrsQr => TrsQr.Authorized).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }
                            else if (strSoryExp == "Authorized ASC")
                            {
                                SortTranscationres = ListiPhoneTransactions.OrderBy(TrsQr => TrsQr.Authorized).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }
                            else if (strSoryExp == "CardNumber DESC")
                            {
                                // Same pattern, keyed on CardNumber.
                                SortTranscationres = ListiPhoneTransactions.OrderByDescending(TrsQr => TrsQr.CardNumber).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }
                            else if (strSoryExp == "CardNumber ASC")
                            {
                                SortTranscationres = ListiPhoneTransactions.OrderBy(TrsQr => TrsQr.CardNumber).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }
                            else if (strSoryExp == "CardExpiry ASC")
                            {
                                // Both CardExpiry sorts use CardExpiryFulldate as the key, not
                                // CardExpiry.
                                SortTranscationres = ListiPhoneTransactions.OrderBy(TrsQr => TrsQr.CardExpiryFulldate).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }
                            else if (strSoryExp == "CardExpiry DESC")
                            {
                                SortTranscationres = ListiPhoneTransactions.OrderByDescending(TrsQr => TrsQr.CardExpiryFulldate).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }

                            else if (strSoryExp == "Notes ASC")
                            {
                                // Same pattern, keyed on Notes.
                                SortTranscationres = ListiPhoneTransactions.OrderBy(TrsQr => TrsQr.Notes).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }
                            else if (strSoryExp == "Notes DESC")
                            {
                                SortTranscationres = ListiPhoneTransactions.OrderByDescending(TrsQr => TrsQr.Notes).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }
                            else if (strSoryExp == "Phone ASC")
                            {
                                // Same pattern, keyed on Phone.
                                SortTranscationres = ListiPhoneTransactions.OrderBy(TrsQr => TrsQr.Phone).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }
                            else if (strSoryExp == "Phone DESC")
                            {
                                SortTranscationres = ListiPhoneTransactions.OrderByDescending(TrsQr => TrsQr.Phone).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }

                            else if (strSoryExp == "TableNumber ASC")
                            {
                                // Null TableNumber values rank lowest, so they lead in ascending
                                // order and trail in descending order.
                                SortTranscationres = ListiPhoneTransactions.OrderBy(TrsQr => TrsQr.TableNumber).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }
                            else if (strSoryExp == "TableNumber DESC")
                            {
                                SortTranscationres = ListiPhoneTransactions.OrderByDescending(TrsQr => TrsQr.TableNumber).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }
                            else if (strSoryExp == "BidderName ASC")
                            {
                                // Same pattern, keyed on BidderName.
                                SortTranscationres = ListiPhoneTransactions.OrderBy(TrsQr => TrsQr.BidderName).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }
                            else if (strSoryExp == "BidderName DESC")
                            {
                                SortTranscationres = ListiPhoneTransactions.OrderByDescending(TrsQr => TrsQr.BidderName).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }
                            else if (strSoryExp == "BidderNumber DESC")
                            {
                                // The BidderNumber sorts are the only ones that put the glyph on
                                // column 0 and clear column 2.
                                SortTranscationres = ListiPhoneTransactions.OrderByDescending(TrsQr => TrsQr.BidderNumber).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }
                            else
                            {
                                // Any strSoryExp not matched above falls here, including
                                // "BidderNumber ASC", an empty or null value and any unknown text.
                                // It sorts ascending by BidderNumber.
                                SortTranscationres = ListiPhoneTransactions.OrderBy(TrsQr => TrsQr.BidderNumber).Where(TrsQr => (TrsQr.Authorized != "Approved")).ToList();
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                            }

                            // Each Invoke runs its setter on the thread that owns the grid and
                            // waits for it to finish, so the six calls apply in order. The glyph
                            // settings in the branches above are made directly, not through
                            // Invoke.
                            GrdReview.Invoke(new Action(() => GrdReview.DataSource = null));
                            GrdReview.Invoke(new Action(() => GrdReview.AutoGenerateColumns = false));
                            GrdReview.Invoke(new Action(() => GrdReview.AllowUserToOrderColumns = false));
                            GrdReview.Invoke(new Action(() => GrdReview.AllowUserToResizeColumns = true));
                            GrdReview.Invoke(new Action(() => GrdReview.ScrollBars = ScrollBars.Both));
                            // The list of PayStationSwipeCls objects is bound as is, so grid
                            // columns read object properties, and Amount shows the record's own
                            // text rather than a converted number.
                            GrdReview.Invoke(new Action(() => GrdReview.DataSource = SortTranscationres));
                        }
                        else
                        {
                            // An empty swipeobj clears the grid.
                            GrdReview.DataSource = null;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // The filter compares exact message text, so the same error with different or
                // localized wording falls through to the message box.
                if (err.Message == "Operation did not succeed because the program cannot commit or quit a cell value change.")
                {
                    // This error comes while a cell value is checked during data binding, so no message is shown.
                }
                else if (err.Message == "Value cannot be null.\r\nParameter name: String")
                {
                    // No Error
                }
                else
                {
                    // Any other exception text is shown to the user as is.
                    MessageBox.Show(err.Message);
                }
                // Every caught exception is logged, including the two filtered ones, under the
                // prefix "frmReview - BindReviewGrid() - ".
                PayStation.Global_Class.SysLog.LogWriter("frmReview - BindReviewGrid() - " + err.Message);
            }
        }
    }
}
