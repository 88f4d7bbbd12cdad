/*
 * Fills the review grid GrdReview with the swipe records in dbobj.swipeobj, ordered by the key and
 * direction named in the form's strSoryExp string. When an Amount sort meets any record whose
 * amount is blank, null, "ExpressPay" or a zero spelling, those records are split off. They are
 * put into a DataTable ahead of the other records, which are ordered by parsed decimal value, and
 * the method binds that table and returns early. Every other case orders a copy of the list with
 * LINQ and binds that list directly. The sort glyph goes on grid column 0 for bidder-number orders
 * and on column 2 for all others. Errors are logged, and shown to the user unless they match one
 * of two known messages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PayPal.Payments.DataObjects;
using PayPal.Payments.Common.Utility;
using PayPal.Payments.Communication;
using PayPal.Payments.Transactions;

using System.Web;
using System.IO.Ports;
using PayStation.Global_Class;
using System.Globalization;
using MileVio.Global_Class;
using static MileVio.Global_Class.PayStationMainDbCls;
using static MileVio.Global_Class.CSharpVBConv;
using static MileVio.Global_Main_GC;
using ListboxDragDrop;

namespace MileVio
{
    public partial class frmReview : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the grid's source from dbobj.swipeobj on every call. strSoryExp must hold the
        /// wanted order before the call, because that string is the only input that picks the
        /// ordering.
        /// </summary>
        private void BindReviewReviewloadGrid()
        {
            // Any exception from parsing amounts, filling rows or binding lands in the catch at
            // the end. The grid then keeps whatever source it had at the point of failure, which
            // may be null after the early reset in the Amount branches.
            try
            {
                // If dbobj is null nothing is touched, so the grid keeps showing its previous
                // data.
                if (dbobj != null)
                {

                    // A null swipe list is treated like a null dbobj: no change to the grid. Only
                    // a non-null but empty list clears it, in the else branch further down.
                    if (dbobj.swipeobj != null)
                    {
                        // With zero records control goes to the else branch, which sets DataSource
                        // to null and empties the grid.
                        if (dbobj.swipeobj.Count > 0)

                        {
                            // Every query below reads from this copy, so dbobj.swipeobj keeps its
                            // own order whichever sort is chosen.
                            List<PayStationSwipeCls> OrgSoryExpdata = new List<PayStationSwipeCls>();
                            OrgSoryExpdata.AddRange(dbobj.swipeobj);

                            // SoryExpdata holds the records to show in sorted order. SoryExpdata1
                            // is filled only by the two Amount branches and holds the blank,
                            // ExpressPay and zero-amount records that are listed before the rest.
                            List<PayStationSwipeCls> SoryExpdata = new List<PayStationSwipeCls>();
                            List<PayStationSwipeCls> SoryExpdata1 = new List<PayStationSwipeCls>();
                            // Each sort key is matched by exact text, such as "Amount DESC". A
                            // spelling with different case or spacing falls through to the final
                            // else and sorts by bidder number.
                            if (strSoryExp == "Amount DESC")
                            {

                                // Picks out records with no usable amount: null, empty, the
                                // literal "ExpressPay", or one of the spellings "0.00", "0.0" and
                                // "0". Another zero spelling such as "0.000" is not caught here
                                // and goes through decimal parsing with the others.
                                var chkzero = (from SrtFty in OrgSoryExpdata where SrtFty.Amount == "ExpressPay" || SrtFty.Amount == "" || SrtFty.Amount == null || SrtFty.Amount == "0.00" || SrtFty.Amount == "0.0" || SrtFty.Amount == "0" select SrtFty);
                                // decimal.Parse throws on null, empty or "ExpressPay", so when any
                                // such record exists the list is split. Only the numeric group is
                                // parsed, and the two groups are written into a DataTable.
                                if (chkzero.Count() > 0)
                                {
                                    // This text ordering is replaced two lines down. As text,
                                    // "9.5", "25.00" and "100" sort descending as "9.5", "25.00",
                                    // "100" because characters are compared one at a time.
                                    SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.Amount descending where TrsQr.Amount != "ExpressPay" && TrsQr.Amount != "" && TrsQr.Amount != null && TrsQr.Amount != "0.00" && TrsQr.Amount != "0.0" && TrsQr.Amount != "0" select TrsQr).ToList<PayStationSwipeCls>();
                                    // Keeps the no-amount group in text-descending order. With the
                                    // default culture comparer, "ExpressPay" sorts above "0.00",
                                    // and null amounts come last.
                                    SoryExpdata1 = (from TrsQr in OrgSoryExpdata orderby TrsQr.Amount descending where TrsQr.Amount == "ExpressPay" || TrsQr.Amount == "" || TrsQr.Amount == null || TrsQr.Amount == "0.00" || TrsQr.Amount == "0.0" || TrsQr.Amount == "0" select TrsQr).ToList<PayStationSwipeCls>();
                                    // Reorders the remaining amounts by decimal value. Tracing the
                                    // example: "9.5", "25.00" and "100" become 100, 25.00, 9.5.
                                    // decimal.Parse uses the current culture, and any value it
                                    // rejects throws into the catch.
                                    SoryExpdata = (from a in SoryExpdata orderby decimal.Parse(a.Amount) descending select a).ToList<PayStationSwipeCls>();


                                    // The column names repeat the PayStationSwipeCls property
                                    // names read below. A grid column bound by name therefore
                                    // finds the same field whether its source is this table or the
                                    // plain list bound at the end of the method.
                                    DataTable EventList = new DataTable();
                                    DataColumn product_id = EventList.Columns.Add("SwipeId", typeof(string));
                                    EventList.Columns.Add("CardHolderName", typeof(string));
                                    EventList.Columns.Add("CardNumber", typeof(string));
                                    EventList.Columns.Add("CardType", typeof(string));
                                    EventList.Columns.Add("CardExpiry", typeof(string));
                                    EventList.Columns.Add("CardExpiryFulldate", typeof(string));
                                    // BidderNumber and Amount are typed long and double, but the
                                    // rows below assign them as strings. The DataRow converts each
                                    // value on assignment, and a string it cannot convert throws.
                                    EventList.Columns.Add("BidderNumber", typeof(long));
                                    EventList.Columns.Add("Amount", typeof(double));
                                    EventList.Columns.Add("Notes", typeof(string));
                                    EventList.Columns.Add("swipedate", typeof(string));
                                    EventList.Columns.Add("Authorized", typeof(string));
                                    EventList.Columns.Add("Phone", typeof(string));
                                    EventList.Columns.Add("TableNumber", typeof(string));
                                    EventList.Columns.Add("BidderName", typeof(string));
                                    // The no-amount group is added first, so these records appear
                                    // at the top of the grid, above the sorted amounts.
                                    foreach (PayStationSwipeCls data in SoryExpdata1)
                                    {
                                        DataRow row_product = EventList.NewRow();
                                        // SwipeId, the card fields, Notes, swipedate, Authorized
                                        // and Phone are all read with ToString(). A null in any of
                                        // them throws and ends the bind in the catch. Only
                                        // TableNumber and BidderName are null-checked.
                                        row_product["SwipeId"] = data.SwipeId.ToString();
                                        row_product["CardHolderName"] = data.CardHolderName;
                                        row_product["CardNumber"] = data.CardNumber.ToString();
                                        row_product["CardType"] = data.CardType.ToString();
                                        row_product["CardExpiry"] = data.CardExpiry.ToString();
                                        row_product["CardExpiryFulldate"] = data.CardExpiryFulldate.ToString();
                                        row_product["BidderNumber"] = data.BidderNumber.ToString();
                                        if (data.Amount != null)
                                        {
                                            if (data.Amount == "ExpressPay" || data.Amount == "")
                                                row_product["Amount"] = 0.0;
                                            else
                                                row_product["Amount"] = Convert.ToDouble(data.Amount).ToString("0.00");
                                        }
                                        else
                                        {
                                            row_product["Amount"] = 0.0;
                                        }

                                        row_product["Notes"] = data.Notes.ToString();
                                        row_product["swipedate"] = data.swipedate.ToString();
                                        row_product["Authorized"] = data.Authorized.ToString();
                                        row_product["Phone"] = data.Phone.ToString();
                                        // A missing table number or bidder name becomes an empty
                                        // string rather than a null cell.
                                        if (data.TableNumber != null)
                                            row_product["TableNumber"] = data.TableNumber.ToString();
                                        else
                                            row_product["TableNumber"] = "";

                                        if (data.BidderName != null)
                                            row_product["BidderName"] = data.BidderName.ToString();
                                        else
                                            row_product["BidderName"] = "";

                                        // Rows are appended in list order, and the table keeps
                                        // that order for display because no DefaultView sort is
                                        // set.
                                        EventList.Rows.Add(row_product);
                                    }
                                    // The numeric group follows in the decimal order set above.
                                    // With the example amounts, the rows after the zero group read
                                    // 100.00, 25.00, 9.50.
                                    foreach (PayStationSwipeCls data in SoryExpdata)
                                    {
                                        DataRow row_product = EventList.NewRow();
                                        row_product["SwipeId"] = data.SwipeId.ToString();
                                        row_product["CardHolderName"] = data.CardHolderName;
                                        row_product["CardNumber"] = data.CardNumber.ToString();
                                        row_product["CardType"] = data.CardType.ToString();
                                        row_product["CardExpiry"] = data.CardExpiry.ToString();
                                        row_product["CardExpiryFulldate"] = data.CardExpiryFulldate.ToString();
                                        row_product["BidderNumber"] = data.BidderNumber.ToString();
                                        if (data.Amount != null && data.Amount != "")
                                        {
                                            // Amounts that pass the isNumeric check with
                                            // NumberStyles.Currency are rewritten with two
                                            // decimals, so "9.5" becomes "9.50" before it is
                                            // stored in the double-typed column.
                                            if (isNumeric(data.Amount.ToString(), NumberStyles.Currency))
                                            {
                                                row_product["Amount"] = Convert.ToDouble(data.Amount).ToString("0.00");
                                            }
                                            else
                                            {
                                                row_product["Amount"] = data.Amount.ToString();
                                            }

                                        }
                                        else
                                        {
                                            row_product["Amount"] = "ExpressPay";
                                        }

                                        row_product["Notes"] = data.Notes.ToString();
                                        row_product["swipedate"] = data.swipedate.ToString();
                                        row_product["Authorized"] = data.Authorized.ToString();
                                        row_product["Phone"] = data.Phone.ToString();
                                        if (data.TableNumber != null)
                                            row_product["TableNumber"] = data.TableNumber.ToString();
                                        else
                                            row_product["TableNumber"] = "";

                                        if (data.BidderName != null)
                                            row_product["BidderName"] = data.BidderName.ToString();
                                        else
                                            row_product["BidderName"] = "";

                                        EventList.Rows.Add(row_product);
                                    }
                                    // Glyphs are placed by column index, with the amount sort on
                                    // column 2 and column 0 cleared. Changing the position of the
                                    // grid's columns would move the glyph to a different header.
                                    GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                    GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                                    // Clearing the source first detaches the previous list or
                                    // table before the settings change and the new table is
                                    // attached.
                                    GrdReview.DataSource = null;
                                    // With auto-generation off, the table's 14 columns add no new
                                    // grid columns. Only the columns already defined on GrdReview
                                    // are shown.
                                    GrdReview.AutoGenerateColumns = false;
                                    GrdReview.AllowUserToOrderColumns = false;
                                    GrdReview.AllowUserToResizeColumns = true;
                                    GrdReview.ScrollBars = ScrollBars.Both;
                                    GrdReview.DataSource = EventList;
                                    // The return is needed here. Falling through would bind
                                    // SoryExpdata at the end of the method, which after the split
                                    // holds only the numeric records and would drop the no-amount
                                    // rows from view.
                                    return;
                                }
                                else
                                {
                                    // No record has a blank, ExpressPay or zero-spelled amount, so
                                    // every amount is parsed directly. For example, "12.5" and "3"
                                    // order as 12.5 then 3. A value decimal.Parse rejects throws
                                    // into the catch.
                                    SoryExpdata = (from TrsQr in OrgSoryExpdata orderby decimal.Parse(TrsQr.Amount) descending select TrsQr).ToList<PayStationSwipeCls>();
                                    GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                    GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                                }

                            }
                            else if (strSoryExp == "Amount ASC")
                            {
                                // This uses the same split test as the descending branch. Only the
                                // numeric order and the glyph direction differ.
                                var chkzero = (from SrtFty in OrgSoryExpdata where SrtFty.Amount == "ExpressPay" || SrtFty.Amount == "" || SrtFty.Amount == null || SrtFty.Amount == "0.00" || SrtFty.Amount == "0.0" || SrtFty.Amount == "0" select SrtFty);

                                if (chkzero.Count() > 0)
                                {
                                    // As in the descending branch, this text order is discarded
                                    // two lines down, so its direction has no effect on the
                                    // result.
                                    SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.Amount descending where TrsQr.Amount != "ExpressPay" && TrsQr.Amount != "" && TrsQr.Amount != null && TrsQr.Amount != "0.00" && TrsQr.Amount != "0.0" && TrsQr.Amount != "0" select TrsQr).ToList<PayStationSwipeCls>();
                                    // The no-amount group stays in text-descending order in this
                                    // ascending branch as well.
                                    SoryExpdata1 = (from TrsQr in OrgSoryExpdata orderby TrsQr.Amount descending where TrsQr.Amount == "ExpressPay" || TrsQr.Amount == "" || TrsQr.Amount == null || TrsQr.Amount == "0.00" || TrsQr.Amount == "0.0" || TrsQr.Amount == "0" select TrsQr).ToList<PayStationSwipeCls>();
                                    // Ascending decimal order: "100", "9.5" and "25.00" become
                                    // 9.5, 25.00, 100.
                                    SoryExpdata = (from a in SoryExpdata orderby decimal.Parse(a.Amount) select a).ToList<PayStationSwipeCls>();


                                    // This table has the same layout as the one built in the
                                    // descending branch. A change to either column list has to be
                                    // made in both places to keep the two Amount sorts binding the
                                    // same fields.
                                    DataTable EventList = new DataTable();
                                    DataColumn product_id = EventList.Columns.Add("SwipeId", typeof(string));
                                    EventList.Columns.Add("CardHolderName", typeof(string));
                                    EventList.Columns.Add("CardNumber", typeof(string));
                                    EventList.Columns.Add("CardType", typeof(string));
                                    EventList.Columns.Add("CardExpiry", typeof(string));
                                    EventList.Columns.Add("CardExpiryFulldate", typeof(string));
                                    EventList.Columns.Add("BidderNumber", typeof(long));
                                    EventList.Columns.Add("Amount", typeof(double));
                                    EventList.Columns.Add("Notes", typeof(string));
                                    EventList.Columns.Add("swipedate", typeof(string));
                                    EventList.Columns.Add("Authorized", typeof(string));
                                    EventList.Columns.Add("Phone", typeof(string));
                                    EventList.Columns.Add("TableNumber", typeof(string));
                                    EventList.Columns.Add("BidderName", typeof(string));
                                    // The no-amount rows again go first. In ascending mode they
                                    // come before the smallest real amount, for example
                                    // ExpressPay, then 0.00, then 9.50.
                                    foreach (PayStationSwipeCls data in SoryExpdata1)
                                    {
                                        DataRow row_product = EventList.NewRow();
                                        row_product["SwipeId"] = data.SwipeId.ToString();
                                        row_product["CardHolderName"] = data.CardHolderName;
                                        row_product["CardNumber"] = data.CardNumber.ToString();
                                        row_product["CardType"] = data.CardType.ToString();
                                        row_product["CardExpiry"] = data.CardExpiry.ToString();
                                        row_product["CardExpiryFulldate"] = data.CardExpiryFulldate.ToString();
                                        row_product["BidderNumber"] = data.BidderNumber.ToString();
                                        if (data.Amount != null)
                                        {
                                            if (data.Amount == "ExpressPay" || data.Amount == "")
                                                row_product["Amount"] = 0.0;
                                            else
                                                row_product["Amount"] = Convert.ToDouble(data.Amount).ToString("0.00");
                                        }
                                        else
                                        {
                                            row_product["Amount"] = 0.0;
                                        }

                                        row_product["Notes"] = data.Notes.ToString();
                                        row_product["swipedate"] = data.swipedate.ToString();
                                        row_product["Authorized"] = data.Authorized.ToString();
                                        row_product["Phone"] = data.Phone.ToString();
                                        if (data.TableNumber != null)
                                            row_product["TableNumber"] = data.TableNumber.ToString();
                                        else
                                            row_product["TableNumber"] = "";

                                        if (data.BidderName != null)
                                            row_product["BidderName"] = data.BidderName.ToString();
                                        else
                                            row_product["BidderName"] = "";

                                        EventList.Rows.Add(row_product);
                                    }
                                    // The numeric rows follow in ascending order, and each is
                                    // formatted the same way as in the descending branch.
                                    foreach (PayStationSwipeCls data in SoryExpdata)
                                    {
                                        DataRow row_product = EventList.NewRow();
                                        row_product["SwipeId"] = data.SwipeId.ToString();
                                        row_product["CardHolderName"] = data.CardHolderName;
                                        row_product["CardNumber"] = data.CardNumber.ToString();
                                        row_product["CardType"] = data.CardType.ToString();
                                        row_product["CardExpiry"] = data.CardExpiry.ToString();
                                        row_product["CardExpiryFulldate"] = data.CardExpiryFulldate.ToString();
                                        row_product["BidderNumber"] = data.BidderNumber.ToString();
                                        if (data.Amount != null && data.Amount != "")
                                        {
                                            // Currency-style numeric text is normalised to two
                                            // decimals here too, for example "100" becomes
                                            // "100.00".
                                            if (isNumeric(data.Amount.ToString(), NumberStyles.Currency))
                                            {
                                                row_product["Amount"] = Convert.ToDouble(data.Amount).ToString("0.00");
                                            }
                                            else
                                            {
                                                row_product["Amount"] = data.Amount.ToString();
                                            }

                                        }
                                        else
                                        {
                                            row_product["Amount"] = "ExpressPay";
                                        }

                                        row_product["Notes"] = data.Notes.ToString();
                                        row_product["swipedate"] = data.swipedate.ToString();
                                        row_product["Authorized"] = data.Authorized.ToString();
                                        row_product["Phone"] = data.Phone.ToString();
                                        if (data.TableNumber != null)
                                            row_product["TableNumber"] = data.TableNumber.ToString();
                                        else
                                            row_product["TableNumber"] = "";

                                        if (data.BidderName != null)
                                            row_product["BidderName"] = data.BidderName.ToString();
                                        else
                                            row_product["BidderName"] = "";

                                        EventList.Rows.Add(row_product);
                                    }
                                    // The glyph shows ascending on column 2, and column 0 is
                                    // cleared.
                                    GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                    GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                                    GrdReview.DataSource = null;
                                    GrdReview.AutoGenerateColumns = false;
                                    GrdReview.AllowUserToOrderColumns = false;
                                    GrdReview.AllowUserToResizeColumns = true;
                                    GrdReview.ScrollBars = ScrollBars.Both;
                                    GrdReview.DataSource = EventList;
                                    // This return keeps the table bound, for the same reason as in
                                    // the descending branch.
                                    return;
                                }
                                else
                                {
                                    // All amounts are numeric here, so one ascending decimal sort
                                    // is enough. For example, "12.5" and "3" order as 3 then 12.5.
                                    SoryExpdata = (from TrsQr in OrgSoryExpdata orderby decimal.Parse(TrsQr.Amount) select TrsQr).ToList<PayStationSwipeCls>();
                                    GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                    GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                                }

                            }
                            else if (strSoryExp == "CardHolderName DESC")
                            {
                                // Orders by CardHolderName using the default comparer, which is
                                // culture-aware for strings. Descending order puts null names
                                // last.
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.CardHolderName descending select TrsQr).ToList<PayStationSwipeCls>();
                                // Every sort except bidder number puts its glyph on column 2,
                                // whichever field is actually sorted, and clears column 0.
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }
                            else if (strSoryExp == "CardHolderName ASC")
                            {
                                // Ascending name order puts null names first.
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.CardHolderName select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }
                            else if (strSoryExp == "CardType DESC")
                            {
                                // CardType is ordered with its type's default comparer. The
                                // descending form reverses that order.
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.CardType descending select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }
                            else if (strSoryExp == "CardType ASC")
                            {
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.CardType select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }
                            else if (strSoryExp == "Authorized DESC")
                            {
                                // Authorized is ordered with its type's default comparer, so
                                // identical values keep their original relative order because
                                // OrderBy is stable.
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.Authorized descending select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }
                            else if (strSoryExp == "Authorized ASC")
                            {
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.Authorized select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }
                            else if (strSoryExp == "CardNumber DESC")
                            {
                                // CardNumber is ordered with the default comparer of its type. The
                                // glyph handling matches the other text sorts.
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.CardNumber descending select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }
                            else if (strSoryExp == "CardNumber ASC")
                            {
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.CardNumber select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }



                            else if (strSoryExp == "CardExpiry ASC")
                            {
                                // A CardExpiry sort actually orders by CardExpiryFulldate, not by
                                // the CardExpiry field shown in the grid.
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.CardExpiryFulldate select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }
                            else if (strSoryExp == "CardExpiry DESC")
                            {
                                // Descending full-date order. The ASC test sits before the DESC
                                // test here, which is harmless because each test matches one exact
                                // string.
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.CardExpiryFulldate descending select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }


                            else if (strSoryExp == "Notes ASC")
                            {
                                // Notes are ordered with the default comparer. Null notes sort
                                // first in ascending order.
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.Notes select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }
                            else if (strSoryExp == "Notes DESC")
                            {
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.Notes descending select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }


                            else if (strSoryExp == "Phone ASC")
                            {
                                // Phone values are compared with the default comparer of their
                                // type, not as numbers.
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.Phone select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }
                            else if (strSoryExp == "Phone DESC")
                            {
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.Phone descending select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }


                            else if (strSoryExp == "TableNumber ASC")
                            {
                                // TableNumber can be null, because the table-building code checks
                                // for it. Null sorts first ascending and last descending.
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.TableNumber select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }
                            else if (strSoryExp == "TableNumber DESC")
                            {
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.TableNumber descending select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }


                            else if (strSoryExp == "BidderName ASC")
                            {
                                // BidderName can also be null, and the same null ordering applies.
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.BidderName select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }
                            else if (strSoryExp == "BidderName DESC")
                            {
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.BidderName descending select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }


                            else if (strSoryExp == "BidderNumber DESC")
                            {
                                // Bidder-number sorts are the only ones that put the glyph on
                                // column 0, and they clear column 2.
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.BidderNumber descending select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.None;


                            }
                            else
                            {
                                // This branch handles "BidderNumber ASC" and also any strSoryExp
                                // value not matched above, including null or an unrecognised key,
                                // all sorted by bidder number ascending.
                                SoryExpdata = (from TrsQr in OrgSoryExpdata orderby TrsQr.BidderNumber select TrsQr).ToList<PayStationSwipeCls>();
                                GrdReview.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                GrdReview.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.None;
                            }



                            // Binding for every case that did not return early. Unlike the Amount
                            // table path, DataSource is not set to null before the new list is
                            // attached.
                            GrdReview.AutoGenerateColumns = false;
                            GrdReview.AllowUserToOrderColumns = false;
                            GrdReview.AllowUserToResizeColumns = true;
                            GrdReview.ScrollBars = ScrollBars.Both;
                            // The sorted list itself becomes the source, so the grid reads the
                            // PayStationSwipeCls properties through the columns it already has.
                            GrdReview.DataSource = SoryExpdata;
                        }
                        else
                        {
                            // An existing but empty swipe list clears the grid.
                            GrdReview.DataSource = null;
                        }

                    }

                }
            }

            catch (Exception ex)
            {
                // This is the exact text a DataGridView gives when it cannot commit or abandon a
                // cell edit. It is not shown to the user, but the log line below still records it.
                if (ex.Message == "Operation did not succeed because the program cannot commit or quit a cell value change.")
                {

                }
                else
                {
                    // A null-argument error naming a parameter called String is also not shown to
                    // the user. The match is on the exact text, including the \r\n line break.
                    if (ex.Message == "Value cannot be null.\r\nParameter name: String")
                    {

                    }
                    else
                    {
                        // Every other message is shown in a message box before logging.
                        MessageBox.Show(ex.Message);
                    }
                }
                // Logging runs for every caught exception, including the two silent ones, and the
                // entry is prefixed with the form and method name.
                SysLog.LogWriter("frmReview - BindReviewReviewloadGrid() - " + ex.Message);
            }
        }
    }
}
