/*
 * Builds two Crystal Reports invoice documents from an OleDb database using Access SQL (IIF, CCur,
 * Val). Each method opens one Repository and loads the Company row. It then loads a per-customer
 * invoice table whose four payment columns start at zero, and fills those columns by rerunning
 * grouped payment queries (all methods, cash, check, credit card) once per customer row, matching
 * on CustomerID. It then adds an items table, writes company details into named text objects on
 * the report, and binds the DataSet. Any exception, including an empty customer set, comes back as
 * an unsuccessful Result carrying only the exception message.
 */
using System;
using System.Linq;
using LantaLor.BusinessObjects;
using LantaLor.ReportAccessLayer.Reports;
using System.Data.OleDb;
using System.Data;
using LantaLor.DataAccessLayer.OleDb;
using CrystalDecisions.CrystalReports.Engine;

namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : IDisposable
    {
        /// <summary>
        /// Builds the invoice report for customers who have NonCatalog entries, sorted by table
        /// number, with payments totalled from SumPayment_otherbids.
        /// </summary>
        public LantaLor.BusinessObjects.Result<ReportDocument> GetInvoicesTableNumber_otherbids()
        {
            // The report object is created before the try, so Data holds an unbound report even
            // when IsSuccessful ends up false.
            LantaLor.BusinessObjects.Result<ReportDocument> result = new LantaLor.BusinessObjects.Result<ReportDocument>();
            result.IsSuccessful = true;
            result.Data = new InvoicesTableNumber();
            result.ReasonForFailure = string.Empty;

            try
            {
                DataSet ds = new DataSet();

                // All queries and readers below share this one repository, which is disposed only
                // after the data source has been bound.
                using (Repository oleDbRepository = new Repository(ConnectionString))
                {
                    // Later code looks this table up by the name "Company" and reads only its
                    // first row.
                    ds.Tables.Add(oleDbRepository.ExecuteQueryReturnDT("Company",
                        "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                    // CCur(0) gives four currency placeholder columns that the passes below
                    // overwrite. Both branches of the partner test build the same FullNames, e.g.
                    // Title 'Dr', LastName 'B', FirstName 'A' gives "Dr B, A", and an empty
                    // FirstName gives "Dr B". A null Title becomes ''. The cross join repeats the
                    // Company fields on every customer row, which is why the customer's address is
                    // read below as Customers.Address2. Val sorts table numbers numerically, with
                    // a null sorting as 0.
                    DataTable dt = oleDbRepository.ExecuteQueryReturnDT("InvoicesTableNumber",
                        "SELECT CCur(0) AS AmountPaid, CCur(0) AS AmountPaidByCash, CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit,IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName)),IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName))) AS FullNames, Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * FROM Company, Customers WHERE ((CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber))) ORDER BY Val(IIf(isnull(Customers.TableNumber), 0, Customers.TableNumber)) ASC");


                    // With no rows, the throw is caught below and the caller gets ReasonForFailure
                    // "No Invoices found".
                    if (dt.Rows.Count > 0)
                    {
                        // For each customer row the whole grouped query is run again and every
                        // result is scanned, so the cost is customer rows times summary rows.
                        // Customers without a summary row keep 0. If one CustomerID appears in
                        // several groups, for example with differing name fields, the last match
                        // read overwrites the earlier ones.
                        foreach (DataRow dr in dt.Rows)
                        {
                            using (OleDbDataReader reader = oleDbRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts FROM SumPayment_otherbids GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    // A null sum is written as 0 instead of DBNull, so the report
                                    // always sees a number.
                                    object amountpaid = reader["SumOfAmounts"] == DBNull.Value ? 0 : reader["SumOfAmounts"];
                                    // The cast requires CustomerID to come back as Int32; any
                                    // other type throws and the whole report fails.
                                    int customerid = (int)reader["CustomerID"];

                                    if (customerid == (int)dr["CustomerID"])
                                        dr["AmountPaid"] = amountpaid;
                                }
                            }
                        }

                        // Same pass restricted to Method = 'Cash'. For payments of 50 cash and 30
                        // check, AmountPaid is 80, cash 50, check 30 and credit 0.
                        foreach (DataRow dr in dt.Rows)
                        {
                            using (OleDbDataReader reader = oleDbRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayment_otherbids Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    object amountpaid = reader["AmountPaidByCash"] == DBNull.Value ? 0 : reader["AmountPaidByCash"];
                                    int customerid = (int)reader["CustomerID"];

                                    if (customerid == (int)dr["CustomerID"])
                                        dr["AmountPaidByCash"] = amountpaid;
                                }
                            }
                        }

                        // Only rows whose Method is exactly 'Check' count here; methods other than
                        // the three tested strings appear only in AmountPaid.
                        foreach (DataRow dr in dt.Rows)
                        {
                            using (OleDbDataReader reader = oleDbRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayment_otherbids Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    object amountpaid = reader["AmountPaidByCheck"] == DBNull.Value ? 0 : reader["AmountPaidByCheck"];
                                    int customerid = (int)reader["CustomerID"];

                                    if (customerid == (int)dr["CustomerID"])
                                        dr["AmountPaidByCheck"] = amountpaid;
                                }
                            }
                        }

                        // The match string is 'Credit Card', with the space, not 'Credit'.
                        foreach (DataRow dr in dt.Rows)
                        {
                            using (OleDbDataReader reader = oleDbRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayment_otherbids Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    object amountpaid = reader["AmountPaidByCredit"] == DBNull.Value ? 0 : reader["AmountPaidByCredit"];
                                    int customerid = (int)reader["CustomerID"];

                                    if (customerid == (int)dr["CustomerID"])
                                        dr["AmountPaidByCredit"] = amountpaid;
                                }
                            }
                        }

                        // The table is added only after all four passes, so the report never sees
                        // partly filled payment columns.
                        ds.Tables.Add(dt);
                    }
                    else
                        throw new Exception("No Invoices found");

                    // Each NonCatalog entry becomes an item row for its customer. Constant columns
                    // (zero IDs, empty donor fields, Category 'Non-Catalogue', Tax 0, FullPrice
                    // equal to Amount) fill the fields a catalogue item would carry. The LEFT JOIN
                    // matches receipts by ItemName = Title. Value is the receipt Amount only when
                    // InvoiceValue is True, otherwise 0, which includes items with no receipt.
                    // Several receipts with the same name repeat the item row.
                    ds.Tables.Add(oleDbRepository.ExecuteQueryReturnDT("ItemsOnInvoicesByTableNumber",
                        "(Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] from (SELECT 0 AS Tax, NonCatalog.Amount AS FullPrice,Company.*,  0 AS BidID, 0 AS ItemID, Customers.CustomerID,NonCatalog.Amount AS Price, '' AS Activity, 0 AS ItemID2, NonCatalog.ItemName AS Title, 0 AS CatalogueNumber,Amount AS [tmpValue], '' AS DonorLastName, '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, '' AS Company, '' AS Address1, '' AS Address2, '' AS City, '' AS Phone,'' AS State, '' AS Zip, False AS IfSurcharge,'' as LabelChoice FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber) AS LeftTable LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));

                    // Each cast throws if the named report object is not a TextObject, and the
                    // method then fails as a whole.
                    TextObject t1 = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject t2 = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject t3 = (TextObject)result.Data.ReportDefinition.ReportObjects["CheckPayable"];
                    TextObject t4 = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    TextObject t5 = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    TextObject t6 = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxID"];
                    TextObject t7 = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxDeduction"];

                    // Errors in this block are swallowed, so a missing field object or column only
                    // leaves the height unchanged.
                    try
                    {
                        FieldObject fo = (FieldObject)result.Data.ReportDefinition.ReportObjects["FullAddresses1"];
                        if (ds.Tables["InvoicesTableNumber"].Rows.Count > 0)
                        {
                            // Only the first invoice row is checked, and one height applies to the
                            // whole report. The null test never matches because a DataRow returns
                            // DBNull, but DBNull.ToString() is "", so the second test covers a
                            // missing Address2.
                            if (ds.Tables["InvoicesTableNumber"].Rows[0]["Customers.Address2"] == null || ds.Tables["InvoicesTableNumber"].Rows[0]["Customers.Address2"].ToString()=="")
                                fo.Height = 1165;
                            else
                                fo.Height = 1166;
                        }
                    }
                    catch
                    {
                    }

                    // Each present part is prefixed with a space, so Address1 "A1" and City "C"
                    // give " A1 C", with a leading space.
                    string sAddress = string.Empty;

                    // If Company has no rows, the text objects keep their design-time text and the
                    // report is still bound.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables["Company"].Rows[0];
                        t1.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        t2.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        t4.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                        if (dr["Address1"] != DBNull.Value) sAddress += " " + dr["Address1"];
                        if (dr["Address2"] != DBNull.Value) sAddress += " " + dr["Address2"];
                        if (dr["City"] != DBNull.Value) sAddress += " " + dr["City"];
                        if (dr["State"] != DBNull.Value) sAddress += " " + dr["State"];
                        if (dr["Zip"] != DBNull.Value) sAddress += " " + dr["Zip"];
                        if (dr["Phone"] != DBNull.Value) sAddress += " " + dr["Phone"];
                        // When TaxID is null, t6 is not assigned and keeps whatever text the
                        // report defines.
                        if (dr["TaxID"] != DBNull.Value) t6.Text = "Tax/Business Number: " + dr["TaxID"];
                        t5.Text = sAddress;
                        t3.Text = dr["CheckPayable"] != DBNull.Value ? "Check Payable to: " + dr["CheckPayable"] : string.Empty;
                        // The prefix "NOTE : " is always written, even when there is no tax
                        // statement.
                        t7.Text = dr["TaxStatement"] != DBNull.Value ? "NOTE : " + dr["TaxStatement"] : "NOTE : ";
                        ((TextObject)(result.Data.ReportDefinition.ReportObjects["Text6"])).Text = dr["SurchargeTitle"].ToString().Length > 0 ? dr["SurchargeTitle"] + " total:" : string.Empty;


                    }
                    // Binding happens only after all three tables exist and the header texts are
                    // set.
                    result.Data.SetDataSource(ds);

                }

            }
            catch (Exception exp)
            {
                // Only the message is kept; the exception type and stack trace are dropped.
                result.IsSuccessful = false;
                result.ReasonForFailure = exp.Message;
            }
            return result;
        }

        /// <summary>
        /// Builds the checkout invoice report for express customers (IfExpress = True) who have at
        /// least one bid, sorted by paddle number, with payments totalled from SumPayment_winning.
        /// </summary>
        public LantaLor.BusinessObjects.Result<ReportDocument> GetInvoicesPaddleNumberCheckout_winning()
        {
            // As in the other method, the report is created before the try, so a failed result
            // still carries it.
            LantaLor.BusinessObjects.Result<ReportDocument> result = new LantaLor.BusinessObjects.Result<ReportDocument>();
            result.IsSuccessful = true;
            result.Data = new InvoicesPaddleNumberCheckout();
            result.ReasonForFailure = string.Empty;

            try
            {
                DataSet ds = new DataSet();

                using (Repository oleDbRepository = new Repository(ConnectionString))
                {
                    ds.Tables.Add(oleDbRepository.ExecuteQueryReturnDT("Company",
                        "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                    // FullNames and FullName are built exactly as in the table-number report; only
                    // the Bids join, the IfExpress filter and the PaddleNumber order differ.
                    DataTable dt = oleDbRepository.ExecuteQueryReturnDT("InvoicesPaddleNumberCheckout",
                        "SELECT CCur(0) AS AmountPaid, CCur(0) AS AmountPaidByCash, CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit, IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName)),IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName))) AS FullNames, Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * FROM Company, Customers WHERE ((CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID))) AND IfExpress = True ORDER BY PaddleNumber");

                    // An empty result throws, which the catch turns into ReasonForFailure "No
                    // Invoices found".
                    if (dt.Rows.Count > 0)
                    {
                        // Same per-row rescan as the other report: the full query runs once per
                        // customer, the last CustomerID match wins, and customers without a match
                        // keep 0.
                        foreach (DataRow dr in dt.Rows)
                        {
                            using (OleDbDataReader reader = oleDbRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts FROM SumPayment_winning GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    object amountpaid = reader["SumOfAmounts"] == DBNull.Value ? 0 : reader["SumOfAmounts"];
                                    // A non-Int32 CustomerID throws here and fails the whole
                                    // report.
                                    int customerid = (int)reader["CustomerID"];

                                    if (customerid == (int)dr["CustomerID"])
                                        dr["AmountPaid"] = amountpaid;
                                }
                            }
                        }

                        // Cash pass; customers without cash payments keep their zero.
                        foreach (DataRow dr in dt.Rows)
                        {
                            using (OleDbDataReader reader = oleDbRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayment_winning Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    object amountpaid = reader["AmountPaidByCash"] == DBNull.Value ? 0 : reader["AmountPaidByCash"];
                                    int customerid = (int)reader["CustomerID"];

                                    if (customerid == (int)dr["CustomerID"])
                                        dr["AmountPaidByCash"] = amountpaid;
                                }
                            }
                        }

                        // Check pass; the Method value must equal 'Check' exactly.
                        foreach (DataRow dr in dt.Rows)
                        {
                            using (OleDbDataReader reader = oleDbRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayment_winning Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    object amountpaid = reader["AmountPaidByCheck"] == DBNull.Value ? 0 : reader["AmountPaidByCheck"];
                                    int customerid = (int)reader["CustomerID"];

                                    if (customerid == (int)dr["CustomerID"])
                                        dr["AmountPaidByCheck"] = amountpaid;
                                }
                            }
                        }

                        // Credit pass; other method strings are counted only in AmountPaid.
                        foreach (DataRow dr in dt.Rows)
                        {
                            using (OleDbDataReader reader = oleDbRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayment_winning Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    object amountpaid = reader["AmountPaidByCredit"] == DBNull.Value ? 0 : reader["AmountPaidByCredit"];
                                    int customerid = (int)reader["CustomerID"];

                                    if (customerid == (int)dr["CustomerID"])
                                        dr["AmountPaidByCredit"] = amountpaid;
                                }
                            }
                        }

                        // Added only after all four passes have filled the payment columns.
                        ds.Tables.Add(dt);
                    }
                    else
                        throw new Exception("No Invoices found");

                     // One row per bid, joined to its item. Tax applies only when the item has
                     // IfSurcharge and the Company Surcharge is not null: Price 100 with Surcharge
                     // 0.05 gives Tax 5 and FullPrice 105, otherwise Tax 0 and FullPrice equals
                     // Price. Value and tmpValue are both Items.Value1.
                     ds.Tables.Add(oleDbRepository.ExecuteQueryReturnDT("ItemsOnInvoicePaddleNumberCheckout",
                        "(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [Tax], [Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [FullPrice], [Company].*, [Bids].*, [Items].[ItemID], [Items].[Title] , [Items].[CatalogueNumber], [Items].[Value1] AS [tmpValue], [Items].[DonorLastName], [Items].[DonorFirstName], [Items].[Category] , [Items].[Type], [Items].[Company], [Items].[Address1], [Items].[Address2], [Items].[City], [Items].[Phone], [Items].[State], [Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value] FROM [Company],[Items] INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID]) "));

                    // A cast fails, and so does the whole method, if any of these names is not a
                    // TextObject on this report.
                    TextObject t1 = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject t2 = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject t3 = (TextObject)result.Data.ReportDefinition.ReportObjects["CheckPayable"];
                    TextObject t4 = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    TextObject t5 = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    TextObject t6 = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxID"];
                    TextObject t7 = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxDeduction"];

                    // Unlike the table-number report, no address field height is adjusted here.
                    string sAddress = string.Empty;

                    // With no Company row, the header texts stay as designed.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables["Company"].Rows[0];
                        t1.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        t2.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        t4.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                        if (dr["Address1"] != DBNull.Value) sAddress += " " + dr["Address1"];
                        if (dr["Address2"] != DBNull.Value) sAddress += " " + dr["Address2"];
                        if (dr["City"] != DBNull.Value) sAddress += " " + dr["City"];
                        if (dr["State"] != DBNull.Value) sAddress += " " + dr["State"];
                        if (dr["Zip"] != DBNull.Value) sAddress += " " + dr["Zip"];
                        if (dr["Phone"] != DBNull.Value) sAddress += " " + dr["Phone"];
                        // A null TaxID leaves t6 with its design-time text.
                        if (dr["TaxID"] != DBNull.Value) t6.Text = "Tax/Business Number: " + dr["TaxID"];
                        t5.Text = sAddress;
                        t3.Text = dr["CheckPayable"] != DBNull.Value ? "Check Payable to: " + dr["CheckPayable"] : string.Empty;
                        // Always starts with "NOTE : ", followed by the tax statement when one
                        // exists.
                        t7.Text = dr["TaxStatement"] != DBNull.Value ? "NOTE : " + dr["TaxStatement"] : "NOTE : ";
                        ((TextObject)(result.Data.ReportDefinition.ReportObjects["Text18"])).Text = dr["SurchargeTitle"].ToString().Length > 0 ? dr["SurchargeTitle"] + " total:" : string.Empty;


                    }
                    // Bound only once every table and header text is in place.
                    result.Data.SetDataSource(ds);

                }

            }
            catch (Exception exp)
            {
                // Callers must check IsSuccessful, because a bound-looking report object is still
                // returned on failure.
                result.IsSuccessful = false;
                result.ReasonForFailure = exp.Message;
            }
            return result;
        }
    }
}
