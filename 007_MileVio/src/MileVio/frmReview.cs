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

namespace MileVio
{
    public partial class frmReview : Form
    {

      
        #region Global Variable
        private int linesPrinted;
        private string[] lines;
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
        public event onSwipe OnSwipeUpdate;
        #endregion
        #region Method
        //Sync Details - Bidder Number
        private void getSwipeDetails()
        {
            // Rebuilds lstReview from every swipe in PayStationMainDbCls.dbobj.swipeobj, in list
            // order. If dbobj or swipeobj is null, the list is left untouched and rows from an
            // earlier call stay visible. An empty swipeobj clears the list.
            try
            {
                if (PayStationMainDbCls.dbobj != null)
                {
                    if (PayStationMainDbCls.dbobj.swipeobj != null)
                    {
                        // The list is cleared before the loop. An exception partway through leaves
                        // only the rows added so far, and the catch does not restore the earlier
                        // ones.
                        lstReview.Items.Clear();
                        if (PayStationMainDbCls.dbobj.swipeobj.Count > 0)
                        {
                            for (int intss = 0; intss < PayStationMainDbCls.dbobj.swipeobj.Count; intss++)
                            {
                                // The item text and its eleven sub-items must follow lstReview's
                                // column order: swipe id, date, bidder number, cardholder, amount,
                                // card type, card number, expiry, notes, phone, table, bidder
                                // name. Adding, dropping or reordering a value shifts every later
                                // column.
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
                // The message box is modal and comes before the log write, so the log entry is
                // written only after the user dismisses it.
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - getSwipeDetails() - " + ex.Message);
            }
        }

        /// <summary>
        /// Works like getSwipeDetails, but lists only swipes whose Authorized value is not exactly
        /// "Approved". It has the same column order and leaves the list the same way on null or
        /// empty input.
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
                                // The comparison is ordinal and case-sensitive. A null Authorized,
                                // "approved", or any other text counts as not approved and the
                                // swipe is shown.
                                if (PayStationMainDbCls.dbobj.swipeobj[intss].Authorized != "Approved")
                                {
                                    // This row layout must stay identical to the one in
                                    // getSwipeDetails, because both methods fill the same
                                    // lstReview columns.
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
    }
}
