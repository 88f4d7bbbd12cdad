using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;
using LantaLor.ReportAccessLayer.Reports;
using CrystalDecisions.CrystalReports.Engine;

namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : IDisposable
    {
        /// <summary>
        /// Returns a Result whose Data is the report, bound to company, category and item-with-bid
        /// tables for an inclusive catalogue number range. For example, 100 and 199 select every
        /// item whose catalogue number is from 100 through 199. IsSuccessful and ReasonForFailure
        /// tell the caller whether the report is usable. Callers should check IsSuccessful before
        /// showing Data, because Data is set even when loading fails.
        /// </summary>
        public Result<ReportDocument> GetItemsCategoryResultsRange(int startingCatalogueNumber,
                                                                   int endingCatalogueNumber)
        {
            // The response starts as a success holding a new report instance, and only the catch
            // below turns it into a failure. The report is constructed before the try, so an
            // exception from that constructor reaches the caller instead of becoming a failed
            // Result.
            Result<ReportDocument> response = new Result<ReportDocument>
                {
                    IsSuccessful = true,
                    Data = new ItemsCategoryResultsRange(),
                    ReasonForFailure = string.Empty
                };
            // Everything after construction is inside this try: the three queries, the empty-range
            // check, the text-object lookups and the binding. Any exception from them ends up as
            // ReasonForFailure.
            try
            {
                // The DataSet collects all three tables under fixed names and is disposed when
                // this block ends, after SetDataSource has been called with it.
                using (DataSet dataSet = new DataSet())
                {
                    // These are declared before the Repository block but are assigned only after
                    // the queries have run and the Repository has been disposed.
                    TextObject textObjectEventName;
                    TextObject textObjectEventDate;
                    // The Repository is disposed as soon as the three tables are loaded. The
                    // checks and report work below use only the DataSet. The later lookups by
                    // "Company" and "ItemCategoriesRange" depend on the names passed to
                    // ExecuteQueryReturnDT here. The categories query compares CatalogueNumber
                    // directly. The items query wraps it in Val and sorts by Val(CatalogueNumber),
                    // so items come out in numeric order, with 9 before 10. The range ints are
                    // formatted with the invariant culture, so a value such as -5 is written as
                    // "-5" whatever the current culture is.
                    using (var repository = new Repository(ConnectionString))
                    {
                        //Build query to Company table and adding results to table
                        dataSet.Tables.Add(repository.ExecuteQueryReturnDT("Company",
                                                                           "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        //Build query for the distinct categories within the catalogue number range
                        dataSet.Tables.Add(repository.ExecuteQueryReturnDT("ItemCategoriesRange",
                                                                           "SELECT DISTINCT Category FROM Items" +
                                                                           " WHERE (CatalogueNumber) >= " +
                                                                           startingCatalogueNumber +
                                                                           " AND (CatalogueNumber) <= " +
                                                                           endingCatalogueNumber));

                        //Build query for items with their bids and customers filtered by catalogue number
                        dataSet.Tables.Add(repository.ExecuteQueryReturnDT("ItemsOfCategoryRange",
                                                                           "SELECT *,Items.Title,Items.[Value1] as [Value] " +
                                                                           "FROM (Items INNER JOIN Bids ON Items.ItemID=Bids.ItemID)" +
                                                                           "INNER JOIN Customers ON Customers.CustomerID=Bids.CustomerID WHERE " +
                                                                           "Val(CatalogueNumber) >= "
                                                                           +
                                                                           startingCatalogueNumber.ToString(
                                                                               CultureInfo.InvariantCulture).Trim() +
                                                                           " AND " +
                                                                           "Val(CatalogueNumber) <= "
                                                                           +
                                                                           endingCatalogueNumber.ToString(
                                                                               CultureInfo.InvariantCulture).Trim() +
                                                                           " ORDER BY Val(CatalogueNumber)"));
                    }
                    // The category table drives the emptiness check. If no item falls in the
                    // range, including a reversed range such as 500 to 400, no category rows come
                    // back. The exception's message then becomes ReasonForFailure and the report
                    // is left unbound.
                    if (dataSet.Tables["ItemCategoriesRange"].Rows.Count < 1)
                    {
                        // This is thrown inside the try, so it never reaches the caller. It only
                        // sets the failure message returned in the Result.
                        throw new Exception("No record(s) found");
                    }

                    // The report definition is expected to contain text objects named EventName
                    // and EventDate. They are cast to TextObject so that their Text can be
                    // replaced with data from the Company table.
                    textObjectEventName = (TextObject)response.Data.ReportDefinition.ReportObjects["EventName"];
                    textObjectEventDate = (TextObject)response.Data.ReportDefinition.ReportObjects["EventDate"];

                    // Only the first Company row is used. With no Company row, both text objects
                    // keep whatever text the report already holds, and the report is still bound.
                    if (dataSet.Tables["Company"].Rows.Count > 0)
                    {
                        // Any further Company rows are ignored here, although the whole Company
                        // table is still bound to the report through the DataSet.
                        DataRow dataRow = dataSet.Tables["Company"].Rows[0];
                        // A DBNull event name becomes an empty string. Any other value is written
                        // with its ToString form.
                        textObjectEventName.Text = dataRow["EventName"] != DBNull.Value
                                                       ? dataRow["EventName"].ToString()
                                                       : string.Empty;
                        // The event date is shown through ToString of whatever the column holds,
                        // so its format follows that value's default string form. A DBNull date
                        // becomes empty.
                        textObjectEventDate.Text = dataRow["EventDate"] != DBNull.Value
                                                       ? dataRow["EventDate"].ToString()
                                                       : string.Empty;
                    }

                    //Finally map the DataSet to the Report Document Data Source
                    response.Data.SetDataSource(dataSet);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the queries, the lookups or the binding lands here. The flag
                // and message are set, but Data still refers to the report instance.
                response.IsSuccessful = false;
                // Only the message is kept. The exception's type and stack trace are lost to the
                // caller.
                response.ReasonForFailure = ex.Message;
            }
            // Once the report has been constructed, the method always returns the response rather
            // than throwing.
            return response;
        }
        #region Non CrystalReports

        /// <summary>
        /// Creates SumPaymentsMethod and PaymentsBalanceMethod only when no Tables-schema row named
        /// SumPaymentsMethod is found, and recreates ListCharges on every call. When
        /// SumPaymentsMethod is found, PaymentsBalanceMethod is neither checked nor created here.
        /// </summary>
        private void CreatePaymentViews()
        {
            // This connection exists only for the schema lookup. It is closed right after, before
            // the Repository opens its own connection, so the two are not open at the same time.
            using (var connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    // Opening the connection is required before GetSchema can read any metadata.
                    connection.Open();
                    // The restriction array is catalog, schema and table name, so the third entry
                    // limits the rows to objects named SumPaymentsMethod. This method reads the
                    // Tables collection, while the other methods read Views, Procedures or
                    // Indexes.
                    var views = connection.GetSchema("Tables", new[] { null, null, "SumPaymentsMethod" });
                    // The connection is closed here, right after the lookup. The catch below also
                    // closes it before rethrowing if Open or GetSchema failed.
                    connection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        // Zero rows means the name was not found. Both definitions are then
                        // created together, SumPaymentsMethod first, because PaymentsBalanceMethod
                        // selects from it.
                        if (views.Rows.Count == 0)
                        {
                            // This version uses a LEFT JOIN, so a customer with no payments still
                            // yields one row, with null SumOfAmount and null Method. Grouping by
                            // Method gives one row per customer per payment method. For example,
                            // payments of 10 and 15 by one method and 20 by another give two rows,
                            // with sums 25 and 20.
                            repository.ExecuteQuery("Create proc SumPaymentsMethod as" +
                                                    "(SELECT Customers.CustomerID, " +
                                                    "Customers.PaddleNumber, Customers.LastName, Customers.FirstName, " +
                                                    "Customers.MiddleName, SUM(Payments.Amount) AS SumOfAmount, Payments.Method" +
                                                    " FROM Customers LEFT JOIN Payments" +
                                                    " ON Customers.CustomerID = Payments.CustomerID " +
                                                    "GROUP BY Customers.CustomerID, Customers.PaddleNumber, " +
                                                    "Customers.LastName, Customers.FirstName, " +
                                                    "Customers.MiddleName, Payments.Method)");
                            // Balance is SumOfPrice minus SumOfAmount, or SumOfPrice alone when
                            // there are no payments. For example, 120 charged and 50 paid gives
                            // 70. The RIGHT JOIN keeps every SumPaymentsMethod row, so a customer
                            // who paid by two methods gets two balance rows. With 50 and 30 paid
                            // against 120 charged, those rows show 70 and 90.
                            repository.ExecuteQuery("Create proc PaymentsBalanceMethod as " +
                                                    "(SELECT IIf(IsNull([SumOfAmount]),[SumOfPrice],([SumOfPrice]-[SumOfAmount])) AS Balance, SumCharges.CustomerID, " +
                                                    "SumCharges.PaddleNumber, " +
                                                    "SumCharges.LastName, SumCharges.FirstName, SumCharges.MiddleName, " +
                                                    "SumCharges.IfExpress, SumCharges.SumOfPrice, SumPaymentsMethod.SumOfAmount, " +
                                                    "SumPaymentsMethod.Method FROM SumCharges " +
                                                    "RIGHT JOIN SumPaymentsMethod " +
                                                    "ON SumCharges.CustomerID = SumPaymentsMethod.CustomerID)");
                        }
                        // A missing ListCharges is no error here: the create below makes it.
                        try { repository.ExecuteQuery("drop proc ListCharges"); } catch (OleDbException) { }
                        // Each bid becomes one charge row: its price, plus price times the company
                        // Surcharge when the item's IfSurcharge is true and Surcharge is not null.
                        // For example, 100 with a surcharge of 0.05 gives 105. Company is
                        // cross-joined, so each bid row repeats once per Company row. UNION ALL
                        // then adds the non-catalogue amounts, matched to customers by paddle
                        // number, and keeps duplicates. The result is ordered by paddle number.
                        repository.ExecuteQuery("create proc ListCharges as SELECT Customers.CustomerID, " +
                                                "Customers.PaddleNumber, LastName, FirstName, MiddleName, " +
                                                "IfExpress,Bids.Price + iif(IfSurcharge = true AND Surcharge Is Not Null, Bids.Price * Surcharge , 0) AS Price " +
                                                "FROM  Company, Items INNER JOIN " +
                                                "(Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID) " +
                                                "ON Items.ItemID = Bids.ItemID " +
                                                "UNION ALL SELECT Customers.CustomerID, Customers.PaddleNumber, LastName, FirstName," +
                                                " MiddleName, IfExpress,NonCatalog.Amount AS Price" +
                                                " FROM (Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber)" +
                                                " ORDER BY PaddleNumber;");
                    }
                }
                catch (Exception)
                {
                    // Reached when the schema read or any create fails. The connection is closed,
                    // and the bare throw passes the original exception and stack trace up to the
                    // caller.
                    connection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Defines CompanyName_SelectAll as the distinct company names from Customers with their
        /// address fields, plus companies found only in CompanyAttendees with blank address fields.
        /// Every row has ID 0. UNION removes identical rows. A company listed in both tables comes
        /// only from Customers, because the second part excludes names that already appear there.
        /// </summary>
        public void CreateCompanyNameProcedure()
        {
            using (var connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                    // Plain select queries are looked up under the Views collection in this file,
                    // and the parameter queries further down under Procedures. The third
                    // restriction is the object name.
                    var views = connection.GetSchema("Views", new[] { null, null, "CompanyName_SelectAll" });
                    connection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        try
                        {
                            // A null or empty schema result skips the drop, and the create below
                            // is tried as if the query were absent.
                            if (views != null)
                            {
                                if (views.Rows.Count > 0)
                                {
                                    repository.ExecuteQuery("drop proc CompanyName_SelectAll");
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            // Every exception from the drop ends up here and is not rethrown,
                            // whatever its message. The create below therefore always runs next.
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }

                        try
                        {
                            // Names come from Customers only when Company is not null and has a
                            // length above zero. Attendee names are left out when they match any
                            // non-empty Customers company.
                            repository.ExecuteQuery("Create proc CompanyName_SelectAll as " +
                                                    "SELECT DISTINCT 0 AS ID,Company AS Name,Address1,Address2, City, " +
                                                    "State, Zip, Phone FROM Customers WHERE Company Is Not " +
                                                    "Null AND Len(Company) > 0 UNION SELECT DISTINCT 0 AS ID, " +
                                                    "Company AS Name, '' as Address1, '' as Address2, '' as City, " +
                                                    "'' as State, '' as Zip, '' as Phone FROM CompanyAttendees WHERE " +
                                                    "CompanyAttendees.Company not" +
                                                    " in (SELECT Company FROM Customers where Customers.Company Is Not Null" +
                                                    " and Customers.Company <> '') and" +
                                                    " CompanyAttendees.Company Is Not Null AND Len(CompanyAttendees.Company) > 0;");
                        }
                        catch (Exception ex)
                        {
                            // "already exists" means the query is still there, for example when
                            // the lookup did not find it but the database did. It is then dropped
                            // and created once more. A create failure with any other message is
                            // swallowed, and the method returns normally without the query.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // This drop and create run outside any inner catch. If either
                                // fails, the outer catch closes the connection and rethrows.
                                repository.ExecuteQuery("drop proc CompanyName_SelectAll");
                                repository.ExecuteQuery("Create proc CompanyName_SelectAll as " +
                                                        "SELECT DISTINCT 0 AS ID,Company AS Name,Address1,Address2, " +
                                                        "City, State, Zip, Phone FROM Customers WHERE Company Is Not " +
                                                        "Null AND Len(Company) > 0 UNION SELECT DISTINCT 0 AS ID, Company" +
                                                        " AS Name, '' as Address1, '' as Address2, '' as City, '' as State," +
                                                        " '' as Zip, '' as Phone FROM CompanyAttendees WHERE CompanyAttendees." +
                                                        "Company" +
                                                        " not in (SELECT Company FROM Customers where Customers.Company Is Not " +
                                                        "Null and Customers.Company <> '') and CompanyAttendees.Company" +
                                                        " Is Not Null AND Len(CompanyAttendees.Company) > 0;");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Gets schema-read failures and failures from the retry path. The connection
                    // is closed before the original exception continues to the caller.
                    connection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Defines CatalogueIsExists, a query with one parameter that returns the CatalogueNumber
        /// of every item equal to the given value. An empty result means no item has that number.
        /// The drop, create and retry steps are the same as for the other queries.
        /// </summary>
        public void CatalogueNumberIsExistsProcedure()
        {
            using (var connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                    // Queries that take parameters are looked up in the Procedures collection. The
                    // third restriction is the procedure name.
                    var views = connection.GetSchema("Procedures", new[] { null, null, "CatalogueIsExists" });
                    connection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (views != null)
                            {
                                if (views.Rows.Count > 0)
                                {
                                    // Errors from this drop are caught below and not rethrown, so
                                    // the create still runs.
                                    repository.ExecuteQuery("drop proc CatalogueIsExists");
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            // Whatever this drop throws stops here. The message test does not
                            // change what happens next.
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }

                        try
                        {
                            // The PARAMETERS clause declares @CatalogueNumber as Long, a 32-bit
                            // integer in this SQL dialect. The SELECT statement follows after the
                            // semicolon.
                            repository.ExecuteQuery("Create proc CatalogueIsExists as PARAMETERS [@CatalogueNumber] Long; SELECT CatalogueNumber FROM Items WHERE [CatalogueNumber] = [@CatalogueNumber];");
                        }
                        catch (Exception ex)
                        {
                            // Only an "already exists" failure leads to drop and recreate. Other
                            // create errors are swallowed.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc CatalogueIsExists");
                                repository.ExecuteQuery("Create proc CatalogueIsExists as PARAMETERS [@CatalogueNumber] Long; SELECT CatalogueNumber FROM Items WHERE [CatalogueNumber] = [@CatalogueNumber];");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }

        public void UpdateCatalogueNumberIsExistsProcedure()
        {
            using (var connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                    var views = connection.GetSchema("Procedures", new[] { null, null, "UpdateCatelogueNumber_ISExists" });
                    connection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (views != null)
                            {
                                if (views.Rows.Count > 0)
                                {
                                    repository.ExecuteQuery("drop proc UpdateCatelogueNumber_ISExists");
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // Both parameters are Long. The result columns are ItemID, renamed to
                            // ID, and CatalogueNumber.
                            repository.ExecuteQuery("Create proc UpdateCatelogueNumber_ISExists as PARAMETERS [@CatalogueNumber] Long, [@ItemID] Long; SELECT ItemID AS ID, CatalogueNumber FROM Items WHERE [CatalogueNumber] = [@CatalogueNumber] AND [ItemID]<>[@ItemID];");
                        }
                        catch (Exception ex)
                        {
                            // Same handling as the other creates: recreate only on "already
                            // exists", otherwise return without rethrowing.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc UpdateCatelogueNumber_ISExists");
                                repository.ExecuteQuery("Create proc UpdateCatelogueNumber_ISExists as PARAMETERS [@CatalogueNumber] Long, [@ItemID] Long; SELECT ItemID AS ID, CatalogueNumber FROM Items WHERE [CatalogueNumber] = [@CatalogueNumber] AND [ItemID]<>[@ItemID];");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }

        public void UpdatePaddleNumberIsExistsProcedure()
        {
            using (var connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                    var views = connection.GetSchema("Procedures", new[] { null, null, "UpdateBidderNumber_IsExists" });
                    connection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (views != null)
                            {
                                if (views.Rows.Count > 0)
                                {
                                    repository.ExecuteQuery("drop proc UpdateBidderNumber_IsExists");
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }

                        try
                        {
                            // The result columns are CustomerID, renamed to Id, and PaddleNumber.
                            // Both parameters are declared Long before the SELECT.
                            repository.ExecuteQuery("Create proc UpdateBidderNumber_IsExists as PARAMETERS" +
                                                    " [@PaddleNumber] Long, [@CustomerID] Long;SELECT " +
                                                    "CustomerID AS Id, PaddleNumber FROM CUSTOMERS WHERE " +
                                                    "[PaddleNumber] = [@PaddleNumber] AND" +
                                                    " [CustomerID]<>[@CustomerID];");
                        }
                        catch (Exception ex)
                        {
                            // On "already exists" the query is dropped and created again.
                            // Exceptions from that second pair go to the outer catch and are
                            // rethrown.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc UpdateBidderNumber_IsExists");
                                repository.ExecuteQuery("Create proc UpdateBidderNumber_IsExists as PARAMETERS" +
                                                        " [@PaddleNumber] Long, [@CustomerID] Long;SELECT " +
                                                        "CustomerID AS Id, PaddleNumber FROM CUSTOMERS WHERE " +
                                                        "[PaddleNumber] = [@PaddleNumber] AND" +
                                                        " [CustomerID]<>[@CustomerID];");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Defines Noncatalog_SelectAll, which lists every non-catalogue entry with the first and
        /// last name of the customer holding the same paddle number. The INNER JOIN leaves out
        /// entries whose paddle number matches no customer. An entry is repeated if more than one
        /// customer has that paddle number.
        /// </summary>
        public void OtherBidSelectAllProcedure()
        {
            using (var connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                    // Looked up in the Views collection because this query takes no parameters.
                    var views = connection.GetSchema("Views", new[] { null, null, "Noncatalog_SelectAll" });
                    connection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (views != null)
                            {
                                if (views.Rows.Count > 0)
                                {
                                    repository.ExecuteQuery("drop proc Noncatalog_SelectAll");
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }

                        try
                        {
                            // The columns are renamed to Id, PaddleNumber, Amount, ItemName,
                            // InvoiceValue, FirstName and LastName. Code that reads the query
                            // depends on these names.
                            repository.ExecuteQuery("Create proc Noncatalog_SelectAll as SELECT" +
                                                    " [NonCatalog.NonCatalogID] AS Id, [NonCatalog.PaddleNumber] " +
                                                    "AS PaddleNumber,[NonCatalog.Amount] AS Amount, " +
                                                    "[NonCatalog.ItemName] AS ItemName, " +
                                                    "[NonCatalog.InvoiceValue] AS InvoiceValue, " +
                                                    "[Customers.FirstName] AS FirstName, [Customers.LastName] " +
                                                    "AS LastName FROM NonCatalog INNER JOIN Customers " +
                                                    "ON Customers.PaddleNumber = NonCatalog.PaddleNumber;");
                        }
                        catch (Exception ex)
                        {
                            // Recreate on "already exists". Any other create error is swallowed,
                            // and the method returns normally.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc Noncatalog_SelectAll");
                                repository.ExecuteQuery("Create proc Noncatalog_SelectAll as SELECT" +
                                                        " [NonCatalog.NonCatalogID] AS Id, " +
                                                        "[NonCatalog.PaddleNumber] AS PaddleNumber,[NonCatalog.Amount]" +
                                                        " AS Amount, [NonCatalog.ItemName] AS ItemName," +
                                                        " [NonCatalog.InvoiceValue] AS InvoiceValue, " +
                                                        "[Customers.FirstName] AS FirstName, [Customers.LastName] " +
                                                        "AS LastName FROM NonCatalog INNER JOIN Customers " +
                                                        "ON Customers.PaddleNumber = NonCatalog.PaddleNumber;");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Defines ItemName_SelectAll over Receipts: rows with a non-null, non-empty ItemName,
        /// newest Id first. Id is one of the selected columns, so DISTINCT removes only fully
        /// identical rows. Two receipts with the same item name but different Ids both remain.
        /// </summary>
        public void CreateItemNameProcedure()
        {
            using (var connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                    // A missing schema result or zero rows skips the drop. A failing drop is
                    // swallowed below.
                    var views = connection.GetSchema("Views", new[] { null, null, "ItemName_SelectAll" });
                    connection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (views != null)
                            {
                                if (views.Rows.Count > 0)
                                {
                                    repository.ExecuteQuery("drop proc ItemName_SelectAll");
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }

                        try
                        {
                            // LEN([ItemName])>0 drops empty strings, and IS NOT NULL drops nulls,
                            // so every returned row has some text in ItemName.
                            repository.ExecuteQuery("Create proc ItemName_SelectAll as SELECT DISTINCT" +
                                                    " Id, [ItemName], [InvoiceValue], [Amount] FROM Receipts " +
                                                    "WHERE [ItemName] IS NOT NULL AND LEN([ItemName])>0" +
                                                    " ORDER BY Id DESC;");
                        }
                        catch (Exception ex)
                        {
                            // Same retry as elsewhere: drop and recreate on "already exists",
                            // otherwise continue silently.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc ItemName_SelectAll");
                                repository.ExecuteQuery("Create proc ItemName_SelectAll as SELECT DISTINCT" +
                                                        " Id, [ItemName], [InvoiceValue], [Amount] FROM Receipts " +
                                                        "WHERE [ItemName] IS NOT NULL AND LEN([ItemName])>0" +
                                                        " ORDER BY Id DESC;");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Defines NonCatalog_TopSelect, which returns the single joined row with the highest
        /// NonCatalogID. That is the most recent non-catalogue entry that has a matching customer
        /// by paddle number. Entries without a customer are skipped by the INNER JOIN.
        /// </summary>
        public void CreateItemNameTopSelectProcedure()
        {
            using (var connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                    var views = connection.GetSchema("Views", new[] { null, null, "NonCatalog_TopSelect" });
                    connection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (views != null)
                            {
                                if (views.Rows.Count > 0)
                                {
                                    repository.ExecuteQuery("drop proc NonCatalog_TopSelect");
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }

                        try
                        {
                            // The columns and renames match Noncatalog_SelectAll, so the same
                            // reading code can handle one row from here or many rows from there.
                            repository.ExecuteQuery("Create proc NonCatalog_TopSelect as " +
                                                    "SELECT TOP 1 [NonCatalog.NonCatalogID] AS Id, [NonCatalog.PaddleNumber]" +
                                                    " AS PaddleNumber, [NonCatalog.Amount] AS Amount, " +
                                                    "[NonCatalog.ItemName] AS ItemName, [NonCatalog.InvoiceValue] AS InvoiceValue, " +
                                                    "[Customers.FirstName] AS FirstName, [Customers.LastName] AS LastName " +
                                                    "FROM NonCatalog INNER JOIN Customers ON " +
                                                    "NonCatalog.PaddleNumber = Customers.PaddleNumber ORDER BY NonCatalogID " +
                                                    "DESC;");
                        }
                        catch (Exception ex)
                        {
                            // On "already exists" the same definition is dropped and created
                            // again. Other errors end here without being rethrown.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc NonCatalog_TopSelect");
                                repository.ExecuteQuery("Create proc NonCatalog_TopSelect as " +
                                                    "SELECT TOP 1 [NonCatalog.NonCatalogID] AS Id, [NonCatalog.PaddleNumber]" +
                                                    " AS PaddleNumber, [NonCatalog.Amount] AS Amount, " +
                                                    "[NonCatalog.ItemName] AS ItemName, [NonCatalog.InvoiceValue] AS InvoiceValue, " +
                                                    "[Customers.FirstName] AS FirstName, [Customers.LastName] AS LastName " +
                                                    "FROM NonCatalog INNER JOIN Customers ON " +
                                                    "NonCatalog.PaddleNumber = Customers.PaddleNumber ORDER BY NonCatalogID " +
                                                    "DESC;");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Defines SumPayments: the payment total per customer and method, ordered by paddle
        /// number. The LEFT JOIN keeps customers with no payments as one row with null SumOfAmount
        /// and null Method.
        /// </summary>
        public void CreateSumPaymentProcedure()
        {
            using (var connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                    // The lookup uses the Views collection with SumPayments as the name
                    // restriction.
                    var views = connection.GetSchema("Views", new[] { null, null, "SumPayments" });
                    connection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (views != null)
                            {
                                if (views.Rows.Count > 0)
                                {
                                    repository.ExecuteQuery("drop proc SumPayments");
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // Payments.Method is both grouped and selected, so a customer who paid
                            // by two methods gets two rows, each with that method's sum.
                            repository.ExecuteQuery("Create proc SumPayments as " +
                                                    "SELECT Customers.CustomerID, Customers.PaddleNumber, " +
                                                    "Customers.LastName, Customers.FirstName, Customers.MiddleName, " +
                                                    "Sum(Payments.Amount) AS SumOfAmount,Payments.Method AS Method" +
                                                    " FROM Customers LEFT JOIN Payments ON Customers.CustomerID = Payments.CustomerID" +
                                                    " GROUP BY Customers.CustomerID, Customers.PaddleNumber, " +
                                                    "Customers.LastName, Customers.FirstName, Customers.MiddleName" +
                                                    ",Payments.Method ORDER BY Customers.PaddleNumber;");
                        }
                        catch (Exception ex)
                        {
                            // Recreated on "already exists". Any other create error leaves the
                            // method returning normally.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc SumPayments");
                                repository.ExecuteQuery("Create proc SumPayments as " +
                                                    "SELECT Customers.CustomerID, Customers.PaddleNumber, " +
                                                    "Customers.LastName, Customers.FirstName, Customers.MiddleName, " +
                                                    "Sum(Payments.Amount) AS SumOfAmount,Payments.Method AS Method" +
                                                    " FROM Customers LEFT JOIN Payments ON Customers.CustomerID = Payments.CustomerID" +
                                                    " GROUP BY Customers.CustomerID, Customers.PaddleNumber, " +
                                                    "Customers.LastName, Customers.FirstName, Customers.MiddleName" +
                                                    ",Payments.Method ORDER BY Customers.PaddleNumber;");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Defines SumPaymentsMethod with an INNER JOIN, so only customers with at least one
        /// payment appear. This differs from the LEFT JOIN version that CreatePaymentViews creates
        /// under the same name. Whichever method ran last decides which customers
        /// PaymentsBalanceMethod can see.
        /// </summary>
        public void CreateSumPaymentMethodProcedure()
        {
            using (var connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                    // This method looks for SumPaymentsMethod under Views, while
                    // CreatePaymentViews looks for the same name under Tables.
                    var views = connection.GetSchema("Views", new[] { null, null, "SumPaymentsMethod" });
                    connection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (views != null)
                            {
                                if (views.Rows.Count > 0)
                                {
                                    repository.ExecuteQuery("drop proc SumPaymentsMethod");
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // The grouping matches SumPayments, one row per customer and method,
                            // but with no ORDER BY.
                            repository.ExecuteQuery("Create proc SumPaymentsMethod as " +
                                                    "SELECT Customers.CustomerID, Customers.PaddleNumber," +
                                                    " Customers.LastName, Customers.FirstName," +
                                                    " Customers.MiddleName, " +
                                                    "Sum(Payments.Amount) AS SumOfAmount,Payments.Method" +
                                                    " FROM Customers INNER JOIN Payments" +
                                                    " ON Customers.CustomerID = Payments.CustomerID " +
                                                    "GROUP BY Customers.CustomerID, Customers.PaddleNumber," +
                                                    " Customers.LastName, Customers.FirstName, " +
                                                    "Customers.MiddleName, Payments.Method;");
                        }
                        catch (Exception ex)
                        {
                            // On "already exists" the definition is dropped and recreated. Other
                            // failures are swallowed.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc SumPaymentsMethod");
                                repository.ExecuteQuery("Create proc SumPaymentsMethod as " +
                                                    "SELECT Customers.CustomerID, Customers.PaddleNumber," +
                                                    " Customers.LastName, Customers.FirstName," +
                                                    " Customers.MiddleName, " +
                                                    "Sum(Payments.Amount) AS SumOfAmount,Payments.Method" +
                                                    " FROM Customers INNER JOIN Payments" +
                                                    " ON Customers.CustomerID = Payments.CustomerID " +
                                                    "GROUP BY Customers.CustomerID, Customers.PaddleNumber," +
                                                    " Customers.LastName, Customers.FirstName, " +
                                                    "Customers.MiddleName, Payments.Method;");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Defines PaymentsBalanceMethod with a LEFT JOIN from SumCharges, so every SumCharges row
        /// is kept. The RIGHT JOIN version in CreatePaymentViews keeps every SumPaymentsMethod row
        /// instead. With no matching payments, Balance is SumOfPrice. For example, 80 charged and
        /// nothing paid gives 80.
        /// </summary>
        public void CreatePaymentBalanceMethodProcedure()
        {
            using (var connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                    // Looked up under Views. An existing definition, including one made by
                    // CreatePaymentViews, is dropped and replaced with this one.
                    var views = connection.GetSchema("Views", new[] { null, null, "PaymentsBalanceMethod" });
                    connection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (views != null)
                            {
                                if (views.Rows.Count > 0)
                                {
                                    repository.ExecuteQuery("drop proc PaymentsBalanceMethod");
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // Balance is SumOfPrice minus SumOfAmount per joined row. For example,
                            // 150 charged and 40 paid gives 110. A customer with two payment
                            // methods gets one balance row per method.
                            repository.ExecuteQuery("Create proc PaymentsBalanceMethod as " +
                                                    "SELECT IIf(IsNull([SumOfAmount]),[SumOfPrice],([SumOfPrice]-[SumOfAmount])) AS Balance," +
                                                    " SumCharges.CustomerID, SumCharges.PaddleNumber, SumCharges.LastName," +
                                                    "SumCharges.FirstName, SumCharges.MiddleName, SumCharges.IfExpress, " +
                                                    "SumCharges.SumOfPrice, SumPaymentsMethod.SumOfAmount, " +
                                                    "SumPaymentsMethod.Method FROM SumCharges LEFT JOIN" +
                                                    " SumPaymentsMethod ON SumCharges.CustomerID = SumPaymentsMethod.CustomerID;");
                        }
                        catch (Exception ex)
                        {
                            // Recreate on "already exists". Any other create error leaves the
                            // method returning without the query.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc PaymentsBalanceMethod");
                                repository.ExecuteQuery("Create proc PaymentsBalanceMethod as " +
                                                    "SELECT IIf(IsNull([SumOfAmount]),[SumOfPrice],([SumOfPrice]-[SumOfAmount])) AS Balance," +
                                                    " SumCharges.CustomerID, SumCharges.PaddleNumber, SumCharges.LastName," +
                                                    "SumCharges.FirstName, SumCharges.MiddleName, SumCharges.IfExpress, " +
                                                    "SumCharges.SumOfPrice, SumPaymentsMethod.SumOfAmount, " +
                                                    "SumPaymentsMethod.Method FROM SumCharges LEFT JOIN" +
                                                    " SumPaymentsMethod ON SumCharges.CustomerID = SumPaymentsMethod.CustomerID;");
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    var error = exception.Message;
                    connection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Tries to create a unique index named CatalogueNumber on Items.CatalogueNumber each time
        /// it is called. Any failure of that create is swallowed, so a repeated call, or two items
        /// sharing a catalogue number, returns normally without a new index.
        /// </summary>
        public void CreateIndexProcedure()
        {
            using (var connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                    // For the Indexes collection, the third restriction is the index name, here
                    // CatalogueNumber.
                    var views = connection.GetSchema("Indexes", new[] { null, null, "CatalogueNumber" });
                    connection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        try
                        {
                            try
                            {
                                if (views != null)
                                {
                                    if (views.Rows.Count > 0)
                                    {
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                                {
                                }
                            }
                            // A unique index makes the database reject a second item with the same
                            // CatalogueNumber once the index exists. Creating it fails if
                            // duplicates are already present.
                            repository.ExecuteQuery("CREATE UNIQUE INDEX CatalogueNumber ON Items (CatalogueNumber)");
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Changes Customers.TableNumber to a text column of up to 30 characters. The statement
        /// runs on every call, and any exception reaches the caller unchanged.
        /// </summary>
        public void UpdateTableNumberDatatype()
        {
            try
            {
                using (var repository = new Repository(ConnectionString))
                {
                    repository.ExecuteQuery("ALTER TABLE Customers ALTER COLUMN TableNumber TEXT(30)");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Defines Bid_TotalPrice as the sum of Price over bids whose ItemID still exists in Items
        /// and whose CustomerID still exists in Customers. Bids pointing at removed items or
        /// customers are left out. With no qualifying bids, SUM yields null rather than zero.
        /// </summary>
        public void UpdateBidTotalPriceQuery()
        {
            using (var connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                    // Looked up under Views. When found, the query is dropped before the create.
                    var views = connection.GetSchema("Views", new[] { null, null, "Bid_TotalPrice" });
                    connection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (views != null)
                            {
                                if (views.Rows.Count > 0)
                                {
                                    repository.ExecuteQuery("drop proc Bid_TotalPrice");
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }

                        try
                        {
                            // Both IN filters have to hold for a bid to count toward the total.
                            repository.ExecuteQuery("Create proc Bid_TotalPrice as SELECT SUM(Price) AS TotalPrice FROM Bids WHERE ItemID IN (SELECT ItemID FROM Items) AND CustomerID in ( SELECT CustomerID FROM Customers );");
                        }
                        catch (Exception ex)
                        {
                            // On "already exists" the query is dropped and recreated. Other create
                            // errors end here.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc Bid_TotalPrice");
                                repository.ExecuteQuery("Create proc Bid_TotalPrice as SELECT SUM(Price) AS TotalPrice FROM Bids WHERE ItemID IN (SELECT ItemID FROM Items) AND CustomerID in ( SELECT CustomerID FROM Customers );");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Defines Bid_SelectCount, the number of bids with a non-null BidID whose item and
        /// customer both still exist. It uses the same filters as Bid_TotalPrice, so the count and
        /// the total cover the same bids. With no qualifying bids, COUNT gives 0.
        /// </summary>
        public void UpdateBidTotalCountQuery()
        {
            using (var connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    connection.Open();
                    // Looked up under Views by the name Bid_SelectCount, the same name that is
                    // dropped and created below.
                    var views = connection.GetSchema("Views", new[] { null, null, "Bid_SelectCount" });
                    connection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (views != null)
                            {
                                if (views.Rows.Count > 0)
                                {
                                    repository.ExecuteQuery("drop proc Bid_SelectCount");
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            if (exception.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }

                        try
                        {
                            // The result column is named ToTalRecord, with that casing. Code that
                            // reads it by name depends on the exact spelling.
                            repository.ExecuteQuery("Create proc Bid_SelectCount as SELECT COUNT([BidID])" +
                                                    " AS ToTalRecord FROM Bids WHERE ItemID IN " +
                                                    "(SELECT ItemID FROM Items) AND " +
                                                    "CustomerID in ( SELECT CustomerID FROM Customers ) ;");
                        }
                        catch (Exception ex)
                        {
                            // Only "already exists" triggers drop and recreate. Other create
                            // errors are swallowed.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc Bid_SelectCount");
                                repository.ExecuteQuery("Create proc Bid_SelectCount as SELECT COUNT([BidID])" +
                                                    " AS ToTalRecord FROM Bids WHERE ItemID IN " +
                                                    "(SELECT ItemID FROM Items) AND " +
                                                    "CustomerID in ( SELECT CustomerID FROM Customers ) ;");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Schema-read failures and failures in the retry reach here. The connection is
                    // closed and the original exception is rethrown.
                    connection.Close();
                    throw;
                }
            }
        }
        #endregion
    }
}
