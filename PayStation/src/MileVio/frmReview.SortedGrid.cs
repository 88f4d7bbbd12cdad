/*
 * Sorts the review grid's swipe records by the sort expression in strSoryExp and binds the result
 * to GrdReview. The records are copied from Global_Class.PayStationMainDbCls.dbobj.swipeobj into a
 * local list. One branch per expression picks an ordering and sets the header sort arrow. The two
 * Amount sorts take a separate path when any amount is ExpressPay, empty, null or a zero string:
 * those rows go first, the numeric rows follow in parsed order, and everything is copied into a
 * DataTable that is bound directly before returning. Every other path binds the sorted list of
 * swipe objects through Control.Invoke calls on the grid. Every exception is logged, and most are
 * also shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace MileVio
{
    public partial class frmReview : Form
    {

        /// <summary>
        /// This method is used for binding all successfull transcations.
        /// </summary>
        private void BindReviewGrid1()
        {
            // Every failure lands in the handler at the bottom, including decimal.Parse on
            // non-numeric amounts and conversions into the typed DataTable columns. The grid keeps
            // whatever state it had reached when the exception was thrown.
            try
            {
                ///If global object is not null
                if (Global_Class.PayStationMainDbCls.dbobj != null)
                {
                    ///Check whether dboject is not null or not
                    if (Global_Class.PayStationMainDbCls.dbobj.swipeobj != null)
                    {
                        ///Check whether swipe object is greater that 0 or not
                        if (Global_Class.PayStationMainDbCls.dbobj.swipeobj.Count > 0)
                        {
                            //Initalising list of type swipecls
                            List<Global_Class.PayStationSwipeCls> SortReview = new List<Global_Class.PayStationSwipeCls>();
                            ///Add range in swipe
                            SortReview.AddRange(Global_Class.PayStationMainDbCls.dbobj.swipeobj);

                            //Initalising list of type swipecls
                            List<Global_Class.PayStationSwipeCls> SortTranscation = new List<Global_Class.PayStationSwipeCls>();
                            // SortTranscation ends up holding the numeric-amount rows in the
                            // Amount branches, or the whole sorted list on the other paths.
                            // SortTranscationOthers is filled only when an Amount branch finds
                            // ExpressPay, empty, null or zero amounts.
                            List<Global_Class.PayStationSwipeCls> SortTranscationOthers = new List<Global_Class.PayStationSwipeCls>();

                            ///if sorting exp is amount in decending order
                            if (strSoryExp == "Amount DESC")
                            {
                                //Getting purchases which contain express pay, null, zero or empty value
                                var purchaseStore = SortReview.Where(SrtFty => (SrtFty.Amount == "ExpressPay" || SrtFty.Amount == "" || SrtFty.Amount is null || SrtFty.Amount == "0.00" || SrtFty.Amount == "0.0") || SrtFty.Amount == "0");

                                ///Check whether count of purchase store is greater than 0
                                if (purchaseStore.Count() > 0)
                                {
                                    // The six tests here are the exact complement of the
                                    // purchaseStore filter, so each swipe lands in exactly one of
                                    // the two lists. Matching is by exact text: "0.000" or " 0"
                                    // does not match, counts as numeric and goes through
                                    // decimal.Parse.
                                    SortTranscation = SortReview.OrderByDescending(TrsQr => TrsQr.Amount).Where(TrsQr => TrsQr.Amount != "ExpressPay" && TrsQr.Amount != "" && TrsQr.Amount != null && TrsQr.Amount != "0.00" && TrsQr.Amount != "0.0" && TrsQr.Amount != "0").ToList();
                                    // This group keeps the descending raw-string order in the
                                    // table. The default string comparer places null below every
                                    // string, so null amounts end up last in the group.
                                    SortTranscationOthers = SortReview.OrderByDescending(TrsQr => TrsQr.Amount).Where(TrsQr => TrsQr.Amount == "ExpressPay" || TrsQr.Amount == "" || TrsQr.Amount == null || TrsQr.Amount == "0.00" || TrsQr.Amount == "0.0" || TrsQr.Amount == "0").ToList();
                                    // The numeric re-sort is needed because the string order above
                                    // is lexical: as text "25.00" sorts above "100", while the
                                    // parsed values give 100 then 25.00. Example: amounts 25.00,
                                    // ExpressPay, 100 and 0 give table rows ExpressPay and 0
                                    // first, then 100, then 25.00.
                                    SortTranscation = SortTranscation.OrderByDescending(a => decimal.Parse(a.Amount)).ToList();




                                    ///Initalising datatable
                                    DataTable dtFinalDipictents1 = new DataTable();
                                    // Rows from both lists share this schema. Amount is typed
                                    // Double and BidderNumber Int64, so the DataTable converts the
                                    // strings assigned below, and text that cannot convert makes
                                    // the assignment throw. Because AutoGenerateColumns is set
                                    // false, only grid columns whose DataPropertyName matches one
                                    // of these names show data.
                                    DataColumn dt = dtFinalDipictents1.Columns.Add("SwipeId", typeof(string));
                                    dtFinalDipictents1.Columns.Add("CardHolderName", typeof(string));
                                    dtFinalDipictents1.Columns.Add("CardNumber", typeof(string));
                                    dtFinalDipictents1.Columns.Add("CardType", typeof(string));
                                    dtFinalDipictents1.Columns.Add("CardExpiry", typeof(string));
                                    dtFinalDipictents1.Columns.Add("CardExpiryFulldate", typeof(string));
                                    // The bidder number is assigned as text below, so it must be
                                    // integer text to fit this Int64 column.
                                    dtFinalDipictents1.Columns.Add("BidderNumber", typeof(Int64));
                                    dtFinalDipictents1.Columns.Add("Amount", typeof(Double));
                                    dtFinalDipictents1.Columns.Add("Notes", typeof(string));
                                    dtFinalDipictents1.Columns.Add("swipedate", typeof(string));
                                    dtFinalDipictents1.Columns.Add("Authorized", typeof(string));
                                    dtFinalDipictents1.Columns.Add("Phone", typeof(string));
                                    dtFinalDipictents1.Columns.Add("TableNumber", typeof(string));
                                    dtFinalDipictents1.Columns.Add("BidderName", typeof(string));

                                    ///Iterate over each value in ExpressPay
                                    foreach (Global_Class.PayStationSwipeCls r in SortTranscationOthers)
                                    {
                                        ///Add new data dow in the data table
                                        DataRow swipedata = dtFinalDipictents1.NewRow();

                                        // add swipeid to the swipedata
                                        swipedata["SwipeId"] = r.SwipeId.ToString();
                                        /// The below lines is added to add each value from swipe obj to respected column in datatable
                                        swipedata["CardHolderName"] = r.CardHolderName;
                                        // Only TableNumber and BidderName get a null check.
                                        // CardNumber, CardType, the expiry fields, BidderNumber,
                                        // Notes, swipedate, Authorized and Phone are called with
                                        // ToString directly and must not be null.
                                        swipedata["CardNumber"] = r.CardNumber.ToString();
                                        swipedata["CardType"] = r.CardType.ToString();
                                        swipedata["CardExpiry"] = r.CardExpiry.ToString();
                                        swipedata["CardExpiryFulldate"] = r.CardExpiryFulldate.ToString();
                                        swipedata["BidderNumber"] = r.BidderNumber.ToString();
                                        swipedata["Amount"] = r.Amount == null || r.Amount == "ExpressPay" || r.Amount == "" ? (object)0d : Convert.ToDouble(r.Amount).ToString("0.00");
                                        swipedata["Notes"] = r.Notes.ToString();

                                        swipedata["swipedate"] = r.swipedate.ToString();
                                        swipedata["Authorized"] = r.Authorized.ToString();
                                        swipedata["Phone"] = r.Phone.ToString();

                                        // A null TableNumber or BidderName is stored as an empty
                                        // string rather than DBNull.
                                        swipedata["TableNumber"] = r.TableNumber != null ? r.TableNumber.ToString() : "";
                                        swipedata["BidderName"] = r.BidderName != null ? r.BidderName.ToString() : "";

                                        ///Add row to respected datatable value
                                        dtFinalDipictents1.Rows.Add(swipedata);
                                    }
                                    // Numeric rows are appended after the zero and ExpressPay
                                    // group, so those rows sit at the top of the grid for both
                                    // Amount directions.
                                    foreach (Global_Class.PayStationSwipeCls r in SortTranscation)
                                    {
                                        ///Add new data dow in the data table
                                        DataRow swipedata = dtFinalDipictents1.NewRow();

                                        // add swipeid to the swipedata
                                        swipedata["SwipeId"] = r.SwipeId.ToString();
                                        /// The below lines is added to add each value from swipe obj to respected column in datatable
                                        swipedata["CardHolderName"] = r.CardHolderName;
                                        // The same non-null requirement applies to these fields as
                                        // in the loop above.
                                        swipedata["CardNumber"] = r.CardNumber.ToString();
                                        swipedata["CardType"] = r.CardType.ToString();
                                        swipedata["CardExpiry"] = r.CardExpiry.ToString();
                                        swipedata["CardExpiryFulldate"] = r.CardExpiryFulldate.ToString();
                                        swipedata["BidderNumber"] = r.BidderNumber.ToString();
                                        // Every row in SortTranscation here has already passed the
                                        // non-null, non-empty filter and decimal.Parse, so this
                                        // first branch is the one taken.
                                        if (r.Amount != null && r.Amount != "")
                                        {

                                            // When isNumeric accepts the text under
                                            // NumberStyles.Currency, the amount is reformatted to
                                            // two decimals, so "100" becomes "100.00". Otherwise
                                            // the raw text is assigned and must still convert to
                                            // the Double column.
                                            swipedata["Amount"] = isNumeric(r.Amount.ToString(), System.Globalization.NumberStyles.Currency) ? Convert.ToDouble(r.Amount).ToString("0.00") : r.Amount.ToString();
                                        }
                                        else
                                        {
                                            swipedata["Amount"] = "ExpressPay";
                                        }
                                        swipedata["Notes"] = r.Notes.ToString();

                                        swipedata["swipedate"] = r.swipedate.ToString();
                                        swipedata["Authorized"] = r.Authorized.ToString();
                                        swipedata["Phone"] = r.Phone.ToString();

                                        swipedata["TableNumber"] = r.TableNumber != null ? r.TableNumber.ToString() : "";
                                        swipedata["BidderName"] = r.BidderName != null ? r.BidderName.ToString() : "";

                                        ///Add row to respected datatable value
                                        dtFinalDipictents1.Rows.Add(swipedata);
                                    }

                                    // Column 2 carries the sort arrow for every sort except
                                    // BidderNumber, which uses column 0. The other of the two is
                                    // cleared so only one arrow shows.
                                    GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                    GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                                    // The binding is reset to null first so the grid drops its
                                    // previous source before the new DataTable is attached. These
                                    // assignments run directly on the calling thread, unlike the
                                    // Invoke calls used on the other paths.
                                    GrdReview.DataSource = null;
                                    GrdReview.AutoGenerateColumns = false;
                                    GrdReview.AllowUserToOrderColumns = false;
                                    GrdReview.AllowUserToResizeColumns = true;
                                    GrdReview.ScrollBars = ScrollBars.Both;
                                    GrdReview.DataSource = dtFinalDipictents1;
                                    // Returning here skips the common binding step at the end,
                                    // which would otherwise replace the DataTable with the
                                    // unformatted SortTranscation list.
                                    return;

                                }
                                else
                                {
                                    // With no sentinel amounts, each Amount is parsed as a decimal
                                    // and the whole list is sorted numerically. Text that does not
                                    // parse throws and is handled in the catch. These rows are
                                    // later bound as the swipe objects themselves, so Amount keeps
                                    // its stored text rather than the two-decimal format of the
                                    // DataTable path.
                                    SortTranscation = SortReview.OrderByDescending(TrsQr => decimal.Parse(TrsQr.Amount)).ToList();

                                    GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                    GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                                }
                                ///Else if sorting by amount in ascending
                            }
                            else if (strSoryExp == "Amount ASC")
                            {

                                //Getting purchases which contain express pay, null, zero or empty value
                                var purchaseStore = SortReview.Where(SrtFty => (SrtFty.Amount == "ExpressPay" || SrtFty.Amount == "" || SrtFty.Amount is null || SrtFty.Amount == "0.00" || SrtFty.Amount == "0.0") || SrtFty.Amount == "0");

                                ///Check whether count of purchase store is greater than 0
                                if (purchaseStore.Count() > 0)
                                {
                                    // This mirrors the descending branch. The split and the order
                                    // of the zero and ExpressPay group are identical because both
                                    // grouping lines still use OrderByDescending; only the numeric
                                    // group is reversed below.
                                    SortTranscation = SortReview.OrderByDescending(TrsQr => TrsQr.Amount).Where(TrsQr => TrsQr.Amount != "ExpressPay" && TrsQr.Amount != "" && TrsQr.Amount != null && TrsQr.Amount != "0.00" && TrsQr.Amount != "0.0" && TrsQr.Amount != "0").ToList();
                                    SortTranscationOthers = SortReview.OrderByDescending(TrsQr => TrsQr.Amount).Where(TrsQr => TrsQr.Amount == "ExpressPay" || TrsQr.Amount == "" || TrsQr.Amount == null || TrsQr.Amount == "0.00" || TrsQr.Amount == "0.0" || TrsQr.Amount == "0").ToList();
                                    // The numeric group sorts ascending, so 100 and 25.00 become
                                    // 25.00 then 100. The zero and ExpressPay rows still come
                                    // before them, so flipping the direction does not move them to
                                    // the end.
                                    SortTranscation = SortTranscation.OrderBy(a => decimal.Parse(a.Amount)).ToList();


                                    ///Initalising datatable
                                    DataTable dtFinalDipictents1 = new DataTable();
                                    // This schema matches the descending branch, so any column
                                    // change must be made in both places to stay consistent with
                                    // the grid's columns.
                                    DataColumn dt = dtFinalDipictents1.Columns.Add("SwipeId", typeof(string));
                                    dtFinalDipictents1.Columns.Add("CardHolderName", typeof(string));
                                    dtFinalDipictents1.Columns.Add("CardNumber", typeof(string));
                                    dtFinalDipictents1.Columns.Add("CardType", typeof(string));
                                    dtFinalDipictents1.Columns.Add("CardExpiry", typeof(string));
                                    dtFinalDipictents1.Columns.Add("CardExpiryFulldate", typeof(string));
                                    dtFinalDipictents1.Columns.Add("BidderNumber", typeof(Int64));
                                    dtFinalDipictents1.Columns.Add("Amount", typeof(Double));
                                    dtFinalDipictents1.Columns.Add("Notes", typeof(string));
                                    dtFinalDipictents1.Columns.Add("swipedate", typeof(string));
                                    dtFinalDipictents1.Columns.Add("Authorized", typeof(string));
                                    dtFinalDipictents1.Columns.Add("Phone", typeof(string));
                                    dtFinalDipictents1.Columns.Add("TableNumber", typeof(string));
                                    dtFinalDipictents1.Columns.Add("BidderName", typeof(string));

                                    ///Iterate over each value in ExpressPay
                                    foreach (Global_Class.PayStationSwipeCls r in SortTranscationOthers)
                                    {
                                        ///Add new data dow in the data table
                                        DataRow swipedata = dtFinalDipictents1.NewRow();

                                        // add swipeid to the swipedata
                                        swipedata["SwipeId"] = r.SwipeId.ToString();
                                        /// The below lines is added to add each value from swipe obj to respected column in datatable
                                        swipedata["CardHolderName"] = r.CardHolderName;
                                        // These fields must not be null here, as in the descending
                                        // branch; only TableNumber and BidderName are guarded.
                                        swipedata["CardNumber"] = r.CardNumber.ToString();
                                        swipedata["CardType"] = r.CardType.ToString();
                                        swipedata["CardExpiry"] = r.CardExpiry.ToString();
                                        swipedata["CardExpiryFulldate"] = r.CardExpiryFulldate.ToString();
                                        swipedata["BidderNumber"] = r.BidderNumber.ToString();
                                        // As in the descending branch, every row in this group
                                        // stores Amount 0.
                                        swipedata["Amount"] = r.Amount == null || r.Amount == "ExpressPay" || r.Amount == "" ? (object)0d : Convert.ToDouble(r.Amount).ToString("0.00");
                                        swipedata["Notes"] = r.Notes.ToString();

                                        swipedata["swipedate"] = r.swipedate.ToString();
                                        swipedata["Authorized"] = r.Authorized.ToString();
                                        swipedata["Phone"] = r.Phone.ToString();

                                        swipedata["TableNumber"] = r.TableNumber != null ? r.TableNumber.ToString() : "";
                                        swipedata["BidderName"] = r.BidderName != null ? r.BidderName.ToString() : "";

                                        ///Add row to respected datatable value
                                        dtFinalDipictents1.Rows.Add(swipedata);
                                    }
                                    // The numeric rows follow the zero group in ascending parsed
                                    // order.
                                    foreach (Global_Class.PayStationSwipeCls r in SortTranscation)
                                    {
                                        ///Add new data dow in the data table
                                        DataRow swipedata = dtFinalDipictents1.NewRow();

                                        // add swipeid to the swipedata
                                        swipedata["SwipeId"] = r.SwipeId.ToString();
                                        /// The below lines is added to add each value from swipe obj to respected column in datatable
                                        swipedata["CardHolderName"] = r.CardHolderName;
                                        swipedata["CardNumber"] = r.CardNumber.ToString();
                                        swipedata["CardType"] = r.CardType.ToString();
                                        swipedata["CardExpiry"] = r.CardExpiry.ToString();
                                        swipedata["CardExpiryFulldate"] = r.CardExpiryFulldate.ToString();
                                        swipedata["BidderNumber"] = r.BidderNumber.ToString();
                                        if (r.Amount != null && r.Amount != "")
                                        {

                                            // This applies the same two-decimal reformatting as
                                            // the descending branch, so "5" becomes "5.00".
                                            swipedata["Amount"] = isNumeric(r.Amount.ToString(), System.Globalization.NumberStyles.Currency) ? Convert.ToDouble(r.Amount).ToString("0.00") : r.Amount.ToString();
                                        }
                                        else
                                        {
                                            swipedata["Amount"] = "ExpressPay";
                                        }
                                        swipedata["Notes"] = r.Notes.ToString();

                                        swipedata["swipedate"] = r.swipedate.ToString();
                                        swipedata["Authorized"] = r.Authorized.ToString();
                                        swipedata["Phone"] = r.Phone.ToString();

                                        swipedata["TableNumber"] = r.TableNumber != null ? r.TableNumber.ToString() : "";
                                        swipedata["BidderName"] = r.BidderName != null ? r.BidderName.ToString() : "";

                                        ///Add row to respected datatable value
                                        dtFinalDipictents1.Rows.Add(swipedata);
                                    }

                                    GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                    GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                                    GrdReview.DataSource = null;
                                    GrdReview.AutoGenerateColumns = false;
                                    GrdReview.AllowUserToOrderColumns = false;
                                    GrdReview.AllowUserToResizeColumns = true;
                                    GrdReview.ScrollBars = ScrollBars.Both;
                                    GrdReview.DataSource = dtFinalDipictents1;
                                    // As on the descending path, the DataTable is bound directly
                                    // and the return bypasses the Invoke block at the end.
                                    return;
                                }
                                else
                                {
                                    // Here no amount matches the sentinel strings, so each one is
                                    // parsed. Ties keep their swipeobj order because LINQ OrderBy
                                    // is a stable sort.
                                    SortTranscation = SortReview.OrderBy(TrsQr => decimal.Parse(TrsQr.Amount)).ToList();

                                    GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                    GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                                }

                            }
                            ///Else if sorting expression is CardHolderName
                            else if (strSoryExp == "CardHolderName DESC")
                            {
                                // Non-Amount sorts order the copied list by the property's default
                                // comparer. For strings that comparison is culture-sensitive, and
                                // null keys come before any text in ascending order and after it
                                // in descending order. Equal keys keep their original order.
                                SortTranscation = SortReview.OrderByDescending(TrsQr => TrsQr.CardHolderName).ToList();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "CardHolderName ASC")
                            {
                                // In ascending order, null card holder names come first.
                                SortTranscation = SortReview.OrderBy(TrsQr => TrsQr.CardHolderName).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "CardType DESC")
                            {
                                // The card type sort uses the same default-comparer ordering as
                                // the card holder sort.
                                SortTranscation = SortReview.OrderByDescending(TrsQr => TrsQr.CardType).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "CardType ASC")
                            {

                                SortTranscation = SortReview.OrderBy(TrsQr => TrsQr.CardType).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "Authorized DESC")
                            {
                                // Authorized is compared by its own default ordering, not by the
                                // text written into the DataTable.
                                SortTranscation = SortReview.OrderByDescending(TrsQr => TrsQr.Authorized).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "Authorized ASC")
                            {

                                SortTranscation = SortReview.OrderBy(TrsQr => TrsQr.Authorized).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "CardNumber DESC")
                            {
                                // Card numbers are compared as whatever type CardNumber holds. If
                                // it is text, "9..." sorts above "10..." in descending order,
                                // because no numeric parse happens here.
                                SortTranscation = SortReview.OrderByDescending(TrsQr => TrsQr.CardNumber).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "CardNumber ASC")
                            {
                                SortTranscation = SortReview.OrderBy(TrsQr => TrsQr.CardNumber).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "CardExpiry ASC")
                            {

                                // Both CardExpiry sorts key on CardExpiryFulldate rather than
                                // CardExpiry.
                                SortTranscation = SortReview.OrderBy(TrsQr => TrsQr.CardExpiryFulldate).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "CardExpiry DESC")
                            {

                                // The descending expiry sort uses the same CardExpiryFulldate key
                                // as the ascending one.
                                SortTranscation = SortReview.OrderByDescending(TrsQr => TrsQr.CardExpiryFulldate).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "Notes ASC")
                            {

                                // Notes is only compared here, so null notes sort first instead of
                                // reaching the unguarded ToString used on the DataTable path.
                                SortTranscation = SortReview.OrderBy(TrsQr => TrsQr.Notes).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "Notes DESC")
                            {

                                SortTranscation = SortReview.OrderByDescending(TrsQr => TrsQr.Notes).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "Phone ASC")
                            {

                                // Phone values are compared as stored, with no normalisation of
                                // spacing or punctuation.
                                SortTranscation = SortReview.OrderBy(TrsQr => TrsQr.Phone).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "Phone DESC")
                            {

                                SortTranscation = SortReview.OrderByDescending(TrsQr => TrsQr.Phone).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "TableNumber ASC")
                            {

                                // TableNumber may be null, which the DataTable path guards. Null
                                // keys sort first in ascending order and last in descending.
                                SortTranscation = SortReview.OrderBy(TrsQr => TrsQr.TableNumber).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "TableNumber DESC")
                            {

                                SortTranscation = SortReview.OrderByDescending(TrsQr => TrsQr.TableNumber).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "BidderName ASC")
                            {

                                // BidderName may also be null, and such entries sort first here.
                                SortTranscation = SortReview.OrderBy(TrsQr => TrsQr.BidderName).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "BidderName DESC")
                            {

                                SortTranscation = SortReview.OrderByDescending(TrsQr => TrsQr.BidderName).ToList();

                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            else if (strSoryExp == "BidderNumber DESC")
                            {
                                // BidderNumber is the one sort whose arrow goes on column 0, with
                                // column 2 cleared.
                                SortTranscation = SortReview.OrderByDescending(TrsQr => TrsQr.BidderNumber).ToList();

                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.None;

                            }
                            ///Else sorting by bidder number in ascending
                            else
                            {
                                // Any expression not matched above, including a null or empty
                                // strSoryExp, falls back to BidderNumber ascending. This is
                                // therefore the order used when no known sort is set.
                                SortTranscation = SortReview.OrderBy(TrsQr => TrsQr.BidderNumber).ToList();

                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.None;

                            } 


                          
                            ///Setting src empty
                            GrdReview.Invoke(new Action(() =>
                            GrdReview.DataSource = null));

                            ///set autogenerated co0lumns to false
                            GrdReview.Invoke(new Action(() =>
                            GrdReview.AutoGenerateColumns = false));

                            ///set allow order columns to false
                            GrdReview.Invoke(new Action(() =>
                            GrdReview.AllowUserToOrderColumns = false));

                            ///set allow resize of columns to true
                            GrdReview.Invoke(new Action(() =>
                            GrdReview.AllowUserToResizeColumns = true));

                            ///set scroll bar to be visible
                            GrdReview.Invoke(new Action(() =>
                             GrdReview.ScrollBars = ScrollBars.Both));

                            ///Set data source to sorted transaction list

                            GrdReview.Invoke(new Action(() =>
                            GrdReview.DataSource = SortTranscation));
                        }
                        else
                        {
                            // An empty swipe list clears the grid, while a null dbobj or swipeobj
                            // leaves the previous contents in place. This assignment is made
                            // directly, not through Invoke.
                            GrdReview.DataSource = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The two messages are compared by exact text and are kept out of the message box.
                // Like every other exception, they are still logged below. Any other wording is
                // shown to the user.
                if (ex.Message == "Operation did not succeed because the program cannot commit or quit a cell value change.")
                {
                }
                else if (ex.Message == "Value cannot be null.\r\nParameter name: String")
                {
                }
                else
                {
                    // The raw exception text is shown to the user before the log entry is written.
                    MessageBox.Show(ex.Message);
                }
                ///Log the error
                PayStation.Global_Class.SysLog.LogWriter("frmReview - BindReviewGrid() - " + ex.Message);

            }
        }
    }
}
