/*
 * Reads and writes the bidders of the Customers table through OLE DB, and moves them to and from
 * CSV and Excel files. One list, Columns, drives the insert and update texts, the positional
 * parameters that CustomerParameters builds, and the layout of the export sheet. Public writes
 * either open their own repository and transaction or, in the overloads taking a Repository, join
 * the caller's. That is how ImportAll and ExportAll handle many rows as one unit. In Offline mode
 * each add, update and delete also saves an offline change entry on that repository. The shared
 * readers turn an OleDbException into a failed Result.
 */
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.Abstracts;
using LantaLor.DataAccessLayer.Contracts;
using System;
using System.Data.OleDb;
using LantaLor.DataAccessLayer.OleDb;
using System.Data;
using System.Collections.ObjectModel;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;

namespace LantaLor.DataAccessLayer
{
    /// <summary>
    /// Holds all CRUD operation for the attendees (bidders, table Customers). The lists use the
    /// saved queries that the report layer's upgrade methods create (Customers_SelectAllSearch,
    /// UpdateBidderNumber_IsExists and the lookup lists); the rest is parameterised SQL.
    /// </summary>
    public class CustomerDataAccess : DataAccess<Customer, int>, ICustomerDataAccess
    {
        /// <summary>
        /// The columns a bidder is written with, in parameter order; the export file has ID first
        /// and then these, and the import reads the same names back.
        /// </summary>
        private static readonly string[] Columns = new string[]
        {
            "FirstName", "LastName", "MiddleName", "Title", "PartnerFirstName", "PartnerLastName", "PartnerMiddleName",
            "PartnerTitle", "PaddleNumber", "TableNumber", "Classification", "Sponsor", "IfExpress", "Address1", "Address2",
            "City", "Phone", "State", "Zip", "Payment", "Attendee1", "Attendee2", "Attendee3", "Attendee4", "Email", "Company"
        };

        private static readonly string InsertQuery = string.Format("INSERT INTO Customers ([{0}]) VALUES ({1})",
            string.Join("],[", Columns), string.Join(",", Columns.Select(column => "@" + column)));

        private static readonly string UpdateQuery = string.Format("UPDATE Customers SET {0} WHERE CustomerID = @CustomerID",
            string.Join(",", Columns.Select(column => "[" + column + "] = @" + column)));

        /// <summary>
        /// Initialized the new instance of <see cref="DataAccess<Customer,int>"/> with Appsettings.
        /// </summary>
        /// <param name="appSettings">Holds the <see cref="BusinessObjects.AppSettings"/>.</param>
        public CustomerDataAccess(AppSettings appSettings) : base(appSettings)
        { }

        /// <summary>
        /// The values of the bidder in the order of Columns (and the id last for an update). A
        /// paddle number of 0 is stored as NULL, as the attendee queries read a bidder without one.
        /// </summary>
        private static OleDbParameter[] CustomerParameters(string query, Customer data, bool withId)
        {
            // The cache is keyed by the query text, so InsertQuery and UpdateQuery each keep their
            // own array. withId must match the query, because the length of the array is fixed on
            // the first call for that text.
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters(query);
            if (sqlParameters == null)
            {
                // PaddleNumber gets an integer type, IfExpress a boolean type, and every other
                // column a 255-character text. These are the same types that CreateTable gives the
                // export sheet.
                var parameters = Columns.Select(column =>
                    column == "PaddleNumber" ? Repository.CreateParameter("@PaddleNumber", OleDbType.Integer, 4)
                    : column == "IfExpress" ? Repository.CreateParameter("@IfExpress", OleDbType.Boolean, 2)
                    : Repository.CreateParameter("@" + column, OleDbType.VarChar, 255)).ToList();
                if (withId)
                {
                    // Added after the 26 column parameters, so its index is 26, matching the last
                    // placeholder of UpdateQuery.
                    parameters.Add(Repository.CreateParameter("@CustomerID", OleDbType.Integer, 4));
                }
                sqlParameters = Repository.CacheParameters(query, parameters.ToArray());
            }

            // Must list the properties in exactly the order of Columns. OLE DB binds parameters by
            // position, not by name, so a swapped entry would write a value into the wrong column.
            object[] values = new object[]
            {
                data.FirstName, data.LastName, data.MiddleName, data.Title, data.PartnerFirstName, data.PartnerLastName,
                data.PartnerMiddleName, data.PartnerTitle, data.PaddleNumber == 0 ? null : (object)data.PaddleNumber,
                data.TableNumber, data.Classification, data.Sponsor, data.IfExpress, data.Address1, data.Address2, data.City,
                data.Phone, data.State, data.Zip, data.Payment, data.Attendee1, data.Attendee2, data.Attendee3, data.Attendee4,
                data.Email, data.Company
            };
            for (int i = 0; i < values.Length; i++)
            {
                // Null properties become DBNull, so the column is stored empty. For example, a
                // paddle number of 0 turns into null above and then into DBNull here, while 15 is
                // stored as 15.
                sqlParameters[i].Value = values[i] ?? DBNull.Value;
            }
            if (withId)
            {
                // values.Length is 26, which is the slot added for @CustomerID.
                sqlParameters[values.Length].Value = data.Id;
            }

            return sqlParameters;
        }

