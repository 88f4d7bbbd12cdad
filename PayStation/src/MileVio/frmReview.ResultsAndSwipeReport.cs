/*
 * Reports the outcome of an upload and exports the stored swipe records. PrintResult turns success
 * and failure counts and their detail strings into a plain-text report, shows it in a result
 * dialog that is kept on the form, and wires that dialog's Report, Cancel and Print buttons to the
 * handlers here. The Print handler and the PrintPage handler share strPrintText, which is filled
 * before printing starts and shortened after each page. ExportSwipeDetails reads every row of
 * lstReview, picks fields by column header, writes a CSV in the layout named by the first settings
 * record's batch format, and can then clear the swipe list and rewrite the encrypted database. The
 * rest are helpers: a key=value reply parser, a form POST sender, a number test, label resets, and
 * grid cell formatting that masks card numbers and normalizes amounts and emails.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO;
using System.Data.SqlClient;
using MileVio.Global_Class;
using PayStation.Global_Class;
using System.Threading;
using PayStation;
using System.Security.Cryptography;
using Microsoft.VisualBasic;
using Payflow_dotNET;
namespace MileVio
{
    public partial class frmReview : Form
    {
        /* To Avoid the grid row merge */
        DataTable dt = new DataTable();
        /* Variable to Sort Grid */
        public string strSoryExp = "";
        public string strSortValue = "";
        public string strSortDirection = "";
        /// <summary>
        /// PrintResult declares a local with this same name, so the HTML text it builds there is
        /// not stored in this field.
        /// </summary>
        string strContent = "";
        /// <summary>
        /// Set to true by the Report handler once the report file has been written; the Cancel
        /// handler reads it to decide whether to ask before closing.
        /// </summary>
        public bool blSaveTrans = false;
        private string GridValidation = "false";
        private string Gridcheck = "false";
        public string gridvalidat = "";
        /* Start Variables */
        /*  transaction result form */
        PayStation.frmTranscationResult frmTranscation = new PayStation.frmTranscationResult();
        /* End Variables */
        private System.ComponentModel.IContainer components = null;

        public frmReview()
        {
            // The column value types can only be set after InitializeComponent, because the
            // columns do not exist before it runs.
            InitializeComponent();
            // Column 0 is declared Int64 and column 2 double, so the grid treats those cells as
            // numbers and not as text.
            GrdReview.Columns[0].ValueType = typeof(Int64);
            GrdReview.Columns[2].ValueType = typeof(double);
            // This header-click handler is attached in code, on top of any handlers the designer
            // attaches.
            GrdReview.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(GrdReview_ColumnHeaderMouseClick_2);
        }
        /* Edited record variable */
        private DataRowView rowBeingEdited = null;
        private bool DebugMode = false;
        private bool retval = false;
        private string FromAddress = "payments@merchant.example";
        /// <summary>
        /// The counts arrive as strings and are parsed with Convert.ToInt32. A count that is not a
        /// whole number throws, the error is shown and logged, and no dialog appears. For example,
        /// counts "2" and "0" give the two header lines followed by the success section only,
        /// because each detail section is added only when its count is above zero.
        /// </summary>
        private void PrintResult(string strSuccCount, string strFailedCount, string strSuccessTranscation, string strFailedTranscation)
        {
            try
            {


                // Plain-text version of the report; this is the text the dialog shows, prints and
                // saves.
                string sbFname = "Successfully Uploaded Transaction : " + strSuccCount + Environment.NewLine + "Failed Transaction : " + strFailedCount + Environment.NewLine + Environment.NewLine;
                if (Convert.ToInt32(strSuccCount) > 0)
                {
                    sbFname = sbFname + "Successfully Uploaded Transaction " + Environment.NewLine + Environment.NewLine;
                    sbFname = sbFname + strSuccessTranscation + Environment.NewLine + Environment.NewLine;

                }
                if (Convert.ToInt32(strFailedCount) > 0)
                {
                    sbFname = sbFname + "Failed Transaction " + Environment.NewLine + Environment.NewLine;
                    sbFname = sbFname + strFailedTranscation;
                }


                // HTML version of the same report. Each "Bidder Number" in the detail strings gets
                // two line breaks in front of it, so every record starts on a new line.
                string strContent = "Successfully Uploaded Transaction : " + strSuccCount + "<br>Failed Transaction :" + strFailedCount + "<br><br>";
                if (Convert.ToInt32(strSuccCount) > 0)
                {
                    strContent = strContent + "<b>Successfully Uploaded Transaction Details:</b> ";
                    string strHtmlString_2 = strSuccessTranscation.Replace("Bidder Number", "<br><br>Bidder Number");
                    strContent = strContent + strHtmlString_2 + "<br><br>";

                }
                if (Convert.ToInt32(strFailedCount) > 0)
                {
                    strContent = strContent + "<b>Failed Transaction Details:</b> ";
                    string strHtmlString = strFailedTranscation.Replace("Bidder Number", "<br><br>Bidder Number");
                    strContent = strContent + strHtmlString;
                }


                // Tag keeps its own copy of the text, and both printing and saving read Tag rather
                // than Text.
                frmTranscation.txtReport.Text = sbFname;
                frmTranscation.txtReport.Tag = sbFname;
                frmTranscation.txtReport.ReadOnly = true;
                frmTranscation.lblResultText.Text = "Beanstream Transaction Results";
                // The result form is kept for the next upload, so the handlers of an earlier one
                // are taken off before they are added, and each click runs its handler once.
                frmTranscation.btnReport.Click -= new EventHandler(btnTransReport_Click);
                frmTranscation.btnCancel.Click -= new EventHandler(btnTransCancel_Click);
                frmTranscation.btnPrint.Click -= new EventHandler(btnPrint_Click);
                frmTranscation.btnReport.Click += new EventHandler(btnTransReport_Click);
                frmTranscation.btnCancel.Click += new EventHandler(btnTransCancel_Click);
                frmTranscation.btnPrint.Click += new EventHandler(btnPrint_Click);
                // ShowDialog blocks here until the result form is closed by one of its buttons.
                frmTranscation.ShowDialog();
                frmTranscation.Activate();
            }
            catch (Exception ex)
            {

                // Any failure while building or showing the report is shown to the user and
                // written to the system log.
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - PrintResult() - " + ex.Message);
            }
        }
        /* Text still to be printed */
        private string strPrintText = "";
        private void btnPrint_Click(Object sender, EventArgs e)
        {
            // A new PrintDocument is created for each click, so the PrintPage handler attached
            // below belongs to this print job only.
            PrintDialog pdSettings = new PrintDialog();
            System.Drawing.Printing.PrintDocument docToPrints = new System.Drawing.Printing.PrintDocument();
            //Set the attributes and some additional properties of the PrintDialog class
            pdSettings.AllowSomePages = true;
            pdSettings.ShowHelp = true;
            pdSettings.Document = docToPrints;

            // Nothing is printed unless the user confirms the print dialog with OK.
            DialogResult result = pdSettings.ShowDialog();
            if (result == DialogResult.OK)
            {
                docToPrints.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(docToPrint_PrintPage);
                // The full report text is loaded here, before Print starts, because
                // docToPrint_PrintPage shortens strPrintText as each page is printed.
                strPrintText = Convert.ToString(frmTranscation.txtReport.Tag);
                docToPrints.Print();
            }
        }

        /// <summary>
        /// Called once per page. It measures how many characters of strPrintText fit on the page,
        /// draws them, stores the remainder back in strPrintText and sets HasMorePages. For
        /// example, with 5000 characters of which 1800 fit, page one prints characters 0 to 1799
        /// and leaves 3200 for the next call. An empty text gives charactersOnPage 0, draws nothing
        /// and ends the job after one blank page.
        /// </summary>
        private void docToPrint_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            string text = strPrintText;
            int charactersOnPage = 0;
            int linesPerPage = 0;
           
            // Sets the value of charactersOnPage to the number of characters 
            // of stringToPrint that will fit within the bounds of the page.
            Font printFont = new Font("Arial", 12);

            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            // Draws the string within the bounds of the page
            System.Drawing.StringFormat prntformat = new System.Drawing.StringFormat();
            // When a line does not fit, it is cut at a word boundary and not in the middle of a
            // word.
            prntformat.Trimming = System.Drawing.StringTrimming.Word;
            RectangleF rectPrint = new RectangleF((float)e.MarginBounds.Left, (float)e.MarginBounds.Top,
                (float)e.MarginBounds.Width, (float)e.MarginBounds.Height);
            // The measuring box is one line height shorter than the drawing rectangle, so the
            // counted characters fit inside the area they are drawn in with a line to spare.
            SizeF newRect = new SizeF((float)e.MarginBounds.Width, (float)e.MarginBounds.Height - printFont.GetHeight(e.Graphics));
            e.Graphics.MeasureString(text, printFont, newRect, prntformat, out charactersOnPage, out linesPerPage);
            // Only the characters that were measured as fitting are drawn on this page.
            string strToPrint = text.Substring(0, charactersOnPage);
            e.Graphics.DrawString(strToPrint, printFont, brush, rectPrint, prntformat);
            // Remove the portion of the string that has been printed.
            if ((text.Length > charactersOnPage))
            {
                // Check for more pages
                text = text.Substring(charactersOnPage);
                // The unprinted remainder becomes the text for the next PrintPage call.
                strPrintText = text;
                // Print another page
                e.HasMorePages = true;
            }
            else
            {
                // Ends the print job once every remaining character has fitted on this page.
                e.HasMorePages = false;
            }
        }
        /// <summary>
        /// If the report was saved, the result form closes at once. Otherwise the user confirms
        /// with OK, and Cancel keeps the form open so the report can still be saved.
        /// </summary>
        private void btnTransCancel_Click(Object sender, EventArgs e)
        {
            if (blSaveTrans == false)
            {
                var resultQ = MessageBox.Show("Are you sure you don't want to save a copy of the transaction report?", "PayStation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (resultQ == DialogResult.OK)
                {
                    frmTranscation.Close();
                }
            }
            else
            {
                frmTranscation.Close();
            }
        }
        private void btnTransReport_Click(Object sender, EventArgs e)
        {
            try
            {

                // The dialog offers only .txt files and suggests the name TransactionReport.
                SaveFileDialog sfD = new SaveFileDialog();
                var name = System.Environment.MachineName;
                // The starting folder is built from the machine name placed inside a Users path.
                var homeFolder = "C:\\Users\\" + name + "\\Favorites";
                sfD.InitialDirectory = homeFolder;
                sfD.Filter = "txt files (*.txt)|*.txt";
                sfD.FileName = "TransactionReport";
                sfD.Title = "Save Transcation Report";
                // The save dialog runs on its own STA thread because common dialogs need a
                // single-threaded apartment. Join blocks this handler until the dialog closes, so
                // the result form is closed only after the user has saved or cancelled, and
                // blSaveTrans is already set by then.
                // A file that cannot be written is caught on the dialog's thread and rethrown
                // here, so the catch below reports it and the result form stays open.
                Exception saveError = null;
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        if (sfD.ShowDialog() == DialogResult.OK)
                        {
                            // File.CreateText replaces an existing file of the same name; the Tag
                            // text is written followed by a newline.
                            var sw = System.IO.File.CreateText(sfD.FileName);
                            sw.WriteLine(frmTranscation.txtReport.Tag);
                            sw.Close();
                            // The flag is set only after the file has been written and closed, so
                            // a failed write leaves it false.
                            blSaveTrans = true;
                        }
                    }
                    catch (Exception error)
                    {
                        saveError = error;
                    }
                });
                thread.SetApartmentState(ApartmentState.STA); //Set the thread to STA
                thread.Start();
                thread.Join();
                if (saveError != null) throw saveError;


                // Closes the result form once the dialog has closed, whether the user saved or
                // cancelled it.
                frmTranscation.Close();
            }
            catch (Exception ex)
            {

                // A save error is shown and logged, and the result form stays open.
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - btnTransReport_Click() - " + ex.Message);
            }
        }

        /// <summary>
        /// Reads one value out of a reply made of key=value pairs joined by '&amp;'. Keys are
        /// compared ignoring case and the first match wins; its value is trimmed and returned in
        /// upper case. For example, "ID=12&amp;Msg=ok" with columnName "msg" returns "OK". When no
        /// pair matches, "0" is returned. A null strResult throws inside the try, which shows and
        /// logs the error and still returns "0".
        /// </summary>
        private string GetBeanStreamDetails(string strResult, string columnName)
        {
            string value = "0";
            try
            {

                string[] setting = strResult.Split(new char[] { '&' });
                for (int count = 0; count <= setting.Length - 1; count++)
                {
                    string[] settingvalue = setting[count].Split(new char[] { '=' });
                    // A piece without exactly one '=' is skipped, such as "a=b=c" (three parts) or
                    // a bare key with no '='.
                    if (settingvalue.Length == 2)
                    {
                        if (settingvalue[0].Trim().ToUpper() == columnName.ToUpper())
                        {
                            value = settingvalue[1].Trim().ToUpper();
                            return value;
                        }
                    }
                    else
                    {

                        // value is still "0" whenever this runs, because a match returns straight
                        // away.
                        value = "0";

                    }
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                PayStation.Global_Class.SysLog.LogWriter("frmReview - GetBeanStreamDetails() - " + ex.Message);
            }
            return value;

        }

        /// <summary>
        /// Sends postData as a form-encoded POST body and returns the whole reply as text. The body
        /// is sent exactly as passed in, so callers must encode it first. Errors are not caught
        /// here: a failed connection or an error status from GetResponse raises WebException to the
        /// caller.
        /// </summary>
        private string PostData(string url, string postData)
        {
            HttpWebRequest request = null;
            Uri uri = new Uri(url);
            request = (HttpWebRequest)HttpWebRequest.Create(uri);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength is the UTF-8 byte count and not the character count, so text with
            // multi-byte characters matches the bytes actually written below.
            request.ContentLength = Encoding.UTF8.GetByteCount(postData);
            using (Stream outcoming = request.GetRequestStream())
            {
                UTF8Encoding outcoding = new UTF8Encoding();
                byte[] bytes = outcoding.GetBytes(postData);
                outcoming.Write(bytes, 0, bytes.Length);
            }
            string output = string.Empty;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                using (Stream incoming = response.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(incoming, Encoding.UTF8))
                    {
                        // The reply is read to the end as UTF-8 and the stream is disposed before
                        // returning.
                        output = reader.ReadToEnd();
                    }
                }
            }
            return output;
        }
        /* Export Swipe Details to Export File */
        public void ExportSwipeDetails()
        {
            try
            {
                bool csvFlag = false;
                // getSwipeDetails runs before the rows of lstReview are read for the export.
                getSwipeDetails();
                saveFileDialog1.Filter = "csv files (*.csv)|*.csv";
                saveFileDialog1.FileName = "PayStation Pro";
                saveFileDialog1.Title = "Export to Excel";
                var result = new StringBuilder();
                // If there is no database object, no settings list or no settings record, no
                // branch runs. csvFlag stays false, and no file is written and no message is
                // shown.
                if ((PayStationMainDbCls.dbobj != null))
                {
                    if ((PayStationMainDbCls.dbobj.setobj != null))
                    {
                        if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                        {
                            // The batch format of the first settings record chooses the CSV
                            // layout. The comparisons below are exact and case-sensitive, so any
                            // other value writes nothing.
                            var batch = Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].batchFormat);
                            if (batch == "BEANSTREAM")
                            {
                                // Each row of lstReview becomes one CSV line. Fields are found by
                                // column header text and not by position, so the columns may be in
                                // any order. A header outside the accepted spellings is ignored,
                                // and a field whose column is missing is written as empty.
                                foreach (ListViewItem listItem in lstReview.Items)
                                {
                                    // This layout has twelve fields: "C", "P", empty, card,
                                    // expiry, amount, bidder, name, empty, "0", empty and merchant
                                    // ID, for example C,P,,CARD,1225,25.00,101,NAME,,0,,M1.
                                    result.Append("C,");
                                    result.Append("P,");
                                    result.Append(",");
                                    var cardNo = "";
                                    var expiry = "";
                                    var amount = "";
                                    var bidderno = "";
                                    var Chname = "";
                                    var merchantId = "";
                                    if ((PayStationMainDbCls.dbobj != null))
                                    {
                                        if ((PayStationMainDbCls.dbobj.setobj != null))
                                        {
                                            if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                                            {
                                                // The merchant ID comes from the first settings
                                                // record, so every line carries the same value.
                                                merchantId = PayStationMainDbCls.dbobj.setobj[0].BSmerchantID;
                                            }
                                        }
                                    }
                                    var get_cnt = lstReview.Items.Count;
                                    get_cnt = listItem.SubItems.Count;
                                    // get_cnt ends up at 0 and is used as the column index
                                    // alongside each subitem. A row with more subitems than the
                                    // list has columns makes Columns[get_cnt] throw; the outer
                                    // catch then shows the error and no file is written.
                                    get_cnt = 0;
                                    foreach (ListViewItem.ListViewSubItem listSubItem in listItem.SubItems)
                                    {
                                        string headertext = Convert.ToString(listItem.ListView.Columns[get_cnt].Text);
                                        if (headertext == "CardNumber")
                                        {
                                            cardNo = listSubItem.Text;
                                        }
                                        if (headertext == "Expiry")
                                        {
                                            expiry = listSubItem.Text;
                                        }
                                        if (headertext == "Amount*" | headertext == "Amount")
                                        {
                                            // Thousands separators are removed so the amount stays
                                            // a single CSV field: "1,234.50" becomes "1234.50".
                                            amount = listSubItem.Text.Replace(",", "");
                                        }
                                        if (headertext == "Bidder #*" | headertext == "Bidder #" | headertext == "Bidder *" | headertext == "Bidder")
                                        {
                                            bidderno = listSubItem.Text;
                                        }
                                        if (headertext == "Name")
                                        {
                                            Chname = listSubItem.Text;
                                        }
                                        get_cnt = get_cnt + 1;
                                    }
                                    // Every field passes through PayStationCls.RemoveSplCharacter
                                    // before it is joined with commas.
                                    result.Append(PayStationCls.RemoveSplCharacter(cardNo) + ",");
                                    // The slash is removed from the expiry before cleaning, so
                                    // "12/25" becomes "1225".
                                    result.Append(PayStationCls.RemoveSplCharacter(expiry.Replace("/", "")) + ",");
                                    result.Append(PayStationCls.RemoveSplCharacter(amount) + ",");
                                    result.Append(PayStationCls.RemoveSplCharacter(bidderno) + ",");
                                    result.Append(PayStationCls.RemoveSplCharacter(Chname) + ",");
                                    result.Append(",");
                                    result.Append("0,");
                                    result.Append(",");
                                    result.Append(PayStationCls.RemoveSplCharacter(merchantId));
                                    result.AppendLine();
                                }

                                // The save dialog opens only after every row has been built.
                                // Cancelling leaves csvFlag false, so neither the warning nor the
                                // clear prompt appears.
                                var resultQ = saveFileDialog1.ShowDialog();
                                if (resultQ == DialogResult.OK)
                                {
                                    // StreamWriter replaces an existing file and writes UTF-8
                                    // without a byte order mark.
                                    StreamWriter sw = new StreamWriter(saveFileDialog1.FileName);
                                    sw.Write(result.ToString());
                                    sw.Close();
                                    csvFlag = true;
                                }

                            }
                            // This layout has six fields: empty, "P", "USD", expiry, card and
                            // amount, for example ,P,USD,1225,CARD,25.00. The expiry comes before
                            // the card number here.
                            if (batch == "PACNET")
                            {
                                foreach (ListViewItem listItem in lstReview.Items)
                                {
                                    result.Append(",");
                                    result.Append("P,");
                                    result.Append("USD,");
                                    var cardNo = "";
                                    var expiry = "";
                                    var amount = "";
                                    var bidderno = "";
                                    var Chname = "";
                                    var get_cnt = lstReview.Items.Count;
                                    get_cnt = listItem.SubItems.Count;
                                    get_cnt = 0;
                                    foreach (ListViewItem.ListViewSubItem listSubItem in listItem.SubItems)
                                    {
                                        string headertext = Convert.ToString(listItem.ListView.Columns[get_cnt].Text);
                                        if (headertext == "CardNumber")
                                        {
                                            cardNo = listSubItem.Text;
                                        }
                                        if (headertext == "Expiry")
                                        {
                                            expiry = listSubItem.Text;
                                        }
                                        if (headertext == "Amount*" | headertext == "Amount")
                                        {
                                            amount = listSubItem.Text.Replace(",", "");
                                        }
                                        if (headertext == "Bidder #*" | headertext == "Bidder #" | headertext == "Bidder *" | headertext == "Bidder")
                                        {
                                            bidderno = listSubItem.Text;
                                        }
                                        if (headertext == "Name")
                                        {
                                            Chname = listSubItem.Text;
                                        }
                                        get_cnt = get_cnt + 1;
                                    }
                                    result.Append(PayStationCls.RemoveSplCharacter(expiry.Replace("/", "")) + ",");
                                    result.Append(PayStationCls.RemoveSplCharacter(cardNo) + ",");
                                    result.Append(PayStationCls.RemoveSplCharacter(amount));
                                    result.AppendLine();
                                }
                                var resultQ = saveFileDialog1.ShowDialog();
                                if (resultQ == DialogResult.OK)
                                {
                                    StreamWriter sw = new StreamWriter(saveFileDialog1.FileName);
                                    sw.Write(result.ToString());
                                    sw.Close();
                                    csvFlag = true;
                                }
                            }
                            // This layout has six fields: "purchase", bidder, amount, card, expiry
                            // and "1", for example purchase,101,25.00,CARD,1225,1.
                            if (batch == "MONERIS")
                            {
                                foreach (ListViewItem listItem in lstReview.Items)
                                {
                                    result.Append("purchase,");
                                    var cardNo = "";
                                    var expiry = "";
                                    var amount = "";
                                    var bidderno = "";
                                    var Chname = "";
                                    var get_cnt = lstReview.Items.Count;
                                    get_cnt = listItem.SubItems.Count;
                                    get_cnt = 0;
                                    foreach (ListViewItem.ListViewSubItem listSubItem in listItem.SubItems)
                                    {
                                        string headertext = Convert.ToString(listItem.ListView.Columns[get_cnt].Text);
                                        if (headertext == "CardNumber")
                                        {
                                            cardNo = listSubItem.Text;
                                        }
                                        if (headertext == "Expiry")
                                        {
                                            expiry = listSubItem.Text;
                                        }
                                        if (headertext == "Amount*" | headertext == "Amount")
                                        {
                                            amount = listSubItem.Text.Replace(",", "");
                                        }
                                        if (headertext == "Bidder #*" | headertext == "Bidder #" | headertext == "Bidder *" | headertext == "Bidder")
                                        {
                                            bidderno = listSubItem.Text;
                                        }
                                        if (headertext == "Name")
                                        {
                                            Chname = listSubItem.Text;
                                        }
                                        get_cnt = get_cnt + 1;
                                    }
                                    result.Append(PayStationCls.RemoveSplCharacter(bidderno) + ",");
                                    result.Append(PayStationCls.RemoveSplCharacter(amount) + ",");
                                    result.Append(PayStationCls.RemoveSplCharacter(cardNo) + ",");
                                    result.Append(PayStationCls.RemoveSplCharacter(expiry.Replace("/", "")) + ",");
                                    result.Append("1");
                                    result.AppendLine();
                                }
                                var resultQ = saveFileDialog1.ShowDialog();
                                if (resultQ == DialogResult.OK)
                                {
                                    StreamWriter sw = new StreamWriter(saveFileDialog1.FileName);
                                    sw.Write(result.ToString());
                                    sw.Close();
                                    csvFlag = true;
                                }
                            }
                            // This layout has seven fields: today's date, bidder, name, amount,
                            // empty, card and expiry.
                            if (batch == "IATS-CAD")
                            {
                                foreach (ListViewItem listItem in lstReview.Items)
                                {
                                    var cardNo = "";
                                    var expiry = "";
                                    var amount = "";
                                    var bidderno = "";
                                    var Chname = "";
                                    var cardtype = "";
                                    var get_cnt = lstReview.Items.Count;
                                    get_cnt = listItem.SubItems.Count;
                                    get_cnt = 0;
                                    foreach (ListViewItem.ListViewSubItem listSubItem in listItem.SubItems)
                                    {
                                        string headertext = Convert.ToString(listItem.ListView.Columns[get_cnt].Text);
                                        if (headertext == "CardNumber")
                                        {
                                            cardNo = listSubItem.Text;
                                        }
                                        if (headertext == "Expiry")
                                        {
                                            expiry = listSubItem.Text;
                                        }
                                        if (headertext == "Amount*" | headertext == "Amount")
                                        {
                                            amount = listSubItem.Text.Replace(",", "");
                                        }
                                        if (headertext == "Bidder #*" | headertext == "Bidder #" | headertext == "Bidder *" | headertext == "Bidder")
                                        {
                                            bidderno = listSubItem.Text;
                                        }
                                        if (headertext == "Name")
                                        {
                                            Chname = listSubItem.Text;
                                        }
                                        if (headertext == "Card")
                                        {

                                            // The card label is compared ignoring case: "Visa"
                                            // becomes "VI", anything containing "American Express"
                                            // or equal to "AMEX" becomes "AMX", and "Master"
                                            // becomes "MC".
                                            cardtype = listSubItem.Text;
                                            if (cardtype.ToUpper() == "VISA".ToUpper())
                                            {
                                                cardtype = "VI";
                                            }
                                            if (cardtype.ToUpper() == "American Express(AMEX)".ToUpper() | cardtype.ToUpper() == "AMEX".ToUpper() | cardtype.ToUpper() == "American Express".ToUpper() | cardtype.ToUpper().Contains("American Express".ToUpper()))
                                            {
                                                cardtype = "AMX";
                                            }
                                            if (cardtype.ToUpper() == "MASTER".ToUpper())
                                            {
                                                cardtype = "MC";
                                            }
                                        }
                                        get_cnt = get_cnt + 1;

                                    }

                                    // ToShortDateString uses the current culture, so the date
                                    // format follows the machine's regional settings. Every line
                                    // of one export carries that day's date.
                                    result.Append(DateTime.Now.ToShortDateString() + ",");
                                    result.Append(PayStationCls.RemoveSplCharacter(bidderno) + ",");
                                    result.Append(PayStationCls.RemoveSplCharacter(Chname) + ",");
                                    result.Append(PayStationCls.RemoveSplCharacter(amount) + ",");
                                    result.Append(",");
                                    result.Append(PayStationCls.RemoveSplCharacter(cardNo) + ",");
                                    result.Append(PayStationCls.RemoveSplCharacter(expiry.Replace("/", "")));
                                    result.AppendLine();
                                }
                                var resultQ = saveFileDialog1.ShowDialog();
                                if (resultQ == DialogResult.OK)
                                {
                                    StreamWriter sw = new StreamWriter(saveFileDialog1.FileName);
                                    sw.Write(result.ToString());
                                    sw.Close();
                                    csvFlag = true;
                                }
                            }
                            // This layout has twelve fields: date, bidder, name, five empty
                            // fields, amount, empty, card and expiry.
                            if (batch == "IATS-USD")
                            {
                                foreach (ListViewItem listItem in lstReview.Items)
                                {
                                    var cardNo = "";
                                    var expiry = "";
                                    var amount = "";
                                    var bidderno = "";
                                    var Chname = "";
                                    var cardtype = "";
                                    var get_cnt = lstReview.Items.Count;
                                    get_cnt = listItem.SubItems.Count;
                                    get_cnt = 0;
                                    foreach (ListViewItem.ListViewSubItem listSubItem in listItem.SubItems)
                                    {
                                        string headertext = Convert.ToString(listItem.ListView.Columns[get_cnt].Text);
                                        if (headertext == "CardNumber")
                                        {
                                            cardNo = listSubItem.Text;
                                        }
                                        if (headertext == "Expiry")
                                        {
                                            expiry = listSubItem.Text;
                                        }
                                        if (headertext == "Amount*" | headertext == "Amount")
                                        {
                                            amount = listSubItem.Text.Replace(",", "");
                                        }
                                        if (headertext == "Bidder #*" | headertext == "Bidder #" | headertext == "Bidder *" | headertext == "Bidder")
                                        {
                                            bidderno = listSubItem.Text;
                                        }
                                        if (headertext == "Name")
                                        {
                                            Chname = listSubItem.Text;
                                        }
                                        if (headertext == "Card")
                                        {

                                            cardtype = listSubItem.Text;
                                            if (cardtype.ToUpper() == "VISA".ToUpper())
                                            {
                                                cardtype = "VI";
                                            }
                                            if (cardtype.ToUpper() == "American Express(AMEX)".ToUpper() | cardtype.ToUpper() == "AMEX".ToUpper() | cardtype.ToUpper() == "American Express".ToUpper() | cardtype.ToUpper().Contains("American Express".ToUpper()))
                                            {
                                                cardtype = "AMX";
                                            }
                                            if (cardtype.ToUpper() == "VISA".ToUpper())
                                            {
                                                cardtype = "MC";
                                            }
                                        }
                                        get_cnt = get_cnt + 1;

                                    }

                                    // Same date rule as the layout above: current culture, short
                                    // date, the same day for every line.
                                    result.Append(DateTime.Now.ToShortDateString() + ",");
                                    result.Append(PayStationCls.RemoveSplCharacter(bidderno) + ",");
                                    result.Append(PayStationCls.RemoveSplCharacter(Chname) + ",");
                                    result.Append(",");
                                    result.Append(",");
                                    result.Append(",");
                                    result.Append(",");
                                    result.Append(",");
                                    result.Append(PayStationCls.RemoveSplCharacter(amount) + ",");
                                    result.Append(",");
                                    result.Append(PayStationCls.RemoveSplCharacter(cardNo) + ",");
                                    result.Append(PayStationCls.RemoveSplCharacter(expiry.Replace("/", "")));
                                    result.AppendLine();
                                }
                                var resultQ = saveFileDialog1.ShowDialog();
                                if (resultQ == DialogResult.OK)
                                {
                                    StreamWriter sw = new StreamWriter(saveFileDialog1.FileName);
                                    sw.Write(result.ToString());
                                    sw.Close();
                                    csvFlag = true;
                                }
                            }
                            // This batch value writes no file. csvFlag stays false, so only the
                            // message appears.
                            if (batch == "PAYPAL")
                            {
                                MessageBox.Show("Batch Processing does not support for PAYPAL", "PayStation Pro");
                                csvFlag = false;
                            }
                        }
                    }
                }
                // Reached only after a file was written. The user sees the warning text and is
                // then asked whether to clear the stored swipe records.
                if (csvFlag)
                {
                    MessageBox.Show("Export file created. " + Environment.NewLine + " WARNING #1 : Opening the file in Excel or another program may cause the file to be rendered unusable" + Environment.NewLine + "Warning #2 : The export file contains unencrypted credit card information. It should be used immediately for processing and the deleted when complete. Do not store this CSV file or credit card numbers on your computers longer than required");

                    var resultQ = MessageBox.Show("Are your sure to clear the transcations,if so all the previous transaction information will be deleted", "PayStation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (resultQ == DialogResult.Yes)
                    {
                        if (PayStationMainDbCls.dbobj != null)
                        {
                            if (PayStationMainDbCls.dbobj.swipeobj != null)
                            {
                                var swipe = PayStationMainDbCls.dbobj.swipeobj;
                                // The swipe list is cleared in place, and the same object is
                                // assigned back to the database object.
                                swipe.Clear();
                                PayStationMainDbCls.dbobj.swipeobj = swipe;

                                var regobj = PayStationMainDbCls.dbobj.regobj;
                                var setobj = PayStationMainDbCls.dbobj.setobj;


                                // The whole database object, settings and registration included,
                                // is encrypted and written back to psdbPath, so the empty swipe
                                // list is kept after the program restarts.
                                PayStationCls.EncryptAndSerialize(PayStationCls.psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                                // The records are reloaded and the grid rebound after the save, so
                                // the review shows the emptied list.
                                getSwipeDetails();
                                BindReviewGrid();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // Any failure during the export, including a file write error, is shown and
                // logged. A file already written stays on disk.
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - ExportSwipeDetails() - " + ex.Message);
            }
        }
        /* Export Swipe Details to Report File */
        public void GenerateReport_SwipeDetails()
        {
            try
            {
                // getSwipeDetails runs first, then GenerateReportButton. An exception from either
                // is shown and logged here.
                getSwipeDetails();
                GenerateReportButton();

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - GenerateReport_SwipeDetails() - " + ex.Message);
            }
        }
        private void getSwipeRecord(string swipeId)
        {
            try
            {
                if ((PayStationMainDbCls.dbobj != null))
                {
                    if ((PayStationMainDbCls.dbobj.swipeobj != null))
                    {
                        if (PayStationMainDbCls.dbobj.swipeobj.Count > 0)
                        {
                            var unswipe = (from swipeQ in PayStationMainDbCls.dbobj.swipeobj where swipeQ.SwipeId == swipeId select swipeQ).ToList();
                            if (unswipe.Count > 0)
                            {
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmReview - getSwipeRecord() - " + ex.Message);
            }
        }
        /// <summary>
        /// Returns false rather than throwing for text that is not a number in the current culture.
        /// For example, "1,234.5" with NumberStyles.Number passes in an English culture, but fails
        /// with NumberStyles.Integer. The catch also covers a style combination that TryParse
        /// rejects with an exception.
        /// </summary>
        private bool isNumeric(string val, NumberStyles NumberStyle)
        {
            try
            {
                Double result;
                return Double.TryParse(val, NumberStyle, CultureInfo.CurrentCulture, out result);
            }
            catch
            {
                return false;
            }
        }
        /* Reset the Total Amount Label */
        public void ResetTransAmount(Label lblAmount, Label lblBidCnt)
        {
            // BeginInvoke queues each update on the label's own UI thread and returns at once, so
            // this can be called from a worker thread. It needs the label's handle to exist
            // already.
            lblAmount.BeginInvoke(new Action(() => lblAmount.Text = "0.00"));
            lblBidCnt.BeginInvoke(new Action(() => lblBidCnt.Text = "0"));

        }

        /* Data table grid value edit checking */
        private void GrdReview_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The catch below maps only FormatException, matched by its message text, to a
            // fallback value. Any other exception leaves e.Value as it was.
            try
            {
                // Column 2 shows amounts with two decimals and thousands separators: "1234.5"
                // shows as "1,234.50". An empty cell, "0", "0.00", or a value that rounds to 0.00
                // such as "0.004" shows as "ExpressPay".
                if (e.ColumnIndex == 2)
                {
                    // Trace: "1234.5" passes both tests and is formatted; "0" and "" skip to the
                    // else-if branch and show "ExpressPay".
                    if (Convert.ToString(e.Value) != "" && Convert.ToString(e.Value) != "ExpressPay" && Convert.ToString(e.Value) != "0")
                    {
                        if (Convert.ToString(e.Value) != "0" && Convert.ToString(e.Value) != "0" && Convert.ToString(e.Value) != "0.00")
                        {
                            // double.Parse uses the current culture, so text such as "abc" throws
                            // the FormatException handled in the catch, and the cell shows
                            // "ExpressPay".
                            double d = double.Parse(e.Value.ToString());
                            e.Value = d.ToString("N2");
                            if (e.Value.ToString() == "0.00")
                            {
                                e.Value = "ExpressPay";
                            }
                        }
                        else
                        {
                            e.Value = "ExpressPay";
                        }

                    }
                    else if (Convert.ToString(e.Value) == "" || Convert.ToString(e.Value) == "0.00" || Convert.ToString(e.Value) == "0")
                    {
                        e.Value = "ExpressPay";
                    }
                }
                else if (e.ColumnIndex == 5)
                {

                    if ((e.Value != null))
                    {
                        // Column 5 keeps only letters, digits and backspace; any other character
                        // blanks the whole cell, so "AB12" stays and "AB-12" shows empty. A null
                        // value is left unchanged.
                        var objAlphaNumericRegEx = new Regex("[^a-zA-Z0-9\\b]");
                        if (objAlphaNumericRegEx.IsMatch(e.Value.ToString()))
                            e.Value = "";
                        else
                            e.Value = e.Value;
                    }

                }
                else if (e.ColumnIndex == 6)
                {
                    // Column 6: an invalid address that is not empty shows "Invalid Email", and an
                    // empty one stays empty. A null value throws on ToString, and since that is
                    // not the handled message the cell is left unchanged.
                    if (isValidEmail(e.Value.ToString()) == false)
                    {
                        if (e.Value.ToString() != "")
                            e.Value = "Invalid Email";
                        else
                            e.Value = "";
                    }
                }
                else if (e.ColumnIndex == 4)
                {
                    // Column 4 shows twelve X characters followed by the last four characters, so
                    // "4111111111111111" shows as "XXXXXXXXXXXX1111". A value shorter than four
                    // characters makes Substring throw, and the catch leaves that value unchanged.
                    e.Value = "XXXXXXXXXXXX" + Convert.ToString(e.Value).Substring(Convert.ToString(e.Value).Length - 4);
                }
            }
            catch(Exception ex)
            {
                // Only the FormatException message is matched, so each column gets its fallback
                // value only for a parse failure.
                if (ex.Message == "Input string was not in a correct format.")
                {
                    if(e.ColumnIndex == 2)
                    e.Value = "ExpressPay";
                    else if (e.ColumnIndex == 5)
                        e.Value = "";
                    else if (e.ColumnIndex == 6)
                        e.Value = "Invalid Email";
                }
            }
        }

        public static bool isValidEmail(string inputEmail)
        {
            if (inputEmail == "")
                return true;
            else
            {
                String strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
                   @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
                   @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";

                Regex re = new Regex(strRegex);
                if (re.IsMatch(inputEmail))
                    return (true);
                else
                    return (false);
            }
        }

    }
}
