/*
 * Builds two Crystal Reports invoice documents from an OLE DB database and returns each one
 * wrapped in a Result. Both methods follow the same steps inside one Repository connection. They
 * load the Company row, then load one invoice row per qualifying customer. They then patch payment
 * totals from SumPayments into that customer table, and last they load the item lines as a UNION
 * of bid items and non-catalogue items. Once the connection is closed, the header text objects are
 * filled from the first Company row and the DataSet is bound to the report. Any exception raised
 * inside the try block is turned into IsSuccessful false with the exception message, so callers
 * must check the Result instead of catching.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;

using LantaLor.DataAccessLayer.OleDb;

using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Abstracts;

using LantaLor.ReportAccessLayer.Reports;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : IDisposable
    {
        #region Invoices_TableNumber_Bids-1

        /// <summary>
        /// Builds the table-number invoice report. Customers qualify if they have at least one bid
        /// or at least one NonCatalog entry under their paddle number, and they are ordered by
        /// table number.
        /// </summary>
        public Result<ReportDocument> GetInvoicesTableNumber_otherbids1()
        {
            // The Result starts out successful and is only switched to failed by the catch at the
            // end of the method.
            Result<ReportDocument> target = new Result<ReportDocument> { IsSuccessful = true };
            // The report is created before the try block, so an exception from its constructor
            // reaches the caller directly instead of coming back as a failed Result.
            target.Data = new InvoicesTableNumber();
            target.ReasonForFailure = string.Empty;

            try
            {
                using (DataSet dset = new DataSet())
                {
                    TextObject text_EventName;
                    TextObject text_EventDate;
                    TextObject text_CheckPayable;
                    TextObject text_OrgName;
                    TextObject text_OrgAddress;
                    TextObject text_TaxID;
                    TextObject text_tax;

                    string strAddress;

                    // Every query must run inside this block, because the connection is disposed
                    // before the report objects are touched.
                    using (Repository dao = new Repository(ConnectionString))
                    {
                        // Added under the name "Company", which the header code below looks up by
                        // that name.
                        dset.Tables.Add(dao.ExecuteQueryReturnDT("Company", "SELECT ComanyID, " +
                                                                                    "Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, " +
                                                                                    "TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage " +
                                                                     "FROM Company"));


                        // The four CCur(0) columns are currency placeholders that the loops below
                        // overwrite, so a customer with no payments keeps 0. FullNames puts the
                        // last name first: Title "Dr", LastName "Smith", FirstName "Ann" gives "Dr
                        // Smith Ann", or "Dr Smith" when FirstName is empty, whichever branch the
                        // partner test takes. FullName gives "Dr Ann Smith". Val makes table "10"
                        // sort after "9", and a null table number counts as 0, so those customers
                        // sort first.
                        DataTable dt1 = dao.ExecuteQueryReturnDT("InvoicesTableNumber", "SELECT CCur(0) AS AmountPaid, CCur(0) AS AmountPaidByCash, CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit,IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName)),IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName))) AS FullNames, Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * FROM Company, Customers WHERE ((CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID)) OR (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber))) ORDER BY Val(IIf(isnull(Customers.TableNumber), 0, Customers.TableNumber)) ASC");

                        // An empty customer list ends the method here, and the catch returns
                        // ReasonForFailure "No Invoices found".
                        if (dt1.Rows.Count <= 0) { throw new Exception("No Invoices found"); }

                        #region updating the datatable

                        // For every customer row, the whole grouped SumPayments query runs again
                        // and is scanned for a matching CustomerID. The work therefore grows with
                        // customers times payment groups.
                        foreach (System.Data.DataRow dr in dt1.Rows)
                        {
                            using (OleDbDataReader dr1 = dao.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts " +
                                                                                        "FROM SumPayments GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr1.Read())
                                {
                                    // A null sum is stored as 0 rather than DBNull, so the report
                                    // shows zero.
                                    object temoSum = dr1["SumOfAmounts"] == DBNull.Value ? 0 : dr1["SumOfAmounts"];
                                    // The cast requires CustomerID to come back as a 32-bit
                                    // integer. Any other type throws, and the method then reports
                                    // failure.
                                    int id = (int)dr1["CustomerID"];

                                    // The grouping also includes the name columns, so one
                                    // CustomerID can appear in several groups. In that case the
                                    // last group read overwrites the earlier ones.
                                    if (id == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaid"] = temoSum;
                                    }
                                }
                            }
                        }

                        // Same matching pass, but only for payments whose Method is exactly
                        // 'Cash'. For example, 40 in cash and 60 by check give AmountPaid 100,
                        // AmountPaidByCash 40, AmountPaidByCheck 60 and AmountPaidByCredit 0.
                        foreach (System.Data.DataRow dr in dt1.Rows)
                        {
                            using (OleDbDataReader dr1 = dao.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash " +
                                                                                        "FROM SumPayments Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr1.Read())
                                {
                                    object temoSum = dr1["AmountPaidByCash"] == DBNull.Value ? 0 : dr1["AmountPaidByCash"];
                                    int id = (int)dr1["CustomerID"];

                                    if (id == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCash"] = temoSum;
                                    }
                                }
                            }
                        }

                        // Check payments only. A Method value other than 'Cash', 'Check' or
                        // 'Credit Card' counts toward AmountPaid but toward none of the split
                        // columns.
                        foreach (System.Data.DataRow dr in dt1.Rows)
                        {
                            using (OleDbDataReader dr1 = dao.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck " +
                                                                                    "FROM SumPayments Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr1.Read())
                                {
                                    object temoSum = dr1["AmountPaidByCheck"] == DBNull.Value ? 0 : dr1["AmountPaidByCheck"];
                                    int id = (int)dr1["CustomerID"];

                                    if (id == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCheck"] = temoSum;
                                    }
                                }
                            }
                        }

                        // Credit card payments only, matched on the literal text 'Credit Card'.
                        foreach (System.Data.DataRow dr in dt1.Rows)
                        {
                            using (OleDbDataReader dr1 = dao.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit " +
                                                                                        "FROM SumPayments Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr1.Read())
                                {
                                    object temoSum = dr1["AmountPaidByCredit"] == DBNull.Value ? 0 : dr1["AmountPaidByCredit"];
                                    int id = (int)dr1["CustomerID"];

                                    if (id == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCredit"] = temoSum;
                                    }
                                }
                            }
                        }

                        #endregion

                        // The table is added only after all four passes, so the bound data already
                        // carries the patched totals.
                        dset.Tables.Add(dt1);

                        // The first part takes bid items only for customers who also have a
                        // NonCatalog entry. Tax is Price times Surcharge when IfSurcharge is true
                        // and Surcharge is set: Price 100 and Surcharge 0.05 give Tax 5 and
                        // FullPrice 105, otherwise Tax is 0. The second part turns NonCatalog rows
                        // into lines with the same shape, and UNION ALL pairs columns by position.
                        // Its constants therefore stand in column for column for Bids.* and the
                        // Items list, and changing either of those needs a matching change here. A
                        // non-catalogue line's Value is the receipt Amount only when a Receipts
                        // row with the same ItemName has InvoiceValue true, and 0 otherwise.
                        // Several receipts with one name repeat the line.
                        dset.Tables.Add(dao.ExecuteQueryReturnDT("ItemsOnInvoicesByTableNumber",
                                                                    "(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)" +
                                                                    "AS [Tax], [Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)" +
                                                                    "AS [FullPrice], [Company].*, [Bids].*, [Items].[ItemID], [Items].[Title] , [Items].[CatalogueNumber], " +
                                                                    "[Items].[Value1] AS [tmpValue], [Items].[DonorLastName], [Items].[DonorFirstName], [Items].[Category] , " +
                                                                    "[Items].[Type], [Items].[Company], [Items].[Address1], [Items].[Address2], [Items].[City], [Items].[Phone], " +
                                                                    "[Items].[State], [Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value] " +
                                                                    "FROM [Company],[Items] INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID] WHERE " +
                                                                    "Bids.CustomerID IN (SELECT Customers.CustomerID  FROM Customers INNER JOIN NonCatalog ON " +
                                                                    "  Customers.PaddleNumber = NonCatalog.PaddleNumber ) ) " +

                                                                    "UNION ALL (Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] from (" +
                                                                    "SELECT 0 AS Tax, NonCatalog.Amount AS FullPrice,Company.*,  0 AS BidID, 0 AS ItemID, Customers.CustomerID," +
                                                                    "NonCatalog.Amount AS Price, '' AS Activity, 0 AS ItemID2, NonCatalog.ItemName AS Title, 0 AS CatalogueNumber," +
                                                                    "Amount AS [tmpValue], '' AS DonorLastName, '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, '' AS Company, " +
                                                                    "'' AS Address1, '' AS Address2, '' AS City, '' AS Phone,'' AS State, '' AS Zip, False " +
                                                                    "AS IfSurcharge,'' as LabelChoice FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = " +
                                                                    "NonCatalog.PaddleNumber) AS LeftTable LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));


                    }

                    // If a report object under one of these names is not a TextObject, the cast
                    // throws and the outer catch turns that into a failed Result.
                    text_EventName = (TextObject)target.Data.ReportDefinition.ReportObjects["EventName"];
                    text_EventDate = (TextObject)target.Data.ReportDefinition.ReportObjects["EventDate"];
                    text_CheckPayable = (TextObject)target.Data.ReportDefinition.ReportObjects["CheckPayable"];
                    text_OrgName = (TextObject)target.Data.ReportDefinition.ReportObjects["OrgName"];
                    text_OrgAddress = (TextObject)target.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    text_TaxID = (TextObject)target.Data.ReportDefinition.ReportObjects["TaxID"];
                    text_tax = (TextObject)target.Data.ReportDefinition.ReportObjects["TaxDeduction"];
                    try
                    {
                        // The address field's height is chosen only from the first invoice row.
                        // The column is named Customers.Address2 because Company and Customers
                        // both have an Address2 column in the joined query. Any error here, such
                        // as a missing field or column, is swallowed so the report is still built.
                        FieldObject f2 = (FieldObject)target.Data.ReportDefinition.ReportObjects["FullAddresses1"];
                        if (dset.Tables["InvoicesTableNumber"].Rows.Count > 0)
                        {
                            // Reading a DataRow cell gives DBNull rather than null.
                            // DBNull.ToString() returns an empty string, so the second test is the
                            // one that catches a missing address.
                            if (dset.Tables["InvoicesTableNumber"].Rows[0]["Customers.Address2"] == null || dset.Tables["InvoicesTableNumber"].Rows[0]["Customers.Address2"].ToString() == "")
                                f2.Height = 1165; //If column address2 is empty, then lower number, ie: height decreases.
                            else f2.Height = 1166; //If column address2 is not empty, then higher number, ie: height increases.
                        }
                    }
                    catch
                    {
                    }


                    // Each present part is added with a leading space, so "12 Main St" and
                    // "Springfield" give " 12 Main St Springfield". An empty but non-null part
                    // still adds a space.
                    strAddress = string.Empty;

                    // Only the first Company row feeds the header, and with no Company rows every
                    // text object keeps its design-time text. The block ends by setting the
                    // surcharge caption: a SurchargeTitle of "Fee" becomes "Fee total:", and an
                    // empty or null title clears it, because DBNull also converts to an empty
                    // string.
                    if (dset.Tables["Company"].Rows.Count > 0)
                    {
                        System.Data.DataRow dr = dset.Tables["Company"].Rows[0];

                        text_EventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;

                        text_EventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        text_OrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;

                        if (dr["Address1"] != DBNull.Value)
                            strAddress += " " + dr["Address1"];
                        if (dr["Address2"] != DBNull.Value)
                            strAddress += " " + dr["Address2"];
                        if (dr["City"] != DBNull.Value)
                            strAddress += " " + dr["City"];
                        if (dr["State"] != DBNull.Value)
                            strAddress += " " + dr["State"];
                        if (dr["Zip"] != DBNull.Value)
                            strAddress += " " + dr["Zip"];
                        if (dr["Phone"] != DBNull.Value)
                            strAddress += " " + dr["Phone"];
                        // The tax number text is only set when TaxID has a value. Otherwise the
                        // object keeps whatever text the layout holds.
                        if (dr["TaxID"] != DBNull.Value)
                            text_TaxID.Text = "Tax/Business Number: " + dr["TaxID"];

                        text_OrgAddress.Text = strAddress;
                        // A null CheckPayable blanks the line entirely rather than leaving the
                        // prefix.
                        text_CheckPayable.Text = dr["CheckPayable"] != DBNull.Value ? "Check Payable to: " + dr["CheckPayable"] : string.Empty;
                        // Unlike the check line, the "NOTE : " prefix stays even when there is no
                        // tax statement.
                        text_tax.Text = dr["TaxStatement"] != DBNull.Value ? "NOTE : " + dr["TaxStatement"] : "NOTE : ";

                        ((TextObject)target.Data.ReportDefinition.ReportObjects["Text6"]).Text = dr["SurchargeTitle"].ToString().Length > 0 ? dr["SurchargeTitle"] + " total:" : string.Empty;

                    }

                    // Binding happens after the header text is set and covers all three tables in
                    // the DataSet.
                    target.Data.SetDataSource(dset);
                }

            }
            catch (Exception ex)
            {
                // Only the message is kept, so the exception type and stack trace do not reach the
                // caller.
                target.IsSuccessful = false;
                target.ReasonForFailure = ex.Message;
            }

            return target;
        }
        #endregion

        #region Invoices_TableNumber_Bids-2

        /// <summary>
        /// Builds the express checkout invoice report. Customers qualify only if they have at least
        /// one bid and IfExpress is true, and they are ordered by paddle number. Customers with
        /// only non-catalogue entries are left out, and no address height adjustment is made.
        /// </summary>
        public Result<ReportDocument> GetInvoicesPaddleNumberCheckout_winning1()
        {

            // Starts as a success, and the catch at the end is the only place it turns into a
            // failure.
            Result<ReportDocument> target = new Result<ReportDocument> { IsSuccessful = true };
            // Created outside the try block, so constructor errors reach the caller directly.
            target.Data = new InvoicesPaddleNumberCheckout();
            target.ReasonForFailure = string.Empty;

            try
            {
                using (DataSet dset = new DataSet())
                {
                    TextObject text_EventName;
                    TextObject text_EventDate;
                    TextObject text_CheckPayable;
                    TextObject text_OrgName;
                    TextObject text_OrgAddress;
                    TextObject text_TaxID;
                    TextObject text_tax;

                    string strAddress;

                    // All queries share this connection, which is closed before the report objects
                    // are filled.
                    using (Repository dao = new Repository(ConnectionString))
                    {
                        dset.Tables.Add(dao.ExecuteQueryReturnDT("Company", "SELECT ComanyID, " +
                                                                                    "Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, " +
                                                                                    "TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage " +
                                                                     "FROM Company"));


                        // The placeholder payment columns and both name forms are built exactly as
                        // in the table-number report. Here the WHERE clause keeps bidders with
                        // IfExpress = True, and rows sort by PaddleNumber.
                        DataTable dt1 = dao.ExecuteQueryReturnDT("InvoicesPaddleNumberCheckout", "SELECT CCur(0) AS AmountPaid, CCur(0) AS AmountPaidByCash, CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit, IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName)),IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName))) AS FullNames, Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * FROM Company, Customers WHERE ( (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID)) ) AND IfExpress = True ORDER BY PaddleNumber");

                        // With no express bidders, the catch returns "No Invoices found".
                        if (dt1.Rows.Count <= 0) { throw new Exception("No Invoices found"); }

                        #region updating the datatable

                        // The total for each customer is found by rescanning the grouped
                        // SumPayments result once per row. A null sum becomes 0.
                        foreach (System.Data.DataRow dr in dt1.Rows)
                        {
                            using (OleDbDataReader dr1 = dao.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts " +
                                                                                        "FROM SumPayments GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr1.Read())
                                {
                                    object temoSum = dr1["SumOfAmounts"] == DBNull.Value ? 0 : dr1["SumOfAmounts"];
                                    // Throws, and so fails the whole report, if CustomerID is not
                                    // returned as an int.
                                    int id = (int)dr1["CustomerID"];

                                    // When one CustomerID falls into several name groups, the last
                                    // matching group wins.
                                    if (id == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaid"] = temoSum;
                                    }
                                }
                            }
                        }

                        // Sums only the 'Cash' payments into AmountPaidByCash.
                        foreach (System.Data.DataRow dr in dt1.Rows)
                        {
                            using (OleDbDataReader dr1 = dao.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash " +
                                                                                        "FROM SumPayments Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr1.Read())
                                {
                                    object temoSum = dr1["AmountPaidByCash"] == DBNull.Value ? 0 : dr1["AmountPaidByCash"];
                                    int id = (int)dr1["CustomerID"];

                                    if (id == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCash"] = temoSum;
                                    }
                                }
                            }
                        }

                        // Sums only the 'Check' payments into AmountPaidByCheck.
                        foreach (System.Data.DataRow dr in dt1.Rows)
                        {
                            using (OleDbDataReader dr1 = dao.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck " +
                                                                                    "FROM SumPayments Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr1.Read())
                                {
                                    object temoSum = dr1["AmountPaidByCheck"] == DBNull.Value ? 0 : dr1["AmountPaidByCheck"];
                                    int id = (int)dr1["CustomerID"];

                                    if (id == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCheck"] = temoSum;
                                    }
                                }
                            }
                        }

                        // Sums only the 'Credit Card' payments. Other method names show up only in
                        // AmountPaid.
                        foreach (System.Data.DataRow dr in dt1.Rows)
                        {
                            using (OleDbDataReader dr1 = dao.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit " +
                                                                                        "FROM SumPayments Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr1.Read())
                                {
                                    object temoSum = dr1["AmountPaidByCredit"] == DBNull.Value ? 0 : dr1["AmountPaidByCredit"];
                                    int id = (int)dr1["CustomerID"];

                                    if (id == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCredit"] = temoSum;
                                    }
                                }
                            }
                        }
                        #endregion

                        // Added after the payment passes so the report sees the filled totals.
                        dset.Tables.Add(dt1);

                        // The bid part has no customer filter, so it returns bid lines for every
                        // bidder, express or not. The non-catalogue part keeps only entries from
                        // customers who have bids. Surcharge and Value are worked out as in the
                        // table-number query, and the placeholder columns must stay aligned by
                        // position with the first part.
                        dset.Tables.Add(dao.ExecuteQueryReturnDT("ItemsOnInvoicePaddleNumberCheckout",
                                                                    "(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)" +
                                                                    "AS [Tax], [Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)" +
                                                                    "AS [FullPrice], [Company].*, [Bids].*, [Items].[ItemID], [Items].[Title] , [Items].[CatalogueNumber], " +
                                                                    "[Items].[Value1] AS [tmpValue], [Items].[DonorLastName], [Items].[DonorFirstName], [Items].[Category] , " +
                                                                    "[Items].[Type], [Items].[Company], [Items].[Address1], [Items].[Address2], [Items].[City], [Items].[Phone], " +
                                                                    "[Items].[State], [Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value] " +
                                                                    "FROM [Company],[Items] INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID]) " +

                                                                    "UNION ALL (Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] from (" +
                                                                    "SELECT 0 AS Tax, NonCatalog.Amount AS FullPrice,Company.*,  0 AS BidID, 0 AS ItemID, Customers.CustomerID," +
                                                                    "NonCatalog.Amount AS Price, '' AS Activity, 0 AS ItemID2, NonCatalog.ItemName AS Title, 0 AS CatalogueNumber," +
                                                                     "Amount AS [tmpValue], '' AS DonorLastName, '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, '' AS Company, " +
                                                                     "'' AS Address1, '' AS Address2, '' AS City, '' AS Phone,'' AS State, '' AS Zip, False " +
                                                                     "AS IfSurcharge,'' as LabelChoice FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = " +
                                                                    "NonCatalog.PaddleNumber WHERE Customers.CustomerID IN (SELECT Customers.CustomerID" +
                                                                    "  FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID" +
                                                                    "  ) ) AS LeftTable LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));

                    }

                    // A report object of the wrong type under any of these names makes the cast
                    // throw, and the method then returns a failed Result.
                    text_EventName = (TextObject)target.Data.ReportDefinition.ReportObjects["EventName"];
                    text_EventDate = (TextObject)target.Data.ReportDefinition.ReportObjects["EventDate"];
                    text_CheckPayable = (TextObject)target.Data.ReportDefinition.ReportObjects["CheckPayable"];
                    text_OrgName = (TextObject)target.Data.ReportDefinition.ReportObjects["OrgName"];
                    text_OrgAddress = (TextObject)target.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    text_TaxID = (TextObject)target.Data.ReportDefinition.ReportObjects["TaxID"];
                    text_tax = (TextObject)target.Data.ReportDefinition.ReportObjects["TaxDeduction"];
                    // Built the same way as in the other report, with a leading space before each
                    // present part.
                    strAddress = string.Empty;

                    // Only the first Company row is used. The block finishes by setting the
                    // surcharge caption on Text18, which shows "<title> total:" or nothing when
                    // the title is empty or null.
                    if (dset.Tables["Company"].Rows.Count > 0)
                    {
                        System.Data.DataRow dr = dset.Tables["Company"].Rows[0];

                        text_EventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;

                        text_EventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;

                        text_OrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;

                        if (dr["Address1"] != DBNull.Value)
                            strAddress += " " + dr["Address1"];
                        if (dr["Address2"] != DBNull.Value)
                            strAddress += " " + dr["Address2"];
                        if (dr["City"] != DBNull.Value)
                            strAddress += " " + dr["City"];
                        if (dr["State"] != DBNull.Value)
                            strAddress += " " + dr["State"];
                        if (dr["Zip"] != DBNull.Value)
                            strAddress += " " + dr["Zip"];
                        if (dr["Phone"] != DBNull.Value)
                            strAddress += " " + dr["Phone"];
                        // Left at its design-time text when TaxID is null.
                        if (dr["TaxID"] != DBNull.Value)
                            text_TaxID.Text = "Tax/Business Number: " + dr["TaxID"];

                        text_OrgAddress.Text = strAddress;
                        text_CheckPayable.Text = dr["CheckPayable"] != DBNull.Value ? "Check Payable to: " + dr["CheckPayable"] : string.Empty;
                        // The "NOTE : " prefix is kept even without a statement.
                        text_tax.Text = dr["TaxStatement"] != DBNull.Value ? "NOTE : " + dr["TaxStatement"] : "NOTE : ";

                        ((TextObject)target.Data.ReportDefinition.ReportObjects["Text18"]).Text = dr["SurchargeTitle"].ToString().Length > 0 ? dr["SurchargeTitle"] + " total:" : string.Empty;

                    }


                    // Binds the company, customer and item tables to the report after the header
                    // text has been set.
                    target.Data.SetDataSource(dset);
                }

            }
            catch (Exception ex)
            {
                // Marks the Result as failed and keeps only the exception message.
                target.IsSuccessful = false;
                target.ReasonForFailure = ex.Message;
            }

            return target;
        }
        #endregion

    }
}
