/*
 * Builds filled Crystal Reports documents for the purchase, sales, receipt and payment reports of
 * the partial ReportsRepository class. Each public method creates its report object inside a
 * Result that starts out successful. It opens a Repository on ConnectionString, loads a Company
 * table plus one or two report tables into a DataSet, and closes the repository. In all methods
 * but GetPaymentsCreditCard it then throws when the main table is empty. It copies the event name,
 * event date and organization from the first Company row into three named text objects and binds
 * the DataSet as the report's data source. Any exception is caught and turned into IsSuccessful =
 * false with its message, so callers inspect the Result instead of catching.
 */
using LantaLor.DataAccessLayer;
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Repository = LantaLor.DataAccessLayer.OleDb.Repository;
using Result = LantaLor.BusinessObjects.Result<CrystalDecisions.CrystalReports.Engine.ReportDocument>;
using LantaLor.BusinessObjects;


namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : IDisposable
    {
        /// <summary>
        /// Returns the PurchasesAttendees report, with three tables: Company, the customers who
        /// bought anything (Customers1), and one row per purchase (PurchasesOfCustomer).
        /// </summary>
        public Result GetPurchasesAttendees()
        {
            // The report object is created before the try, so even on failure Data holds a report
            // instance, just without a data source.
            Result result = new Result 
                {
                    IsSuccessful = true,
                    Data = new Reports.PurchasesAttendees(),
                    ReasonForFailure = string.Empty,
                };

            // Everything that can fail sits in this try: the queries, the empty-data check, the
            // text-object casts and SetDataSource. No exception leaves the method.
            try
            {
                using (var ds = new DataSet())
                {
                    // The repository is disposed as soon as the three queries finish. The report
                    // setup below works only on the DataSet in memory.
                    using (var repo = new Repository(ConnectionString))
                    {
                        // The first argument is the DataTable name. The ds.Tables lookups below
                        // use the same strings, so a rename must change both places.
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("Company", 
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, "
                            + "TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, " 
                            + "DefaultPercentage FROM Company"));

                        // Customers who placed a bid, UNION customers whose PaddleNumber appears
                        // in NonCatalog. UNION drops duplicate rows, so a customer found through
                        // both paths appears once. FullNames is built as "LastName, FirstName".
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("Customers1", 
                            "SELECT LastName+', '+FirstName AS FullNames, * FROM Customers WHERE CustomerID IN "
                            + "(SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID=Bids.CustomerID) "
                            + "UNION SELECT LastName+', '+FirstName AS FullNames, * FROM Customers WHERE PaddleNumber IN "
                            + "(SELECT Customers.PaddleNumber FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber)"));


                        // Catalogue purchases come from Bids joined to Items. Non-catalogue ones
                        // come from NonCatalog, matched by PaddleNumber, with CatalogueNumber set
                        // to 0 and ItemName/Amount renamed to Title/Price so both halves share
                        // columns. UNION ALL keeps identical rows, so two equal non-catalogue
                        // entries stay two rows.
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("PurchasesOfCustomer", 
                            "SELECT Customers.CustomerID, CatalogueNumber, Items.Title AS Title, Price FROM "
                            + "(Bids INNER JOIN Customers ON Customers.CustomerID=Bids.CustomerID) "
                            + "INNER JOIN Items ON Items.ItemID=Bids.ItemID UNION ALL SELECT Customers.CustomerID, "
                            + "0 AS CatalogueNumber,  NonCatalog.ItemName AS Title, NonCatalog.Amount AS Price "
                            + "FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber"));
                    }
                    
                    // Only the purchases table is checked. An empty Company or Customers1 table
                    // does not stop the report.
                    if (ds.Tables["PurchasesOfCustomer"].Rows.Count < 1)
                    {
                        // This message becomes ReasonForFailure through the catch below.
                        throw new Exception("No record(s) found");
                    }

                    // The report definition must contain text objects named EventName, EventDate
                    // and OrgName. If an object under one of those names is not a TextObject, the
                    // cast throws and the Result fails.
                    TextObject objEventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject objEventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject objOrgName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    
                    // Only the first Company row is used. With no Company rows the three text
                    // objects keep whatever text the report definition gives them.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables["Company"].Rows[0];
                        // A DBNull field becomes an empty string. Any other value is shown as its
                        // ToString() text.
                        objEventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        objEventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        objOrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                    }
                    // Binding happens last, after the text objects are set. The DataSet is
                    // disposed when its using block ends right after this call.
                    result.Data.SetDataSource(ds);
                }
            }
             catch (Exception ex)
            {
                // On failure IsSuccessful is false, but Data is still the report object created
                // above.
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        
        }




        /// <summary>
        /// Loads the same three tables with the same queries as GetPurchasesAttendees. Only the
        /// report class, PurchasesBidder, differs, so a query change in one method has to be
        /// repeated here to keep both reports in step.
        /// </summary>
        public Result GetPurchasesAttendeesbyBidder()
        {
            var result = new Result
                {
                    IsSuccessful = true,
                    Data = new Reports.PurchasesBidder(),
                    ReasonForFailure = string.Empty,
                };

            try
            {
                using (var ds = new DataSet())
                {
                    using (var repo = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("Company", 
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, "
                            + "TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage "
                            + "FROM Company"));

                        // Same customer set as in GetPurchasesAttendees: bidders plus
                        // non-catalogue buyers, de-duplicated by UNION.
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("Customers1", 
                            "SELECT LastName+', '+FirstName AS FullNames, * FROM Customers WHERE CustomerID IN "
                            + "(SELECT Customers.CustomerID FROM Customers INNER JOIN Bids ON Customers.CustomerID=Bids.CustomerID) "
                            + "UNION SELECT LastName+', '+FirstName AS FullNames, * FROM Customers WHERE PaddleNumber IN "
                            + "(SELECT Customers.PaddleNumber FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber)"));


                        // Non-catalogue rows get CatalogueNumber 0, which sets them apart from
                        // catalogue items in this table.
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("PurchasesOfCustomer", 
                            "SELECT Customers.CustomerID, CatalogueNumber, Items.Title AS Title, Price FROM "
                            + "(Bids INNER JOIN Customers ON Customers.CustomerID=Bids.CustomerID) "
                            + "INNER JOIN Items ON Items.ItemID=Bids.ItemID UNION ALL SELECT Customers.CustomerID, "
                            + "0 AS CatalogueNumber,  NonCatalog.ItemName AS Title, NonCatalog.Amount AS Price "
                            + "FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber"));
                    }
                    
                    // As in GetPurchasesAttendees, only an empty PurchasesOfCustomer table fails
                    // the call.
                    if (ds.Tables["PurchasesOfCustomer"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }

                    TextObject objEventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject objEventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject objOrgName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    
                    // With an empty Company table the header fields are left as the report defines
                    // them.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables["Company"].Rows[0];
                        objEventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        objEventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        objOrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                    }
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
        /// Returns the ItemsSurcharge report, listing bid-won items flagged IfSurcharge with their
        /// surcharge amount, grouped under item categories.
        /// </summary>
        public Result GetItemsSurcharge()
        {
            var result = new Result
                {
                    IsSuccessful = true,
                    Data = new Reports.ItemsSurcharge(),
                    ReasonForFailure = string.Empty,
                };

            try
            {
                using (var ds = new DataSet())
                {
                    using (var repo = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("Company", 
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, "
                            + "TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        // Lists each non-null, non-empty Category once (DISTINCT). This table, not
                        // the item rows, decides whether the report counts as empty.
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("ItemCategoriesSurcharge", "SELECT DISTINCT Category FROM Items WHERE Category IS NOT NULL AND Category <> '' "));

                        // Company is listed with a comma, a cross join, so each item row is
                        // combined with every Company row and can read its Surcharge column.
                        // Example: Price 100 with Surcharge 0.08 gives Tax 8 and FullPrice 108.
                        // With two Company rows, each item would appear twice.
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("ItemsOfCategorySurcharge", 
                            "SELECT *,Items.[Value1] as [Value], LastName+', '+FirstName as FullName, Price*Surcharge AS Tax, Price+Price*Surcharge AS FullPrice "
                            + "FROM Company, (Items INNER JOIN Bids ON Items.ItemID=Bids.ItemID) INNER JOIN Customers ON Customers.CustomerID=Bids.CustomerID WHERE IfSurcharge=True"));
                    }
                    
                    // If categories exist but no surcharged item has a bid, the check passes and
                    // the report is bound with an empty ItemsOfCategorySurcharge table.
                    if (ds.Tables["ItemCategoriesSurcharge"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }

                    TextObject objEventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject objEventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject objOrgName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    
                    // Header fields are copied only when a Company row exists, the same rule as in
                    // the other reports.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables["Company"].Rows[0];
                        objEventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        objEventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        objOrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                    }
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
        /// Returns the ReceiptsReport for non-catalogue (NonCatalog) entries: one group per
        /// ItemName with each customer's total under it.
        /// </summary>
        public Result GetReceiptsReport()
        {
            var result = new Result
                {
                    IsSuccessful = true,
                    Data = new Reports.ReceiptsReport(),
                    ReasonForFailure = string.Empty,
                };

            try
            {
                using (var ds = new DataSet())
                {
                    using (var repo = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("Company", 
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, "
                                + "TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage "
                                + "FROM Company"));

                        // Each ItemName appears once. An empty NonCatalog table makes this table
                        // empty, and the check below fails the call.
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("Receipts", "SELECT DISTINCT ItemName FROM NonCatalog"));

                        // Totals Amount per customer name, item name and paddle number. Example:
                        // two NonCatalog rows for one paddle and item with amounts 10 and 15
                        // become one row with Amount 25. The inner join skips NonCatalog rows
                        // whose PaddleNumber matches no customer.
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("ItemsOfReceipt", 
                            "SELECT LastName+', '+FirstName as FullName, sum(NonCatalog.Amount) As Amount, "
                            + "NonCatalog.ItemName, NonCatalog.PaddleNumber as  NonCatalog_PaddleNumber FROM Customers "
                            + "INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber "
                            + "group by Customers.LastName, Customers.FirstName, NonCatalog.ItemName, NonCatalog.PaddleNumber"));
                    }

                    // Only the distinct item-name table is checked. ItemsOfReceipt can still be
                    // empty if no paddle number matches a customer.
                    if (ds.Tables["Receipts"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }

                    TextObject objEventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject objEventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject objOrgName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];

                    // As in the other reports, only the first Company row feeds the header.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables["Company"].Rows[0];
                        objEventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        objEventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        objOrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                    }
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
        /// Returns the SalesByCategorySummary report, with one row per Category holding total
        /// value, total price and their ratio.
        /// </summary>
        public Result GetSalesByCategorySummary()
        {
            var result = new Result
                {
                    IsSuccessful = true,
                    Data = new Reports.SalesByCategorySummary(),
                    ReasonForFailure = string.Empty,
                };

            try
            {
                using (var ds = new DataSet())
                {
                    using (var repo = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("Company", 
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, "
                                + "TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage "
                                + "FROM Company"));

                        // The LEFT JOIN keeps items that have no bid. Their Price is null and SUM
                        // skips it, while their Value1 still counts toward TotalValue. Percentage
                        // is SUM(Price)/SUM(Value1), or 0 when the value total is 0. Example:
                        // values 200 and 300 with prices 150 and 250 give 400/500 = 0.8.
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("SalesSummary", 
                            "SELECT Category, SUM(Value1) As TotalValue, SUM(Price) As TotalPrice,"
                                + "iif(SUM(Value1)=0,0, SUM(Price)/SUM(Value1)) As Percentage "
                                + "FROM (Items LEFT JOIN Bids ON Items.ItemID=Bids.ItemID) GROUP BY Category ORDER BY Category"));
                    }

                    // Any item in Items yields at least one group, even one with a null Category,
                    // so this fails only when Items has no rows at all.
                    if (ds.Tables["SalesSummary"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }

                    TextObject objEventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject objEventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject objOrgName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];

                    // Header fields come from the first Company row only, if there is one.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables["Company"].Rows[0];
                        objEventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        objEventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        objOrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                    }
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
        /// Returns the SalesByTypeSummary report, the same totals as the category summary but
        /// grouped by Type.
        /// </summary>
        public Result GetSalesByTypeSummary()
        {
            var result = new Result
                {
                    IsSuccessful = true,
                    Data = new Reports.SalesByTypeSummary(),
                    ReasonForFailure = string.Empty,
                };

            try
            {
                using (var ds = new DataSet())
                {
                    using (var repo = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("Company", 
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, "
                                + "Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage "
                                + "FROM Company"));

                        // Percentage refers to the TotalValue and TotalPrice aliases defined
                        // earlier in the same SELECT list, rather than repeating the SUM
                        // expressions. It is 0 when TotalValue is 0, so the division never runs on
                        // zero.
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("SalesByTypeSummary", 
                            "SELECT Type, SUM(Value1) As TotalValue, SUM(Price) As TotalPrice, "
                                + " IIf([TotalValue]=0,0,[TotalPrice]/[TotalValue]) As Percentage "
                                + "FROM (Items LEFT JOIN Bids ON Items.ItemID=Bids.ItemID) GROUP BY Type ORDER BY Type"));
                    }

                    // As with the category summary, this table is empty only when Items has no
                    // rows.
                    if (ds.Tables["SalesByTypeSummary"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }

                    TextObject objEventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject objEventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject objOrgName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];

                    // Only the first Company row is read, and it is skipped when the table is
                    // empty.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables["Company"].Rows[0];
                        objEventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        objEventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        objOrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                    }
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
        /// Returns the ItemsWithoutBids report, listing catalogue items that no bid refers to, in
        /// catalogue-number order.
        /// </summary>
        public Result GetItemsWithoutBids()
        {
            var result = new Result
                {
                    IsSuccessful = true,
                    Data = new Reports.ItemsWithoutBids(),
                    ReasonForFailure = string.Empty,
                };

            try
            {
                using (var ds = new DataSet())
                {
                    using (var repo = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("Company", 
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, "
                                    + "TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage "
                                    + "FROM Company"));

                        // DonorFullName treats null and '' alike. Both names empty gives a single
                        // space. Only the last name gives the last name, and only the first name
                        // gives the first name. Both give "Last, First", e.g. first "A" and last
                        // "B" give "B, A".
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("ItemsWithoutBids", 
                            "SELECT Items.CatalogueNumber, Items.Title, Items.Value1 As [Value], Items.StartingBid, "
                                    + "IIf(IsNull(DonorFirstName)OR DonorFirstName = '', "
                                    + "IIF(IsNull(DonorLastName)OR DonorLastName = '',' ' , DonorLastName ), "
                                    + "IIF(IsNull(DonorLastName)OR DonorLastName = '',DonorFirstName ,  "
                                    + "DonorLastName + ', ' + DonorFirstName)) As DonorFullName, Bids.BidID "
                                    + "FROM (Items LEFT OUTER JOIN Bids ON Items.ItemID = Bids.ItemID) WHERE (Bids.BidID IS NULL) "
                                    + "ORDER BY CatalogueNumber"));
                    }

                    // An empty table means every item has at least one bid, and the call fails
                    // with "No record(s) found".
                    if (ds.Tables["ItemsWithoutBids"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }

                    TextObject objEventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject objEventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject objOrgName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];

                    // Header text is filled from the first Company row when one exists.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables["Company"].Rows[0];
                        objEventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        objEventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        objOrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                    }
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
        /// Returns the PaymentsAll report, listing payment rows with a method, ordered by paddle
        /// number, with event-wide totals attached to every row.
        /// </summary>
        public Result GetPaymentsAll()
        {
            var result = new Result
            {
                IsSuccessful = true,
                Data = new Reports.PaymentsAll(),
                ReasonForFailure = string.Empty,
            };

            try
            {
                // This runs inside the try, before the repository opens, so an exception from it
                // also ends in a failed Result and no query runs.
                CreatePaymentViews();

                using (var ds = new DataSet())
                {
                    using (var repo = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("Company", 
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, "
                                + "TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        // Despite their aliases, the LastName column holds the sum of SumOfPrice
                        // over all of SumCharges, and FirstName holds that sum minus the sum of
                        // SumOfAmount over all of PaymentsBalanceMethod. Both values are the same
                        // on every row. Example: charges 500 and payments 320 give 500 and 180.
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("PaymentsAll", 
                            "SELECT Balance, CustomerID, PaddleNumber, " +
                            "(SELECT Sum(SumCharges.SumOfPrice)  from SumCharges ) as LastName , " +
                            "( (SELECT Sum(SumCharges.SumOfPrice)  from SumCharges ) - (SELECT SUM(SumOfAmount) FROM  PaymentsBalanceMethod ) ) as FirstName, " +
                            "MiddleName, IfExpress, SumOfPrice, SumOfAmount, Method,LastName + ', ' + FirstName + ' ' + MiddleName AS FullName " +
                            "FROM PaymentsBalanceMethod WHERE  Method <> '' ORDER BY PaddleNumber;"));
                    }

                    // A table with no rows that have a method fails the call. The totals columns
                    // are not checked on their own.
                    if (ds.Tables["PaymentsAll"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }
                    TextObject objEventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject objEventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject objOrgName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];

                    // As in the other reports, only the first Company row sets the header.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables["Company"].Rows[0];
                        objEventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        objEventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        objOrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                    }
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
        /// Returns the PaymentsCreditCard report from PaymentsBalanceMethod rows whose Method
        /// contains "redit", so "Credit" and "credit" both match. Unlike GetPaymentsAll, this
        /// method does not call CreatePaymentViews.
        /// </summary>
        public Result GetPaymentsCreditCard()
        {
            var result = new Result
            {
                IsSuccessful = true,
                Data = new Reports.PaymentsCreditCard(),
                ReasonForFailure = string.Empty,
            };

            try
            {
                using (var ds = new DataSet())
                {
                    using (var repo = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("Company",
                            "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, "
                                + "TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        // The LIKE pattern uses % as the wildcard. The Repository from
                        // LantaLor.DataAccessLayer.OleDb passes it through to the OLE DB provider.
                        ds.Tables.Add(repo.ExecuteQueryReturnDT("PaymentsCredit", 
                            "SELECT *, LastName + ', ' + FirstName + ' ' + MiddleName AS FullName FROM PaymentsBalanceMethod WHERE Method like '%redit%' "));
                    }

                    // There is no row-count check in this method, so with no matching payments it
                    // still returns a successful Result with an empty PaymentsCredit table bound.
                    TextObject objEventName = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    TextObject objEventDate = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    TextObject objOrgName = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];

                    // Header text comes from the first Company row, or is left as the report
                    // defines it when Company is empty.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables["Company"].Rows[0];
                        objEventName.Text = dr["EventName"] != DBNull.Value ? dr["EventName"].ToString() : string.Empty;
                        objEventDate.Text = dr["EventDate"] != DBNull.Value ? dr["EventDate"].ToString() : string.Empty;
                        objOrgName.Text = dr["Organization"] != DBNull.Value ? dr["Organization"].ToString() : string.Empty;
                    }
                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                // Only exceptions reach this point, e.g. a failed query or a failed TextObject
                // cast. An empty result does not.
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;

        }
    }
}
