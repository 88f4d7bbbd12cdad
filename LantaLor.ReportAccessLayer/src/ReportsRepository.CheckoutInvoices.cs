/*
 * Builds two Crystal Reports invoice documents, one for customers whose IfExpress flag is True and
 * one for those where it is False, and returns each wrapped in a Result. Each method opens a
 * Repository on this.ConnectionString and loads the Company table, the invoiced customers and
 * their line items into one DataSet. It fills four payment-total columns on the customer rows from
 * SumPayments, then copies company details into named text objects of the report before binding
 * the DataSet. Any exception inside, including finding no customers, becomes IsSuccessful false
 * with the exception message as ReasonForFailure, so callers check the flag instead of catching.
 */
using System;
using System.Linq;
using LantaLor.DataAccessLayer.OleDb;
using System.Data;
using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Windows.Forms;
namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository
        : IDisposable
    {


        /// <summary>
        /// Builds the report for customers with IfExpress = True. Once it returns, Data holds the
        /// new report instance whether or not loading worked, so IsSuccessful and ReasonForFailure
        /// are the only signs of failure.
        /// </summary>
        public LantaLor.BusinessObjects.Result<ReportDocument> GetInvoicesPaddleNumberCheckout()
        {
            // gg and result are the same object; it starts out successful and is changed only by
            // the catch at the end.
            LantaLor.BusinessObjects.Result<ReportDocument> gg = new LantaLor.BusinessObjects.Result<ReportDocument>();
            gg.IsSuccessful = true;
            gg.Data = new LantaLor.ReportAccessLayer.Reports.InvoicesPaddleNumberCheckout();
            gg.ReasonForFailure = string.Empty;
            LantaLor.BusinessObjects.Result<ReportDocument> result = gg;
            try
            {
                // The DataSet is bound to the report before this block disposes it.
                using (DataSet reportData = new DataSet())
                {
                    // Every query runs inside this scope, so the repository is disposed before any
                    // report object is touched.
                    using (LantaLor.DataAccessLayer.OleDb.Repository repo = new LantaLor.DataAccessLayer.OleDb.Repository(this.ConnectionString))
                    {
                        // Every Company row is loaded, but only row 0 is read later; the table
                        // name "Company" is what that lookup uses.
                        reportData.Tables.Add(repo.ExecuteQueryReturnDT("Company", "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));
                        // The four CCur(0) columns are zero currency placeholders filled in by the
                        // passes below. Both branches of the outer IIF build the same text, so
                        // FullNames is "Title LastName FirstName", or "Title LastName" when
                        // FirstName is empty. With a null Title, 'B' and 'A' give ' B A', which
                        // Trim turns into 'B A'. Company is cross-joined with Customers, so each
                        // customer appears once per Company row. Only customers with at least one
                        // bid, or a NonCatalog entry on their paddle number, are kept.
                        DataTable _InvoicesPaddleNumberCheckoutTable = repo.ExecuteQueryReturnDT("InvoicesPaddleNumberCheckout", "SELECT CCur(0) AS AmountPaid, CCur(0) AS AmountPaidByCash, CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit, " +
                          "IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName)),IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName))) AS FullNames, " +
                       "Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * " +
                       "FROM Company, Customers " +
                       "WHERE ((CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID)) OR (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber))) " +
                       "AND IfExpress = True ORDER BY PaddleNumber"
                          );
                        // With no matching customers, this exception goes to the outer catch, and
                        // the caller gets IsSuccessful false with ReasonForFailure "No Invoices
                        // found".
                        if (_InvoicesPaddleNumberCheckoutTable.Rows.Count <= 0)
                            throw new Exception("No Invoices found");
                        // First pass, the overall total. The grouped query runs again for each
                        // invoice row, and every grouped row is scanned for a matching CustomerID.
                        // With 3 customers and 4 passes, that is 12 executions. A customer with no
                        // payments keeps 0. If two grouped rows share a CustomerID because their
                        // name fields differ, the last one read wins.
                        foreach (DataRow invoice in _InvoicesPaddleNumberCheckoutTable.Rows)
                        {
                            // The using closes each reader before the next execution on the same
                            // repository.
                            using (OleDbDataReader getItemIdDr = repo.ExecuteQueryReturnDR(@"SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts FROM SumPayments GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (getItemIdDr.Read())
                                {
                                    // A null sum is replaced by a boxed int 0, not a decimal.
                                    object otherPayment = getItemIdDr["SumOfAmounts"] == DBNull.Value ? 0 : getItemIdDr["SumOfAmounts"];


                                    // The unboxing cast requires CustomerID to come back as Int32.
                                    // Any other type throws, and the outer catch reports it as a
                                    // failure.
                                    int _CustomerId = (int)getItemIdDr["CustomerID"];
                                    if (_CustomerId == (int)invoice["CustomerID"])
                                    {
                                        invoice["AmountPaid"] = otherPayment;
                                    }
                                }
                            }
                        }
                        // Second pass: only Method = 'Cash' rows are summed. A customer with no
                        // cash payments keeps the CCur(0) placeholder.
                        foreach (DataRow invoice in _InvoicesPaddleNumberCheckoutTable.Rows)
                        {
                            using (OleDbDataReader getItemIdDr = repo.ExecuteQueryReturnDR(@"SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayments Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (getItemIdDr.Read())
                                {
                                    object otherPayment = getItemIdDr["AmountPaidByCash"] == DBNull.Value ? 0 : getItemIdDr["AmountPaidByCash"];


                                    int _CustomerId = (int)getItemIdDr["CustomerID"];
                                    if (_CustomerId == (int)invoice["CustomerID"])
                                    {
                                        invoice["AmountPaidByCash"] = otherPayment;
                                    }
                                }
                            }
                        }
                        // Third pass: the same as the cash pass, but filtered on Method = 'Check'.
                        foreach (DataRow invoice in _InvoicesPaddleNumberCheckoutTable.Rows)
                        {
                            using (OleDbDataReader getItemIdDr = repo.ExecuteQueryReturnDR(@"SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayments Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (getItemIdDr.Read())
                                {
                                    object otherPayment = getItemIdDr["AmountPaidByCheck"] == DBNull.Value ? 0 : getItemIdDr["AmountPaidByCheck"];


                                    int _CustomerId = (int)getItemIdDr["CustomerID"];
                                    if (_CustomerId == (int)invoice["CustomerID"])
                                    {
                                        invoice["AmountPaidByCheck"] = otherPayment;
                                    }
                                }
                            }
                        }
                        // Fourth pass: it matches only the exact text 'Credit Card'. Payments of
                        // 50 Cash, 20 Check and 10 under any other method give AmountPaid 80,
                        // AmountPaidByCash 50, AmountPaidByCheck 20 and AmountPaidByCredit 0.
                        foreach (DataRow invoice in _InvoicesPaddleNumberCheckoutTable.Rows)
                        {
                            using (OleDbDataReader getItemIdDr = repo.ExecuteQueryReturnDR(@"SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayments Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (getItemIdDr.Read())
                                {
                                    object otherPayment = getItemIdDr["AmountPaidByCredit"] == DBNull.Value ? 0 : getItemIdDr["AmountPaidByCredit"];


                                    int _CustomerId = (int)getItemIdDr["CustomerID"];
                                    if (_CustomerId == (int)invoice["CustomerID"])
                                    {
                                        invoice["AmountPaidByCredit"] = otherPayment;
                                    }
                                }
                            }
                        }

                        // The table is added only after all four passes have filled its rows. Its
                        // name, InvoicesPaddleNumberCheckout, is the key used by the
                        // address-height lookup below.
                        reportData.Tables.Add(_InvoicesPaddleNumberCheckoutTable);

                        // The first half gives one row per bid. When IfSurcharge is True and
                        // Surcharge is not null, Tax is Price * Surcharge, so Price 100 with
                        // Surcharge 0.05 gives Tax 5 and FullPrice 105; otherwise both extra
                        // columns add 0. The UNION ALL half adds NonCatalog entries with Tax 0 and
                        // literal placeholders. UNION ALL matches columns by position, so that
                        // list must keep the same order as the first half's columns. Value comes
                        // from a Receipts row with the same ItemName and InvoiceValue True,
                        // otherwise 0. The LEFT JOIN keeps entries with no receipt, and a name
                        // matching several receipts repeats the entry. These rows are not limited
                        // by IfExpress.
                        reportData.Tables.Add(repo.ExecuteQueryReturnDT("ItemsOnInvoicePaddleNumberCheckout",
                                            "(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [Tax], " +
			                                                                            "[Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [FullPrice], " +
			                                                                            "[Company].*, [Bids].*, [Items].[ItemID], " +  
			                                                                            "[Items].[Title] , [Items].[CatalogueNumber], [Items].[Value1] AS [tmpValue], [Items].[DonorLastName], " +  
	                                                                                    "[Items].[DonorFirstName], [Items].[Category] , [Items].[Type], [Items].[Company], " +  
	                                                                                    "[Items].[Address1], [Items].[Address2], [Items].[City], [Items].[Phone], [Items].[State], " + 
	                                                                                    "[Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value] " + 

                                            "FROM [Company],[Items] INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID]) " +
	                                        "UNION ALL " +
	                            "(Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] from (SELECT 0 AS Tax, NonCatalog.Amount AS FullPrice,Company.*, " +
                                            " 0 AS BidID, 0 AS ItemID, Customers.CustomerID,NonCatalog.Amount AS Price, '' AS Activity, 0 AS ItemID2, " +  
                                            "NonCatalog.ItemName AS Title, 0 AS CatalogueNumber,Amount AS [tmpValue], '' AS DonorLastName, '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, '' AS Company, " +
	                                            "'' AS Address1, '' AS Address2, '' AS City, '' AS Phone,'' AS State, '' AS Zip, False AS IfSurcharge,'' as LabelChoice " +
                                            "FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber) AS LeftTable " +

                            @"LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));
                    }
                    // These lookups sit outside the inner try. A report object of another kind
                    // makes the cast throw, and the whole method reports failure.
                    TextObject txtEventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject txtEventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject txtCheckPayable = (TextObject)result.Data.ReportDefinition.ReportObjects["CheckPayable"];
                    TextObject txtOrgName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    TextObject txtOrgAddress = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    TextObject txtTaxId = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxID"];
                    TextObject txtTaxDeduction = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxDeduction"];
                    try
                    {
                        // This block is wrapped in an empty catch, so a missing FullAddresses1
                        // object, a failed cast or a missing column leaves the field at its
                        // designed height and the report carries on.
                        FieldObject txtFullAddresses = (FieldObject)result.Data.ReportDefinition.ReportObjects["FullAddresses1"];
                        if (reportData.Tables["InvoicesPaddleNumberCheckout"].Rows.Count > 0)
                        {
                            // The column is read under its table-qualified name because the
                            // Company * in the same query also supplies an Address2. A DBNull
                            // value gives "" from ToString(), so both null and empty choose 1165.
                            // Only the first customer row decides the height for the whole report.
                            if (reportData.Tables["InvoicesPaddleNumberCheckout"].Rows[0]["Customers.Address2"] == null || reportData.Tables["InvoicesPaddleNumberCheckout"].Rows[0]["Customers.Address2"].ToString() == "")
                                txtFullAddresses.Height = 1165;
                            else
                                txtFullAddresses.Height = 1166;
                        }
                    }
                    catch { }

                    // Each present part is appended after a space, so the text starts with one.
                    // For example, Address1 "1 Main" and City "X" give " 1 Main X". Null parts are
                    // skipped without leaving a double space.
                    string _OrgAddress = string.Empty;
                    // If Company has no rows, every text object keeps its designed text, and the
                    // data is still bound below.
                    if (reportData.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow company = reportData.Tables["Company"].Rows[0];
                        txtEventName.Text = company["EventName"] != DBNull.Value ? company["EventName"].ToString() : string.Empty;
                        txtEventDate.Text = company["EventDate"] != DBNull.Value ? company["EventDate"].ToString() : string.Empty;
                        txtOrgName.Text = company["Organization"] != DBNull.Value ? company["Organization"].ToString() : string.Empty;
                        if (!(company["Address1"] == DBNull.Value))
                        {
                            _OrgAddress = _OrgAddress + " " + company["Address1"];
                        }
                        if (!(company["Address2"] == DBNull.Value))
                        {
                            _OrgAddress = _OrgAddress + " " + company["Address2"];
                        }
                        if (!(company["City"] == DBNull.Value))
                        {
                            _OrgAddress = _OrgAddress + " " + company["City"];
                        }
                        if (!(company["State"] == DBNull.Value))
                        {
                            _OrgAddress = _OrgAddress + " " + company["State"];
                        }
                        if (!(company["Zip"] == DBNull.Value))
                        {
                            _OrgAddress = _OrgAddress + " " + company["Zip"];
                        }
                        if (!(company["Phone"] == DBNull.Value))
                        {
                            _OrgAddress = _OrgAddress + " " + company["Phone"];
                        }
                        // When TaxID is null, the TaxID text object is not assigned and keeps its
                        // designed text.
                        if (!(company["TaxID"] == DBNull.Value))
                        {
                            txtTaxId.Text = "Tax/Business Number: " + company["TaxID"];
                        }
                        txtOrgAddress.Text = _OrgAddress;
                        txtCheckPayable.Text = company["CheckPayable"] != DBNull.Value ? "Check Payable to: " + company["CheckPayable"] : string.Empty;
                        // A null TaxStatement leaves just the "NOTE : " prefix. On the next line,
                        // the surcharge label in Text18 becomes "<SurchargeTitle> total:". A
                        // DBNull title yields "" from ToString(), so the label is cleared.
                        txtTaxDeduction.Text = company["TaxStatement"] != DBNull.Value ? "NOTE : " + company["TaxStatement"] : "NOTE : " ;
                        ((TextObject)result.Data.ReportDefinition.ReportObjects["Text18"]).Text = company["SurchargeTitle"].ToString().Length>0? company["SurchargeTitle"] + " total:" : string.Empty;
                    }


                    // Binds all three tables: Company, the customer invoices and the item lines.
                    result.Data.SetDataSource(reportData);


                }
            }
            catch (Exception e)
            {
                // This catch also receives the no-invoices exception thrown above. Data still
                // holds the report object, which may be partly filled.
                result.IsSuccessful = false;
                // Only the exception message is kept; its type and stack trace are dropped.
                result.ReasonForFailure = e.Message;
            }
            // The same Result instance created at the start is returned on both success and
            // failure.
            return result;
        }
        /// <summary>
        /// Builds the report for customers with IfExpress = False. It follows the checkout method
        /// step for step. It differs in the filter, the report class, the table names, the no-rows
        /// message "No Invoices Found" and the object that receives the surcharge label.
        /// </summary>
        public LantaLor.BusinessObjects.Result<ReportDocument> GetInvoicesPaddleNumberNonCheckout()
        {
            // Starts successful; only the catch below changes that.
            LantaLor.BusinessObjects.Result<ReportDocument> gg = new LantaLor.BusinessObjects.Result<ReportDocument>();
            gg.IsSuccessful = true;
            gg.Data = new LantaLor.ReportAccessLayer.Reports.InvoicesPaddleNumberNonCheckout();
            gg.ReasonForFailure = string.Empty;
            LantaLor.BusinessObjects.Result<ReportDocument> result = gg;
            try
            {
                using (DataSet reportData = new DataSet())
                {
                    // All queries, including the per-row payment passes, run while this repository
                    // is open.
                    using (LantaLor.DataAccessLayer.OleDb.Repository repo = new LantaLor.DataAccessLayer.OleDb.Repository(this.ConnectionString))
                    {
                        reportData.Tables.Add(repo.ExecuteQueryReturnDT("Company", "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));
                        // This differs from the checkout query only in IfExpress = False.
                        // FullNames, FullName, the cross join with Company and the
                        // bid-or-NonCatalog filter behave the same.
                        DataTable _InvoicesPaddleNumberNonCheckoutTable = repo.ExecuteQueryReturnDT("InvoicesPaddleNumberNonCheckout", "SELECT CCur(0) AS AmountPaid," +
                    "CCur(0) AS AmountPaidByCash, CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit, " +

                        "IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName)),IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName))) AS FullNames, " +
                         "Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * " +
                        "FROM Company, Customers " +
                        "WHERE ((CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID)) OR (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber))) " +
                        "AND IfExpress = False ORDER BY PaddleNumber"
                        );
                        // An empty result goes to the outer catch as ReasonForFailure "No Invoices
                        // Found", with a capital F unlike the checkout method.
                        if (_InvoicesPaddleNumberNonCheckoutTable.Rows.Count <= 0)
                            throw new Exception("No Invoices Found");
                        // The overall-total pass runs the grouped query once per invoice row.
                        // Customers with no SumPayments rows keep 0.
                        foreach (DataRow invoice in _InvoicesPaddleNumberNonCheckoutTable.Rows)
                        {
                            using (OleDbDataReader getItemIdDr = repo.ExecuteQueryReturnDR(@"SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts FROM SumPayments GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (getItemIdDr.Read())
                                {
                                    // A null sum becomes a boxed int 0.
                                    object otherPayment = getItemIdDr["SumOfAmounts"] == DBNull.Value ? 0 : getItemIdDr["SumOfAmounts"];


                                    // This cast requires CustomerID to be Int32, the same as in
                                    // the checkout method.
                                    int _CustomerId = (int)getItemIdDr["CustomerID"];
                                    if (_CustomerId == (int)invoice["CustomerID"])
                                    {
                                        invoice["AmountPaid"] = otherPayment;
                                    }
                                }
                            }
                        }
                        // Cash-only totals; customers without cash payments keep the CCur(0)
                        // placeholder.
                        foreach (DataRow invoice in _InvoicesPaddleNumberNonCheckoutTable.Rows)
                        {
                            using (OleDbDataReader getItemIdDr = repo.ExecuteQueryReturnDR(@"SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayments Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (getItemIdDr.Read())
                                {
                                    object otherPayment = getItemIdDr["AmountPaidByCash"] == DBNull.Value ? 0 : getItemIdDr["AmountPaidByCash"];


                                    int _CustomerId = (int)getItemIdDr["CustomerID"];
                                    if (_CustomerId == (int)invoice["CustomerID"])
                                    {
                                        invoice["AmountPaidByCash"] = otherPayment;
                                    }
                                }
                            }
                        }
                        // Check-only totals.
                        foreach (DataRow invoice in _InvoicesPaddleNumberNonCheckoutTable.Rows)
                        {
                            using (OleDbDataReader getItemIdDr = repo.ExecuteQueryReturnDR(@"SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayments Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (getItemIdDr.Read())
                                {
                                    object otherPayment = getItemIdDr["AmountPaidByCheck"] == DBNull.Value ? 0 : getItemIdDr["AmountPaidByCheck"];


                                    int _CustomerId = (int)getItemIdDr["CustomerID"];
                                    if (_CustomerId == (int)invoice["CustomerID"])
                                    {
                                        invoice["AmountPaidByCheck"] = otherPayment;
                                    }
                                }
                            }
                        }
                        // Only Method = 'Credit Card' is counted; any other method shows up only
                        // in AmountPaid.
                        foreach (DataRow invoice in _InvoicesPaddleNumberNonCheckoutTable.Rows)
                        {
                            using (OleDbDataReader getItemIdDr = repo.ExecuteQueryReturnDR(@"SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayments Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (getItemIdDr.Read())
                                {
                                    object otherPayment = getItemIdDr["AmountPaidByCredit"] == DBNull.Value ? 0 : getItemIdDr["AmountPaidByCredit"];


                                    int _CustomerId = (int)getItemIdDr["CustomerID"];
                                    if (_CustomerId == (int)invoice["CustomerID"])
                                    {
                                        invoice["AmountPaidByCredit"] = otherPayment;
                                    }
                                }
                            }
                        }

                        // Added under the name InvoicesPaddleNumberNonCheckout, which the height
                        // check below looks up.
                        reportData.Tables.Add(_InvoicesPaddleNumberNonCheckoutTable);

                        // The same item query as the checkout report, under the table name
                        // ItemsOnInvoicePaddleNumberNonCheckout. It returns every bid and
                        // non-catalogue entry regardless of IfExpress.
                        reportData.Tables.Add(repo.ExecuteQueryReturnDT("ItemsOnInvoicePaddleNumberNonCheckout",
                                            "(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [Tax], " +
			                                                                            "[Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [FullPrice], " +
			                                                                            "[Company].*, [Bids].*, [Items].[ItemID], " +  
			                                                                            "[Items].[Title] , [Items].[CatalogueNumber], [Items].[Value1] AS [tmpValue], [Items].[DonorLastName], " +  
	                                                                                    "[Items].[DonorFirstName], [Items].[Category] , [Items].[Type], [Items].[Company], " +  
	                                                                                    "[Items].[Address1], [Items].[Address2], [Items].[City], [Items].[Phone], [Items].[State], " + 
	                                                                                    "[Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value] " + 

                                            "FROM [Company],[Items] INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID]) " +
	                                        "UNION ALL " +
	                            "(Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] from (SELECT 0 AS Tax, NonCatalog.Amount AS FullPrice,Company.*, " +
                                            " 0 AS BidID, 0 AS ItemID, Customers.CustomerID,NonCatalog.Amount AS Price, '' AS Activity, 0 AS ItemID2, " +  
                                            "NonCatalog.ItemName AS Title, 0 AS CatalogueNumber,Amount AS [tmpValue], '' AS DonorLastName, '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, '' AS Company, " +
	                                            "'' AS Address1, '' AS Address2, '' AS City, '' AS Phone,'' AS State, '' AS Zip, False AS IfSurcharge,'' as LabelChoice " +
                                            "FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber) AS LeftTable " +

                            @"LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));
                    }
                    // A failed cast here goes to the outer catch and marks the whole result as
                    // failed.
                    TextObject txtEventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject txtEventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject txtCheckPayable = (TextObject)result.Data.ReportDefinition.ReportObjects["CheckPayable"];
                    TextObject txtOrgName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    TextObject txtOrgAddress = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    TextObject txtTaxId = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxID"];
                    TextObject txtTaxDeduction = (TextObject)result.Data.ReportDefinition.ReportObjects["TaxDeduction"];
                    try
                    {
                        // Any exception in this block is swallowed, so the height stays as
                        // designed.
                        FieldObject txtFullAddresses = (FieldObject)result.Data.ReportDefinition.ReportObjects["FullAddresses1"];
                        if (reportData.Tables["InvoicesPaddleNumberNonCheckout"].Rows.Count > 0)
                        {
                            // Null or empty Customers.Address2 on the first row gives height 1165;
                            // anything else gives 1166.
                            if (reportData.Tables["InvoicesPaddleNumberNonCheckout"].Rows[0]["Customers.Address2"] == null || reportData.Tables["InvoicesPaddleNumberNonCheckout"].Rows[0]["Customers.Address2"].ToString() == "")
                                txtFullAddresses.Height = 1165;
                            else
                                txtFullAddresses.Height = 1166;
                        }
                    }
                    catch { }

                    // Parts are joined with a leading space, as in the checkout report.
                    string _OrgAddress = string.Empty;
                    // With no Company row, the text objects keep their designed text.
                    if (reportData.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow company = reportData.Tables["Company"].Rows[0];
                        txtEventName.Text = company["EventName"] != DBNull.Value ? company["EventName"].ToString() : string.Empty;
                        txtEventDate.Text = company["EventDate"] != DBNull.Value ? company["EventDate"].ToString() : string.Empty;
                        txtOrgName.Text = company["Organization"] != DBNull.Value ? company["Organization"].ToString() : string.Empty;
                        if (!(company["Address1"] == DBNull.Value))
                        {
                            _OrgAddress = _OrgAddress + " " + company["Address1"];
                        }
                        if (!(company["Address2"] == DBNull.Value))
                        {
                            _OrgAddress = _OrgAddress + " " + company["Address2"];
                        }
                        if (!(company["City"] == DBNull.Value))
                        {
                            _OrgAddress = _OrgAddress + " " + company["City"];
                        }
                        if (!(company["State"] == DBNull.Value))
                        {
                            _OrgAddress = _OrgAddress + " " + company["State"];
                        }
                        if (!(company["Zip"] == DBNull.Value))
                        {
                            _OrgAddress = _OrgAddress + " " + company["Zip"];
                        }
                        if (!(company["Phone"] == DBNull.Value))
                        {
                            _OrgAddress = _OrgAddress + " " + company["Phone"];
                        }
                        // A null TaxID leaves the TaxID object unchanged.
                        if (!(company["TaxID"] == DBNull.Value))
                        {
                            txtTaxId.Text = "Tax/Business Number: " + company["TaxID"];
                        }
                        txtOrgAddress.Text = _OrgAddress;
                        txtCheckPayable.Text = company["CheckPayable"] != DBNull.Value ? "Check Payable to: " + company["CheckPayable"] : string.Empty;
                        // "NOTE : " appears even when TaxStatement is null. The surcharge label on
                        // the next line goes to Text25 in this report, not Text18.
                        txtTaxDeduction.Text = company["TaxStatement"] != DBNull.Value ? "NOTE : " + company["TaxStatement"] : "NOTE : " ;
                        ((TextObject)result.Data.ReportDefinition.ReportObjects["Text25"]).Text = company["SurchargeTitle"].ToString().Length > 0 ? company["SurchargeTitle"] + " total:" : string.Empty;
                    }


                    // The DataSet is bound while the using block still holds it.
                    result.Data.SetDataSource(reportData);


                }
            }
            catch (Exception e)
            {
                // Failures here, including the no-invoices case, are reported through the flag and
                // message, not rethrown.
                result.IsSuccessful = false;
                result.ReasonForFailure = e.Message;
            }
            return result;
        }
    }
}
