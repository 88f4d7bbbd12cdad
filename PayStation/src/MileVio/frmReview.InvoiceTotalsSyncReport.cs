/*
 * Builds an "unmatched records" report from the card swipes in PayStationMainDbCls.dbobj.swipeobj.
 * Each swipe is first copied into an in-memory table, with the card number masked and the amount
 * normalised. The entries listed in PayStationCls.strunMatch then pick rows out of that table into
 * a second table. That second table is bound to dataGridView1 and, when a settings entry exists,
 * offered for saving through a dialog on a separate STA thread that hands it to
 * ExportInvoiceToExcel. strunMatch must already hold the list when the method runs; an empty list,
 * or one that selects nothing, ends in a message and no report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MileVio.Global_Class;

using System.Data.OleDb;
using System.IO;
using System.Threading;

namespace MileVio
{
    public partial class frmReview : Form
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its results are the grid binding, an optional
        /// saved file and message boxes. All state comes from the shared dbobj and strunMatch
        /// objects.
        /// </summary>
        public void GenerateReportForInvoiceSync()
        {
            // The outer handler only rethrows, so any exception the inner per-entry try does not
            // handle leaves the method. This can happen after the grid has already been bound.
            try
            {
                DataSet myDataSet = new DataSet();
                System.Text.StringBuilder sb = new System.Text.StringBuilder();


                                // If dbobj is null, or its swipe list is null or empty, the method
                                // returns with no message and no report.
                                if (PayStationMainDbCls.dbobj != null)
                                {
                                    if (PayStationMainDbCls.dbobj.swipeobj != null)
                                    {
                                        if (PayStationMainDbCls.dbobj.swipeobj.Count > 0)
                                        {
                                            List<PayStationSwipeCls> list1 = PayStationMainDbCls.dbobj.swipeobj;

                                            // dt holds one row per swipe and serves only as the
                                            // lookup source for the loop below; it is never shown
                                            // itself.
                                            DataTable dt = new DataTable();
                                            DataColumn dc = dt.Columns.Add("SwipeId", typeof(string));
                                            dt.Columns.Add("BidderNumber", typeof(System.Int64));
                                            dt.Columns.Add("ExpressPay", typeof(string));
                                            dt.Columns.Add("CardHolderName", typeof(string));
                                            // Amount is a double column, so the text written below
                                            // ("0.00" or a formatted number) is converted to
                                            // double when assigned to the row.
                                            dt.Columns.Add("Amount", typeof(double));
                                            dt.Columns.Add("CardNumber", typeof(string));
                                            dt.Columns.Add("CardType", typeof(string));
                                            dt.Columns.Add("Authorized", typeof(string));
                                            dt.Columns.Add("Notes", typeof(string));
                                            dt.Columns.Add("Phone", typeof(string));
                                            dt.Columns.Add("Email", typeof(string));
                                            dt.Columns.Add("swipedate", typeof(string));
                                            dt.Columns.Add("TableNumber", typeof(string));
                                            dt.Columns.Add("BidderName", typeof(string));

                                            // Rows are added in list order; this code reads the
                                            // swipe list and does not change it.
                                            foreach (var item in list1)
                                            {

                                                DataRow dr = dt.NewRow();
                                                // SwipeId exists only in dt; the report table has no
                                                // such column.
                                                dr["SwipeId"] = item.SwipeId.ToString();
                                                dr["CardHolderName"] = item.CardHolderName;
                                                // Keeps the last four characters behind a fixed
                                                // "XXXX XXXX XXXX " prefix, e.g. "4111111111111111"
                                                // becomes "XXXX XXXX XXXX 1111". An empty card
                                                // number leaves only the prefix.
                                                if (Convert.ToString(item.CardNumber) != "")
                                                    dr["CardNumber"] = "XXXX XXXX XXXX " + Convert.ToString(item.CardNumber).Substring(Convert.ToString(item.CardNumber).Length - 4);
                                                else
                                                    dr["CardNumber"] = "XXXX XXXX XXXX ";
                                                dr["CardType"] = item.CardType.ToString();
                                                // The column converts this string to Int64, so a
                                                // bidder number that isn't a whole number makes the
                                                // assignment throw. That happens outside the inner
                                                // try, so the outer handler rethrows it and no
                                                // report is made.
                                                dr["BidderNumber"] = item.BidderNumber.ToString();
                                                // A null amount, the text "ExpressPay" and an empty
                                                // amount all end up as 0.00.
                                                if (item.Amount == null)
                                                {
                                                    dr["Amount"] = "0.00";
                                                }
                                                else
                                                {
                                                    if (item.Amount.ToString() == "ExpressPay" || item.Amount.ToString() == "")
                                                    {
                                                        dr["Amount"] = "0.00";
                                                    }
                                                    else
                                                    {
                                                        // Text that isNumeric accepts under the Currency
                                                        // style is parsed and formatted to two places, e.g.
                                                        // "12.5" gives "12.50", stored as 12.5. Any other
                                                        // text is passed on unchanged and left to the
                                                        // column's own conversion.
                                                        dr["Amount"] = isNumeric(item.Amount.ToString(), System.Globalization.NumberStyles.Currency) ? Convert.ToDouble(item.Amount).ToString("0.00") : item.Amount.ToString(); 

                                                    }
                                                }
                                                // Notes, Phone and Email stay DBNull when missing.
                                                // Field<string> later reads DBNull back as null,
                                                // which is why the report code checks these three
                                                // for null again.
                                                if (item.Notes != null) dr["Notes"] = item.Notes.ToString();
                                                // The column was added as "swipedate". DataTable
                                                // column lookup falls back to a case-insensitive
                                                // match, so "SwipeDate" here and in the queries
                                                // reaches that same column.
                                                dr["SwipeDate"] = item.swipedate.ToString();
                                                if (item.Phone != null)
                                                {
                                                    dr["Phone"] = item.Phone.ToString();
                                                }
                                                if (item.Email != null)
                                                {
                                                    dr["Email"] = item.Email.ToString();
                                                }
                                                // A missing ExpressPay becomes "No", a missing
                                                // Authorized becomes "NA", and a missing table
                                                // number or bidder name becomes an empty string.
                                                if (item.ExpressPay != null)
                                                {
                                                    dr["ExpressPay"] = item.ExpressPay.ToString();
                                                }
                                                else
                                                {
                                                    dr["ExpressPay"] = "No";
                                                }
                                                if (item.Authorized != null)
                                                {
                                                    dr["Authorized"] = item.Authorized.ToString();
                                                }
                                                else
                                                {
                                                    dr["Authorized"] = "NA";
                                                }
                                                if (item.TableNumber != null)
                                                    dr["TableNumber"] = item.TableNumber.ToString();
                                                else
                                                    dr["TableNumber"] = "";
                                                if (item.BidderName != null)
                                                    dr["BidderName"] = item.BidderName.ToString();
                                                else
                                                    dr["BidderName"] = "";
                                                dt.Rows.Add(dr);
                                            }

                                            // dtRes is the report table. It gets the same columns
                                            // as dt minus SwipeId, and only when the list is not
                                            // empty.
                                            DataTable dtRes = new DataTable();

                                            // strunMatch is a comma-separated list of the bidder
                                            // numbers that did not match any bidder.
                                            string[] Array = PayStationCls.strunMatch.Split(',');

                                            // Split returns at least one element even for an empty
                                            // string, so it is the comparison with "" that sends
                                            // an empty list to the "not created" message.
                                            if (Array.Count() > 0 && PayStationCls.strunMatch != "")
                                            {
                                                dtRes.Columns.Add("BidderNumber", typeof(System.Int64));
                                                dtRes.Columns.Add("ExpressPay", typeof(string));
                                                dtRes.Columns.Add("CardHolderName", typeof(string));
                                                dtRes.Columns.Add("Amount", typeof(double));
                                                dtRes.Columns.Add("CardNumber", typeof(string));
                                                dtRes.Columns.Add("CardType", typeof(string));
                                                dtRes.Columns.Add("Authorized", typeof(string));
                                                dtRes.Columns.Add("Notes", typeof(string));
                                                dtRes.Columns.Add("Phone", typeof(string));
                                                dtRes.Columns.Add("Email", typeof(string));
                                                dtRes.Columns.Add("swipedate", typeof(string));
                                                dtRes.Columns.Add("TableNumber", typeof(string));
                                                dtRes.Columns.Add("BidderName", typeof(string));

                                                // Each number in the list adds at most one row. A number
                                                // with no swipe is skipped without notice.
                                                for (int i = 0; i < Array.Count(); i++)
                                                {
                                                    // Any exception here whose message does not contain
                                                    // "cast" is swallowed, and that entry adds no row.
                                                    // For example, an empty entry from a trailing comma,
                                                    // or text that isn't a number, makes Convert.ToInt64
                                                    // throw a format error. Two swipes with the same
                                                    // bidder number make Single() throw. In each case
                                                    // the entry adds no row and no message is shown.
                                                    try
                                                    {
                                                        // Bidder numbers are compared as 64-bit integers.
                                                        // The query is deferred, so each
                                                        // Count() and Single() call below scans dt again.
                                                        var results1 = dt.AsEnumerable()
                                                        .Where(a => a.Field<Int64>("BidderNumber") == Convert.ToInt64(Array[i]))
                                                        .Select(r => new
                                                        {
                                                            CardHolderName = r.Field<string>("CardHolderName"),
                                                            CardNumber = r.Field<string>("CardNumber"),
                                                            CardType = r.Field<string>("CardType"),
                                                            BidderNumber = r.Field<Int64>("BidderNumber"),
                                                            Amount = r.Field<double>("Amount"),
                                                            Notes = r.Field<string>("Notes"),
                                                            SwipeDate = r.Field<string>("SwipeDate"),
                                                            Phone = r.Field<string>("Phone"),
                                                            Email = r.Field<string>("Email"),
                                                            ExpressPay = r.Field<string>("ExpressPay"),
                                                            Authorized = r.Field<string>("Authorized"),
                                                            TableNumber = r.Field<string>("TableNumber"),
                                                            BidderName = r.Field<string>("BidderName")
                                                        });

                                                        // Count() runs the filter over dt. Single() then
                                                        // needs exactly one matching row, so only a bidder
                                                        // number with exactly one swipe reaches the
                                                        // row-building code.
                                                        if (results1.Count() > 0)
                                                        {
                                                            DataRow dr2 = dtRes.NewRow();

                                                            // A null holder name makes ToString() throw here;
                                                            // that message has no "cast" in it, so the entry is
                                                            // dropped by the catch.
                                                            dr2["CardHolderName"] = results1.Single().CardHolderName.ToString();
                                                            // The stored number is already masked, so masking it
                                                            // again takes the same last four characters; "XXXX
                                                            // XXXX XXXX 1111" comes out unchanged.
                                                            if (Convert.ToString(results1.Single().CardNumber) != "")
                                                                dr2["CardNumber"] = "XXXX XXXX XXXX " + Convert.ToString(results1.Single().CardNumber).Substring(Convert.ToString(results1.Single().CardNumber).Length - 4);
                                                            else
                                                                dr2["CardNumber"] = "XXXX XXXX XXXX ";
                                                            dr2["CardType"] = results1.Single().CardType.ToString();
                                                            // BidderNumber comes back as Int64, is written as
                                                            // text, and the Int64 column converts it back.
                                                            dr2["BidderNumber"] = results1.Single().BidderNumber.ToString();
                                                            if (results1.Single().Amount.ToString() == "ExpressPay" || results1.Single().Amount.ToString() == "")
                                                            {
                                                                dr2["Amount"] = "0.00";
                                                            }
                                                            else
                                                            {
                                                                // Amount is a double here. Formatting with "0.00"
                                                                // and storing into the double column gives, e.g.,
                                                                // 7.5 to "7.50" to 7.5.
                                                                dr2["Amount"] = results1.Single().Amount.ToString("0.00");
                                                            }
                                                            if (results1.Single().Notes != null) dr2["Notes"] = results1.Single().Notes.ToString();
                                                            // Writes the swipe date text into the "swipedate"
                                                            // column under its exact name.
                                                            dr2["swipedate"] = results1.Single().SwipeDate.ToString();
                                                            if (results1.Single().Phone != null)
                                                            {
                                                                dr2["Phone"] = results1.Single().Phone.ToString();
                                                            }
                                                            if (results1.Single().Email != null)
                                                            {
                                                                dr2["Email"] = results1.Single().Email.ToString();
                                                            }
                                                            if (results1.Single().ExpressPay != null)
                                                            {
                                                                dr2["ExpressPay"] = results1.Single().ExpressPay.ToString();
                                                            }
                                                            else
                                                            {
                                                                dr2["ExpressPay"] = "No";
                                                            }
                                                            if (results1.Single().Authorized != null)
                                                            {
                                                                dr2["Authorized"] = results1.Single().Authorized.ToString();
                                                            }
                                                            else
                                                            {
                                                                dr2["Authorized"] = "NA";
                                                            }
                                                            if (results1.Single().TableNumber != null)
                                                                dr2["TableNumber"] = results1.Single().TableNumber.ToString();
                                                            else
                                                                dr2["TableNumber"] = "";
                                                            if (results1.Single().BidderName != null)
                                                                dr2["BidderName"] = results1.Single().BidderName.ToString();
                                                            else
                                                                dr2["BidderName"] = "";
                                                            // The new row's values all come from the single
                                                            // matching dt row, read again through the deferred
                                                            // query on each Single() call.
                                                            dtRes.Rows.Add(dr2);
                                                        }

                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // The fallback is chosen only by the lower-cased
                                                        // exception text containing "cast". It then looks
                                                        // the entry up as a card holder name instead of a
                                                        // bidder number.
                                                        if (ex.Message.ToLower().Contains("cast"))
                                                        {
                                                            // This query reads BidderNumber and Amount through
                                                            // Field<string> and parses the amount text with
                                                            // double.Parse. It runs inside the catch, so any
                                                            // exception from it bypasses the inner try and
                                                            // reaches the outer handler, which rethrows it and
                                                            // ends the report.
                                                            var results1 = dt.AsEnumerable()
                                                                .Where(a => a.Field<string>("CardHolderName") == Array[i])
                                                                .Select(r => new
                                                                {
                                                                    CardHolderName = r.Field<string>("CardHolderName"),
                                                                    CardNumber = r.Field<string>("CardNumber"),
                                                                    CardType = r.Field<string>("CardType"),
                                                                    BidderNumber = r.Field<string>("BidderNumber"),
                                                                    Amount = double.Parse(r.Field<string>("Amount")),
                                                                    Notes = r.Field<string>("Notes"),
                                                                    SwipeDate = r.Field<string>("SwipeDate"),
                                                                    Phone = r.Field<string>("Phone"),
                                                                    Email = r.Field<string>("Email"),
                                                                    ExpressPay = r.Field<string>("ExpressPay"),
                                                                    Authorized = r.Field<string>("Authorized"),
                                                                    TableNumber = r.Field<string>("TableNumber"),
                                                                    BidderName = r.Field<string>("BidderName")
                                                                });
                                                            // The same Count-then-Single rule as the main lookup
                                                            // applies: a holder name must match exactly one dt
                                                            // row to add a row.
                                                            if (results1.Count() > 0)
                                                            {
                                                                DataRow dr2 = dtRes.NewRow();

                                                                dr2["CardHolderName"] = results1.Single().CardHolderName.ToString();
                                                                // Masks the number again behind the same prefix,
                                                                // keeping its last four characters.
                                                                if (Convert.ToString(results1.Single().CardNumber) != "")
                                                                    dr2["CardNumber"] = "XXXX XXXX XXXX " + Convert.ToString(results1.Single().CardNumber).Substring(Convert.ToString(results1.Single().CardNumber).Length - 4);
                                                                else
                                                                    dr2["CardNumber"] = "XXXX XXXX XXXX ";
                                                                dr2["CardType"] = results1.Single().CardType.ToString();
                                                                dr2["BidderNumber"] = results1.Single().BidderNumber.ToString();
                                                                if (results1.Single().Amount.ToString() == "ExpressPay" || results1.Single().Amount.ToString() == "")
                                                                {
                                                                    dr2["Amount"] = "0.00";
                                                                }
                                                                else
                                                                {
                                                                    // Formats the amount to two places before the double
                                                                    // column converts it back.
                                                                    dr2["Amount"] = results1.Single().Amount.ToString("0.00");
                                                                }
                                                                if (results1.Single().Notes != null) dr2["Notes"] = results1.Single().Notes.ToString();
                                                                dr2["swipedate"] = results1.Single().SwipeDate.ToString();
                                                                if (results1.Single().Phone != null)
                                                                {
                                                                    dr2["Phone"] = results1.Single().Phone.ToString();
                                                                }
                                                                if (results1.Single().Email != null)
                                                                {
                                                                    dr2["Email"] = results1.Single().Email.ToString();
                                                                }
                                                                if (results1.Single().ExpressPay != null)
                                                                {
                                                                    dr2["ExpressPay"] = results1.Single().ExpressPay.ToString();
                                                                }
                                                                else
                                                                {
                                                                    dr2["ExpressPay"] = "No";
                                                                }
                                                                if (results1.Single().Authorized != null)
                                                                {
                                                                    dr2["Authorized"] = results1.Single().Authorized.ToString();
                                                                }
                                                                else
                                                                {
                                                                    dr2["Authorized"] = "NA";
                                                                }
                                                                if (results1.Single().TableNumber != null)
                                                                    dr2["TableNumber"] = results1.Single().TableNumber.ToString();
                                                                else
                                                                    dr2["TableNumber"] = "";
                                                                if (results1.Single().BidderName != null)
                                                                    dr2["BidderName"] = results1.Single().BidderName.ToString();
                                                                else
                                                                    dr2["BidderName"] = "";
                                                                // At most one row is added per entry on this path
                                                                // too.
                                                                dtRes.Rows.Add(dr2);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Reached when strunMatch is empty. It returns
                                                // before any grid binding, so the grid keeps
                                                // whatever it showed before.
                                                MessageBox.Show("Report not created. No unmatched records were found.",
                                                "PayStation");
                                                return;
                                            }


                                            // When no entry matched a swipe, dtRes is empty and
                                            // the user gets the same message as for an empty list.
                                            if (dtRes.Rows.Count > 0)
                                            {
                                                // Invoke runs the binding on the thread that owns
                                                // the grid's handle and waits for it to finish, so
                                                // the assignment also works when this method runs on
                                                // another thread.
                                                dataGridView1.Invoke(new System.Action(() => { dataGridView1.DataSource = dtRes; }));

                                                // The save dialog is offered only when the settings
                                                // list has entries. Otherwise the report is only
                                                // shown in the grid, with no file and no message.
                                                if (PayStationMainDbCls.dbobj != null)
                                                {
                                                    if (PayStationMainDbCls.dbobj.setobj != null)
                                                    {
                                                        if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                                                        {
                                                            SaveFileDialog DialogSave = null;

                                                            DialogSave = new SaveFileDialog();

                                                            string UserName = Environment.MachineName;

                                                            // The initial folder is built from
                                                            // Environment.MachineName placed under C:\Users,
                                                            // with Favorites appended.
                                                            string Path = @"C:\Users\" + UserName + @"\Favorites";

                                                            DialogSave.InitialDirectory = Path;
                                                            DialogSave.DefaultExt = "xls";
                                                            // setobj.Single() needs exactly one settings entry;
                                                            // with more it throws after the grid is bound, and
                                                            // the outer handler rethrows. The suggested name is
                                                            // that entry's PayStationName followed by "-Invoice
                                                            // report", with .xls added by the dialog.
                                                            DialogSave.FileName = PayStationMainDbCls.dbobj.setobj.Single().PayStationName.ToString() + "-Invoice report";
                                                            DialogSave.Filter = "Excel file (*.xls)|*.xls";
                                                            DialogSave.AddExtension = true;
                                                            // RestoreDirectory makes the dialog put the
                                                            // process's current directory back after it closes.
                                                            DialogSave.RestoreDirectory = true;

                                                            // The dialog runs on a new thread set to a
                                                            // single-threaded apartment, which Windows Forms
                                                            // common dialogs require. The lambda captures
                                                            // DialogSave and dtRes.
                                                            Thread m_workerThread = new Thread(() =>
                                                            {
                                                                var dialogResult = DialogSave.ShowDialog();
                                                                if (dialogResult == DialogResult.OK)
                                                                {
                                                                    // ExportInvoiceToExcel receives the report table and
                                                                    // the chosen path, and the success message is shown
                                                                    // only after it returns. An exception thrown on this
                                                                    // thread is not seen by this method's catch, which
                                                                    // covers only the calling thread.
                                                                    ExportInvoiceToExcel(dtRes, DialogSave.FileName);
                                                                    MessageBox.Show("Unmatched records report created successfully.", "PayStation");
                                                                }
                                                            });

                                                            // The apartment state has to be set before Start;
                                                            // setting it on a thread that has already started
                                                            // throws.
                                                            m_workerThread.SetApartmentState(ApartmentState.STA);
                                                            m_workerThread.Start();
                                                            // Join blocks the calling thread until the dialog
                                                            // closes and any export finishes, so the method
                                                            // returns only after the file step. Cancelling the
                                                            // dialog ends the thread with no file and no
                                                            // message.
                                                            m_workerThread.Join();
                                                        }
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // Shows the same message as for an empty list, since
                                                // no entry produced a row.
                                                MessageBox.Show("Report not created. No unmatched records were found.", "PayStation");
                                                return;
                                            }
                                        }
                                        
                                    }
                                }

            }
            catch (Exception ex)
            {
                // The message is stored, then a bare throw passes the same exception on with its
                // original stack trace.
                string mymsg = ex.Message.ToString();

                throw;
            }
        }
    }
}
