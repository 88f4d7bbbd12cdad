/*
 * Builds two Crystal Reports invoice documents, each one filled from an OleDb database through a
 * Repository: one for express (checkout) customers who have non-catalogue purchases, one for
 * non-express customers who placed bids. Each method follows the same path. It loads the Company
 * row, loads the customer rows with four zeroed currency columns, fills those columns from the
 * SumPayments totals, and adds an items sub-table that unions bid items with non-catalogue items.
 * It then copies company details into named text objects on the report and binds the DataSet. Any
 * exception turns into a failed Result that carries the exception message.
 */
#region

using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;
using CrystalDecisions.CrystalReports.Engine;

#endregion

namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : IDisposable
    {
        /// <summary>
        /// Returns the checkout invoice report for express customers with non-catalogue entries; on
        /// success Data is bound to a DataSet holding the tables "Company",
        /// "InvoicesPaddleNumberCheckout" and "ItemsOnInvoicePaddleNumberCheckout".
        /// </summary>
        public Result<ReportDocument> GetInvoicesPaddleNumberCheckout_otherbids1()
        {
            // The report object is created before the try, so even a failed Result still carries
            // an unbound report instance in Data; callers must check IsSuccessful rather than
            // Data.
            var result = new Result<ReportDocument> {IsSuccessful = true, Data = new Reports.InvoicesPaddleNumberCheckout(), ReasonForFailure = string.Empty};
            try
            {
                using (var ds = new DataSet())
                {
                    // The repository is disposed at the end of this block, once all three tables
                    // have been read; the report setup below only touches the in-memory DataSet.
                    using (var repository = new Repository(ConnectionString))
                    {
                        // we generate the company's table
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("Company", "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        // Selects customers that appear in NonCatalog (matched by PaddleNumber)
                        // and have IfExpress = True, ordered by paddle number. The cross join with
                        // Company puts the company columns on every customer row, so a second
                        // Company row would repeat each customer. The CCur(0) columns are currency
                        // placeholders for the payment loops below. The outer IIF in FullNames
                        // yields the same expression on both branches. With Title 'Dr', FirstName
                        // 'X' and LastName 'Y', FullNames is 'Dr Y X' and FullName is 'Dr X Y';
                        // with a null Title the leading space is trimmed, giving 'Y X'.
                        var tmpDt = repository.ExecuteQueryReturnDT("InvoicesPaddleNumberCheckout",
                                                                    "SELECT CCur(0) " +
                                                                    "AS AmountPaid, CCur(0) " +
                                                                    "AS AmountPaidByCash, CCur(0) " +
                                                                    "AS AmountPaidByCheck, CCur(0) " +
                                                                    "AS AmountPaidByCredit, " +
                                                                    "IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName)),IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName))) AS FullNames, " +
                                                                    "Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * " +
                                                                    "FROM Company, Customers " +
                                                                    "WHERE (" +
                                                                    "   (CustomerID IN (" +
                                                                    "SELECT Customers.CustomerID " +
                                                                    "FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber)))" +
                                                                    " AND IfExpress = True " +
                                                                    "ORDER BY PaddleNumber");

                        // An empty customer set aborts the whole report; the exception is caught
                        // below and its text becomes ReasonForFailure.
                        if (tmpDt.Rows.Count <= 0)
                        {
                            throw new Exception("No Invoices found");
                        }

                        // Fills AmountPaid with each customer's total over all payment methods.
                        // The grouped payments query is re-run for every customer row and scanned
                        // in full, and only the rows whose CustomerID matches are copied. A
                        // customer with no payments keeps the CCur(0) default. Because the
                        // grouping also includes the name columns, two groups can share a
                        // CustomerID; in that case the last one read overwrites the earlier one.
                        foreach (DataRow dr in tmpDt.Rows)
                        {
                            using (var tmpDrPayments = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts " +
                                                                                       "FROM SumPayments " +
                                                                                       "GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName " +
                                                                                       "ORDER BY PaddleNumber"))
                            {
                                while (tmpDrPayments.Read())
                                {
                                    // A null sum becomes 0. The value stays boxed as an object,
                                    // and the DataRow converts it to the currency column type on
                                    // assignment.
                                    var amount = tmpDrPayments["SumOfAmounts"] == DBNull.Value ? 0 : tmpDrPayments["SumOfAmounts"];
                                    // The unboxing cast expects CustomerID to be a 32-bit integer
                                    // in both the reader and the table row; any other stored type
                                    // throws and ends in the failure Result.
                                    var custId = (int) tmpDrPayments["CustomerID"];

                                    if (custId == (int) dr["CustomerID"])
                                    {
                                        dr["AmountPaid"] = amount;
                                    }
                                }
                            }
                        }
                        // Same matching as above, restricted to payments whose Method is 'Cash'.
                        // For example, a customer with 50 in cash and 25 by check ends with
                        // AmountPaid 75 and AmountPaidByCash 50.
                        foreach (DataRow dr in tmpDt.Rows)
                        {
                            using (OleDbDataReader tmpDrPayments = repository.ExecuteQueryReturnDR(
                                                                       "SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash " +
                                                                       "FROM SumPayments Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName " +
                                                                       "ORDER BY PaddleNumber")
                                )
                            {
                                while (tmpDrPayments.Read())
                                {
                                    var amount = tmpDrPayments["AmountPaidByCash"] == DBNull.Value ? 0 : tmpDrPayments["AmountPaidByCash"];
                                    var custId = (int) tmpDrPayments["CustomerID"];

                                    if (custId == (int) dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCash"] = amount;
                                    }
                                }
                            }
                        }
                        // Same matching, restricted to Method 'Check'; in the example above this
                        // sets AmountPaidByCheck to 25, while AmountPaidByCredit keeps its 0
                        // default.
                        foreach (DataRow dr in tmpDt.Rows)
                        {
                            using (OleDbDataReader tmpDrPayments = repository.ExecuteQueryReturnDR(
                                                                       "SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck " +
                                                                       "FROM SumPayments Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName " +
                                                                       "ORDER BY PaddleNumber")
                                )
                            {
                                while (tmpDrPayments.Read())
                                {
                                    var amount = tmpDrPayments["AmountPaidByCheck"] == DBNull.Value ? 0 : tmpDrPayments["AmountPaidByCheck"];
                                    var custId = (int) tmpDrPayments["CustomerID"];

                                    if (custId == (int) dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCheck"] = amount;
                                    }
                                }
                            }
                        }
                        // Same matching for Method 'Credit Card'. The literal must equal the
                        // stored method text exactly, or these customers keep 0 in this column.
                        foreach (DataRow dr in tmpDt.Rows)
                        {
                            using (OleDbDataReader tmpDrPayments = repository.ExecuteQueryReturnDR(
                                                                       "SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit " +
                                                                       "FROM SumPayments Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName " +
                                                                       "ORDER BY PaddleNumber")
                                )
                            {
                                while (tmpDrPayments.Read())
                                {
                                    var amount = tmpDrPayments["AmountPaidByCredit"] == DBNull.Value ? 0 : tmpDrPayments["AmountPaidByCredit"];
                                    var custId = (int) tmpDrPayments["CustomerID"];

                                    if (custId == (int) dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCredit"] = amount;
                                    }
                                }
                            }
                        }


                        // we generate the main table
                        ds.Tables.Add(tmpDt);

                        // we generate the sub table
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("ItemsOnInvoicePaddleNumberCheckout",
                                                                      "(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [Tax], [Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [FullPrice], [Company].*, [Bids].*, [Items].[ItemID], [Items].[Title] , [Items].[CatalogueNumber], [Items].[Value1] AS [tmpValue], [Items].[DonorLastName], [Items].[DonorFirstName], [Items].[Category] , [Items].[Type], [Items].[Company], [Items].[Address1], [Items].[Address2], [Items].[City], [Items].[Phone], [Items].[State], [Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value] FROM [Company],[Items] INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID] WHERE Bids.CustomerID IN (SELECT Customers.CustomerID  " +
                                                                      "FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber ) " +
                                                                      " ) " +
                                                                      "UNION ALL " +
                                                                      "(Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] " +
                                                                      "from (SELECT 0 AS Tax, NonCatalog.Amount AS FullPrice,Company.*, " +
                                                                      " 0 AS BidID, 0 AS ItemID, Customers.CustomerID,NonCatalog.Amount AS Price, '' AS Activity, 0 AS ItemID2, NonCatalog.ItemName AS Title, 0 AS CatalogueNumber,Amount AS [tmpValue], '' AS DonorLastName, '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, '' AS Company, '' AS Address1, '' AS Address2, '' AS City, '' AS Phone,'' AS State, '' AS Zip, False AS IfSurcharge,'' as LabelChoice FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber) AS LeftTable LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));

                    }

                    // These lookups use the object names designed into the report; a name lookup
                    // or cast that fails throws and is reported through the outer catch.
                    var txtEventName = (TextObject) result.Data.ReportDefinition.ReportObjects["EventName"];
                    var txtEventDate = (TextObject) result.Data.ReportDefinition.ReportObjects["EventDate"];
                    var txtReamittanceTo = (TextObject) result.Data.ReportDefinition.ReportObjects["CheckPayable"];
                    var txtOrgName = (TextObject) result.Data.ReportDefinition.ReportObjects["OrgName"];
                    var txtOrgAddress = (TextObject) result.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    var txtTaxId = (TextObject) result.Data.ReportDefinition.ReportObjects["TaxID"];
                    var txtTaxStatement = (TextObject) result.Data.ReportDefinition.ReportObjects["TaxDeduction"];
                    // Each non-null address part is appended after a single space, so the text
                    // begins with a space. For example, Address1 'A1' and City 'C' give ' A1 C'.
                    var orgAddress = string.Empty;
                    // Only the first Company row is used. If the table is empty, every text object
                    // keeps the text it has in the report design.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables["Company"].Rows[0];
                        txtEventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        txtEventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        txtOrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                        if (dr["Address1"] != DBNull.Value)
                        {
                            orgAddress += " " + dr["Address1"];
                        }
                        if (dr["Address2"] != DBNull.Value)
                        {
                            orgAddress += " " + dr["Address2"];
                        }
                        if (dr["City"] != DBNull.Value)
                        {
                            orgAddress += " " + dr["City"];
                        }
                        if (dr["State"] != DBNull.Value)
                        {
                            orgAddress += " " + dr["State"];
                        }
                        if (dr["Zip"] != DBNull.Value)
                        {
                            orgAddress += " " + dr["Zip"];
                        }
                        if (dr["Phone"] != DBNull.Value)
                        {
                            orgAddress += " " + dr["Phone"];
                        }
                        // When TaxID is null, the TaxID text object is left unchanged rather than
                        // cleared.
                        if (dr["TaxID"] != DBNull.Value)
                        {
                            txtTaxId.Text = "Tax/Business Number: " + dr["TaxID"];
                        }
                        txtOrgAddress.Text = orgAddress;
                        txtReamittanceTo.Text = dr["CheckPayable"] != DBNull.Value ? "Check Payable to: " + dr["CheckPayable"] : string.Empty;
                        // A null TaxStatement still shows the 'NOTE : ' prefix on its own.
                        txtTaxStatement.Text = dr["TaxStatement"] != DBNull.Value ? "NOTE : " + dr["TaxStatement"] : @"NOTE : ";
                        ((TextObject) result.Data.ReportDefinition.ReportObjects["Text18"]).Text = dr["SurchargeTitle"].ToString().Length > 0 ? dr["SurchargeTitle"] + " total:" : string.Empty;
                    }

                    // Binding happens last, after every table has been added and the text objects
                    // set; the report reads tables by the names given in the ExecuteQueryReturnDT
                    // calls.
                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept; the exception itself, including its type and stack, is
                // dropped here.
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Returns the non-checkout invoice report for non-express customers who placed bids; the
        /// DataSet holds "Company", "InvoicesPaddleNumberNonCheckout" and
        /// "ItemsOnInvoicePaddleNumberNonCheckout".
        /// </summary>
        public Result<ReportDocument> GetInvoicesPaddleNumberNonCheckout_winning1()
        {
            // As in the checkout method, Data holds the report instance before any query runs and
            // is returned even when the build fails.
            var
                result = new Result<ReportDocument> {IsSuccessful = true, Data = new Reports.InvoicesPaddleNumberNonCheckout(), ReasonForFailure = string.Empty};
            try
            {
                using (var ds = new DataSet())
                {
                    using (var repository = new Repository(ConnectionString))
                    {
                        // we generate the company's table
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("Company", "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        // Selects customers with at least one Bids row and IfExpress = False. The
                        // name expressions, currency placeholders and Company cross join match the
                        // checkout query, so the two main tables have the same column layout.
                        var tmpDt = repository.ExecuteQueryReturnDT("InvoicesPaddleNumberNonCheckout",
                                                                    "SELECT CCur(0) " +
                                                                    "AS AmountPaid," +
                                                                    "CCur(0) " +
                                                                    "AS AmountPaidByCash, CCur(0) " +
                                                                    "AS AmountPaidByCheck, CCur(0) " +
                                                                    "AS AmountPaidByCredit, " +
                                                                    "IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName)),IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName))) AS FullNames, " +
                                                                    "Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * " +
                                                                    "FROM Company, Customers " +
                                                                    "WHERE (" +
                                                                    "   (CustomerID IN (" +
                                                                    "SELECT Customers.CustomerID " +
                                                                    "FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID))" +
                                                                    "   )" +
                                                                    " AND IfExpress = False " +
                                                                    "ORDER BY PaddleNumber");

                        // The message text differs in case from the checkout variant ('Found' vs
                        // 'found'), which matters if callers compare ReasonForFailure strings.
                        if (tmpDt.Rows.Count <= 0)
                        {
                            throw new Exception("No Invoices Found");
                        }

                        // Total payments per customer, matched row by row with the last matching
                        // group winning; customers without payments keep 0.
                        foreach (DataRow dr in tmpDt.Rows)
                        {
                            using (OleDbDataReader tmpDrPayments = repository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts " +
                                                                                                   "FROM SumPayments " +
                                                                                                   "GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName " +
                                                                                                   "ORDER BY PaddleNumber"))
                            {
                                while (tmpDrPayments.Read())
                                {
                                    var amount = tmpDrPayments["SumOfAmounts"] == DBNull.Value ? 0 : tmpDrPayments["SumOfAmounts"];
                                    var custId = (int) tmpDrPayments["CustomerID"];

                                    if (custId == (int) dr["CustomerID"])
                                    {
                                        dr["AmountPaid"] = amount;
                                    }
                                }
                            }
                        }
                        // Cash-only totals, filled by the same per-row scan.
                        foreach (DataRow dr in tmpDt.Rows)
                        {
                            using (OleDbDataReader tmpDrPayments = repository.ExecuteQueryReturnDR(
                                                                       "SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash " +
                                                                       "FROM SumPayments Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName " +
                                                                       "ORDER BY PaddleNumber")
                                )
                            {
                                while (tmpDrPayments.Read())
                                {
                                    var amount = tmpDrPayments["AmountPaidByCash"] == DBNull.Value ? 0 : tmpDrPayments["AmountPaidByCash"];
                                    var custId = (int) tmpDrPayments["CustomerID"];

                                    if (custId == (int) dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCash"] = amount;
                                    }
                                }
                            }
                        }
                        // Check-only totals, filled by the same per-row scan.
                        foreach (DataRow dr in tmpDt.Rows)
                        {
                            using (OleDbDataReader tmpDrPayments = repository.ExecuteQueryReturnDR(
                                                                       "SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck " +
                                                                       "FROM SumPayments Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName " +
                                                                       "ORDER BY PaddleNumber")
                                )
                            {
                                while (tmpDrPayments.Read())
                                {
                                    var amount = tmpDrPayments["AmountPaidByCheck"] == DBNull.Value ? 0 : tmpDrPayments["AmountPaidByCheck"];
                                    var custId = (int) tmpDrPayments["CustomerID"];

                                    if (custId == (int) dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCheck"] = amount;
                                    }
                                }
                            }
                        }
                        // Credit-card totals; the Method literal has to match the stored value
                        // exactly.
                        foreach (DataRow dr in tmpDt.Rows)
                        {
                            using (OleDbDataReader tmpDrPayments = repository.ExecuteQueryReturnDR(
                                                                       "SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit " +
                                                                       "FROM SumPayments Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName " +
                                                                       "ORDER BY PaddleNumber")
                                )
                            {
                                while (tmpDrPayments.Read())
                                {
                                    var amount = tmpDrPayments["AmountPaidByCredit"] == DBNull.Value ? 0 : tmpDrPayments["AmountPaidByCredit"];
                                    var custId = (int) tmpDrPayments["CustomerID"];

                                    if (custId == (int) dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCredit"] = amount;
                                    }
                                }
                            }
                        }

                        // we generate the main table
                        ds.Tables.Add(tmpDt);

                        // we generate the sub table
                        ds.Tables.Add(
                            repository.ExecuteQueryReturnDT("ItemsOnInvoicePaddleNumberNonCheckout",
                                                            "(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [Tax], [Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [FullPrice], [Company].*, [Bids].*, [Items].[ItemID], [Items].[Title] , [Items].[CatalogueNumber], [Items].[Value1] AS [tmpValue], [Items].[DonorLastName], [Items].[DonorFirstName], [Items].[Category] , [Items].[Type], [Items].[Company], [Items].[Address1], [Items].[Address2], [Items].[City], [Items].[Phone], [Items].[State], [Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value] FROM [Company],[Items] INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID]" +
                                                            ") " +
                                                            "UNION ALL " +
                                                            "(Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] " +
                                                            "from (SELECT 0 AS Tax, NonCatalog.Amount AS FullPrice,Company.*, " +
                                                            " 0 AS BidID, 0 AS ItemID, Customers.CustomerID,NonCatalog.Amount AS Price, '' AS Activity, 0 AS ItemID2, NonCatalog.ItemName AS Title, 0 AS CatalogueNumber,Amount AS [tmpValue], '' AS DonorLastName, '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, '' AS Company, '' AS Address1, '' AS Address2, '' AS City, '' AS Phone,'' AS State, '' AS Zip, False AS IfSurcharge,'' as LabelChoice FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber " +
                                                            "WHERE Customers.CustomerID IN (SELECT Customers.CustomerID  " +
                                                            "FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID" +
                                                            " ) " +
                                                            " ) AS LeftTable LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));
                    }

                    // These text objects must exist under these names in the non-checkout report
                    // design.
                    var txtEventName = (TextObject) result.Data.ReportDefinition.ReportObjects["EventName"];
                    var txtEventDate = (TextObject) result.Data.ReportDefinition.ReportObjects["EventDate"];
                    var txtReamittanceTo = (TextObject) result.Data.ReportDefinition.ReportObjects["CheckPayable"];
                    var txtOrgName = (TextObject) result.Data.ReportDefinition.ReportObjects["OrgName"];
                    var txtOrgAddress = (TextObject) result.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    var txtTaxId = (TextObject) result.Data.ReportDefinition.ReportObjects["TaxID"];
                    var txtTaxStatement = (TextObject) result.Data.ReportDefinition.ReportObjects["TaxDeduction"];
                    // Any error in this block is swallowed, so a missing field object or column
                    // leaves the default height and the report still builds.
                    try
                    {
                        // The field's height is set to one of two fixed values depending on
                        // whether the first customer has a second address line.
                        var fld = (FieldObject) result.Data.ReportDefinition.ReportObjects["FullAddresses1"];
                        // Only the first invoice row is checked, so the chosen height applies to
                        // every invoice in the report.
                        if (ds.Tables["InvoicesPaddleNumberNonCheckout"].Rows.Count > 0)
                        {
                            // The column is read by its table-qualified name. Company also
                            // contributes an Address2 column to the SELECT *, so the customer's
                            // value appears under the name prefixed with the Customers table.
                            if (ds.Tables["InvoicesPaddleNumberNonCheckout"].Rows[0]["Customers.Address2"] == null || ds.Tables["InvoicesPaddleNumberNonCheckout"].Rows[0]["Customers.Address2"].ToString() == "")
                                fld.Height = 1165;
                            else
                                fld.Height = 1166;
                        }
                    }
                    catch
                    {
                    }
                    // Same space-prefixed concatenation as the checkout report; parts that are
                    // null are skipped, not replaced by blanks.
                    var orgAddress = string.Empty;
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables["Company"].Rows[0];
                        txtEventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        txtEventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        txtOrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                        if (dr["Address1"] != DBNull.Value)
                        {
                            orgAddress += " " + dr["Address1"];
                        }
                        if (dr["Address2"] != DBNull.Value)
                        {
                            orgAddress += " " + dr["Address2"];
                        }
                        if (dr["City"] != DBNull.Value)
                        {
                            orgAddress += " " + dr["City"];
                        }
                        if (dr["State"] != DBNull.Value)
                        {
                            orgAddress += " " + dr["State"];
                        }
                        if (dr["Zip"] != DBNull.Value)
                        {
                            orgAddress += " " + dr["Zip"];
                        }
                        if (dr["Phone"] != DBNull.Value)
                        {
                            orgAddress += " " + dr["Phone"];
                        }
                        // A null TaxID leaves the designed text in place.
                        if (dr["TaxID"] != DBNull.Value)
                        {
                            txtTaxId.Text = "Tax/Business Number: " + dr["TaxID"];
                        }
                        txtOrgAddress.Text = orgAddress;
                        txtReamittanceTo.Text = dr["CheckPayable"] != DBNull.Value ? "Check Payable to: " + dr["CheckPayable"] : string.Empty;
                        // SurchargeTitle ToString on a null gives an empty string, so a missing
                        // title clears Text25; a title 'Tax' gives 'Tax total:'. The checkout
                        // report writes this label to Text18 instead.
                        txtTaxStatement.Text = dr["TaxStatement"] != DBNull.Value ? "NOTE : " + dr["TaxStatement"] : @"NOTE : ";
                        ((TextObject) result.Data.ReportDefinition.ReportObjects["Text25"]).Text = dr["SurchargeTitle"].ToString().Length > 0 ? dr["SurchargeTitle"] + " total:" : string.Empty;
                    }
                    // All three tables are added before binding, so the main report and its items
                    // sub-report find their data by table name.
                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                // Failure is signalled only through IsSuccessful and ReasonForFailure; Data is
                // left as the unbound report.
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }
    }
}
