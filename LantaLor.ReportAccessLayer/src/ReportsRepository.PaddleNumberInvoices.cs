/*
 * Builds a Crystal invoice report of auction customers ordered by paddle number and returns it
 * inside a Result. Each method opens a Repository and loads three things: the Company row, a
 * per-customer invoice table and a table of invoice items. It then overwrites the customer rows'
 * zero payment columns by scanning grouped payment totals. After the Repository is disposed, it
 * copies company details into the report's text labels and binds the DataSet. An exception from
 * the queries or payment passes turns the Result into a failure carrying the exception message;
 * errors while setting labels are swallowed and leave the Result marked successful.
 */
using System;
using System.Data;
using System.Data.OleDb;
using LantaLor.DataAccessLayer.OleDb;
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Abstracts;
using LantaLor.ReportAccessLayer.Reports;
using CrystalDecisions.CrystalReports.Engine;

namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : IDisposable
    {
        #region GetInvoice 
        /// <summary>
        /// Returns the invoice report for customers who placed a bid or have a non-catalog entry
        /// under their paddle number, with totals paid overall and split into cash, check and
        /// credit card.
        /// </summary>
        public Result<ReportDocument> GetInvoicesPaddleNumber()
        {
            // The Result starts as a success holding a new, unbound report; only the outer catch
            // flips IsSuccessful, so a successful Result does not by itself prove the report was
            // bound.
            Result<ReportDocument> objResult = new Result<ReportDocument>() { IsSuccessful = true, Data = new InvoicesPaddleNumber(), ReasonForFailure = string.Empty };
            try
            {
                // The DataSet collects the three tables handed to the report: Company,
                // InvoicesPaddleNumber and ItemsOnInvoicesByPaddleNumber1.
                using (DataSet dataSetInvoice = new DataSet())
                {
                    // The Repository is closed when this block ends, before the labels are set; by
                    // then every value the report needs is already in the DataSet.
                    using (Repository objRepository = new Repository(ConnectionString))
                    {
                        // Only the first row of this Company table is read later, to fill the
                        // header labels.
                        dataSetInvoice.Tables.Add(objRepository.ExecuteQueryReturnDT("Company",
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, "
                            + "TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage "
                            + "FROM Company"));
                        // Naming Company and Customers with a comma cross-joins them, so each
                        // customer repeats once per Company row; IN keeps one row per customer
                        // however many bids or non-catalog entries they have. In Access SQL a Null
                        // on either side of + makes GroupName Null. FullNames is title (Null as
                        // empty), last name and first name with spaces, trimmed, e.g. no title,
                        // LastName "L", FirstName "F" gives "L F"; an empty FirstName leaves title
                        // and last name. The CCur(0) columns are currency zeros that the loops
                        // below overwrite.
                        DataTable dataTable =
                            objRepository.ExecuteQueryReturnDT("InvoicesPaddleNumber",
                           "SELECT (FirstName + '_' + Email) as GroupName, CCur(0) AS AmountPaid, CCur(0) AS AmountPaidByCash, CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit,"
                            + "IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '' , Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName)),IIF(FirstName = '' , Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName))) AS FullNames, Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * "
                            + "FROM Company, Customers WHERE (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID)) OR (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber)) ORDER BY PaddleNumber");
                        // An empty customer list throws, so the outer catch records "No Invoices
                        // found" as the reason and nothing is bound.
                        if (dataTable.Rows.Count <= 0) throw new Exception("No Invoices found");
                        // For every customer row the grouped payments query is run again and read
                        // to its end; a row with the same CustomerID copies its total into
                        // AmountPaid. Customers without payments keep the 0 from the SELECT.
                        foreach (DataRow dr in dataTable.Rows)
                        {
                            // No Method filter here, so AmountPaid counts payments of every
                            // method, including any that fall outside the three breakdown columns.
                            using (OleDbDataReader oleDbAmount = objRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts FROM SumPayments GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (oleDbAmount.Read())
                                {
                                    // A Null sum is written as 0 instead of DBNull.
                                    object obj = oleDbAmount["SumOfAmounts"] == DBNull.Value ? 0 : oleDbAmount["SumOfAmounts"];
                                    // The unboxing cast needs CustomerID to arrive as a 32-bit
                                    // integer; any other type throws InvalidCastException, which
                                    // the outer catch turns into a failed Result.
                                    int custId = (int)oleDbAmount["CustomerID"];

                                    // Several grouped rows can share a CustomerID if the name
                                    // columns differ; each match overwrites the last, so the final
                                    // one read wins.
                                    if (custId == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaid"] = obj;
                                    }
                                }
                            }
                        }
                        // Same scan as above, counting only payments whose Method is exactly
                        // 'Cash'; customers with none keep 0 in AmountPaidByCash.
                        foreach (DataRow dr in dataTable.Rows)
                        {
                            using (OleDbDataReader oleDbAmount = objRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayments Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (oleDbAmount.Read())
                                {
                                    object obj = oleDbAmount["AmountPaidByCash"] == DBNull.Value ? 0 : oleDbAmount["AmountPaidByCash"];
                                    int custId = (int)oleDbAmount["CustomerID"];

                                    if (custId == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCash"] = obj;
                                    }
                                }
                            }
                        }
                        // Same scan for Method exactly 'Check', filling AmountPaidByCheck.
                        foreach (DataRow dr in dataTable.Rows)
                        {
                            using (OleDbDataReader oleDbAmount = objRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayments Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (oleDbAmount.Read())
                                {
                                    object obj = oleDbAmount["AmountPaidByCheck"] == DBNull.Value ? 0 : oleDbAmount["AmountPaidByCheck"];
                                    int custId = (int)oleDbAmount["CustomerID"];

                                    if (custId == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCheck"] = obj;
                                    }
                                }
                            }
                        }
                        // Same scan for Method 'Credit Card' spelled with the space; a Method
                        // value that matches none of the three strings lands in AmountPaid only.
                        foreach (DataRow dr in dataTable.Rows)
                        {
                            using (OleDbDataReader oleDbAmount = objRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayments Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (oleDbAmount.Read())
                                {
                                    object obj = oleDbAmount["AmountPaidByCredit"] == DBNull.Value ? 0 : oleDbAmount["AmountPaidByCredit"];
                                    int custId = (int)oleDbAmount["CustomerID"];
                                    if (custId == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCredit"] = obj;
                                    }
                                }
                            }
                        }
                        // The customer table joins the DataSet only after all four passes, so the
                        // report sees the filled-in amounts.
                        dataSetInvoice.Tables.Add(dataTable);
                        // Catalog part: Tax is Price times the Company Surcharge when IfSurcharge
                        // is true and Surcharge is not Null, else 0, and FullPrice adds it, e.g.
                        // Price 100 and Surcharge 0.05 give Tax 5 and FullPrice 105. Non-catalog
                        // part: zero Tax, FullPrice equal to Amount, and constants filling the
                        // positions of Bids.* and the Items columns, since UNION ALL matches
                        // columns by position. Its Value is the matching Receipts Amount when
                        // InvoiceValue is true, else 0, also when no receipt shares the item name.
                        dataSetInvoice.Tables.Add(objRepository.ExecuteQueryReturnDT("ItemsOnInvoicesByPaddleNumber1",
                            "(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [Tax], [Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [FullPrice], [Company].*, [Bids].*, [Items].[ItemID], [Items].[Title] , [Items].[CatalogueNumber], [Items].[Value1] AS [tmpValue], [Items].[DonorLastName], [Items].[DonorFirstName], [Items].[Category] , [Items].[Type], [Items].[Company], [Items].[Address1], [Items].[Address2], [Items].[City], [Items].[Phone], [Items].[State], [Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value] FROM [Company],[Items] INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID]) "
                            + "UNION ALL (Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] from (SELECT 0 AS Tax, NonCatalog.Amount AS FullPrice,Company.*,  0 AS BidID, 0 AS ItemID, Customers.CustomerID,NonCatalog.Amount AS Price, '' AS Activity, 0 AS ItemID2, NonCatalog.ItemName AS Title, 0 AS CatalogueNumber,Amount AS [tmpValue], '' AS DonorLastName, '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, '' AS Company, '' AS Address1, '' AS Address2, '' AS City, '' AS Phone,'' AS State, '' AS Zip, False AS IfSurcharge,'' as LabelChoice FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber) AS LeftTable LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));
                    }

                    // Any exception in this block, such as a report object that is missing or of
                    // another type, is swallowed: the Result stays successful and SetDataSource
                    // may never run.
                    try
                    {
                        //Set values in labels
                        TextObject EventName = (TextObject)objResult.Data.ReportDefinition.ReportObjects["EventName"];
                        TextObject EventDate = (TextObject)objResult.Data.ReportDefinition.ReportObjects["EventDate"];
                        TextObject CheckPayable = (TextObject)objResult.Data.ReportDefinition.ReportObjects["CheckPayable"];
                        TextObject OrgName = (TextObject)objResult.Data.ReportDefinition.ReportObjects["OrgName"];
                        TextObject OrgAddress = (TextObject)objResult.Data.ReportDefinition.ReportObjects["OrgAddress"];
                        TextObject TaxID = (TextObject)objResult.Data.ReportDefinition.ReportObjects["TaxID"];
                        TextObject TaxDeduction = (TextObject)objResult.Data.ReportDefinition.ReportObjects["TaxDeduction"];
                        // The FullAddresses field has its own catch, so if it is absent or not a
                        // FieldObject the label filling below still goes on.
                        try
                        {
                            FieldObject FullAddress = (FieldObject)objResult.Data.ReportDefinition.ReportObjects["FullAddresses"];
                            // Only the first customer row chooses between the two heights. DBNull
                            // is not C# null, but its ToString() is empty, so the second test also
                            // catches a database Null. The name carries the table prefix because
                            // Company also contributes an Address2 column to the same SELECT *.
                            if (dataSetInvoice.Tables["InvoicesPaddleNumber"].Rows.Count > 0)
                            {
                                if (dataSetInvoice.Tables["InvoicesPaddleNumber"].Rows[0]["Customers.Address2"] == null || dataSetInvoice.Tables["InvoicesPaddleNumber"].Rows[0]["Customers.Address2"].ToString() == "")
                                    FullAddress.Height = 1165;
                                else
                                    FullAddress.Height = 1166;
                            }
                        }
                        catch { }
                        // Each non-Null part is prefixed with a space, so the text starts with
                        // one, e.g. Address1 "A1" and City "C" give " A1 C"; an empty-string part
                        // still adds a space.
                        string tmpAddress = string.Empty;
                        // With no Company row the labels keep their design-time text, but the
                        // DataSet is still bound.
                        if (dataSetInvoice.Tables["Company"].Rows.Count > 0)
                        {
                            DataRow dr = dataSetInvoice.Tables["Company"].Rows[0];
                            EventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                            EventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                            OrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                            if (dr["Address1"] != DBNull.Value)
                            {
                                tmpAddress += " " + dr["Address1"];
                            }
                            if (dr["Address2"] != DBNull.Value)
                            {
                                tmpAddress += " " + dr["Address2"];
                            }
                            if (dr["City"] != DBNull.Value)
                            {
                                tmpAddress += " " + dr["City"];
                            }
                            if (dr["State"] != DBNull.Value)
                            {
                                tmpAddress += " " + dr["State"];
                            }
                            if (dr["Zip"] != DBNull.Value)
                            {
                                tmpAddress += " " + dr["Zip"];
                            }
                            if (dr["Phone"] != DBNull.Value)
                            {
                                tmpAddress += " " + dr["Phone"];
                            }
                            // The TaxID label changes only when a value exists; otherwise it keeps
                            // whatever text the report design holds.
                            if (dr["TaxID"] != DBNull.Value)
                            {
                                TaxID.Text = "Tax/Business Number: " + dr["TaxID"];
                            }
                            OrgAddress.Text = tmpAddress;
                            // CheckPayable becomes empty when the column is Null.
                            CheckPayable.Text = dr["CheckPayable"] != DBNull.Value ? "Check Payable to: " + dr["CheckPayable"] : string.Empty;
                            // TaxDeduction keeps the bare "NOTE : " prefix for a Null statement.
                            // The Text6 label next gets SurchargeTitle plus " total:", e.g. "Fee"
                            // gives "Fee total:"; a Null title turns into an empty string through
                            // ToString(), which blanks the label.
                            TaxDeduction.Text = dr["TaxStatement"] != DBNull.Value ? "NOTE : " + dr["TaxStatement"] : "NOTE : ";
                            ((TextObject)objResult.Data.ReportDefinition.ReportObjects["Text6"]).Text = dr["SurchargeTitle"].ToString().Length > 0 ? dr["SurchargeTitle"] + " total:" : string.Empty;
                        }
                        // Binding happens last, after every label is set and while the DataSet's
                        // using block is still open.
                        objResult.Data.SetDataSource(dataSetInvoice);
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                // Data still holds the new, unbound report, so IsSuccessful and ReasonForFailure
                // are the only signs of failure.
                objResult.IsSuccessful = false;
                objResult.ReasonForFailure = ex.Message;
            }
            return objResult;
        }
        /// <summary>
        /// Follows the same steps as GetInvoicesPaddleNumber with these differences: payments come
        /// from SumPayment_winning, only customers with at least one bid are listed, FullNames puts
        /// a comma between last and first name, the items table holds catalog bids only, and there
        /// is no FullAddresses height step.
        /// </summary>
        public Result<ReportDocument> GetInvoicesPaddleNumber_winning()
        {
            Result<ReportDocument> objResult = new Result<ReportDocument>() { IsSuccessful = true, Data = new InvoicesPaddleNumber(), ReasonForFailure = string.Empty };
            try
            {
                // The DataSet receives the same three table names as in the method above.
                using (DataSet dataSetInvoice = new DataSet())
                {
                    using (Repository objRepository = new Repository(ConnectionString))
                    {
                        dataSetInvoice.Tables.Add(objRepository.ExecuteQueryReturnDT("Company",
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, "
                            + "TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage "
                            + "FROM Company"));
                        // Only bidders pass the WHERE here, and FullNames reads e.g. "L, F" for
                        // LastName "L" and FirstName "F"; without a first name it is title and
                        // last name only.
                        DataTable dataTable =
                            objRepository.ExecuteQueryReturnDT("InvoicesPaddleNumber",
                            "SELECT (FirstName + '_' + Email) as GroupName, CCur(0) AS AmountPaid, CCur(0) AS AmountPaidByCash, CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit,"
                            + "IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '' , Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName)),IIF(FirstName = '' , Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName))) AS FullNames, Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * "
                            + "FROM Company, Customers WHERE (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID)) ORDER BY PaddleNumber");
                        // An empty bidder list fails the Result with "No Invoices found".
                        if (dataTable.Rows.Count <= 0) throw new Exception("No Invoices found");
                        // Each pass reruns the grouped SumPayment_winning query once per customer
                        // row and keeps the last matching total; unmatched customers keep 0 and a
                        // Null sum becomes 0.
                        foreach (DataRow dr in dataTable.Rows)
                        {
                            using (OleDbDataReader oleDbAmount = objRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts FROM SumPayment_winning GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (oleDbAmount.Read())
                                {
                                    object obj = oleDbAmount["SumOfAmounts"] == DBNull.Value ? 0 : oleDbAmount["SumOfAmounts"];
                                    // As above, CustomerID must unbox as a 32-bit integer or the
                                    // outer catch fails the Result.
                                    int custId = (int)oleDbAmount["CustomerID"];

                                    if (custId == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaid"] = obj;
                                    }
                                }
                            }
                        }
                        // Cash-only totals from SumPayment_winning, matched by CustomerID.
                        foreach (DataRow dr in dataTable.Rows)
                        {
                            using (OleDbDataReader oleDbAmount = objRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayment_winning Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (oleDbAmount.Read())
                                {
                                    object obj = oleDbAmount["AmountPaidByCash"] == DBNull.Value ? 0 : oleDbAmount["AmountPaidByCash"];
                                    int custId = (int)oleDbAmount["CustomerID"];

                                    if (custId == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCash"] = obj;
                                    }
                                }
                            }
                        }
                        // Check-only totals, matched the same way.
                        foreach (DataRow dr in dataTable.Rows)
                        {
                            using (OleDbDataReader oleDbAmount = objRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayment_winning Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (oleDbAmount.Read())
                                {
                                    object obj = oleDbAmount["AmountPaidByCheck"] == DBNull.Value ? 0 : oleDbAmount["AmountPaidByCheck"];
                                    int custId = (int)oleDbAmount["CustomerID"];

                                    if (custId == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCheck"] = obj;
                                    }
                                }
                            }
                        }
                        // Totals for Method 'Credit Card'; other method strings count only toward
                        // AmountPaid.
                        foreach (DataRow dr in dataTable.Rows)
                        {
                            using (OleDbDataReader oleDbAmount = objRepository.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayment_winning Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (oleDbAmount.Read())
                                {
                                    object obj = oleDbAmount["AmountPaidByCredit"] == DBNull.Value ? 0 : oleDbAmount["AmountPaidByCredit"];
                                    int custId = (int)oleDbAmount["CustomerID"];
                                    if (custId == (int)dr["CustomerID"])
                                    {
                                        dr["AmountPaidByCredit"] = obj;
                                    }
                                }
                            }
                        }
                        // Added after all four passes so the report sees the filled amounts.
                        dataSetInvoice.Tables.Add(dataTable);
                        // Only the catalog half of the items query is used, with the same Tax and
                        // FullPrice rule, so non-catalog entries and receipts do not appear on
                        // these invoices.
                        dataSetInvoice.Tables.Add(objRepository.ExecuteQueryReturnDT("ItemsOnInvoicesByPaddleNumber1",
                            "(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [Tax], [Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [FullPrice], [Company].*, [Bids].*, [Items].[ItemID], [Items].[Title] , [Items].[CatalogueNumber], [Items].[Value1] AS [tmpValue], [Items].[DonorLastName], [Items].[DonorFirstName], [Items].[Category] , [Items].[Type], [Items].[Company], [Items].[Address1], [Items].[Address2], [Items].[City], [Items].[Phone], [Items].[State], [Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value] FROM [Company],[Items] INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID]) "));
                    }

                    // As above, any exception here is swallowed, leaving the Result successful and
                    // the report possibly unbound.
                    try
                    {
                        //Set values in labels
                        TextObject EventName = (TextObject)objResult.Data.ReportDefinition.ReportObjects["EventName"];
                        TextObject EventDate = (TextObject)objResult.Data.ReportDefinition.ReportObjects["EventDate"];
                        TextObject CheckPayable = (TextObject)objResult.Data.ReportDefinition.ReportObjects["CheckPayable"];
                        TextObject OrgName = (TextObject)objResult.Data.ReportDefinition.ReportObjects["OrgName"];
                        TextObject OrgAddress = (TextObject)objResult.Data.ReportDefinition.ReportObjects["OrgAddress"];
                        TextObject TaxID = (TextObject)objResult.Data.ReportDefinition.ReportObjects["TaxID"];
                        TextObject TaxDeduction = (TextObject)objResult.Data.ReportDefinition.ReportObjects["TaxDeduction"];
                        // The address is built the same way, each present part preceded by a
                        // space.
                        string tmpAddress = string.Empty;
                        // With no Company row the labels keep their design text while binding
                        // still runs.
                        if (dataSetInvoice.Tables["Company"].Rows.Count > 0)
                        {
                            DataRow dr = dataSetInvoice.Tables["Company"].Rows[0];
                            EventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                            EventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                            OrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                            if (dr["Address1"] != DBNull.Value)
                            {
                                tmpAddress += " " + dr["Address1"];
                            }
                            if (dr["Address2"] != DBNull.Value)
                            {
                                tmpAddress += " " + dr["Address2"];
                            }
                            if (dr["City"] != DBNull.Value)
                            {
                                tmpAddress += " " + dr["City"];
                            }
                            if (dr["State"] != DBNull.Value)
                            {
                                tmpAddress += " " + dr["State"];
                            }
                            if (dr["Zip"] != DBNull.Value)
                            {
                                tmpAddress += " " + dr["Zip"];
                            }
                            if (dr["Phone"] != DBNull.Value)
                            {
                                tmpAddress += " " + dr["Phone"];
                            }
                            // TaxID keeps its design text when the column is Null.
                            if (dr["TaxID"] != DBNull.Value)
                            {
                                TaxID.Text = "Tax/Business Number: " + dr["TaxID"];
                            }
                            OrgAddress.Text = tmpAddress;
                            CheckPayable.Text = dr["CheckPayable"] != DBNull.Value ? "Check Payable to: " + dr["CheckPayable"] : string.Empty;
                            // TaxDeduction shows only "NOTE : " for a Null statement, and the
                            // Text6 label blanks when SurchargeTitle is Null or empty.
                            TaxDeduction.Text = dr["TaxStatement"] != DBNull.Value ? "NOTE : " + dr["TaxStatement"] : "NOTE : ";
                            ((TextObject)objResult.Data.ReportDefinition.ReportObjects["Text6"]).Text = dr["SurchargeTitle"].ToString().Length > 0 ? dr["SurchargeTitle"] + " total:" : string.Empty;
                        }
                        // Binding runs last, after all labels are set.
                        objResult.Data.SetDataSource(dataSetInvoice);
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                // The unbound report stays in Data; the message of the exception becomes the
                // failure reason.
                objResult.IsSuccessful = false;
                objResult.ReasonForFailure = ex.Message;
            }
            return objResult;
        }
        #endregion
    }
}
