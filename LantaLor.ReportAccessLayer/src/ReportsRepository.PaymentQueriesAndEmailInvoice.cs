/*
 * Creates or rebuilds saved queries in the OLE DB database, widens a set of text columns, and
 * builds the emailed invoice report. Each query method looks its name up in the "Views" schema,
 * drops it if found, then creates it; if the create reports "already exists", it drops and creates
 * once more. The invoice method fills a DataSet with company, customer and item tables, puts
 * per-method payment totals into the customer rows, sets header texts on the report, and returns
 * the report in a Result rather than throwing. Each method opens its own connection and Repository
 * from ConnectionString and shares no other state.
 */
#region Directives

using LantaLor.BusinessObjects;
using LantaLor.ReportAccessLayer.Reports;
using System;
using System.Data;
using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using LantaLor.DataAccessLayer.OleDb;
using System.Linq;

#endregion
namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : IDisposable
    {
        /// <summary>
        /// Rebuilds the saved query Payment_TotalPrice. It returns one value, the sum of
        /// Payments.Amount rounded to 3 decimals, counting only payments whose CustomerID is
        /// present in Customers.
        /// </summary>
        public void CreatePaymentTotalPriceProcedure()
        {
            using (var objConnection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    // For the OLE DB "Views" collection the restrictions are catalog, schema and
                    // name, so two nulls and a name find that one query wherever it is.
                    string[] restrictions = { null, null, "Payment_TotalPrice" };
                    objConnection.Open();
                    // GetSchema needs an open connection. This connection is closed right after,
                    // and the Repository below is built from the connection string, not from this
                    // connection.
                    var schema = objConnection.GetSchema("Views", restrictions);
                    objConnection.Close();
                    using (var objRepository = new Repository(ConnectionString))
                    {
                        try
                        {
                            // The drop runs only if the schema lookup returned at least one row.
                            if (schema != null)
                                if (schema.Rows.Count > 0)
                                    objRepository.ExecuteQuery("drop proc Payment_TotalPrice");
                        }
                        catch (Exception exception)
                        {
                            // The message test has an empty body, so every exception from the drop
                            // is swallowed and the create below still runs.
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }

                        }
                        try
                        {
                            objRepository.ExecuteQuery(
                                    "Create proc Payment_TotalPrice as SELECT ROUND(SUM(Amount),3) AS TotalPrice FROM Payments WHERE CustomerID in ( SELECT CustomerID FROM Customers ) ;");
                        }
                        catch (Exception ex)
                        {
                            // If the create fails because the query exists, it is dropped and
                            // created again. A failure with any other message is rethrown.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                objRepository.ExecuteQuery("drop proc Payment_TotalPrice");
                                objRepository.ExecuteQuery(
                                     "Create proc Payment_TotalPrice as SELECT ROUND(SUM(Amount),3) AS TotalPrice FROM Payments WHERE CustomerID in ( SELECT CustomerID FROM Customers ) ;");
                            }
                            else throw;
                        }
                    }

                }
                catch (Exception)
                {

                    // Closes the connection before rethrowing to the caller; the using block would
                    // also dispose it.
                    objConnection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Rebuilds Payment_SelectCount, which returns TotalRecords, the number of payments whose
        /// CustomerID is present in Customers. Its steps and error handling match the total-price
        /// method.
        /// </summary>
        public void UpdatePaymentTotalCountQuery()
        {
            using (var objConnection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = { null, null, "Payment_SelectCount" };
                    objConnection.Open();
                    var schema = objConnection.GetSchema("Views", restrictions);
                    objConnection.Close();
                    using (var objRepository = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (schema != null)
                                if (schema.Rows.Count > 0)
                                    objRepository.ExecuteQuery("drop proc Payment_SelectCount");
                        }
                        catch (Exception exception)
                        {
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }

                        }
                        try
                        {
                            objRepository.ExecuteQuery(
                                    "Create proc Payment_SelectCount as SELECT Count(PaymentID) AS TotalRecords FROM Payments WHERE CustomerID in ( SELECT CustomerID FROM Customers ) ;");
                        }
                        catch (Exception ex)
                        {
                            // A create failure caused by an existing query triggers one drop and a
                            // second create; other failures go to the outer catch, which closes
                            // the connection and rethrows.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                objRepository.ExecuteQuery("drop proc Payment_SelectCount");
                                objRepository.ExecuteQuery(
                                     "Create proc Payment_SelectCount as SELECT Count(PaymentID) AS TotalRecords FROM Payments WHERE CustomerID in ( SELECT CustomerID FROM Customers ) ;");
                            }
                            else throw;
                        }
                    }

                }
                catch (Exception)
                {

                    objConnection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Widens Item1 to Item4 in Items and Attendee1 to Attendee4 in Customers to text(254).
        /// Exceptions from opening or altering are caught and only read into a local, so the caller
        /// gets no sign of failure.
        /// </summary>
        public void ChangeTheFieldLength()
        {
            using (var objConnection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    // objConnection is opened here but is not handed to the Repository, which runs
                    // the ALTER statements from the connection string.
                    objConnection.Open();
                    using (var objRepository = new Repository(ConnectionString))
                    {
                        try
                        {
                            // The eight statements share one try, so if one fails the rest are
                            // skipped. For example, if the Item3 alter fails, Item4 and all four
                            // Attendee columns stay unchanged.
                            objRepository.ExecuteQuery("ALTER TABLE Items ALTER COLUMN Item1 text(254);");
                            objRepository.ExecuteQuery("ALTER TABLE Items ALTER COLUMN Item2 text(254);");
                            objRepository.ExecuteQuery("ALTER TABLE Items ALTER COLUMN Item3 text(254);");
                            objRepository.ExecuteQuery("ALTER TABLE Items ALTER COLUMN Item4 text(254);");
                            objRepository.ExecuteQuery("ALTER TABLE Customers ALTER COLUMN Attendee1 text(254);");
                            objRepository.ExecuteQuery("ALTER TABLE Customers ALTER COLUMN Attendee2 text(254);");
                            objRepository.ExecuteQuery("ALTER TABLE Customers ALTER COLUMN Attendee3 text(254);");
                            objRepository.ExecuteQuery("ALTER TABLE Customers ALTER COLUMN Attendee4 text(254);");
                            objConnection.Close();
                        }
                        catch (Exception ex)
                        {
                            var e = ex.Message;
                        }
                    }

                }
                catch (Exception ex)
                {
                    var e = ex.Message;
                }
            }
        }

        /// <summary>
        /// Builds the email invoice report for the paddle numbers in sBidderNos, a comma-separated
        /// list. Any failure, including no matching customer, comes back as IsSuccessful false with
        /// the exception message in ReasonForFailure.
        /// </summary>
        public Result<CrystalDecisions.CrystalReports.Engine.ReportDocument> GetInvoicesPaddleNumberForEmail(string sBidderNos)
        {
            // The result starts as a success that holds a new report; only the outer catch changes
            // it to a failure.
            var objResult = new Result<CrystalDecisions.CrystalReports.Engine.ReportDocument>
            {
                IsSuccessful = true,
                Data = new InvoicesPaddleNumberEmail(),
                ReasonForFailure = string.Empty
            };
            try
            {
                using (var objDataSet = new DataSet())
                {
                    // Company is read first because its first row later supplies the header texts.
                    // InvoicesPaddleNumber takes customers who have a bid, or a NonCatalog entry
                    // under their paddle number, cross-joined with Company, so each row carries
                    // every Company column once per Company row. Email joins FirstName, '?' and
                    // Email. The four payment columns start at CCur(0) and are filled in below.
                    // FullNames is 'Title LastName, FirstName', or 'Title LastName' when FirstName
                    // is empty, with a null Title treated as ''. For example, Title null, LastName
                    // 'X' and FirstName 'Y' give 'X, Y'.
                    using (var objRepository = new Repository(ConnectionString))
                    {
                        //Fill Table - Company
                        objDataSet.Tables.Add(objRepository.
                            ExecuteQueryReturnDT("Company",
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));
                        //Fill Table - Invoices
                        var invoicesPaddleNumber = objRepository.ExecuteQueryReturnDT("InvoicesPaddleNumber", "SELECT (Customers.FirstName + '?' + Customers.Email) as Email, CCur(0) AS AmountPaid, CCur(0) AS AmountPaidByCash, CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit,IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '' , Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName)),IIF(FirstName = '' , Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName))) AS FullNames, Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * FROM Company, Customers WHERE (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID)) OR (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber)) ORDER BY PaddleNumber");
                        // Entries are compared as exact strings with PaddleNumber.ToString() and
                        // are not trimmed. '12,15' selects paddles 12 and 15, '12, 15' matches
                        // only 12, and an empty string matches nothing.
                        var content = sBidderNos.Split(',');
                        var dt1 = new DataTable();
                        // Clone copies the columns and the table name "InvoicesPaddleNumber"
                        // without rows. ImportRow then copies each matching row with its values.
                        dt1 = invoicesPaddleNumber.Clone();
                        // Data is in memory then filter data 
                        for (var iInvoice = 0; iInvoice < invoicesPaddleNumber.Rows.Count; iInvoice++)
                        {
                            if (Array.Exists(content, element => element == invoicesPaddleNumber.Rows[iInvoice]["PaddleNumber"].ToString()))
                                dt1.ImportRow(invoicesPaddleNumber.Rows[iInvoice]);
                        }
                        // The filtered copy replaces the full table, so all later steps and the
                        // report see only the requested paddle numbers.
                        invoicesPaddleNumber = dt1;
                        // The exception reaches the outer catch, so the caller receives
                        // ReasonForFailure "No Invoices found".
                        if (!(invoicesPaddleNumber.Rows.Count > 0)) throw new Exception("No Invoices found");
                        // For each customer row, the grouped SumPayments query runs once and all
                        // of its groups are scanned; the sum from the group with the same
                        // CustomerID is written to AmountPaid. A customer with no group keeps
                        // CCur(0).
                        foreach (DataRow rowCustomer in invoicesPaddleNumber.Rows)
                        {
                            using (OleDbDataReader dr = objRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts FROM SumPayments GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr.Read())
                                {
                                    // A null sum is stored as 0 instead of DBNull.
                                    var sumOfAmounts = (dr["SumOfAmounts"] == DBNull.Value) ? 0 : dr["SumOfAmounts"];
                                    var customerId = (int)dr["CustomerID"];
                                    // Both casts unbox to int, so CustomerID must be a 32-bit
                                    // integer in the reader and in the row. Any other type throws
                                    // InvalidCastException and fails the whole report.
                                    if (customerId == (int)rowCustomer["CustomerID"])
                                    {
                                        rowCustomer["AmountPaid"] = sumOfAmounts;
                                    }
                                }
                            }
                        }
                        // Same pass, limited to Method = 'Cash', filling AmountPaidByCash.
                        foreach (DataRow rowCustomer in invoicesPaddleNumber.Rows)
                        {
                            using (OleDbDataReader dr = objRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayments Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr.Read())
                                {
                                    var amountPaidByCash = (dr["AmountPaidByCash"] == DBNull.Value) ? 0 : dr["AmountPaidByCash"];
                                    var customerId = (int)dr["CustomerID"];
                                    if (customerId == (int)rowCustomer["CustomerID"])
                                    {
                                        rowCustomer["AmountPaidByCash"] = amountPaidByCash;
                                    }
                                }
                            }
                        }
                        // Same pass for Method = 'Check', filling AmountPaidByCheck.
                        foreach (DataRow rowCustomer in invoicesPaddleNumber.Rows)
                        {
                            using (OleDbDataReader dr = objRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayments Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr.Read())
                                {
                                    var AmountPaidByCheck = (dr["AmountPaidByCheck"] == DBNull.Value) ? 0 : dr["AmountPaidByCheck"];
                                    var customerId = (int)dr["CustomerID"];
                                    if (customerId == (int)rowCustomer["CustomerID"])
                                    {
                                        rowCustomer["AmountPaidByCheck"] = AmountPaidByCheck;
                                    }
                                }
                            }
                        }
                        // Same pass for Method = 'Credit Card'. Method values must match these
                        // strings exactly. A payment with any other method counts in AmountPaid
                        // but in none of the three split columns.
                        foreach (DataRow rowCustomer in invoicesPaddleNumber.Rows)
                        {
                            using (OleDbDataReader dr = objRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayments Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr.Read())
                                {
                                    var AmountPaidByCredit = (dr["AmountPaidByCredit"] == DBNull.Value) ? 0 : dr["AmountPaidByCredit"];
                                    var customerId = (int)dr["CustomerID"];
                                    if (customerId == (int)rowCustomer["CustomerID"])
                                    {
                                        rowCustomer["AmountPaidByCredit"] = AmountPaidByCredit;
                                    }
                                }
                            }
                        }
                        // The customer table is added only after filtering and filling, so the
                        // report gets the updated rows. The item table added next is not filtered
                        // by sBidderNos: it unions every catalogue bid with every NonCatalog
                        // entry. For a bid, Tax is Price * Surcharge when IfSurcharge is true and
                        // Surcharge is not null, else 0, and FullPrice is Price + Tax. For
                        // example, Price 100 with Surcharge 0.05 gives Tax 5 and FullPrice 105. A
                        // title longer than 45 characters is cut to 42 characters plus '...'.
                        // Non-catalogue rows fill in fixed zeros and blanks so their columns line
                        // up by position with the bid side. Their Value is the amount of a receipt
                        // with the same item name whose InvoiceValue is true; with no such receipt
                        // the LEFT JOIN gives null and Value becomes 0. Because UNION ALL pairs
                        // columns by position, adding a column to one side, or changing the
                        // columns of Company or Bids, shifts the alignment.
                        objDataSet.Tables.Add(invoicesPaddleNumber);
                        //Fill Table - Items that were purchased
                        objDataSet.Tables.Add(objRepository.
                            ExecuteQueryReturnDT("ItemsOnInvoicesByPaddleNumber1",
                            "(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [Tax], [Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [FullPrice], [Company].*, [Bids].*, [Items].[ItemID], (IIF(len([Items].[Title]) > 45 , Left([Items].[Title],42)+'...' , [Items].[Title])) as Title  , [Items].[CatalogueNumber], [Items].[Value1] AS [tmpValue], [Items].[DonorLastName], [Items].[DonorFirstName], [Items].[Category] , [Items].[Type], [Items].[Company], [Items].[Address1], [Items].[Address2], [Items].[City], [Items].[Phone], [Items].[State], [Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value] FROM [Company],[Items] INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID]) UNION ALL (Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] from (SELECT 0 AS Tax, NonCatalog.Amount AS FullPrice,Company.*,  0 AS BidID, 0 AS ItemID, Customers.CustomerID,NonCatalog.Amount AS Price, '' AS Activity, 0 AS ItemID2, NonCatalog.ItemName AS Title, 0 AS CatalogueNumber,Amount AS [tmpValue], '' AS DonorLastName, '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, '' AS Company, '' AS Address1, '' AS Address2, '' AS City, '' AS Phone,'' AS State, '' AS Zip, False AS IfSurcharge,'' as LabelChoice FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber) AS LeftTable LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));
                    }
                    // The report objects are looked up by name and cast to TextObject, so renaming
                    // or retyping them in the report template fails the whole method.
                    var objEventName = (TextObject)objResult.Data.ReportDefinition.ReportObjects["EventName"];
                    var objEventDate = (TextObject)objResult.Data.ReportDefinition.ReportObjects["EventDate"];
                    var objCheckPayable = (TextObject)objResult.Data.ReportDefinition.ReportObjects["CheckPayable"];
                    var objOrgName = (TextObject)objResult.Data.ReportDefinition.ReportObjects["OrgName"];
                    var objOrgAddress = (TextObject)objResult.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    var objTaxID = (TextObject)objResult.Data.ReportDefinition.ReportObjects["TaxID"];
                    var objTextObject = (TextObject)objResult.Data.ReportDefinition.ReportObjects["TaxDeduction"];
                    try
                    {
                        // Only the first invoice row is checked, and one of two heights is chosen
                        // for FullAddresses from whether its Customers.Address2 is empty. Any
                        // exception in this block is ignored, so the report is still built without
                        // it.
                        var objField = (FieldObject)objResult.Data.ReportDefinition.ReportObjects["FullAddresses"];
                        if (objDataSet.Tables["InvoicesPaddleNumber"].Rows.Count > 0)
                        {
                            // A database null arrives as DBNull, not null; its ToString() is "",
                            // so the second test catches it.
                            if (objDataSet.Tables["InvoicesPaddleNumber"].Rows[0]["Customers.Address2"] == null || objDataSet.Tables["InvoicesPaddleNumber"].Rows[0]["Customers.Address2"].ToString() == "")
                                objField.Height = 1165;
                            else
                                objField.Height = 1166;
                        }
                    }
                    catch
                    {
                    }

                    // Each address part that is not null is added after a space, so the result
                    // starts with a space and nulls are skipped. For example, Address1 '1 Main'
                    // and City 'Town' give ' 1 Main Town'.
                    var organizationAdd = string.Empty;
                    // With no Company row, none of the header texts below are set.
                    if (objDataSet.Tables["Company"].Rows.Count > 0)
                    {
                        var objOrganization = objDataSet.Tables["Company"].Rows[0];
                        objEventName.Text = objOrganization["EventName"] != DBNull.Value ? objOrganization["EventName"].ToString() : string.Empty;
                        objEventDate.Text = objOrganization["EventDate"] != DBNull.Value ? objOrganization["EventDate"].ToString() : string.Empty;
                        objOrgName.Text = objOrganization["Organization"] != DBNull.Value ? objOrganization["Organization"].ToString() : string.Empty;
                        if (!(objOrganization["Address1"] == DBNull.Value))
                        {
                            organizationAdd = organizationAdd + " " + objOrganization["Address1"];
                        }
                        if (!(objOrganization["Address2"] == DBNull.Value))
                        {
                            organizationAdd = organizationAdd + " " + objOrganization["Address2"];
                        }
                        if (!(objOrganization["City"] == DBNull.Value))
                        {
                            organizationAdd = organizationAdd + " " + objOrganization["City"];
                        }
                        if (!(objOrganization["State"] == DBNull.Value))
                        {
                            organizationAdd = organizationAdd + " " + objOrganization["State"];
                        }
                        if (!(objOrganization["Zip"] == DBNull.Value))
                        {
                            organizationAdd = organizationAdd + " " + objOrganization["Zip"];
                        }
                        if (!(objOrganization["Phone"] == DBNull.Value))
                        {
                            organizationAdd = organizationAdd + " " + objOrganization["Phone"];
                        }
                        // A null TaxID leaves the TaxID text unchanged.
                        if (!(objOrganization["TaxID"] == DBNull.Value))
                        {
                            objTaxID.Text = "Tax/Business Number: " + objOrganization["TaxID"];
                        }
                        objOrgAddress.Text = organizationAdd;
                        objCheckPayable.Text = objOrganization["CheckPayable"] != DBNull.Value ? "Check Payable to: " + objOrganization["CheckPayable"] : string.Empty;
                        // A null TaxStatement still shows "NOTE : ". On the next statement, a null
                        // SurchargeTitle gives "" from DBNull.ToString(), so Text6 is left blank;
                        // otherwise it reads the title followed by " total:".
                        objTextObject.Text = objOrganization["TaxStatement"] != DBNull.Value ? "NOTE : " + objOrganization["TaxStatement"] : "NOTE : ";
                        ((TextObject)objResult.Data.ReportDefinition.ReportObjects["Text6"]).Text = objOrganization["SurchargeTitle"].ToString().Length > 0 ? objOrganization["SurchargeTitle"] + " total:" : string.Empty;
                    }
                    // The data source is set last, after every table has been added and every text
                    // object set.
                    objResult.Data.SetDataSource(objDataSet);
                }
            }
            catch (Exception ex)
            {
                // Data still holds the report object, partly set up, when IsSuccessful is false.
                objResult.IsSuccessful = false;
                objResult.ReasonForFailure = ex.Message;
            }
            return objResult;
        }
        /// <summary>
        /// Despite its name, this returns nothing; it rebuilds the saved query WinningBid_SelectAll
        /// with the same drop, create and retry steps as the payment queries.
        /// </summary>
        public void SelectAllWinningBid()
        {
            using (var objConnection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = { null, null, "WinningBid_SelectAll" };
                    objConnection.Open();
                    var schema = objConnection.GetSchema("Views", restrictions);
                    objConnection.Close();
                    using (var objRepository = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (schema != null)
                                if (schema.Rows.Count > 0)
                                    objRepository.ExecuteQuery("drop proc WinningBid_SelectAll");
                        }
                        catch (Exception exception)
                        {
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }

                        }
                        try
                        {
                            // The inner joins produce one row per bid that has both a matching
                            // item and a matching customer; BidderName holds only the customer's
                            // LastName.
                            objRepository.ExecuteQuery(
                                    " Create proc WinningBid_SelectAll as SELECT [Bids.BidID] AS ID, [Items.ItemID] AS ItemID, [Bids.Activity] AS Activity, [Items.CatalogueNumber] AS CatalogueNumber, [Bids.CustomerID] AS CustomerID, [Bids.Price] AS Price, [Items.Title ] AS Title, [Customers.LastName] AS BidderName, [Customers.PaddleNumber] AS PaddleNumber  FROM Items INNER JOIN (Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID) ON Items.ItemID = Bids.ItemID ;");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                objRepository.ExecuteQuery("drop proc WinningBid_SelectAll");
                                objRepository.ExecuteQuery(
                                     " Create proc WinningBid_SelectAll as SELECT [Bids.BidID] AS ID, [Items.ItemID] AS ItemID, [Bids.Activity] AS Activity, [Items.CatalogueNumber] AS CatalogueNumber, [Bids.CustomerID] AS CustomerID, [Bids.Price] AS Price, [Items.Title ] AS Title, [Customers.LastName] AS BidderName, [Customers.PaddleNumber] AS PaddleNumber  FROM Items INNER JOIN (Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID) ON Items.ItemID = Bids.ItemID ;");
                            }
                            else throw;
                        }
                    }

                }
                catch (Exception)
                {

                    objConnection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Rebuilds the saved query Payment_SelectAll with the same drop, create and retry steps,
        /// returning nothing.
        /// </summary>
        public void SelectAllPayment()
        {
            using (var objConnection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = { null, null, "Payment_SelectAll" };
                    objConnection.Open();
                    var schema = objConnection.GetSchema("Views", restrictions);
                    objConnection.Close();
                    using (var objRepository = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (schema != null)
                                if (schema.Rows.Count > 0)
                                    objRepository.ExecuteQuery("drop proc Payment_SelectAll");
                        }
                        catch (Exception exception)
                        {
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }

                        }
                        try
                        {
                            // One row per payment whose CustomerID matches a customer, with that
                            // customer's paddle number, names, and IfExpress exposed as Express.
                            objRepository.ExecuteQuery(
                                    " Create proc Payment_SelectAll as SELECT [Payments.PaymentID] AS Id, [Payments.CustomerID] AS CustomerID, [Payments.Method] AS Method, [Payments.InvoiceNumber] AS InvoiceNumber, [Payments.Amount] AS Amount, [Customers.PaddleNumber] AS PaddleNumber, [Customers.FirstName] AS FirstName, [Customers.LastName] AS LastName, [Customers.IfExpress] AS Express  FROM Customers INNER JOIN Payments ON Customers.CustomerID = Payments.CustomerID;");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                objRepository.ExecuteQuery("drop proc Payment_SelectAll");
                                objRepository.ExecuteQuery(
                                     " Create proc Payment_SelectAll as SELECT [Payments.PaymentID] AS Id, [Payments.CustomerID] AS CustomerID, [Payments.Method] AS Method, [Payments.InvoiceNumber] AS InvoiceNumber, [Payments.Amount] AS Amount, [Customers.PaddleNumber] AS PaddleNumber, [Customers.FirstName] AS FirstName, [Customers.LastName] AS LastName, [Customers.IfExpress] AS Express  FROM Customers INNER JOIN Payments ON Customers.CustomerID = Payments.CustomerID;");
                            }
                            else throw;
                        }
                    }

                }
                catch (Exception)
                {

                    objConnection.Close();
                    throw;
                }
            }
        }
    }
}
