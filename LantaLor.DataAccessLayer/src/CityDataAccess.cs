/*
 * Reads and writes city rows in an OleDb database opened from AppSettings.Mdb, and reports
 * failures through IsSuccessful and ReasonForFailure on the returned result instead of letting an
 * OleDbException escape. Each call opens its own Repository, except SelectIdentity and Exists,
 * which run on the caller's repository so they take part in its open transaction. Stored-procedure
 * parameter arrays are fetched from Repository's cache by name, built once when absent, and given
 * fresh values on every call. Insert, Update and Delete run inside a ReadCommitted transaction.
 * When AppSettings.Mode is "Offline", they also record an OfflineChange in that same transaction,
 * so the data change and its log entry commit or roll back together.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Windows.Forms;
using LantaLor.BusinessObjects;
using LantaLor.BusinessObjects.Contracts;
using LantaLor.DataAccessLayer.Abstracts;
using LantaLor.DataAccessLayer.Contracts;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.DataAccessLayer
{
    /// <summary>
    /// City Data Access to work with City table.
    /// </summary>
    public partial class CityDataAccess : DataAccess<City, int>, ICityDataAccess
    {
        /// <summary>
        /// Initializes a new instance of the CityDataAccess class.
        /// </summary>
        /// <param name="appSettings">The application settings.</param>
        public CityDataAccess(AppSettings appSettings)
            : base(appSettings)
        {
        }

        /// <summary>
        /// Select all.
        /// </summary>
        /// <returns>Return the collection result.</returns>
        public override CollectionResult<City> SelectAll()
        {
            // Starts out optimistic, with an empty collection marked successful, so a reader with
            // rows only has to append; the failure paths below clear Data and flip the flag.
            CollectionResult<City> collectionResult = new CollectionResult<City>
                                                          {
                                                              Data = new System.Collections.ObjectModel.Collection<City>(), 
                                                              IsSuccessful = true, 
                                                              ReasonForFailure = string.Empty
                                                          };
            try
            {
                // The nested using blocks close the reader before the repository, so the
                // connection is released even when reading throws.
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader dataReader = repository.ExecuteSPReturnDR("Cities_SelectAll"))
                    {
                        // An empty result is reported as a failure with "Record Not found" rather
                        // than as a successful empty list, so callers must check IsSuccessful
                        // before treating zero cities as normal.
                        if (!dataReader.HasRows)
                        {
                            collectionResult.Data.Clear();
                            collectionResult.IsSuccessful = false;
                            collectionResult.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (dataReader.Read())
                            {
                                // City.Create maps the columns of Cities_SelectAll; the paged and
                                // single-row reads use City.CreateV1 instead.
                                collectionResult.Data.Add(City.Create(dataReader));
                                // Lets the Windows Forms message loop run after each row so the UI
                                // keeps responding during a long read, which also means UI event
                                // handlers can run in the middle of this loop.
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            catch (OleDbException ex)
            {
                // A database error discards any rows already read, so a failed result never
                // carries a partial list.
                collectionResult.Data.Clear();
                collectionResult.IsSuccessful = false;
                collectionResult.ReasonForFailure = ex.Message;
            }

            return collectionResult;
        }

        /// <summary>
        /// Select all records.
        /// </summary>
        /// <param name="pagedSearchCriteria">City paged search criteria.</param>
        /// <returns>Returns result data.</returns>
        public override PagedCollectionResult<City> SelectAll(IPagedSearchCriteria pagedSearchCriteria)
        {
            string storedProcedure = string.Empty;
            PagedCollectionResult<City> pagedCollectionResult = new PagedCollectionResult<City>
            {
                IsSuccessful = true,
                ReasonForFailure = string.Empty,
                PageNumber = pagedSearchCriteria.PageNumber,
                PageSize = pagedSearchCriteria.PageSize,
                TotalRows = 0
            };
            // PageVal chooses the source: 1 pages the item cities and 2 the attendee cities; any
            // other value leaves the procedure name empty.
            if (pagedSearchCriteria.PageVal == 1)
                storedProcedure = "ItemsCity_SelectAll";
            else if (pagedSearchCriteria.PageVal == 2)
                storedProcedure = "AttendeesCity_SelectAll";

            // The array may come from the cache, so its values are assigned below on every call,
            // not only when it is first built.
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters(storedProcedure);

            if (oleDbParameters == null)
            {
                // OleDb binds parameters by position, so @PageSize must stay first and @PageNumber
                // second to match the procedure and the index writes below.
                oleDbParameters = new[]
                                      {
                                          Repository.CreateParameter("@PageSize", OleDbType.Integer, 4),
                                          Repository.CreateParameter("@PageNumber", OleDbType.Integer, 4)
                                      };
                Repository.CacheParameters(storedProcedure, oleDbParameters);
            }

            // This first write to index 0 is provisional; it is rewritten once a PageSize of -1
            // has been resolved against the row count.
            oleDbParameters[0].Value = pagedSearchCriteria.PageSize;
            oleDbParameters[1].Value = pagedSearchCriteria.PageNumber;

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // The total is counted by a separate procedure before the page is read; any
                    // PageVal other than 1 counts attendee cities.
                    var totalRows = pagedSearchCriteria.PageVal == 1
                        ? Convert.ToInt32(repository.ExecuteSPReturnScalar("ItemsCity_SelectCount"))
                        : Convert.ToInt32(repository.ExecuteSPReturnScalar("AttendeesCity_SelectCount"));
                    // A PageSize of -1 asks for one page holding every row: with 42 rows counted,
                    // PageSize becomes 42 and page 1 returns all 42. The caller's criteria object
                    // is changed as well.
                    pagedSearchCriteria.PageSize = pagedSearchCriteria.PageSize != -1 ? pagedSearchCriteria.PageSize : totalRows;
                    oleDbParameters[0].Value = pagedSearchCriteria.PageSize;
                    using (OleDbDataReader dataReader = repository.ExecuteSPReturnDR(storedProcedure, oleDbParameters))
                    {
                        // An empty page is a failure even when the table has rows, for example a
                        // page number past the last page; PageSize and TotalRows are still filled
                        // in after the reader closes.
                        if (!dataReader.HasRows)
                        {
                            pagedCollectionResult.Data.Clear();
                            pagedCollectionResult.IsSuccessful = false;
                            pagedCollectionResult.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            while (dataReader.Read())
                            {
                                pagedCollectionResult.Data.Add(City.CreateV1(dataReader));
                                Application.DoEvents();
                            }
                        }
                    }
                    // Set after the read so the result reports the resolved size rather than -1,
                    // together with the count from the count procedure.
                    pagedCollectionResult.PageSize = pagedSearchCriteria.PageSize;
                    pagedCollectionResult.TotalRows = totalRows;
                }
            }
            catch (OleDbException ex)
            {
                // On error the writes after the reader are skipped, so PageSize stays the
                // requested value and TotalRows stays 0.
                pagedCollectionResult.Data.Clear();
                pagedCollectionResult.IsSuccessful = false;
                pagedCollectionResult.ReasonForFailure = ex.Message;
            }

            return pagedCollectionResult;
        }

        /// <summary>
        /// Select by key.
        /// </summary>
        /// <param name="key">Key for get the data record from City table.</param>
        /// <returns>The result data.</returns>
        public override Result<City> Select(int key)
        {
            // Data starts as an empty City, so a miss or an error still returns a non-null object;
            // check IsSuccessful, not Data, to tell a hit from a miss.
            Result<City> result = new Result<City> { Data = new City(), IsSuccessful = true, ReasonForFailure = string.Empty };
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("ItemsCity_Select");
            if (oleDbParameters == null)
            {
                // Create and add the Id parameter of the ItemsCity_Select stored procedure.
                oleDbParameters = new[] { Repository.CreateParameter("@Id", OleDbType.BigInt, 8) };
                Repository.CacheParameters("ItemsCity_Select", oleDbParameters);
            }

            oleDbParameters[0].Value = key;

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    // Reads through the item-city procedure; SelectV1 performs the same read
                    // against the attendee-city procedure.
                    using (OleDbDataReader dataReader = repository.ExecuteSPReturnDR("ItemsCity_Select", oleDbParameters))
                    {
                        if (!dataReader.HasRows)
                        {
                            result.IsSuccessful = false;
                            result.ReasonForFailure = "Record Not found";
                        }
                        else
                        {
                            // Only the first row is mapped; any further rows returned for the key
                            // are ignored.
                            if (dataReader.Read())
                            {
                                result.Data = City.CreateV1(dataReader);
                            }
                        }
                    }
                }
            }
            catch (OleDbException ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Method for delete the data record from City table by key.
        /// </summary>
        /// <param name="key">Key for delete the data record from City table.</param>
        /// <returns>The result data.</returns>
        public override Result<int> Delete(int key)
        {
            // Data takes ExecuteSP's return value, the same value Insert tests with > 0 to decide
            // whether a row was added.
            Result<int> result = new Result<int> { Data = 0, ReasonForFailure = string.Empty, IsSuccessful = true };
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("ItemsCity_Delete");
            if (oleDbParameters == null)
            {
                // Create and add the Id parameter of the ItemsCity_Delete stored procedure.
                oleDbParameters = new[] { Repository.CreateParameter("@Id", OleDbType.BigInt, 4, key) };
                Repository.CacheParameters("ItemsCity_Delete", oleDbParameters);
            }

            // Assigned again outside the creation branch because the cached parameter was created
            // holding the key from its first call.
            oleDbParameters[0].Value = key;

            // The repository wraps the try so the catch can still roll back on the same connection
            // before it is disposed.
            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    // The delete and the offline change record share this transaction, so a
                    // failure in either undoes both.
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    result.Data = repository.ExecuteSP("ItemsCity_Delete", oleDbParameters);
                    // string.Equals is a case-sensitive ordinal comparison, so only the exact
                    // value "Offline" logs changes.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess dataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            // Saved through this method's repository so the log row joins the open
                            // transaction; Insert logs flag 0, Update 1 and Delete 2, each with
                            // TableName "Items".
                            dataAccess.Save(repository,
                                            new OfflineChange
                                            {
                                                TableName = "Items",
                                                ChangedId = key,
                                                ChangeFlag = 2
                                            });
                        }
                    }
                    repository.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    // Undoes both the delete and any log row before the provider's message is
                    // reported.
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Method for checking whether the city tag already exists.
        /// </summary>
        /// <param name="sCityTag">City Tag.</param>
        /// <param name="Id">City Id.</param>
        /// <returns>Returns if the city tag exists or not.</returns>
        public virtual Result<bool> IsTagExists(string sCityTag, int Id)
        {
            // Data starts true and is kept when the query fails, so a failed check reports the tag
            // as existing alongside IsSuccessful false.
            Result<bool> result = new Result<bool> { Data = true, IsSuccessful = true, ReasonForFailure = string.Empty };
            // Single quotes are doubled so the tag stays inside the SQL string literal: O'Hare
            // becomes O''Hare.
            string escapedCityTag = sCityTag == null ? null : sCityTag.Replace("'", "''");
            var sqlStatement = "SELECT City FROM CityItems WHERE [City] = '" + escapedCityTag + "'; ";
            // A positive Id excludes that row, so keeping a city's own name is not a clash; with
            // tag "Lima" and Id 7 the query ends "[City] = 'Lima' and ID <> 7 ; ".
            if (Id > 0)
            {
                sqlStatement = "SELECT City FROM CityItems WHERE [City] = '" + escapedCityTag + "' and ID <> " + Id + " ; ";
            }

            try
            {
                using (Repository repository = new Repository(AppSettings.Mdb))
                {
                    using (OleDbDataReader dataReader = repository.ExecuteQueryReturnDR(sqlStatement))
                    {
                        // Only whether a row came back matters; the selected value is never read.
                        result.Data = dataReader.HasRows;
                    }
                }
            }
            catch (OleDbException ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Method for insert the data record to City table.
        /// </summary>
        /// <param name="data">The entity to the City table.</param>
        /// <returns>The result data.</returns>
        public override Result<int> Insert(City data)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("ItemsCity_Insert");
            if (oleDbParameters == null)
            {
                // Create and add parameters of the ItemsCity_Insert stored procedure.
                oleDbParameters = new[] { Repository.CreateParameter("@City", OleDbType.VarChar, 60) };
                Repository.CacheParameters("ItemsCity_Insert", oleDbParameters);
            }

            oleDbParameters[0].Value = data.Name;

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    // The result is treated as a row count: the new Id is read only when at least
                    // one row was inserted, otherwise data.Id keeps its previous value.
                    if (repository.ExecuteSP("ItemsCity_Insert", oleDbParameters) > 0)
                    {
                        // SelectIdentity runs on this repository, so it sees the insert on the
                        // same connection and inside the same transaction; if it fails its Data is
                        // 0, which then becomes data.Id.
                        result.Data = SelectIdentity(repository).Data;
                        data.Id = result.Data;
                    }
                    // The log entry uses data.Id, so it holds the new identity whenever the insert
                    // and identity read succeeded.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess dataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            dataAccess.Save(repository,
                                            new OfflineChange
                                            {
                                                TableName = "Items",
                                                ChangedId = data.Id,
                                                ChangeFlag = 0
                                            });
                        }
                    }
                    repository.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Method for selecting identity value to table.
        /// </summary>
        /// <param name="repository">Repository for data process.</param>
        /// <returns>Returns the result value.</returns>
        public override Result<int> SelectIdentity(Repository repository)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            try
            {
                // Uses the caller's repository and does not dispose it, so it must be called while
                // that connection is still open, as Insert does.
                object t = repository.ExecuteSPReturnScalar("ItemsCity_SelectIdentity");
                // A DBNull scalar becomes 0; otherwise it is converted with the current culture,
                // so a returned 15 gives Data 15.
                result.Data = t != DBNull.Value ? Convert.ToInt32(t, CultureInfo.CurrentCulture) : 0;
            }
            catch (OleDbException ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Method for update data record to City table.
        /// </summary>
        /// <param name="data">The entity to the City table.</param>
        /// <returns>The result data.</returns>
        public override Result<int> Update(City data)
        {
            Result<int> result = new Result<int> { Data = 0, IsSuccessful = true, ReasonForFailure = string.Empty };
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters("ItemsCity_Update");
            if (oleDbParameters == null)
            {
                // Create and add parameters of the ItemsCity_Update stored procedure.
                oleDbParameters = new[] { Repository.CreateParameter("@City", OleDbType.VarChar, 60), Repository.CreateParameter("@Id", OleDbType.Integer, 30) };
                Repository.CacheParameters("ItemsCity_Update", oleDbParameters);
            }

            oleDbParameters[0].Value = data.Name;
            oleDbParameters[1].Value = data.Id;

            using (Repository repository = new Repository(AppSettings.Mdb))
            {
                try
                {
                    repository.BeginTransaction(IsolationLevel.ReadCommitted);
                    result.Data = repository.ExecuteSP("ItemsCity_Update", oleDbParameters);
                    // Logged with flag 1 under "Items" inside the same transaction, so a rollback
                    // removes the log row along with the update.
                    if (AppSettings.Mode.Equals("Offline"))
                    {
                        using (OfflineChangeDataAccess dataAccess = new OfflineChangeDataAccess(AppSettings))
                        {
                            dataAccess.Save(repository,
                                            new OfflineChange
                                            {
                                                TableName = "Items",
                                                ChangedId = data.Id,
                                                ChangeFlag = 1
                                            });
                        }
                    }
                    repository.CommitTransaction();
                }
                catch (OleDbException ex)
                {
                    repository.RollbackTransaction();
                    result.IsSuccessful = false;
                    result.ReasonForFailure = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// The exists.
        /// </summary>
        /// <param name="repository">
        /// The repository.
        /// </param>
        /// <param name="data">
        /// The data.
        /// </param>
        /// <returns>
        /// The exists.
        /// </returns>
        public virtual Result<bool> Exists(Repository repository, City data)
        {
            // Takes the caller's repository so the count can run inside a transaction the caller
            // already has open.
            Result<bool> result = new Result<bool> { Data = false, IsSuccessful = true, ReasonForFailure = string.Empty };
            // ItemsCity_SelectCount counts every city, so the name is counted by this query instead.
            const string countByName = "SELECT COUNT([City]) FROM CityItems WHERE [City] = @City";
            // The SQL text itself is the cache key, which keeps this array apart from the stored
            // procedures' arrays.
            OleDbParameter[] oleDbParameters = Repository.GetCachedParameters(countByName);
            if (oleDbParameters == null)
            {
                // Create and add parameters of the count query.
                oleDbParameters = new[] { Repository.CreateParameter("@City", OleDbType.VarChar, 30) };
                Repository.CacheParameters(countByName, oleDbParameters);
            }

            oleDbParameters[0].Value = data.Name;
            try
            {
                // A count of 1 or more means the name is taken; unlike IsTagExists there is no Id
                // exclusion, so a city always matches its own name.
                result.Data = Convert.ToInt32(repository.ExecuteQueryReturnScalar(countByName, oleDbParameters)) > 0;
            }
            catch (OleDbException ex)
            {
                // On error Data is false, the opposite of IsTagExists, which reports true when its
                // query fails.
                result.Data = false;
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }

            return result;
        }
    }
}
