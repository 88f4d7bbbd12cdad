/*
 * Keeps the review grid and the stored swipe records in step. Each committed cell edit is checked
 * and written onto the swipe record whose SwipeId matches the selected row's col_sid value. The
 * whole PayStationMainDbCls.dbobj object is then encrypted to PayStationCls.psdbPath, and
 * ShadowDatabackup runs after it. EditingControlShowing attaches a key filter to the cell editor
 * for some columns, and the two KeyPress handlers limit what can be typed there. frmReview_Load
 * fills the grid through getSwipeDetails and BindReviewGrid and wires the editing, formatting and
 * value-changed handlers, but only while GridValidation is "false".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MileVio.Global_Class;
using PayStation.Global_Class;
using System.Text.RegularExpressions;

namespace MileVio
{
    public partial class frmReview : Form
    {

        /// <summary>
        /// Stores a cell edit on the matching swipe record before the grid accepts it. The column
        /// decides which field is written: bidder number, amount, cvd, email, phone, notes, bidder
        /// name or table number. Edits in any other column are accepted without being stored.
        /// Setting e.Cancel keeps the editor open on the rejected text. Each branch that saves
        /// serializes the whole database and then calls ShadowDatabackup. Every branch except the
        /// bidder one also calls OnSwipeUpdate between those two steps.
        /// </summary>
        private void GrdReview_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // CellValidating also fires when focus leaves a cell that was not edited. This
                // check keeps plain navigation from rewriting the store. (Mono never sets
                // IsCurrentCellDirty; its editing control records the change itself.)
                if (GrdReview.IsCurrentCellDirty || (GrdReview.EditingControl is IDataGridViewEditingControl editor && editor.EditingControlValueChanged))
                {
                    // The record is found through the first selected row, not through e.RowIndex.
                    // GrdReview_EditingControlShowing selects the row being edited so the two
                    // agree. If no row is selected, the edit is accepted but nothing is stored.
                    if (GrdReview.SelectedRows.Count > 0)
                    {
                        if (e.ColumnIndex == GrdReview.Columns["col_bid"].Index)
                        {
                            // A blank or whitespace-only bidder number is rejected with a dialog.
                            // The cancel keeps the user in the cell until a value is entered.
                            if (e.FormattedValue.ToString().Trim() == "")
                            {
                                MessageBox.Show("Please enter bidder number", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                e.Cancel = true;
                            }
                            else
                            {
                                string sid = GrdReview.SelectedRows[0].Cells["col_sid"].Value.ToString();
                                var SwipeList = PayStationMainDbCls.dbobj.swipeobj;

                                // Every swipe that shares this SwipeId gets the new number, and
                                // the file is written once for each match. Text that is not a
                                // whole number makes Convert.ToInt64 throw a FormatException. The
                                // outer catch logs that exception without a dialog and leaves
                                // e.Cancel false, so the cell keeps the typed text while the
                                // record keeps its old number.
                                List<PayStationSwipeCls> list = SwipeList.Where(M => M.SwipeId == sid).ToList();
                                if (list.Count > 0)
                                {
                                    foreach (var row in list)
                                    {
                                        row.BidderNumber = Convert.ToInt64(e.FormattedValue.ToString());
                                        PayStationMainDbCls.dbobj.swipeobj = SwipeList;

                                        PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                                        PayStationCls.ShadowDatabackup();
                                    }
                                }
                            }

                        }
                        else if (e.ColumnIndex == GrdReview.Columns["col_amts"].Index)
                        {
                            string sid = GrdReview.SelectedRows[0].Cells["col_sid"].Value.ToString();
                            var RegList = PayStationMainDbCls.dbobj.regobj;
                            var SettingsList = PayStationMainDbCls.dbobj.setobj;
                            var SwipeList = PayStationMainDbCls.dbobj.swipeobj;
                            // The lookup uses only the first match, list[0]. When no swipe has
                            // this id, nothing is changed or saved.
                            List<PayStationSwipeCls> list = SwipeList.Where(M => M.SwipeId.ToString() == sid).ToList();

                            if (list.Count > 0)
                            {
                                // A blank entry or exactly "0.00" stores the word ExpressPay in
                                // both the cell and the record. Other forms of zero, such as "0",
                                // go through the numeric path instead.
                                if (e.FormattedValue.ToString().Trim() == "" || e.FormattedValue.ToString().Trim() == "0.00")
                                {
                                    GrdReview[e.ColumnIndex, e.RowIndex].Value = "ExpressPay";
                                    list[0].Amount = "ExpressPay";
                                }
                                else
                                {
                                    try
                                    {
                                        if (Convert.ToString(e.FormattedValue) != "" || Convert.ToDouble(e.FormattedValue) != 0)
                                        {
                                            // Numeric input is rewritten with the N2 format, which
                                            // gives two decimals and culture group separators. For
                                            // example, 1234.5 becomes "1,234.50" under a culture
                                            // that uses commas. The cell and the record receive
                                            // the same formatted string.
                                            this.GrdReview[e.ColumnIndex, e.RowIndex].Value = Convert.ToDouble(e.FormattedValue).ToString("N2").Trim();
                                            list[0].Amount = Convert.ToDouble(e.FormattedValue).ToString("N2").Trim();
                                        }

                                    }
                                    catch
                                    {
                                        MessageBox.Show("Please enter valid Amount");
                                        // The edit is cancelled and the record keeps its amount.
                                        // The save below still runs, because it sits outside
                                        // this try.
                                        e.Cancel = true;
                                    }
                                }

                                // These assignments put back the same list references that were
                                // read at the top of the branch. The record itself was already
                                // changed through list[0].
                                PayStationMainDbCls.dbobj.setobj = SettingsList;
                                PayStationMainDbCls.dbobj.regobj = RegList;
                                PayStationMainDbCls.dbobj.swipeobj = SwipeList;
                              
                                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                                OnSwipeUpdate();
                                PayStationCls.ShadowDatabackup();
                            }
                        }
                        else if (e.ColumnIndex == GrdReview.Columns["cvd"].Index)
                        {
                            string sid = GrdReview.SelectedRows[0].Cells["col_sid"].Value.ToString();
                            var RegList = PayStationMainDbCls.dbobj.regobj;
                            var SettingsList = PayStationMainDbCls.dbobj.setobj;
                            var SwipeList = PayStationMainDbCls.dbobj.swipeobj;
                            List<PayStationSwipeCls> list = SwipeList.Where(M => M.SwipeId.ToString() == sid).ToList();

                            if (list.Count > 0)
                            {
                                // The cvd value is stored exactly as it was typed, with no format
                                // check in this branch.
                                list[0].cvd = Convert.ToString(e.FormattedValue);

                                PayStationMainDbCls.dbobj.setobj = SettingsList;
                                PayStationMainDbCls.dbobj.regobj = RegList;
                                PayStationMainDbCls.dbobj.swipeobj = SwipeList;

                                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                                OnSwipeUpdate();
                                PayStationCls.ShadowDatabackup();
                            }
                        }
                        else if (e.ColumnIndex == GrdReview.Columns["col_Email"].Index)
                        {

                            string sid = GrdReview.SelectedRows[0].Cells["col_sid"].Value.ToString();
                            var RegList = PayStationMainDbCls.dbobj.regobj;
                            var SettingsList = PayStationMainDbCls.dbobj.setobj;
                            var SwipeList = PayStationMainDbCls.dbobj.swipeobj;
                            List<PayStationSwipeCls> list = SwipeList.Where(M => M.SwipeId.ToString() == sid).ToList();

                            if (list.Count > 0)
                            {
                                // An address that isValidEmail rejects is neither stored nor
                                // saved, and the cancel keeps the editor open.
                                if (!isValidEmail(e.FormattedValue.ToString()))
                                {
                                    MessageBox.Show("Please enter valid Email address");
                                    e.Cancel = true;
                                }
                                else
                                {
                                    list[0].Email = Convert.ToString(e.FormattedValue);

                                    PayStationMainDbCls.dbobj.setobj = SettingsList;
                                    PayStationMainDbCls.dbobj.regobj = RegList;
                                    PayStationMainDbCls.dbobj.swipeobj = SwipeList;
                                    
                                    PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                                    OnSwipeUpdate();
                                    PayStationCls.ShadowDatabackup();
                                }

                            }
                        }
                        else if (e.ColumnIndex == GrdReview.Columns["Phone"].Index)
                        {

                            string sid = GrdReview.SelectedRows[0].Cells["col_sid"].Value.ToString();
                            var RegList = PayStationMainDbCls.dbobj.regobj;
                            var SettingsList = PayStationMainDbCls.dbobj.setobj;
                            var SwipeList = PayStationMainDbCls.dbobj.swipeobj;
                            List<PayStationSwipeCls> list = SwipeList.Where(M => M.SwipeId.ToString() == sid).ToList();
                            if (list.Count > 0)
                            {
                                // The phone number is stored as typed text; no format check
                                // happens here.
                                list[0].Phone = Convert.ToString(e.FormattedValue);

                                PayStationMainDbCls.dbobj.setobj = SettingsList;
                                PayStationMainDbCls.dbobj.regobj = RegList;
                                PayStationMainDbCls.dbobj.swipeobj = SwipeList;

                                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                                OnSwipeUpdate();
                                PayStationCls.ShadowDatabackup();
                            }
                        }
                        else if (e.ColumnIndex == GrdReview.Columns["notes"].Index)
                        {
                            string sid = GrdReview.SelectedRows[0].Cells["col_sid"].Value.ToString();
                            var RegList = PayStationMainDbCls.dbobj.regobj;
                            var SettingsList = PayStationMainDbCls.dbobj.setobj;
                            var SwipeList = PayStationMainDbCls.dbobj.swipeobj;
                            List<PayStationSwipeCls> list = SwipeList.Where(M => M.SwipeId.ToString() == sid).ToList();
                            if (list.Count > 0)
                            {
                                // Notes, bidder name and table number below follow the same
                                // pattern: store the text as typed, save, raise OnSwipeUpdate,
                                // then back up.
                                list[0].Notes = Convert.ToString(e.FormattedValue);

                                PayStationMainDbCls.dbobj.setobj = SettingsList;
                                PayStationMainDbCls.dbobj.regobj = RegList;
                                PayStationMainDbCls.dbobj.swipeobj = SwipeList;
                                
                                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                                OnSwipeUpdate();
                                PayStationCls.ShadowDatabackup();
                            }
                        }
                        else if (e.ColumnIndex == GrdReview.Columns["BidderName"].Index)
                        {
                            string sid = GrdReview.SelectedRows[0].Cells["col_sid"].Value.ToString();
                            var RegList = PayStationMainDbCls.dbobj.regobj;
                            var SettingsList = PayStationMainDbCls.dbobj.setobj;
                            var SwipeList = PayStationMainDbCls.dbobj.swipeobj;
                            List<PayStationSwipeCls> list = SwipeList.Where(M => M.SwipeId.ToString() == sid).ToList();
                            if (list.Count > 0)
                            {
                                list[0].BidderName = Convert.ToString(e.FormattedValue);

                                PayStationMainDbCls.dbobj.setobj = SettingsList;
                                PayStationMainDbCls.dbobj.regobj = RegList;
                                PayStationMainDbCls.dbobj.swipeobj = SwipeList;

                                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                                OnSwipeUpdate();
                                PayStationCls.ShadowDatabackup();
                            }
                        }
                        else if (e.ColumnIndex == GrdReview.Columns["TableNumber"].Index)
                        {
                            string sid = GrdReview.SelectedRows[0].Cells["col_sid"].Value.ToString();
                            var RegList = PayStationMainDbCls.dbobj.regobj;
                            var SettingsList = PayStationMainDbCls.dbobj.setobj;
                            var SwipeList = PayStationMainDbCls.dbobj.swipeobj;
                            List<PayStationSwipeCls> list = SwipeList.Where(M => M.SwipeId.ToString() == sid).ToList();
                            if (list.Count > 0)
                            {
                                list[0].TableNumber = Convert.ToString(e.FormattedValue);

                                PayStationMainDbCls.dbobj.setobj = SettingsList;
                                PayStationMainDbCls.dbobj.regobj = RegList;
                                PayStationMainDbCls.dbobj.swipeobj = SwipeList;

                                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                                OnSwipeUpdate();
                                PayStationCls.ShadowDatabackup();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)

            {
                var SwipeList = PayStationMainDbCls.dbobj.swipeobj;
                // Index-out-of-range failures are only logged, with no dialog. They are matched by
                // the exact message text, so a runtime that words the message differently falls
                // into the else branch and shows a dialog.
                if (ex.Message == "Index was out of range. Must be non-negative and less than the size of the collection.\r\nParameter name: index")
                {
                    SysLog.LogWriter("frmReview - GrdReview_CellValidating() - " + ex.Message);
                }
                else
                {
                    // Format errors, such as a non-numeric bidder number, are logged without a
                    // dialog; any other error is shown and logged. e.Cancel is not set in this
                    // catch, so the grid accepts the cell value either way.
                    if(ex.Message!= "Input string was not in a correct format.")
                       MessageBox.Show(ex.Message);
                    SysLog.LogWriter("frmReview - GrdReview_CellValidating() - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs each time the grid shows an editor for a cell. DataGridView can reuse one editing
        /// control across cells, so both key handlers are detached first. Because of that, a filter
        /// from an earlier column does not carry over, and a handler is not attached twice. The
        /// column at index 2 gets the amount filter and the column at index 0 gets the character
        /// filter. The columns at 5, 6 and 10, like all the others, get no filter.
        /// </summary>
        private void GrdReview_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                e.Control.KeyPress -= new KeyPressEventHandler(Control_KeyPress);
                e.Control.KeyPress -= new KeyPressEventHandler(ControlAmount_KeyPress);
                if (GrdReview.CurrentCell.ColumnIndex == 2)//Desired Column
                {
                    e.Control.KeyPress += new KeyPressEventHandler(ControlAmount_KeyPress);
                }
                else if (GrdReview.CurrentCell.ColumnIndex == 0)//Desired Column
                {
                    e.Control.KeyPress += new KeyPressEventHandler(Control_KeyPress);
                }
                else if (GrdReview.CurrentCell.ColumnIndex == 5)//Desired Column
                {
                }
                else if (GrdReview.CurrentCell.ColumnIndex == 6)//Desired Column
                {
                }
                else if (GrdReview.CurrentCell.ColumnIndex == 10)//Desired Column
                {
                }
                else
                {
                    e.Control.KeyPress -= new KeyPressEventHandler(Control_KeyPress);
                }
                // Selecting the row under edit makes SelectedRows[0] in GrdReview_CellValidating
                // point at this row. Without it, the edit could be saved onto whichever row was
                // selected before.
                GrdReview.ClearSelection();
                int _CurrRow = GrdReview.CurrentCell.RowIndex;
                GrdReview.Rows[_CurrRow].Selected = true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - GrdReview_EditingControlShowing() - " + ex.Message);

            }
        }

        /// <summary>
        /// Key filter for the editor of the column at index 0. Digits, colon and backspace pass;
        /// inside a regex character class, \b means backspace. The four control characters held in
        /// ch, ch_paste, ch_cut and ch_delete also pass without being tested.
        /// </summary>
        private void Control_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                char ch = Convert.ToChar(3);
                char ch_paste = Convert.ToChar(22);
                char ch_cut = Convert.ToChar(24);
                char ch_delete = Convert.ToChar(26);

                if ((e.KeyChar != ch) && (e.KeyChar != ch_paste) && (e.KeyChar != ch_cut) && (e.KeyChar != ch_delete))
                {
                    if (!System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), "[0-9:\\b]"))
                    {
                        // Replacing KeyChar with char 0 makes the text box insert nothing, so a
                        // typed letter such as 'a' simply does not appear.
                        e.KeyChar = (char)0;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - Control_KeyPress() - " + ex.Message);
            }
        }

        private void ControlAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The cast assumes the editor of this column is a TextBox. Any other control type
                // throws InvalidCastException, which the catch shows and logs.
                var ab = (TextBox)sender;
                if (e.KeyChar == (char)13)
                {
                    double value;

                    if (!double.TryParse(ab.Text, out value))
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Enter valid Amount");
                SysLog.LogWriter("frmReview - Control_KeyPress() - " + ex.Message);
            }
        }

        private void frmReview_Load(object sender, EventArgs e)
        {
            try
            {
                // Clears PayStationCls.ispaymentdone every time the form loads, before the
                // GridValidation check, so it is reset even when the grid is not rebuilt.
                PayStationCls.ispaymentdone = false;

                // GridValidation is a string flag, and the block runs only when it is exactly
                // "false". Both paths set it to "true" while binding. Only the path without
                // duplicates sets it back to "false", so after a load that found duplicates, later
                // loads skip this block.
                if (GridValidation == "false")
                {
                    var SwipeList = PayStationMainDbCls.dbobj.swipeobj;

                    // Collects every bidder number, including repeats, so that duplicates can be
                    // counted.
                    IEnumerable<long> list1 = SwipeList.AsEnumerable().Select(row => row.BidderNumber);
                    long[] list = list1.ToArray();

                    // Groups equal bidder numbers and keeps those that appear more than once. For
                    // example, numbers 5, 7, 5 make groups {5,5} and {7}, so list2 yields only 5
                    // and its Count() is 1.
                    var list2 =
                        from i in list
                        group i by i into g
                        where g.Count() > 1
                        select g.Key;
                    if (list2.Count() > 0)
                    {
                        GridValidation = "true";
                        getSwipeDetails();
                        BindReviewGrid();
                        // The grid event handlers are attached only after BindReviewGrid has
                        // filled the grid. Formatting and value-changed events raised by that
                        // first fill therefore do not reach them.
                        GrdReview.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(GrdReview_EditingControlShowing);
                        GrdReview.CellFormatting += new DataGridViewCellFormattingEventHandler(GrdReview_CellFormatting);
                        GrdReview.CellValueChanged += new DataGridViewCellEventHandler(GrdReview_CellValueChanged);
                    }
                    else
                    {
                        GridValidation = "true";
                        getSwipeDetails();
                        // isProcessExcelbid is tested here, and both of its branches currently
                        // bind the grid in the same way.
                        if (PayStationCls.isProcessExcelbid)
                        {
                            
                            BindReviewGrid();
                        }
                        else
                        {
                            
                            BindReviewGrid();

                        }
                        
                        GrdReview.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(GrdReview_EditingControlShowing);
                        GrdReview.CellFormatting += new DataGridViewCellFormattingEventHandler(GrdReview_CellFormatting);
                        GrdReview.CellValueChanged += new DataGridViewCellEventHandler(GrdReview_CellValueChanged);
                        GridValidation = "false";
                    }
                }
            }
            catch (Exception ex)
            {
                // An ArgumentNullException from a LINQ call on a null list, such as a null
                // swipeobj reaching Select, carries this exact message and is ignored silently.
                // Any other error is shown and logged.
                if (ex.Message != "Value cannot be null.\r\nParameter name: source")
                {
                    MessageBox.Show(ex.Message);
                    SysLog.LogWriter("frmReview - frmReview_Load() - " + ex.Message);
                }
            }
        }
    }
}
