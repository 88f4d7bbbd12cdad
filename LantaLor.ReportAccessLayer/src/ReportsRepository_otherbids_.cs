/*
 * Builds two Crystal Reports invoice documents from an OLE DB database, plus a helper that creates
 * the stored query one of them reads. SumPayments_otherbids looks up SumPayment_otherbids in the
 * schema and creates it when absent, and GetInvoicesPaddleNumber_otherbids selects from it, so on
 * a database without that query the helper has to run first. Both report methods take the same
 * path: load the Company row, load one row per customer with zeroed payment columns, fill those
 * columns from per-customer payment totals, load the invoice line items, set header text objects
 * from the first Company row, and bind the DataSet. The report methods return failures in their
 * Result rather than throwing.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.OleDb;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Tables;
using LantaLor.BusinessObjects.SpecifiedTables;

using LantaLor.DataAccessLayer.OleDb;
using CrystalDecisions;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : IDisposable
    {
        /// <summary>
        /// Ensures the stored query SumPayment_otherbids exists. It yields one row per customer and
        /// payment method with the summed amount, limited to customers whose paddle number appears
        /// in NonCatalog. Errors while opening the connection or reading the schema close the
        /// connection and are rethrown. Errors while creating the query do not leave this method.
        /// </summary>
        public void SumPayments_otherbids()
        {
            using (OleDbConnection c = new OleDbConnection(this.ConnectionString))
            {
                try
                {
                    // The OLE DB restrictions for Views are catalog, schema and table name. Only
                    // the name at index 2 is set, so the lookup matches a view of that name in any
                    // catalog or schema.
                    string[] restrictions = new string[3];
                    
                    restrictions[2] = "SumPayment_otherbids";
                    c.Open();
                    DataTable S_Payment = c.GetSchema("Views", restrictions);
                    // The connection is closed before the Repository is used, so it is not held
                    // open during the CREATE. The outer catch closes it again on failure.
                    c.Close();
                   using (Repository r = new Repository(ConnectionString))
                   {
                       try
                       {
                           // A null or empty schema table means no view of that name was found, so
                           // the query is created. An existing one is left as it is.
                           if (S_Payment == null || S_Payment.Rows.Count == 0)
                           {
                               // The LEFT JOIN keeps a customer with no payments as one row whose
                               // SumOfAmount and Method are both null. Such a customer adds
                               // nothing to the per-method totals later, and their overall total
                               // comes back null and is read as 0.
                               r.ExecuteQuery(" Create proc SumPayment_otherbids as SELECT Customers.CustomerID, Customers.PaddleNumber, Customers.LastName, Customers.FirstName, Customers.MiddleName, Sum(Payments.Amount) AS SumOfAmount, Payments.Method AS Method  FROM Customers LEFT JOIN Payments ON Customers.CustomerID = Payments.CustomerID WHERE Customers.PaddleNumber IN (SELECT PaddleNumber FROM NonCatalog) GROUP BY Customers.CustomerID, Customers.PaddleNumber, Customers.LastName, Customers.FirstName, Customers.MiddleName, Payments.Method  ORDER BY Customers.PaddleNumber;");
                           }
                       }
                       catch (Exception x)
                       {
                           if (x.Message.ToLower().Contains("cannot find table or constraint"))
                           {
                           }
                       }
                    }
                }
                catch (Exception)
                {
                    // Closing an already closed OleDbConnection does nothing. The original
                    // exception is then rethrown unchanged.
                    c.Close();
                    throw;
                }
            }
        }
        /// <summary>
        /// Builds the invoice report for customers with non-catalogue entries, ordered by paddle
        /// number. The Result starts as successful and holds a new report object. It switches to
        /// failure, carrying the exception message, when a query fails or no customer qualifies.
        /// Errors inside the report-setup block below are not reported.
        /// </summary>
        public Result<ReportDocument> GetInvoicesPaddleNumber_otherbids()
        {
            // Init Result
            Result<ReportDocument> r = new Result<ReportDocument>()
            {
                IsSuccessful = true,
                Data = new LantaLor.ReportAccessLayer.Reports.InvoicesPaddleNumber(),
                ReasonForFailure = string.Empty
            };

            try
            {
                using (DataSet ds = new DataSet())
                {
                    // Every query below runs on this one Repository. Each data reader sits in its
                    // own using block, so it is disposed before the next query starts.
                    using (Repository repo = new Repository(ConnectionString))
                    {
                        // Company is loaded as a separate table. The report binds it, and the
                        // header code below uses only its first row.
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("Company", "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        // Company is cross-joined with Customers, so each customer row also
                        // carries every Company column. The four CCur(0) columns create currency
                        // slots set to 0, which the loops below overwrite. FullNames is 'Title
                        // LastName, FirstName', or 'Title LastName' when FirstName is empty. For
                        // example, Title 'Dr', LastName 'Smith' and FirstName 'Ann' give 'Dr
                        // Smith, Ann', and FullName gives 'Dr Ann Smith'. A null Title counts as
                        // empty.
                        DataTable customers = repo.ExecuteQueryReturnDT("InvoicesPaddleNumber", "SELECT (FirstName + '_' + Email) as GroupName, CCur(0) AS AmountPaid, CCur(0) AS AmountPaidByCash, CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit,IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '' , Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName)),IIF(FirstName = '' , Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName))) AS FullNames, Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * FROM Company, Customers WHERE (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber)) ORDER BY PaddleNumber");
                        // With zero matching customers this throws, and the outer catch turns it
                        // into a failed Result with the message 'No Invoices found'.
                        if (customers.Rows.Count <= 0)
                            throw new Exception("No Invoices found");
                        // For each customer the aggregate query runs again and every row is
                        // scanned. Only the row whose CustomerID matches writes into that
                        // customer, so N customers and M aggregate rows mean N times M reads. A
                        // customer with no matching row keeps the 0 set by the customer query.
                        foreach (DataRow cust in customers.Rows)
                        {
                            // Sums SumOfAmount across all payment methods, giving one total per
                            // customer. For example, a Cash row of 20 and a Check row of 30 give
                            // 50.
                            using (OleDbDataReader drPayments = repo.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts FROM SumPayment_otherbids GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (drPayments.Read())
                                {
                                    // A null sum, from a customer whose only row has no payment,
                                    // becomes 0. The CustomerID unboxing requires a 32-bit integer
                                    // column and throws for any other type.
                                    Object SumOfAmounts = drPayments["SumOfAmounts"] == DBNull.Value ? 0 : drPayments["SumOfAmounts"];
                                    Int32 id = (int)drPayments["CustomerID"];

                                    if (id == (int)cust["CustomerID"])
                                    {
                                        cust["AmountPaid"] = SumOfAmounts;
                                    }
                                }
                            }
                        }
                        // Same matching pass, limited to Method 'Cash'. The filter excludes rows
                        // whose Method is null, which are customers without payments.
                        foreach (DataRow cust in customers.Rows)
                        {
                            using (OleDbDataReader dr99 = repo.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayment_otherbids Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr99.Read())
                                {
                                    Object AmountPaidByCash = dr99["AmountPaidByCash"] == DBNull.Value ? 0 : dr99["AmountPaidByCash"];
                                    Int32 id2 = (int)dr99["CustomerID"];

                                    if (id2 == (int)cust["CustomerID"])
                                    {
                                        cust["AmountPaidByCash"] = AmountPaidByCash;
                                    }
                                }
                            }
                        }
                        // Same matching pass for Method 'Check'.
                        foreach (DataRow cust in customers.Rows)
                        {
                            using (OleDbDataReader dr100 = repo.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayment_otherbids Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr100.Read())
                                {
                                    Object AmountPaidByCheck = dr100["AmountPaidByCheck"] == DBNull.Value ? 0 : dr100["AmountPaidByCheck"];
                                    Int32 id3 = (int)dr100["CustomerID"];

                                    if (id3 == (int)cust["CustomerID"])
                                    {
                                        cust["AmountPaidByCheck"] = AmountPaidByCheck;
                                    }
                                }
                            }
                        }
                        // Same matching pass for Method 'Credit Card'. A payment stored under any
                        // other method name counts only toward AmountPaid.
                        foreach (DataRow cust in customers.Rows)
                        {
                            using (OleDbDataReader dr101 = repo.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayment_otherbids Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr101.Read())
                                {
                                    Object AmountPaidByCredit = dr101["AmountPaidByCredit"] == DBNull.Value ? 0 : dr101["AmountPaidByCredit"];
                                    Int32 id4 = (int)dr101["CustomerID"];

                                    if (id4 == (int)cust["CustomerID"])
                                    {
                                        cust["AmountPaidByCredit"] = AmountPaidByCredit;
                                    }
                                }
                            }
                        }
                        // The customers table is added only after all four payment columns are
                        // filled. It keeps the name InvoicesPaddleNumber given by its query.
                        ds.Tables.Add(customers);

                        // Each NonCatalog entry becomes one line item. Zero or blank placeholders
                        // stand in the column names that the winning-bid items query produces, and
                        // FullPrice and Price equal the entry's Amount. Value is the matching
                        // receipt's Amount when its InvoiceValue is True, else 0. With no receipt
                        // of the same item name the condition is null, and IIF gives 0. Several
                        // receipts with the same name repeat the item row.
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("ItemsOnInvoicesByPaddleNumber1", "(Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] from (SELECT 0 AS Tax, NonCatalog.Amount AS FullPrice,Company.*,  0 AS BidID, 0 AS ItemID, Customers.CustomerID,NonCatalog.Amount AS Price, '' AS Activity, 0 AS ItemID2, NonCatalog.ItemName AS Title, 0 AS CatalogueNumber,Amount AS [tmpValue], '' AS DonorLastName, '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, '' AS Company, '' AS Address1, '' AS Address2, '' AS City, '' AS Phone,'' AS State, '' AS Zip, False AS IfSurcharge,'' as LabelChoice FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber) AS LeftTable LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));
                    }
                    // Errors anywhere in this block are discarded, including a wrongly typed
                    // report object and a failure to bind the data. In those cases the Result
                    // still reports success.
                    try
                    {
                        // Each cast requires the named report object in the layout to be a text
                        // object.
                        TextObject TME = (TextObject)r.Data.ReportDefinition.ReportObjects["EventName"];
                        TextObject TMD = (TextObject)r.Data.ReportDefinition.ReportObjects["EventDate"];
                        TextObject TCP = (TextObject)r.Data.ReportDefinition.ReportObjects["CheckPayable"];
                        TextObject ON = (TextObject)r.Data.ReportDefinition.ReportObjects["OrgName"];
                        TextObject OA = (TextObject)r.Data.ReportDefinition.ReportObjects["OrgAddress"];
                        TextObject TID = (TextObject)r.Data.ReportDefinition.ReportObjects["TaxID"];
                        TextObject TD = (TextObject)r.Data.ReportDefinition.ReportObjects["TaxDeduction"];

                        // The address is built by appending a space and then each non-null part,
                        // so it starts with a space. For example, Address1 '1 Main St', City
                        // 'Town' and Zip '12345' give ' 1 Main St Town 12345'.
                        string OAText = string.Empty;
                        // Header text is set only when a Company row exists. Otherwise the text
                        // already in the layout stays.
                        if (ds.Tables["Company"].Rows.Count > 0)
                        {

                            DataRow drCompany = ds.Tables["Company"].Rows[0];

                            TME.Text = drCompany["EventName"] != DBNull.Value ? drCompany["EventName"].ToString() : string.Empty;
                            TMD.Text = drCompany["EventDate"] != DBNull.Value ? drCompany["EventDate"].ToString() : string.Empty;
                            ON.Text = drCompany["Organization"] != DBNull.Value ? drCompany["Organization"].ToString() : string.Empty;

                            if (drCompany["Address1"] != DBNull.Value)
                            {
                                OAText = OAText + " " + drCompany["Address1"];
                            }

                            if (drCompany["Address2"] != DBNull.Value)
                            {
                                OAText = OAText + " " + drCompany["Address2"];
                            }

                            if (drCompany["City"] != DBNull.Value)
                            {
                                OAText = OAText + " " + drCompany["City"];
                            }

                            if (drCompany["State"] != DBNull.Value)
                            {
                                OAText = OAText + " " + drCompany["State"];
                            }

                            if (drCompany["Zip"] != DBNull.Value)
                            {
                                OAText = OAText + " " + drCompany["Zip"];
                            }

                            if (drCompany["Phone"] != DBNull.Value)
                            {
                                OAText = OAText + " " + drCompany["Phone"];
                            }

                            // When TaxID is null the tax text object keeps its layout text; unlike
                            // the other header fields, it is not cleared.
                            if (drCompany["TaxID"] != DBNull.Value)
                            {
                                TID.Text = "Tax/Business Number: " + drCompany["TaxID"];
                            }

                            OA.Text = OAText;

                            TCP.Text = drCompany["CheckPayable"] != DBNull.Value ? "Check Payable to: " + drCompany["CheckPayable"] : string.Empty;

                            // The note always shows 'NOTE : ', with the tax statement appended
                            // when present. For the surcharge label, a null SurchargeTitle
                            // converts to an empty string. So 'Service' gives 'Service total:',
                            // and a null or empty title gives an empty label.
                            TD.Text = drCompany["TaxStatement"] != DBNull.Value ? "NOTE : " + drCompany["TaxStatement"] : "NOTE : ";
                           ((TextObject)r.Data.ReportDefinition.ReportObjects["Text6"]).Text = drCompany["SurchargeTitle"].ToString().Length > 0 ? drCompany["SurchargeTitle"] + " total:" : string.Empty;
                        }
                        // Binding runs whether or not a Company row was found. The DataSet holds
                        // Company, InvoicesPaddleNumber and ItemsOnInvoicesByPaddleNumber1.
                        r.Data.SetDataSource(ds);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception x)
            {

                // Exceptions from the queries or from the empty-customer check end here. The
                // report object stays in Data, and the message goes into ReasonForFailure.
                r.IsSuccessful = false;
                r.ReasonForFailure = x.Message;
            }

            return r;
        }
        /// <summary>
        /// Builds the invoice report for every customer with at least one bid, ordered by table
        /// number. It follows the paddle-number invoice step by step, with three differences. It
        /// reads SumPayment_winning, it prices bid items with any surcharge, and it adjusts one
        /// field's height. The text setup and binding here sit outside an inner catch, so their
        /// failures mark the Result failed.
        /// </summary>
        public Result<ReportDocument> GetInvoicesTableNumber_winning()
        {
            // Init Result
            Result<ReportDocument> r = new Result<ReportDocument>()
            {
                IsSuccessful = true,
                Data = new LantaLor.ReportAccessLayer.Reports.InvoicesTableNumber(),
                ReasonForFailure = string.Empty
            };

            try
            {
                using (DataSet ds = new DataSet())
                {
                    using (Repository repo = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("Company", "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        // Val on TableNumber sorts numerically and treats a null table as 0. For
                        // example, tables '10', '2' and null sort as null, 2, 10. The name and
                        // zeroed payment columns are built as in the paddle-number query, without
                        // GroupName.
                        DataTable customers = repo.ExecuteQueryReturnDT("InvoicesTableNumber", "SELECT CCur(0) AS AmountPaid, CCur(0) AS AmountPaidByCash, CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit,IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName)),IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ', ' + FirstName))) AS FullNames, Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * FROM Company, Customers WHERE ((CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID))) ORDER BY Val(IIf(isnull(Customers.TableNumber), 0, Customers.TableNumber)) ASC");
                        if (customers.Rows.Count <= 0)
                            throw new Exception("No Invoices found");
                        // Same per-customer matching passes as the paddle-number report, reading
                        // SumPayment_winning. The first pass takes the all-methods total, and the
                        // next three take Cash, Check and 'Credit Card'.
                        foreach (DataRow cust in customers.Rows)
                        {
                            using (OleDbDataReader drPayments = repo.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts FROM SumPayment_winning GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (drPayments.Read())
                                {
                                    // A null sum becomes 0. A customer missing from the aggregate
                                    // keeps the 0 set by the customer query.
                                    Object SumOfAmounts = drPayments["SumOfAmounts"] == DBNull.Value ? 0 : drPayments["SumOfAmounts"];
                                    Int32 id = (int)drPayments["CustomerID"];

                                    if (id == (int)cust["CustomerID"])
                                    {
                                        cust["AmountPaid"] = SumOfAmounts;
                                    }
                                }
                            }
                        }
                        foreach (DataRow cust in customers.Rows)
                        {
                            using (OleDbDataReader dr99 = repo.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayment_winning Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr99.Read())
                                {
                                    Object AmountPaidByCash = dr99["AmountPaidByCash"] == DBNull.Value ? 0 : dr99["AmountPaidByCash"];
                                    Int32 id2 = (int)dr99["CustomerID"];

                                    if (id2 == (int)cust["CustomerID"])
                                    {
                                        cust["AmountPaidByCash"] = AmountPaidByCash;
                                    }
                                }
                            }
                        }
                        foreach (DataRow cust in customers.Rows)
                        {
                            using (OleDbDataReader dr100 = repo.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayment_winning Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr100.Read())
                                {
                                    Object AmountPaidByCheck = dr100["AmountPaidByCheck"] == DBNull.Value ? 0 : dr100["AmountPaidByCheck"];
                                    Int32 id3 = (int)dr100["CustomerID"];

                                    if (id3 == (int)cust["CustomerID"])
                                    {
                                        cust["AmountPaidByCheck"] = AmountPaidByCheck;
                                    }
                                }
                            }
                        }
                        foreach (DataRow cust in customers.Rows)
                        {
                            using (OleDbDataReader dr101 = repo.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayment_winning Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (dr101.Read())
                                {
                                    Object AmountPaidByCredit = dr101["AmountPaidByCredit"] == DBNull.Value ? 0 : dr101["AmountPaidByCredit"];
                                    Int32 id4 = (int)dr101["CustomerID"];

                                    if (id4 == (int)cust["CustomerID"])
                                    {
                                        cust["AmountPaidByCredit"] = AmountPaidByCredit;
                                    }
                                }
                            }
                        }
                        ds.Tables.Add(customers);

                        // Each bid is joined to its item and cross-joined with Company, which
                        // supplies a Surcharge column. Tax is Price times Surcharge only when the
                        // item's IfSurcharge is True and Surcharge is not null. For example, Price
                        // 100 with Surcharge 0.05 gives Tax 5 and FullPrice 105; otherwise Tax is
                        // 0 and FullPrice equals Price. Value is the item's Value1.
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("ItemsOnInvoicesByTableNumber", "(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [Tax], [Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [FullPrice], [Company].*, [Bids].*, [Items].[ItemID], [Items].[Title] , [Items].[CatalogueNumber], [Items].[Value1] AS [tmpValue], [Items].[DonorLastName], [Items].[DonorFirstName], [Items].[Category] , [Items].[Type], [Items].[Company], [Items].[Address1], [Items].[Address2], [Items].[City], [Items].[Phone], [Items].[State], [Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value] FROM [Company],[Items] INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID]) "));
                    }

                    // These lookups sit outside any inner catch, so an object that is not a
                    // TextObject fails the whole Result.
                    TextObject TME = (TextObject)r.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject TMD = (TextObject)r.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject TCP = (TextObject)r.Data.ReportDefinition.ReportObjects["CheckPayable"];
                    TextObject ON = (TextObject)r.Data.ReportDefinition.ReportObjects["OrgName"];
                    TextObject OA = (TextObject)r.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    TextObject TID = (TextObject)r.Data.ReportDefinition.ReportObjects["TaxID"];
                    TextObject TD = (TextObject)r.Data.ReportDefinition.ReportObjects["TaxDeduction"];
                    try
                    {
                        // Only the first customer row is checked. The column is read by its
                        // table-qualified name because both joined tables have an Address2 column.
                        // A DBNull value fails the null test but converts to an empty string, so
                        // it counts as empty. An empty value sets the height to 1165 and any other
                        // value to 1166. Any error in this block, such as a missing column, is
                        // discarded.
                        FieldObject FA = (FieldObject)r.Data.ReportDefinition.ReportObjects["FullAddresses1"];

                        if (ds.Tables["InvoicesTableNumber"].Rows.Count > 0)
                        {
                            if (ds.Tables["InvoicesTableNumber"].Rows[0]["Customers.Address2"] == null || ds.Tables["InvoicesTableNumber"].Rows[0]["Customers.Address2"].ToString() == "")
                                FA.Height = 1165;
                            else
                                FA.Height = 1166;
                        }
                    }
                    catch
                    {
                    }
                    // Fills the header as the paddle-number report does: first Company row only,
                    // address parts joined with leading spaces, and TaxID text untouched when
                    // null.
                    string OAText = string.Empty;


                    if (ds.Tables["Company"].Rows.Count > 0)
                    {

                        DataRow drCompany = ds.Tables["Company"].Rows[0];

                        TME.Text = drCompany["EventName"] != DBNull.Value ? drCompany["EventName"].ToString() : string.Empty;
                        TMD.Text = drCompany["EventDate"] != DBNull.Value ? drCompany["EventDate"].ToString() : string.Empty;
                        ON.Text = drCompany["Organization"] != DBNull.Value ? drCompany["Organization"].ToString() : string.Empty;

                        if (drCompany["Address1"] != DBNull.Value)
                        {
                            OAText = OAText + " " + drCompany["Address1"];
                        }

                        if (drCompany["Address2"] != DBNull.Value)
                        {
                            OAText = OAText + " " + drCompany["Address2"];
                        }

                        if (drCompany["City"] != DBNull.Value)
                        {
                            OAText = OAText + " " + drCompany["City"];
                        }

                        if (drCompany["State"] != DBNull.Value)
                        {
                            OAText = OAText + " " + drCompany["State"];
                        }

                        if (drCompany["Zip"] != DBNull.Value)
                        {
                            OAText = OAText + " " + drCompany["Zip"];
                        }

                        if (drCompany["Phone"] != DBNull.Value)
                        {
                            OAText = OAText + " " + drCompany["Phone"];
                        }

                        if (drCompany["TaxID"] != DBNull.Value)
                        {
                            TID.Text = "Tax/Business Number: " + drCompany["TaxID"];
                        }

                        OA.Text = OAText;

                        TCP.Text = drCompany["CheckPayable"] != DBNull.Value ? "Check Payable to: " + drCompany["CheckPayable"] : string.Empty;

                        // As in the paddle-number report, the note always starts with 'NOTE : '.
                        // The surcharge label is empty when SurchargeTitle is null or empty.
                        TD.Text = drCompany["TaxStatement"] != DBNull.Value ? "NOTE : " + drCompany["TaxStatement"] : "NOTE : ";
                        ((TextObject)r.Data.ReportDefinition.ReportObjects["Text6"]).Text = drCompany["SurchargeTitle"].ToString().Length > 0 ? drCompany["SurchargeTitle"] + " total:" : string.Empty;
                    }
                    // Binding sits outside an inner catch here, so a binding failure is reported
                    // in the Result.
                    r.Data.SetDataSource(ds);
                    
                }
            }
            catch (Exception x)
            {

                // Failures from the queries, the empty-customer check, the text-object casts or
                // the binding end here with their exception message.
                r.IsSuccessful = false;
                r.ReasonForFailure = x.Message;
            }

            return r;
        }
    }
}
