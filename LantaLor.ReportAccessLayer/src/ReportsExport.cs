/*
 * Builds auction reports from an OLE DB database queried in Access SQL (IIf, Val, Trim, IsNull)
 * and writes them as Excel workbooks through Office interop, as CSV files, or as Word documents
 * through helper report classes. Each public method runs its own queries against the static
 * ConnectionString, loads the results into a DataTable or DataSet, and passes them to one of the
 * shared paths. ExportToExcel writes a header row plus one row per record to a file the user
 * picks. WriteCsv writes a temporary data.csv, and ExportToCSV then copies it to the chosen path,
 * so the two must be called in that order. Export2Excel and Export2ExcelPaymentAll lay out their
 * sheets cell by cell themselves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace LantaLor.ReportAccessLayer
{
    /// <summary>
    /// Dispose only sets a flag and suppresses finalization; it does not close con or any Excel
    /// instance.
    /// </summary>
    public class ReportsExport : IDisposable
    {
        /// <summary>
        /// Static, so it is shared by every instance and read by every query that takes a
        /// connection string; each constructor call overwrites it, and the most recently
        /// constructed instance decides which database all instances query.
        /// </summary>
        public static string ConnectionString;
        /// <summary>
        /// Starting folder for every save dialog this class opens; left null, the dialog uses its
        /// own default folder.
        /// </summary>
        public string InitialDir = null;
        /// <summary>
        /// SingleInvoiceExportToWord has a parameter with the same name, which hides this field
        /// inside that method.
        /// </summary>
        public long SelectedPaddleNumber;
        /// <summary>
        /// When true, SingleInvoiceExportToWord skips all work and returns false.
        /// </summary>
        public bool SelectionCancelled;
        public bool SelectionMade;

        /// <summary>
        /// Field initialisers run before the constructor body, so the constructor hands this
        /// connection the instance's connection string. Only Export2ExcelPaymentAll uses it.
        /// </summary>
        private readonly OleDbConnection con = new OleDbConnection(ConnectionString);

        private Microsoft.Office.Interop.Excel.Worksheet ws = new Microsoft.Office.Interop.Excel.Worksheet();

        /// <summary>
        /// By the time this body runs, the con initialiser has already read the previous static
        /// value, which is why the connection's string is set again here.
        /// </summary>
        public ReportsExport(string connectionString)
        {
            // Writing the static field here changes the database used by every other live instance
            // as well.
            ConnectionString = connectionString;
            con.ConnectionString = connectionString;
            Disposed = false;
        }

        /// <summary>
        /// Set to true by the first Dispose call and checked by later calls.
        /// </summary>
        private bool Disposed { get; set; }

        /// <summary>
        /// Repeat calls return at once, so calling Dispose more than once is harmless.
        /// </summary>
        public void Dispose()
        {
            if (Disposed)
                return;

            Disposed = true;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Asks for a path, loads every bid joined with its customer and item, writes a sheet with
        /// a title block, five columns ordered by catalogue number and a bold SUM total row, saves
        /// it and opens the saved file.
        /// </summary>
        public bool Export2Excel()
        {
            // Excel is started before the dialog is shown, so a cancelled dialog still leaves an
            // instance; the else branch closes its workbooks.
            var excel = new Microsoft.Office.Interop.Excel.Application();

            var returnValue = false;
            var saveDialog = new SaveFileDialog();
            object workBook = null;
            int i, j;
            var recordCount = 0;
            var firstRow = 0;
            var lastRow = 0;
            var MyFileName = "";
            try
            {
                saveDialog.InitialDirectory = InitialDir;
                saveDialog.FilterIndex = 1;
                saveDialog.Title = "Select file to export ";
                saveDialog.FileName = "Purchases by Catalogue Number";

                // Any result other than OK goes to the else branch, so nothing is queried or
                // written.
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    MyFileName = saveDialog.FileName;
                    if (string.IsNullOrEmpty(MyFileName))
                    {
                        MessageBox.Show("File Name is Empty");
                        return returnValue;
                    }

                    // The code reads the title as "Items.Title", the name the provider gives a
                    // column that appears in more than one joined table under "*". FullNames is
                    // built as "Last,First" with no space after the comma.
                    var adapter = new OleDbDataAdapter("SELECT Customers.LastName+','+Customers.FirstName AS FullNames, * FROM (Bids INNER JOIN Customers ON Customers.CustomerID=Bids.CustomerID) INNER JOIN Items ON Items.ItemID=Bids.ItemID ORDER BY CatalogueNumber",
                        ConnectionString);
                    var dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    // With zero rows the method shows a message and returns before any workbook is
                    // created.
                    if (dataSet.Tables[0].Rows.Count < 1)
                    {
                        MessageBox.Show("No Records Found.");
                        return returnValue;
                    }

                    // Saving goes through Workbooks[1], which is this workbook because it is the
                    // first one added to a fresh Excel instance.
                    workBook = excel.Workbooks.Add();

                    // Rows 1 to 4 are the title, a blank bold row, today's date and the current
                    // date and time; the column headers go in row 5, so data starts in row 6.
                    excel.Cells[1, 1] = "Items Purchased by Catalogue Number";
                    excel.Cells[1, 1].Font.Bold = true;
                    excel.Cells[2, 1] = "";
                    excel.Cells[2, 1].Font.Bold = true;
                    excel.Cells[3, 1] = DateTime.Today;
                    excel.Cells[3, 1].Font.Bold = true;
                    excel.Cells[4, 1] = DateTime.Now;
                    excel.Cells[4, 1].Font.Bold = true;

                    excel.Cells[5, 1] = "Catalogue#";
                    excel.Cells[5, 2] = "Title";
                    excel.Cells[5, 3] = "Bidder#";
                    excel.Cells[5, 4] = "Attendee";
                    excel.Cells[5, 5] = "Price";
                    for (i = 1; i <= 5; i++)
                        excel.Cells[5, i].Font.Bold = true;

                    // firstRow is the next row to write and advances once per record; lastRow
                    // stays at 6 and marks the first data row for the SUM formula.
                    firstRow = 6;
                    lastRow = firstRow;

                    // Each record fills columns 1 to 5 in a fixed order: catalogue number, title,
                    // paddle number, full name, price.
                    for (i = 0; i <= dataSet.Tables[0].Rows.Count - 1; i++)
                    {
                        j = 1;
                        // A DBNull value becomes an empty cell; any other value is written as its
                        // trimmed string form.
                        if (!(dataSet.Tables[0].Rows[i]["CatalogueNumber"] == DBNull.Value))
                            excel.Cells[firstRow, j] = dataSet.Tables[0].Rows[i]["CatalogueNumber"].ToString().Trim();
                        else
                            excel.Cells[firstRow, j] = "";

                        j++;
                        
                        
                        if (!(dataSet.Tables[0].Rows[i]["Items.Title"] == DBNull.Value))
                            excel.Cells[firstRow, j] = dataSet.Tables[0].Rows[i]["Items.Title"].ToString().Trim();
                        else
                            excel.Cells[firstRow, j] = "";
                       
                        j++;
                        
                        
                        if (!(dataSet.Tables[0].Rows[i]["PaddleNumber"] == DBNull.Value))
                            excel.Cells[firstRow, j] = dataSet.Tables[0].Rows[i]["PaddleNumber"].ToString().Trim();
                        else
                            excel.Cells[firstRow, j] = "";
                        
                        j++;
                        
                        
                        if (!(dataSet.Tables[0].Rows[i]["FullNames"] == DBNull.Value))
                            excel.Cells[firstRow, j] = dataSet.Tables[0].Rows[i]["FullNames"].ToString().Trim();
                        else
                            excel.Cells[firstRow, j] = "";
                        
                        j++;
                        
                        
                        if (!(dataSet.Tables[0].Rows[i]["Price"] == DBNull.Value))
                            excel.Cells[firstRow, j] = dataSet.Tables[0].Rows[i]["Price"].ToString().Trim();
                        else
                            excel.Cells[firstRow, j] = "";

                        firstRow++;
                    }

                    // After the loop firstRow is one past the last data row. For 3 records, rows 6
                    // to 8 hold data, firstRow is 9 and recordCount is 8, so row 9 gets "Total:"
                    // and "=sum(E6:E8)".
                    recordCount = firstRow - 1;
                    excel.Cells[firstRow, 4] = "Total:";
                    excel.Cells[firstRow, 4].Font.Bold = true;
                    excel.Cells[firstRow, 5] = "=sum(E" + lastRow + ":E" + recordCount + ")";
                    excel.Cells[firstRow, 5].Font.Bold = true;
                    // CheckPathExists is the dialog's own setting and is true by default, so any
                    // existing file at the chosen path is deleted before SaveAs; File.Delete does
                    // nothing when the file is absent.
                    if (saveDialog.CheckPathExists)
                        File.Delete(MyFileName);

                   

                    ((Microsoft.Office.Interop.Excel._Workbook) excel.Workbooks[1]).SaveAs(MyFileName, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing,
                        Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing,
                        Type.Missing,
                        Type.Missing, Type.Missing);
                    // Closes the saved workbook before the file is handed to the shell.
                    excel.Workbooks.Close();

                    excel = null;

                    // Opens the saved file with the program the system associates with its type.
                    System.Diagnostics.Process.Start(MyFileName);
                }
                else
                {
                    // On a cancelled dialog no workbook was added, and this only closes the empty
                    // collection.
                    excel.Workbooks.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception is held in a local only, so a failure shows nothing and the method
                // falls through to return false.
                var expmsg = ex.Message;
            }

            return returnValue;
        }

        /// <summary>
        /// Gathers every purchase per customer and passes both tables to ExportPurchaseByAttendees,
        /// which builds the report.
        /// </summary>
        public bool AttendeeExportToExcel()
        {
            var objectDataSet = new DataSet();

            // Bids and non-catalogue purchases are stacked with UNION ALL, so repeated identical
            // lines are all kept. Non-catalogue rows get CatalogueNumber 0 so that both halves
            // share one column layout.
            var dataAdapter = new OleDbDataAdapter(
                "SELECT Customers.CustomerID, CatalogueNumber, Items.Title AS Title, Price " +
                "FROM (Bids INNER JOIN Customers ON Customers.CustomerID=Bids.CustomerID) INNER JOIN Items ON Items.ItemID=Bids.ItemID " +
                "UNION ALL " +
                "SELECT Customers.CustomerID, 0 AS CatalogueNumber,  NonCatalog.ItemName AS Title, NonCatalog.Amount AS Price FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber", 
                ConnectionString);

            // Selects customers with at least one bid or at least one non-catalogue entry. UNION
            // drops the duplicate row for a customer who has both.
            var secondDataAdapter = new OleDbDataAdapter(
                "SELECT LastName+', '+FirstName AS FullNames, * " +
                "FROM Customers " +
                "WHERE CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID=Bids.CustomerID) " +
                "UNION " +
                "SELECT LastName+', '+FirstName AS FullNames, * FROM Customers WHERE PaddleNumber IN (SELECT Customers.PaddleNumber FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber)", 
                ConnectionString);

            // These table names must match the ones passed to ExportPurchaseByAttendees, which
            // looks the tables up by name.
            objectDataSet.Tables.Add("Customer1");
            objectDataSet.Tables.Add("PurchaseOfCustomers");

            secondDataAdapter.Fill(objectDataSet, "Customer1");
            dataAdapter.Fill(objectDataSet, "PurchaseOfCustomers");
            var exportDataInformation = new ExportPurchaseByAttendees(objectDataSet, "Customer1", "PurchaseOfCustomers", "Purchase by Attendees");
            exportDataInformation.CreateReport();

            var returnValue = false;
            return returnValue;
        }

        /// <summary>
        /// Loads the distinct non-catalogue item names and every non-catalogue entry with its
        /// customer, then passes both tables to ExportToOtherBids.
        /// </summary>
        public bool OtherBidExportToExcel()
        {
            var ds = new DataSet();
            var da = new OleDbDataAdapter("SELECT DISTINCT ItemName FROM NonCatalog", ConnectionString);
            // Val sorts by the numeric value of PaddleNumber, so 9 comes before 10 even when the
            // value is stored as text. In Access SQL, '+' gives Null if any part is Null, so a
            // Null MiddleName makes FullName Null.
            var da1 = new OleDbDataAdapter("SELECT *, LastName+', '+FirstName+' '+MiddleName AS FullName" +
                " FROM NonCatalog INNER JOIN Customers ON Customers.PaddleNumber=NonCatalog.PaddleNumber" +
                " ORDER BY Val(Customers.PaddleNumber)", ConnectionString);

            ds.Tables.Add("Receipts");
            ds.Tables.Add("ItemOfReceipts");

            da.Fill(ds, "Receipts");
            da1.Fill(ds, "ItemOfReceipts");
            var r = new ExportToOtherBids(ds, "Receipts", "ItemOfReceipts", "Report Other Bids");
            r.CreateReport();

            var returnValue = false;
            return returnValue;
        }

        /// <summary>
        /// The inner query gives each customer one subtotal from bids and one from non-catalogue
        /// entries, and the outer query adds them together. Example: bids of 50 and 30 plus a
        /// non-catalogue amount of 20 give inner rows of 80 and 20, so AmountPaid is 100.
        /// </summary>
        public bool BidSummaryExportToExcel()
        {
            var myTable = new DataTable();
            // UNION ALL keeps both subtotals even when they are equal; with plain UNION, subtotals
            // of 40 and 40 would collapse into a single 40.
            var objectAdapter = new OleDbDataAdapter(
                "SELECT abc.CustomerID, abc.FullName, abc.PaddleNumber, SUM(abc.AmountPaid) AS AmountPaid " +
                "FROM (SELECT Customers.CustomerID, Customers.LastName + ' ' + Customers.FirstName AS FullName, Customers.PaddleNumber, SUM(Bids.Price) AS AmountPaid " +
                "FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID " +
                "GROUP BY Customers.PaddleNumber, Customers.CustomerID, Customers.LastName, Customers.FirstName " +
                "UNION ALL " +
                "SELECT Customers.CustomerID, Customers.LastName + ' ' + Customers.FirstName AS FullName, Customers.PaddleNumber, SUM(NonCatalog.Amount) AS AmountPaid " +
                "FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber " +
                "GROUP BY Customers.PaddleNumber, Customers.CustomerID, Customers.LastName, Customers.FirstName " +
                ") abc GROUP BY abc.PaddleNumber, abc.CustomerID, abc.fullname ORDER BY abc.PaddleNumber",
                ConnectionString);
            objectAdapter.Fill(myTable);

            // Keys are DataTable column names and values are header captions. Columns with no key
            // here, such as CustomerID, are left out of the sheet.
            var lstCol = new Dictionary<string, string>();

            lstCol.Add("PaddleNumber", "Bidder Number");
            lstCol.Add("FullName", "Bidder Name");
            lstCol.Add("AmountPaid", "AmountPaid");
            ExportToExcel("Bidder Summary", myTable , lstCol);

            var returnValue = false;
            return returnValue;
        }

        /// <summary>
        /// Same query and column selection as BidSummaryExportToExcel, written as CSV instead.
        /// </summary>
        public bool BidSummaryExportToCSV()
        {
            var myTable = new DataTable();
            var objectAdapter = new OleDbDataAdapter(
                "SELECT abc.CustomerID, abc.FullName, abc.PaddleNumber, SUM(abc.AmountPaid) AS AmountPaid " +
                "FROM (SELECT Customers.CustomerID, Customers.LastName + ' ' + Customers.FirstName AS FullName, Customers.PaddleNumber, SUM(Bids.Price) AS AmountPaid " +
                "FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID " +
                "GROUP BY Customers.PaddleNumber, Customers.CustomerID, Customers.LastName, Customers.FirstName " +
                "UNION ALL " +
                "SELECT Customers.CustomerID, Customers.LastName + ' ' + Customers.FirstName AS FullName, Customers.PaddleNumber, SUM(NonCatalog.Amount) AS AmountPaid " +
                "FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber " +
                "GROUP BY Customers.PaddleNumber, Customers.CustomerID, Customers.LastName, Customers.FirstName " +
                ") abc GROUP BY abc.PaddleNumber, abc.CustomerID, abc.fullname ORDER BY abc.PaddleNumber",
                ConnectionString);
            objectAdapter.Fill(myTable);

            var lstCol = new Dictionary<string, string>();

            lstCol.Add("PaddleNumber", "Bidder Number");
            lstCol.Add("FullName", "Bidder Name");
            lstCol.Add("AmountPaid", "AmountPaid");

            // WriteCsv must run first: ExportToCSV only copies the temp file that WriteCsv has
            // just written.
            WriteCsv(myTable, lstCol);
            ExportToCSV("Bidder Summary Report", "data.csv");


            var returnValue = false;
            return returnValue;
        }

    


        /// <summary>
        /// Gives one subtotal of bid prices per item type, plus one "Other Bids" row with the total
        /// of all non-catalogue amounts. The second branch's column takes the name SubTotal from
        /// the first branch.
        /// </summary>
        public bool AuctionSummaryExportToCSV()
        {
            var myTable = new DataTable();
            var objectAdapter = new OleDbDataAdapter("SELECT Type, SUM(Price) AS SubTotal FROM Items INNER JOIN Bids ON Bids.ItemID=Items.ItemID GROUP BY Type " +
                "UNION SELECT 'Other Bids' AS Type, SUM(Amount) FROM NonCatalog", ConnectionString);
            objectAdapter.Fill(myTable);

            // A null column map is handed on to Exporter as it is; how Exporter treats it is
            // decided there.
            WriteCsv(myTable, null );
            ExportToCSV("Auction Summary Report" , "data.csv");


            var returnValue = false;
            return returnValue;
        }


        /// <summary>
        /// Groups all items by Category with the total estimated value, the total price paid and
        /// their ratio. The LEFT JOIN keeps items that have no bids; their Null Price is ignored by
        /// SUM.
        /// </summary>
        public bool SalesSummaryExportToCSV()
        {
            var myTable = new DataTable();
            // The IIf gives a ratio of 0 when a category's value sums to 0. Example: value 200 and
            // price 150 give 0.75.
            var objectAdapter = new OleDbDataAdapter("SELECT Category, SUM(Value1) As TotalValue, SUM(Price) As TotalPrice,  iif( SUM(Value1)=0,0, SUM(Price)/SUM(Value1)) As Percentage FROM (Items LEFT JOIN Bids ON Items.ItemID=Bids.ItemID) GROUP BY Category ORDER BY Category", ConnectionString);
            objectAdapter.Fill(myTable);
            WriteCsv(myTable);
            ExportToCSV("Sales Summary Report" , "data.csv" );
            var returnValue = false;
            return returnValue;
        }

        /// <summary>
        /// Same report as SalesSummaryExportToCSV but grouped by Type. Here the ratio refers to the
        /// aliases TotalValue and TotalPrice instead of repeating the SUM expressions.
        /// </summary>
        public bool TypeSummaryExportToCSV()
        {
            var myTable = new DataTable();
            var objectAdapter = new OleDbDataAdapter("SELECT Type, SUM(Value1) As TotalValue, SUM(Price) As TotalPrice, IIf([TotalValue]=0,0,[TotalPrice]/[TotalValue]) As Percentage FROM (Items LEFT JOIN Bids ON Items.ItemID=Bids.ItemID) GROUP BY Type ORDER BY Type", ConnectionString);
            objectAdapter.Fill(myTable);
            WriteCsv(myTable);
            ExportToCSV("Sales By Type Summary" , "data.csv" );
            var returnValue = false;
            return returnValue;
        }

        /// <summary>
        /// An empty column map makes ExportToExcel use every query column, with its name as the
        /// header.
        /// </summary>
        public bool TypeSummaryExportToExcel()
        {
            var myTable = new DataTable();
            var objectAdapter = new OleDbDataAdapter("SELECT Type, SUM(Value1) As TotalValue, SUM(Price) As TotalPrice,   IIf([TotalValue]=0,0,[TotalPrice]/[TotalValue]) As Percentage FROM (Items LEFT JOIN Bids ON Items.ItemID=Bids.ItemID) GROUP BY Type ORDER BY Type", ConnectionString);
            objectAdapter.Fill(myTable);

            var lstCol = new Dictionary<string, string>();
       
            ExportToExcel("Sales By Type Summary", myTable,lstCol);
            var returnValue = false;
            return returnValue;
        }

        /// <summary>
        /// The LEFT OUTER JOIN with a Null BidID keeps only items that have no bid row at all.
        /// </summary>
        public bool withoutBidExportToExcel()
        {
            var myTable = new DataTable();
            var objectAdapter = new OleDbDataAdapter("SELECT Items.CatalogueNumber, Items.Title, Items.Value1, Items.StartingBid, Items.DonorLastName+', '+ Items.DonorFirstName As DonorFullName, Bids.BidID FROM (Items LEFT OUTER JOIN Bids ON Items.ItemID = Bids.ItemID) WHERE (Bids.BidID IS NULL) ORDER BY CatalogueNumber", ConnectionString);
            objectAdapter.Fill(myTable);
            var lstCol = new Dictionary<string, string>();
          
            // The sheet shows Donor before Value, which is a different order from the SELECT list.
            // BidID is selected but has no entry, so it is not exported.
            lstCol.Add("CatalogueNumber", "Catalogue Number");
            lstCol.Add("Title", "Title");
            lstCol.Add("DonorFullName", "Donor");
            lstCol.Add("Value1", "Value");
            lstCol.Add("StartingBid", "Starting Bid");
            ExportToExcel("Items Without Bids", myTable,lstCol);

            var returnValue = false;
            return returnValue;
        }

        /// <summary>
        /// Same selection as withoutBidExportToExcel, written as CSV.
        /// </summary>
        public bool withoutBidExportToCSV()
        {
            var myTable = new DataTable();
            var objectAdapter = new OleDbDataAdapter("SELECT Items.CatalogueNumber, Items.Title, Items.Value1, Items.StartingBid, Items.DonorLastName+', '+ Items.DonorFirstName As DonorFullName, Bids.BidID FROM (Items LEFT OUTER JOIN Bids ON Items.ItemID = Bids.ItemID) WHERE (Bids.BidID IS NULL) ORDER BY CatalogueNumber", ConnectionString);
            objectAdapter.Fill(myTable);
            var lstCol = new Dictionary<string, string>();

            lstCol.Add("CatalogueNumber", "Catalogue Number");
            lstCol.Add("Title", "Title");
            lstCol.Add("DonorFullName", "Donor");
            lstCol.Add("Value1", "Value");
            lstCol.Add("StartingBid", "Starting Bid");
           
            WriteCsv(myTable, lstCol);
            ExportToCSV("Items Without Bids Report" , "data.csv");



            var returnValue = false;
            return returnValue;
        }

  

        /// <summary>
        /// With an empty map, the headers are the query's column names, Type and SubTotal.
        /// </summary>
        public bool AuctionExportToExcel()
        {
            var myTable = new DataTable();
            var objectAdapter = new OleDbDataAdapter("SELECT Type, SUM(Price) AS SubTotal FROM Items INNER JOIN Bids ON Bids.ItemID=Items.ItemID GROUP BY Type " +
                "UNION SELECT 'Other Bids' AS Type, SUM(Amount) FROM NonCatalog", ConnectionString);
            objectAdapter.Fill(myTable);
            var lstCol = new Dictionary<string, string>();

            
     
            ExportToExcel("Auction Summary", myTable,lstCol);

            var returnValue = false;
            return returnValue;
        }

        /// <summary>
        /// Excel form of SalesSummaryExportToCSV, with all columns written under their query names.
        /// </summary>
        public bool SalesExportToExcel()
        {
            var myTable = new DataTable();
            var objectAdapter = new OleDbDataAdapter("SELECT Category, SUM(Value1) As TotalValue, SUM(Price) As TotalPrice,iif( SUM(Value1)=0,0, SUM(Price)/SUM(Value1)) As Percentage FROM (Items LEFT JOIN Bids ON Items.ItemID=Bids.ItemID) GROUP BY Category ORDER BY Category", ConnectionString);
            objectAdapter.Fill(myTable);
            var lstCol = new Dictionary<string, string>();

  
            ExportToExcel("Sales Summary", myTable,lstCol);

            var returnValue = false;
            return returnValue;
        }

        /// <summary>
        /// XlsFileName serves only as the dialog title and the suggested file name. txtFileName
        /// names the temp file to copy, which must be the "data.csv" that WriteCsv writes.
        /// </summary>
        private void ExportToCSV(string XlsFileName , string txtFileName)
        {
            var saveDialog = new SaveFileDialog();
            saveDialog.InitialDirectory = InitialDir;
            saveDialog.Filter = "CSV files|*.csv";
            saveDialog.FilterIndex = 1;
            saveDialog.DefaultExt = "*.csv";
            saveDialog.Title = "Select file to export " + XlsFileName + " to";
            saveDialog.FileName = XlsFileName;

         

            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
              // Path.GetTempPath returns a path ending in a separator, so plain concatenation
              // forms the full file name. The copy overwrites any existing target. If the dialog
              // is cancelled, nothing is copied and the temp file stays.
              File.Copy( Path.GetTempPath() + txtFileName, saveDialog.FileName, true);
            }
        }

        /// <summary>
        /// Writes one row per bid with its ID, catalogue number, paddle number, price and activity,
        /// using the query's aliases as headers.
        /// </summary>
        public bool BidExportToExcel()
        {
            var myTable = new DataTable();
            var objectAdapter = new OleDbDataAdapter("SELECT [Bids.BidID] As ID,[Items.CatalogueNumber] As CatalogueNumber,[Customers.PaddleNumber] As PaddleNumber,[Bids.Price] As Price,[Bids.Activity] As Activity FROM (Bids INNER JOIN Customers ON Customers.CustomerID=Bids.CustomerID) INNER JOIN Items ON Items.ItemID=Bids.ItemID", ConnectionString);
            objectAdapter.Fill(myTable);

            var lstCol = new Dictionary<string, string>();
        
        
            ExportToExcel("Bids", myTable,lstCol);
            
            var returnValue = false;
            return returnValue;
        }

        public bool BidExportToExcel1()
        {
            var myTable = new DataTable();
            var objectAdapter = new OleDbDataAdapter("SELECT [Bids.BidID] As ID,[Items.CatalogueNumber] As CatalogueNumber,[Customers.PaddleNumber] As PaddleNumber,[Bids.Price] As Price,[Bids.Activity] As Activity FROM (Bids INNER JOIN Customers ON Customers.CustomerID=Bids.CustomerID) INNER JOIN Items ON Items.ItemID=Bids.ItemID", ConnectionString);
            objectAdapter.Fill(myTable);
            var lstCol = new Dictionary<string, string>();

            var returnValue = false;
            return returnValue;
        }

        /// <summary>
        /// The column map is passed to Exporter as LstCol. CsvFromDatatable's text is written to
        /// data.csv in the temp folder, replacing any previous content, in the system's default
        /// ANSI code page.
        /// </summary>
        private void WriteCsv(DataTable table, Dictionary<string, string> lstCol = null)
        {
            var csvExport = new Exporter();
            csvExport.LstCol = lstCol;
            // The file name is fixed here, so each CSV export overwrites the previous one;
            // ExportToCSV has to be called right after this method to keep the result.
            var textWriter = new StreamWriter(Path.GetTempPath() + "data.csv", false, Encoding.Default);
          
            textWriter.Write(csvExport.CsvFromDatatable(table));
            textWriter.Close();
        }

        /// <summary>
        /// lstCol must not be null, because its Count is read first; every caller passes at least
        /// an empty dictionary. A failure anywhere inside the try, such as a key that is not a
        /// column of dt, is shown in a message box and nothing is saved.
        /// </summary>
        private void ExportToExcel(string XlsFileName, DataTable dt, Dictionary<string, string> lstCol)
        {
            // Excel starts before the dialog is shown, so cancelling still creates an instance,
            // which is then dropped at the end.
            var xlApp = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook xlWorkBook = null;
            Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet = null;
            try
            {
                var saveDialog = new SaveFileDialog();
                saveDialog.InitialDirectory = InitialDir;
                saveDialog.FilterIndex = 1;
                saveDialog.Title = "Select file to export " + XlsFileName + " to";
                saveDialog.FileName = XlsFileName;

                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    xlWorkBook = xlApp.Workbooks.Add();

                    // The new worksheet added to the new workbook is where all cells are written.
                    xlWorkSheet = xlWorkBook.Worksheets.Add();

                    int i = 0; 
                    // With a non-empty map, the captions come from the values; with an empty map,
                    // every DataTable column name is used.
                    if (lstCol.Count > 0)
                    {
                        foreach (var col in lstCol.Values)
                        {
                            i++;
                            xlWorkSheet.Cells[1, i] = col;
                        }
                    }
                    else
                    {
                        foreach (DataColumn col in dt.Columns)
                        {
                            i++;                        
                            xlWorkSheet.Cells[1, i] = col.ColumnName;
                        }
                    }      
             

                    // r counts data rows from 1, and r + 1 skips the header, so the first record
                    // lands in row 2.
                    int r = 0;
                    if (lstCol.Count > 0)
                    {
                        foreach (DataRow row in dt.Rows)
                        {               
                            r++;
                            i = 0;
                            // Captions and data both walk the same dictionary, so each value sits
                            // under the caption that belongs to its key.
                            foreach (var key in lstCol.Keys)
                            {
                                i++;
                                xlWorkSheet.Cells[r + 1, i] = row[key];
                            }                  

                        }
                    }
                    else
                    {
                        foreach (DataRow row in dt.Rows)
                        {

                            r++;
                            i = 0;
                            foreach (DataColumn col in dt.Columns)
                            {
                                i++;
                                xlWorkSheet.Cells[r + 1, i] = row[col.ColumnName];
                            }

                        }
                    }


                    // Saves under the exact name chosen in the dialog, with the remaining options
                    // left to Excel's defaults.
                    xlWorkBook.SaveAs(saveDialog.FileName, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing,
                        Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing,
                        Type.Missing,
                        Type.Missing, Type.Missing);
                    xlWorkBook.Close(Type.Missing, Type.Missing, Type.Missing);
                }
                else
                {
                    // A cancelled dialog is reported as an error and the method returns without
                    // creating a workbook.
                    MessageBox.Show("Select a file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Export to excel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            xlApp = null;
            xlWorkBook = null;
            xlWorkSheet = null;
        }

        /// <summary>
        /// Builds a payments sheet grouped by bidder: one line per payment row, a bold Total line
        /// for each bidder, and a Grand Total line at the end. This is the only method that queries
        /// through the con field instead of the connection string.
        /// </summary>
        public bool Export2ExcelPaymentAll()
        {
            var excel = new Microsoft.Office.Interop.Excel.Application();

            var returnValue = false;
            var saveDialog = new SaveFileDialog();
            object workBook = null;
            int i;
            var recordCount = 0;
            var firstRow = 0;
            var lastRow = 0;
            double total = 0;
            double paidTotal = 0;
            var Fname = "";
            try
            {
                saveDialog.InitialDirectory = InitialDir;
                saveDialog.FilterIndex = 1;
                saveDialog.Title = "Select file to export ";
                saveDialog.FileName = "Payments";

                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    Fname = saveDialog.FileName;
                    if (string.IsNullOrEmpty(Fname))
                    {
                        MessageBox.Show("File is Empty");
                        return returnValue;
                    }

                    var dataSet = new DataSet();
                    // IsNull turns a missing payment amount into 0. ORDER BY PaddleNumber places
                    // each bidder's rows next to each other, and the loop relies on that to detect
                    // where a bidder's group ends.
                    var adapter3 =
                        new OleDbDataAdapter(
                            "SELECT Balance, CustomerID, PaddleNumber, LastName, FirstName, MiddleName, IfExpress, SumOfPrice, IIf(IsNull(PaymentsBalanceMethod.SumOfAmount), 0, PaymentsBalanceMethod.SumOfAmount) AS SumOfAmount, Method, LastName + ', ' + FirstName + ' ' + MiddleName AS FullName FROM PaymentsBalanceMethod ORDER BY PaddleNumber", con);
                    adapter3.Fill(dataSet);

                    // The check guarantees at least one row, which the closing Total block needs
                    // when it reads Rows[i - 1].
                    if (dataSet.Tables[0].Rows.Count < 1)
                    {
                        MessageBox.Show("No Record Found");
                        return returnValue;
                    }

                    workBook = excel.Workbooks.Add();

                    excel.Cells[1, 1] = "Payments";
                    excel.Cells[1, 1].Font.Bold = true;
                    excel.Cells[2, 1] = "";
                    excel.Cells[2, 1].Font.Bold = true;
                    excel.Cells[3, 1] = DateTime.Today;
                    excel.Cells[3, 1].Font.Bold = true;
                    excel.Cells[4, 1] = DateTime.Now;
                    excel.Cells[4, 1].Font.Bold = true;
                    excel.Cells[5, 1] = "Bidder#";
                    excel.Cells[5, 2] = "Name";
                    excel.Cells[5, 3] = "Amount Due";
                    excel.Cells[5, 4] = "Paid";
                    excel.Cells[5, 5] = "Method";
                    excel.Cells[5, 6] = "Balance";
                    for (i = 1; i <= 6; i++) excel.Cells[5, i].Font.Bold = true;
                    double sumOfPrice = 0;
                    firstRow = 6;
                    lastRow = firstRow;
                    double paid = 0;
                    // For each row, column 4 gets the paid amount and column 5 the method; columns
                    // 3 and 6 are written only on Total lines. When the paddle number differs from
                    // the previous row's, the previous bidder's Total line is written first.
                    for (i = 0; i <= dataSet.Tables[0].Rows.Count - 1; i++)
                    {
                        // The first row always starts a group, so it is written and its amount
                        // starts both paid and paidTotal.
                        if (i == 0)
                        {
                            if (!(dataSet.Tables[0].Rows[i]["PaddleNumber"] == DBNull.Value))
                                excel.Cells[firstRow, 1] = dataSet.Tables[0].Rows[i]["PaddleNumber"].ToString().Trim();
                            else
                                excel.Cells[firstRow, 1] = "";

                            if (!(dataSet.Tables[0].Rows[i]["FullName"] == DBNull.Value))
                                excel.Cells[firstRow, 2] = dataSet.Tables[0].Rows[i]["FullName"].ToString().Trim();
                            else
                                excel.Cells[firstRow, 2] = "";


                            excel.Cells[firstRow, 4] = dataSet.Tables[0].Rows[i]["SumOfAmount"].ToString().Trim();


                            if (!(dataSet.Tables[0].Rows[i]["Method"] == DBNull.Value))
                                excel.Cells[firstRow, 5] = dataSet.Tables[0].Rows[i]["Method"].ToString().Trim();
                            else
                                excel.Cells[firstRow, 5] = "";

                            paidTotal += Convert.ToDouble(dataSet.Tables[0].Rows[i]["SumOfAmount"].ToString().Trim());
                            paid += Convert.ToDouble(dataSet.Tables[0].Rows[i]["SumOfAmount"].ToString().Trim());

                            firstRow++;
                        }
                        else
                        {
                            // Same bidder as the previous row: the amount is added to the running
                            // group and grand totals, and the line itself is written below.
                            if (Equals(dataSet.Tables[0].Rows[i]["PaddleNumber"], dataSet.Tables[0].Rows[i - 1]["PaddleNumber"]))
                            {
                                paid += Math.Round(Convert.ToDouble(dataSet.Tables[0].Rows[i]["SumOfAmount"]), 2);
                                paidTotal += Math.Round(Convert.ToDouble(dataSet.Tables[0].Rows[i]["SumOfAmount"]), 2);
                            }
                            else
                            {
                                // Writes the finished group's Total line. The amount due is the
                                // SumOfPrice of that group's last row, and the balance is due
                                // minus paid; a Null SumOfPrice leaves the due cell empty and
                                // makes the balance equal to minus paid.
                                if (i != 0)
                                {
                                    sumOfPrice = 0;
                                    excel.Cells[firstRow, 1] = "Total";
                                    excel.Cells[firstRow, 1].Font.Bold = true;
                                    if (!(dataSet.Tables[0].Rows[i - 1]["SumOfPrice"] == DBNull.Value))
                                    {
                                        sumOfPrice = Math.Round(Convert.ToDouble(dataSet.Tables[0].Rows[i - 1]["SumOfPrice"]), 2);
                                        excel.Cells[firstRow, 3] = Math.Round(Convert.ToDouble(dataSet.Tables[0].Rows[i - 1]["SumOfPrice"]), 2);
                                    }
                                    else
                                        excel.Cells[firstRow, 3] = "";
                                    excel.Cells[firstRow, 3].Font.Bold = true;

                                    excel.Cells[firstRow, 4] = paid;
                                    excel.Cells[firstRow, 4].Font.Bold = true;

                                    excel.Cells[firstRow, 6] = sumOfPrice - paid;
                                    excel.Cells[firstRow, 6].Font.Bold = true;
                                    // paid restarts from the new bidder's first amount, so that
                                    // amount is counted in exactly one group.
                                    paid = Convert.ToDouble(dataSet.Tables[0].Rows[i]["SumOfAmount"].ToString().Trim());
                                    paidTotal += Math.Round(Convert.ToDouble(dataSet.Tables[0].Rows[i]["SumOfAmount"]), 2);
                                    firstRow++;

                                }
                            }
                            excel.Cells[firstRow, 1] = dataSet.Tables[0].Rows[i]["PaddleNumber"].ToString().Trim();
                            if (!(dataSet.Tables[0].Rows[i]["FullName"] == DBNull.Value))
                                excel.Cells[firstRow, 2] = dataSet.Tables[0].Rows[i]["FullName"].ToString().Trim();
                            else
                                excel.Cells[firstRow, 2] = "";

                          
                            excel.Cells[firstRow, 4] = Math.Round(Convert.ToDouble(dataSet.Tables[0].Rows[i]["SumOfAmount"]), 2);

                            if (!(dataSet.Tables[0].Rows[i]["Method"] == DBNull.Value))
                                excel.Cells[firstRow, 5] = dataSet.Tables[0].Rows[i]["Method"].ToString().Trim();
                            else
                                excel.Cells[firstRow, 5] = "";
                            firstRow++;

                        }
                    }

                    // After the loop, i equals the row count, so Rows[i - 1] is the last row; this
                    // closes the final bidder's group, which no later row triggers.
                    sumOfPrice = 0;
                    excel.Cells[firstRow, 1] = "Total";

                    excel.Cells[firstRow, 1].Font.Bold = true;

                    if (!(dataSet.Tables[0].Rows[i - 1]["SumOfPrice"] == DBNull.Value))
                    {
                        sumOfPrice = Math.Round(Convert.ToDouble(dataSet.Tables[0].Rows[i - 1]["SumOfPrice"]), 2);
                        excel.Cells[firstRow, 3] = Math.Round(Convert.ToDouble(dataSet.Tables[0].Rows[i - 1]["SumOfPrice"]), 2);
                    }
                    
                    else
                        excel.Cells[firstRow, 3] = "";
                    excel.Cells[firstRow, 3].Font.Bold = true;

                    excel.Cells[firstRow, 4] = paid;
                    excel.Cells[firstRow, 4].Font.Bold = true;

                    excel.Cells[firstRow, 6] = sumOfPrice - paid;
                    excel.Cells[firstRow, 6].Font.Bold = true;


                    firstRow++;
                    // recordCount is the final Total row. Example: one bidder with payments of 30
                    // and 20 and SumOfPrice 100 gives rows 6 and 7 and a Total in row 8 showing
                    // 100, 50 and 50. The grand total then goes in row 9 with "=sum(C6:C8)".
                    recordCount = firstRow - 1;
            
                    excel.Cells[firstRow, 1] = "Grand Total:";
                    excel.Cells[firstRow, 1].Font.Bold = true;

                    // Payment lines leave columns C and F empty, so these SUM formulas add up only
                    // the Total lines.
                    excel.Cells[firstRow, 3] = "=sum(C" + lastRow + ":C" + recordCount + ")";
                    excel.Cells[firstRow, 3].Font.Bold = true;

                    // Column D holds both payment lines and Total lines, so a SUM over it would
                    // count each payment twice; the accumulated paidTotal is written instead.
                    excel.Cells[firstRow, 4] = paidTotal;
                    excel.Cells[firstRow, 4].Font.Bold = true;

                    excel.Cells[firstRow, 6] = "=sum(F" + lastRow + ":F" + recordCount + ")";
                    excel.Cells[firstRow, 6].Font.Bold = true;

                    ((Microsoft.Office.Interop.Excel._Workbook) excel.Workbooks[1]).SaveAs(Fname, Type.Missing,
                        Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing, Type.Missing);
                    excel.Workbooks.Close();
                    excel = null;

                    // Opens the saved workbook with the program the system associates with its
                    // type.
                    System.Diagnostics.Process.Start(Fname);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            return returnValue;
        }

        /// <summary>
        /// Loads invoice headers for every customer with a bid or a non-catalogue entry, plus every
        /// bid line, and passes both to ExportInvoiceToWord along with the connection string.
        /// </summary>
        public void AttendeeExportToWord()
        {
            var objectDataSet = new DataSet();
            // FullNames is "Title Last, First and PartnerFirst" when the partner has the same last
            // name and a non-blank first name, "Title Last" when FirstName is empty, and otherwise
            // "Title Last, First". Example: Mr, L, F, partner P with last name L gives "Mr L, F
            // and P". Listing Company in FROM pairs each customer row with every Company row.
            var objectAdapter = new OleDbDataAdapter("SELECT " +
                                                   "IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), " +
                                                   "IIF(FirstName = '', Trim(Title + ' ' + LastName)," +
                                                   "Trim(Title + ' ' + LastName + ', ' + FirstName + ' and ' + PartnerFirstName))," +
                                                   "IIF(FirstName = '', Trim(Title + ' ' + LastName)," +
                                                   "Trim(Title + ' ' + LastName + ', ' + FirstName))) AS FullNames, " +
                                                   "Trim(Title + ' ' + FirstName + ' ' + LastName) AS FullName, * " +
                                                   "FROM Company, Customers " +
                                                   "WHERE (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID)) " +
                                                   "OR (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber)) ORDER BY PaddleNumber", ConnectionString);
            objectDataSet.Tables.Add("InvoicesPaddleNumber");
            objectDataSet.Tables.Add("ItemsOnInvoicesByPaddleNumber");
            var NumberOfRowsTotal = objectAdapter.Fill(objectDataSet, "InvoicesPaddleNumber");
            // Tax is Price times Surcharge only when IfSurcharge is true and Surcharge is not
            // Null, and 0 otherwise; FullPrice adds it to Price. Example: Price 100 and Surcharge
            // 0.08 give Tax 8 and FullPrice 108.
            var objectAdapter1 = new OleDbDataAdapter("SELECT IIf(IfSurcharge=True AND Surcharge Is Not Null,Price*Surcharge,0) AS Tax, Price+IIf(IfSurcharge=True AND Surcharge Is Not Null,Price*Surcharge,0) AS FullPrice, Company.*, Bids.*, Items.ItemID, Items.Title, Items.CatalogueNumber,Items.Value1, Items.DonorLastName, Items.DonorFirstName, Items.Category, Items.Type, Items.Company, Items.Address1,Items.Address2, Items.City, Items.Phone, Items.State, Items.Zip, Items.IfSurcharge, Items.LabelChoice FROM Company, Items INNER JOIN Bids ON Items.ItemID = Bids.ItemID ", ConnectionString);

            NumberOfRowsTotal = objectAdapter1.Fill(objectDataSet, "ItemsOnInvoicesByPaddleNumber");
            var wordReport = new ExportInvoiceToWord(objectDataSet, "InvoicesPaddleNumber", "ItemsOnInvoicesByPaddleNumber", "Report by bidder no.", ConnectionString);
            wordReport.CreateReport();
        }

        /// <summary>
        /// Builds the Word invoice for one paddle number. The parameter hides the field of the same
        /// name.
        /// </summary>
        public bool SingleInvoiceExportToWord(int SelectedPaddleNumber)
        {
            var returnValue = false;
            if (!SelectionCancelled)
            {
                var objectDataSet = new DataSet();
                // AND binds tighter than OR, so this WHERE returns every customer with a bid, plus
                // any customer with a non-catalogue entry whose paddle matches. The loop below
                // removes the rows for other paddle numbers. The paddle number is inserted into
                // the SQL as a number.
                var objectAdapter = new OleDbDataAdapter("SELECT " +
                                                       "IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), " +
                                                       "IIF(FirstName = '', Trim(Title + ' ' + LastName)," +
                                                       "Trim(Title + ' ' + LastName + ', ' + FirstName + ' and ' + PartnerFirstName))," +
                                                       "IIF(FirstName = '', Trim(Title + ' ' + LastName)," +
                                                       "Trim(Title + ' ' + LastName + ', ' + FirstName))) AS FullNames, " +
                                                       "Trim(Title + ' ' + FirstName + ', ' + LastName) AS FullName, * " +
                                                       "FROM Company, Customers " +
                                                       "WHERE (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID)) " +
                                                       "OR (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber)) " +
                                                       "AND Customers.PaddleNumber = " + SelectedPaddleNumber + "", ConnectionString);

                objectDataSet.Tables.Add("InvoicesOfCustomer");
                var NumberOfRowsTotal = objectAdapter.Fill(objectDataSet, "InvoicesOfCustomer");

                // Rows loaded by Fill are Unchanged, so Delete only marks them and indexes stay
                // stable during the loop; AcceptChanges then removes the marked rows. A
                // PaddleNumber that is not an integer makes Convert.ToInt32 throw.
                for (var i = 0; i <= objectDataSet.Tables["InvoicesOfCustomer"].Rows.Count - 1; i++)
                {
                    if (Convert.ToInt32(objectDataSet.Tables["InvoicesOfCustomer"].Rows[i]["PaddleNumber"].ToString()) !=
                        SelectedPaddleNumber)
                    {
                        objectDataSet.Tables["InvoicesOfCustomer"].Rows[i].Delete();
                    }
                }
                objectDataSet.AcceptChanges();
                objectDataSet.EnforceConstraints = false;

                // This second query is not filtered by paddle, so every bid line for every bidder
                // is loaded. FullName in the first query is "Title First, Last", with a comma,
                // unlike the all-attendee version.
                objectAdapter = new OleDbDataAdapter("SELECT IIf(IfSurcharge=True AND Surcharge Is Not Null,Price*Surcharge,0) AS Tax, Price+IIf(IfSurcharge=True AND Surcharge Is Not Null,Price*Surcharge,0) AS FullPrice, Company.*, Bids.*, Items.ItemID, Items.Title, Items.CatalogueNumber, Items.Value1, Items.DonorLastName, Items.DonorFirstName, Items.Category, Items.Type, Items.Company, Items.Address1, Items.Address2, Items.City, Items.Phone, Items.State, Items.Zip, Items.IfSurcharge,Items.LabelChoice FROM Company, Items INNER JOIN Bids ON Items.ItemID = Bids.ItemID", ConnectionString);

                objectDataSet.Tables.Add("ItemsOnInvoiceOfCustomer");
                NumberOfRowsTotal = objectAdapter.Fill(objectDataSet, "ItemsOnInvoiceOfCustomer");

                // The emptiness check comes after both fills, so the item query runs even when no
                // invoice row remains.
                if (objectDataSet.Tables["InvoicesOfCustomer"].Rows.Count < 1)
                {
                    MessageBox.Show("No invoices found");
                    return false;
                }
                var wordReport = new ExportInvoiceToWord(objectDataSet, "InvoicesOfCustomer", "ItemsOnInvoiceOfCustomer", "Report by single bidder no.", ConnectionString);
                wordReport.CreateReport();
            }

            returnValue = false;
            return returnValue;
        }
    }
}
