/*
 * Builds two Crystal Reports invoice documents from an OleDb database, one for customers whose
 * IfExpress flag is true and one for customers whose flag is false. Each method fills a DataSet
 * with three tables: the Company header row, the invoiced customers, and their item lines. Between
 * those steps it writes per-customer payment totals (overall, cash, check, credit card) into
 * columns that the customer query creates as zero. After the repository is closed, it copies text
 * from the first Company row into named text objects on the report and then binds the DataSet with
 * SetDataSource. Any exception is caught and returned as an unsuccessful Result carrying the
 * exception message.
 */
using System;
using System.Data;
using System.Data.OleDb;


using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;
using LantaLor.ReportAccessLayer.Reports;

//Crystal Reports Related Namespaces
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : IDisposable
    {
        /// <summary>
        /// Builds the invoice report for customers with IfExpress = True who have at least one
        /// NonCatalog row on their paddle number. Payment totals come from SumPayment_otherbids.
        /// The Result's Data is the report object in both outcomes, so callers must check
        /// IsSuccessful. On failure, SetDataSource has not been called by this method.
        /// </summary>
        public Result<ReportDocument> GetInvoicesPaddleNumberCheckout_otherbids()
        {
            // The Result starts out marked successful with an empty reason. Only the catch block
            // at the end turns it into a failure.
            var result = new Result<ReportDocument>();
            result.IsSuccessful = true;
            // The report object is created before any query runs, so its ReportObjects can be
            // looked up after the data is loaded. It stays in Data even when a later step throws.
            result.Data = new InvoicesPaddleNumberCheckout();
            result.ReasonForFailure = String.Empty;

            // Every failure below, including the deliberate "No Invoices found", ends in the catch
            // block and becomes ReasonForFailure instead of propagating to the caller.
            try
            {
                // The first argument of each ExecuteQueryReturnDT call names the DataTable. Later
                // code looks tables up by those names, as ds.Tables["Company"] does further down.
                using (var ds = new DataSet())
                {
                    // The repository is disposed when this block closes. All database reads
                    // therefore finish before the report text objects are filled from the DataSet.
                    using (var repository = new Repository(ConnectionString))
                    {
                        // Only the first row of this table is read later, for the report header
                        // and footer text.
                        ds.Tables.Add(
                            repository.ExecuteQueryReturnDT("Company",
                                                            "SELECT " +
                                                            "ComanyID, " +
                                                            "Organization, " +
                                                            "Address1, " +
                                                            "Address2, " +
                                                            "City, " +
                                                            "State, " +
                                                            "Zip, " +
                                                            "Phone, " +
                                                            "TaxStatement, " +
                                                            "TaxID, " +
                                                            "CheckPayable, " +
                                                            "EventName, " +
                                                            "EventDate, " +
                                                            "SurchargeTitle, " +
                                                            "Surcharge, " +
                                                            "DefaultPercentage " +
                                                            "FROM Company"));

                        // The four CCur(0) columns give every customer row currency-typed payment
                        // columns starting at zero, which the loops below overwrite. FullNames is
                        // Title (empty when null), LastName, then ", FirstName" unless FirstName
                        // is empty, all trimmed. For example, a null Title, LastName Smith and
                        // FirstName Ann give "Smith, Ann". FullName orders the parts Title
                        // FirstName LastName, giving "Ann Smith". "FROM Company, Customers" is a
                        // cross join, so every Company column is repeated on each customer row.
                        // With two Company rows, each customer would appear twice.
                        DataTable dsInvoicesPaddleNumberCheckout = repository.ExecuteQueryReturnDT("InvoicesPaddleNumberCheckout",
                                                                                                   "SELECT " +
                                                                                                   "CCur(0) AS AmountPaid, " +
                                                                                                   "CCur(0) AS AmountPaidByCash, " +
                                                                                                   "CCur(0) AS AmountPaidByCheck, " +
                                                                                                   "CCur(0) AS AmountPaidByCredit, " +
                                                                                                   "IIF((PartnerLastName = LastName) AND " +
                                                                                                   "(Trim(PartnerFirstName) <> ''), " +
                                                                                                   "IIF(FirstName = '', " +
                                                                                                   "Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + " +
                                                                                                   "' ' + LastName + ', ' + FirstName)),IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + " +
                                                                                                   "' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName))) AS FullNames, " +
                                                                                                   "Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * " +
                                                                                                   "FROM Company, Customers " +
                                                                                                   "WHERE ( " +
                                                                                                   "(CustomerID IN (SELECT Customers.CustomerID " +
                                                                                                   "FROM Customers INNER JOIN NonCatalog " +
                                                                                                   "ON Customers.PaddleNumber = NonCatalog.PaddleNumber)" +
                                                                                                   ")" +
                                                                                                   ") " +
                                                                                                   "AND IfExpress = True ORDER BY PaddleNumber");

                        // An empty customer set stops the report entirely. The message becomes
                        // ReasonForFailure, and the Company table already added stays in the
                        // DataSet.
                        if (!(dsInvoicesPaddleNumberCheckout.Rows.Count > 0))
                            throw new Exception("No Invoices found");

                        // For each customer row, the grouped totals query is run again and scanned
                        // completely. Only the reader row with the same CustomerID writes into
                        // AmountPaid. With 20 customers this opens 20 readers. A customer with no
                        // payment rows keeps the 0 from the query.
                        foreach (DataRow drPaddleNumber in dsInvoicesPaddleNumberCheckout.Rows)
                        {
                            // The query groups by name and paddle number as well as CustomerID. A
                            // customer whose name fields vary across payment rows would yield
                            // several groups, and the last one read overwrites the earlier ones.
                            using (OleDbDataReader dr = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS " +
                                                                                        "SumOfAmounts FROM SumPayment_otherbids GROUP BY CustomerID, PaddleNumber, LastName, FirstName, " +
                                                                                        "MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr.Read())
                                {
                                    // A null sum is replaced by a boxed 0 so that DBNull is never
                                    // written into the amount column.
                                    var SumOfAmounts = (dr["SumOfAmounts"] == DBNull.Value)?(object)0:dr["SumOfAmounts"];
                                    // Both casts require CustomerID to come back as a 32-bit
                                    // integer from the view and from the customer table. Any other
                                    // type throws and ends the report in the catch block.
                                    var CustomerID = (int) dr["CustomerID"];
                                    if (CustomerID == (int) drPaddleNumber["CustomerID"])
                                    {
                                        drPaddleNumber["AmountPaid"] = SumOfAmounts;
                                    }
                                }
                            }
                        }

                        // Same matching loop as above, restricted to payment rows whose Method is
                        // exactly 'Cash'. The result goes into AmountPaidByCash.
                        foreach (DataRow drPaddleNumber in dsInvoicesPaddleNumberCheckout.Rows)
                        {
                            using (OleDbDataReader dr = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, " +
                                                                                        "Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayment_otherbids Where Method ='Cash' GROUP BY " +
                                                                                        "CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr.Read())
                                {
                                    // A null cash total becomes 0, following the same rule as the
                                    // overall total.
                                    var AmountPaidByCash = dr["AmountPaidByCash"] == DBNull.Value
                                                               ? (object) 0
                                                               : dr["AmountPaidByCash"];
                                    var CustomerID = (int) dr["CustomerID"];
                                    if (CustomerID == (int) drPaddleNumber["CustomerID"])
                                        drPaddleNumber["AmountPaidByCash"] = AmountPaidByCash;
                                }
                            }
                        }

                        // Same loop again for Method = 'Check', filling AmountPaidByCheck. Rows
                        // with any other method string are counted only in the overall AmountPaid.
                        foreach (DataRow drPaddleNumber in dsInvoicesPaddleNumberCheckout.Rows)
                        {
                            using (OleDbDataReader dr = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, " +
                                                                                        "Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayment_otherbids Where Method ='Check' GROUP BY " +
                                                                                        "CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr.Read())
                                {
                                    var AmountPaidByCheck = dr["AmountPaidByCheck"] == DBNull.Value
                                                                ? (object) 0
                                                                : dr["AmountPaidByCheck"];
                                    var CustomerID = (int) dr["CustomerID"];
                                    if (CustomerID == (int) drPaddleNumber["CustomerID"])
                                        drPaddleNumber["AmountPaidByCheck"] = AmountPaidByCheck;
                                }
                            }
                        }

                        // Credit card payments are matched on the exact string 'Credit Card'. The
                        // result goes into AmountPaidByCredit.
                        foreach (DataRow drPaddleNumber in dsInvoicesPaddleNumberCheckout.Rows)
                        {
                            using (OleDbDataReader dr = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, " +
                                                                                        "Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayment_otherbids Where Method ='Credit Card' GROUP " +
                                                                                        "BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr.Read())
                                {
                                    // The literal 0 is not cast here, but the other branch is
                                    // object, so the expression's type is object and 0 is boxed
                                    // just as in the loops above.
                                    var AmountPaidByCredit = dr["AmountPaidByCredit"] == DBNull.Value
                                                                 ? 0
                                                                 : dr["AmountPaidByCredit"];
                                    var CustomerID = (int) dr["CustomerID"];
                                    if (CustomerID == (int) drPaddleNumber["CustomerID"])
                                        drPaddleNumber["AmountPaidByCredit"] = AmountPaidByCredit;
                                }
                            }
                        }

                        // The customer table enters the DataSet only after all four payment
                        // columns have been filled in.
                        ds.Tables.Add(dsInvoicesPaddleNumberCheckout);


                        // Item lines are one row per NonCatalog entry matched to a customer by
                        // paddle number, again crossed with Company. Catalog-only fields are
                        // filled with constants: 0 for IDs and CatalogueNumber, empty strings for
                        // donor and address fields, False for IfSurcharge, and Category
                        // 'Non-Catalogue'. Tax is 0, so FullPrice and Price both equal
                        // NonCatalog.Amount. The LEFT JOIN on Receipts.ItemName = Title keeps
                        // items without a receipt. Value is Receipts.Amount only when InvoiceValue
                        // is True and 0 otherwise. Two receipts with the same ItemName would
                        // produce two rows for one item.
                        ds.Tables.Add(
                            repository.ExecuteQueryReturnDT("ItemsOnInvoicePaddleNumberCheckout"," (Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] " +
                                                             "from (SELECT " +
                                                             "0 AS Tax, " +
                                                             "NonCatalog.Amount AS FullPrice,Company.*, " +
                                                             " " +
                                                             "0 AS BidID, " +
                                                             "0 AS ItemID, " +
                                                             "Customers.CustomerID," +
                                                             "NonCatalog.Amount AS Price, " +
                                                             "'' AS Activity, " +
                                                             "0 AS ItemID2, " +
                                                             "NonCatalog.ItemName AS Title, " +
                                                             "0 AS CatalogueNumber," +
                                                             "Amount AS [tmpValue], " +
                                                             "'' AS DonorLastName, '' AS DonorFirstName," +
                                                             "'Non-Catalogue' AS Category, " +
                                                             "'' AS Type, '' AS Company, '' AS Address1, '' AS Address2, '' AS City, '' AS Phone,'' AS State, '' AS Zip, False AS IfSurcharge" +
                                                             ",'' as LabelChoice " +
                                                             "FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber) " +
                                                             "AS LeftTable " +
                                                             "LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));
                    }

                    // These lookups expect the report layout to contain objects with exactly these
                    // names. The casts throw if any of them is not a TextObject.
                    var EventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    var EventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    var CheckPayable = (TextObject) result.Data.ReportDefinition.ReportObjects["CheckPayable"];
                    var OrgName = (TextObject) result.Data.ReportDefinition.ReportObjects["OrgName"];
                    var OrgAddress = (TextObject) result.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    var txttaxid = (TextObject) result.Data.ReportDefinition.ReportObjects["TaxID"];
                    var txttaxstatementsub = (TextObject) result.Data.ReportDefinition.ReportObjects["TaxDeduction"];
                    // Each present part is appended as " " + value, so the text begins with a
                    // space. For example, Address1 "12 Main" and City "Town" with the other parts
                    // null give " 12 Main Town".
                    var OrgAddress1 = string.Empty;

                    // Only the first Company row is used. With no Company rows, none of these text
                    // objects is changed and they keep the text stored in the report layout.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        var dr = ds.Tables["Company"].Rows[0];
                        // A null EventName or EventDate blanks the text object. EventDate is shown
                        // with ToString's default format.
                        EventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        EventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        OrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                        if (dr["Address1"] != DBNull.Value)
                        {
                            OrgAddress1 = OrgAddress1 + " " + dr["Address1"];
                        }
                        if (dr["Address2"] != DBNull.Value)
                        {
                            OrgAddress1 = OrgAddress1 + " " + dr["Address2"];
                        }
                        if (dr["City"] != DBNull.Value)
                        {
                            OrgAddress1 = OrgAddress1 + " " + dr["City"];
                        }
                        if (dr["State"] != DBNull.Value)
                        {
                            OrgAddress1 = OrgAddress1 + " " + dr["State"];
                        }
                        if (dr["Zip"] != DBNull.Value)
                        {
                            OrgAddress1 = OrgAddress1 + " " + dr["Zip"];
                        }
                        if (dr["Phone"] != DBNull.Value)
                        {
                            OrgAddress1 = OrgAddress1 + " " + dr["Phone"];
                        }
                        // When TaxID is null, the TaxID text object is left as it is in the layout
                        // rather than cleared.
                        if (dr["TaxID"] != DBNull.Value)
                        {
                            txttaxid.Text = "Tax/Business Number: " + dr["TaxID"];
                        }
                        
                        OrgAddress.Text = OrgAddress1;
                        CheckPayable.Text = (dr["CheckPayable"] != DBNull.Value)
                                                ? "Check Payable to: " + dr["CheckPayable"]
                                                : string.Empty;
                        // "NOTE : " is written even without a tax statement. The next statement
                        // sets Text18 to the SurchargeTitle followed by " total:", or to empty. A
                        // null SurchargeTitle also gives empty, because DBNull converts to an
                        // empty string.
                        txttaxstatementsub.Text = (dr["TaxStatement"] != DBNull.Value)
                                                      ? "NOTE : " + dr["TaxStatement"]
                                                      : "NOTE : ";
                        ((TextObject)(result.Data.ReportDefinition.ReportObjects["Text18"])).Text =
                            dr["SurchargeTitle"].ToString().Length > 0 ? dr["SurchargeTitle"] + " total:" : string.Empty;
                    }
                    
                    // The report is bound only after all three tables are in the DataSet and the
                    // text objects are set. The using block disposes the DataSet right after this
                    // call.
                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                // The report object created at the start stays in Data. Only the flag and the
                // message tell the caller that the build failed.
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Builds the invoice report for customers with IfExpress = False who have at least one row
        /// in Bids. Payment totals come from SumPayment_winning. Item lines are Items joined to
        /// Bids, with a surcharge-based tax. Its error handling and Result contract match the
        /// method above.
        /// </summary>
        public Result<ReportDocument> GetInvoicesPaddleNumberNonCheckout_winning()
        {
            // The Result starts out successful with an empty reason, and the catch block at the
            // end is the only place that marks it failed.
            var result = new Result<ReportDocument>();
            result.IsSuccessful = true;
            // The report object is created first so its layout objects can be looked up after
            // loading. It is returned even when a later step fails.
            result.Data = new InvoicesPaddleNumberNonCheckout();
            result.ReasonForFailure = String.Empty;

            try
            {
                // The names passed to ExecuteQueryReturnDT become the DataTable names. Code below
                // looks up ds.Tables["Company"] and ds.Tables["InvoicesPaddleNumberNonCheckout"]
                // by those names.
                using (var ds = new DataSet())
                {
                    // The repository is disposed when this block closes, before the layout
                    // adjustments and text objects are handled.
                    using (var repository = new Repository(ConnectionString))
                    {
                        // Same Company query as the other report. Only its first row is used for
                        // the header text.
                        ds.Tables.Add(
                            repository.ExecuteQueryReturnDT("Company",
                                                            "SELECT " +
                                                            "ComanyID, " +
                                                            "Organization, " +
                                                            "Address1, " +
                                                            "Address2, " +
                                                            "City, " +
                                                            "State, " +
                                                            "Zip, " +
                                                            "Phone, " +
                                                            "TaxStatement, " +
                                                            "TaxID, " +
                                                            "CheckPayable, " +
                                                            "EventName, " +
                                                            "EventDate, " +
                                                            "SurchargeTitle, " +
                                                            "Surcharge, " +
                                                            "DefaultPercentage " +
                                                            "FROM Company"));

                        // Column setup matches the other report: payment columns start at CCur(0),
                        // and FullNames and FullName are built the same way. Because of the cross
                        // join, Company columns are repeated on every row. The filter keeps
                        // customers that have at least one Bids row by CustomerID and whose
                        // IfExpress is False, ordered by PaddleNumber.
                        DataTable dsInvoicesPaddleNumberNonCheckout = repository.ExecuteQueryReturnDT("InvoicesPaddleNumberNonCheckout",
                                                                                                   "SELECT " +
                                                                                                   "CCur(0) AS AmountPaid," +
                                                                                                   "CCur(0) AS AmountPaidByCash, " +
                                                                                                   "CCur(0) AS AmountPaidByCheck, " +
                                                                                                   "CCur(0) AS AmountPaidByCredit, " +
                                                                                                   "IIF((PartnerLastName = LastName) AND " +
                                                                                                   "(Trim(PartnerFirstName) <> ''), IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + " +
                                                                                                   "' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName)),IIF(FirstName = '', " +
                                                                                                   "Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + " +
                                                                                                   "FirstName))) AS FullNames, Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + " +
                                                                                                   "' ' + LastName) AS FullName, * " +
                                                                                                   "FROM Company, Customers " +
                                                                                                   "WHERE " +
                                                                                                   "((CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON " +
                                                                                                   "Customers.CustomerID = Bids.CustomerID)) " +
                                                                                                   ") AND IfExpress = False ORDER BY PaddleNumber");

                        // No matching customers ends the report with this message as
                        // ReasonForFailure.
                        if (!(dsInvoicesPaddleNumberNonCheckout.Rows.Count > 0))
                            throw new Exception("No Invoices Found");

                        // For each customer row, the grouped query over SumPayment_winning is
                        // re-run and scanned, and only the matching CustomerID writes AmountPaid.
                        // Customers without payments keep 0.
                        foreach (DataRow drPaddleNumber in dsInvoicesPaddleNumberNonCheckout.Rows)
                        {
                            using (OleDbDataReader dr = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, " +
                                                                                        "Sum(SumOfAmount) AS SumOfAmounts FROM SumPayment_winning GROUP BY CustomerID, PaddleNumber, LastName, " +
                                                                                        "FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr.Read())
                                {
                                    // A null sum is stored as a boxed 0 rather than DBNull.
                                    var SumOfAmounts = dr["SumOfAmounts"] == DBNull.Value
                                                           ? (object) 0
                                                           : dr["SumOfAmounts"];
                                    // The casts require CustomerID to be a 32-bit integer in both
                                    // sources. Otherwise the exception ends the whole report in
                                    // the catch block.
                                    var CustomerID = (int) dr["CustomerID"];
                                    if (CustomerID == (int) drPaddleNumber["CustomerID"])
                                    {
                                        drPaddleNumber["AmountPaid"] = SumOfAmounts;
                                    }
                                }
                            }
                        }

                        // Cash-only totals, matched on Method = 'Cash', are written into
                        // AmountPaidByCash.
                        foreach (DataRow drPaddleNumber in dsInvoicesPaddleNumberNonCheckout.Rows)
                        {
                            using (OleDbDataReader dr = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, " +
                                                                                        "Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayment_winning Where Method ='Cash' GROUP BY CustomerID, " +
                                                                                        "PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr.Read())
                                {
                                    var AmountPaidByCash = dr["AmountPaidByCash"] == DBNull.Value
                                                               ? (object) 0
                                                               : dr["AmountPaidByCash"];
                                    var CustomerID = (int) dr["CustomerID"];
                                    if (CustomerID == (int) drPaddleNumber["CustomerID"])
                                        drPaddleNumber["AmountPaidByCash"] = AmountPaidByCash;
                                }
                            }
                        }

                        // Check-only totals, matched on Method = 'Check', are written into
                        // AmountPaidByCheck.
                        foreach (DataRow drPaddleNumber in dsInvoicesPaddleNumberNonCheckout.Rows)
                        {
                            using (OleDbDataReader dr = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, " +
                                                                                        "Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayment_winning Where Method ='Check' GROUP BY CustomerID, " +
                                                                                        "PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr.Read())
                                {
                                    var AmountPaidByCheck = dr["AmountPaidByCheck"] == DBNull.Value
                                                                ? (object) 0
                                                                : dr["AmountPaidByCheck"];
                                    var CustomerID = (int) dr["CustomerID"];
                                    if (CustomerID == (int) drPaddleNumber["CustomerID"])
                                        drPaddleNumber["AmountPaidByCheck"] = AmountPaidByCheck;
                                }
                            }
                        }

                        // Credit card totals, matched on the exact string 'Credit Card', are
                        // written into AmountPaidByCredit.
                        foreach (DataRow drPaddleNumber in dsInvoicesPaddleNumberNonCheckout.Rows)
                        {
                            using (OleDbDataReader dr = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, " +
                                                                                        "Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayment_winning Where Method ='Credit Card' GROUP BY " +
                                                                                        "CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr.Read())
                                {
                                    // The conditional's type is object because the other branch is
                                    // object, so this 0 is boxed like the others.
                                    var AmountPaidByCredit = dr["AmountPaidByCredit"] == DBNull.Value
                                                                 ? 0
                                                                 : dr["AmountPaidByCredit"];
                                    var CustomerID = (int) dr["CustomerID"];
                                    if (CustomerID == (int) drPaddleNumber["CustomerID"])
                                        drPaddleNumber["AmountPaidByCredit"] = AmountPaidByCredit;
                                }
                            }
                        }

                        // The customer table joins the DataSet after its payment columns are
                        // complete.
                        ds.Tables.Add(dsInvoicesPaddleNumberNonCheckout);


                        // Tax is Price times Company.Surcharge when the item's IfSurcharge is True
                        // and Surcharge is not null, and 0 otherwise. FullPrice is Price plus that
                        // tax. For example, Price 100 with Surcharge 0.05 and IfSurcharge True
                        // gives Tax 5 and FullPrice 105. The same item with a null Surcharge gives
                        // Tax 0 and FullPrice 100. Both tmpValue and Value come from Items.Value1.
                        // Rows come from Items joined to Bids on ItemID and crossed with Company.
                        ds.Tables.Add(
                            repository.ExecuteQueryReturnDT("ItemsOnInvoicePaddleNumberNonCheckout",
                                                            "(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , " +
                                                            "0)AS [Tax], [Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS " +
                                                            "[FullPrice], [Company].*, [Bids].*, [Items].[ItemID], [Items].[Title] , [Items].[CatalogueNumber], " +
                                                            "[Items].[Value1] AS [tmpValue], [Items].[DonorLastName], [Items].[DonorFirstName], [Items].[Category] , " +
                                                            "[Items].[Type], [Items].[Company], [Items].[Address1], [Items].[Address2], [Items].[City], [Items].[Phone], " +
                                                            "[Items].[State], [Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], " +
                                                            "[Items].[Value1] AS [Value] FROM [Company],[Items] INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID]) "));
                    }

                    // The report layout is expected to hold text objects under these names. A
                    // non-TextObject found under any of them makes the cast throw.
                    var EventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    var EventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    var CheckPayable = (TextObject) result.Data.ReportDefinition.ReportObjects["CheckPayable"];
                    var OrgName = (TextObject) result.Data.ReportDefinition.ReportObjects["OrgName"];
                    var OrgAddress = (TextObject) result.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    var txttaxid = (TextObject) result.Data.ReportDefinition.ReportObjects["TaxID"];
                    var txttaxstatementsub = (TextObject) result.Data.ReportDefinition.ReportObjects["TaxDeduction"];

                    // This address-field layout tweak is wrapped in an empty catch. A missing
                    // FullAddresses1 object or a missing column is ignored, and the report is
                    // still built.
                    try
                    {
                        var fofulladdress = (FieldObject)result.Data.ReportDefinition.ReportObjects["FullAddresses1"];
                        // Only the first customer row decides the height. It is 1165 when that
                        // row's Address2 is empty and 1166 otherwise. The column is read as
                        // Customers.Address2 because Company and Customers both supply an Address2
                        // column in the joined query. A database null arrives as DBNull, not null,
                        // so the empty-string test is the one that catches it.
                        if (ds.Tables["InvoicesPaddleNumberNonCheckout"].Rows.Count > 0)
                        {
                            if (ds.Tables["InvoicesPaddleNumberNonCheckout"].Rows[0]["Customers.Address2"] == null || ds.Tables["InvoicesPaddleNumberNonCheckout"].Rows[0]["Customers.Address2"].ToString() == "")
                                fofulladdress.Height = 1165;
                            else
                                fofulladdress.Height = 1166;
                        }
                    }
                    catch { }


                    // The organisation address is built by appending " " + value for each present
                    // part, so it starts with a space. For example, Address1 "5 Oak" and Zip
                    // "12345" give " 5 Oak 12345".
                    var OrgAddress1 = string.Empty;

                    // Only the first Company row feeds the header. Without any Company row, these
                    // text objects keep their layout text.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        var dr = ds.Tables["Company"].Rows[0];
                        // A null event name or date clears the text object. The date uses
                        // ToString's default format.
                        EventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        EventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        OrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                        if (dr["Address1"] != DBNull.Value)
                        {
                            OrgAddress1 = OrgAddress1 + " " + dr["Address1"];
                        }
                        if (dr["Address2"] != DBNull.Value)
                        {
                            OrgAddress1 = OrgAddress1 + " " + dr["Address2"];
                        }
                        if (dr["City"] != DBNull.Value)
                        {
                            OrgAddress1 = OrgAddress1 + " " + dr["City"];
                        }
                        if (dr["State"] != DBNull.Value)
                        {
                            OrgAddress1 = OrgAddress1 + " " + dr["State"];
                        }
                        if (dr["Zip"] != DBNull.Value)
                        {
                            OrgAddress1 = OrgAddress1 + " " + dr["Zip"];
                        }
                        if (dr["Phone"] != DBNull.Value)
                        {
                            OrgAddress1 = OrgAddress1 + " " + dr["Phone"];
                        }
                        // A null TaxID leaves the TaxID text object unchanged.
                        if (dr["TaxID"] != DBNull.Value)
                        {
                            txttaxid.Text = "Tax/Business Number: " + dr["TaxID"];
                        }
                        
                        OrgAddress.Text = OrgAddress1;
                        CheckPayable.Text = (dr["CheckPayable"] != DBNull.Value)
                                                ? "Check Payable to: " + dr["CheckPayable"]
                                                : string.Empty;
                        // The "NOTE : " prefix stays even without a tax statement. The statement
                        // after this fills Text25 with the SurchargeTitle followed by " total:",
                        // or with empty when the title is empty or null.
                        txttaxstatementsub.Text = (dr["TaxStatement"] != DBNull.Value)
                                                      ? "NOTE : " + dr["TaxStatement"]
                                                      : "NOTE : ";
                        ((TextObject)(result.Data.ReportDefinition.ReportObjects["Text25"])).Text =
                            dr["SurchargeTitle"].ToString().Length > 0 ? dr["SurchargeTitle"] + " total:" : string.Empty;
                    }

                    // The report is bound after all three tables are loaded and the text is set.
                    // The DataSet is disposed as soon as this block ends.
                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                // On failure the returned Data is still the report object created at the start,
                // and ReasonForFailure carries the exception message.
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }
    }
}
