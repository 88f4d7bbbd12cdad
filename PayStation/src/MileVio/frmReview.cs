/*
 * Loads the stored swipes (card payments keyed by bidder number) from the shared
 * PayStationMainDbCls.dbobj store into lstReview and GrdReview and flags bidder numbers that occur
 * more than once. It also builds the payment and Excel bid sync reports, writes grids and tables
 * to Excel workbooks through Office interop, reads bid sheets through OLE DB and sends receipt
 * e-mail over SMTP. BindReviewGrid and GenerateSwipeReport can be called from worker threads, so
 * they marshal grid work to the UI thread with Invoke, and GenerateSwipeReport runs its save
 * dialog on an STA thread and waits for it. Closing the duplicate-resolution dialog reloads the
 * list and grid from the store and raises OnSwipeUpdate so listeners can refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using MileVio.Global_Class;
using PayStation.Global_Class;
using System.Drawing.Printing;
using Microsoft.Office.Interop.Excel;
using System.Data.Common;
using MileVio.ABS_License;
using ListboxDragDrop;
using System.Web;
using Newtonsoft.Json;
using System.Data.OleDb;
using System.Linq;
using System.Net.Mail;
using System.Threading;
using PayStation;
using Excel = Microsoft.Office.Interop.Excel;

namespace MileVio
{
    public partial class frmReview : Form
    {

      
        #region Global Variable
        private int linesPrinted;
        private string[] lines;
        /// <summary>
        /// Rows of the bid sheet read by GenerateReportForExcelBidsync; each row needs a "Bidder
        /// Number" column, and rows whose value does not parse as a whole number are left out of
        /// the report.
        /// </summary>
        public System.Data.DataTable dtExcelbid = new System.Data.DataTable();
        bool card = false;
        bool org = false;
        #endregion
        #region Controls
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Drawing.Printing.PrintDocument MyPrintDocument;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.ProgressBar prgbar;
        private System.Windows.Forms.Label lblPleasewait;
        private System.Windows.Forms.ListView lstReview;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.PictureBox btnSync;
        private System.Windows.Forms.PictureBox btnReport;
        private System.Windows.Forms.PictureBox btnReprint;
        private System.Windows.Forms.PictureBox btnDelete;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblswipeid;
        private System.Windows.Forms.DataGridView GrdReview;
        private System.Windows.Forms.PictureBox btnExpSyn;
        private System.Windows.Forms.PictureBox btnIncSyn;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnResolve;
        private System.Windows.Forms.Label lblNotification;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_bid;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_nam;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_amts;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_ccard;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_ccnum;
        private System.Windows.Forms.DataGridViewTextBoxColumn cvd;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Email;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_expi;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_sid;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_sdt;
        private System.Windows.Forms.DataGridViewTextBoxColumn Notes;
        private System.Windows.Forms.DataGridViewTextBoxColumn Authorized;
        private System.Windows.Forms.DataGridViewTextBoxColumn Payment;
        private System.Windows.Forms.DataGridViewButtonColumn Refund;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phone;
        private System.Windows.Forms.DataGridViewTextBoxColumn TableNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn BidderName;
        #endregion
        #region Event
        /// <summary>
        /// Raised after the duplicates dialog closes so subscribers can refresh; it is null when
        /// nothing is subscribed, which is why the raise is guarded.
        /// </summary>
        public event onSwipe OnSwipeUpdate;
        #endregion
        #region Method
        //Sync Details - Bidder Number
        private void getSwipeDetails()
        {
            // Rebuilds lstReview with one row per stored swipe, in store order. When dbobj or
            // swipeobj is null the method returns before the clear, so the rows already in the
            // list stay.
            try
            {
                if (PayStationMainDbCls.dbobj != null)
                {
                    if (PayStationMainDbCls.dbobj.swipeobj != null)
                    {
                        // Clearing before the loop makes a repeated call replace the rows instead
                        // of appending a second copy.
                        lstReview.Items.Clear();
                        if (PayStationMainDbCls.dbobj.swipeobj.Count > 0)
                        {
                            for (int intss = 0; intss < PayStationMainDbCls.dbobj.swipeobj.Count; intss++)
                            {
                                // The order of the sub-items below is the column order of
                                // lstReview: id, date, bidder number, holder, amount, type,
                                // number, expiry, notes, phone, table, name; inserting a field
                                // here shifts every later column.
                                ListViewItem tempGrid = new ListViewItem(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].SwipeId));
                                tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].swipedate));
                                tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].BidderNumber));
                                tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].CardHolderName));
                                tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].Amount));
                                tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].CardType));
                                tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].CardNumber));
                                tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].CardExpiry));
                                tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].Notes));
                                tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].Phone));
                                tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].TableNumber));
                                tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].BidderName));
                                lstReview.Items.AddRange(new ListViewItem[] { tempGrid });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown and logged; any rows added before the failure stay in the
                // list.
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - getSwipeDetails() - " + ex.Message);
            }
        }

        /// <summary>
        /// Same listing as getSwipeDetails, but a swipe whose Authorized is exactly "Approved" is
        /// skipped; a null status, "Declined" or "approved" in lower case is still listed, because
        /// the comparison is an ordinal, case-sensitive string match.
        /// </summary>
        private void getSwipeDetailsThirdSync()
        {
            try
            {
                if (PayStationMainDbCls.dbobj != null)
                {
                    if (PayStationMainDbCls.dbobj.swipeobj != null)
                    {
                        lstReview.Items.Clear();
                        if (PayStationMainDbCls.dbobj.swipeobj.Count > 0)
                        {
                            for (int intss = 0; intss < PayStationMainDbCls.dbobj.swipeobj.Count; intss++)
                            {
                                if (PayStationMainDbCls.dbobj.swipeobj[intss].Authorized != "Approved")
                                {
                                    ListViewItem tempGrid = new ListViewItem(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].SwipeId));
                                    tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].swipedate));
                                    tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].BidderNumber));
                                    tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].CardHolderName));
                                    tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].Amount));
                                    tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].CardType));
                                    tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].CardNumber));
                                    tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].CardExpiry));
                                    tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].Notes));
                                    tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].Phone));
                                    tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].TableNumber));
                                    tempGrid.SubItems.Add(Convert.ToString(PayStationMainDbCls.dbobj.swipeobj[intss].BidderName));
                                    lstReview.Items.AddRange(new ListViewItem[] { tempGrid });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - getSwipeDetails() - " + ex.Message);
            }
        }     
        #endregion


        /* Receipt writer handed to PrintReceipt for each reprinted page */
        private cPrintClass cPrint = new cPrintClass();
        /* Sheet read by the Excel bid sync; empty means the first sheet of the workbook */
        private string SelectedTable = "";

        /// <summary>
        /// Rebinds GrdReview from the stored swipes in the current sort order (BindReviewGrid1).
        /// Worker threads are sent to the UI thread. A form that was never shown gets its grid
        /// handle first, because BindReviewGrid1 binds through GrdReview.Invoke. Duplicate bidder
        /// numbers show btnResolve and the notification, which keep the syncs blocked.
        /// </summary>
        private void BindReviewGrid()
        {
            try
            {
                // On a worker thread Invoke blocks until the UI thread has run this method again;
                // the return stops the worker from also running the body.
                if (GrdReview.InvokeRequired)
                {
                    GrdReview.Invoke(new Action(BindReviewGrid));
                    return;
                }
                if (!GrdReview.IsHandleCreated)
                {
                    // Reading Handle is what creates the handle; the local itself is never used.
                    IntPtr gridHandle = GrdReview.Handle;
                }
                // The same for the hidden progress controls that LoadProgress shows from a worker
                // thread: on Mono a control with no handle yet is not invoked on, so its handle would
                // be made on that short-lived thread and later Invokes on it would never return.
                if (!pnlProgress.IsHandleCreated)
                {
                    IntPtr progressHandle = pnlProgress.Handle;
                    progressHandle = prgbar.Handle;
                    progressHandle = lblPleasewait.Handle;
                }
                // The grid is bound first, then the report lists; the duplicate check below reads
                // the store directly, not the grid.
                BindReviewGrid1();
                LoadBidderReportLists();

                bool hasDuplicates = false;
                if (PayStationMainDbCls.dbobj != null && PayStationMainDbCls.dbobj.swipeobj != null)
                {
                    // Groups swipes by bidder number and looks for any group larger than one:
                    // bidders 101, 102, 101 give a group 101 of count 2, so the result is true; an
                    // empty store gives false.
                    hasDuplicates = PayStationMainDbCls.dbobj.swipeobj.GroupBy(s => s.BidderNumber).Any(g => g.Count() > 1);
                }
                // Both controls are set on every call, so they hide again once the duplicates are
                // gone.
                btnResolve.Visible = hasDuplicates;
                lblNotification.Text = hasDuplicates ? "Some bidder numbers are used more than once. Click Resolve Duplicates to fix them before syncing." : "";
                lblNotification.Visible = hasDuplicates;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - BindReviewGrid() - " + ex.Message);
            }
        }

        /// <summary>
        /// The table and bidder lists of the bidder/table report: "ALL" first, then the table
        /// numbers and bidder numbers of the stored swipes. Entries that were checked stay checked.
        /// </summary>
        private void LoadBidderReportLists()
        {
            // With no store the lists are left as they were instead of being emptied.
            if (PayStationMainDbCls.dbobj == null || PayStationMainDbCls.dbobj.swipeobj == null)
                return;
            // Table numbers are trimmed, blanks dropped, de-duplicated and sorted as text, so "10"
            // comes before "9".
            FillCheckedList(cmbTableNo, PayStationMainDbCls.dbobj.swipeobj.Select(s => Convert.ToString(s.TableNumber).Trim()).Where(t => t != "").Distinct().OrderBy(t => t));
            // Bidder numbers are de-duplicated and sorted as numbers before they become text, so 9
            // comes before 10.
            FillCheckedList(cmbBidders, PayStationMainDbCls.dbobj.swipeobj.Select(s => s.BidderNumber).Distinct().OrderBy(b => b).Select(b => b.ToString()));
        }

        private void FillCheckedList(CheckedListBox list, IEnumerable<string> entries)
        {
            // The checked texts are saved before Items.Clear, which drops every check; they are
            // matched back by text when the entries are added again.
            List<string> wasChecked = list.CheckedItems.Cast<object>().Select(Convert.ToString).ToList();
            // The handler is detached while the items are rebuilt so restoring checks does not run
            // the table selection logic; it is attached again only when the list is cmbTableNo.
            list.ItemCheck -= cmbTableNo_CheckedChanged;
            list.Items.Clear();
            // "ALL" is always the first entry and keeps its check if it had one.
            list.Items.Add("ALL", wasChecked.Contains("ALL"));
            foreach (string entry in entries)
                list.Items.Add(entry, wasChecked.Contains(entry));
            if (list == cmbTableNo)
                list.ItemCheck += cmbTableNo_CheckedChanged;
        }

        /* Header click: the constructor wires this one; it sorts through GrdReview_ColumnHeaderMouseClick */
        private void GrdReview_ColumnHeaderMouseClick_2(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Sorting is left to the existing header-click handler so both paths sort the same
            // way.
            GrdReview_ColumnHeaderMouseClick(sender, e);
        }

        /* Report button and the main window's Export menu: the batch export file */
        private void GenerateReportButton()
        {
            ExportSwipeDetails();
        }

        private void btnResolve_Click(object sender, EventArgs e)
        {
            try
            {
                // The FormClosed handler is attached before ShowDialog, so the reload runs while
                // the dialog closes, before ShowDialog returns to this handler.
                frmResolveDuplicates objDuplicate = new frmResolveDuplicates();
                objDuplicate.FormClosed += new FormClosedEventHandler(objDuplicate_FormClosed);
                objDuplicate.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - btnResolve_Click() - " + ex.Message);
            }
        }

        /// <summary>
        /// After the duplicates form closes the list and grid are reloaded from the store, which
        /// also hides btnResolve once no bidder number repeats, and the totals are refreshed.
        /// </summary>
        private void objDuplicate_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                GridValidation = "false";
                // The list is reloaded before the grid; both read the store the dialog has just
                // edited.
                getSwipeDetails();
                BindReviewGrid();
                if (OnSwipeUpdate != null)
                    OnSwipeUpdate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - objDuplicate_FormClosed() - " + ex.Message);
            }
        }

        /// <summary>
        /// Payments sync report: the swipes whose bidder numbers LantaLor did not know
        /// (PayStationCls.strunMatch, comma-separated bidder numbers).
        /// </summary>
        public void GenerateReportForThirdSync()
        {
            // The unmatched list is split on commas and each piece trimmed and parsed: "101,
            // 102,,abc" gives 101 and 102, and blank or non-numeric pieces are dropped.
            List<long> bidders = new List<long>();
            foreach (string strBidder in Convert.ToString(PayStationCls.strunMatch).Split(','))
            {
                long bidder;
                if (long.TryParse(strBidder.Trim(), out bidder))
                    bidders.Add(bidder);
            }
            // Stops before building the report when no bidder number could be parsed.
            if (bidders.Count == 0)
            {
                MessageBox.Show("Report not created. No unmatched records were found.", "PayStation");
                return;
            }
            GenerateSwipeReport(bidders, "-Payments report");
        }

        /// <summary>
        /// Excel bid sync report: the stored swipes of every bidder number in the bid sheet, with
        /// the amounts, notes and e-mails the sync copied onto them.
        /// </summary>
        public void GenerateReportForExcelBidsync()
        {
            // No empty check is made here; an empty bidder list reaches GenerateSwipeReport, which
            // then reports that no matching records were found.
            List<long> bidders = new List<long>();
            foreach (DataRow dr in dtExcelbid.Rows)
            {
                long bidder;
                if (long.TryParse(Convert.ToString(dr["Bidder Number"]).Trim(), out bidder))
                    bidders.Add(bidder);
            }
            GenerateSwipeReport(bidders, "-Excel Bid Sync report");
        }

        /// <summary>
        /// Shared by the two sync reports above: lists the swipes of the given bidder numbers in
        /// dataGridView1 (card numbers masked, as in the ExpressPay report) and saves the grid as
        /// "PayStationName + reportName.xls" from a save dialog on an STA thread.
        /// </summary>
        private void GenerateSwipeReport(List<long> bidders, string reportName)
        {
            try
            {
                // The settings row supplies the file name, so without it the report is dropped
                // with no message.
                if (PayStationMainDbCls.dbobj == null || PayStationMainDbCls.dbobj.swipeobj == null || PayStationMainDbCls.dbobj.setobj == null || PayStationMainDbCls.dbobj.setobj.Count == 0)
                    return;

                // With AutoGenerateColumns off, only these columns whose names match a
                // DataPropertyName of a dataGridView1 column appear in the grid and the export.
                DataTable dtRes = new DataTable();
                dtRes.Columns.Add("BidderNumber", typeof(long));
                dtRes.Columns.Add("ExpressPay", typeof(string));
                dtRes.Columns.Add("CardHolderName", typeof(string));
                dtRes.Columns.Add("Amount", typeof(string));
                dtRes.Columns.Add("CardNumber", typeof(string));
                dtRes.Columns.Add("CardType", typeof(string));
                dtRes.Columns.Add("Authorized", typeof(string));
                dtRes.Columns.Add("Notes", typeof(string));
                dtRes.Columns.Add("Phone", typeof(string));
                dtRes.Columns.Add("Email", typeof(string));
                dtRes.Columns.Add("swipedate", typeof(string));
                dtRes.Columns.Add("TableNumber", typeof(string));
                dtRes.Columns.Add("BidderName", typeof(string));
                // The filter runs over the swipes, so a bidder number listed twice still yields
                // each of its swipes once, and every swipe of a listed bidder is included.
                foreach (PayStationSwipeCls swipe in PayStationMainDbCls.dbobj.swipeobj.Where(s => bidders.Contains(s.BidderNumber)))
                {
                    DataRow row = dtRes.NewRow();
                    string cardNumber = Convert.ToString(swipe.CardNumber);
                    row["BidderNumber"] = swipe.BidderNumber;
                    // A null ExpressPay shows as "No" and a null Authorized as "NA".
                    row["ExpressPay"] = swipe.ExpressPay != null ? swipe.ExpressPay : "No";
                    row["CardHolderName"] = Convert.ToString(swipe.CardHolderName);
                    row["Amount"] = Convert.ToString(swipe.Amount);
                    // Only the last four digits are kept: "1234567812345678" becomes "XXXX XXXX
                    // XXXX 5678"; a number shorter than four characters becomes the mask followed
                    // by nothing.
                    row["CardNumber"] = "XXXX XXXX XXXX " + (cardNumber.Length >= 4 ? cardNumber.Substring(cardNumber.Length - 4) : "");
                    row["CardType"] = Convert.ToString(swipe.CardType);
                    row["Authorized"] = swipe.Authorized != null ? swipe.Authorized : "NA";
                    row["Notes"] = Convert.ToString(swipe.Notes);
                    row["Phone"] = Convert.ToString(swipe.Phone);
                    row["Email"] = Convert.ToString(swipe.Email);
                    row["swipedate"] = Convert.ToString(swipe.swipedate);
                    row["TableNumber"] = Convert.ToString(swipe.TableNumber);
                    row["BidderName"] = Convert.ToString(swipe.BidderName);
                    dtRes.Rows.Add(row);
                }
                if (dtRes.Rows.Count == 0)
                {
                    MessageBox.Show("Report not created. No matching records were found.", "PayStation");
                    return;
                }

                // The caller is a worker thread, so binding goes through Invoke, which waits until
                // the UI thread has set the data source.
                this.dataGridView1.Invoke(new Action(() =>
                {
                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = dtRes;
                }));

                SaveFileDialog DialogSave = new SaveFileDialog();
                DialogSave.DefaultExt = "xls";
                DialogSave.FileName = PayStationMainDbCls.dbobj.setobj[0].PayStationName + reportName;
                DialogSave.Filter = "Excel file (*.xls)|*.xls";
                DialogSave.AddExtension = true;
                DialogSave.RestoreDirectory = true;

                // Common file dialogs need an STA thread; the caller is a worker thread.
                Thread A = new Thread(() =>
                {
                    try
                    {
                        if (DialogSave.ShowDialog() == DialogResult.OK)
                        {
                            // The export grid is built on the STA thread with clones of the
                            // visible columns, which carry their header texts and bound
                            // properties, so the file has the same columns as dataGridView1.
                            DataGridView dataGridView2 = new DataGridView();
                            dataGridView2.AutoGenerateColumns = false;
                            foreach (DataGridViewColumn column in dataGridView1.Columns)
                            {
                                dataGridView2.Columns.Add((DataGridViewColumn)column.Clone());
                            }
                            dataGridView2.DataSource = dtRes;
                            ExportGridToExcel(dataGridView2, DialogSave.FileName);
                            MessageBox.Show("Report Generated.", "PayStation");
                        }
                    }
                    catch (Exception exReport)
                    {
                        MessageBox.Show(exReport.Message);
                        SysLog.LogWriter("frmReview - GenerateSwipeReport() - " + exReport.Message);
                    }
                });
                A.SetApartmentState(ApartmentState.STA);
                A.Start();
                // Join blocks the calling worker until the dialog is closed and any export has
                // finished, so the report call returns only after the file is written or the save
                // is cancelled.
                A.Join();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - GenerateSwipeReport() - " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the grid to an Excel workbook: header texts in row 1, cell values below. A grid
        /// that is on no form gets its own binding context, so its rows are built from the
        /// DataSource.
        /// </summary>
        private void ExportGridToExcel(DataGridView grid, string fileName)
        {
            // A grid with no parent has no binding context, and without one the DataSource
            // produces no rows.
            if (grid.BindingContext == null)
                grid.BindingContext = new BindingContext();

            object misValue = System.Reflection.Missing.Value;
            Excel.Application xlexcel = new Excel.ApplicationClass();
            Excel.Workbook xlWorkBook = xlexcel.Workbooks.Add(misValue);
            Excel.Worksheet xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);

            // Excel cells are 1-based, so sheet column c gets the header of grid column c - 1.
            for (int c = 1; c < grid.Columns.Count + 1; c++)
            {
                xlWorkSheet.Cells[1, c] = grid.Columns[c - 1].HeaderText;
            }
            for (int i = 0; i <= grid.RowCount - 1; i++)
            {
                // The placeholder row for new entries holds no data; the data rows start at sheet
                // row 2, under the headers.
                if (grid.Rows[i].IsNewRow)
                    continue;
                for (int j = 0; j <= grid.ColumnCount - 1; j++)
                {
                    xlWorkSheet.Cells[i + 2, j + 1] = grid[j, i].Value;
                }
            }
            // With alerts off Excel does not stop to ask, so an existing file of the chosen name
            // is replaced.
            xlexcel.DisplayAlerts = false;
            xlWorkBook.SaveAs(fileName, Excel.XlFileFormat.xlWorkbookNormal, misValue, misValue, misValue, misValue, Excel.XlSaveAsAccessMode.xlExclusive, misValue, misValue, misValue, misValue, misValue);
            // Close and then Quit end the Excel instance started for this export.
            xlWorkBook.Close(true, misValue, misValue);
            xlexcel.Quit();
        }

        /// <summary>
        /// Writes the table to an Excel workbook: column names in row 1, values below.
        /// </summary>
        private void ExportInvoiceToExcel(System.Data.DataTable dt, string fileName)
        {
            // Same sheet layout as ExportGridToExcel, but read straight from the table, so no grid
            // or binding context is needed.
            object misValue = System.Reflection.Missing.Value;
            Excel.Application xlexcel = new Excel.ApplicationClass();
            Excel.Workbook xlWorkBook = xlexcel.Workbooks.Add(misValue);
            Excel.Worksheet xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);

            for (int c = 0; c < dt.Columns.Count; c++)
            {
                xlWorkSheet.Cells[1, c + 1] = dt.Columns[c].ColumnName;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Values are written as they are stored; the header row uses the column names,
                    // not display texts.
                    xlWorkSheet.Cells[i + 2, j + 1] = dt.Rows[i][j];
                }
            }
            xlexcel.DisplayAlerts = false;
            xlWorkBook.SaveAs(fileName, Excel.XlFileFormat.xlWorkbookNormal, misValue, misValue, misValue, misValue, Excel.XlSaveAsAccessMode.xlExclusive, misValue, misValue, misValue, misValue, misValue);
            xlWorkBook.Close(true, misValue, misValue);
            xlexcel.Quit();
        }

        /// <summary>
        /// Reads one sheet of an .xls (Jet) or .xlsx (ACE) workbook, first row as headers. With no
        /// sheet name the first sheet of the workbook is read.
        /// </summary>
        private System.Data.DataTable GetDataTableExcel(string path, string sheet, string extension)
        {
            string connString;
            // The extension test ignores case; anything other than ".xls", such as ".xlsx" or
            // ".XLSM", goes to the ACE provider.
            if (extension.ToLower() == ".xls")
                connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"";
            else
                connString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + path + ";Extended Properties=\"Excel 12.0 Xml;HDR=Yes;IMEX=1\"";

            System.Data.DataTable dt = new System.Data.DataTable();
            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                conn.Open();
                if (string.IsNullOrEmpty(sheet))
                {
                    // The first row of the provider's table list names the sheet to read; a
                    // workbook for which the provider lists no tables fails at Rows[0].
                    System.Data.DataTable sheets = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                    sheet = Convert.ToString(sheets.Rows[0]["TABLE_NAME"]);
                }
                // The sheet name is wrapped in brackets so names with spaces or a trailing "$" can
                // be used as a table name.
                using (OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM [" + sheet + "]", conn))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Sends a payment receipt from FromAddress through the SMTP server of the settings
        /// SmtpServer and SmtpPort. replyTo may be empty. A failed send is logged and does not stop
        /// the upload that called it.
        /// </summary>
        private void SendEmailTemplate(string body, string subject, bool isHtml, string toAddress, string replyTo)
        {
            try
            {
                // The using blocks dispose both the message and the SMTP client after the send.
                using (MailMessage mail = new MailMessage(FromAddress, toAddress))
                {
                    mail.Subject = subject;
                    mail.Body = body;
                    mail.IsBodyHtml = isHtml;
                    // A reply-to address is added only when one was given.
                    if (!string.IsNullOrEmpty(replyTo))
                        mail.ReplyToList.Add(replyTo);
                    using (SmtpClient smtp = new SmtpClient(PayStation.Properties.Settings.Default.SmtpServer, PayStation.Properties.Settings.Default.SmtpPort))
                    {
                        smtp.Send(mail);
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is only logged; the user sees no message and the caller carries on.
                SysLog.LogWriter("frmReview - SendEmailTemplate() - " + ex.Message);
            }
        }

        /* Checked bidder numbers of the bidder/table report; null when none is checked */
        private string[] GetCheckedItemsAsArray()
        {
            // Returns null, not an empty array, when nothing is checked, so callers must test for
            // null.
            if (cmbBidders.CheckedItems.Count == 0)
                return null;
            string[] items = new string[cmbBidders.CheckedItems.Count];
            for (int i = 0; i < cmbBidders.CheckedItems.Count; i++)
            {
                // Each checked entry's text is taken as shown, including "ALL" when it is checked.
                items[i] = Convert.ToString(cmbBidders.CheckedItems[i]);
            }
            return items;
        }

        /* The rest of the nested export class of frmReview.GridExport.cs */
        private sealed partial class GridExport
        {
            /// <summary>
            /// Save dialog used by the nested grid export.
            /// </summary>
            internal SaveFileDialog DialogSave = new SaveFileDialog();
            /// <summary>
            /// Holder created with the export; its review field is how the export reaches this
            /// form.
            /// </summary>
            internal GridExportOwner owner = new GridExportOwner();
        }

        private sealed class GridExportOwner
        {
            /// <summary>
            /// Set to the form whose grid is exported; it stays null until assigned.
            /// </summary>
            internal frmReview review;
        }
    }
}
