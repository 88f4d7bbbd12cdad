/*
 * Builds two Crystal Reports invoice documents, one ordered by paddle number and one by table
 * number. Each loads the Company settings, the billed customers with payment totals per method,
 * and the invoice line items into a DataSet, then binds that DataSet to the report. Each method
 * opens a Repository on ConnectionString and runs Jet/Access SQL (CCur, IIF, Val) into named
 * DataTables. After the repository is disposed, it fills the report's header text objects from the
 * first Company row, and only then calls SetDataSource. Exceptions are caught and returned through
 * the Result instead of escaping the method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.NetworkInformation;
using System.Data.OleDb;
using LantaLor.DataAccessLayer.OleDb;
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.ReportItem;
using LantaLor.ReportAccessLayer.Reports;
using CrystalDecisions.Shared;
using System.Diagnostics;
using System.Data.Common;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using LantaLor.BusinessObjects.ListItem;

namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : IDisposable
    {
        #region Report : InvoicesByPaddleNumber

        /// <summary>
        /// Get data from data layer
        /// </summary>
        /// <returns></returns>
        public Result<ReportDocument> GetInvoicesPaddleNumber_otherbids1()
        {
            // The result starts with IsSuccessful true and Data already holding a new
            // InvoicesPaddleNumber report, so the caller gets the report object even on failure.
            // Only the outer catch sets IsSuccessful to false and stores the exception message.
            Result<ReportDocument> result = new Result<ReportDocument>() { IsSuccessful = true, Data = new InvoicesPaddleNumber(), ReasonForFailure = string.Empty };
            try
            {
                // The DataSet and the repository are both disposed by using blocks. The repository
                // block ends before the header is filled, so everything after it works only on the
                // in-memory tables.
                using (DataSet dsInvoicesPaddleNumber = new DataSet())
                {

                    using (Repository apiRepository = new Repository(ConnectionString))
                    {
                        // The table name "Company" matters because the header code below looks the
                        // table up by that name and reads only its first row.
                        dsInvoicesPaddleNumber.Tables.Add(apiRepository.ExecuteQueryReturnDT("Company", "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone,"
                        + " TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        #region Contacts

                        // Selects every customer with at least one bid or one NonCatalog entry
                        // matched by paddle number, cross joined with Company, so each customer
                        // row also carries Company's columns. The four CCur(0) columns start at
                        // zero and are overwritten by the payment loops below. FullNames gives
                        // Title LastName FirstName, or Title LastName when FirstName is empty,
                        // whatever the partner fields hold; a null Title becomes an empty string.
                        // GroupName joins FirstName and Email with an underscore.
                        string strQuery = "SELECT (FirstName + '_' + Email) as GroupName, CCur(0) AS AmountPaid, CCur(0) AS AmountPaidByCash, "
                        + "CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit,IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '' , Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName)),IIF(FirstName = '' , Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName))) AS FullNames, Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, "
                        + "* FROM Company, Customers "
                        + "WHERE (CustomerID IN (SELECT Customers.CustomerID "
                        + "FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID)) OR (CustomerID IN (SELECT Customers.CustomerID "
                        + "FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber"
                        + ")) "
                        + "ORDER BY PaddleNumber";

                        // The DataTable is named InvoicesPaddleNumber, which is the name this
                        // DataSet exposes to the report.
                        var dtContacts = apiRepository.ExecuteQueryReturnDT("InvoicesPaddleNumber", strQuery);
                        // An empty result throws; the outer catch turns this into IsSuccessful
                        // false with ReasonForFailure "No Invoices found".
                        if (dtContacts.Rows.Count <= 0)
                            throw new Exception("No Invoices found");

                        //Amount paid

                        foreach (DataRow dr in dtContacts.Rows)
                        {
                            // For each contact row, the whole grouped SumPayments query is run
                            // again and scanned to the end, so this loop issues one query per
                            // contact. A customer with no payment rows keeps the zero set by
                            // CCur(0).
                            using (OleDbDataReader reader = apiRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts FROM SumPayments"
                              + " GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    // A null sum is stored as 0 rather than DBNull, so the report
                                    // always gets a number for a matched customer.
                                    var amountPaid = reader["SumOfAmounts"] == DBNull.Value ? 0 : reader["SumOfAmounts"];
                                    // Unboxing to int requires CustomerID to be a non-null
                                    // integer; a DBNull here throws InvalidCastException, which
                                    // ends in the outer catch.
                                    var id = (int)reader["CustomerID"];
                                    if (id == (int)dr["CustomerID"])
                                    {
                                        // The grouping also uses the name and paddle fields, so
                                        // one CustomerID can appear in more than one group; when
                                        // it does, the last matching row read wins.
                                        dr["AmountPaid"] = amountPaid;
                                    }
                                }

                            }
                        }

                        //Amount paid by cash

                        foreach (DataRow dr in dtContacts.Rows)
                        {
                            // Only payments whose Method is exactly 'Cash' count here. Payments
                            // with other method values still count toward AmountPaid but toward
                            // none of the three per-method columns.
                            using (OleDbDataReader reader = apiRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayments"
                              + " Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    var amountPaidByCash = reader["AmountPaidByCash"] == DBNull.Value ? 0 : reader["AmountPaidByCash"];
                                    int id = (int)reader["CustomerID"];
                                    if (id == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCash"] = amountPaidByCash;
                                    }
                                }

                            }
                        }

                        //Amount paid by check

                        foreach (DataRow dr in dtContacts.Rows)
                        {
                            // Same lookup as above, limited to Method 'Check', filling
                            // AmountPaidByCheck.
                            using (OleDbDataReader reader = apiRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayments"
                          + " Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    var amountPaidByCheck = reader["AmountPaidByCheck"] == DBNull.Value ? 0 : reader["AmountPaidByCheck"];
                                    int id = (int)reader["CustomerID"];
                                    if (id == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCheck"] = amountPaidByCheck;
                                    }
                                }

                            }
                        }

                        //Amount paid by credit

                        foreach (DataRow dr in dtContacts.Rows)
                        {
                            // Same lookup, limited to Method 'Credit Card', filling
                            // AmountPaidByCredit.
                            using (OleDbDataReader reader = apiRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayments"
                          + " Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    var amountPaidByCredit = reader["AmountPaidByCredit"] == DBNull.Value ? 0 : reader["AmountPaidByCredit"];
                                    int id = (int)reader["CustomerID"];
                                    if (id == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCredit"] = amountPaidByCredit;
                                    }
                                }

                            }
                        }

                        // The contacts table is added only after all four amount columns are set.
                        // The items table that follows is a UNION ALL with two parts. The first
                        // part holds catalogue bids, limited to customers whose paddle number
                        // appears in NonCatalog, with Tax = Price × Company.Surcharge when
                        // IfSurcharge is true and Surcharge is not null, otherwise 0 (Price 100
                        // with Surcharge 0.05 gives Tax 5 and FullPrice 105). The second part
                        // holds NonCatalog rows with Tax 0 and FullPrice = Amount. Because UNION
                        // ALL matches columns by position, the literal columns in the second part
                        // must keep the same order as the first part.
                        dsInvoicesPaddleNumber.Tables.Add(dtContacts);

                        #endregion

                        //Bids
                        dsInvoicesPaddleNumber.Tables.Add(apiRepository.ExecuteQueryReturnDT("ItemsOnInvoicesByPaddleNumber1", "(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [Tax], "
                          + "[Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [FullPrice], [Company].*, [Bids].*, [Items].[ItemID], [Items].[Title] , [Items].[CatalogueNumber], "
                          + "[Items].[Value1] AS [tmpValue], [Items].[DonorLastName], [Items].[DonorFirstName], [Items].[Category] , [Items].[Type], [Items].[Company], [Items].[Address1], [Items].[Address2], [Items].[City], "
                          + "[Items].[Phone], [Items].[State], [Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value] FROM [Company],[Items] "
                          + "INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID] WHERE Bids.CustomerID IN (SELECT Customers.CustomerID "
                          + " FROM Customers INNER JOIN NonCatalog ON  Customers.PaddleNumber = NonCatalog.PaddleNumber "
                          + ")) "
                          + "UNION ALL "
                          + "(Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] from (SELECT 0 AS Tax, NonCatalog.Amount AS FullPrice,Company.*, "
                          + " 0 AS BidID, 0 AS ItemID, Customers.CustomerID,NonCatalog.Amount AS Price, '' AS Activity, 0 AS ItemID2, NonCatalog.ItemName AS Title, 0 AS CatalogueNumber,Amount AS [tmpValue], "
                          + "'' AS DonorLastName, '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, '' AS Company, '' AS Address1, '' AS Address2, '' AS City, '' AS Phone,"
                          + "'' AS State, '' AS Zip, False AS IfSurcharge,'' as LabelChoice FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber) AS LeftTable"
                          + " LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));
                    }
                    // Any exception in this block, from the text-object lookups through
                    // SetDataSource, is discarded by the empty catch, so the result still reports
                    // success even if the report was never bound.
                    try
                    {
                        // The report objects are fetched by name and cast to TextObject; a failed
                        // cast throws and skips every step below, including binding the data.
                        TextObject eventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                        TextObject eventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                        TextObject checkPayable = (TextObject)result.Data.ReportDefinition.ReportObjects["CheckPayable"];

                        TextObject orgName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                        TextObject orgAddress = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgAddress"];
                        TextObject taxID = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxID"];
                        TextObject taxDeduction = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxDeduction"];
                        // For NonCatalog rows, Receipts is LEFT JOINed on ItemName = Title. A
                        // missing receipt leaves InvoiceValue null, the IIF then yields a Value of
                        // 0, and every extra receipt with the same name repeats the row.
                        string strFullAddress = string.Empty;
                        // The header is filled only when Company has at least one row; otherwise
                        // the text objects keep the text designed in the report, and the data is
                        // still bound.
                        if (dsInvoicesPaddleNumber.Tables["Company"].Rows.Count > 0)
                        {
                            DataRow dr = dsInvoicesPaddleNumber.Tables["Company"].Rows[0];

                            eventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                            eventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;

                            orgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                            // Each non-null part is added with a leading space, so Address1 "12
                            // Main" and City "Town" give " 12 Main Town", with a leading blank.
                            // The phone number is added to the same line.
                            if (dr["Address1"] != DBNull.Value)
                            {
                                strFullAddress += " " + dr["Address1"];
                            }
                            if (dr["Address2"] != DBNull.Value)
                            {
                                strFullAddress += " " + dr["Address2"];
                            }
                            if (dr["City"] != DBNull.Value)
                            {
                                strFullAddress += " " + dr["City"];
                            }
                            if (dr["State"] != DBNull.Value)
                            {
                                strFullAddress += " " + dr["State"];
                            }
                            if (dr["Zip"] != DBNull.Value)
                            {
                                strFullAddress += " " + dr["Zip"];
                            }
                            if (dr["Phone"] != DBNull.Value)
                            {
                                strFullAddress += " " + dr["Phone"];
                            }
                            // TaxID is set only when present; a null leaves the report's designed
                            // text unchanged rather than clearing it.
                            if (dr["TaxID"] != DBNull.Value)
                            {
                                taxID.Text = "Tax/Business Number: " + dr["TaxID"];
                            }
                            orgAddress.Text = strFullAddress;
                            // A null CheckPayable clears the line, so no "Check Payable to:" label
                            // is shown without a name.
                            checkPayable.Text = dr["CheckPayable"] != DBNull.Value ? "Check Payable to: " + dr["CheckPayable"] : string.Empty;


                            // The "NOTE : " prefix is printed even when TaxStatement is null.
                            // Next, Text6 becomes SurchargeTitle plus " total:" (for example
                            // "Service total:"); a DBNull title converts to an empty string, which
                            // clears the label.
                            taxDeduction.Text = dr["TaxStatement"] != DBNull.Value ? "NOTE : " + dr["TaxStatement"] : "NOTE : ";

                            ((TextObject)result.Data.ReportDefinition.ReportObjects["Text6"]).Text = dr["SurchargeTitle"].ToString().Length > 0 ? dr["SurchargeTitle"] + " total:" : string.Empty;
                        }

                        // Binding happens last, after all tables are added and the header text is
                        // set.
                        result.Data.SetDataSource(dsInvoicesPaddleNumber);
                    }
                    catch
                    {
                    }

                }
            }
            catch (Exception ex)
            {
                // Reached by the no-invoices throw or by any failure while querying; Data still
                // holds the unbound report.
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            // Returned in every case; callers must check IsSuccessful before showing Data.
            return result;
        }

        #endregion

        #region Report InvoicesTableNumber

        /// <summary>
        /// Get data from data layer
        /// </summary>
        /// <returns></returns>
        public Result<ReportDocument> GetInvoicesTableNumber_winning1()
        {
            // Follows the same steps as the paddle-number report, with three differences: rows are
            // ordered by table number, the items query filters differently, and the header lookups
            // and binding sit outside the swallowing try, so failures there are reported.
            Result<ReportDocument> result = new Result<ReportDocument>() { IsSuccessful = true, Data = new InvoicesTableNumber(), ReasonForFailure = string.Empty };
            try
            {
                using (DataSet dsInvoicesTableNumber = new DataSet())
                {

                    using (Repository apiRepository = new Repository(ConnectionString))
                    {
                        // The "Company" table is read by name below for both the header text and
                        // the surcharge columns in the items query results.
                        dsInvoicesTableNumber.Tables.Add(apiRepository.ExecuteQueryReturnDT("Company", "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, " +
                        "TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        #region Contacts

                        // Uses the same customer filter and name columns as the paddle-number
                        // query, without GroupName. Val converts TableNumber to a number, so "10"
                        // sorts after "9", and a null TableNumber counts as 0, which puts those
                        // customers first.
                        string strQuery = "SELECT CCur(0) AS AmountPaid, CCur(0) AS AmountPaidByCash, " +
                        "CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit,IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName)),IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName))) AS FullNames, Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, "
                        + "* FROM Company, Customers "
                        + "WHERE ((CustomerID IN (SELECT Customers.CustomerID "
                        + "FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID)) OR (CustomerID IN (SELECT Customers.CustomerID "
                        + "FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber"
                        + "))) "
                        + "ORDER BY Val(IIf(isnull(Customers.TableNumber), 0, Customers.TableNumber)) ASC";

                        // This table is named InvoicesTableNumber; the address-height check below
                        // reads it by that name.
                        var dtContacts = apiRepository.ExecuteQueryReturnDT("InvoicesTableNumber", strQuery);
                        // An empty result ends in the outer catch with the message "No Invoices
                        // found".
                        if (dtContacts.Rows.Count <= 0)
                            throw new Exception("No Invoices found");

                        //Amount paid

                        foreach (DataRow dr in dtContacts.Rows)
                        {
                            // Same per-contact scan of SumPayments as in the paddle-number report.
                            // Unmatched customers keep 0, and the last matching group wins.
                            using (OleDbDataReader reader = apiRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts FROM SumPayments"
                              + " GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    var amountPaid = reader["SumOfAmounts"] == DBNull.Value ? 0 : reader["SumOfAmounts"];
                                    var id = (int)reader["CustomerID"];
                                    if (id == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaid"] = amountPaid;
                                    }
                                }

                            }
                        }

                        //Amount paid by cash

                        foreach (DataRow dr in dtContacts.Rows)
                        {
                            // Cash-only totals; the matching rules are the same as for AmountPaid.
                            using (OleDbDataReader reader = apiRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayments"
                              + " Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    var amountPaidByCash = reader["AmountPaidByCash"] == DBNull.Value ? 0 : reader["AmountPaidByCash"];
                                    int id = (int)reader["CustomerID"];
                                    if (id == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCash"] = amountPaidByCash;
                                    }
                                }

                            }
                        }

                        //Amount paid by check

                        foreach (DataRow dr in dtContacts.Rows)
                        {
                            // Check-only totals.
                            using (OleDbDataReader reader = apiRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayments"
                          + " Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    var amountPaidByCheck = reader["AmountPaidByCheck"] == DBNull.Value ? 0 : reader["AmountPaidByCheck"];
                                    int id = (int)reader["CustomerID"];
                                    if (id == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCheck"] = amountPaidByCheck;
                                    }
                                }

                            }
                        }

                        //Amount paid by credit

                        foreach (DataRow dr in dtContacts.Rows)
                        {
                            // Credit-card-only totals.
                            using (OleDbDataReader reader = apiRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayments"
                          + " Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    var amountPaidByCredit = reader["AmountPaidByCredit"] == DBNull.Value ? 0 : reader["AmountPaidByCredit"];
                                    int id = (int)reader["CustomerID"];
                                    if (id == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCredit"] = amountPaidByCredit;
                                    }
                                }

                            }
                        }

                        // After the contacts table is added, the items query in this report takes
                        // catalogue bids for every customer without a filter. The NonCatalog rows
                        // are kept only for customers who also have at least one bid. Tax,
                        // FullPrice and the Receipts-based Value follow the same rules as in the
                        // paddle-number report, so Price 200 with Surcharge 0.1 gives Tax 20 and
                        // FullPrice 220.
                        dsInvoicesTableNumber.Tables.Add(dtContacts);

                        #endregion

                        //Bids
                        dsInvoicesTableNumber.Tables.Add(apiRepository.ExecuteQueryReturnDT("ItemsOnInvoicesByTableNumber", "(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [Tax], " +
                          "[Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [FullPrice], [Company].*, [Bids].*, [Items].[ItemID], [Items].[Title] , [Items].[CatalogueNumber], " +
                          "[Items].[Value1] AS [tmpValue], [Items].[DonorLastName], [Items].[DonorFirstName], [Items].[Category] , [Items].[Type], [Items].[Company], [Items].[Address1], [Items].[Address2], [Items].[City], " +
                          "[Items].[Phone], [Items].[State], [Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value] FROM [Company],[Items] " +
                          "INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID]) " +
                          "UNION ALL " +
                          "(Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] from (SELECT 0 AS Tax, NonCatalog.Amount AS FullPrice,Company.*, " +
                          " 0 AS BidID, 0 AS ItemID, Customers.CustomerID,NonCatalog.Amount AS Price, '' AS Activity, 0 AS ItemID2, NonCatalog.ItemName AS Title, 0 AS CatalogueNumber,Amount AS [tmpValue], " +
                          "'' AS DonorLastName, '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, '' AS Company, '' AS Address1, '' AS Address2, '' AS City, '' AS Phone," +
                          "'' AS State, '' AS Zip, False AS IfSurcharge,'' as LabelChoice FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber WHERE Customers.CustomerID IN (SELECT Customers.CustomerID  " +
                          "FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID ) " +
                          " ) AS LeftTable" +
                          " LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"
                          ));
                    }

                    // These lookups are outside any inner try, so a missing object or a failed
                    // cast here sends control to the outer catch, and the result reports failure.
                    TextObject eventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject eventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject checkPayable = (TextObject)result.Data.ReportDefinition.ReportObjects["CheckPayable"];

                    TextObject orgName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    TextObject orgAddress = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    TextObject taxID = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxID"];
                    TextObject taxDeduction = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxDeduction"];

                    // Only the height adjustment is allowed to fail silently; the empty catch
                    // covers a missing FullAddresses1 object or a missing column.
                    try
                    {
                        // FullAddresses1 is a FieldObject, not a TextObject, so its height is set
                        // rather than its text.
                        FieldObject fullAddresses1 = (FieldObject)result.Data.ReportDefinition.ReportObjects["FullAddresses1"];

                        // Only the first contact row in table-number order decides the height for
                        // the whole report.
                        if (dsInvoicesTableNumber.Tables["InvoicesTableNumber"].Rows.Count > 0)
                        {
                            // The name "Customers.Address2" is qualified because Company and
                            // Customers both have an Address2 column in the SELECT *. The DataRow
                            // indexer returns DBNull rather than null, and DBNull.ToString() gives
                            // "", so the second test is the one that catches a missing address.
                            if (dsInvoicesTableNumber.Tables["InvoicesTableNumber"].Rows[0]["Customers.Address2"] == null || dsInvoicesTableNumber.Tables["InvoicesTableNumber"].Rows[0]["Customers.Address2"].ToString() == "")
                                fullAddresses1.Height = 1165;
                            else
                                fullAddresses1.Height = 1166;
                        }

                    }
                    catch
                    {
                    }


                    // The address is built the same way as in the paddle-number report: each
                    // non-null part gets a leading space, and the phone number is included.
                    string strFullAddress = string.Empty;
                    if (dsInvoicesTableNumber.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow dr = dsInvoicesTableNumber.Tables["Company"].Rows[0];

                        eventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        eventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;

                        orgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                        if (dr["Address1"] != DBNull.Value)
                        {
                            strFullAddress += " " + dr["Address1"];
                        }
                        if (dr["Address2"] != DBNull.Value)
                        {
                            strFullAddress += " " + dr["Address2"];
                        }
                        if (dr["City"] != DBNull.Value)
                        {
                            strFullAddress += " " + dr["City"];
                        }
                        if (dr["State"] != DBNull.Value)
                        {
                            strFullAddress += " " + dr["State"];
                        }
                        if (dr["Zip"] != DBNull.Value)
                        {
                            strFullAddress += " " + dr["Zip"];
                        }
                        if (dr["Phone"] != DBNull.Value)
                        {
                            strFullAddress += " " + dr["Phone"];
                        }
                        // The TaxID text changes only when the column has a value.
                        if (dr["TaxID"] != DBNull.Value)
                        {
                            taxID.Text = "Tax/Business Number: " + dr["TaxID"];
                        }
                        orgAddress.Text = strFullAddress;
                        // A null CheckPayable clears the text.
                        checkPayable.Text = dr["CheckPayable"] != DBNull.Value ? "Check Payable to: " + dr["CheckPayable"] : string.Empty;

                        // "NOTE : " is printed even with no statement. The Text6 label that
                        // follows is cleared when SurchargeTitle is null or empty.
                        taxDeduction.Text = dr["TaxStatement"] != DBNull.Value ? "NOTE : " + dr["TaxStatement"] : "NOTE : ";

                        ((TextObject)result.Data.ReportDefinition.ReportObjects["Text6"]).Text = dr["SurchargeTitle"].ToString().Length > 0 ? dr["SurchargeTitle"] + " total:" : string.Empty;
                    }

                    // Binding is outside any inner try, so a failure here is reported through the
                    // outer catch instead of being discarded.
                    result.Data.SetDataSource(dsInvoicesTableNumber);
                }
            }
            catch (Exception ex)
            {
                // Records the first failure's message; any header text set before the failure
                // stays on the unbound report.
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            // Returned whether or not the report was bound; IsSuccessful tells the caller which
            // case happened.
            return result;
        }
        #endregion
    }
}
