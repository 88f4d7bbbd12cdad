/*
 * Builds the ExpressPay sync report for the review form. It copies every swipe in
 * PayStationMainDbCls.dbobj.swipeobj into a typed DataTable, masking card numbers and normalising
 * amounts, then keeps the swipes named in the comma-separated PayStationCls.strunMatch list. The
 * kept rows go into a second table, which is bound to dataGridView1 on the thread that owns it.
 * When settings exist, a save dialog runs on a separate STA thread, and the rows are exported
 * through ExportGridToExcel using copies of dataGridView1's columns. strunMatch must be filled
 * before the call, because an empty list ends the method with a message and no file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using MileVio.Global_Class;
using System.Globalization;

namespace MileVio
{
    public partial class frmReview : Form
    {
        /// <summary>
        /// Generate Excel Report ExpressSync
        /// </summary>
        public void GenerateReportForExpressSync()
        {
            // Exceptions from building swipeTable or reading settings reach the catch at the end
            // and are rethrown to the caller. Failures on single list entries are handled inside
            // the loop, and failures on the save thread stay on that thread.
            try
            {
                StringBuilder grvDtls;
                DataSet ds = new DataSet();
                grvDtls = new StringBuilder();
                // If dbobj or swipeobj is null, or the list is empty, the method does nothing at
                // all: no message, no grid change and no file.
                if (PayStationMainDbCls.dbobj != null)
                {
                    if (PayStationMainDbCls.dbobj.swipeobj != null)
                    {
                        if (PayStationMainDbCls.dbobj.swipeobj.Count > 0)
                        {
                            // swipeList refers to the shared list itself, not a copy; the loop
                            // below only reads it.
                            List<PayStationSwipeCls> swipeList = PayStationMainDbCls.dbobj.swipeobj;

                            // swipeTable is a typed working copy of the swipes, so the LINQ
                            // queries below can read cells with Field<T>. A cell that is never
                            // assigned stays DBNull, and Field<string> later reads it back as
                            // null.
                            DataTable swipeTable = new DataTable();
                            DataColumn swipeId = swipeTable.Columns.Add("SwipeId", typeof(string));
                            swipeTable.Columns.Add("BidderNumber", typeof(long));
                            swipeTable.Columns.Add("ExpressPay", typeof(string));
                            swipeTable.Columns.Add("CardHolderName", typeof(string));
                            swipeTable.Columns.Add("Amount", typeof(double));
                            swipeTable.Columns.Add("CardNumber", typeof(string));
                            swipeTable.Columns.Add("CardType", typeof(string));
                            swipeTable.Columns.Add("Authorized", typeof(string));
                            swipeTable.Columns.Add("Notes", typeof(string));
                            swipeTable.Columns.Add("Phone", typeof(string));
                            swipeTable.Columns.Add("Email", typeof(string));
                            swipeTable.Columns.Add("swipedate", typeof(string));
                            swipeTable.Columns.Add("TableNumber", typeof(string));
                            swipeTable.Columns.Add("BidderName", typeof(string));
                            DataRow newRow;
                            foreach (PayStationSwipeCls swi in swipeList)
                            {
                                newRow = swipeTable.NewRow();
                                newRow["CardHolderName"] = swi.CardHolderName;
                                // Masking keeps only the last four characters, e.g.
                                // 1234567812345678 becomes "XXXX XXXX XXXX 5678". An empty number
                                // leaves only the mask prefix.
                                if (Convert.ToString(swi.CardNumber) != "")
                                    newRow["CardNumber"] = "XXXX XXXX XXXX " + Convert.ToString(swi.CardNumber).Substring(Convert.ToString(swi.CardNumber).Length - 4);
                                else
                                    newRow["CardNumber"] = "XXXX XXXX XXXX ";

                                newRow["CardType"] = swi.CardType.ToString();
                                // The bidder number is written as text into a column typed long,
                                // so the DataRow converts it. Text that is not a 64-bit integer
                                // makes the assignment throw, and the outer catch rethrows that.
                                newRow["BidderNumber"] = swi.BidderNumber.ToString();
                                // Amount ends up as a double in the typed column. A null amount,
                                // the text "ExpressPay" or an empty string all become 0.00.
                                if (swi.Amount == null)
                                {
                                    newRow["Amount"] = "0.00";
                                }
                                else
                                {
                                    if (swi.Amount.ToString() == "ExpressPay" || swi.Amount.ToString() == "")
                                    {
                                        newRow["Amount"] = "0.00";
                                    }
                                    else
                                    {
                                        // Values that parse as currency are normalised to two
                                        // decimals, e.g. "12.5" becomes "12.50". Other text
                                        // counts as zero.
                                        newRow["Amount"] = (isNumeric(swi.Amount.ToString(), NumberStyles.Currency) ? double.Parse(swi.Amount.ToString(), NumberStyles.Currency).ToString("0.00") : "0.00");
                                    }
                                }

                                // Null Notes, Phone and Email leave their cells DBNull; the copy
                                // into dtRes then reads them as null and leaves those report cells
                                // empty too.
                                if (swi.Notes != null)
                                {
                                    newRow["Notes"] = swi.Notes.ToString();
                                }
                                // The indexer says SwipeDate while the column is named swipedate.
                                // DataTable column lookup falls back to a case-insensitive match,
                                // so this fills that column.
                                newRow["SwipeDate"] = swi.swipedate.ToString();
                                if (swi.Phone != null)
                                {
                                    newRow["Phone"] = swi.Phone.ToString();
                                }
                                if (swi.Email != null)
                                {
                                    newRow["Email"] = swi.Email.ToString();
                                }
                                // A null ExpressPay is shown as "No", and below a null Authorized
                                // is shown as "NA", so these two columns always hold text.
                                if (swi.ExpressPay != null)
                                {
                                    newRow["ExpressPay"] = swi.ExpressPay.ToString();
                                }
                                else
                                {
                                    newRow["ExpressPay"] = "No";
                                }
                                if (swi.Authorized != null)
                                {
                                    newRow["Authorized"] = swi.Authorized.ToString();
                                }
                                else
                                {
                                    newRow["Authorized"] = "NA";
                                }
                                // A null TableNumber or BidderName leaves the cell DBNull here;
                                // the copy into dtRes later writes an empty string for it.
                                if (swi.TableNumber != null)
                                    if (swi.TableNumber != null) newRow["TableNumber"] = swi.TableNumber.ToString(); else newRow["TableNumber"] = "";

                                if (swi.BidderName != null)
                                    if (swi.BidderName != null) newRow["BidderName"] = swi.BidderName.ToString(); else newRow["BidderName"] = "";


                                swipeTable.Rows.Add(newRow);
                            }
                            // dtRes holds the report rows. It has the same columns as swipeTable,
                            // in the same order, except SwipeId.
                            DataTable dtRes = new DataTable();

                            // String.Split always returns at least one element, so this test
                            // passes exactly when strunMatch is not empty. An empty list shows the
                            // no-unmatched message and returns before any grid or file work.
                            if (PayStationCls.strunMatch.Split(',').Count() > 0 && PayStationCls.strunMatch != "")
                            {
                                dtRes.Columns.Add("BidderNumber", typeof(long));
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

                                string[] stringSeparators = new string[] { "," };
                                string[] result;

                                // strunMatch is a comma-separated list of bidder numbers, e.g. "12,15"
                                // yields {"12", "15"}. Empty entries between commas are kept. An
                                // id repeated in the list adds its row once per occurrence.
                                result = PayStationCls.strunMatch.Split(stringSeparators, StringSplitOptions.None);

                                // Each entry is handled on its own, e.g. {"12", "15"} runs the
                                // lookup twice. A failure on one entry is caught inside the loop,
                                // and the loop moves on to the next.
                                for (int i = 0; i < result.Count(); i++)
                                {

                                    // The first attempt compares bidder numbers as 64-bit integers. The catch
                                    // handles ids that cannot be compared that way.
                                    try
                                    {
                                        // The query is deferred, so every writers.Count() and
                                        // writers.Single() call below runs it again over
                                        // swipeTable. Convert.ToInt64 accepts surrounding spaces,
                                        // as in "12, 15", but throws on an entry such as the empty
                                        // one in "12,,15", and the exception goes to the catch.
                                        var writers = from s in swipeTable.AsEnumerable()
                                                      where s.Field<long>("BidderNumber") == Convert.ToInt64(result[i])
                                                      let BidderNumber = s.Field<long>("BidderNumber")
                                                      let ExpressPay = s.Field<string>("ExpressPay")
                                                      let CardHolderName = s.Field<string>("CardHolderName")
                                                      let Amount = s.Field<double>("Amount")
                                                      let CardNumber = s.Field<string>("CardNumber")
                                                      let CardType = s.Field<string>("CardType")
                                                      let Authorized = s.Field<string>("Authorized")
                                                      let Notes = s.Field<string>("Notes")
                                                      let SwipeDate = s.Field<string>("swipedate")
                                                      let Phone = s.Field<string>("Phone")
                                                      let Email = s.Field<string>("Email")
                                                      let TableNumber = s.Field<string>("TableNumber")
                                                      let BidderName = s.Field<string>("BidderName")
                                                      select new { BidderNumber, ExpressPay, CardHolderName, Amount, CardNumber, CardType, Authorized, Notes, SwipeDate, Phone, Email, TableNumber, BidderName };
                                        // A row is added only when exactly one swipe has this
                                        // bidder number. With two or more, Single throws
                                        // InvalidOperationException and the catch below takes
                                        // over.
                                        if (writers.Count() > 0)
                                        {
                                            DataRow row = dtRes.NewRow();
                                            row["CardHolderName"] = writers.Single().CardHolderName.ToString();
                                            // CardNumber here is already masked text from
                                            // swipeTable, so masking it again keeps the same last
                                            // four, e.g. "XXXX XXXX XXXX 5678" comes out
                                            // unchanged.
                                            if (Convert.ToString(writers.Single().CardNumber) != "")
                                                row["CardNumber"] = "XXXX XXXX XXXX " + Convert.ToString(writers.Single().CardNumber).Substring(Convert.ToString(writers.Single().CardNumber).Length - 4);
                                            else
                                                row["CardNumber"] = "XXXX XXXX XXXX ";

                                            row["CardType"] = writers.Single().CardType.ToString();
                                            row["BidderNumber"] = writers.Single().BidderNumber.ToString();
                                            if (writers.Single().Amount.ToString() == "ExpressPay" || writers.Single().Amount.ToString() == "")
                                            {
                                                row["Amount"] = "0.00";
                                            }
                                            else
                                            {
                                                // Amount is already a double read from swipeTable.
                                                // It is formatted to two decimals, e.g. 12.5 becomes
                                                // "12.50", and the typed column converts it back to
                                                // a double.
                                                row["Amount"] = writers.Single().Amount.ToString("0.00");
                                            }
                                            // Notes, Phone and Email come back as null where they
                                            // were DBNull in swipeTable, and those cells are left
                                            // unassigned in dtRes.
                                            if (writers.Single().Notes != null) row["Notes"] = writers.Single().Notes.ToString();
                                            row["SwipeDate"] = writers.Single().SwipeDate.ToString();
                                            if (writers.Single().Phone != null)
                                            {
                                                row["Phone"] = writers.Single().Phone.ToString();
                                            }
                                            if (writers.Single().Email != null)
                                            {
                                                row["Email"] = writers.Single().Email.ToString();
                                            }
                                            if (writers.Single().ExpressPay != null)
                                            {
                                                row["ExpressPay"] = writers.Single().ExpressPay.ToString();
                                            }
                                            else
                                            {
                                                row["ExpressPay"] = "No";
                                            }
                                            if (writers.Single().Authorized != null)
                                            {
                                                row["Authorized"] = writers.Single().Authorized.ToString();
                                            }
                                            else
                                            {
                                                row["Authorized"] = "NA";
                                            }
                                            // TableNumber and BidderName read back as null when
                                            // they were DBNull in swipeTable, and are written as
                                            // empty strings, so dtRes holds text in both.
                                            if (writers.Single().TableNumber != null) row["TableNumber"] = writers.Single().TableNumber.ToString(); else row["TableNumber"] = "";
                                            if (writers.Single().BidderName != null) row["BidderName"] = writers.Single().BidderName.ToString(); else row["BidderName"] = "";

                                            // Rows are appended in list order, so the report
                                            // follows the order of the entries in strunMatch, not
                                            // the order of swipeList.
                                            dtRes.Rows.Add(row);
                                        }
                                    }
                                    catch (Exception ec)
                                    {
                                        // The second lookup runs only when the exception message,
                                        // in lower case, contains "cast". Any other failure is
                                        // swallowed, and the entry adds no row.
                                        if (ec.Message.ToLower().Contains("cast"))
                                        {
                                            // This lookup compares the SwipeId cell with the entry
                                            // as text, ignoring case. The row is then built the
                                            // same way as in the bidder-number path above.
                                            var writers = from s in swipeTable.AsEnumerable()
                                                          where s.Field<string>("SwipeId").ToLower() == result[i].ToLower()
                                                          let BidderNumber = s.Field<long>("BidderNumber")
                                                          let ExpressPay = s.Field<string>("ExpressPay")
                                                          let CardHolderName = s.Field<string>("CardHolderName")
                                                          let Amount = s.Field<double>("Amount")
                                                          let CardNumber = s.Field<string>("CardNumber")
                                                          let CardType = s.Field<string>("CardType")
                                                          let Authorized = s.Field<string>("Authorized")
                                                          let Notes = s.Field<string>("Notes")
                                                          let SwipeDate = s.Field<string>("swipedate")
                                                          let Phone = s.Field<string>("Phone")
                                                          let Email = s.Field<string>("Email")
                                                          let TableNumber = s.Field<string>("TableNumber")
                                                          let BidderName = s.Field<string>("BidderName")
                                                          select new { BidderNumber, ExpressPay, CardHolderName, Amount, CardNumber, CardType, Authorized, Notes, SwipeDate, Phone, Email, TableNumber, BidderName };
                                            // Single requires exactly one match here as well. An
                                            // exception thrown inside the catch block is not
                                            // caught per entry, so it reaches the outer catch and
                                            // is rethrown.
                                            if (writers.Count() > 0)
                                            {
                                                DataRow row = dtRes.NewRow();
                                                row["CardHolderName"] = writers.Single().CardHolderName.ToString();
                                                if (Convert.ToString(writers.Single().CardNumber) != "")
                                                    row["CardNumber"] = "XXXX XXXX XXXX " + Convert.ToString(writers.Single().CardNumber).Substring(Convert.ToString(writers.Single().CardNumber).Length - 4);
                                                else
                                                    row["CardNumber"] = "XXXX XXXX XXXX ";

                                                row["CardType"] = writers.Single().CardType.ToString();
                                                row["BidderNumber"] = writers.Single().BidderNumber.ToString();
                                                if (writers.Single().Amount.ToString() == "ExpressPay" || writers.Single().Amount.ToString() == "")
                                                {
                                                    row["Amount"] = "0.00";
                                                }
                                                else
                                                {
                                                    // Same two-decimal formatting as the first path,
                                                    // e.g. 7 becomes "7.00" before the column stores it
                                                    // as a double.
                                                    row["Amount"] = writers.Single().Amount.ToString("0.00");
                                                }
                                                if (writers.Single().Notes != null) row["Notes"] = writers.Single().Notes.ToString();
                                                row["SwipeDate"] = writers.Single().SwipeDate.ToString();
                                                if (writers.Single().Phone != null)
                                                {
                                                    row["Phone"] = writers.Single().Phone.ToString();
                                                }
                                                if (writers.Single().Email != null)
                                                {
                                                    row["Email"] = writers.Single().Email.ToString();
                                                }
                                                if (writers.Single().ExpressPay != null)
                                                {
                                                    row["ExpressPay"] = writers.Single().ExpressPay.ToString();
                                                }
                                                else
                                                {
                                                    row["ExpressPay"] = "No";
                                                }
                                                if (writers.Single().Authorized != null)
                                                {
                                                    row["Authorized"] = writers.Single().Authorized.ToString();
                                                }
                                                else
                                                {
                                                    row["Authorized"] = "NA";
                                                }
                                                if (writers.Single().TableNumber != null) row["TableNumber"] = writers.Single().TableNumber.ToString(); else row["TableNumber"] = "";
                                                if (writers.Single().BidderName != null) row["BidderName"] = writers.Single().BidderName.ToString(); else row["BidderName"] = "";

                                                // Rows from this path land in the same table, so
                                                // both kinds of entry can be mixed in one report.
                                                dtRes.Rows.Add(row);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Shown when strunMatch is empty. The return skips grid binding
                                // and export.
                                MessageBox.Show("Report not created. No unmatched records were found.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }

                            // With no matching rows the grid keeps its current contents and only a
                            // message is shown.
                            if (dtRes.Rows.Count > 0)
                            {
                                // Invoke runs the binding on the thread that owns dataGridView1,
                                // as Windows Forms controls require. AutoGenerateColumns is off,
                                // so the grid keeps its existing columns and binds them to dtRes.
                                this.dataGridView1.Invoke(new Action(() =>
                                {
                                    dataGridView1.AutoGenerateColumns = false;
                                    dataGridView1.DataSource = dtRes;
                                }));
                                #region Generate Excel File
                                // The export is offered only when setobj holds settings. Without
                                // them the grid is filled but no save dialog appears.
                                if (PayStationMainDbCls.dbobj != null)
                                {
                                    if (PayStationMainDbCls.dbobj.setobj != null)
                                    {
                                        if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                                        {
                                            SaveFileDialog DialogSave = new SaveFileDialog();

                                            string name = System.Environment.MachineName;
                                            string addadefault = "C:\\Users\\" + name + "\\Favorites";
                                            DialogSave.InitialDirectory = addadefault;
                                            DialogSave.DefaultExt = "xls";
                                            // Single requires exactly one settings entry; with
                                            // more, it throws and the outer catch rethrows. The
                                            // suggested name is the pay station name plus
                                            // "-ExpressPay report", e.g. "Main-ExpressPay report",
                                            // and DefaultExt with AddExtension adds ".xls".
                                            DialogSave.FileName = PayStationMainDbCls.dbobj.setobj.Single().PayStationName.ToString() + "-ExpressPay report";
                                            DialogSave.Filter = "Excel file (*.xls)|*.xls";
                                            DialogSave.AddExtension = true;
                                            DialogSave.RestoreDirectory = true;

                                            // The dialog runs on its own thread because Windows
                                            // Forms file dialogs need a single-threaded apartment.
                                            // That is set on the thread before Start below.
                                            Thread A = new Thread(() =>
                                            {
                                                if (DialogSave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                                {
                                                    try
                                                    {
                                                        string filename = DialogSave.FileName;
                                                        // dataGridView2 is a new grid that is never placed
                                                        // on a form. It receives clones of dataGridView1's
                                                        // columns and binds to dtRes, so the export sees the
                                                        // same column layout as the visible grid.
                                                        DataGridView dataGridView2 = new DataGridView();
                                                        dataGridView2.AutoGenerateColumns = false;
                                                        dataGridView2.BackgroundColor = this.dataGridView1.BackgroundColor;
                                                        dataGridView2.BackColor = this.dataGridView1.BackColor;
                                                        dataGridView2.BackgroundColor = System.Drawing.Color.White;
                                                        dataGridView2.BackColor = Color.White;

                                                        foreach (DataGridViewColumn newDatatable in dataGridView1.Columns)
                                                        {
                                                            dataGridView2.Columns.Add((DataGridViewColumn)newDatatable.Clone());

                                                        }
                                                        dataGridView2.DataSource = dtRes;
                                                        // If the export throws, the empty catch swallows the
                                                        // exception and no message is shown. Cancelling the
                                                        // dialog also shows nothing.
                                                        ExportGridToExcel(dataGridView2, filename);
                                                        MessageBox.Show("Report Generated.", "PayStation");
                                                        return;
                                                    }
                                                    catch
                                                    {
                                                    }

                                                }
                                            });

                                            //Start the created thread.
                                            A.SetApartmentState(System.Threading.ApartmentState.STA);

                                            // SetApartmentState must come before Start; after the
                                            // thread has started, the apartment can no longer be
                                            // changed.
                                            A.Start();

                                            // Join blocks the calling thread until the dialog
                                            // closes and any export finishes. The method therefore
                                            // returns only after the file is written or skipped.
                                            A.Join();
                                        }
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                // Reached when strunMatch had entries but none of them produced a
                                // row in dtRes.
                                MessageBox.Show("Report not created. No unmatched records were found.", "PayStation");
                            }

                        }
                    }
                }


            }
            catch (Exception xfs)
            {
                var msh = xfs.Message.ToString();
                // throw; rethrows the same exception with its original stack trace, so the caller
                // sees where the failure started.
                throw;
            }
        }
    }
}
