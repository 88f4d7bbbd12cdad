/*
 * Builds Crystal Reports documents for invoices and item listings from an OLE DB database. Each
 * method creates its report, runs its queries through a Repository into a DataSet, fails with a
 * message when the main table is empty, copies the first Company row into the header text objects,
 * and then binds the DataSet with SetDataSource. The invoice report also fills its paid-amount
 * columns row by row from the SumPayments totals and resizes an address field. Failures never
 * escape a method: they come back in the Result with IsSuccessful false and the exception message.
 */
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Data;
using System.Linq;
using LantaLor.BusinessObjects.Abstracts;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : IDisposable
    {
        /// <summary>
        /// Returns the invoice report for every customer with a catalogue bid or a non-catalogue
        /// purchase, ordered by table number, with each customer's payment totals overall and by
        /// method.
        /// </summary>
        public Result<ReportDocument> GetInvoicesTableNumber()
        {
            // The Result starts out successful with a new report instance; only the catch block
            // below sets failure, and Data still holds the unbound report in that case.
            var response = new Result<ReportDocument> { IsSuccessful = true, Data = new Reports.InvoicesTableNumber(), ReasonForFailure = string.Empty };
            try
            {

                // The DataSet stays open until SetDataSource has run, so all table loading and
                // header work happens inside this block.
                using (var ds = new DataSet())
                {
                    // The repository is disposed at the end of this block, so every query,
                    // including the per-row payment lookups, must run before it closes.
                    using (var repos = new Repository(ConnectionString))
                    {

                        // Only the first row of this Company table is read below, to fill the
                        // header text and the address field.
                        ds.Tables.Add(repos.ExecuteQueryReturnDT("Company",
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        // CCur(0) adds four currency columns that start at zero for the payment
                        // loops below to fill. Both branches of the outer IIF build the same text,
                        // so FullNames is Title, LastName and FirstName, or only Title and
                        // LastName when FirstName is empty. Selecting * across Company and
                        // Customers gives each customer row the company columns, which is why a
                        // qualified name such as Customers.Address2 is read later. The WHERE keeps
                        // customers with a bid or a NonCatalog row on their paddle number. Val
                        // sorts table numbers as numbers, so "2" comes before "10", and a null
                        // table number sorts as 0.
                        var dt = repos.ExecuteQueryReturnDT("InvoicesTableNumber",
                            "SELECT CCur(0) AS AmountPaid, CCur(0) AS AmountPaidByCash, CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit" +
                            ",IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), " +
                            "IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName)),IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName))) AS FullNames" +
                            ", Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * FROM Company, Customers WHERE " +
                            "((CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID)) " +
                            "OR (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber))) " +
                            "ORDER BY Val(IIf(isnull(Customers.TableNumber), 0, Customers.TableNumber)) ASC");
                        // An empty result stops the method here, and the catch block turns the
                        // message into ReasonForFailure.
                        if (dt.Rows.Count < 1)
                            throw new Exception("No Invoices found");

                        // For each invoice row the grouped SumPayments query runs again and every
                        // result row is checked. A match writes that group's sum into AmountPaid.
                        // Grouping also uses paddle number and name columns, so one customer can
                        // match more than one group, and then the group read last wins. A customer
                        // with no match keeps the zero from CCur(0).
                        foreach (DataRow row in dt.Rows)
                        {


                            using (var reader = repos.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS SumOfAmounts" +
                                " FROM SumPayments GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    // A null sum becomes 0 rather than DBNull, so the column never
                                    // ends up empty.
                                    var SumOfAmounts = reader["SumOfAmounts"] == DBNull.Value ? 0 : reader["SumOfAmounts"];
                                    // The direct int cast expects CustomerID as Int32; a null or
                                    // another type throws, and the outer catch fails the whole
                                    // report.
                                    var CustomerIDD = (int)reader["CustomerID"];

                                    if (CustomerIDD == (int)row["CustomerID"])
                                    {
                                        row["AmountPaid"] = SumOfAmounts;
                                    }
                                }
                            }
                        }

                        // Same lookup as above, limited to payments whose Method is exactly
                        // 'Cash'. A payment under any other method text counts only toward
                        // AmountPaid.
                        foreach (DataRow row in dt.Rows)
                        {


                            using (var reader = repos.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCash" +
                                " FROM SumPayments Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    var AmountPaidByCash = reader["AmountPaidByCash"] == DBNull.Value ? 0 : reader["AmountPaidByCash"];
                                    var CustomerIDD = (int)reader["CustomerID"];

                                    if (CustomerIDD == (int)row["CustomerID"])
                                    {
                                        row["AmountPaidByCash"] = AmountPaidByCash;
                                    }
                                }
                            }
                        }

                        // Same lookup again for Method 'Check', filling AmountPaidByCheck.
                        foreach (DataRow row in dt.Rows)
                        {


                            using (var reader = repos.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCheck" +
                                " FROM SumPayments Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    var AmountPaidByCheck = reader["AmountPaidByCheck"] == DBNull.Value ? 0 : reader["AmountPaidByCheck"];
                                    var CustomerIDD = (int)reader["CustomerID"];

                                    if (CustomerIDD == (int)row["CustomerID"])
                                    {
                                        row["AmountPaidByCheck"] = AmountPaidByCheck;
                                    }
                                }
                            }
                        }

                        // Same lookup for Method 'Credit Card'. The report's per-method columns
                        // are filled only for these three method strings.
                        foreach (DataRow row in dt.Rows)
                        {


                            using (var reader = repos.ExecuteQueryReturnDR("SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, Sum(SumOfAmount) AS AmountPaidByCredit" +
                                " FROM SumPayments Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (reader.Read())
                                {
                                    var AmountPaidByCredit = reader["AmountPaidByCredit"] == DBNull.Value ? 0 : reader["AmountPaidByCredit"];
                                    var CustomerIDD = (int)reader["CustomerID"];

                                    if (CustomerIDD == (int)row["CustomerID"])
                                    {
                                        row["AmountPaidByCredit"] = AmountPaidByCredit;
                                    }
                                }
                            }
                        }

                        // The table is added only after all four amount columns are filled, under
                        // the name InvoicesTableNumber.
                        ds.Tables.Add(dt);


                        // The first half gives one row per bid. Tax is Price times the company
                        // Surcharge when the item's IfSurcharge is true and Surcharge is set,
                        // otherwise 0: a price of 100 with a surcharge of 0.05 gives Tax 5 and
                        // FullPrice 105. The second half gives one row per non-catalogue purchase,
                        // with literal columns lined up by position against the first half,
                        // because UNION ALL matches columns by position. Value there is the
                        // Receipts amount only when a receipt with the same item name has
                        // InvoiceValue true. With no matching receipt the comparison is Null and
                        // IIF returns 0. Several receipts with the same name repeat the purchase
                        // row.
                        ds.Tables.Add(repos.ExecuteQueryReturnDT("ItemsOnInvoicesByTableNumber",
                            @"(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [Tax], [Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [FullPrice], [Company].*, [Bids].*, [Items].[ItemID], [Items].[Title] , [Items].[CatalogueNumber], [Items].[Value1] AS [tmpValue], [Items].[DonorLastName], [Items].[DonorFirstName], [Items].[Category] ,
                        [Items].[Type], [Items].[Company], [Items].[Address1], [Items].[Address2], [Items].[City], [Items].[Phone], [Items].[State], [Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value]
                        FROM [Company],[Items] INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID])
                                                        UNION ALL 
                        (Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] from (SELECT 0 AS Tax, 
                        NonCatalog.Amount AS FullPrice,Company.*, 
                         0 AS BidID,
                         0 AS ItemID,
                         Customers.CustomerID,NonCatalog.Amount AS Price, 
                         '' AS Activity, 0 AS ItemID2, 
                         NonCatalog.ItemName AS Title, 
                         0 AS CatalogueNumber,Amount AS [tmpValue], 
                         '' AS DonorLastName, 
                         '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, 
                         '' AS Company, 
                         '' AS Address1, 
                         '' AS Address2, 
                         '' AS City, 
                         '' AS Phone,'' AS State, 
                         '' AS Zip, 
                         False AS IfSurcharge,'' as LabelChoice
                        FROM Company,Customers
                        INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber) AS LeftTable
                        LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));
                    }

                    // These text objects are looked up by name in the report design and cast to
                    // TextObject, so renaming one in the report breaks this method.
                    var rptEventName = (TextObject)response.Data.ReportDefinition.ReportObjects["EventName"];
                    var rptEventDateTime = (TextObject)response.Data.ReportDefinition.ReportObjects["EventDate"];
                    var rptCheckPayable = (TextObject)response.Data.ReportDefinition.ReportObjects["CheckPayable"];
                    var rptOrganizationName = (TextObject)response.Data.ReportDefinition.ReportObjects["OrgName"];
                    var rptOrganizationAddress = (TextObject)response.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    var rptTaxID = (TextObject)response.Data.ReportDefinition.ReportObjects["TaxID"];
                    var rptTaxStatement = (TextObject)response.Data.ReportDefinition.ReportObjects["TaxDeduction"];

                    //Change sizes for the report.

                    try
                    {
                        // The resizing is inside its own empty catch, so a missing field object or
                        // column here leaves the height as designed and does not fail the report.
                        var FullAddresses = (FieldObject)response.Data.ReportDefinition.ReportObjects["FullAddresses1"];

                        // Only the first invoice row decides the height of the address field for
                        // the whole report.
                        if (ds.Tables["InvoicesTableNumber"].Rows.Count > 0)
                        {


                            // A DBNull value turns into "" with ToString, so both null and empty
                            // Address2 take the first height.
                            if (ds.Tables["InvoicesTableNumber"].Rows[0]["Customers.Address2"] == null || ds.Tables["InvoicesTableNumber"].Rows[0]["Customers.Address2"].ToString() == "")
                                FullAddresses.Height = 1165;

                            else
                                FullAddresses.Height = 1166;
                        }

                    }
                    catch { }

                    // Each address part that is present is appended with a leading space, so the
                    // text starts with a space: Address1 "1 Main" and City "Springfield" with the
                    // rest null give " 1 Main Springfield".
                    var Organizaztioni = "";

                    // With no Company row none of these objects is assigned, and each keeps its
                    // design-time text.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        var row = ds.Tables["Company"].Rows[0];
                        rptEventName.Text = row["EventName"] != DBNull.Value ? row["EventName"].ToString() : string.Empty;
                        rptEventDateTime.Text = row["EventDate"] != DBNull.Value ? row["EventDate"].ToString() : string.Empty;
                        rptOrganizationName.Text = row["Organization"] != DBNull.Value ? row["Organization"].ToString() : string.Empty;

                        if (row["Address1"] != DBNull.Value)
                        {
                            Organizaztioni = Organizaztioni + " " + row["Address1"];
                        }

                        if (row["Address2"] != DBNull.Value)
                        {
                            Organizaztioni = Organizaztioni + " " + row["Address2"];
                        }

                        if (row["City"] != DBNull.Value)
                        {
                            Organizaztioni = Organizaztioni + " " + row["City"];
                        }

                        if (row["State"] != DBNull.Value)
                        {
                            Organizaztioni = Organizaztioni + " " + row["State"];
                        }

                        if (row["Zip"] != DBNull.Value)
                        {
                            Organizaztioni = Organizaztioni + " " + row["Zip"];
                        }

                        if (row["Phone"] != DBNull.Value)
                        {
                            Organizaztioni = Organizaztioni + " " + row["Phone"];
                        }

                        // With no TaxID the TaxID object keeps its design-time text rather than
                        // being cleared.
                        if (row["TaxID"] != DBNull.Value)
                        {
                            rptTaxID.Text = "Tax/Business Number: " + row["TaxID"];
                        }

                        rptOrganizationAddress.Text = Organizaztioni;
                        rptCheckPayable.Text = row["CheckPayable"] != DBNull.Value ? "Check Payable to: " + row["CheckPayable"] : string.Empty;
                        // A missing tax statement still shows the bare "NOTE : " prefix.
                        // SurchargeTitle is then read with ToString, so a DBNull title gives an
                        // empty string and leaves the surcharge total caption blank.
                        rptTaxStatement.Text = row["TaxStatement"] != DBNull.Value ? "NOTE : " + row["TaxStatement"] : "NOTE : ";
                        ((TextObject)response.Data.ReportDefinition.ReportObjects["Text6"]).Text = row["SurchargeTitle"].ToString().Length > 0 ? row["SurchargeTitle"] + " total:" : string.Empty;

                    }

                    // Binding comes last, after the header text is set, while the DataSet is still
                    // inside its using block.
                    response.Data.SetDataSource(ds);

                }
            }
            catch (Exception ex)
            {
                // Every failure lands here, including the "No Invoices found" exception thrown on
                // purpose.
                response.IsSuccessful = false;
                response.ReasonForFailure = ex.Message;
            }
            return response;

        }


        /// <summary>
        /// Returns the item list report for items with no GroupID, ordered by catalogue number,
        /// with the event and organization header.
        /// </summary>
        public Result<ReportDocument> GetItemsCatalogueNumber()
        {
            var response = new Result<ReportDocument> { IsSuccessful = true, Data = new Reports.ItemsCatalogueNumber(), ReasonForFailure = string.Empty };
            try
            {

                using (var ds = new DataSet())
                {
                    using (var repos = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repos.ExecuteQueryReturnDT("Company",
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        // DonorFullName is Company when that is not null or empty. Otherwise it is
                        // "Last, First", or just the donor name that is present, or a single space
                        // when both are blank. For example, a null Company with DonorFirstName
                        // "Ann" and DonorLastName "Lee" gives "Lee, Ann".
                        ds.Tables.Add(repos.ExecuteQueryReturnDT("ItemsCatalogueNumber1",
                            "SELECT *, Items.Value1 As [Value], Iif(IsNull([Company]) OR (Company = ''),  IIf(IsNull(DonorFirstName)OR DonorFirstName = '', IIF(IsNull(DonorLastName)OR DonorLastName = '',' ' , DonorLastName ),IIF(IsNull(DonorLastName)OR DonorLastName = '',DonorFirstName ,  DonorLastName + ', ' + DonorFirstName)),Company) AS DonorFullName FROM Items WHERE GroupID IS NULL ORDER BY CatalogueNumber"));

                    }
                    // The empty check runs after the repository has closed, on the items table
                    // only; an empty Company table does not stop the report.
                    if (ds.Tables["ItemsCatalogueNumber1"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }

                    // Only three header objects are set in this report, and they are looked up by
                    // their design names.
                    var rptEventName = (TextObject)response.Data.ReportDefinition.ReportObjects["EventName"];
                    var rptEventDateTime = (TextObject)response.Data.ReportDefinition.ReportObjects["EventDate"];
                    var rptOrganizationName = (TextObject)response.Data.ReportDefinition.ReportObjects["OrgName"];

                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        var row = ds.Tables["Company"].Rows[0];
                        rptEventName.Text = row["EventName"] != DBNull.Value ? row["EventName"].ToString() : string.Empty;
                        rptEventDateTime.Text = row["EventDate"] != DBNull.Value ? row["EventDate"].ToString() : string.Empty;
                        rptOrganizationName.Text = row["Organization"] != DBNull.Value ? row["Organization"].ToString() : string.Empty;
                    }

                    // The DataSet holds two tables, Company and ItemsCatalogueNumber1, and the
                    // report design reads them by those names.
                    response.Data.SetDataSource(ds);

                }
            }
            catch (Exception ex)
            {
                // The exception message, including "No record(s) found", is passed back to the
                // caller through ReasonForFailure.
                response.IsSuccessful = false;
                response.ReasonForFailure = ex.Message;
            }
            return response;

        }

        /// <summary>
        /// Returns the category list report: the distinct non-blank categories of ungrouped items,
        /// with every ungrouped item and its buyer if there is one.
        /// </summary>
        public Result<ReportDocument> GetItemsCategoryList()
        {
            var response = new Result<ReportDocument> { IsSuccessful = true, Data = new Reports.ItemsCategoryList(), ReasonForFailure = string.Empty };
            try
            {

                using (var ds = new DataSet())
                {
                    using (var repos = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repos.ExecuteQueryReturnDT("Company",
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        // Null and zero-length categories are left out, so an item without a
                        // category appears in the item table but not in this list.
                        ds.Tables.Add(repos.ExecuteQueryReturnDT("ItemCategoriesAll",
                            "SELECT DISTINCT Category FROM Items WHERE GroupID IS NULL AND [Category] IS NOT NULL AND LEN([Category])>0"));

                        // The LEFT JOINs keep items with no bid, so unsold items are listed.
                        // FullName is joined with +, which gives Null in Access when either name
                        // part is null, so those rows get no buyer name.
                        ds.Tables.Add(repos.ExecuteQueryReturnDT("ItemsOfCategoryAll",
                            "SELECT *,Items.Title as [items_title], Items.[Value1] As [Value], LastName+', '+FirstName as FullName FROM (Items LEFT JOIN Bids ON Items.ItemID=Bids.ItemID) LEFT JOIN Customers ON Customers.CustomerID=Bids.CustomerID WHERE GroupID IS NULL ORDER BY CatalogueNumber"));

                    }
                    // Emptiness is judged on the category table, so items that exist but have no
                    // categories still give "No record(s) found".
                    if (ds.Tables["ItemCategoriesAll"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }

                    // The same header lookup as the other item reports; the report must contain
                    // these three named text objects.
                    var rptEventName = (TextObject)response.Data.ReportDefinition.ReportObjects["EventName"];
                    var rptEventDateTime = (TextObject)response.Data.ReportDefinition.ReportObjects["EventDate"];
                    var rptOrganizationName = (TextObject)response.Data.ReportDefinition.ReportObjects["OrgName"];

                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        var row = ds.Tables["Company"].Rows[0];
                        rptEventName.Text = row["EventName"] != DBNull.Value ? row["EventName"].ToString() : string.Empty;
                        rptEventDateTime.Text = row["EventDate"] != DBNull.Value ? row["EventDate"].ToString() : string.Empty;
                        rptOrganizationName.Text = row["Organization"] != DBNull.Value ? row["Organization"].ToString() : string.Empty;
                    }

                    // Binds the Company, ItemCategoriesAll and ItemsOfCategoryAll tables under the
                    // names the report expects.
                    response.Data.SetDataSource(ds);

                }
            }
            catch (Exception ex)
            {
                response.IsSuccessful = false;
                response.ReasonForFailure = ex.Message;
            }
            return response;

        }




        /// <summary>
        /// Returns the category results report, which lists only items that have a bid, with the
        /// buyer's name, grouped under the distinct non-blank categories.
        /// </summary>
        public Result<ReportDocument> GetItemsCategoryResults()
        {
            var response = new Result<ReportDocument> { IsSuccessful = true, Data = new Reports.ItemsCategoryResults(), ReasonForFailure = string.Empty };
            try
            {

                using (var ds = new DataSet())
                {
                    using (var repos = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repos.ExecuteQueryReturnDT("Company",
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        // This is the same category query as the category list, under the table
                        // name ItemCategories that this report reads.
                        ds.Tables.Add(repos.ExecuteQueryReturnDT("ItemCategories",
                            "SELECT DISTINCT Category FROM Items WHERE GroupID IS NULL AND [Category] IS NOT NULL AND LEN([Category])>0"));

                        // The INNER JOINs drop items with no bid or no matching customer. Val
                        // orders catalogue numbers as numbers, so "9" comes before "10".
                        ds.Tables.Add(repos.ExecuteQueryReturnDT("ItemsOfCategory",
                           "SELECT *, Items.Title as [items_title], Items.[Value1] as [Value], LastName+', '+FirstName as FullName FROM (Items INNER JOIN Bids ON Items.ItemID=Bids.ItemID) INNER JOIN Customers ON Customers.CustomerID=Bids.CustomerID  WHERE GroupID IS NULL ORDER BY Val(CatalogueNumber)"));

                    }
                    // As in the category list, only the category table is checked for rows.
                    if (ds.Tables["ItemCategories"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }

                    var rptEventName = (TextObject)response.Data.ReportDefinition.ReportObjects["EventName"];
                    var rptEventDateTime = (TextObject)response.Data.ReportDefinition.ReportObjects["EventDate"];
                    var rptOrganizationName = (TextObject)response.Data.ReportDefinition.ReportObjects["OrgName"];

                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        var row = ds.Tables["Company"].Rows[0];
                        rptEventName.Text = row["EventName"] != DBNull.Value ? row["EventName"].ToString() : string.Empty;
                        rptEventDateTime.Text = row["EventDate"] != DBNull.Value ? row["EventDate"].ToString() : string.Empty;
                        rptOrganizationName.Text = row["Organization"] != DBNull.Value ? row["Organization"].ToString() : string.Empty;
                    }

                    // Binds Company, ItemCategories and ItemsOfCategory for the report.
                    response.Data.SetDataSource(ds);

                }
            }
            catch (Exception ex)
            {
                // On failure Data keeps the new, unbound report instance beside the failure
                // message.
                response.IsSuccessful = false;
                response.ReasonForFailure = ex.Message;
            }
            return response;

        }

        /// <summary>
        /// Returns the donor report of ungrouped items, each with a donor name, ordered by company
        /// and donor last name.
        /// </summary>
        public Result<ReportDocument> GetItemsDonor()
        {
            var response = new Result<ReportDocument> { IsSuccessful = true, Data = new Reports.ItemsDonor(), ReasonForFailure = string.Empty };
            try
            {

                using (var ds = new DataSet())
                {
                    using (var repos = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repos.ExecuteQueryReturnDT("Company",
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        // DonorName is "Last, First", or only the name that is present, or a
                        // single space when both are blank. The sort key joins Company, a fixed
                        // separator and DonorLastName with +: "Acme" and "Lee" give
                        // "AcmeZZZZZZZLee". If either part is null the whole key is Null, and
                        // those rows sort together.
                        ds.Tables.Add(repos.ExecuteQueryReturnDT("ItemsDonor",
                           "SELECT *, Items.[Value1] as [Value],  IIf(IsNull(DonorFirstName)OR DonorFirstName = '', IIF(IsNull(DonorLastName)OR DonorLastName = '',' ' , DonorLastName ), IIF(IsNull(DonorLastName)OR DonorLastName = '',DonorFirstName ,  DonorLastName + ', ' + DonorFirstName)) AS DonorName FROM Items WHERE GroupID IS NULL ORDER BY Company+'ZZZZZZZ'+DonorLastName"));

                    }
                    // When there are no ungrouped items the method fails with "No record(s)
                    // found".
                    if (ds.Tables["ItemsDonor"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }

                    var rptEventName = (TextObject)response.Data.ReportDefinition.ReportObjects["EventName"];
                    var rptEventDateTime = (TextObject)response.Data.ReportDefinition.ReportObjects["EventDate"];
                    var rptOrganizationName = (TextObject)response.Data.ReportDefinition.ReportObjects["OrgName"];

                    // Header values come from the first Company row only; any further rows are
                    // ignored.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        var row = ds.Tables["Company"].Rows[0];
                        rptEventName.Text = row["EventName"] != DBNull.Value ? row["EventName"].ToString() : string.Empty;
                        rptEventDateTime.Text = row["EventDate"] != DBNull.Value ? row["EventDate"].ToString() : string.Empty;
                        rptOrganizationName.Text = row["Organization"] != DBNull.Value ? row["Organization"].ToString() : string.Empty;
                    }

                    // Binds the Company and ItemsDonor tables.
                    response.Data.SetDataSource(ds);

                }
            }
            catch (Exception ex)
            {
                response.IsSuccessful = false;
                response.ReasonForFailure = ex.Message;
            }
            return response;

        }

        /// <summary>
        /// Returns the purchases report: every bid joined to its customer and item, ordered
        /// numerically by catalogue number.
        /// </summary>
        public Result<ReportDocument> GetPurchasesCatalogueNumber()
        {
            var response = new Result<ReportDocument> { IsSuccessful = true, Data = new Reports.PurchasesCatalogueNumber(), ReasonForFailure = string.Empty };
            try
            {

                using (var ds = new DataSet())
                {
                    using (var repos = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repos.ExecuteQueryReturnDT("Company",
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        // Unlike the item reports there is no GroupID filter here, so every bid
                        // with a matching customer and item appears. FullNames is "Last, First"
                        // and becomes Null when either part is null.
                        ds.Tables.Add(repos.ExecuteQueryReturnDT("PurchasesCatalogueNumber",
                           "SELECT *,Items.[Title] as [items_title], Items.[Value1] as [Value], Customers.LastName+', '+Customers.FirstName AS FullNames FROM (Bids INNER JOIN Customers ON Customers.CustomerID=Bids.CustomerID) INNER JOIN Items ON Items.ItemID=Bids.ItemID ORDER BY Val(CatalogueNumber)"));

                    }
                    // No bids means no report, and the caller gets "No record(s) found".
                    if (ds.Tables["PurchasesCatalogueNumber"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }

                    var rptEventName = (TextObject)response.Data.ReportDefinition.ReportObjects["EventName"];
                    var rptEventDateTime = (TextObject)response.Data.ReportDefinition.ReportObjects["EventDate"];
                    var rptOrganizationName = (TextObject)response.Data.ReportDefinition.ReportObjects["OrgName"];

                    // Header text is set only when a Company row exists; otherwise the design-time
                    // text stays.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        var row = ds.Tables["Company"].Rows[0];
                        rptEventName.Text = row["EventName"] != DBNull.Value ? row["EventName"].ToString() : string.Empty;
                        rptEventDateTime.Text = row["EventDate"] != DBNull.Value ? row["EventDate"].ToString() : string.Empty;
                        rptOrganizationName.Text = row["Organization"] != DBNull.Value ? row["Organization"].ToString() : string.Empty;
                    }

                    // Binds Company and PurchasesCatalogueNumber, the table names the report
                    // design reads.
                    response.Data.SetDataSource(ds);

                }
            }
            catch (Exception ex)
            {
                response.IsSuccessful = false;
                response.ReasonForFailure = ex.Message;
            }
            // The caller must check IsSuccessful before using Data, because a failed Result still
            // carries a report object.
            return response;

        }
    }
}