        /// <summary>
        /// Insert a new <see cref="Customer"/> in to database
        /// </summary>
        /// <param name="data">Holds the <see cref="Customer"/></param> 
        /// <returns>Returns the <see cref="Result<int>"/></returns>
        public override Result<int> Insert(Customer data)
        {
            // Starts as a success with Data 0. It is replaced whole by the inner overload's
            // result, so these values survive only if BeginTransaction throws.
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The insert and, in Offline mode, the offline change entry run after this
                    // begins and before the commit below.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    result = Insert(repository, data);
                    // The inner overload reports its own OleDbException as a failed result instead
                    // of throwing. The rollback for that case therefore has to happen here, not in
                    // the catch below.
                    if (!result.IsSuccessful)
                    {
                        repository.RollbackTransaction();
                        return result;
                    }

                    repository.CommitTransaction();
                }
                catch (OleDbException oledbException)
                {
                    // Reached only for errors outside the inner overload, such as starting or
                    // committing the transaction.
                    repository.RollbackTransaction();

                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbException.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Insert a <see cref="Customer"/> in to database, inside the caller's Unit Of Work
        /// </summary>
        public virtual Result<int> Insert(Repository repository, Customer data)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            OleDbParameter[] sqlParameters = CustomerParameters(InsertQuery, data, false);

            try
            {
                // ExecuteQuery returns the affected row count. When it is 0, no id is read, Data
                // stays 0, and data.Id keeps the value it came with.
                if (repository.ExecuteQuery(InsertQuery, sqlParameters) > 0)
                {
                    // The new id is read on the same connection that made the row.
                    result.Data = SelectIdentity(repository).Data;
                    // The id is written back into the caller's object, so the offline entry below
                    // and any later use of the same Customer see the new key.
                    data.Id = result.Data;
                }

                #region Offline Changes
                // The comparison is exact and case-sensitive, so only the setting value Offline
                // turns on change logging.
                if (AppSettings.Mode.Equals("Offline"))
                {
                    using (OfflineChangeDataAccess offlinechangedataaccess = new OfflineChangeDataAccess(AppSettings))
                    {
                        // Saved through the caller's repository instead of a new connection, with
                        // the id just read.
                        offlinechangedataaccess.Save(repository, new OfflineChange() { TableName = "Customers", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Add });
                    }
                }
                #endregion
            }
            catch (OleDbException oledbException)
            {
                // No rollback here, because the transaction belongs to the caller.
                result.IsSuccessful = false;
                // Data stays 0 and the Customer keeps its old Id when the insert itself failed.
                // When only the log entry failed, the new id has already been set on the Customer.
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Updates the <see cref="Customer"/> in database
        /// </summary>  
        public override Result<int> Update(Customer data)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    // Same pattern as Insert: a failure reported by the inner overload is rolled
                    // back here and returned with its reason.
                    result = Update(repository, data);
                    if (!result.IsSuccessful)
                    {
                        repository.RollbackTransaction();
                        return result;
                    }

                    repository.CommitTransaction();
                }
                catch (OleDbException oledbException)
                {
                    repository.RollbackTransaction();

                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbException.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Updates the <see cref="Customer"/> in database, inside the caller's Unit Of Work
        /// </summary>
        public virtual Result<int> Update(Repository repository, Customer data)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            // withId true appends @CustomerID as the 27th parameter, bound to the WHERE clause of
            // UpdateQuery.
            OleDbParameter[] sqlParameters = CustomerParameters(UpdateQuery, data, true);

            try
            {
                // The affected-row count is returned as is. 0 means no bidder had this id.
                result.Data = repository.ExecuteQuery(UpdateQuery, sqlParameters);

                #region Offline Changes
                if (AppSettings.Mode.Equals("Offline"))
                {
                    using (OfflineChangeDataAccess offlinechangedataaccess = new OfflineChangeDataAccess(AppSettings))
                    {
                        // Logged with data.Id even when the update touched no row.
                        offlinechangedataaccess.Save(repository, new OfflineChange() { TableName = "Customers", ChangedId = data.Id, ChangeFlag = (int)ChangeFlag.Update });
                    }
                }
                #endregion
            }
            catch (OleDbException oledbException)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Selects the <see cref="Customer"/> for the specified id from database
        /// </summary>
        public override Result<Customer> Select(int key)
        {
            // The key is also returned under the alias ID, next to every column of the row.
            const string query = "SELECT [CustomerID] AS ID,* FROM Customers WHERE CustomerID = @CustomerID";
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters(query) ??
                Repository.CacheParameters(query, Repository.CreateParameter("@CustomerID", OleDbType.Integer, 4));
            sqlParameters[0].Value = key;

            // No match gives a failed result holding an empty Customer, not null.
            return SelectOne(query, sqlParameters);
        }

        /// <summary>
        /// Selects the <see cref="Customer"/> with the paddle number
        /// </summary>
        public virtual Result<Customer> SelectBidder(int paddleNumber)
        {
            // If several bidders share the paddle number, SelectOne maps only the first row
            // returned.
            const string query = "SELECT [CustomerID] AS ID,* FROM Customers WHERE PaddleNumber = @PaddleNumber";
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters(query) ??
                Repository.CacheParameters(query, Repository.CreateParameter("@PaddleNumber", OleDbType.Integer, 4));
            sqlParameters[0].Value = paddleNumber;

            return SelectOne(query, sqlParameters);
        }

        /// <summary>
        /// Reads the first row of the query; no row is a failure with "Record Not found" and an
        /// empty Customer.
        /// </summary>
        private Result<Customer> SelectOne(string query, OleDbParameter[] sqlParameters)
        {
            // Data starts as an empty Customer, so callers never get null for Data from this
            // helper; its Id is then 0.
            Result<Customer> result = new Result<Customer>() { Data = new Customer(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(query, sqlParameters))
                    {
                        // HasRows is tested first, so an empty result sets the failure text
                        // without calling Read.
                        if (!reader.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else if (reader.Read())
                        {
                            // Only the first row is mapped; any further rows are left unread.
                            result.Data = Customer.Create(reader);
                        }
                    }
                }
            }
            catch (OleDbException oledbException)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Reads every row of a saved query (storedProcedure true) or of a text query into a list;
        /// no row is a failure with "Record Not found".
        /// </summary>
        private CollectionResult<T> SelectList<T>(string cmdText, bool storedProcedure, Func<IDataReader, T> create, params OleDbParameter[] sqlParameters)
        {
            // Data is created here, because the early return and the catch clear it rather than
            // replace it.
            CollectionResult<T> result = new CollectionResult<T>() { Data = new Collection<T>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // storedProcedure picks the saved-query call. The same parameters are passed
                    // either way, and the text queries in this class pass none.
                    using (OleDbDataReader reader = storedProcedure ? repository.ExecuteSPReturnDR(cmdText, sqlParameters) : repository.ExecuteQueryReturnDR(cmdText, sqlParameters))
                    {
                        // Cleared even though nothing has been added yet, so every failed result
                        // carries an empty list.
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                            return result;
                        }

                        while (reader.Read())
                        {
                            result.Data.Add(create(reader));
                            // Lets the window process pending messages between rows, so a long
                            // list does not freeze the form while it loads.
                            Application.DoEvents();
                        }
                    }
                }
            }
            catch (OleDbException exception)
            {
                // Rows read before the error are dropped, so a failure never returns a partial
                // list.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// The parameter of Customers_SelectAllSearch: no search text, so every bidder.
        /// </summary>
        private static OleDbParameter[] SearchParameters()
        {
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("Customers_SelectAllSearch") ??
                Repository.CacheParameters("Customers_SelectAllSearch", Repository.CreateParameter("@SearchText", OleDbType.VarChar, 100));
            sqlParameters[0].Value = DBNull.Value;
            return sqlParameters;
        }

        /// <summary>
        /// Selects all the <see cref="Customer"/>, highest paddle number first
        /// </summary>
        public override CollectionResult<Customer> SelectAll()
        {
            return SelectList("Customers_SelectAllSearch", true, reader => Customer.Create(reader), SearchParameters());
        }

        /// <summary>
        /// Selects all the <see cref="Customer"/> with every column, in paddle number order
        /// </summary>
        public virtual CollectionResult<Customer> SelectAllCustomerNew()
        {
            // Reads the table directly instead of through the saved query, so it passes no
            // parameters.
            return SelectList("SELECT [CustomerID] AS ID,* FROM Customers ORDER BY PaddleNumber", false, reader => Customer.Create(reader));
        }

        /// <summary>
        /// Selects the id and paddle number of every <see cref="Customer"/>
        /// </summary>
        public virtual CollectionResult<Customer> SelectAllCustomer()
        {
            return SelectList("SELECT [CustomerID] AS ID, PaddleNumber FROM Customers", false, reader => Customer.Create(reader));
        }

        /// <summary>
        /// Selects the id, name and paddle number of every <see cref="Customer"/>, in paddle number
        /// order, for numbering the bidders
        /// </summary>
        public virtual CollectionResult<Customer> SelectAllPaddleNumbers()
        {
            return SelectList("SELECT [CustomerID] AS ID, FirstName, LastName, PaddleNumber FROM Customers ORDER BY PaddleNumber", false, reader => Customer.Create(reader));
        }

        /// <summary>
        /// Selects the page of <see cref="Customer"/>. A page size of -1 means one page holding every
        /// bidder; the caller's criteria object is changed as well.
        /// </summary>
        public virtual PagedCollectionResult<Customer> SelectAllNew(IPagedSearchCriteria pagedSearchCriteria)
        {
            // PageSize is copied before a -1 is resolved below, so result.PageSize still holds -1
            // when the slicing is decided.
            PagedCollectionResult<Customer> result = new PagedCollectionResult<Customer>()
            {
                IsSuccessful = true,
                ReasonForFailure = string.Empty,
                PageNumber = pagedSearchCriteria.PageNumber,
                PageSize = pagedSearchCriteria.PageSize,
                TotalRows = 0
            };

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // The total is counted on the same connection before the list is read. It
                    // fills both TotalRows and a -1 page size; for 130 bidders, a request of -1
                    // becomes 130.
                    int totalrecords = Convert.ToInt32(repository.ExecuteQueryReturnScalar("SELECT COUNT(*) FROM Customers"));
                    pagedSearchCriteria.PageSize = (pagedSearchCriteria.PageSize != -1) ? pagedSearchCriteria.PageSize : totalrecords;

                    using (OleDbDataReader reader = repository.ExecuteSPReturnDR("Customers_SelectAllSearch", SearchParameters()))
                    {
                        // An empty page is reported as a failure, not as an empty success.
                        if (!reader.HasRows)
                        {
                            // An empty table gives a failed result with an empty list, and
                            // TotalRows is still 0 because this returns before it is set.
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                            return result;
                        }

                        while (reader.Read())
                        {
                            result.Data.Add(Customer.Create(reader));
                            Application.DoEvents();
                        }
                    }
                    // Customers_SelectAllSearch reads every bidder: only the asked page is kept (-1 keeps all).
                    if (result.PageSize != -1)
                        result.Data = new Collection<Customer>(result.Data.Skip((result.PageNumber - 1) * result.PageSize).Take(result.PageSize).ToList());
                    // Set after the slicing, so a -1 request reports the resolved size. For
                    // example, PageNumber 3 with PageSize 20 keeps rows 41 to 60, after skipping
                    // (3 - 1) * 20 = 40.
                    result.PageSize = pagedSearchCriteria.PageSize;
                    // TotalRows is the count of the whole table, not the size of the returned
                    // page.
                    result.TotalRows = totalrecords;
                }
            }
            catch (OleDbException oledbException)
            {
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Deletes the <see cref="Customer"/> for the specified id from database
        /// </summary>
        public override Result<int> Delete(int key)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            const string query = "DELETE FROM Customers WHERE CustomerID = @CustomerID";
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters(query) ??
                Repository.CacheParameters(query, Repository.CreateParameter("@CustomerID", OleDbType.Integer, 4));
            sqlParameters[0].Value = key;

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    // Data is the number of rows removed, 0 when no bidder had the key; the call
                    // still succeeds then.
                    result.Data = repository.ExecuteQuery(query, sqlParameters);

                    #region Offline Changes
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess offlinechangedataaccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            // Logged with the key asked for, whether or not a row was removed.
                            offlinechangedataaccess.Save(repository, new OfflineChange() { TableName = "Customers", ChangedId = key, ChangeFlag = (int)ChangeFlag.Delete });
                        }
                    }
                    #endregion

                    // Committed only after the log entry has been saved, so a failure in either
                    // step reaches the rollback below.
                    repository.CommitTransaction();
                }
                catch (OleDbException oledbException)
                {
                    repository.RollbackTransaction();

                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbException.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Selects the identity of the last inserted <see cref="Customer"/> on the repository's connection
        /// </summary>
        public override Result<int> SelectIdentity(Repository repository)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                // @@IDENTITY gives the last identity value created on this connection. That is why
                // the caller's repository must be passed rather than a new one.
                object value = repository.ExecuteQueryReturnScalar("SELECT @@IDENTITY");
                // A DBNull result maps to 0.
                result.Data = value != DBNull.Value ? Convert.ToInt32(value, CultureInfo.CurrentCulture) : 0;
            }
            catch (OleDbException oledbException)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Checks whether the bidder's id exists in database
        /// </summary>
        public virtual Result<bool> Exists(Customer data)
        {
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                return Exists(repository, data);
            }
        }

