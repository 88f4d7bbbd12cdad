/*
 * Builds CSV text from every stored swipe record in PayStationMainDbCls.dbobj.swipeobj, limited to
 * the fields ticked in the list. Load fills the list from strFields with every item ticked. On
 * Export the ticked names, in list order, form the header row and drive GetFieldValue for each
 * record, while CsvField turns separators and line breaks in each value into spaces. The text is
 * written only after the file dialog returns OK; the form then closes and raises CloseExportWindow
 * with "0", and Cancel does the same without writing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MileVio.Global_Class;
using PayStation.Global_Class;

namespace MileVio
{
    /// <summary>
    /// Export for the "CUSTOM FORMAT" batch setting: the stored swipes are written to a CSV file
    /// with the fields the user ticks, in list order, one header row first.
    /// </summary>
    public partial class frmExport : Form
    {
        public delegate void onWindowExportClose(string toggle);
        public event onWindowExportClose CloseExportWindow;

        /// <summary>
        /// These names are both the list labels and the switch keys in GetFieldValue; a name
        /// changed in only one place exports as an empty column.
        /// </summary>
        private string[] strFields = { "Bidder Number", "Bidder Name", "Card Holder Name", "Card Number", "Card Expiry", "Card Type", "Amount", "Table Number", "Email", "Phone", "Notes", "Swipe Date", "Authorized" };

        public frmExport()
        {
            InitializeComponent();
        }

        private void frmExport_Load(object sender, EventArgs e)
        {
            // Clearing first keeps the list at exactly these thirteen entries, even if Load runs
            // again.
            chkFields.Items.Clear();
            for (int i = 0; i < strFields.Length; i++)
            {
                chkFields.Items.Add(strFields[i], true);
            }
        }

        private string GetFieldValue(PayStationSwipeCls swipe, string strField)
        {
            switch (strField)
            {
                case "Bidder Number": return Convert.ToString(swipe.BidderNumber);
                case "Bidder Name": return Convert.ToString(swipe.BidderName);
                case "Card Holder Name": return Convert.ToString(swipe.CardHolderName);
                case "Card Number": return Convert.ToString(swipe.CardNumber);
                case "Card Expiry": return Convert.ToString(swipe.CardExpiry);
                case "Card Type": return Convert.ToString(swipe.CardType);
                // Commas are removed, so a formatted amount such as 1,250.00 is written as 1250.00
                // instead of becoming "1 250.00" in CsvField.
                case "Amount": return Convert.ToString(swipe.Amount).Replace(",", "");
                case "Table Number": return Convert.ToString(swipe.TableNumber);
                case "Email": return Convert.ToString(swipe.Email);
                case "Phone": return Convert.ToString(swipe.Phone);
                case "Notes": return Convert.ToString(swipe.Notes);
                case "Swipe Date": return swipe.swipedate.ToString();
                case "Authorized": return Convert.ToString(swipe.Authorized);
            }
            // Any name not matched above gives an empty field rather than an error.
            return "";
        }

        /// <summary>
        /// A value as one CSV field: the separator and line breaks become spaces.
        /// </summary>
        private static string CsvField(string strValue)
        {
            // For example, "Smith, John" becomes "Smith  John"; no quoting is used, so every row
            // keeps exactly one comma between fields.
            return Convert.ToString(strValue).Replace(",", " ").Replace("\r", " ").Replace("\n", " ");
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (PayStationMainDbCls.dbobj.swipeobj == null || PayStationMainDbCls.dbobj.swipeobj.Count == 0)
                {
                    MessageBox.Show("No records found to be generate report.", "PayStation");
                    return;
                }
                if (chkFields.CheckedItems.Count == 0)
                {
                    MessageBox.Show("Please select at least one field to export", "PayStation");
                    return;
                }
                List<string> lstFields = new List<string>();
                // CheckedItems follows the list order, so the columns follow strFields, not the
                // order in which boxes were ticked.
                foreach (object item in chkFields.CheckedItems)
                {
                    lstFields.Add(item.ToString());
                }
                var result = new StringBuilder();
                for (int i = 0; i < lstFields.Count; i++)
                {
                    result.Append(CsvField(lstFields[i]));
                    // The separator goes after every field but the last, so three fields give
                    // "A,B,C" with no trailing comma.
                    result.Append(i < lstFields.Count - 1 ? "," : "");
                }
                result.AppendLine();
                foreach (PayStationSwipeCls swipe in PayStationMainDbCls.dbobj.swipeobj)
                {
                    for (int i = 0; i < lstFields.Count; i++)
                    {
                        result.Append(CsvField(GetFieldValue(swipe, lstFields[i])));
                        result.Append(i < lstFields.Count - 1 ? "," : "");
                    }
                    result.AppendLine();
                }
                // The whole text is built before the dialog opens; if the user cancels the dialog,
                // the text is discarded and the form stays open.
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // WriteAllText replaces any existing file of the same name.
                    File.WriteAllText(saveFileDialog1.FileName, result.ToString());
                    MessageBox.Show("Transactions exported successfully", "PayStation");
                    // The form is closed before the event is raised, both here and in Cancel.
                    this.Close();
                    if (this.CloseExportWindow != null)
                    {
                        CloseExportWindow("0");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("frmExport - btnExport_Click() - " + ex.Message);
            }
        }

        /// <summary>
        /// Esc also reaches this handler, since this is the form's CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            if (this.CloseExportWindow != null)
            {
                CloseExportWindow("0");
            }
        }
    }
}
