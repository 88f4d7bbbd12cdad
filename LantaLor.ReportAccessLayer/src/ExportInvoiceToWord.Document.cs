#region

using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;

#endregion

namespace LantaLor.ReportAccessLayer
{
    /// <summary>
    /// Export invoice to Ms Word File: the document itself.
    /// </summary>
    public partial class ExportInvoiceToWord
    {
        #region Create Invoice To Word Document

        /// <summary>
        /// Writes one invoice per bidder of the parent table, each on its own page: the
        /// organisation and event, the bidder's name, number and address, one line per purchase
        /// from the child table (catalogue number, title, price, tax) and the totals. The
        /// document is saved under the name chosen in a save dialog.
        /// </summary>
        public void CreateReport()
        {
            Cursor.Current = Cursors.WaitCursor;
            Document wrdDoc = wrdApp.Documents.Add();

            // No constraints: the purchases table holds the lines of every bidder, also of those
            // that are not in the parent table (a single bidder's invoice).
            m_AuctionCheckoutDataSet1.Relations.Clear();
            DataColumn parentColumn = m_AuctionCheckoutDataSet1.Tables[m_ParentTable].Columns["CustomerID"];
            DataColumn childColumn = m_AuctionCheckoutDataSet1.Tables[m_ChildTable].Columns["CustomerID"];
            custOrderRel = m_AuctionCheckoutDataSet1.Relations.Add("CustOrders", parentColumn, childColumn, false);

            bool firstInvoice = true;
            foreach (DataRow customerRow in m_AuctionCheckoutDataSet1.Tables[m_ParentTable].Rows)
            {
                if (!firstInvoice)
                {
                    wrdApp.Selection.InsertBreak(WdBreakType.wdPageBreak);
                }
                firstInvoice = false;

                // Organisation and event heading
                wrdApp.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
                wrdApp.Selection.Font.Bold = 1;
                wrdApp.Selection.Font.Size = 16;
                wrdApp.Selection.TypeText(GetSValue(customerRow["Organization"]));
                InsertLines(1);
                wrdApp.Selection.Font.Size = 12;
                wrdApp.Selection.TypeText(GetSValue(customerRow["EventName"]) + " " + GetSValue(customerRow["EventDate"]));
                InsertLines(1);
                wrdApp.Selection.TypeText("Invoice");
                InsertLines(2);

                // Bidder
                wrdApp.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                wrdApp.Selection.Font.Bold = 1;
                wrdApp.Selection.Font.Size = 12;
                wrdApp.Selection.TypeText(GetSValue(customerRow["FullNames"]));
                InsertLines(1);
                wrdApp.Selection.Font.Bold = 0;
                wrdApp.Selection.Font.Size = 11;
                wrdApp.Selection.TypeText("Bidder Number: " + GetSValue(customerRow["PaddleNumber"]));
                InsertLines(1);
                wrdApp.Selection.TypeText(GetSValue(CustomerColumn(customerRow, "Address1")));
                InsertLines(1);
                if (GetSValue(CustomerColumn(customerRow, "Address2")).Trim() != "")
                {
                    wrdApp.Selection.TypeText(GetSValue(CustomerColumn(customerRow, "Address2")));
                    InsertLines(1);
                }
                wrdApp.Selection.TypeText((GetSValue(CustomerColumn(customerRow, "City")) + " " +
                                           GetSValue(CustomerColumn(customerRow, "State")) + " " +
                                           GetSValue(CustomerColumn(customerRow, "Zip"))).Trim());
                InsertLines(2);

                // Purchases
                wrdApp.Selection.Font.Bold = 1;
                wrdApp.Selection.TypeText("Catalogue Number\tTitle\tPrice\tTax");
                InsertLines(1);
                wrdApp.Selection.Font.Bold = 0;

                double subTotal = 0;
                double taxTotal = 0;
                double total = 0;
                foreach (DataRow orderRow in customerRow.GetChildRows(custOrderRel))
                {
                    wrdApp.Selection.TypeText(GetSValue(orderRow["CatalogueNumber"]) + "\t" +
                                              GetSValue(orderRow["Title"]) + "\t" +
                                              "$" + GetDValue(orderRow["Price"]).ToString("0.00", CultureInfo.InvariantCulture) + "\t" +
                                              "$" + GetDValue(orderRow["Tax"]).ToString("0.00", CultureInfo.InvariantCulture));
                    InsertLines(1);
                    subTotal += GetDValue(orderRow["Price"]);
                    taxTotal += GetDValue(orderRow["Tax"]);
                    total += GetDValue(orderRow["FullPrice"]);
                }

                InsertLines(1);
                wrdApp.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphRight;
                wrdApp.Selection.TypeText("Sub Total: $" + subTotal.ToString("0.00", CultureInfo.InvariantCulture));
                InsertLines(1);
                wrdApp.Selection.TypeText("Tax: $" + taxTotal.ToString("0.00", CultureInfo.InvariantCulture));
                InsertLines(1);
                wrdApp.Selection.Font.Bold = 1;
                wrdApp.Selection.TypeText("Total: $" + total.ToString("0.00", CultureInfo.InvariantCulture));
                wrdApp.Selection.Font.Bold = 0;
                InsertLines(1);
                wrdApp.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
            }

            Cursor.Current = Cursors.Default;

            SaveFileDialog savedialog = new SaveFileDialog();
            savedialog.FileName = m_RepName;
            savedialog.Filter = String.Format("Word Documents (*.docx)|*.docx");

            if (savedialog.ShowDialog() == DialogResult.OK)
            {
                // The existing file is deleted first so that SaveAs does not stop on an overwrite
                // prompt.
                if (savedialog.CheckPathExists)
                    File.Delete(savedialog.FileName);

                wrdDoc.SaveAs(savedialog.FileName);
            }

            wrdDoc.Close(false);
        }

        /// <summary>
        /// The parent table selects Company.* and Customers.* together, so the address columns
        /// that both tables have come back qualified with the table name.
        /// </summary>
        private static object CustomerColumn(DataRow customerRow, string columnName)
        {
            return customerRow.Table.Columns.Contains("Customers." + columnName)
                ? customerRow["Customers." + columnName]
                : customerRow[columnName];
        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Quits Word and closes the connection; repeated calls return early.
        /// </summary>
        public void Dispose()
        {
            if (Disposed)
                return;

            wrdApp.Quit(false);
            con.Dispose();

            Disposed = true;
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