        /// <summary>
        /// Checks whether the bidder's id exists in database, through the caller's repository so
        /// that rows inserted earlier in its transaction count.
        /// </summary>
        public virtual Result<bool> Exists(Repository repository, Customer data)
        {
            // A bidder with Id 0 would be counted against CustomerID 0. ImportAll skips this query
            // for such rows by checking Id first.
            return Count(repository, "SELECT COUNT(*) FROM Customers WHERE CustomerID = @CustomerID", "@CustomerID", data.Id);
        }

        /// <summary>
        /// Checks whether a bidder holds the paddle number
        /// </summary>
        public virtual Result<bool> PaddleNumberIsExists(int paddleNumber)
        {
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                // An OleDbException gives Data false with IsSuccessful false, so callers must
                // check IsSuccessful before trusting a false.
                return Count(repository, "SELECT COUNT(*) FROM Customers WHERE PaddleNumber = @PaddleNumber", "@PaddleNumber", paddleNumber);
            }
        }

        /// <summary>
        /// True when the count query with its one int parameter gives more than 0.
        /// </summary>
        private static Result<bool> Count(Repository repository, string query, string parameterName, int value)
        {
            Result<bool> result = new Result<bool>() { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };

            // Cached by query text. parameterName is used only the first time a query is seen, and
            // each query passed here has exactly one int parameter.
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters(query) ??
                Repository.CacheParameters(query, Repository.CreateParameter(parameterName, OleDbType.Integer, 4));
            sqlParameters[0].Value = value;

            try
            {
                // COUNT(*) always returns a number, so the test compares 0 or more; for example, 2
                // matching bidders give true.
                result.Data = Convert.ToInt32(repository.ExecuteQueryReturnScalar(query, sqlParameters)) > 0;
            }
            catch (OleDbException oledbException)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Checks whether another bidder than customerId holds the paddle number
        /// </summary>
        public virtual Result<bool> UpdatePaddleNumberIsExists(int paddleNumber, int customerId)
        {
            Result<bool> result = new Result<bool>() { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };

            // The paddle number comes first and the bidder id second, since OLE DB binds the saved
            // query's parameters by position.
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters("UpdateBidderNumber_IsExists") ??
                Repository.CacheParameters("UpdateBidderNumber_IsExists",
                    Repository.CreateParameter("@PaddleNumber", OleDbType.Integer, 4),
                    Repository.CreateParameter("@CustomerID", OleDbType.Integer, 4));
            sqlParameters[0].Value = paddleNumber;
            sqlParameters[1].Value = customerId;

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader reader = repository.ExecuteSPReturnDR("UpdateBidderNumber_IsExists", sqlParameters))
                    {
                        // Any returned row means another bidder holds the number; the rows
                        // themselves are not read.
                        result.Data = reader.HasRows;
                    }
                }
            }
            catch (OleDbException oledbException)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Gives the bidder the paddle number
        /// </summary>
        public virtual Result<int> UpdatePaddleNumber(int customerId, int paddleNumber)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            const string query = "UPDATE Customers SET PaddleNumber = @PaddleNumber WHERE CustomerID = @CustomerID";
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters(query) ??
                Repository.CacheParameters(query,
                    Repository.CreateParameter("@PaddleNumber", OleDbType.Integer, 4),
                    Repository.CreateParameter("@CustomerID", OleDbType.Integer, 4));
            // Values follow the SET-then-WHERE order of the text, paddle number then customer id,
            // because binding is by position.
            sqlParameters[0].Value = paddleNumber;
            sqlParameters[1].Value = customerId;

            // The offline entry is logged for customerId, the bidder whose paddle number changed.
            return Execute(query, sqlParameters, customerId);
        }

        /// <summary>
        /// Sets the express checkout flag of the bidder with the paddle number
        /// </summary>
        public virtual Result<int> UpdateIfExpress(bool ifExpress, int paddleNumber)
        {
            const string query = "UPDATE Customers SET IfExpress = @IfExpress WHERE PaddleNumber = @PaddleNumber";
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters(query) ??
                Repository.CacheParameters(query,
                    Repository.CreateParameter("@IfExpress", OleDbType.Boolean, 2),
                    Repository.CreateParameter("@PaddleNumber", OleDbType.Integer, 4));
            // The flag comes first and the paddle number second, matching the SET-then-WHERE order
            // of the text.
            sqlParameters[0].Value = ifExpress;
            sqlParameters[1].Value = paddleNumber;

            // The bidder is looked up first, on its own connection, only to get the id for the
            // offline change entry. The update itself matches by paddle number.
            Result<Customer> bidder = SelectBidder(paddleNumber);
            return Execute(query, sqlParameters, bidder.Data.Id);
        }

        /// <summary>
        /// Runs the update in its own transaction with the offline change of the bidder changedId.
        /// </summary>
        private Result<int> Execute(string query, OleDbParameter[] sqlParameters, int changedId)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // A fresh repository and transaction per call, so UpdatePaddleNumber and
                    // UpdateIfExpress do not join a caller's unit of work.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);

                    // Data is the affected row count. UpdateIfExpress matches by paddle number, so
                    // it changes every bidder holding that number.
                    result.Data = repository.ExecuteQuery(query, sqlParameters);

                    #region Offline Changes
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess offlinechangedataaccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            offlinechangedataaccess.Save(repository, new OfflineChange() { TableName = "Customers", ChangedId = changedId, ChangeFlag = (int)ChangeFlag.Update });
                        }
                    }
                    #endregion

                    repository.CommitTransaction();
                }
                catch (OleDbException oledbException)
                {
                    repository.RollbackTransaction();

                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbException.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the express checkout flag of the bidder with the paddle number (false when there
        /// is none)
        /// </summary>
        public virtual Result<bool> SelectIfExpress(int paddleNumber)
        {
            Result<bool> result = new Result<bool>() { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };

            const string query = "SELECT IfExpress FROM Customers WHERE PaddleNumber = @PaddleNumber";
            OleDbParameter[] sqlParameters = Repository.GetCachedParameters(query) ??
                Repository.CacheParameters(query, Repository.CreateParameter("@PaddleNumber", OleDbType.Integer, 4));
            sqlParameters[0].Value = paddleNumber;

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // A null result and a DBNull are treated alike and give false.
                    object value = repository.ExecuteQueryReturnScalar(query, sqlParameters);
                    // Convert.ToBoolean is reached only for a real value, because && stops at the
                    // first false test.
                    result.Data = value != null && value != DBNull.Value && Convert.ToBoolean(value, CultureInfo.CurrentCulture);
                }
            }
            catch (OleDbException oledbException)
            {
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Returns the number of bidders
        /// </summary>
        public virtual Result<int> GetTotalRecords()
        {
            return Scalar("SELECT COUNT(*) FROM Customers");
        }

        /// <summary>
        /// Returns the highest paddle number in use (0 when none)
        /// </summary>
        public virtual Result<int> GetPaddleMax()
        {
            // MAX over an empty table returns NULL, which Scalar maps to 0.
            return Scalar("SELECT MAX(PaddleNumber) FROM Customers");
        }

        /// <summary>
        /// Returns the number of bidders with express checkout
        /// </summary>
        public virtual Result<int> GetIfExpressTotalRecords()
        {
            // True is the Access boolean literal, so only bidders with the flag set are counted.
            return Scalar("SELECT COUNT(*) FROM Customers WHERE IfExpress = True");
        }

        /// <summary>
        /// The int the query returns (a null maps to 0).
        /// </summary>
        private Result<int> Scalar(string query)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    object value = repository.ExecuteQueryReturnScalar(query);
                    // Only DBNull is mapped to 0; COUNT queries always return a number.
                    result.Data = value != DBNull.Value ? Convert.ToInt32(value, CultureInfo.CurrentCulture) : 0;
                }
            }
            catch (OleDbException oledbException)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbException.Message;
            }

            return result;
        }

        /// <summary>
        /// Selects the zip codes of the bidders and of the attendee zip list
        /// </summary>
        public virtual CollectionResult<ZipCode> SelectAllPostalCode()
        {
            // Saved lookup queries. Each row is mapped by the Create of its type; for ZipCode and
            // State, that reads Id and Name columns.
            return SelectList("ZipCodes_SelectAll", true, reader => ZipCode.Create(reader));
        }

        /// <summary>
        /// Selects the companies of the bidders and of the attendee company list
        /// </summary>
        public virtual CollectionResult<CustomerCompany> CompanySelectAll()
        {
            return SelectList("CompanyName_SelectAll", true, reader => CustomerCompany.Create(reader));
        }

        /// <summary>
        /// Selects the sponsor levels of the bidders and of the sponsor list
        /// </summary>
        public virtual CollectionResult<Sponser> SelectAllSponserlevel()
        {
            return SelectList("Sponser_SelectAll", true, reader => Sponser.Create(reader));
        }

        /// <summary>
        /// Selects the cities of the bidders and of the attendee city list
        /// </summary>
        public virtual CollectionResult<City> SelectAllCity()
        {
            return SelectList("CustomerCities_SelectAll", true, reader => City.Create(reader));
        }

        /// <summary>
        /// Selects the states of the bidders and of the attendee state list
        /// </summary>
        public virtual CollectionResult<State> SelectAllState()
        {
            return SelectList("CustomerStates_SelectAll", true, reader => State.Create(reader));
        }

        #region Import / Export

        /// <summary>
        /// Imports all <see cref="Customer"/> from a .csv, .xls or .xlsx file (first sheet; header
        /// row = column names, at least FirstName and LastName).
        /// </summary> 
        public virtual CollectionResult<Customer> SelectAll(string fromPath)
        {
            CollectionResult<Customer> result = new CollectionResult<Customer>() { Data = new Collection<Customer>(), IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                string connectionString;
                string query;
                // The extension is lowered, so .CSV and .Xlsx are accepted as well.
                string fileExtension = System.IO.Path.GetExtension(fromPath).ToLower();
                if (fileExtension.Equals(".csv"))
                {
                    // The setting keeps single quotes, which are turned into double quotes before
                    // the folder fills {0}. For CSV the folder is the data source and the file
                    // name in brackets is the table.
                    connectionString = string.Format(AppSettings.Csv.Replace("'", "\""), System.IO.Path.GetDirectoryName(fromPath));
                    query = "SELECT * FROM [" + System.IO.Path.GetFileName(fromPath) + "]";
                }
                else if (fileExtension.Equals(".xls") || fileExtension.Equals(".xlsx"))
                {
                    // Excel files use the whole path as the data source, and the sheet read is the
                    // first name that GetExcelSheetNames returns.
                    connectionString = string.Format((fileExtension.Equals(".xls") ? AppSettings.Xls : AppSettings.Xlsx).Replace("'", "\""), fromPath);
                    var excelSheetResult = GetExcelSheetNames(connectionString);
                    if (!excelSheetResult.IsSuccessful)
                    {
                        // Failures raised this way are plain Exceptions. Only OleDbException is
                        // caught below, so these reach the caller instead of becoming a failed
                        // result.
                        throw new Exception(excelSheetResult.ReasonForFailure);
                    }
                    query = string.Format("SELECT * FROM [{0}]", excelSheetResult.Data[0]);
                }
                else
                {
                    throw new Exception("It Seems the Path/Filename does not have a valid extention");
                }

                // The import file is the data source of this repository, not the application
                // database.
                using (Repository repository = new Repository(connectionString))
                {
                    using (OleDbDataReader reader = repository.ExecuteQueryReturnDR(query))
                    {
                        // Header names are lowered, so FirstName and firstname both pass the
                        // check.
                        string[] columns = Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetName(i).ToLower()).ToArray();
                        if (!columns.Contains("firstname") || !columns.Contains("lastname"))
                        {
                            throw new Exception("Invalid Format of Excel file. Please using the correct format of Attendee Excel sheet to import");
                        }

                        // Checked after the headers, so a file with only a header fails with
                        // Record Not found.
                        if (!reader.HasRows)
                        {
                            result.Data.Clear();
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                            return result;
                        }

                        // Sheet row 1 holds the headers.
                        int failurecount = 2;
                        while (reader.Read())
                        {
                            try
                            {
                                // A row that cannot be mapped throws. The catch replaces that
                                // error with one quoting failurecount, which starts at 2 and grows
                                // by one for each kept row.
                                Customer customer = Customer.Create(reader, true);
                                // Blank lines are skipped.
                                if (customer.Id == 0 && customer.PaddleNumber == 0 && string.IsNullOrEmpty(customer.FirstName) && string.IsNullOrEmpty(customer.LastName)) { }
                                else
                                {
                                    result.Data.Add(customer);
                                    failurecount++;
                                }
                            }
                            catch
                            {
                                // This plain Exception is not caught by the OleDbException
                                // handler, so it reaches the caller and no list is returned.
                                throw new Exception("The data given in excel file is invalid format of text on sheet's row (" + failurecount + ") " +
                                    "\r\n No records were imported. \r\n\r\n Please consult the user guide for details on importing data.");
                            }
                        }
                    }
                }
            }
            catch (OleDbException oledexception)
            {
                // Only database errors from opening or reading the file land here. They give an
                // empty list with the provider's message.
                result.Data.Clear();
                result.IsSuccessful = false;
                result.ReasonForFailure = oledexception.Message;
            }

            return result;
        }

        /// <summary>
        /// Imports all <see cref="Customer"/> in one transaction: a bidder whose id exists is
        /// updated, any other is inserted.
        /// </summary> 
        public virtual Result<int> ImportAll(Collection<Customer> data, ref int updatecount, ref int insertcount)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // One transaction for the whole list: the first failing row rolls back every
                    // row before it.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    long i = 0;
                    foreach (var customer in data)
                    {
                        i++;
                        Result<int> row;
                        // Rows with Id 0 are inserted without a lookup. A non-zero id is checked
                        // on the same repository. Example: ids 5 (stored), 0 and 9 (not stored)
                        // give one update and two inserts.
                        if (customer.Id != 0 && Exists(repository, customer).Data)
                        {
                            row = Update(repository, customer);
                            if (row.IsSuccessful) updatecount++;
                        }
                        else
                        {
                            row = Insert(repository, customer);
                            if (row.IsSuccessful) insertcount++;
                        }

                        if (!row.IsSuccessful)
                        {
                            repository.RollbackTransaction();
                            result.IsSuccessful = false;
                            // i counts bidders from 1 and the header sits in row 1, so the third
                            // bidder of the list is reported as row 4.
                            result.ReasonForFailure = "Excel sheet's row (" + (i + 1) + "): " + row.ReasonForFailure;
                            return result;
                        }
                    }
                    // The counters are added to, not reset, so Data is their totals, including any
                    // start values the caller passed.
                    result.Data = updatecount + insertcount;
                    repository.CommitTransaction();
                }
                catch (OleDbException oledbexception)
                {
                    // Reached for errors outside the per-row calls, which report their own
                    // OleDbExceptions as failed results.
                    repository.RollbackTransaction();

                    result.Data = 0;
                    result.IsSuccessful = false;
                    result.ReasonForFailure = oledbexception.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Creates a table for exporting.
        /// </summary> 
        public virtual Result<int> CreateTable(Repository repository, string tableName)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            try
            {
                // Gives, for example, CREATE TABLE [Attendees] ([ID] Long,[FirstName] Text
                // (255),...,[PaddleNumber] Long,...,[IfExpress] Bit,...), in the order of Columns.
                // The row count from ExecuteQuery is not kept, so Data stays 0.
                repository.ExecuteQuery(string.Format(@"CREATE TABLE {0} ([ID] Long,{1})", tableName,
                    string.Join(",", Columns.Select(column =>
                        "[" + column + "] " + (column == "PaddleNumber" ? "Long" : column == "IfExpress" ? "Bit" : "Text (255)")))));
            }
            catch (OleDbException oledbexception)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbexception.Message;
            }

            return result;
        }

        /// <summary>
        /// Exports all <see cref="Customer"/> to a .csv, .xls or .xlsx file (sheet Attendees); a
        /// template export writes the header only.
        /// </summary> 
        public virtual Result<int> ExportAll(Collection<Customer> data, string toPath, bool isTemplate)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                string fileExtension = System.IO.Path.GetExtension(toPath).ToLower();
                string connectionString;
                string tableName;

                if (fileExtension.Equals(".csv"))
                {
                    // For CSV the folder is the data source and the bracketed file name is the
                    // table that CreateTable makes.
                    connectionString = string.Format(AppSettings.Csv.Replace("'", "\""), System.IO.Path.GetDirectoryName(toPath));
                    tableName = "[" + System.IO.Path.GetFileName(toPath) + "]";
                }
                else if (fileExtension.Equals(".xls"))
                {
                    connectionString = string.Format(AppSettings.Xls.Replace("'", "\""), toPath);
                    tableName = "[Attendees{0}]";
                }
                else if (fileExtension.Equals(".xlsx"))
                {
                    connectionString = string.Format(AppSettings.Xlsx.Replace("'", "\""), toPath);
                    tableName = "[Attendees{0}]";
                }
                else
                {
                    throw new Exception("It Seems the Path / Filename does not have a valid extention");
                }

                // The connection targets the export file. The bidders come from data and are not
                // read from the database here.
                using (Repository repository = new Repository(connectionString))
                {
                    try
                    {
                        repository.BeginTransaction(IsolationLevel.ReadCommitted);
                        // [Attendees{0}] is [Attendees] to create the sheet and [Attendees$] to
                        // insert into it.
                        result = CreateTable(repository, string.Format(tableName, string.Empty));
                        // A failed CreateTable or Export is rethrown as a plain Exception, which
                        // the inner OleDbException handler does not take. It leaves the using
                        // block without reaching CommitTransaction, and the outer catch turns it
                        // into the failed result.
                        if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                        if (!isTemplate)
                        {
                            foreach (var customer in data)
                            {
                                // Each bidder is written as its own INSERT with parameters, and
                                // the first failure stops the loop.
                                result = Export(repository, string.Format(tableName, "$"), customer);
                                if (!result.IsSuccessful) throw new Exception(result.ReasonForFailure);
                            }
                            // Data becomes the number of bidders written, e.g. 40 for a list of
                            // 40. A template export keeps the 0 from CreateTable.
                            result.Data = data.Count;
                        }
                        repository.CommitTransaction();
                    }
                    catch (OleDbException oledbexception)
                    {
                        repository.RollbackTransaction();
                        result.Data = 0;
                        result.IsSuccessful = false;
                        result.ReasonForFailure = oledbexception.Message;
                    }
                }
            }
            catch (Exception exception)
            {
                // Also catches the bad-extension exception, which is thrown before any connection
                // is opened.
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = exception.Message;
            }

            return result;
        }

        /// <summary>
        /// Exports all <see cref="Customer"/> to Excel Path, as ExportAll does.
        /// </summary> 
        public virtual Result<int> ExportAllNew(Collection<Customer> data, string toPath, bool isTemplate)
        {
            return ExportAll(data, toPath, isTemplate);
        }

        /// <summary>
        /// Exports one <see cref="Customer"/> to the Excel table name, its values as parameters.
        /// </summary> 
        public virtual Result<int> Export(Repository repository, string tableName, Customer data)
        {
            Result<int> result = new Result<int>() { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };

            // The table name is not a value and is put into the text; every value is a parameter.
            string query = string.Format("INSERT INTO {0} ([ID],[{1}]) VALUES (@ID,{2})", tableName,
                string.Join("],[", Columns), string.Join(",", Columns.Select(column => "@" + column)));
            // The id goes first to match [ID] in the column list. The other 26 values come from
            // the cached insert parameters, so their order follows Columns. The cast to object
            // picks the CreateParameter overload taking a value, not the one given a size
            // elsewhere.
            OleDbParameter[] sqlParameters = new[] { Repository.CreateParameter("@ID", OleDbType.Integer, (object)data.Id) }
                .Concat(CustomerParameters(InsertQuery, data, false)).ToArray();

            try
            {
                // Data is the affected row count, 1 when the row was added.
                result.Data = repository.ExecuteQuery(query, sqlParameters);
            }
            catch (OleDbException oledbexception)
            {
                result.Data = 0;
                result.IsSuccessful = false;
                result.ReasonForFailure = oledbexception.Message;
            }

            return result;
        }

        #endregion
    }
}
