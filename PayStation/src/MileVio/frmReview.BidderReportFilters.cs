/*
 * Builds a per-bidder transaction report from the local OleDb database, shows it in dataGridView1
 * and optionally saves it as an Excel workbook. The two refresh handlers and the export button
 * each start from the array returned by GetCheckedItemsAsArray. They read every swipe and payment
 * row in the chosen date range, keep only the rows whose BidderNumber matches a checked entry, and
 * bind the result to the grid. The workbook is then written from the grid, not from the query
 * result, so an export always mirrors what the grid holds at that moment. Two small handlers check
 * or uncheck every entry in cmbBidders.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using MileVio;
using Excel = Microsoft.Office.Interop.Excel;

using System.Reflection;
using Microsoft.VisualBasic;
using System.Linq;

using MileVio.Global_Class;


namespace MileVio
{
    public partial class frmReview : Form
    {

        /// <summary>
        /// Rebuilds the grid from the database each time it runs and then offers to save it as a
        /// workbook; button2_Click_1 repeats exactly these steps. When GetCheckedItemsAsArray
        /// returns null the handler does nothing and shows no message.
        /// </summary>
        private void cmbTableNo_CheckedChanged(object sender, EventArgs e)
        {

            // Array hides the System.Array type name inside this method. Each entry is compared as
            // text against "ALL"; any other entry is treated as one bidder number.
            string[] Array = GetCheckedItemsAsArray();
            if (Array != null)
            {
                // CBName starts as the text of the first cmbTableNo item and serves only as a
                // flag, cleared when "ALL" is among the entries returned above.
                string CBName = cmbTableNo.Items[0].ToString();
                // The first item's check state is forced only while "ALL" is checked in
                // cmbTableNo. Example: with the array {"ALL", "7"}, CBName is cleared and item 0
                // is unchecked; with the array {"7"}, CBName keeps its text and item 0 is checked.
                if (cmbTableNo.CheckedItems.Contains("ALL"))
                {
                    for (int i = 0; i < Array.Length; i++)
                    {
                        if (Array[i].ToString() == "ALL")
                        {
                            CBName = "";
                        }

                    }
                    if (CBName == "")
                    {
                        cmbTableNo.SetItemChecked(0, false);
                    }
                    else
                    {

                        cmbTableNo.SetItemChecked(0, true);
                    }
                }

                // dtRes has the columns of dsauction's tblSwipeInfo. Each row below writes its
                // fields by column name.
                DataTable dtRes = new MileVio.dsauction().Tables[0];

                // ds1 is a second dsauction instance, separate from the one behind dtRes. Fill
                // loads its tblSwipeInfo table, and dt below reads Tables[0], so the fetched rows
                // are found there only while tblSwipeInfo is the dataset's first table.
                MileVio.dsauction ds1 = new MileVio.dsauction();
                // Checking chkAfterEvent adds DataFlag=0 to both halves of the union. Unchecked,
                // every row in the date range is read whatever its DataFlag.
                if (chkAfterEvent.Checked)
                {
                    // The # delimiters mark date literals in Access-style SQL, so the picker text
                    // must be in a form the provider parses as a date, and both ends of the range
                    // are inclusive. SELECT * on both sides requires tblSwipeInfo and tblPayment
                    // to line up column for column in count and compatible types, and UNION ALL
                    // keeps duplicate rows. The adapter stored in
                    // LocalConnection.LocalSqlDataAdapter is disposed when the using block ends.
                    using (LocalConnection.LocalSqlDataAdapter = new System.Data.OleDb.OleDbDataAdapter("((SELECT * FROM tblSwipeInfo WHERE SwipeDate>=#" + dtpFromDate.Text + "# AND SwipeDate<=#" + dtpToDate.Text + "# AND DataFlag=0) UNION ALL (SELECT * FROM tblPayment WHERE SwipeDate>=#" + dtpFromDate.Text + "# AND SwipeDate<=#" + dtpToDate.Text + "# AND DataFlag=0)) ORDER BY BidderNumber", LocalConnection.LocalDbConnection))

                        LocalConnection.LocalSqlDataAdapter.Fill(ds1, "tblSwipeInfo");
                }
                else
                {
                    // Same union and ordering as the branch above, without the DataFlag condition.
                    using (LocalConnection.LocalSqlDataAdapter = new System.Data.OleDb.OleDbDataAdapter("((SELECT * FROM tblSwipeInfo WHERE SwipeDate>=#" + dtpFromDate.Text + "# AND SwipeDate<=#" + dtpToDate.Text + "#) UNION ALL (SELECT * FROM tblPayment WHERE SwipeDate>=#" + dtpFromDate.Text + "# AND SwipeDate<=#" + dtpToDate.Text + "#)) ORDER BY BidderNumber", LocalConnection.LocalDbConnection))

                        LocalConnection.LocalSqlDataAdapter.Fill(ds1, "tblSwipeInfo");
                }

                // dt holds every fetched row, while dtRes receives copies of only the matching
                // ones. The SQL ORDER BY therefore only decides the order of rows within one
                // bidder.
                DataTable dt = ds1.Tables[0];

                // Output order follows the array, not the SQL sort: for {"12", "5"}, all of bidder
                // 12's rows are appended before bidder 5's. A number that appears twice in the
                // array adds its rows twice.
                for (int i = 0; i < Array.Length; i++)
                {
                    // "ALL" entries select nothing by themselves and are skipped. If every entry
                    // is "ALL", dtRes stays empty and the grid is bound to an empty table.
                    if (Array[i].ToString() != "ALL")
                    {
                        // cmbBidders.Text chooses how entries are compared. When it is not "ALL"
                        // the match is numeric: Convert.ToInt64 throws FormatException for an
                        // entry such as "A1", and Field<long> throws if BidderNumber is DBNull or
                        // not stored as Int64.
                        if (cmbBidders.Text != "ALL")
                        {
                            // The lambda captures i, which C# shares across all iterations of a
                            // for loop. The result is correct only because the foreach below
                            // enumerates the query within the same iteration; enumerating it after
                            // the loop had moved on would read a different i. Field<double> for
                            // Amount also throws when a row's Amount is DBNull.
                            var query3 = dt.AsEnumerable()
                              .Where(row => row.Field<long>("BidderNumber") == Convert.ToInt64(Array[i].ToString()))
                              .Select(row => new
                              {
                                  SwipeId = row.Field<string>("SwipeId"),
                                  CardHolderName = row.Field<string>("CardHolderName"),
                                  CardType = row.Field<string>("CardType"),
                                  BidderNumber = row.Field<Int64>("BidderNumber"),
                                  Amount = row.Field<double>("Amount"),
                                  Notes = row.Field<string>("Notes"),
                                  SwipeDate = row.Field<string>("SwipeDate"),
                                  Phone = row.Field<string>("Phone"),
                                  Email = row.Field<string>("Email"),
                                  ExpressPay = row.Field<string>("ExpressPay"),
                                  Authorized = row.Field<string>("Authorized"),
                                  CardNumber = row.Field<string>("CardNumber"),
                                  TableNumber = row.Field<string>("TableNumber"),
                                  BidderName = row.Field<string>("BidderName")
                              });

                            // Each projected value is copied into a new dtRes row by column name.
                            // A name missing from dtRes makes the indexer throw ArgumentException.
                            foreach (var row in query3)
                            {
                                DataRow dr = dtRes.NewRow();
                                dr["SwipeId"] = row.SwipeId;
                                dr["CardHolderName"] = row.CardHolderName;
                                dr["CardType"] = row.CardType;

                                dr["BidderNumber"] = row.BidderNumber;
                                dr["Amount"] = row.Amount;
                                dr["Notes"] = row.Notes;
                                dr["SwipeDate"] = row.SwipeDate;
                                dr["Phone"] = row.Phone;
                                dr["Email"] = row.Email;

                                dr["ExpressPay"] = row.ExpressPay;
                                dr["Authorized"] = row.Authorized;
                                dr["CardNumber"] = row.CardNumber;
                                dr["TableNumber"] = row.TableNumber;
                                dr["BidderName"] = row.BidderName;

                                // Add appends only to the in-memory dtRes; nothing is written back
                                // to the database.
                                dtRes.Rows.Add(dr);
                            }
                        }
                        else if (cmbBidders.Text == "ALL")
                        {
                            // With cmbBidders.Text set to "ALL" the match is textual: both sides
                            // are converted to strings and trimmed, so an entry of " 42" matches
                            // 42. An entry that is not a number matches no row instead of
                            // throwing, and a DBNull BidderNumber does not throw either.
                            // BidderNumber is carried as a string in this branch.
                            var query3 = dt.AsEnumerable()
                              .Where(row => Convert.ToString(row["BidderNumber"]).Trim() == Array[i].ToString().Trim())
                              .Select(row => new
                              {
                                  SwipeId = row.Field<string>("SwipeId"),
                                  CardHolderName = row.Field<string>("CardHolderName"),
                                  CardType = row.Field<string>("CardType"),
                                  BidderNumber = Convert.ToString(row["BidderNumber"]),
                                  Amount = row.Field<double>("Amount"),
                                  Notes = row.Field<string>("Notes"),
                                  SwipeDate = row.Field<string>("SwipeDate"),
                                  Phone = row.Field<string>("Phone"),
                                  Email = row.Field<string>("Email"),
                                  ExpressPay = row.Field<string>("ExpressPay"),
                                  Authorized = row.Field<string>("Authorized"),
                                  CardNumber = row.Field<string>("CardNumber"),
                                  TableNumber = row.Field<string>("TableNumber"),
                                  BidderName = row.Field<string>("BidderName")
                              });

                            // Runs once per matching row, so a bidder with no rows in the range
                            // adds nothing and raises no error.
                            foreach (var row in query3)
                            {
                                DataRow dr = dtRes.NewRow();
                                dr["SwipeId"] = row.SwipeId;
                                dr["CardHolderName"] = row.CardHolderName;
                                dr["CardType"] = row.CardType;

                                dr["BidderNumber"] = row.BidderNumber;
                                dr["Amount"] = row.Amount;
                                dr["Notes"] = row.Notes;
                                dr["SwipeDate"] = row.SwipeDate;
                                dr["Phone"] = row.Phone;
                                dr["Email"] = row.Email;

                                dr["ExpressPay"] = row.ExpressPay;
                                dr["Authorized"] = row.Authorized;
                                dr["CardNumber"] = row.CardNumber;
                                dr["TableNumber"] = row.TableNumber;
                                dr["BidderName"] = row.BidderName;

                                dtRes.Rows.Add(dr);
                            }
                        }
                    }
                }
                // Invoke runs the assignment on the thread that owns the form and waits for it to
                // finish. The grid is therefore already rebound when the export below reads it,
                // and its previous data source is replaced.
                this.Invoke(new MethodInvoker(() => dataGridView1.DataSource = dtRes));

                // The dialog is created here but shown inside the Invoke below, so it opens
                // modally on the UI thread.
                SaveFileDialog DialogSave = new SaveFileDialog();
                // DefaultExt only adds .xlsx when the typed name has no extension; the actual file
                // format is set separately in SaveAs.
                DialogSave.DefaultExt = "xlsx";
                this.Invoke(new MethodInvoker(() =>
                {
                    // Cancelling skips the whole export, but the grid keeps the new report either
                    // way.
                    if (DialogSave.ShowDialog() == DialogResult.OK)
                    {
                        Excel.Application xlexcel;
                        Excel.Workbook xlWorkBook;
                        Excel.Worksheet xlWorkSheet;
                        object misValue = System.Reflection.Missing.Value;
                        // ApplicationClass starts a new Excel instance through COM interop, so
                        // Excel must be installed where this runs.
                        xlexcel = new Excel.ApplicationClass();
                        // Missing.Value stands for an omitted optional COM argument, so
                        // Workbooks.Add creates a default blank workbook.
                        xlWorkBook = xlexcel.Workbooks.Add(misValue);
                        // Excel collections are 1-based, so get_Item(1) is the first worksheet of
                        // the new workbook.
                        xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);

                        int i = 0;
                        int j = 0;

                        // Sheet row 1 receives the grid's header texts. c runs from 1 to
                        // Columns.Count because Excel cells are 1-based while grid columns are
                        // 0-based, hence Columns[c - 1].
                        for (int c = 1; c < dataGridView1.Columns.Count + 1; c++)
                        {
                            xlWorkSheet.Cells[1, c] = dataGridView1.Columns[c - 1].HeaderText;
                        }
                        // Data starts on sheet row 2, below the headers. The grid indexer takes
                        // column first, and grid cell [j, i] lands in Cells[i + 2, j + 1]: the
                        // first grid cell goes to A2, and row 3, column 2 (both 0-based) goes to
                        // C5. Each assignment is a separate COM call, so export time grows with
                        // rows times columns.
                        for (i = 0; i <= dataGridView1.RowCount - 1; i++)
                        {
                            for (j = 0; j <= dataGridView1.ColumnCount - 1; j++)
                            {
                                DataGridViewCell cell = dataGridView1[j, i];
                                xlWorkSheet.Cells[i + 2, j + 1] = cell.Value;
                            }
                        }
                        xlexcel.DisplayAlerts = false; // Without this you will get two confirm overwrite prompts
                        // xlOpenXMLWorkbook writes the .xlsx format whatever extension the user
                        // typed, and xlExclusive is the access mode. Every other argument is left
                        // as Missing.
                        xlWorkBook.SaveAs(DialogSave.FileName, Excel.XlFileFormat.xlOpenXMLWorkbook, misValue, misValue, misValue, misValue, Excel.XlSaveAsAccessMode.xlExclusive, misValue, misValue, misValue, misValue, misValue);
                        // Close runs after SaveAs, so the chosen file already holds the data by
                        // this point.
                        xlWorkBook.Close(true, misValue, misValue);
                        // Quit ends the Excel instance. releaseObject is then called on the sheet,
                        // the workbook and the application, in that order.
                        xlexcel.Quit();
                        releaseObject(xlWorkSheet);
                        releaseObject(xlWorkBook);
                        releaseObject(xlexcel);
                    }
                }));
            }
        }

        /// <summary>
        /// Rebuilds and exports the report without the table-check handling and without the
        /// chkAfterEvent filter: the query always reads every row in the date range. Unlike the
        /// other two report methods, a null array shows a message instead of doing nothing.
        /// </summary>
        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
            string[] Array = GetCheckedItemsAsArray();
            if (Array != null)
            {
                // When cmbTableNo.Text is "ALL" the grid is not rebuilt at all. The export below
                // then writes whatever the grid already shows from its last refresh.
                if (cmbTableNo.Text != "ALL")
                {
                    // A fresh dsauction table is used for each export, so rows from an earlier run
                    // are never carried over.
                    DataTable dtRes = new MileVio.dsauction().Tables[0];

                    MileVio.dsauction ds1 = new MileVio.dsauction();
                    // Same union as the unfiltered branch of the check handler, so rows with any
                    // DataFlag are included even while chkAfterEvent is checked.
                    using (LocalConnection.LocalSqlDataAdapter = new System.Data.OleDb.OleDbDataAdapter("((SELECT * FROM tblSwipeInfo WHERE SwipeDate>=#" + dtpFromDate.Text + "# AND SwipeDate<=#" + dtpToDate.Text + "#) UNION ALL (SELECT * FROM tblPayment WHERE SwipeDate>=#" + dtpFromDate.Text + "# AND SwipeDate<=#" + dtpToDate.Text + "#)) ORDER BY BidderNumber", LocalConnection.LocalDbConnection))
                        LocalConnection.LocalSqlDataAdapter.Fill(ds1, "tblSwipeInfo");
                    DataTable dt = ds1.Tables[0];

                    // Mirrors the check handler: "ALL" entries are skipped, cmbBidders.Text
                    // chooses a numeric or a textual match, and rows are appended in array order.
                    for (int i = 0; i < Array.Length; i++)
                    {
                        if (Array[i].ToString() != "ALL")
                        {
                            if (cmbBidders.Text != "ALL")
                            {
                                // Numeric match. A non-numeric entry throws FormatException here,
                                // and the exception leaves the handler before the grid is rebound.
                                var query3 = dt.AsEnumerable()
                                  .Where(row => row.Field<long>("BidderNumber") == Convert.ToInt64(Array[i].ToString()))
                                  .Select(row => new
                                  {
                                      SwipeId = row.Field<string>("SwipeId"),
                                      CardHolderName = row.Field<string>("CardHolderName"),
                                      CardType = row.Field<string>("CardType"),
                                      BidderNumber = row.Field<Int64>("BidderNumber"),
                                      Amount = row.Field<double>("Amount"),
                                      Notes = row.Field<string>("Notes"),
                                      SwipeDate = row.Field<string>("SwipeDate"),
                                      Phone = row.Field<string>("Phone"),
                                      Email = row.Field<string>("Email"),
                                      ExpressPay = row.Field<string>("ExpressPay"),
                                      Authorized = row.Field<string>("Authorized"),
                                      CardNumber = row.Field<string>("CardNumber"),
                                      TableNumber = row.Field<string>("TableNumber"),
                                      BidderName = row.Field<string>("BidderName")
                                  });

                                foreach (var row in query3)
                                {
                                    DataRow dr = dtRes.NewRow();
                                    dr["SwipeId"] = row.SwipeId;
                                    dr["CardHolderName"] = row.CardHolderName;
                                    dr["CardType"] = row.CardType;

                                    dr["BidderNumber"] = row.BidderNumber;
                                    dr["Amount"] = row.Amount;
                                    dr["Notes"] = row.Notes;
                                    dr["SwipeDate"] = row.SwipeDate;
                                    dr["Phone"] = row.Phone;
                                    dr["Email"] = row.Email;

                                    dr["ExpressPay"] = row.ExpressPay;
                                    dr["Authorized"] = row.Authorized;
                                    dr["CardNumber"] = row.CardNumber;
                                    dr["TableNumber"] = row.TableNumber;
                                    dr["BidderName"] = row.BidderName;

                                    dtRes.Rows.Add(dr);
                                }
                            }
                            else if (cmbBidders.Text == "ALL")
                            {
                                // Textual match on trimmed strings; entries that are not numbers
                                // simply produce no rows.
                                var query3 = dt.AsEnumerable()
                                  .Where(row => Convert.ToString(row["BidderNumber"]).Trim() == Array[i].ToString().Trim())
                                  .Select(row => new
                                  {
                                      SwipeId = row.Field<string>("SwipeId"),
                                      CardHolderName = row.Field<string>("CardHolderName"),
                                      CardType = row.Field<string>("CardType"),
                                      BidderNumber = Convert.ToString(row["BidderNumber"]),
                                      Amount = row.Field<double>("Amount"),
                                      Notes = row.Field<string>("Notes"),
                                      SwipeDate = row.Field<string>("SwipeDate"),
                                      Phone = row.Field<string>("Phone"),
                                      Email = row.Field<string>("Email"),
                                      ExpressPay = row.Field<string>("ExpressPay"),
                                      Authorized = row.Field<string>("Authorized"),
                                      CardNumber = row.Field<string>("CardNumber"),
                                      TableNumber = row.Field<string>("TableNumber"),
                                      BidderName = row.Field<string>("BidderName")
                                  });

                                foreach (var row in query3)
                                {
                                    DataRow dr = dtRes.NewRow();
                                    dr["SwipeId"] = row.SwipeId;
                                    dr["CardHolderName"] = row.CardHolderName;
                                    dr["CardType"] = row.CardType;

                                    dr["BidderNumber"] = row.BidderNumber;
                                    dr["Amount"] = row.Amount;
                                    dr["Notes"] = row.Notes;
                                    dr["SwipeDate"] = row.SwipeDate;
                                    dr["Phone"] = row.Phone;
                                    dr["Email"] = row.Email;

                                    dr["ExpressPay"] = row.ExpressPay;
                                    dr["Authorized"] = row.Authorized;
                                    dr["CardNumber"] = row.CardNumber;
                                    dr["TableNumber"] = row.TableNumber;
                                    dr["BidderName"] = row.BidderName;

                                    dtRes.Rows.Add(dr);
                                }
                            }
                        }
                    }
                    // Runs only in the non-"ALL" branch, while the save dialog below runs in both
                    // branches.
                    this.Invoke(new MethodInvoker(() => dataGridView1.DataSource = dtRes));
                }
                // The save steps match those of the check handler: headers go in row 1 and grid
                // cell [j, i] goes to Cells[i + 2, j + 1].
                SaveFileDialog DialogSave = new SaveFileDialog();
                DialogSave.DefaultExt = "xlsx";
                this.Invoke(new MethodInvoker(() =>
                {
                    if (DialogSave.ShowDialog() == DialogResult.OK)
                    {
                        Excel.Application xlexcel;
                        Excel.Workbook xlWorkBook;
                        Excel.Worksheet xlWorkSheet;
                        object misValue = System.Reflection.Missing.Value;
                        xlexcel = new Excel.ApplicationClass();
                        xlWorkBook = xlexcel.Workbooks.Add(misValue);
                        xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);

                        int i = 0;
                        int j = 0;

                        for (int c = 1; c < dataGridView1.Columns.Count + 1; c++)
                        {
                            xlWorkSheet.Cells[1, c] = dataGridView1.Columns[c - 1].HeaderText;
                        }
                        for (i = 0; i <= dataGridView1.RowCount - 1; i++)
                        {
                            for (j = 0; j <= dataGridView1.ColumnCount - 1; j++)
                            {
                                DataGridViewCell cell = dataGridView1[j, i];
                                xlWorkSheet.Cells[i + 2, j + 1] = cell.Value;
                            }
                        }
                        xlexcel.DisplayAlerts = false; // Without this you will get two confirm overwrite prompts
                        xlWorkBook.SaveAs(DialogSave.FileName, Excel.XlFileFormat.xlOpenXMLWorkbook, misValue, misValue, misValue, misValue, Excel.XlSaveAsAccessMode.xlExclusive, misValue, misValue, misValue, misValue, misValue);
                        xlWorkBook.Close(true, misValue, misValue);
                        xlexcel.Quit();
                        releaseObject(xlWorkSheet);
                        releaseObject(xlWorkBook);
                        releaseObject(xlexcel);
                    }
                }));

            }
            else
            {
                // Reached only when GetCheckedItemsAsArray returns null; the grid and any file are
                // left untouched.
                MessageBox.Show("Bidder Number is invalid.");
            }
        }
        /// <summary>
        /// Checks each item in cmbBidders in index order. With no items the loop does nothing.
        /// </summary>
        private void checkallbidder(object sender, EventArgs e)
        {
            for (int i = 0; i < cmbBidders.Items.Count; ++i)
            {
                cmbBidders.SetItemChecked(i, true);
            }
        }
        /// <summary>
        /// Unchecks each item in cmbBidders in index order; the grid is not rebuilt by this
        /// handler.
        /// </summary>
        private void uncheckallbidder(object sender, EventArgs e)
        {
            for (int i = 0; i < cmbBidders.Items.Count; ++i)
            {
                cmbBidders.SetItemChecked(i, false);
            }
        }
        /// <summary>
        /// Repeats the steps of cmbTableNo_CheckedChanged line for line: table check handling, the
        /// optional DataFlag filter, per-bidder matching, grid rebind and the optional save. A
        /// change to one of the two needs the same change in the other to keep them in step.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {

            string[] Array = GetCheckedItemsAsArray();
            if (Array != null)
            {
                string CBName = cmbTableNo.Items[0].ToString();
                // As in the check handler, item 0 of cmbTableNo is unchecked when "ALL" is both
                // checked and present in the array, and checked when "ALL" is checked but absent
                // from it.
                if (cmbTableNo.CheckedItems.Contains("ALL"))
                {
                    for (int i = 0; i < Array.Length; i++)
                    {
                        if (Array[i].ToString() == "ALL")
                        {
                            CBName = "";
                        }

                    }
                    if (CBName == "")
                    {
                        cmbTableNo.SetItemChecked(0, false);
                    }
                    else
                    {

                        cmbTableNo.SetItemChecked(0, true);
                    }
                }

                DataTable dtRes = new MileVio.dsauction().Tables[0];

                MileVio.dsauction ds1 = new MileVio.dsauction();
                // chkAfterEvent restricts both tables to DataFlag=0; the date range applies in
                // both branches.
                if (chkAfterEvent.Checked)
                {
                    using (LocalConnection.LocalSqlDataAdapter = new System.Data.OleDb.OleDbDataAdapter("((SELECT * FROM tblSwipeInfo WHERE SwipeDate>=#" + dtpFromDate.Text + "# AND SwipeDate<=#" + dtpToDate.Text + "# AND DataFlag=0) UNION ALL (SELECT * FROM tblPayment WHERE SwipeDate>=#" + dtpFromDate.Text + "# AND SwipeDate<=#" + dtpToDate.Text + "# AND DataFlag=0)) ORDER BY BidderNumber", LocalConnection.LocalDbConnection))

                        LocalConnection.LocalSqlDataAdapter.Fill(ds1, "tblSwipeInfo");
                }
                else
                {
                    using (LocalConnection.LocalSqlDataAdapter = new System.Data.OleDb.OleDbDataAdapter("((SELECT * FROM tblSwipeInfo WHERE SwipeDate>=#" + dtpFromDate.Text + "# AND SwipeDate<=#" + dtpToDate.Text + "#) UNION ALL (SELECT * FROM tblPayment WHERE SwipeDate>=#" + dtpFromDate.Text + "# AND SwipeDate<=#" + dtpToDate.Text + "#)) ORDER BY BidderNumber", LocalConnection.LocalDbConnection))

                        LocalConnection.LocalSqlDataAdapter.Fill(ds1, "tblSwipeInfo");
                }

                DataTable dt = ds1.Tables[0];

                // One pass per array entry, so rows are grouped by bidder in the order the entries
                // were returned.
                for (int i = 0; i < Array.Length; i++)
                {
                    if (Array[i].ToString() != "ALL")
                    {
                        if (cmbBidders.Text != "ALL")
                        {
                            // Convert.ToInt64 runs once per table row for the current entry, so a
                            // non-numeric entry fails on the first row it is compared against.
                            // When dt has no rows it is never called.
                            var query3 = dt.AsEnumerable()
                              .Where(row => row.Field<long>("BidderNumber") == Convert.ToInt64(Array[i].ToString()))
                              .Select(row => new
                              {
                                  SwipeId = row.Field<string>("SwipeId"),
                                  CardHolderName = row.Field<string>("CardHolderName"),
                                  CardType = row.Field<string>("CardType"),
                                  BidderNumber = row.Field<Int64>("BidderNumber"),
                                  Amount = row.Field<double>("Amount"),
                                  Notes = row.Field<string>("Notes"),
                                  SwipeDate = row.Field<string>("SwipeDate"),
                                  Phone = row.Field<string>("Phone"),
                                  Email = row.Field<string>("Email"),
                                  ExpressPay = row.Field<string>("ExpressPay"),
                                  Authorized = row.Field<string>("Authorized"),
                                  CardNumber = row.Field<string>("CardNumber"),
                                  TableNumber = row.Field<string>("TableNumber"),
                                  BidderName = row.Field<string>("BidderName")
                              });

                            foreach (var row in query3)
                            {
                                DataRow dr = dtRes.NewRow();
                                dr["SwipeId"] = row.SwipeId;
                                dr["CardHolderName"] = row.CardHolderName;
                                dr["CardType"] = row.CardType;

                                dr["BidderNumber"] = row.BidderNumber;
                                dr["Amount"] = row.Amount;
                                dr["Notes"] = row.Notes;
                                dr["SwipeDate"] = row.SwipeDate;
                                dr["Phone"] = row.Phone;
                                dr["Email"] = row.Email;

                                dr["ExpressPay"] = row.ExpressPay;
                                dr["Authorized"] = row.Authorized;
                                dr["CardNumber"] = row.CardNumber;
                                dr["TableNumber"] = row.TableNumber;
                                dr["BidderName"] = row.BidderName;

                                dtRes.Rows.Add(dr);
                            }
                        }
                        else if (cmbBidders.Text == "ALL")
                        {
                            // Text comparison after Trim on both sides; no parsing takes place, so
                            // odd entries yield no rows rather than an exception.
                            var query3 = dt.AsEnumerable()
                              .Where(row => Convert.ToString(row["BidderNumber"]).Trim() == Array[i].ToString().Trim())
                              .Select(row => new
                              {
                                  SwipeId = row.Field<string>("SwipeId"),
                                  CardHolderName = row.Field<string>("CardHolderName"),
                                  CardType = row.Field<string>("CardType"),
                                  BidderNumber = Convert.ToString(row["BidderNumber"]),
                                  Amount = row.Field<double>("Amount"),
                                  Notes = row.Field<string>("Notes"),
                                  SwipeDate = row.Field<string>("SwipeDate"),
                                  Phone = row.Field<string>("Phone"),
                                  Email = row.Field<string>("Email"),
                                  ExpressPay = row.Field<string>("ExpressPay"),
                                  Authorized = row.Field<string>("Authorized"),
                                  CardNumber = row.Field<string>("CardNumber"),
                                  TableNumber = row.Field<string>("TableNumber"),
                                  BidderName = row.Field<string>("BidderName")
                              });

                            foreach (var row in query3)
                            {
                                DataRow dr = dtRes.NewRow();
                                dr["SwipeId"] = row.SwipeId;
                                dr["CardHolderName"] = row.CardHolderName;
                                dr["CardType"] = row.CardType;

                                dr["BidderNumber"] = row.BidderNumber;
                                dr["Amount"] = row.Amount;
                                dr["Notes"] = row.Notes;
                                dr["SwipeDate"] = row.SwipeDate;
                                dr["Phone"] = row.Phone;
                                dr["Email"] = row.Email;

                                dr["ExpressPay"] = row.ExpressPay;
                                dr["Authorized"] = row.Authorized;
                                dr["CardNumber"] = row.CardNumber;
                                dr["TableNumber"] = row.TableNumber;
                                dr["BidderName"] = row.BidderName;

                                dtRes.Rows.Add(dr);
                            }
                        }
                    }
                }
                // Binding happens before the dialog opens, so the grid shows the new report even
                // if the save is cancelled.
                this.Invoke(new MethodInvoker(() => dataGridView1.DataSource = dtRes));

                SaveFileDialog DialogSave = new SaveFileDialog();
                DialogSave.DefaultExt = "xlsx";
                // Any exception thrown inside this delegate, for example when Excel is not
                // available, is rethrown by Invoke into this handler.
                this.Invoke(new MethodInvoker(() =>
                {
                    if (DialogSave.ShowDialog() == DialogResult.OK)
                    {
                        Excel.Application xlexcel;
                        Excel.Workbook xlWorkBook;
                        Excel.Worksheet xlWorkSheet;
                        object misValue = System.Reflection.Missing.Value;
                        xlexcel = new Excel.ApplicationClass();
                        xlWorkBook = xlexcel.Workbooks.Add(misValue);
                        xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);

                        int i = 0;
                        int j = 0;

                        for (int c = 1; c < dataGridView1.Columns.Count + 1; c++)
                        {
                            xlWorkSheet.Cells[1, c] = dataGridView1.Columns[c - 1].HeaderText;
                        }
                        // RowCount and ColumnCount are read from the grid as bound above, so the
                        // sheet holds exactly the grid's rows, offset by one header row.
                        for (i = 0; i <= dataGridView1.RowCount - 1; i++)
                        {
                            for (j = 0; j <= dataGridView1.ColumnCount - 1; j++)
                            {
                                DataGridViewCell cell = dataGridView1[j, i];
                                xlWorkSheet.Cells[i + 2, j + 1] = cell.Value;
                            }
                        }
                        xlexcel.DisplayAlerts = false; // Without this you will get two confirm overwrite prompts
                        // Save format and access mode are the same as in the other two exports, so
                        // all three produce the same kind of file.
                        xlWorkBook.SaveAs(DialogSave.FileName, Excel.XlFileFormat.xlOpenXMLWorkbook, misValue, misValue, misValue, misValue, Excel.XlSaveAsAccessMode.xlExclusive, misValue, misValue, misValue, misValue, misValue);
                        xlWorkBook.Close(true, misValue, misValue);
                        xlexcel.Quit();
                        // The COM references are handed to releaseObject after Quit, starting with
                        // the innermost object, the worksheet.
                        releaseObject(xlWorkSheet);
                        releaseObject(xlWorkBook);
                        releaseObject(xlexcel);
                    }
                }));
            }
        }

    }
}
