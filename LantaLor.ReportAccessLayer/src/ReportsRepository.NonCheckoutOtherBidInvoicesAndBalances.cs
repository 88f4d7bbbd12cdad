/*
 * Builds Crystal Reports documents for invoice and balance reports. Each method runs OleDb queries
 * through Repository, loads the results into a DataSet, and binds that DataSet to a new report
 * instance. The two invoice methods load a Company table and a customer table whose four payment
 * columns start at zero. They fill those columns per customer from grouped payment queries
 * (overall, cash, check and credit card), add a line-items table, copy Company fields into the
 * report's named text objects, and then call SetDataSource. Methods that return Result turn any
 * exception into IsSuccessful = false plus the exception message. GetPaymentWithBalances defines
 * the PaymentsWithBalance stored query when the schema does not list it, and returns nothing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using LantaLor.BusinessObjects;
using LantaLor.ReportAccessLayer.Reports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using LantaLor.DataAccessLayer.OleDb;


namespace LantaLor.ReportAccessLayer
{
    /// <summary>
    /// Report Repository
    /// </summary>
    public partial class ReportsRepository : IDisposable
    {
        /// <summary>
        /// Returns invoices paddle number non check out other bids
        /// </summary>
        /// <returns></returns>
        public Result<ReportDocument> GetInvoicesPaddleNumberNonCheckout_otherbids()
        {
            // The Result starts out successful, holding a fresh report. Only the outer catch
            // clears IsSuccessful and sets ReasonForFailure, so an exception anywhere in the body
            // becomes a failed Result instead of propagating.
            Result<ReportDocument> result = new Result<ReportDocument>
            {
                IsSuccessful = true,
                Data = new InvoicesPaddleNumberNonCheckout(),
                ReasonForFailure = string.Empty
            };
            try
            {
                // The DataSet is disposed when this using block ends, so SetDataSource is called
                // inside the block while the tables still exist.
                using (DataSet ds = new DataSet())
                {
                    // One Repository serves every query in this block. It is disposed before the
                    // report's text objects are filled, because those later steps only read the
                    // DataSet.
                    using (Repository repository = new Repository(ConnectionString))
                    {
                        // Only the first Company row is read later, to fill the report header.
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("Company", "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));
                        // Returns one row per non-express customer (IfExpress = False) who has at
                        // least one NonCatalog row with the same PaddleNumber. The cross join with
                        // Company repeats the company columns on every row. Both branches of the
                        // outer IIF build the same text, so FullNames is "Title LastName,
                        // FirstName", or "Title LastName" when FirstName is empty. For example,
                        // Title 'Dr', LastName 'Ng' and FirstName 'Ana' give "Dr Ng, Ana" and a
                        // FullName of "Dr Ana Ng". A null Title gives "Ng, Ana".
                        DataTable tblInvoicesPaddleNumberNonCheckout = repository.ExecuteQueryReturnDT("InvoicesPaddleNumberNonCheckout", "SELECT CCur(0) AS AmountPaid,CCur(0) AS AmountPaidByCash, CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit, IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName)),IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName))) AS FullNames, Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * FROM Company, Customers WHERE ( (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber))) AND IfExpress = False ORDER BY PaddleNumber");
                        // An empty customer table throws, and the outer catch reports "No Invoices
                        // Found". No payment or item queries run in that case.
                        if (tblInvoicesPaddleNumberNonCheckout.Rows.Count > 0)
                        {

                        }
                        else
                        {
                            throw new Exception("No Invoices Found");
                        }
                        // For each customer row, this loop runs the grouped payment query and
                        // scans all of its rows, copying SumOfAmounts into AmountPaid where the
                        // CustomerID matches. A customer with no payment group keeps the CCur(0)
                        // starting value. For example, payments of 40 and 60 for customer 12 group
                        // to 100, so that customer's AmountPaid becomes 100.
                        foreach (DataRow item in tblInvoicesPaddleNumberNonCheckout.Rows)
                        {
                            using (OleDbDataReader invoicesPaddleReader = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts FROM SumPayment_otherbids GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (invoicesPaddleReader.Read())
                                {
                                    // A null sum is replaced by a boxed int 0 before it is stored
                                    // in the currency column.
                                    object sumOfAmounts = (invoicesPaddleReader["SumOfAmounts"] == DBNull.Value ? 0 : invoicesPaddleReader["SumOfAmounts"]);
                                    // The cast requires CustomerID to be a non-null integer. Any
                                    // other value throws InvalidCastException, which ends the
                                    // whole report as a failed Result.
                                    int customerID = (int)invoicesPaddleReader["CustomerID"];
                                    // If several grouped rows share a CustomerID (the grouping
                                    // also uses the name columns), the last one read overwrites
                                    // the earlier ones.
                                    if (customerID == (int)item["CustomerID"])
                                    {
                                        item["AmountPaid"] = sumOfAmounts;
                                    }
                                }
                            }
                        }
                        // Uses the same per-row scan, but only payments whose Method text is
                        // exactly 'Cash' are summed.
                        foreach (DataRow item in tblInvoicesPaddleNumberNonCheckout.Rows)
                        {
                            using (OleDbDataReader invoicesPaddleByCashReader = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayment_otherbids Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (invoicesPaddleByCashReader.Read())
                                {
                                    object amountPaidByCash = (invoicesPaddleByCashReader["AmountPaidByCash"] == DBNull.Value ? 0 : invoicesPaddleByCashReader["AmountPaidByCash"]);
                                    int customerID = (int)invoicesPaddleByCashReader["CustomerID"];
                                    if (customerID == (int)item["CustomerID"])
                                    {
                                        item["AmountPaidByCash"] = amountPaidByCash;
                                    }
                                }
                            }
                        }
                        // Same scan, restricted to Method = 'Check'. Payments under any other
                        // method text count only toward AmountPaid.
                        foreach (DataRow item in tblInvoicesPaddleNumberNonCheckout.Rows)
                        {
                            using (OleDbDataReader invoicesPaddleByCheckReader = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayment_otherbids Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (invoicesPaddleByCheckReader.Read())
                                {
                                    object amountPaidByCheck = (invoicesPaddleByCheckReader["AmountPaidByCheck"] == DBNull.Value ? 0 : invoicesPaddleByCheckReader["AmountPaidByCheck"]);
                                    int customerID = (int)invoicesPaddleByCheckReader["CustomerID"];
                                    if (customerID == (int)item["CustomerID"])
                                    {
                                        item["AmountPaidByCheck"] = amountPaidByCheck;
                                    }
                                }
                            }
                        }
                        // Same scan, restricted to Method = 'Credit Card'.
                        foreach (DataRow item in tblInvoicesPaddleNumberNonCheckout.Rows)
                        {
                            using (OleDbDataReader invoicesPaddleByCreditReader = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayment_otherbids Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (invoicesPaddleByCreditReader.Read())
                                {
                                    object amountPaidByCredit = (invoicesPaddleByCreditReader["AmountPaidByCredit"] == DBNull.Value ? 0 : invoicesPaddleByCreditReader["AmountPaidByCredit"]);
                                    int customerID = (int)invoicesPaddleByCreditReader["CustomerID"];
                                    if (customerID == (int)item["CustomerID"])
                                    {
                                        item["AmountPaidByCredit"] = amountPaidByCredit;
                                    }
                                }
                            }
                        }
                        // The customer table is added to the DataSet only after all four fill
                        // loops have written their amounts.
                        ds.Tables.Add(tblInvoicesPaddleNumberNonCheckout);
                        // Produces one line item per NonCatalog entry whose PaddleNumber matches a
                        // customer, cross joined with Company. The catalogue-only columns are
                        // filled with zeros and empty strings. Unlike the customer query, this one
                        // does not filter on IfExpress. Value comes from Receipts matched on
                        // ItemName: it is Amount when InvoiceValue is True, and 0 otherwise or
                        // when no receipt matches. Several receipts with the same ItemName repeat
                        // the item row.
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("ItemsOnInvoicePaddleNumberNonCheckout", "(Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] from (SELECT 0 AS Tax, NonCatalog.Amount AS FullPrice,Company.*,  0 AS BidID, 0 AS ItemID, Customers.CustomerID,NonCatalog.Amount AS Price, '' AS Activity, 0 AS ItemID2, NonCatalog.ItemName AS Title, 0 AS CatalogueNumber,Amount AS [tmpValue], '' AS DonorLastName, '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, '' AS Company, '' AS Address1, '' AS Address2, '' AS City, '' AS Phone,'' AS State, '' AS Zip, False AS IfSurcharge,'' as LabelChoice FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber) AS LeftTable LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));
                    }

                    // Each cast expects the report to contain an object with this name that is a
                    // TextObject. A missing name or a different object type throws, and the report
                    // comes back as a failed Result.
                    TextObject eventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject eventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject checkPayable = (TextObject)result.Data.ReportDefinition.ReportObjects["CheckPayable"];
                    TextObject organizationName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    TextObject orgAddress = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    TextObject taxID = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxID"];
                    TextObject taxNote = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxDeduction"];

                    // Chooses between two heights for the FullAddresses1 field, depending on
                    // whether the first customer's Address2 is empty. Any exception in this block
                    // is swallowed, so this step can never fail the report.
                    try
                    {
                        FieldObject ReportObjectAddress2 = (FieldObject)result.Data.ReportDefinition.ReportObjects["FullAddresses1"];
                        if (ds.Tables["InvoicesPaddleNumberNonCheckout"].Rows.Count > 0)
                        {
                            // DBNull.ToString() returns an empty string, so a database null also
                            // takes the first branch. The table-qualified column name is used
                            // because Company and Customers both contribute an Address2 column
                            // through the joined select.
                            if (ds.Tables["InvoicesPaddleNumberNonCheckout"].Rows[0]["Customers.Address2"] == null || ds.Tables["InvoicesPaddleNumberNonCheckout"].Rows[0]["Customers.Address2"].ToString() == "")
                                ReportObjectAddress2.Height = 1165;
                            else ReportObjectAddress2.Height = 1166;

                        }
                    }
                    catch { }
                    // Each non-null part is appended after a single space, so the text always
                    // starts with a space. For example, Address1 "1 Main St", City "Town" and Zip
                    // "123", with the other parts null, give " 1 Main St Town 123".
                    string organisationAddress = string.Empty;
                    // With no Company row, every header text object keeps the text it has in the
                    // report design, and the report still binds its data.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow row = ds.Tables["Company"].Rows[0];
                        eventName.Text = row["EventName"] != DBNull.Value ? row["EventName"].ToString() : string.Empty;
                        eventDate.Text = row["EventDate"] != DBNull.Value ? row["EventDate"].ToString() : string.Empty;
                        organizationName.Text = row["Organization"] != DBNull.Value ? row["Organization"].ToString() : string.Empty;

                        if (row["Address1"] != DBNull.Value) { organisationAddress += " " + row["Address1"]; }
                        if (row["Address2"] != DBNull.Value) { organisationAddress += " " + row["Address2"]; }
                        if (row["City"] != DBNull.Value) { organisationAddress += " " + row["City"]; }
                        if (row["State"] != DBNull.Value) { organisationAddress += " " + row["State"]; }
                        if (row["Zip"] != DBNull.Value) { organisationAddress += " " + row["Zip"]; }
                        if (row["Phone"] != DBNull.Value) { organisationAddress += " " + row["Phone"]; }
                        // TaxID text is written only when a value exists; otherwise the object
                        // keeps its designed text.
                        if (row["TaxID"] != DBNull.Value) { taxID.Text = "Tax/Business Number: " + row["TaxID"]; }
                        orgAddress.Text = organisationAddress;
                        checkPayable.Text = row["CheckPayable"] != DBNull.Value ? "Check Payable to: " + row["CheckPayable"] : string.Empty;
                        // The note always starts with "NOTE : ", even with no statement. On the
                        // surcharge caption after it, a null SurchargeTitle converts to an empty
                        // string, which leaves the caption blank.
                        taxNote.Text = row["TaxStatement"] != DBNull.Value ? "NOTE : " + row["TaxStatement"] : "NOTE : ";
                        ((TextObject)result.Data.ReportDefinition.ReportObjects["Text25"]).Text = row["SurchargeTitle"].ToString().Length > 0 ? row["SurchargeTitle"] + " total:" : string.Empty;
                    }

                    // Binds every table added to the DataSet to the report, while the DataSet is
                    // still inside its using block.
                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message reaches the caller.
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            // The report object is returned even on failure, so callers must check IsSuccessful
            // before using Data.
            return result;
        }

        /// <summary>
        /// Returns attendees with balances.
        /// </summary>
        /// <returns></returns>
        public Result<ReportDocument> GetAttendessWithBalances()
        {
            // Uses the same Result pattern: the report starts successful and only the catch block
            // marks a failure.
            Result<ReportDocument> result = new Result<ReportDocument>
            {
                IsSuccessful = true,
                Data = new PaymentsAllWithBalance(),
                ReasonForFailure = string.Empty
            };
            try
            {
                // Runs before any connection is opened here, and outside the repository block. Any
                // exception it throws is also turned into a failed Result.
                CreatePaymentViews();
                using (DataSet ds = new DataSet())
                {
                    using (Repository repository = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("Company", "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));
                        // For each PaymentsBalanceMethod row, the inner query maps a null
                        // SumOfAmount to 0 and computes SumOfSumOfAmount, the customer's total
                        // across all of their method rows. The outer Balance is SumOfPrice minus
                        // that total, and a row is kept only when SumOfPrice exceeds the total (a
                        // null total counts as 0). For example, price 500 with Cash 100 and Check
                        // 150 gives a total of 250 and a Balance of 250 on both method rows. The
                        // columns named LastName and FirstName hold grand totals over all
                        // customers, not names. For a customer with no payments, Balance is null.
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("PaymentsAll", "SELECT (TEMP.SumOfPrice - TEMP.SumOfSumOfAmount) AS Balance,* FROM (SELECT Balance as OldBalance,  CustomerID, PaddleNumber, Middlename,  (SELECT Sum(SumCharges.SumOfPrice)  from SumCharges) as LastName , ( ( (SELECT Sum(SumCharges.SumOfPrice)  from SumCharges ) - (SELECT SUM(SumOfAmount) FROM  PaymentsBalanceMethod ) )) as FirstName,   IfExpress,  SumOfPrice,  IIF(PWB.[SumOfAmount] Is Not Null , PWB.[SumOfAmount] , 0 ) AS [SumOfAmount] ,  LastName + ', ' + FirstName + ' ' + MiddleName AS FullName, (SELECT TOP 1 Sum(SumOfAmount)  FROM PaymentsBalanceMethod   WHERE PaymentsBalanceMethod.CustomerID =  PWB.CustomerID GROUP BY PaymentsBalanceMethod.CustomerID) AS  SumOfSumOfAmount,Method FROM PaymentsBalanceMethod PWB ORDER BY PaddleNumber )  AS TEMP WHERE TEMP.SumOfPrice > (IIF([SumOfSumOfAmount] Is Not Null,[SumOfSumOfAmount],0));  "));
                    }
                    // No rows with a balance throws, and the caller sees "No record(s) found".
                    if (ds.Tables["PaymentsAll"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }
                    TextObject eventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject eventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject organizationName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    // Only the event name, event date and organization name are filled for this
                    // report.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow row = ds.Tables["Company"].Rows[0];
                        eventName.Text = row["EventName"] != DBNull.Value ? row["EventName"].ToString() : string.Empty;
                        eventDate.Text = row["EventDate"] != DBNull.Value ? row["EventDate"].ToString() : string.Empty;
                        organizationName.Text = row["Organization"] != DBNull.Value ? row["Organization"].ToString() : string.Empty;

                    }

                    // Binds both the Company table and the PaymentsAll table.
                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Gets the payment with balances.
        /// </summary>
        public void GetPaymentWithBalances()
        {
            // Returns no Result, so failures surface to the caller as exceptions.
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    // The three restrictions are catalog, schema and table name, which limits the
                    // Views schema query to an entry named PaymentsWithBalance.
                    string[] restrictions = { null, null, "PaymentsWithBalance" };
                    connection.Open();
                    DataTable dt = connection.GetSchema("Views", restrictions);
                    // The schema connection is closed before Repository opens its own connection.
                    connection.Close();

                    using (Repository repository = new Repository(ConnectionString))
                    {
                        try
                        {
                            // The stored query is created only when the schema lists no such view.
                            // The LEFT JOIN keeps customers without payments, whose Balance equals
                            // SumOfPrice. Only rows with a positive balance remain, one per
                            // payment-method row. For example, price 300 with no payments gives
                            // 300 and the row is kept; price 300 with 300 paid gives 0 and the row
                            // is dropped.
                            if (dt == null || dt.Rows.Count == 0)
                            {
                                repository.ExecuteQuery(" Create proc PaymentsWithBalance as SELECT * FROM (SELECT IIf(IsNull([SumOfAmount]),[SumOfPrice],([SumOfPrice]-[SumOfAmount])) AS Balance, SumCharges.CustomerID, SumCharges.PaddleNumber, SumCharges.LastName, SumCharges.FirstName, SumCharges.MiddleName, SumCharges.IfExpress, SumCharges.SumOfPrice, SumPaymentsMethod.SumOfAmount, SumPaymentsMethod.Method  FROM SumCharges LEFT JOIN SumPaymentsMethod ON SumCharges.CustomerID = SumPaymentsMethod.CustomerID )  AS TEMP WHERE TEMP.Balance  > 0;");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Every exception from the creation step stops here and is not
                            // rethrown, whatever its message contains.
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {

                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Closes the connection and rethrows with `throw;`, which keeps the original
                    // stack trace.
                    connection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the invoices paddle number_winning1.
        /// </summary>
        /// <returns></returns>
        public Result<ReportDocument> GetInvoicesPaddleNumber_winning1()
        {
            // Uses the same Result pattern with an InvoicesPaddleNumber report.
            Result<ReportDocument> result = new Result<ReportDocument>
            {
                IsSuccessful = true,
                Data = new InvoicesPaddleNumber(),
                ReasonForFailure = string.Empty
            };
            try
            {
                using (DataSet ds = new DataSet())
                {
                    using (Repository repository = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("Company", "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));
                        // Selects customers who have at least one Bids row or a NonCatalog row
                        // with the same PaddleNumber, with no IfExpress filter. FullNames has no
                        // comma here: Title 'Dr', LastName 'Ng' and FirstName 'Ana' give "Dr Ng
                        // Ana". GroupName joins FirstName and Email with '_'. The '+' operator
                        // yields null when either part is null.
                        DataTable tblInvoicesPaddleNumber = repository.ExecuteQueryReturnDT("InvoicesPaddleNumber", "SELECT (FirstName + '_' + Email) as GroupName, CCur(0) AS AmountPaid, CCur(0) AS AmountPaidByCash, CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit,IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '' , Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName)),IIF(FirstName = '' , Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName))) AS FullNames, Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * FROM Company, Customers WHERE (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID)) OR (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber)) ORDER BY PaddleNumber");
                        // An empty customer table throws, and the caller sees "No Invoices found".
                        if (tblInvoicesPaddleNumber.Rows.Count > 0)
                        {

                        }
                        else
                        {
                            throw new Exception("No Invoices found");
                        }
                        // Uses the same per-row scan as the other invoice report, but reads the
                        // SumPayments source instead of SumPayment_otherbids.
                        foreach (DataRow item in tblInvoicesPaddleNumber.Rows)
                        {
                            using (OleDbDataReader invoicesPaddleReader = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts FROM SumPayments GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (invoicesPaddleReader.Read())
                                {
                                    object sumOfAmounts = (invoicesPaddleReader["SumOfAmounts"] == DBNull.Value ? 0 : invoicesPaddleReader["SumOfAmounts"]);
                                    int customerID = (int)invoicesPaddleReader["CustomerID"];
                                    if (customerID == (int)item["CustomerID"])
                                    {
                                        item["AmountPaid"] = sumOfAmounts;
                                    }
                                }
                            }
                        }
                        // Cash payments only, matched exactly on Method = 'Cash'.
                        foreach (DataRow item in tblInvoicesPaddleNumber.Rows)
                        {
                            using (OleDbDataReader invoicesPaddleByCashReader = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayments Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (invoicesPaddleByCashReader.Read())
                                {
                                    object amountPaidByCash = (invoicesPaddleByCashReader["AmountPaidByCash"] == DBNull.Value ? 0 : invoicesPaddleByCashReader["AmountPaidByCash"]);
                                    int customerID = (int)invoicesPaddleByCashReader["CustomerID"];
                                    if (customerID == (int)item["CustomerID"])
                                    {
                                        item["AmountPaidByCash"] = amountPaidByCash;
                                    }
                                }
                            }
                        }
                        // Check payments only.
                        foreach (DataRow item in tblInvoicesPaddleNumber.Rows)
                        {
                            using (OleDbDataReader invoicesPaddleByCheckReader = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayments Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (invoicesPaddleByCheckReader.Read())
                                {
                                    object amountPaidByCheck = (invoicesPaddleByCheckReader["AmountPaidByCheck"] == DBNull.Value ? 0 : invoicesPaddleByCheckReader["AmountPaidByCheck"]);
                                    int customerID = (int)invoicesPaddleByCheckReader["CustomerID"];
                                    if (customerID == (int)item["CustomerID"])
                                    {
                                        item["AmountPaidByCheck"] = amountPaidByCheck;
                                    }
                                }
                            }
                        }
                        // Credit card payments only, matched on 'Credit Card'.
                        foreach (DataRow item in tblInvoicesPaddleNumber.Rows)
                        {
                            using (OleDbDataReader invoicesPaddleByCreditReader = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayments Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (invoicesPaddleByCreditReader.Read())
                                {
                                    object amountPaidByCredit = (invoicesPaddleByCreditReader["AmountPaidByCredit"] == DBNull.Value ? 0 : invoicesPaddleByCreditReader["AmountPaidByCredit"]);
                                    int customerID = (int)invoicesPaddleByCreditReader["CustomerID"];
                                    if (customerID == (int)item["CustomerID"])
                                    {
                                        item["AmountPaidByCredit"] = amountPaidByCredit;
                                    }
                                }
                            }
                        }
                        // The customer table is added only after its amount columns have been
                        // filled.
                        ds.Tables.Add(tblInvoicesPaddleNumber);
                        // Combines bid items and non-catalogue items with UNION ALL. For bid
                        // items, Tax is Price × Surcharge when the item's IfSurcharge is True and
                        // Surcharge is not null, and 0 otherwise; FullPrice adds Tax to Price. For
                        // example, Price 200 with Surcharge 0.05 gives Tax 10 and FullPrice 210.
                        // Non-catalogue rows appear only for customers who also have bids, with
                        // Tax 0 and FullPrice equal to Amount. UNION ALL pairs columns by
                        // position, so the placeholder list must keep the same count and order as
                        // Company.*, Bids.* and the Items columns.
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("ItemsOnInvoicesByPaddleNumber1", "(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [Tax], [Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [FullPrice], [Company].*, [Bids].*, [Items].[ItemID], [Items].[Title] , [Items].[CatalogueNumber], [Items].[Value1] AS [tmpValue], [Items].[DonorLastName], [Items].[DonorFirstName], [Items].[Category] , [Items].[Type], [Items].[Company], [Items].[Address1], [Items].[Address2], [Items].[City], [Items].[Phone], [Items].[State], [Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value] FROM [Company],[Items] INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID]) UNION ALL (Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] from (SELECT 0 AS Tax, NonCatalog.Amount AS FullPrice,Company.*,  0 AS BidID, 0 AS ItemID, Customers.CustomerID,NonCatalog.Amount AS Price, '' AS Activity, 0 AS ItemID2, NonCatalog.ItemName AS Title, 0 AS CatalogueNumber,Amount AS [tmpValue], '' AS DonorLastName, '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, '' AS Company, '' AS Address1, '' AS Address2, '' AS City, '' AS Phone,'' AS State, '' AS Zip, False AS IfSurcharge,'' as LabelChoice FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber WHERE Customers.CustomerID IN (SELECT Customers.CustomerID  FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID ) ) AS LeftTable LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));

                    }
                    // Any exception from the report-object lookups through SetDataSource is
                    // swallowed here. The Result then stays successful, even if the data was never
                    // bound.
                    try
                    {
                        TextObject eventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                        TextObject eventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                        TextObject checkPayable = (TextObject)result.Data.ReportDefinition.ReportObjects["CheckPayable"];
                        TextObject organizationName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                        TextObject orgAddress = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgAddress"];
                        TextObject taxID = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxID"];
                        TextObject taxNote = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxDeduction"];
                        // As in the other invoice report, each present address part is appended
                        // after a leading space.
                        string organisationAddress = string.Empty;
                        // With no Company row, the header objects keep their designed text, but
                        // the data is still bound below.
                        if (ds.Tables["Company"].Rows.Count > 0)
                        {
                            DataRow row = ds.Tables["Company"].Rows[0];
                            eventName.Text = row["EventName"] != DBNull.Value ? row["EventName"].ToString() : string.Empty;
                            eventDate.Text = row["EventDate"] != DBNull.Value ? row["EventDate"].ToString() : string.Empty;
                            organizationName.Text = row["Organization"] != DBNull.Value ? row["Organization"].ToString() : string.Empty;

                            if (row["Address1"] != DBNull.Value) { organisationAddress += " " + row["Address1"]; }
                            if (row["Address2"] != DBNull.Value) { organisationAddress += " " + row["Address2"]; }
                            if (row["City"] != DBNull.Value) { organisationAddress += " " + row["City"]; }
                            if (row["State"] != DBNull.Value) { organisationAddress += " " + row["State"]; }
                            if (row["Zip"] != DBNull.Value) { organisationAddress += " " + row["Zip"]; }
                            if (row["Phone"] != DBNull.Value) { organisationAddress += " " + row["Phone"]; }
                            if (row["TaxID"] != DBNull.Value) { taxID.Text = "Tax/Business Number: " + row["TaxID"]; }
                            orgAddress.Text = organisationAddress;
                            checkPayable.Text = row["CheckPayable"] != DBNull.Value ? "Check Payable to: " + row["CheckPayable"] : string.Empty;
                            taxNote.Text = row["TaxStatement"] != DBNull.Value ? "NOTE : " + row["TaxStatement"] : "NOTE : ";
                            ((TextObject)result.Data.ReportDefinition.ReportObjects["Text6"]).Text = row["SurchargeTitle"].ToString().Length > 0 ? row["SurchargeTitle"] + " total:" : string.Empty;
                        }
                        // Binds the Company table, the InvoicesPaddleNumber table and the item
                        // table to the report.
                        result.Data.SetDataSource(ds);
                    }
                    catch
                    { }
                }
            }
            catch (Exception ex)
            {
                // Only failures from the query phase, including the no-invoices exception, reach
                // this catch.
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            // Callers must check IsSuccessful before using Data.
            return result;
        }
    }
}
