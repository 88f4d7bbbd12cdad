/*
 * Lists every swipe record whose bidder number is shared with at least one other record, so the
 * operator can give each a new bidder number or delete it. The load handler groups the in-memory
 * swipe list on PayStationMainDbCls.dbobj by BidderNumber and binds the duplicates through a
 * DataTable built by ConvertToDataTable. Grid rows lead back to their records through the hidden
 * col_sid column, which holds SwipeId. Clicking the Edit column unlocks the bidder cell, and
 * CellEndEdit writes the new number to the matching record. The Delete column removes the record
 * and marks its row. Both changes write the whole database to disk at once, and Save only reruns
 * the duplicate check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MileVio.Global_Class;
using System.Data;
using System.Globalization;

namespace PayStation
{
    public partial class frmResolveDuplicates : Form
    {
        private System.Windows.Forms.DataGridViewImageColumn Edit;
        private System.Windows.Forms.DataGridViewImageColumn Delete;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_bid;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_nam;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_amts;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_ccard;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_ccnum;
        private DataGridViewTextBoxColumn cvd;
        private DataGridViewTextBoxColumn col_Email;
        private DataGridViewTextBoxColumn col_expi;
        private DataGridViewTextBoxColumn col_sid;
        private DataGridViewTextBoxColumn col_sdt;
        private DataGridViewTextBoxColumn Notes;
        private DataGridViewTextBoxColumn Authorized;
        private DataGridViewTextBoxColumn Payment;
        /// <summary>
        /// Row of the current cell, set by EditUser and DeleteUser just before they use it.
        /// </summary>
        public Int32 rowIndex = 0;

        public frmResolveDuplicates()
        {
            InitializeComponent();

            // These three grid handlers are attached here in code; the other grid and form events
            // are wired in InitializeComponent.
            GrdReview.CellValidating += new DataGridViewCellValidatingEventHandler(GrdReview_CellValidating);
            GrdReview.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(GrdReview_EditingControlShowing);
            GrdReview.DataError += new DataGridViewDataErrorEventHandler(GrdReview_DataError);

        }

        /// <summary>
        /// Mono parses the edit into the Int64 column before GrdReview_CellValidating runs, so a
        /// blank bidder number fails here; it gets that check's message.
        /// </summary>
        void GrdReview_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Warns only for a blank bidder edit. Because a handler is attached, other conversion
            // errors get no message at all.
            if (e.ColumnIndex == GrdReview.Columns["col_bid"].Index && GrdReview.EditingControl != null && GrdReview.EditingControl.Text.Trim() == "")
                MessageBox.Show("Bidder number should not blank!", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        void GrdReview_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.Focus();

            // Index 2 is col_bid, the third column in the designer's AddRange. It is a collection
            // index, so users dragging columns into a new order does not change it.
            if (GrdReview.CurrentCell.ColumnIndex == 2)//Desired Column
            {
                e.Control.KeyPress += new KeyPressEventHandler(Control_KeyPress);
            }
        }

        void Control_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                char ch = Convert.ToChar(3);//Ctrl+C sequence
                char ch1 = Convert.ToChar(22);//Ctrl+V sequence
                char ch2 = Convert.ToChar(24);//Ctrl+X sequence
                char ch3 = Convert.ToChar(26);//Ctrl+Z sequence
                if (e.KeyChar != ch && e.KeyChar != ch1 && e.KeyChar != ch2 && e.KeyChar != ch3)//To prevent ctrl+c,ctrl+v, ctrl+x, ctrl+z
                {
                    // Lets through digits, the colon and backspace; for example '7' is kept and
                    // 'a' becomes the null char, so the key inserts nothing. Ctrl+C, V, X and Z
                    // skip this check so clipboard and undo keys still work.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), "[0-9:\b]"))
                    {
                        e.KeyChar = (char)0;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Global_Class.SysLog.LogWriter("frmReview - Control_KeyPress() - " + ex.Message);
            }
        }

        /// <summary>
        /// Also called directly by btnSave_Click with null arguments to rebuild the grid from the
        /// current list.
        /// </summary>
        private void frmResolveDuplicates_Load(object sender, EventArgs e)
        {
            // An absent list becomes an empty one, so the grouping below yields no duplicates
            // instead of throwing.
            if (PayStationMainDbCls.dbobj.swipeobj == null)
                PayStationMainDbCls.dbobj.swipeobj = new List<PayStationSwipeCls>();

            // Keys of groups with more than one member; for bidder numbers 5, 5, 7 this gives [5].
            var ListDuplicates = (from t in PayStationMainDbCls.dbobj.swipeobj
                                  group t by t.BidderNumber into g
                                  where g.Count() > 1
                                  select g.Key).ToList();


            List<PayStationSwipeCls> lstLstDuplicates = new List<PayStationSwipeCls>();

            // Collects all records of each duplicated number, so rows appear grouped by bidder
            // number in key order, and in list order within a group.
            for (int iDupCount = 0; iDupCount < ListDuplicates.Count; iDupCount++)
            {
                lstLstDuplicates.AddRange(PayStationMainDbCls.dbobj.swipeobj.Where(t => t.BidderNumber == ListDuplicates[iDupCount]).ToList());
            }

            // Off the UI thread the binding is queued with BeginInvoke and happens later. From the
            // UI thread, as in btnSave_Click, it is done before this method returns.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    if (lstLstDuplicates.Count > 0)
                    {
                        // Clearing the source first makes the grid drop the old binding before the
                        // new table is attached.
                        GrdReview.DataSource = null;
                        GrdReview.DataSource = ConvertToDataTable(lstLstDuplicates);
                    }
                    else
                    {
                        GrdReview.DataSource = null;
                    }
                }));
            }
            else
            {
                if (lstLstDuplicates.Count > 0)
                {
                    GrdReview.DataSource = null;
                    GrdReview.DataSource = ConvertToDataTable(lstLstDuplicates);
                }
                else
                    GrdReview.DataSource = null;
            }
        }

        #region ConvertToDataTable
        /// <summary>
        /// Builds one row per record. The column names match the DataPropertyName values of the
        /// grid columns. CardExpiryFulldate, Phone and TableNumber have no grid column, and
        /// AutoGenerateColumns is false, so they are not shown.
        /// </summary>
        public DataTable ConvertToDataTable(List<PayStationSwipeCls> data)
        {
            DataTable table = new DataTable();
            DataColumn col = table.Columns.Add("SwipeId", typeof(string));
            table.Columns.Add("CardHolderName", typeof(string));
            table.Columns.Add("CardNumber", typeof(string));
            table.Columns.Add("CardType", typeof(string));
            table.Columns.Add("CardExpiry", typeof(string));
            table.Columns.Add("CardExpiryFulldate", typeof(DateTime));
            // Typed Int64, so a bidder edit must parse as a number before it reaches the row.
            table.Columns.Add("BidderNumber", typeof(Int64));
            table.Columns.Add("Amount", typeof(double));
            table.Columns.Add("Notes", typeof(string));
            table.Columns.Add("swipedate", typeof(string));
            table.Columns.Add("Email", typeof(string));
            table.Columns.Add("Authorized", typeof(string));
            table.Columns.Add("Phone", typeof(string));
            table.Columns.Add("TableNumber", typeof(string));


            foreach (PayStationSwipeCls item in data)
            {
                DataRow row = table.NewRow();
                row["SwipeId"] = item.SwipeId.ToString();
                row["CardHolderName"] = item.CardHolderName;
                // Keeps only the last four characters behind twelve X's, so "4111111111111111"
                // becomes "XXXXXXXXXXXX1111". A card number shorter than four characters makes
                // Substring throw.
                row["CardNumber"] = "XXXXXXXXXXXX" + Convert.ToString(item.CardNumber).Substring(Convert.ToString(item.CardNumber).Length - 4);
                row["CardType"] = item.CardType;
                row["CardExpiry"] = item.CardExpiry.ToString();
                // Builds a full date on the first day of the expiry month. Parsing reads the
                // text as day/month/year whatever the current culture.
                row["CardExpiryFulldate"] = DateTime.ParseExact("01/" + item.CardExpiry, new[] { "d/M/yy", "d/M/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None).ToShortDateString();
                row["BidderNumber"] = item.BidderNumber.ToString();
                if (item.Amount != null)
                {
                    if (item.Amount == "ExpressPay" || item.Amount == "")
                        row["Amount"] = 0.00;
                    else
                        row["Amount"] = Convert.ToDouble(item.Amount);
                }
                else
                {
                    row["Amount"] = 0.00;
                }
                row["Notes"] = item.Notes;
                row["swipedate"] = item.swipedate;
                row["Email"] = item.Email;
                row["Authorized"] = item.Authorized;
                row["Phone"] = item.Phone;

                // A null table number is stored as an empty string.
                if (item.TableNumber != null)
                    row["TableNumber"] = item.TableNumber;
                else
                    row["TableNumber"] = "";

                table.Rows.Add(row);
            }

            return table;

        }
        #endregion

        /// <summary>
        /// Closes without a final check. Edits and deletions made so far have already been written
        /// to disk.
        /// </summary>
        private void btnIgnore_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Writes nothing itself. It re-runs the grouping on the current list; if the two records
        /// with bidder 5 now hold 5 and 8, no group has more than one member, the grid is empty and
        /// the form closes.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            frmResolveDuplicates_Load(null, null);

            if (GrdReview.Rows.Count > 0)
            {
                System.Windows.Forms.MessageBox.Show("Still duplicates are found. Please try again", "PayStation", System.Windows.Forms.MessageBoxButtons.OK);
            }
            else
            {

                System.Windows.Forms.MessageBox.Show("All duplicates have been resolved successfully.", "PayStation", System.Windows.Forms.MessageBoxButtons.OK);
                Close();
            }
        }

        #region Navigate ,AddNew save , Delete and refresh buttons

        /// <summary>
        /// Applies the same three grid settings the designer already sets.
        /// </summary>
        private void frmResolveDuplicates_Shown(object sender, EventArgs e)
        {
            GrdReview.AutoGenerateColumns = false;
            GrdReview.MultiSelect = true;
            GrdReview.AllowUserToResizeColumns = true;

        }

        /// <summary>
        /// Columns 0 and 1 are the Edit and Delete image columns. A RowIndex of -1 is the header
        /// row, which is ignored.
        /// </summary>
        private void GrdReview_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Check to make sure the row is not the header row and is the first column.
            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                EditUser();
            }

            // Check to make sure the row is not the header row and is the second column.
            if (e.ColumnIndex == 1 && e.RowIndex != -1)
            {
                DeleteUser();
            }

        }

        /// <summary>
        /// Works on the row of the clicked cell. Any exception is swallowed without a message.
        /// </summary>
        private void EditUser()
        {
            try
            {
                if (GrdReview.CurrentRow.Index == -1) //when there is now rows
                {
                    return;
                }

                rowIndex = GrdReview.CurrentCell.RowIndex;

                if (GrdReview.Rows.Count > rowIndex)
                {

                    // MediumVioletRed is the row colour DeleteUser and GrdReview_CellFormatting
                    // give a deleted record, so that colour marks the row as no longer editable.
                    if (GrdReview.Rows[rowIndex].DefaultCellStyle.BackColor != Color.MediumVioletRed)
                    {
                        GrdReview.Focus();
                        // col_bid is read-only in the designer. It is unlocked for this one edit
                        // (the column, as a cell of a read-only column cannot be edited under Mono)
                        // and relocked in GrdReview_CellEndEdit.
                        GrdReview.Columns["col_bid"].ReadOnly = false;
                        // Highlights the cell being edited. GrdReview_CellEndEdit does not reset
                        // these styles, so the cell stays highlighted until the grid is rebound.
                        GrdReview.Rows[rowIndex].Cells["col_bid"].Style.BackColor = Color.DarkGreen;
                        GrdReview.Rows[rowIndex].Cells["col_bid"].Style.ForeColor = Color.Yellow;
                        GrdReview.Rows[rowIndex].Cells["col_bid"].Style.SelectionBackColor = Color.DarkGreen;
                        GrdReview.Rows[rowIndex].Cells["col_bid"].Style.SelectionForeColor = Color.Yellow;

                        GrdReview.ClearSelection();
                        GrdReview.CurrentCell = GrdReview.Rows[rowIndex].Cells["col_bid"];
                        GrdReview.Rows[rowIndex].Cells["col_bid"].Selected = true;
                        // BeginEdit(true) opens the editor with its text selected. EditOnEnter
                        // stays in force for the rest of the form's life.
                        GrdReview.BeginEdit(true);
                        GrdReview.EditMode = DataGridViewEditMode.EditOnEnter;
                    }

                    else
                        MessageBox.Show("This record has already been deleted. You are not able to edit.",
                                        "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes the record behind the current row after a Yes/No confirmation. Answering No
        /// returns before anything is saved.
        /// </summary>
        private void DeleteUser()
        {
            try
            {
                if (GrdReview.CurrentRow != null)//when there is no rows
                {
                    if (GrdReview.CurrentRow.Index == -1) //when there is now rows
                    {
                        return;
                    }

                    //Confirm delete
                    rowIndex = GrdReview.CurrentCell.RowIndex;

                    if (GrdReview.Rows.Count > rowIndex)
                    {
                        DialogResult ret = MessageBox.Show("Are you sure you want to delete? Deleted record CANNOT be recovered, unless you have a backup file. Click No to cancel, Yes to proceed and delete.", "PayStation",
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (ret == DialogResult.Yes)
                        {
                            List<PayStationSwipeCls> lstSwipeDB = PayStationMainDbCls.dbobj.swipeobj;

                            // Matches the record by the hidden SwipeId. If none matches, for
                            // example a second delete of the same row, Find returns null and
                            // nothing is removed, but the save below still runs.
                            lstSwipeDB.Remove(PayStationMainDbCls.dbobj.swipeobj.Find(item => item.SwipeId.ToString() == GrdReview.Rows[rowIndex].Cells["col_sid"].Value.ToString()));

                            PayStationMainDbCls.dbobj.swipeobj = lstSwipeDB;

                            GrdReview.ClearSelection();

                            // The row stays in the bound table and is only recoloured and made
                            // read-only. It disappears when the grid is next rebuilt, since the
                            // record is no longer in the list.
                            GrdReview.Rows[rowIndex].Cells["col_bid"].Style.BackColor = Color.MediumVioletRed;
                            GrdReview.Rows[rowIndex].Cells["col_bid"].Style.ForeColor = Color.PaleGoldenrod;
                            GrdReview.Rows[rowIndex].DefaultCellStyle.BackColor = Color.MediumVioletRed;
                            GrdReview.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.PaleGoldenrod;


                            GrdReview.Rows[rowIndex].ReadOnly = true;
                        }
                        else
                            return;

                        //Saving local database
                        List<PayStationRegistrationCls> objRegistrationDB = PayStationMainDbCls.dbobj.regobj;
                        List<PayStationSetUpConfigCls> objsetupDB = PayStationMainDbCls.dbobj.setobj;


                        // Writes the whole dbobj, not just the swipe list, to psdbPath right after
                        // each deletion, then calls ShadowDatabackup.
                        PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                        PayStationCls.ShadowDatabackup();

                    }
                }
                else
                    MessageBox.Show("No record(s) found to delete!", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            catch
            {
            }
        }


        /// <summary>
        /// Relocks col_bid, then copies the edited bidder number to every record whose SwipeId
        /// matches the row's hidden col_sid. It does not check e.ColumnIndex; it always reads
        /// col_bid of the edited row.
        /// </summary>
        private void GrdReview_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                GrdReview.Columns["col_bid"].ReadOnly = true;

                String sid = GrdReview.Rows[e.RowIndex].Cells["col_sid"].Value.ToString();


                List<PayStationSwipeCls> lstSwipeDB = PayStationMainDbCls.dbobj.swipeobj;

                List<PayStationSwipeCls> lstLstDuplicates = (from M in lstSwipeDB
                                                             where M.SwipeId == sid
                                                             select M).ToList();

                if (lstLstDuplicates.Count > 0)
                {
                    foreach (PayStationSwipeCls item in lstLstDuplicates)
                    {
                        // Convert.ToInt32 parses the cell text, so "123" gives 123. A value past
                        // Int32 range throws OverflowException even though the grid column is
                        // Int64.
                        item.BidderNumber = Convert.ToInt32(GrdReview.Rows[e.RowIndex].Cells["col_bid"].Value.ToString());

                        PayStationMainDbCls.dbobj.swipeobj = lstSwipeDB;

                        // Saves inside the loop, once per matching record, even when the value did
                        // not change.
                        PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                        PayStationCls.ShadowDatabackup();
                    }
                }
            }

            catch (Exception ex)
            {
                List<PayStationSwipeCls> lstSwipeDB = PayStationMainDbCls.dbobj.swipeobj;

                // The exact message text of an index-out-of-range error is only logged. A format
                // error is logged without a message box, and any other error is shown and logged.
                if (ex.Message == "Index was out of range. Must be non-negative and less than the size of the collection.\r\nParameter name: index")
                {
                    Global_Class.SysLog.LogWriter("frmReview - GrdReview_CellValidating() - " + ex.Message);
                }
                else
                {
                    if (ex.Message != "Input string was not in a correct format.")
                        MessageBox.Show(ex.Message);

                    Global_Class.SysLog.LogWriter("frmReview - GrdReview_CellValidating() - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Acts only on a changed col_bid cell. A blank value is refused with a warning, and
        /// e.Cancel keeps the cell in edit mode so the user cannot leave it.
        /// </summary>
        private void GrdReview_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (GrdReview.IsCurrentCellDirty)
                {
                    if (e.ColumnIndex == GrdReview.Columns["col_bid"].Index)
                    {
                        if (e.FormattedValue.ToString().Trim() == "")
                        {
                            MessageBox.Show("Bidder number should not blank!", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            GrdReview.Rows[e.RowIndex].Cells["col_bid"].ReadOnly = false;
                            GrdReview.BeginEdit(true);
                            GrdReview.Rows[e.RowIndex].Cells["col_bid"].Style.BackColor = Color.DarkGreen;
                            GrdReview.Rows[e.RowIndex].Cells["col_bid"].Style.ForeColor = Color.Yellow;
                            e.Cancel = true;
                        }
                    }
                }
            }


            catch (Exception ex)
            {
                List<PayStationSwipeCls> lstSwipeDB = PayStationMainDbCls.dbobj.swipeobj;

                if (ex.Message == "Index was out of range. Must be non-negative and less than the size of the collection.\r\nParameter name: index")
                {
                    Global_Class.SysLog.LogWriter("frmReview - GrdReview_CellValidating() - " + ex.Message);
                }
                else
                {
                    if (ex.Message != "Input string was not in a correct format.")
                        MessageBox.Show(ex.Message);

                    Global_Class.SysLog.LogWriter("frmReview - GrdReview_CellValidating() - " + ex.Message);
                }

            }
        }

        /// <summary>
        /// On each call it scans every row and paints any row whose SwipeId is no longer in the
        /// swipe list. This keeps deleted rows coloured on every repaint, and EditUser relies on
        /// that colour.
        /// </summary>
        private void GrdReview_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {


            foreach (DataGridViewRow row in GrdReview.Rows)
            {
                string RowValue = row.Cells["col_sid"].Value.ToString();

                Int32 RowStatus = PayStationMainDbCls.dbobj.swipeobj.FindIndex(item => item.SwipeId == RowValue.ToString());

                if (RowStatus == -1)
                {
                    row.DefaultCellStyle.BackColor = Color.MediumVioletRed;
                    row.DefaultCellStyle.ForeColor = Color.PaleGoldenrod;
                }



            }

        }
        #endregion

        /// <summary>
        /// The designer never assigns components, so here only base.Dispose does work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
