/*
 * Supports the review form: sync-button tooltips, grid error handling, duplicate bidder-number
 * detection after edits, and starting an Excel bid sync. A click on pictureBox1 branches on
 * btnResolve's visibility. When it is visible, the user is offered the duplicate-resolution
 * dialog. Otherwise fileopenPayStationDb reads a chosen workbook into dtExcelbid, locks the owning
 * frmPayStation's navigation images, and starts the LoadProgress and Excelbidsync threads. The
 * string flags Gridcheck and GridValidation, holding "true" or "false", are shared with the rest
 * of the form.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PayStation;
using PayStation.Global_Class;
using MileVio.Global_Class;
using System.Threading;
using System.Data.Odbc;
using System.IO;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MileVio
{
    public partial class frmReview : Form
    {
        #region Old Code
        /// <summary>
        /// Frees a COM object with Marshal.ReleaseComObject; the finally block forces a garbage
        /// collection whether or not the release throws.
        /// </summary>
        private void releaseObject(object obj)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                // This assignment clears only the method's own parameter; the caller's variable
                // still holds its reference.
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Exception Occured while releasing object " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Builds a new ToolTip on each hover and binds the text to the button; the "\n" sequences
        /// break it into lines.
        /// </summary>
        private void btnExpSyn_MouseHover(object sender, EventArgs e)
        {
            ToolTip TT = new ToolTip();
            TT.SetToolTip(this.btnExpSyn, "Click this button to initiate syncing\n ExpressPay registered bidders with LantaLor");
        }

        private void btnIncSyn_MouseHover(object sender, EventArgs e)
        {
            ToolTip TT = new ToolTip();
            TT.SetToolTip(this.btnIncSyn, "Click this button to transfer invoice totals in LantaLor\n into PayStation. This may be repeated as needed. Values in \nLantaLor will overwrite values in PayStation.");
        }
        #endregion
        #region Duplicate BidNumber check
        private void GrdReview_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
           // Context is a flags value naming the stage that failed, such as parsing or commit,
           // written to debug output only.
           System.Diagnostics.Debug.WriteLine(e.Context.ToString());
            // Mono parses the edit into the Int64 column before GrdReview_CellValidating runs, so an
            // emptied bidder number fails here; it gets that check's message.
            if (e.ColumnIndex == GrdReview.Columns["col_bid"].Index && GrdReview.EditingControl != null && GrdReview.EditingControl.Text.Trim() == "")
                MessageBox.Show("Please enter bidder number", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Error);
            e.Cancel = true;
        }

        /// <summary>
        /// Runs the duplicate scan only when Gridcheck is "false"; any other value skips exactly
        /// one scan, because Gridcheck ends up "false" on every path.
        /// </summary>
        private void GrdReview_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Resetting here means the test on the next lines always passes, so only Gridcheck
            // decides whether the scan runs.
            GridValidation = "false"; 
            if (Gridcheck == "false")
            {
                if (GridValidation == "false")
                {
                    var db = PayStationMainDbCls.dbobj.swipeobj;
                    // Reads every BidderNumber from the swipe table held by PayStationMainDbCls,
                    // not from the grid cells themselves.
                    var bidnumbers = db.AsEnumerable()
                                        .Select(row => row.BidderNumber)
                                        .ToArray();
                    // Deferred query: the groups are built when Count() enumerates it. For numbers
                    // 101, 102, 101, group 101 has two members, so it yields 101.
                    var dupBidnumbers = from i in bidnumbers
                                        group i by i into g
                                        where g.Count() > 1
                                        select g.Key;
                    if (dupBidnumbers.Count() > 0)
                    {
                        // Marks the grid invalid and clears the shared process-running flag so
                        // other code sees that no process is active.
                        GridValidation = "true";
                        PayStationCls.isProcessRunning = false;
                        // Invoke runs each visibility change on the thread that owns the control.
                        // The grid and panel1 are shown and the progress widgets hidden.
                        GrdReview.Invoke(new Action(() => GrdReview.Visible = true));
                        panel1.Invoke(new Action(() => panel1.Visible = true));
                        pnlProgress.Invoke(new Action(() => pnlProgress.Visible = false));
                        prgbar.Invoke(new Action(() => prgbar.Visible = false));
                        lblPleasewait.Invoke(new Action(() => lblPleasewait.Visible = false));
                        
                        // Leaves before the final reset; Gridcheck was already "false" to reach
                        // this point, so it keeps that value.
                        return;
                    }
                    else
                    {
                        GridValidation = "false";
                    }
                }
            }
            Gridcheck="false";
        }
        #endregion
        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnSync_MouseHover(object sender, EventArgs e)
        {
            ToolTip TT = new ToolTip();
            TT.SetToolTip(this.btnSync, "Click this button to sync approved payment amounts with\n LantaLor to update bidder payment records.");
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // A visible btnResolve is treated as meaning duplicates are still unresolved, so
            // syncing is blocked.
            if (btnResolve.Visible == true)
            {
                DialogResult dlgResult = MessageBox.Show("Sync functions are disabled until duplicate bid numbers are resolved. Do you want to resolve duplicates?", "PayStation",  MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (dlgResult == DialogResult.OK)
                {
                    // Shown modally; objDuplicate_FormClosed is attached first so it runs when the
                    // dialog closes.
                    frmResolveDuplicates objDuplicate = new frmResolveDuplicates();
                    objDuplicate.FormClosed += objDuplicate_FormClosed;
                    objDuplicate.ShowDialog();
                }
                else
                    return;
            }
            else
            {
                fileopenPayStationDb();
            }
        }

        private void fileopenPayStationDb()
        {
            try
            {
                // Nothing happens when the review grid has no rows.
                if (GrdReview.Rows.Count > 0)
                {
                    String path = string.Empty;
                    OpenFileDialog file = new OpenFileDialog();
                    string user = Environment.UserName;
                    // Starts the dialog in the current Windows user's Favorites folder, built from
                    // the login name.
                    string path1 = "C:\\Users\\" + user + "\\Favorites";
                    file.InitialDirectory = path1;
                    file.Title = "Open File Dialog";
                    file.Filter = "Excel Worksheets|*.xls; *.xlsx";
                    if (file.ShowDialog() == DialogResult.OK)
                    {
                        string extension = Path.GetExtension(file.FileName);
                        path = file.FileName;
                        if (File.Exists(path))
                        {
                            // The workbook is read into dtExcelbid before the user confirms, so it
                            // is loaded even when the answer is No.
                            dtExcelbid = GetDataTableExcel(path, SelectedTable, extension);
                            DialogResult res = MessageBox.Show("Are you sure you want to sync bid in excel file?", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (res == DialogResult.Yes)
                            {
                                if (File.Exists(path))
                                {

                                    // The form's Tag is expected to hold the owning frmPayStation,
                                    // whose navigation images are disabled before the sync starts.
                                    frmPayStation frmStation = this.Tag as frmPayStation;
                                    frmStation.imgHome.Enabled = false;
                                    frmStation.imgSwipe.Enabled = false;
                                    frmStation.imgReview.Enabled = false;
                                    frmStation.imgExport.Enabled = false;
                                    frmStation.imgBackup.Enabled = false;
                                    frmStation.imgSetup.Enabled = false;
                                    frmStation.imgRestore.Enabled =false;
                                    frmStation.imgUtility.Enabled = false;
                                    // The progress display and the Excel sync run on two separate
                                    // threads started back to back, and this method returns
                                    // without waiting for either.
                                    Thread thProgressThread = new Thread(new ThreadStart(LoadProgress));
                                    thProgressThread.Start();

                                    Thread thdReview = new Thread(new ThreadStart(Excelbidsync));
                                    thdReview.Start();

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception in this method, whether from the dialog, the Excel read or the
                // thread start, produces this one message and a log line prefixed with the method
                // name.
                MessageBox.Show("Please select a valid database file or the database may be crashed." +
                "Please select a different database file.");
                SysLog.LogWriter("frmPayStation - fileopenPayStationDb() - " + ex.Message);
            }

        }


    }
}
